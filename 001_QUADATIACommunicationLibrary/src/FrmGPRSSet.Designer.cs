namespace QUADATIA.CommunicationLibrary
{
    partial class FrmGPRSSet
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGPRSSet));
            this.label1 = new System.Windows.Forms.Label();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbPassWord = new System.Windows.Forms.TextBox();
            this.panList = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.picUserPassword = new System.Windows.Forms.PictureBox();
            this.lblConnectServer = new System.Windows.Forms.Label();
            this.lblSetGprs = new System.Windows.Forms.Label();
            this.picConnectServer = new System.Windows.Forms.PictureBox();
            this.picSetGprs = new System.Windows.Forms.PictureBox();
            this.picOpen = new System.Windows.Forms.PictureBox();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblUserPassword = new System.Windows.Forms.Label();
            this.imgState = new System.Windows.Forms.ImageList();
            this.cbIsEditIP = new System.Windows.Forms.CheckBox();
            this.panList.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbIP
            // 
            resources.ApplyResources(this.tbIP, "tbIP");
            this.tbIP.Name = "tbIP";
            this.tbIP.GotFocus += new System.EventHandler(this.tbIP_GotFocus);
            this.tbIP.LostFocus += new System.EventHandler(this.tbIP_LostFocus);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbPort
            // 
            resources.ApplyResources(this.tbPort, "tbPort");
            this.tbPort.Name = "tbPort";
            this.tbPort.GotFocus += new System.EventHandler(this.tbIP_GotFocus);
            this.tbPort.LostFocus += new System.EventHandler(this.tbIP_LostFocus);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbUserID
            // 
            resources.ApplyResources(this.tbUserID, "tbUserID");
            this.tbUserID.Name = "tbUserID";
            this.tbUserID.GotFocus += new System.EventHandler(this.tbIP_GotFocus);
            this.tbUserID.LostFocus += new System.EventHandler(this.tbIP_LostFocus);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbPassWord
            // 
            resources.ApplyResources(this.tbPassWord, "tbPassWord");
            this.tbPassWord.Name = "tbPassWord";
            this.tbPassWord.GotFocus += new System.EventHandler(this.tbIP_GotFocus);
            this.tbPassWord.LostFocus += new System.EventHandler(this.tbIP_LostFocus);
            // 
            // panList
            // 
            this.panList.Controls.Add(this.progressBar1);
            this.panList.Controls.Add(this.picUserPassword);
            this.panList.Controls.Add(this.lblConnectServer);
            this.panList.Controls.Add(this.lblSetGprs);
            this.panList.Controls.Add(this.picConnectServer);
            this.panList.Controls.Add(this.picSetGprs);
            this.panList.Controls.Add(this.picOpen);
            this.panList.Controls.Add(this.lblOpen);
            this.panList.Controls.Add(this.lblUserPassword);
            resources.ApplyResources(this.panList, "panList");
            this.panList.Name = "panList";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // picUserPassword
            // 
            resources.ApplyResources(this.picUserPassword, "picUserPassword");
            this.picUserPassword.Name = "picUserPassword";
            // 
            // lblConnectServer
            // 
            resources.ApplyResources(this.lblConnectServer, "lblConnectServer");
            this.lblConnectServer.Name = "lblConnectServer";
            // 
            // lblSetGprs
            // 
            resources.ApplyResources(this.lblSetGprs, "lblSetGprs");
            this.lblSetGprs.Name = "lblSetGprs";
            // 
            // picConnectServer
            // 
            resources.ApplyResources(this.picConnectServer, "picConnectServer");
            this.picConnectServer.Name = "picConnectServer";
            // 
            // picSetGprs
            // 
            resources.ApplyResources(this.picSetGprs, "picSetGprs");
            this.picSetGprs.Name = "picSetGprs";
            // 
            // picOpen
            // 
            resources.ApplyResources(this.picOpen, "picOpen");
            this.picOpen.Name = "picOpen";
            // 
            // lblOpen
            // 
            resources.ApplyResources(this.lblOpen, "lblOpen");
            this.lblOpen.Name = "lblOpen";
            // 
            // lblUserPassword
            // 
            resources.ApplyResources(this.lblUserPassword, "lblUserPassword");
            this.lblUserPassword.Name = "lblUserPassword";
            // 
            // imgState
            // 
            resources.ApplyResources(this.imgState, "imgState");
            this.imgState.Images.Clear();
            this.imgState.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imgState.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imgState.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // cbIsEditIP
            // 
            resources.ApplyResources(this.cbIsEditIP, "cbIsEditIP");
            this.cbIsEditIP.Name = "cbIsEditIP";
            this.cbIsEditIP.CheckStateChanged += new System.EventHandler(this.cbIsEditIP_CheckStateChanged);
            // 
            // FrmGPRSSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.cbIsEditIP);
            this.Controls.Add(this.panList);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPassWord);
            this.Controls.Add(this.tbPort);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbUserID);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbIP);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGPRSSet";
            this.panList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbIP;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbUserID;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbPassWord;
        private System.Windows.Forms.Panel panList;
        private System.Windows.Forms.Label lblUserPassword;
        private System.Windows.Forms.PictureBox picUserPassword;
        private System.Windows.Forms.Label lblConnectServer;
        private System.Windows.Forms.Label lblSetGprs;
        private System.Windows.Forms.PictureBox picConnectServer;
        private System.Windows.Forms.PictureBox picSetGprs;
        private System.Windows.Forms.PictureBox picOpen;
        private System.Windows.Forms.Label lblOpen;
        private System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.ImageList imgState;
        private System.Windows.Forms.CheckBox cbIsEditIP;
    }
}
