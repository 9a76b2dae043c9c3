namespace ElviTor
{
    partial class frmShowCenterLine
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowCenterLine));
            this.btCheckSta = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.button5 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.button4 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btViewDetail = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbStation = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPD = new System.Windows.Forms.TextBox();
            this.tbY = new System.Windows.Forms.TextBox();
            this.tbX = new System.Windows.Forms.TextBox();
            this.quadatiaButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.BtFullscreen = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btCheckSta
            // 
            this.btCheckSta.AsSwitch = false;
            this.btCheckSta.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCheckSta.ButtonBackground")));
            this.btCheckSta.ButtonBorder = true;
            this.btCheckSta.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCheckSta.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCheckSta.ButtonBorderWidth = 1;
            this.btCheckSta.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCheckSta.ButtonTransparanceBackground = true;
            this.btCheckSta.Checked = false;
            this.btCheckSta.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCheckSta.FlatApperance = false;
            resources.ApplyResources(this.btCheckSta, "btCheckSta");
            this.btCheckSta.Name = "btCheckSta";
            this.btCheckSta.Click += new System.EventHandler(this.btCheckSta_Click);
            // 
            // mapCE1
            // 
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 28;
            // 
            // button5
            // 
            this.button5.AsSwitch = false;
            this.button5.BackColor = System.Drawing.Color.White;
            this.button5.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("button5.ButtonBackground")));
            this.button5.ButtonBorder = true;
            this.button5.ButtonBorderColor = System.Drawing.Color.Black;
            this.button5.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.button5.ButtonBorderWidth = 1;
            this.button5.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.button5.ButtonTransparanceBackground = false;
            this.button5.Checked = false;
            this.button5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button5.FlatApperance = false;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.AsSwitch = false;
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("button4.ButtonBackground")));
            this.button4.ButtonBorder = true;
            this.button4.ButtonBorderColor = System.Drawing.Color.Black;
            this.button4.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.button4.ButtonBorderWidth = 1;
            this.button4.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.button4.ButtonTransparanceBackground = false;
            this.button4.Checked = false;
            this.button4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button4.FlatApperance = false;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btViewDetail
            // 
            this.btViewDetail.AsSwitch = false;
            this.btViewDetail.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btViewDetail.ButtonBackground")));
            this.btViewDetail.ButtonBorder = true;
            this.btViewDetail.ButtonBorderColor = System.Drawing.Color.Black;
            this.btViewDetail.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btViewDetail.ButtonBorderWidth = 1;
            this.btViewDetail.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btViewDetail.ButtonTransparanceBackground = true;
            this.btViewDetail.Checked = false;
            this.btViewDetail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btViewDetail.FlatApperance = false;
            resources.ApplyResources(this.btViewDetail, "btViewDetail");
            this.btViewDetail.Name = "btViewDetail";
            this.btViewDetail.Click += new System.EventHandler(this.btViewDetail_Click);
            // 
            // btOK
            // 
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tbStation
            // 
            this.tbStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStation.CaptionText = "";
            this.tbStation.data = 0D;
            resources.ApplyResources(this.tbStation, "tbStation");
            this.tbStation.InputType = QUADATIA.UI.InputType.Double;
            this.tbStation.Max = double.MaxValue;
            this.tbStation.Min = -2147483648D;
            this.tbStation.Name = "tbStation";
            this.tbStation.Sign = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbPD
            // 
            resources.ApplyResources(this.tbPD, "tbPD");
            this.tbPD.Name = "tbPD";
            // 
            // tbY
            // 
            resources.ApplyResources(this.tbY, "tbY");
            this.tbY.Name = "tbY";
            // 
            // tbX
            // 
            resources.ApplyResources(this.tbX, "tbX");
            this.tbX.Name = "tbX";
            // 
            // quadatiaButton1
            // 
            this.quadatiaButton1.AsSwitch = false;
            this.quadatiaButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("quadatiaButton1.ButtonBackground")));
            this.quadatiaButton1.ButtonBorder = true;
            this.quadatiaButton1.ButtonBorderColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderWidth = 1;
            this.quadatiaButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.quadatiaButton1.ButtonTransparanceBackground = true;
            this.quadatiaButton1.Checked = false;
            this.quadatiaButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quadatiaButton1.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton1, "quadatiaButton1");
            this.quadatiaButton1.Name = "quadatiaButton1";
            this.quadatiaButton1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BtFullscreen
            // 
            this.BtFullscreen.AsSwitch = false;
            this.BtFullscreen.BackColor = System.Drawing.Color.White;
            this.BtFullscreen.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("BtFullscreen.ButtonBackground")));
            this.BtFullscreen.ButtonBorder = true;
            this.BtFullscreen.ButtonBorderColor = System.Drawing.Color.Black;
            this.BtFullscreen.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.BtFullscreen.ButtonBorderWidth = 1;
            this.BtFullscreen.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.BtFullscreen.ButtonTransparanceBackground = false;
            this.BtFullscreen.Checked = false;
            this.BtFullscreen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtFullscreen.FlatApperance = false;
            resources.ApplyResources(this.BtFullscreen, "BtFullscreen");
            this.BtFullscreen.Name = "BtFullscreen";
            this.BtFullscreen.Click += new System.EventHandler(this.BtFullscreen_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // frmShowCenterLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.BtFullscreen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbPD);
            this.Controls.Add(this.tbY);
            this.Controls.Add(this.tbX);
            this.Controls.Add(this.quadatiaButton1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbStation);
            this.Controls.Add(this.btViewDetail);
            this.Controls.Add(this.btCheckSta);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "frmShowCenterLine";
            this.ResumeLayout(false);

        }

        public QUADATIA.UI.Controls.QUADATIAButton btCheckSta;
        private QUADATIA.UI.Controls.MapCE mapCE1;
        private QUADATIA.UI.Controls.QUADATIAButton button5;
        private QUADATIA.UI.Controls.QUADATIAButton button4;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        public QUADATIA.UI.Controls.QUADATIAButton btViewDetail;
        private QUADATIA.UI.Controls.QUADATIATextBox tbStation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPD;
        private System.Windows.Forms.TextBox tbY;
        private System.Windows.Forms.TextBox tbX;
        public QUADATIA.UI.Controls.QUADATIAButton quadatiaButton1;
        private QUADATIA.UI.Controls.QUADATIAButton BtFullscreen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
