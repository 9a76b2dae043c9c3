namespace ElviTor
{
    partial class ctlSetRemoteBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSetRemoteBase));
            this.groupBox1 = new QUADATIA.UI.Controls.GroupBox();
            this.tbAntennaHeight = new System.Windows.Forms.TextBox();
            this.rbxyh = new System.Windows.Forms.RadioButton();
            this.btnAntennaHeiht = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.labelB = new System.Windows.Forms.Label();
            this.labelH = new System.Windows.Forms.Label();
            this.btnFromLib = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.labelL = new System.Windows.Forms.Label();
            this.tb_BLH_H = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tb_BLH_B = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tb_BLH_L = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.groupBox2 = new QUADATIA.UI.Controls.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboBoxBaseType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ComboBoxRefType = new System.Windows.Forms.ComboBox();
            this.ComboBoxGPScutoff = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonSetRemoteBase = new QUADATIA.UI.Controls.ImageButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox1.Controls.Add(this.tbAntennaHeight);
            this.groupBox1.Controls.Add(this.rbxyh);
            this.groupBox1.Controls.Add(this.btnAntennaHeiht);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.rbBLH);
            this.groupBox1.Controls.Add(this.labelB);
            this.groupBox1.Controls.Add(this.labelH);
            this.groupBox1.Controls.Add(this.btnFromLib);
            this.groupBox1.Controls.Add(this.labelL);
            this.groupBox1.Controls.Add(this.tb_BLH_H);
            this.groupBox1.Controls.Add(this.tb_BLH_B);
            this.groupBox1.Controls.Add(this.tb_BLH_L);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // tbAntennaHeight
            // 
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            // 
            // rbxyh
            // 
            resources.ApplyResources(this.rbxyh, "rbxyh");
            this.rbxyh.Name = "rbxyh";
            this.rbxyh.TabStop = false;
            // 
            // btnAntennaHeiht
            // 
            this.btnAntennaHeiht.AsSwitch = false;
            this.btnAntennaHeiht.ButtonBackground = null;
            this.btnAntennaHeiht.ButtonBorder = true;
            this.btnAntennaHeiht.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAntennaHeiht.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAntennaHeiht.ButtonBorderWidth = 1;
            this.btnAntennaHeiht.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAntennaHeiht.ButtonTransparanceBackground = true;
            this.btnAntennaHeiht.Checked = false;
            this.btnAntennaHeiht.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAntennaHeiht.FlatApperance = false;
            resources.ApplyResources(this.btnAntennaHeiht, "btnAntennaHeiht");
            this.btnAntennaHeiht.Name = "btnAntennaHeiht";
            this.btnAntennaHeiht.Click += new System.EventHandler(this.btnAntennaHeiht_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rbBLH
            // 
            this.rbBLH.Checked = true;
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.CheckedChanged += new System.EventHandler(this.rbBLH_CheckedChanged);
            // 
            // labelB
            // 
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.Name = "labelB";
            // 
            // labelH
            // 
            resources.ApplyResources(this.labelH, "labelH");
            this.labelH.Name = "labelH";
            // 
            // btnFromLib
            // 
            this.btnFromLib.AsSwitch = false;
            this.btnFromLib.ButtonBackground = null;
            this.btnFromLib.ButtonBorder = true;
            this.btnFromLib.ButtonBorderColor = System.Drawing.Color.White;
            this.btnFromLib.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFromLib.ButtonBorderWidth = 1;
            this.btnFromLib.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFromLib.ButtonTransparanceBackground = false;
            this.btnFromLib.Checked = false;
            this.btnFromLib.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFromLib.FlatApperance = false;
            resources.ApplyResources(this.btnFromLib, "btnFromLib");
            this.btnFromLib.ForeColor = System.Drawing.Color.Black;
            this.btnFromLib.Name = "btnFromLib";
            this.btnFromLib.Click += new System.EventHandler(this.buttonFromLib_Click);
            // 
            // labelL
            // 
            resources.ApplyResources(this.labelL, "labelL");
            this.labelL.Name = "labelL";
            // 
            // tb_BLH_H
            // 
            this.tb_BLH_H.CaptionText = null;
            this.tb_BLH_H.data = 0D;
            resources.ApplyResources(this.tb_BLH_H, "tb_BLH_H");
            this.tb_BLH_H.InputType = QUADATIA.UI.InputType.Float;
            this.tb_BLH_H.Max = 1.7976931348623157E+308D;
            this.tb_BLH_H.Min = -2147483648D;
            this.tb_BLH_H.Name = "tb_BLH_H";
            this.tb_BLH_H.Sign = true;
            this.tb_BLH_H.Tag = "H";
            // 
            // tb_BLH_B
            // 
            this.tb_BLH_B.CaptionText = null;
            this.tb_BLH_B.data = 0D;
            resources.ApplyResources(this.tb_BLH_B, "tb_BLH_B");
            this.tb_BLH_B.InputType = QUADATIA.UI.InputType.Latitude;
            this.tb_BLH_B.Max = 1.7976931348623157E+308D;
            this.tb_BLH_B.Min = -2147483648D;
            this.tb_BLH_B.Name = "tb_BLH_B";
            this.tb_BLH_B.Sign = true;
            this.tb_BLH_B.Tag = "B";
            // 
            // tb_BLH_L
            // 
            this.tb_BLH_L.CaptionText = null;
            this.tb_BLH_L.data = 0D;
            resources.ApplyResources(this.tb_BLH_L, "tb_BLH_L");
            this.tb_BLH_L.InputType = QUADATIA.UI.InputType.Longitude;
            this.tb_BLH_L.Max = 1.7976931348623157E+308D;
            this.tb_BLH_L.Min = -2147483648D;
            this.tb_BLH_L.Name = "tb_BLH_L";
            this.tb_BLH_L.Sign = true;
            this.tb_BLH_L.Tag = "L";
            // 
            // groupBox2
            // 
            this.groupBox2.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.ComboBoxBaseType);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.ComboBoxRefType);
            this.groupBox2.Controls.Add(this.ComboBoxGPScutoff);
            this.groupBox2.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ComboBoxBaseType
            // 
            this.ComboBoxBaseType.Items.Add(resources.GetString("Items"));
            this.ComboBoxBaseType.Items.Add(resources.GetString("Items1"));
            this.ComboBoxBaseType.Items.Add(resources.GetString("Items2"));
            resources.ApplyResources(this.ComboBoxBaseType, "ComboBoxBaseType");
            this.ComboBoxBaseType.Name = "ComboBoxBaseType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ComboBoxRefType
            // 
            this.ComboBoxRefType.Items.Add(resources.GetString("ComboBoxRefType.Items"));
            this.ComboBoxRefType.Items.Add(resources.GetString("ComboBoxRefType.Items1"));
            this.ComboBoxRefType.Items.Add(resources.GetString("ComboBoxRefType.Items2"));
            this.ComboBoxRefType.Items.Add(resources.GetString("ComboBoxRefType.Items3"));
            this.ComboBoxRefType.Items.Add(resources.GetString("ComboBoxRefType.Items4"));
            resources.ApplyResources(this.ComboBoxRefType, "ComboBoxRefType");
            this.ComboBoxRefType.Name = "ComboBoxRefType";
            // 
            // ComboBoxGPScutoff
            // 
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items1"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items2"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items3"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items4"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items5"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items6"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items7"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items8"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items9"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items10"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items11"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items12"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items13"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items14"));
            this.ComboBoxGPScutoff.Items.Add(resources.GetString("ComboBoxGPScutoff.Items15"));
            resources.ApplyResources(this.ComboBoxGPScutoff, "ComboBoxGPScutoff");
            this.ComboBoxGPScutoff.Name = "ComboBoxGPScutoff";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonSetRemoteBase
            // 
            this.buttonSetRemoteBase.BorderColor = System.Drawing.Color.Black;
            this.buttonSetRemoteBase.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBackgroudLine;
            this.buttonSetRemoteBase.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.TextAndImage;
            this.buttonSetRemoteBase.ChangeCheckWhenClick = true;
            this.buttonSetRemoteBase.Checked = false;
            this.buttonSetRemoteBase.DrawFocusLine = true;
            resources.ApplyResources(this.buttonSetRemoteBase, "buttonSetRemoteBase");
            this.buttonSetRemoteBase.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Top;
            this.buttonSetRemoteBase.ImageDisabled = null;
            this.buttonSetRemoteBase.ImageEnabled = null;
            this.buttonSetRemoteBase.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonSetRemoteBase.IsCheckButton = false;
            this.buttonSetRemoteBase.MoveText = true;
            this.buttonSetRemoteBase.Name = "buttonSetRemoteBase";
            this.buttonSetRemoteBase.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonSetRemoteBase.Space = 2;
            this.buttonSetRemoteBase.TransparenceImage = false;
            this.buttonSetRemoteBase.Click += new System.EventHandler(this.buttonSetRemoteBase_Click);
            // 
            // ctlSetRemoteBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonSetRemoteBase);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ctlSetRemoteBase";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private QUADATIA.UI.Controls.GroupBox groupBox1;
        public System.Windows.Forms.Label labelB;
        public System.Windows.Forms.Label labelH;
        public System.Windows.Forms.Label labelL;
        private QUADATIA.UI.Controls.QUADATIATextBox tb_BLH_H;
        private QUADATIA.UI.Controls.QUADATIATextBox tb_BLH_B;
        private QUADATIA.UI.Controls.QUADATIATextBox tb_BLH_L;
        private System.Windows.Forms.RadioButton rbxyh;
        private System.Windows.Forms.RadioButton rbBLH;
        private QUADATIA.UI.Controls.QUADATIAButton btnFromLib;
        private System.Windows.Forms.TextBox tbAntennaHeight;
        private QUADATIA.UI.Controls.QUADATIAButton btnAntennaHeiht;
        private System.Windows.Forms.Label label6;
        private QUADATIA.UI.Controls.GroupBox groupBox2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox ComboBoxBaseType;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox ComboBoxRefType;
        private System.Windows.Forms.ComboBox ComboBoxGPScutoff;
        private System.Windows.Forms.Label label7;
        private QUADATIA.UI.Controls.ImageButton buttonSetRemoteBase;
    }
}
