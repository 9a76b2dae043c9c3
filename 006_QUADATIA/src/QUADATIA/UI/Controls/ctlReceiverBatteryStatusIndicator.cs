/*
 * Draws a battery outline whose filled height is Voltage read as a percentage, and shows Voltage
 * in a message box when clicked. Each background paint redraws into a bitmap kept at the control's
 * size and then copies it to the screen.
 */
using System.Drawing.Drawing2D;

namespace QUADATIA.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.UI.Properties;

    public class ctlReceiverBatteryStatusIndicator : UserControl
    {
        public int _mVoltage;
        private Bitmap bufferBmp;
        private IContainer components;

        public ctlReceiverBatteryStatusIndicator()
        {
            this.InitializeComponent();
        }

        private void ctlReceiverBatteryStatusIndicator_Click(object sender, EventArgs e)
        {
            // The message is a resource prefix, the Voltage number, then a fixed suffix string.
            MessageBox.Show(QUADATIA.UI.Properties.Resources.Msg_ReceiverBatterystatus + this.Voltage.ToString() + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x25c));
        }


        private void DrawData(Graphics e, int W, int H)
        {
            Pen pen = new Pen(System.Drawing.Color.Black);
            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
            double num = this.Voltage;
            // Example: with H 32 and Voltage 50, (32 - 5) * 50 / 100 truncates to 13, so the fill
            // starts at y 19 and is 11 pixels tall.
            int height = (int)(((double)(H - 5)) * num / 100.0);
            int y = H - height;
            // A small terminal cap centered at the top, then the battery body below it from y 3.
            e.DrawRectangle(pen, (W / 2) - 1, 1, 3, 2);
            e.DrawRectangle(pen, 1, 3, W - 2, H - 4);
            e.FillRectangle(brush, 3, y, W - 5, height - 2);
            pen.Dispose();
            brush.Dispose();
        }

        public int Voltage
        {
            get
            {
                return this._mVoltage;
            }
            set
            {
                this._mVoltage = value;
                // Refresh repaints at once, so every set redraws the gauge.
                base.Refresh();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {


            if (this.bufferBmp != null)
            {
                // The buffer is recreated when the size changes, so DrawData always works on the
                // full control area.
                if ((this.bufferBmp.Width != base.Width) || (this.bufferBmp.Height != base.Height))
                {
                    this.bufferBmp.Dispose();
                    this.bufferBmp = new Bitmap(base.Width, base.Height);
                }
            }
            else
            {
                this.bufferBmp = new Bitmap(base.Width, base.Height);
            }
            Graphics e2 = Graphics.FromImage(this.bufferBmp);
            e2.Clear(this.BackColor);
            this.DrawData(e2, base.Width, base.Height);
            e.Graphics.DrawImage(this.bufferBmp, 0, 0);
            e2.Dispose();


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlReceiverBatteryStatusIndicator));
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x262);
            resources.ApplyResources(this, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x2a8));
            base.Size = new Size(16, 32);
            base.Click += new EventHandler(this.ctlReceiverBatteryStatusIndicator_Click);
            base.ResumeLayout(false);
        }
    }
}
