namespace ElviTor
{
    partial class ctlBaseDataLink
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBaseDataLink));
            this.cbWirelessType = new System.Windows.Forms.ComboBox();
            this.panelGsm = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbCallNumber = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.cbDataLinkMode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelRadio = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.cbx_power = new System.Windows.Forms.ComboBox();
            this.lab_power = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tbChannel = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.panelinfo = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.btSetDataLink = new System.Windows.Forms.Button();
            this.panelGprsCdma = new System.Windows.Forms.Panel();
            this.btnVPN = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btServerAddress = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCORSSettings = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.cbNetWork = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbISP = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbServerPort = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbServerIP = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbCityNumer = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbWorkGroup = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbsourcenode = new System.Windows.Forms.Label();
            this.lbusername = new System.Windows.Forms.Label();
            this.lbgroup = new System.Windows.Forms.Label();
            this.lbcity = new System.Windows.Forms.Label();
            this.pnVPN = new System.Windows.Forms.Panel();
            this.tbNetUser = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbNetPassword = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.lblNetPassword = new System.Windows.Forms.Label();
            this.lblNetUserName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelGsm.SuspendLayout();
            this.panelRadio.SuspendLayout();
            this.panelinfo.SuspendLayout();
            this.panelGprsCdma.SuspendLayout();
            this.pnVPN.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbWirelessType
            // 
            this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items"));
            this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items1"));
            this.cbWirelessType.Items.Add(resources.GetString("cbWirelessType.Items2"));
            resources.ApplyResources(this.cbWirelessType, "cbWirelessType");
            this.cbWirelessType.Name = "cbWirelessType";
            this.cbWirelessType.SelectedIndexChanged += new System.EventHandler(this.cbWirelessType_SelectedIndexChanged);
            // 
            // panelGsm
            // 
            this.panelGsm.Controls.Add(this.label9);
            this.panelGsm.Controls.Add(this.label7);
            this.panelGsm.Controls.Add(this.label12);
            this.panelGsm.Controls.Add(this.tbCallNumber);
            resources.ApplyResources(this.panelGsm, "panelGsm");
            this.panelGsm.Name = "panelGsm";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbCallNumber
            // 
            this.tbCallNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCallNumber.CaptionText = "";
            this.tbCallNumber.data = 0D;
            resources.ApplyResources(this.tbCallNumber, "tbCallNumber");
            this.tbCallNumber.InputType = QUADATIA.UI.InputType.Text;
            this.tbCallNumber.Max = 0D;
            this.tbCallNumber.Min = 0D;
            this.tbCallNumber.Name = "tbCallNumber";
            this.tbCallNumber.Sign = true;
            this.tbCallNumber.Tag = "";
            // 
            // cbDataLinkMode
            // 
            this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items"));
            this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items1"));
            this.cbDataLinkMode.Items.Add(resources.GetString("cbDataLinkMode.Items2"));
            resources.ApplyResources(this.cbDataLinkMode, "cbDataLinkMode");
            this.cbDataLinkMode.Name = "cbDataLinkMode";
            this.cbDataLinkMode.SelectedIndexChanged += new System.EventHandler(this.cbDataLinkMode_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelRadio
            // 
            this.panelRadio.Controls.Add(this.label10);
            this.panelRadio.Controls.Add(this.cbx_power);
            this.panelRadio.Controls.Add(this.lab_power);
            this.panelRadio.Controls.Add(this.label14);
            this.panelRadio.Controls.Add(this.tbChannel);
            resources.ApplyResources(this.panelRadio, "panelRadio");
            this.panelRadio.Name = "panelRadio";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cbx_power
            // 
            this.cbx_power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cbx_power.Items.Add(resources.GetString("cbx_power.Items"));
            this.cbx_power.Items.Add(resources.GetString("cbx_power.Items1"));
            this.cbx_power.Items.Add(resources.GetString("cbx_power.Items2"));
            resources.ApplyResources(this.cbx_power, "cbx_power");
            this.cbx_power.Name = "cbx_power";
            // 
            // lab_power
            // 
            resources.ApplyResources(this.lab_power, "lab_power");
            this.lab_power.Name = "lab_power";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbChannel
            // 
            this.tbChannel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbChannel.CaptionText = "";
            this.tbChannel.data = 0D;
            resources.ApplyResources(this.tbChannel, "tbChannel");
            this.tbChannel.InputType = QUADATIA.UI.InputType.Integer;
            this.tbChannel.Max = 2147483647D;
            this.tbChannel.Min = -2147483648D;
            this.tbChannel.Name = "tbChannel";
            this.tbChannel.Sign = true;
            this.tbChannel.Tag = "";
            // 
            // panelinfo
            // 
            this.panelinfo.Controls.Add(this.label8);
            resources.ApplyResources(this.panelinfo, "panelinfo");
            this.panelinfo.Name = "panelinfo";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btSetDataLink
            // 
            resources.ApplyResources(this.btSetDataLink, "btSetDataLink");
            this.btSetDataLink.Name = "btSetDataLink";
            this.btSetDataLink.Click += new System.EventHandler(this.btSetDataLink_Click);
            // 
            // panelGprsCdma
            // 
            this.panelGprsCdma.Controls.Add(this.btnVPN);
            this.panelGprsCdma.Controls.Add(this.btServerAddress);
            this.panelGprsCdma.Controls.Add(this.btSetDataLink);
            this.panelGprsCdma.Controls.Add(this.btCORSSettings);
            this.panelGprsCdma.Controls.Add(this.cbNetWork);
            this.panelGprsCdma.Controls.Add(this.label1);
            this.panelGprsCdma.Controls.Add(this.tbISP);
            this.panelGprsCdma.Controls.Add(this.tbServerPort);
            this.panelGprsCdma.Controls.Add(this.tbServerIP);
            this.panelGprsCdma.Controls.Add(this.tbCityNumer);
            this.panelGprsCdma.Controls.Add(this.tbWorkGroup);
            this.panelGprsCdma.Controls.Add(this.label3);
            this.panelGprsCdma.Controls.Add(this.label2);
            this.panelGprsCdma.Controls.Add(this.label4);
            this.panelGprsCdma.Controls.Add(this.lbsourcenode);
            this.panelGprsCdma.Controls.Add(this.lbusername);
            this.panelGprsCdma.Controls.Add(this.lbgroup);
            this.panelGprsCdma.Controls.Add(this.lbcity);
            resources.ApplyResources(this.panelGprsCdma, "panelGprsCdma");
            this.panelGprsCdma.Name = "panelGprsCdma";
            // 
            // btnVPN
            // 
            this.btnVPN.AsSwitch = false;
            this.btnVPN.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnVPN.ButtonBackground")));
            this.btnVPN.ButtonBorder = true;
            this.btnVPN.ButtonBorderColor = System.Drawing.Color.White;
            this.btnVPN.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnVPN.ButtonBorderWidth = 1;
            this.btnVPN.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnVPN.ButtonTransparanceBackground = true;
            this.btnVPN.Checked = false;
            this.btnVPN.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnVPN.FlatApperance = false;
            resources.ApplyResources(this.btnVPN, "btnVPN");
            this.btnVPN.ForeColor = System.Drawing.Color.Black;
            this.btnVPN.Name = "btnVPN";
            this.btnVPN.Click += new System.EventHandler(this.btnVPN_Click);
            // 
            // btServerAddress
            // 
            this.btServerAddress.AsSwitch = false;
            this.btServerAddress.ButtonBackground = null;
            this.btServerAddress.ButtonBorder = true;
            this.btServerAddress.ButtonBorderColor = System.Drawing.Color.White;
            this.btServerAddress.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btServerAddress.ButtonBorderWidth = 1;
            this.btServerAddress.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btServerAddress.ButtonTransparanceBackground = false;
            this.btServerAddress.Checked = false;
            this.btServerAddress.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btServerAddress.FlatApperance = false;
            resources.ApplyResources(this.btServerAddress, "btServerAddress");
            this.btServerAddress.ForeColor = System.Drawing.Color.Black;
            this.btServerAddress.Name = "btServerAddress";
            this.btServerAddress.Click += new System.EventHandler(this.btServerAddress_Click);
            // 
            // btCORSSettings
            // 
            this.btCORSSettings.AsSwitch = false;
            this.btCORSSettings.ButtonBackground = null;
            this.btCORSSettings.ButtonBorder = true;
            this.btCORSSettings.ButtonBorderColor = System.Drawing.Color.White;
            this.btCORSSettings.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCORSSettings.ButtonBorderWidth = 1;
            this.btCORSSettings.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCORSSettings.ButtonTransparanceBackground = false;
            this.btCORSSettings.Checked = false;
            this.btCORSSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCORSSettings.FlatApperance = false;
            resources.ApplyResources(this.btCORSSettings, "btCORSSettings");
            this.btCORSSettings.ForeColor = System.Drawing.Color.Black;
            this.btCORSSettings.Name = "btCORSSettings";
            this.btCORSSettings.Click += new System.EventHandler(this.btCORSSettings_Click);
            // 
            // cbNetWork
            // 
            this.cbNetWork.Items.Add(resources.GetString("cbNetWork.Items"));
            this.cbNetWork.Items.Add(resources.GetString("cbNetWork.Items1"));
            resources.ApplyResources(this.cbNetWork, "cbNetWork");
            this.cbNetWork.Name = "cbNetWork";
            this.cbNetWork.SelectedIndexChanged += new System.EventHandler(this.cbNetWork_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbISP
            // 
            this.tbISP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbISP.CaptionText = "";
            this.tbISP.data = 0D;
            resources.ApplyResources(this.tbISP, "tbISP");
            this.tbISP.InputType = QUADATIA.UI.InputType.Text;
            this.tbISP.Max = 0D;
            this.tbISP.Min = 0D;
            this.tbISP.Name = "tbISP";
            this.tbISP.Sign = true;
            this.tbISP.Tag = "";
            // 
            // tbServerPort
            // 
            this.tbServerPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbServerPort.CaptionText = "";
            this.tbServerPort.data = 0D;
            resources.ApplyResources(this.tbServerPort, "tbServerPort");
            this.tbServerPort.InputType = QUADATIA.UI.InputType.Number;
            this.tbServerPort.Max = double.MaxValue;
            this.tbServerPort.Min = -2147483648D;
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Sign = true;
            this.tbServerPort.Tag = "";
            // 
            // tbServerIP
            // 
            this.tbServerIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbServerIP.CaptionText = "";
            this.tbServerIP.data = 0D;
            resources.ApplyResources(this.tbServerIP, "tbServerIP");
            this.tbServerIP.InputType = QUADATIA.UI.InputType.Text;
            this.tbServerIP.Max = 0D;
            this.tbServerIP.Min = 0D;
            this.tbServerIP.Name = "tbServerIP";
            this.tbServerIP.Sign = true;
            this.tbServerIP.Tag = "";
            // 
            // tbCityNumer
            // 
            this.tbCityNumer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCityNumer.CaptionText = "";
            this.tbCityNumer.data = 0D;
            resources.ApplyResources(this.tbCityNumer, "tbCityNumer");
            this.tbCityNumer.InputType = QUADATIA.UI.InputType.Number;
            this.tbCityNumer.Max = double.MaxValue;
            this.tbCityNumer.Min = -2147483648D;
            this.tbCityNumer.Name = "tbCityNumer";
            this.tbCityNumer.Sign = true;
            this.tbCityNumer.Tag = "";
            // 
            // tbWorkGroup
            // 
            this.tbWorkGroup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbWorkGroup.CaptionText = "";
            this.tbWorkGroup.data = 0D;
            resources.ApplyResources(this.tbWorkGroup, "tbWorkGroup");
            this.tbWorkGroup.InputType = QUADATIA.UI.InputType.Number;
            this.tbWorkGroup.Max = double.MaxValue;
            this.tbWorkGroup.Min = -2147483648D;
            this.tbWorkGroup.Name = "tbWorkGroup";
            this.tbWorkGroup.Sign = true;
            this.tbWorkGroup.Tag = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lbsourcenode
            // 
            resources.ApplyResources(this.lbsourcenode, "lbsourcenode");
            this.lbsourcenode.Name = "lbsourcenode";
            // 
            // lbusername
            // 
            resources.ApplyResources(this.lbusername, "lbusername");
            this.lbusername.Name = "lbusername";
            // 
            // lbgroup
            // 
            resources.ApplyResources(this.lbgroup, "lbgroup");
            this.lbgroup.Name = "lbgroup";
            // 
            // lbcity
            // 
            resources.ApplyResources(this.lbcity, "lbcity");
            this.lbcity.Name = "lbcity";
            // 
            // pnVPN
            // 
            this.pnVPN.Controls.Add(this.tbNetUser);
            this.pnVPN.Controls.Add(this.tbNetPassword);
            this.pnVPN.Controls.Add(this.lblNetPassword);
            this.pnVPN.Controls.Add(this.lblNetUserName);
            resources.ApplyResources(this.pnVPN, "pnVPN");
            this.pnVPN.Name = "pnVPN";
            // 
            // tbNetUser
            // 
            this.tbNetUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbNetUser.data = 0D;
            resources.ApplyResources(this.tbNetUser, "tbNetUser");
            this.tbNetUser.InputType = QUADATIA.UI.InputType.Text;
            this.tbNetUser.Max = 0D;
            this.tbNetUser.Min = 0D;
            this.tbNetUser.Name = "tbNetUser";
            this.tbNetUser.Sign = true;
            // 
            // tbNetPassword
            // 
            this.tbNetPassword.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbNetPassword.data = 0D;
            resources.ApplyResources(this.tbNetPassword, "tbNetPassword");
            this.tbNetPassword.InputType = QUADATIA.UI.InputType.Text;
            this.tbNetPassword.Max = 0D;
            this.tbNetPassword.Min = 0D;
            this.tbNetPassword.Name = "tbNetPassword";
            this.tbNetPassword.Sign = true;
            // 
            // lblNetPassword
            // 
            resources.ApplyResources(this.lblNetPassword, "lblNetPassword");
            this.lblNetPassword.Name = "lblNetPassword";
            // 
            // lblNetUserName
            // 
            resources.ApplyResources(this.lblNetUserName, "lblNetUserName");
            this.lblNetUserName.Name = "lblNetUserName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ctlBaseDataLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnVPN);
            this.Controls.Add(this.panelGprsCdma);
            this.Controls.Add(this.cbWirelessType);
            this.Controls.Add(this.cbDataLinkMode);
            this.Controls.Add(this.panelinfo);
            this.Controls.Add(this.panelGsm);
            this.Controls.Add(this.panelRadio);
            this.Controls.Add(this.label6);
            this.Name = "ctlBaseDataLink";
            resources.ApplyResources(this, "$this");
            this.panelGsm.ResumeLayout(false);
            this.panelRadio.ResumeLayout(false);
            this.panelinfo.ResumeLayout(false);
            this.panelGprsCdma.ResumeLayout(false);
            this.pnVPN.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbWirelessType;
        private System.Windows.Forms.Panel panelGsm;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbDataLinkMode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelRadio;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelinfo;
        private System.Windows.Forms.Label label8;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCallNumber;
        private System.Windows.Forms.Button btSetDataLink;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelGprsCdma;
        private QUADATIA.UI.Controls.QUADATIAButton btServerAddress;
        private QUADATIA.UI.Controls.QUADATIAButton btCORSSettings;
        private System.Windows.Forms.ComboBox cbNetWork;
        private System.Windows.Forms.Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbISP;
        private QUADATIA.UI.Controls.QUADATIATextBox tbServerPort;
        private QUADATIA.UI.Controls.QUADATIATextBox tbServerIP;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCityNumer;
        private QUADATIA.UI.Controls.QUADATIATextBox tbWorkGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbsourcenode;
        private System.Windows.Forms.Label lbusername;
        private System.Windows.Forms.Label lbgroup;
        private System.Windows.Forms.Label lbcity;
        private System.Windows.Forms.Label lab_power;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbx_power;
        private System.Windows.Forms.Label label10;
        private QUADATIA.UI.Controls.QUADATIATextBox tbChannel;
        private System.Windows.Forms.Panel pnVPN;
        private QUADATIA.UI.Controls.QUADATIATextBox tbNetUser;
        private QUADATIA.UI.Controls.QUADATIATextBox tbNetPassword;
        private System.Windows.Forms.Label lblNetPassword;
        private System.Windows.Forms.Label lblNetUserName;
        private QUADATIA.UI.Controls.QUADATIAButton btnVPN;
    }
}
