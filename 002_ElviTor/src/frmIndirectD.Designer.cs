namespace ElviTor
{
    partial class frmIndirectD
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndirectD));
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonStore = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.angleInputA = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.angleInputB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonB = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBoxPointH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxPointY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.SuspendLayout();
            // 
            // comboBoxID
            // 
            this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items"));
            this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items1"));
            resources.ApplyResources(this.comboBoxID, "comboBoxID");
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.SelectedIndexChanged += new System.EventHandler(this.comboBoxID_SelectedIndexChanged);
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
            this.pictureBox1.TabStop = false;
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
            // QUADATIAButton1
            // 
            this.QUADATIAButton1.AsSwitch = false;
            this.QUADATIAButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("QUADATIAButton1.ButtonBackground")));
            this.QUADATIAButton1.ButtonBorder = true;
            this.QUADATIAButton1.ButtonBorderColor = System.Drawing.Color.White;
            this.QUADATIAButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.QUADATIAButton1.ButtonBorderWidth = 1;
            this.QUADATIAButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.QUADATIAButton1.ButtonTransparanceBackground = true;
            this.QUADATIAButton1.Checked = false;
            this.QUADATIAButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QUADATIAButton1.FlatApperance = false;
            resources.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
            this.QUADATIAButton1.ForeColor = System.Drawing.Color.White;
            this.QUADATIAButton1.Name = "QUADATIAButton1";
            this.QUADATIAButton1.Tag = "215,75";
            this.QUADATIAButton1.Click += new System.EventHandler(this.QUADATIAButton1_Click);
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
            // buttonGraph
            // 
            this.buttonGraph.AsSwitch = false;
            this.buttonGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraph.ButtonBackground")));
            this.buttonGraph.ButtonBorder = true;
            this.buttonGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGraph.ButtonBorderWidth = 1;
            this.buttonGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGraph.ButtonTransparanceBackground = false;
            this.buttonGraph.Checked = false;
            this.buttonGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGraph.FlatApperance = false;
            resources.ApplyResources(this.buttonGraph, "buttonGraph");
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // buttonList
            // 
            this.buttonList.AsSwitch = false;
            this.buttonList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonList.ButtonBackground")));
            this.buttonList.ButtonBorder = true;
            this.buttonList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonList.ButtonBorderWidth = 1;
            this.buttonList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonList.ButtonTransparanceBackground = false;
            this.buttonList.Checked = false;
            this.buttonList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonList.FlatApperance = false;
            resources.ApplyResources(this.buttonList, "buttonList");
            this.buttonList.Name = "buttonList";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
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
            // textBoxX
            // 
            this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX.CaptionText = "";
            this.textBoxX.data = ((double)(0));
            this.textBoxX.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.Max = double.MaxValue;
            this.textBoxX.Min = -2147483648;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Sign = true;
            this.textBoxX.Tag = "115,54";
            // 
            // textBoxY
            // 
            this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxY.CaptionText = "";
            this.textBoxY.data = ((double)(0));
            this.textBoxY.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.Max = double.MaxValue;
            this.textBoxY.Min = -2147483648;
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Sign = true;
            this.textBoxY.Tag = "185,54";
            // 
            // angleInputA
            // 
            this.angleInputA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.angleInputA.CaptionText = "";
            this.angleInputA.data = ((double)(0));
            this.angleInputA.InputType = QUADATIA.UI.InputType.Angle;
            resources.ApplyResources(this.angleInputA, "angleInputA");
            this.angleInputA.Max = double.MaxValue;
            this.angleInputA.Min = -2147483648;
            this.angleInputA.Name = "angleInputA";
            this.angleInputA.Sign = true;
            this.angleInputA.Tag = "117,87";
            // 
            // textBoxH
            // 
            this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = ((double)(0));
            this.textBoxH.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.Max = double.MaxValue;
            this.textBoxH.Min = -2147483648;
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Sign = true;
            this.textBoxH.Tag = "255,54";
            // 
            // angleInputB
            // 
            this.angleInputB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.angleInputB.CaptionText = "";
            this.angleInputB.data = ((double)(0));
            this.angleInputB.InputType = QUADATIA.UI.InputType.Angle;
            resources.ApplyResources(this.angleInputB, "angleInputB");
            this.angleInputB.Max = double.MaxValue;
            this.angleInputB.Min = -2147483648;
            this.angleInputB.Name = "angleInputB";
            this.angleInputB.Sign = true;
            this.angleInputB.Tag = "187,87";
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
            // textBoxPointH
            // 
            this.textBoxPointH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointH.CaptionText = "";
            this.textBoxPointH.data = ((double)(0));
            this.textBoxPointH.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxPointH, "textBoxPointH");
            this.textBoxPointH.Max = double.MaxValue;
            this.textBoxPointH.Min = -2147483648;
            this.textBoxPointH.Name = "textBoxPointH";
            this.textBoxPointH.ReadOnly = true;
            this.textBoxPointH.Sign = true;
            this.textBoxPointH.Tag = "255,120";
            // 
            // textBoxPointX
            // 
            this.textBoxPointX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointX.CaptionText = "";
            this.textBoxPointX.data = ((double)(0));
            this.textBoxPointX.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxPointX, "textBoxPointX");
            this.textBoxPointX.Max = double.MaxValue;
            this.textBoxPointX.Min = -2147483648;
            this.textBoxPointX.Name = "textBoxPointX";
            this.textBoxPointX.ReadOnly = true;
            this.textBoxPointX.Sign = true;
            this.textBoxPointX.Tag = "115,120";
            // 
            // textBoxPointY
            // 
            this.textBoxPointY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxPointY.CaptionText = "";
            this.textBoxPointY.data = ((double)(0));
            this.textBoxPointY.InputType = QUADATIA.UI.InputType.Vertical_pos;
            resources.ApplyResources(this.textBoxPointY, "textBoxPointY");
            this.textBoxPointY.Max = double.MaxValue;
            this.textBoxPointY.Min = -2147483648;
            this.textBoxPointY.Name = "textBoxPointY";
            this.textBoxPointY.ReadOnly = true;
            this.textBoxPointY.Sign = true;
            this.textBoxPointY.Tag = "185,120";
            // 
            // frmIndirectD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.textBoxPointX);
            this.Controls.Add(this.textBoxPointY);
            this.Controls.Add(this.textBoxPointH);
            this.Controls.Add(this.buttonB);
            this.Controls.Add(this.buttonA);
            this.Controls.Add(this.angleInputB);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.angleInputA);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.buttonStore);
            this.Controls.Add(this.buttonCompute);
            this.Controls.Add(this.buttonGraph);
            this.Controls.Add(this.buttonList);
            this.Controls.Add(this.buttonGPS);
            this.Controls.Add(this.QUADATIAButton1);
            this.Controls.Add(this.comboBoxID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label13);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmIndirectD";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;
        private QUADATIA.UI.Controls.QUADATIAButton buttonStore;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCompute;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
        private QUADATIA.UI.Controls.QUADATIAButton buttonList;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGPS;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox angleInputA;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox angleInputB;
        private QUADATIA.UI.Controls.QUADATIAButton buttonB;
        private QUADATIA.UI.Controls.QUADATIAButton buttonA;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointY;
    }
}
