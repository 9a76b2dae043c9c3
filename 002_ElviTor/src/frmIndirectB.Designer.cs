namespace ElviTor
{
    partial class frmIndirectB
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndirectB));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.QUADATIAButton2 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonB = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonStore = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBoxPointH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL2 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.QUADATIAButton3 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxID
            // 
            this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items"));
            this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items1"));
            resources.ApplyResources(this.comboBoxID, "comboBoxID");
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.SelectedIndexChanged += new System.EventHandler(this.comboBoxID_SelectedIndexChanged);
            // 
            // QUADATIAButton1
            // 
            this.QUADATIAButton1.AsSwitch = false;
            this.QUADATIAButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("QUADATIAButton1.ButtonBackground")));
            this.QUADATIAButton1.ButtonBorder = true;
            this.QUADATIAButton1.ButtonBorderColor = System.Drawing.Color.Gray;
            this.QUADATIAButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton1.ButtonBorderWidth = 1;
            this.QUADATIAButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton1.ButtonTransparanceBackground = false;
            this.QUADATIAButton1.Checked = false;
            this.QUADATIAButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.QUADATIAButton1.FlatApperance = false;
            resources.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
            this.QUADATIAButton1.Name = "QUADATIAButton1";
            this.QUADATIAButton1.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // QUADATIAButton2
            // 
            this.QUADATIAButton2.AsSwitch = false;
            this.QUADATIAButton2.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("QUADATIAButton2.ButtonBackground")));
            this.QUADATIAButton2.ButtonBorder = true;
            this.QUADATIAButton2.ButtonBorderColor = System.Drawing.Color.Gray;
            this.QUADATIAButton2.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton2.ButtonBorderWidth = 1;
            this.QUADATIAButton2.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton2.ButtonTransparanceBackground = false;
            this.QUADATIAButton2.Checked = false;
            this.QUADATIAButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.QUADATIAButton2.FlatApperance = false;
            resources.ApplyResources(this.QUADATIAButton2, "QUADATIAButton2");
            this.QUADATIAButton2.Name = "QUADATIAButton2";
            this.QUADATIAButton2.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // buttonGPS
            // 
            this.buttonGPS.AsSwitch = false;
            this.buttonGPS.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGPS.ButtonBackground")));
            this.buttonGPS.ButtonBorder = true;
            this.buttonGPS.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGPS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGPS.ButtonBorderWidth = 1;
            this.buttonGPS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGPS.ButtonTransparanceBackground = false;
            this.buttonGPS.Checked = false;
            this.buttonGPS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGPS.FlatApperance = false;
            resources.ApplyResources(this.buttonGPS, "buttonGPS");
            this.buttonGPS.Name = "buttonGPS";
            this.buttonGPS.Click += new System.EventHandler(this.buttonGPS_Click);
            // 
            // buttonA
            // 
            this.buttonA.AsSwitch = false;
            this.buttonA.ButtonBackground = null;
            this.buttonA.ButtonBorder = true;
            this.buttonA.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonA.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonA.ButtonBorderWidth = 1;
            this.buttonA.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonA.ButtonTransparanceBackground = true;
            this.buttonA.Checked = false;
            this.buttonA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonA.FlatApperance = false;
            resources.ApplyResources(this.buttonA, "buttonA");
            this.buttonA.Name = "buttonA";
            this.buttonA.Click += new System.EventHandler(this.buttonA_Click);
            // 
            // buttonB
            // 
            this.buttonB.AsSwitch = false;
            this.buttonB.ButtonBackground = null;
            this.buttonB.ButtonBorder = true;
            this.buttonB.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonB.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonB.ButtonBorderWidth = 1;
            this.buttonB.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonB.ButtonTransparanceBackground = true;
            this.buttonB.Checked = false;
            this.buttonB.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonB.FlatApperance = false;
            resources.ApplyResources(this.buttonB, "buttonB");
            this.buttonB.Name = "buttonB";
            this.buttonB.Click += new System.EventHandler(this.buttonB_Click);
            // 
            // buttonStore
            // 
            this.buttonStore.AsSwitch = false;
            this.buttonStore.ButtonBackground = null;
            this.buttonStore.ButtonBorder = true;
            this.buttonStore.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonStore.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonStore.ButtonBorderWidth = 1;
            this.buttonStore.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonStore.ButtonTransparanceBackground = true;
            this.buttonStore.Checked = false;
            this.buttonStore.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonStore.FlatApperance = false;
            resources.ApplyResources(this.buttonStore, "buttonStore");
            this.buttonStore.Name = "buttonStore";
            this.buttonStore.Click += new System.EventHandler(this.buttonStore_Click);
            // 
            // buttonCompute
            // 
            this.buttonCompute.AsSwitch = false;
            this.buttonCompute.ButtonBackground = null;
            this.buttonCompute.ButtonBorder = true;
            this.buttonCompute.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCompute.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCompute.ButtonBorderWidth = 1;
            this.buttonCompute.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCompute.ButtonTransparanceBackground = true;
            this.buttonCompute.Checked = false;
            this.buttonCompute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCompute.FlatApperance = false;
            resources.ApplyResources(this.buttonCompute, "buttonCompute");
            this.buttonCompute.Name = "buttonCompute";
            this.buttonCompute.Click += new System.EventHandler(this.buttonCompute_Click);
            // 
            // textBoxPointH
            // 
            this.textBoxPointH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointH.CaptionText = "";
            this.textBoxPointH.data = 0D;
            this.textBoxPointH.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxPointH, "textBoxPointH");
            this.textBoxPointH.Max = double.MaxValue;
            this.textBoxPointH.Min = -2147483648D;
            this.textBoxPointH.Name = "textBoxPointH";
            this.textBoxPointH.ReadOnly = true;
            this.textBoxPointH.Sign = true;
            // 
            // textBoxH
            // 
            this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = 0D;
            this.textBoxH.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.Max = double.MaxValue;
            this.textBoxH.Min = -2147483648D;
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Sign = true;
            // 
            // textBoxX
            // 
            this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX.CaptionText = "";
            this.textBoxX.data = 0D;
            this.textBoxX.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Max = double.MaxValue;
            this.textBoxX.Min = -2147483648D;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Sign = true;
            // 
            // textBoxY
            // 
            this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxY.CaptionText = "";
            this.textBoxY.data = 0D;
            this.textBoxY.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Max = double.MaxValue;
            this.textBoxY.Min = -2147483648D;
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Sign = true;
            // 
            // textBoxL1
            // 
            this.textBoxL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL1.CaptionText = "";
            this.textBoxL1.data = 0D;
            this.textBoxL1.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxL1, "textBoxL1");
            this.textBoxL1.Max = double.MaxValue;
            this.textBoxL1.Min = -2147483648D;
            this.textBoxL1.Name = "textBoxL1";
            this.textBoxL1.Sign = true;
            // 
            // textBoxL2
            // 
            this.textBoxL2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL2.CaptionText = "";
            this.textBoxL2.data = 0D;
            this.textBoxL2.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxL2, "textBoxL2");
            this.textBoxL2.Max = double.MaxValue;
            this.textBoxL2.Min = -2147483648D;
            this.textBoxL2.Name = "textBoxL2";
            this.textBoxL2.Sign = true;
            // 
            // textBoxPointX
            // 
            this.textBoxPointX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointX.CaptionText = "";
            this.textBoxPointX.data = 0D;
            this.textBoxPointX.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxPointX, "textBoxPointX");
            this.textBoxPointX.Max = double.MaxValue;
            this.textBoxPointX.Min = -2147483648D;
            this.textBoxPointX.Name = "textBoxPointX";
            this.textBoxPointX.ReadOnly = true;
            this.textBoxPointX.Sign = true;
            // 
            // textBoxPointY
            // 
            this.textBoxPointY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointY.CaptionText = "";
            this.textBoxPointY.data = 0D;
            this.textBoxPointY.InputType = QUADATIA.UI.InputType.Float;
            resources.ApplyResources(this.textBoxPointY, "textBoxPointY");
            this.textBoxPointY.Max = double.MaxValue;
            this.textBoxPointY.Min = -2147483648D;
            this.textBoxPointY.Name = "textBoxPointY";
            this.textBoxPointY.ReadOnly = true;
            this.textBoxPointY.Sign = true;
            // 
            // QUADATIAButton3
            // 
            this.QUADATIAButton3.AsSwitch = false;
            this.QUADATIAButton3.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("QUADATIAButton3.ButtonBackground")));
            this.QUADATIAButton3.ButtonBorder = true;
            this.QUADATIAButton3.ButtonBorderColor = System.Drawing.Color.White;
            this.QUADATIAButton3.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton3.ButtonBorderWidth = 1;
            this.QUADATIAButton3.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton3.ButtonTransparanceBackground = true;
            this.QUADATIAButton3.Checked = false;
            this.QUADATIAButton3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QUADATIAButton3.FlatApperance = false;
            resources.ApplyResources(this.QUADATIAButton3, "QUADATIAButton3");
            this.QUADATIAButton3.ForeColor = System.Drawing.Color.White;
            this.QUADATIAButton3.Name = "QUADATIAButton3";
            this.QUADATIAButton3.Click += new System.EventHandler(this.QUADATIAButton3_Click);
            // 
            // frmIndirectB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.QUADATIAButton3);
            this.Controls.Add(this.textBoxPointX);
            this.Controls.Add(this.textBoxPointY);
            this.Controls.Add(this.textBoxL1);
            this.Controls.Add(this.textBoxL2);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxPointH);
            this.Controls.Add(this.buttonStore);
            this.Controls.Add(this.buttonCompute);
            this.Controls.Add(this.buttonB);
            this.Controls.Add(this.buttonA);
            this.Controls.Add(this.QUADATIAButton1);
            this.Controls.Add(this.QUADATIAButton2);
            this.Controls.Add(this.buttonGPS);
            this.Controls.Add(this.comboBoxID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmIndirectB";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxID;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton2;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGPS;
        private QUADATIA.UI.Controls.QUADATIAButton buttonA;
        private QUADATIA.UI.Controls.QUADATIAButton buttonB;
        private QUADATIA.UI.Controls.QUADATIAButton buttonStore;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCompute;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL1;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL2;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointY;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton3;
    }
}
