/*
 * Draws a small satellite status indicator: two black bars joined by a line with a filled dot
 * between them, then the common and in-view satellite counts on the top half and the PDOP value on
 * the bottom half. All painting happens in the background step through a bitmap kept at the
 * control's size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;

namespace QUADATIA.UI.Controls
{
    public class ctlSatInViewIndicator : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// DrawData reads these through the properties; neither the fields nor the setters repaint,
        /// so new values appear only after the control is invalidated.
        /// </summary>
        public int _SatInCommon;
        public int _SatInView;
        public double _PDOP;
        public ctlSatInViewIndicator()
        {            
            InitializeComponent();
        }
        public int SatInCommon
        {
            get { return _SatInCommon; }
            set { _SatInCommon = value; }
        }
        public int SatInView
        {
            get { return _SatInView; }
            set { _SatInView = value; }
        }
        public double PDOP
        {
            get { return _PDOP; }
            set { _PDOP = value; }
        }
        private Bitmap bufferBmp;
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (bufferBmp != null)
            {
                if (bufferBmp.Width != this.Width || bufferBmp.Height != this.Height)
                {
                    bufferBmp.Dispose();
                    bufferBmp = new Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                bufferBmp = new Bitmap(this.Width, this.Height);
            }
            Graphics g = Graphics.FromImage((Image)bufferBmp);
            g.Clear(this.BackColor);
            DrawData(g, this.Width, this.Height);
            e.Graphics.DrawImage((Image)bufferBmp, 0, 0);
            g.Dispose();
        }

        private void DrawData(Graphics e, int W, int H)
        {
            double ratio = 1.0;
            // On Windows CE the horizontal offsets and the dot size scale with the primary
            // screen's width against 240 pixels: a 480-pixel screen gives a ratio of 2 and 6-pixel
            // bars. Elsewhere the ratio stays 1.
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                ratio = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 240.0;
            }
            Pen p = new Pen(Color.Black);
            p.Width = 1;
            Brush bs = new SolidBrush(Color.Black);
            e.FillRectangle(bs, 1, 8, (int)(3 * ratio), H - 13);
            e.FillRectangle(bs, (int)(13 * ratio), 8, (int)(3 * ratio), H - 13);
            e.DrawLine(p, 1, (int)(H / 2 +ratio), (int)(13 * ratio), H / 2 + 1);
            e.DrawEllipse(p, (int)(6 * ratio), (int)(H / 2 - ratio), (int)(4 * ratio), (int)(4 * ratio));
            e.FillEllipse(bs, (int)(6 * ratio), (int)(H / 2 - ratio), (int)(4 * ratio), (int)(4 * ratio));
            // Reads as in-common count, a slash, then in-view count, such as 4/7, starting at x =
            // 17 times the ratio.
            string st = this.SatInCommon+"/" + SatInView;
            e.DrawString(st, this.Font, bs, (int)(17 * ratio), 0);
            st = this.PDOP.ToString();
            Font f = new Font("Arial", 8, FontStyle.Regular);
            e.DrawString(st, f, bs, (int)(17 * ratio), H / 2);
            f.Dispose();
            p.Dispose();
            bs.Dispose();
        }

        #region Windows 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ctlSatInViewIndicator";
            this.Size = new System.Drawing.Size(38, 38);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Dispose checks it for null before disposing it.
        /// </summary>
        private IContainer components;
    }
}
