/*
 * Shows a borderless message dialog with a shadow border, centred over its parent form or over the
 * primary screen's working area. It has a check box whose unchecked state sets IsShowAgain. Each
 * time the dialog closes, the message text is appended to a log file with a timestamp.
 */
using System;
using System.Drawing;
using QUADATIA.UI.Drawing;
using System.IO;
using System.ComponentModel;

namespace QUADATIA.CommunicationLibrary
{
    public class frmAdvancedMsgBox : System.Windows.Forms.Form
    {
        System.Windows.Forms.Form parentForm;
        /// <summary>
        /// Set only by the check box handler, as the inverse of Checked. The box starts checked, so
        /// this stays false unless the user unchecks it.
        /// </summary>
        public bool IsShowAgain;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label lblTitle;



        public frmAdvancedMsgBox(System.Windows.Forms.Form frmParent, string viewMsg)
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();

            parentForm = frmParent;
            labelMsg.Text = viewMsg;
        }

        /// <summary>
        /// Centres within the parent's bounds, or the working area when parentForm is null. For a
        /// 240-wide parent at Left 0 and a 200-wide dialog, Left = (240 - 200) / 2 + 0 = 20.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Center
            Rectangle displayRect;
            if (parentForm != null)
            {
                displayRect = new Rectangle(
                    parentForm.Left,
                    parentForm.Top,
                    parentForm.Width, parentForm.Height);
            }
            else
            {
                displayRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            }
            this.Left = (displayRect.Width - this.Width) / 2 + displayRect.Left;
            this.Top = (displayRect.Height - this.Height) / 2 + displayRect.Top;

            base.OnLoad(e);
        }

        private void checkBox2_CheckStateChanged(object sender, System.EventArgs e)
        {
            IsShowAgain = !checkBox2.Checked;
        }

        private void frmAdvancedMsgBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws the shadow border from the form's origin across its whole size on every Paint
            // event.
            Border.DrawShadowBorder(e.Graphics, new Point(0, 0), this.Size, Color.LightGray, true);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Opened in append mode, so each close adds three lines (time, message, blank line)
            // after earlier entries, in a path built from QUADATIA_IO.CurrentPath.
            StreamWriter strmWrite = new StreamWriter(QUADATIA_IO.CurrentPath + "Information\\BSVisionExceptionInfo.txt", true);
            strmWrite.WriteLine(System.DateTime.Now.ToString());
            strmWrite.WriteLine(labelMsg.Text);
            strmWrite.WriteLine();
            strmWrite.Close();
            base.OnClosing(e);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedMsgBox));
            this.btnYes = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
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
            // checkBox2
            // 
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.CheckStateChanged += new System.EventHandler(this.checkBox2_CheckStateChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Tag = "0";
            // 
            // frmAdvancedMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(189, 239, 255);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.btnYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdvancedMsgBox";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAdvancedMsgBox_Paint);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
