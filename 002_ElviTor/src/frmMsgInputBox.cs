/*
 * A borderless box that shows a message and an integer input, centered over a given parent form
 * or, without one, the primary screen's working area. The two buttons carry preset OK and Cancel
 * results, so a click closes the form. On closing, the typed integer is copied to Data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.UI.Drawing;

namespace ElviTor
{
    public class frmMsgInputBox : FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTitle;
        private QUADATIATextBox tbRadio;
        private System.Windows.Forms.Label labelRadio;
        private Form parentForm = null;

        /// <summary>
        /// Data keeps its previous value, 0 at first, when the text does not parse as an integer.
        /// </summary>
        public int Data;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgInputBox));
            this.btnYes = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbRadio = new QUADATIATextBox();
            this.labelRadio = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            // 
            // labelMsg
            // 
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.ForeColor = System.Drawing.Color.Black;
            this.labelMsg.Name = "labelMsg";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Tag = "$VelroNia.Properties.Resources,MSGINPUT_TITILE";
            // 
            // tbRadio
            // 
            this.tbRadio.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRadio.CaptionText = "";
            this.tbRadio.data = 0D;
            resources.ApplyResources(this.tbRadio, "tbRadio");
            this.tbRadio.InputType = QUADATIA.UI.InputType.UnSignInteger;
            this.tbRadio.Max = 99D;
            this.tbRadio.Min = 0D;
            this.tbRadio.Name = "tbRadio";
            this.tbRadio.Sign = true;
            this.tbRadio.Tag = "$VelroNia.Properties.Resources,MSGINPUT_RADIO";
            // 
            // labelRadio
            // 
            resources.ApplyResources(this.labelRadio, "labelRadio");
            this.labelRadio.ForeColor = System.Drawing.Color.Black;
            this.labelRadio.Name = "labelRadio";
            // 
            // frmMsgInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tbRadio);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.labelRadio);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMsgInputBox";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMsgBox_Paint);
            this.ResumeLayout(false);
        }

        public frmMsgInputBox(Form frmParent)
        {
            InitializeComponent();
            parentForm = frmParent;
        }

        /// <summary>
        /// The min and max given here set the input box's range.
        /// </summary>
        public frmMsgInputBox(Form frmParent, string viewMsg, string labelMsg, string yesMsg, string cancelMsg, int min, int max)
            : this(frmParent)
        {
            this.labelMsg.Text = viewMsg;
            labelRadio.Text = labelMsg;
            btnYes.Text = yesMsg;
            btnCancel.Text = cancelMsg;
            tbRadio.Max = max;
            tbRadio.Min = min;
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle r;
            if (parentForm != null)
            {
                r = new Rectangle(parentForm.Left, parentForm.Top, parentForm.Width, parentForm.Height);
            }
            else
            {
                r = Screen.PrimaryScreen.WorkingArea;
            }

            // Centering: a parent at Left 100 and 800 wide with a 300-wide box gives Left = 250 +
            // 100 = 350.
            this.Left = (r.Width - this.Width) / 2 + r.Left;
            this.Top = (r.Height - this.Height) / 2 + r.Top;
            base.OnLoad(e);
        }

        private void frmMsgBox_Paint(object sender, PaintEventArgs e)
        {
            Border.DrawShadowBorder(e.Graphics, new Point(0, 0), this.Size, Color.LightGray, true);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            int value;
            // The value is read on every close, Cancel included, so callers must check the dialog
            // result.
            if (int.TryParse(tbRadio.Text, out value))
            {
                Data = value;
            }
            base.OnClosing(e);
        }
    }
}
