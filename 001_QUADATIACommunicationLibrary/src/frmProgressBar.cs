/*
 * Shows a borderless window with a status text and a row of ten labels that turn blue one by one
 * as a busy indicator. A System.Threading.Timer is created stopped and started by setting Running
 * in the constructor, then ticks every 800 ms. Each tick passes to the UI thread, colours the next
 * label and, after the tenth, whitens them all. Setting Running to false stops the timer, waits
 * one second and closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    public class frmProgressBar : Form
    {
        private Label lbStatus;
        private Label lb10;
        private Label lb9;
        private Label lb8;
        private Label lb7;
        private Label lb4;
        private Label lb6;
        private Label lb3;
        private Label lb5;
        private Label lb2;
        private Label lb1;
        private IContainer components;
        private List<Label> StatusList = new List<Label>();
        private System.Threading.Timer StatusTimer;
        private byte _index = 0;
        private bool _running = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProgressBar));
            this.lbStatus = new Label();
            this.lb10 = new Label();
            this.lb9 = new Label();
            this.lb8 = new Label();
            this.lb7 = new Label();
            this.lb4 = new Label();
            this.lb6 = new Label();
            this.lb3 = new Label();
            this.lb5 = new Label();
            this.lb2 = new Label();
            this.lb1 = new Label();
            base.SuspendLayout();
            resources.ApplyResources(this.lbStatus, "");
            this.lbStatus.Name = "label0";
            resources.ApplyResources(this.lb10, "label10");
            this.lb10.BackColor = System.Drawing.Color.White;
            this.lb10.Name = "label10";
            resources.ApplyResources(this.lb9, "label9");
            this.lb9.BackColor = System.Drawing.Color.White;
            this.lb9.Name = "label9";
            resources.ApplyResources(this.lb8, "label8");
            this.lb8.BackColor = System.Drawing.Color.White;
            this.lb8.Name = "label8";
            resources.ApplyResources(this.lb7, "label7");
            this.lb7.BackColor = System.Drawing.Color.White;
            this.lb7.Name = "label7";
            resources.ApplyResources(this.lb4, "label4");
            this.lb4.BackColor = System.Drawing.Color.White;
            this.lb4.Name = "label4";
            resources.ApplyResources(this.lb6, "label6");
            this.lb6.BackColor = System.Drawing.Color.White;
            this.lb6.Name = "label6";
            resources.ApplyResources(this.lb3, "label3");
            this.lb3.BackColor = System.Drawing.Color.White;
            this.lb3.Name = "label3";
            resources.ApplyResources(this.lb5, "label5");
            this.lb5.BackColor = System.Drawing.Color.White;
            this.lb5.Name = "label5";
            resources.ApplyResources(this.lb2, "label2");
            this.lb2.BackColor = System.Drawing.Color.White;
            this.lb2.Name = "label2";
            resources.ApplyResources(this.lb1, "label1");
            this.lb1.BackColor = System.Drawing.Color.White;
            this.lb1.Name = "label1";
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            base.ControlBox = false;
            base.Controls.Add(this.lbStatus);
            base.Controls.Add(this.lb10);
            base.Controls.Add(this.lb9);
            base.Controls.Add(this.lb8);
            base.Controls.Add(this.lb7);
            base.Controls.Add(this.lb4);
            base.Controls.Add(this.lb6);
            base.Controls.Add(this.lb3);
            base.Controls.Add(this.lb5);
            base.Controls.Add(this.lb2);
            base.Controls.Add(this.lb1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmSTBPStatus";
            base.Load += new EventHandler(this.frmProgressBar_Load);
            base.ResumeLayout(false);
        }

        public frmProgressBar(string text)
        {
            this.InitializeComponent();
            this.lbStatus.Text = text;
            // Due time and period of -1 create the timer stopped; the Running assignment below
            // starts it.
            this.StatusTimer = new System.Threading.Timer(new TimerCallback(this.StatusChange), null, -1, -1);
            Label[] collection = new Label[] { 
            this.lb1, this.lb2, this.lb3, this.lb4, this.lb5, this.lb6, this.lb7, this.lb8, this.lb9, this.lb10
         };
            this.StatusList.AddRange(collection);
            this.Running = true;
        }

        private void frmProgressBar_Load(object sender, EventArgs e)
        {
            // 0x33 is 51 and 0xe5 is 229 pixels, applied when the form loads.
            base.Height = 0x33;
            base.Width = 0xe5;
        }

        public bool Running
        {
            get
            {
                return this._running;
            }
            set
            {
                this._running = value;
                if (this._running)
                {
                    this.Index = 0;
                    // Index is reset first, because the first tick fires immediately with due time
                    // 0.
                    this.StatusTimer.Change(0, 800);
                }
                else
                {
                    this.StatusTimer.Change(-1, -1);
                    // DoEvents lets pending UI messages run, then the calling thread sleeps 1000
                    // ms before Close. On the UI thread, the window does not respond during that
                    // second.
                    Application.DoEvents();
                    Thread.Sleep(0x3e8);
                    base.Close();
                }
            }
        }

        public byte Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
                // Values above the label count of 10 wrap to 0. The value 10 itself is kept,
                // because the tick handler uses it as the clearing step.
                if (this.Index > this.StatusList.Count)
                {
                    this._index = 0;
                }
            }
        }

        public void StatusChange(object data)
        {
            try
            {
                // The timer calls back on a thread-pool thread, so label changes go to the UI
                // thread through Invoke. Any exception is shown in a message box instead of ending
                // the callback. Ticks that arrive before the window handle exists are skipped.
                if (!base.IsHandleCreated)
                {
                    return;
                }
                EventHandler method = delegate
                {
                    // Index 10 is one past the last label, so that tick whitens every label
                    // instead of indexing the list. The increment then gives 11, which the setter
                    // wraps to 0; the cycle runs 0..9 blue, then 10 clears.
                    if (this.Index == 10)
                    {
                        foreach (Label label in this.StatusList)
                        {
                            label.BackColor = System.Drawing.Color.White;
                        }
                    }
                    else
                    {
                        this.StatusList[this.Index].BackColor = System.Drawing.Color.Blue;
                    }
                    this.Index = (byte)(this.Index + 1);
                };
                // Invoke blocks the timer thread until the UI thread has run the delegate.
                base.Invoke(method);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
    }
}
