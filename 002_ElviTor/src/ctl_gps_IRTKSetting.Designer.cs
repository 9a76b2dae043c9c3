using QUADATIA.UI.Controls;

namespace ElviTor
{

    partial class ctl_gps_IRTKSetting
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
                this.Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_gps_IRTKSetting));
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.cbRemoteConnect = new System.Windows.Forms.CheckBox();
            this.cbRenix = new System.Windows.Forms.CheckBox();
            this.cbDynStatic = new System.Windows.Forms.CheckBox();
            this.cbShowUpdateMsg = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboboxVoice = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbIP = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPort = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // cbRemoteConnect
            // 
            resources.ApplyResources(this.cbRemoteConnect, "cbRemoteConnect");
            this.cbRemoteConnect.Name = "cbRemoteConnect";
            this.cbRemoteConnect.CheckStateChanged += new System.EventHandler(this.cbRemoteConnect_CheckStateChanged);
            // 
            // cbRenix
            // 
            resources.ApplyResources(this.cbRenix, "cbRenix");
            this.cbRenix.Name = "cbRenix";
            // 
            // cbDynStatic
            // 
            resources.ApplyResources(this.cbDynStatic, "cbDynStatic");
            this.cbDynStatic.Name = "cbDynStatic";
            // 
            // cbShowUpdateMsg
            // 
            resources.ApplyResources(this.cbShowUpdateMsg, "cbShowUpdateMsg");
            this.cbShowUpdateMsg.Name = "cbShowUpdateMsg";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboboxVoice
            // 
            resources.ApplyResources(this.comboboxVoice, "comboboxVoice");
            this.comboboxVoice.Items.Add(resources.GetString("comboboxVoice.Items"));
            this.comboboxVoice.Items.Add(resources.GetString("comboboxVoice.Items1"));
            this.comboboxVoice.Items.Add(resources.GetString("comboboxVoice.Items2"));
            this.comboboxVoice.Items.Add(resources.GetString("comboboxVoice.Items3"));
            this.comboboxVoice.Name = "comboboxVoice";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbIP
            // 
            resources.ApplyResources(this.tbIP, "tbIP");
            this.tbIP.CaptionText = "";
            this.tbIP.data = 0D;
            this.tbIP.InputType = QUADATIA.UI.InputType.IPAddress;
            this.tbIP.Max = 0D;
            this.tbIP.Min = 0D;
            this.tbIP.Name = "tbIP";
            this.tbIP.Sign = true;
            // 
            // tbPort
            // 
            resources.ApplyResources(this.tbPort, "tbPort");
            this.tbPort.CaptionText = "";
            this.tbPort.data = 8754D;
            this.tbPort.InputType = QUADATIA.UI.InputType.Integer;
            this.tbPort.Max = 2147483647D;
            this.tbPort.Min = -2147483648D;
            this.tbPort.Name = "tbPort";
            this.tbPort.Sign = true;
            // 
            // ctl_gps_IRTKSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tbPort);
            this.Controls.Add(this.tbIP);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboboxVoice);
            this.Controls.Add(this.cbRemoteConnect);
            this.Controls.Add(this.cbRenix);
            this.Controls.Add(this.cbDynStatic);
            this.Controls.Add(this.cbShowUpdateMsg);
            this.Name = "ctl_gps_IRTKSetting";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.CheckBox cbRemoteConnect;
        private System.Windows.Forms.CheckBox cbRenix;
        private System.Windows.Forms.CheckBox cbDynStatic;
        private System.Windows.Forms.CheckBox cbShowUpdateMsg;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboboxVoice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private QUADATIATextBox tbIP;
        private QUADATIATextBox tbPort;

        #endregion
    }
}
