/*
 * A borderless dialog showing a message with Yes, No and Cancel buttons, each tied to the matching
 * DialogResult. On load it centres itself over the parent form, or over the primary screen's
 * working area when there is no parent. It paints a light-grey shadow border, and each time it
 * closes it appends a timestamp and the message text to warning.txt in QUADATIA_IO.CurrentPath.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA;
namespace QUADATIA.CommunicationLibrary
{
    public class frmMsgBox : Form
    {
        private Form parentForm;
        private bool IsDown = false;
        private int posX;
        private int posY;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Button btnCancel;
        private Label lblTitle;


        /// <summary>
        /// Texts are set after InitializeComponent so they override the texts applied from
        /// resources; frmParent may be null.
        /// </summary>
        public frmMsgBox(Form frmParent, string viewMsg, string yesMsg, string noMsg, string cancelMsg)
        {
            InitializeComponent();
            parentForm = frmParent;
            this.labelMsg.Text = viewMsg;
            this.btnYes.Text = yesMsg;
            this.btnNo.Text = noMsg;
            this.btnCancel.Text = cancelMsg;
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle tframRect;
            if (parentForm != null)
                tframRect = new Rectangle(parentForm.Left, parentForm.Top, parentForm.Width, parentForm.Height);
            else
                tframRect = Screen.PrimaryScreen.WorkingArea;

            // Centres horizontally in the chosen rectangle: a parent at Left 10 and Width 240 with
            // a dialog 200 wide gives (240 - 200) / 2 + 10 = 30.
            this.Left = (tframRect.Width - Size.Width) / 2 + tframRect.Left;
            this.Top = (tframRect.Height - Size.Height) / 2 + tframRect.Top;
            base.OnLoad(e);
        }

        private void frmMsgBox_Paint(object sender, PaintEventArgs e)
        {
            //绘制阴影
            QUADATIA.UI.Drawing.Border.DrawShadowBorder(e.Graphics, new Point(0, 0), Size, Color.LightGray, true);
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Opens in append mode, so each close adds three lines (time, message, blank) after
            // the existing log.
            StreamWriter fs = new StreamWriter(QUADATIA_IO.CurrentPath + @"\warning.txt", true);
            fs.WriteLine(System.DateTime.Now.ToString());
            fs.WriteLine(labelMsg.Text);
            fs.WriteLine();

            fs.Close();
            base.OnClosing(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ApplyResources sets each control's layout and default text from the form's resources;
        /// the DialogResult on each button closes a modal showing with that result.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgBox));
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Name = "btnNo";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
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
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Tag = "All_Tag";
            // 
            // frmMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMsgBox";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMsgBox_Paint);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
