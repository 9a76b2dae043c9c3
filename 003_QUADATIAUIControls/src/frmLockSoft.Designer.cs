namespace QUADATIA.UI.Controls
{
    partial class frmLockSoft
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLockSoft));
            this.pnTitle = new PanelEx(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtPassword = new QUADATIATextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.pnFunc = new PanelEx(this.components);
            this.btnOK = new QUADATIAButton(this.components);
            this.pbUser = new System.Windows.Forms.PictureBox();
            this.pnTitle.SuspendLayout();
            this.pnFunc.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnTitle
            // 
            resources.ApplyResources(this.pnTitle, "pnTitle");
            this.pnTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pnTitle.BoardColor = System.Drawing.Color.Gray;
            this.pnTitle.BoardLine = true;
            this.pnTitle.Controls.Add(this.lblTitle);
            this.pnTitle.Name = "pnTitle";
            this.pnTitle.Tag = "Title Who";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Tag = "";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.CaptionText = "";
            this.txtPassword.data = 0D;
            this.txtPassword.InputType = QUADATIA.UI.InputType.Char;
            this.txtPassword.Max = 0;
            this.txtPassword.Min = 0;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Sign = true;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            // 
            // pnFunc
            // 
            resources.ApplyResources(this.pnFunc, "pnFunc");
            this.pnFunc.BoardColor = System.Drawing.Color.Black;
            this.pnFunc.BoardLine = true;
            this.pnFunc.Controls.Add(this.btnOK);
            this.pnFunc.Name = "pnFunc";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AsSwitch = false;
            this.btnOK.ButtonBackground = null;
            this.btnOK.ButtonBorder = true;
            this.btnOK.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnOK.ButtonTransparanceBackground = true;
            this.btnOK.Checked = false;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.FlatApperance = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pbUser
            // 
            resources.ApplyResources(this.pbUser, "pbUser");
            this.pbUser.Name = "pbUser";
            // 
            // frmLockSoft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pbUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.pnFunc);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.pnTitle);
            this.Controls.Add(this.lblUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLockSoft";
            this.pnTitle.ResumeLayout(false);
            this.pnFunc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private PanelEx pnTitle;
        private System.Windows.Forms.Label lblTitle;
        private QUADATIATextBox txtPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblPassword;
        private PanelEx pnFunc;
        private QUADATIAButton btnOK;
        private System.Windows.Forms.PictureBox pbUser;
    }
}
