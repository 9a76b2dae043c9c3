using System;
namespace ElviTor
{
	public partial class frmIndirectA
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(frmIndirectA));
			this.label14 = new global::System.Windows.Forms.Label();
			this.label15 = new global::System.Windows.Forms.Label();
			this.label16 = new global::System.Windows.Forms.Label();
			this.label13 = new global::System.Windows.Forms.Label();
			this.label6 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.label4 = new global::System.Windows.Forms.Label();
			this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
			this.label1 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.comboBoxID = new global::System.Windows.Forms.ComboBox();
			this.textBoxX = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.buttonA = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonD = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonC = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonB = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGPS = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonList = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraph = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonCompute = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonStore = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.textBoxPointH = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxH = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxPointY = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxPointX = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxY = new global::QUADATIA.UI.Controls.QUADATIATextBox();
			this.QUADATIAButton1 = new global::QUADATIA.UI.Controls.QUADATIAButton(this.components);
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			componentResourceManager.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			componentResourceManager.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			componentResourceManager.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.comboBoxID.Items.Add(componentResourceManager.GetString("comboBoxID.Items"));
			this.comboBoxID.Items.Add(componentResourceManager.GetString("comboBoxID.Items1"));
			this.comboBoxID.Items.Add(componentResourceManager.GetString("comboBoxID.Items2"));
			this.comboBoxID.Items.Add(componentResourceManager.GetString("comboBoxID.Items3"));
			componentResourceManager.ApplyResources(this.comboBoxID, "comboBoxID");
			this.comboBoxID.Name = "comboBoxID";
			this.comboBoxID.SelectedIndexChanged += new global::System.EventHandler(this.comboBoxID_SelectedIndexChanged);
			this.textBoxX.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxX.CaptionText = "";
			this.textBoxX.data = 0.0;
			this.textBoxX.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxX, "textBoxX");
			this.textBoxX.Max = 1.7976931348623157E+308;
			this.textBoxX.Min = -2147483648.0;
			this.textBoxX.Name = "textBoxX";
			this.textBoxX.Sign = true;
			this.textBoxX.Tag = "";
			this.buttonA.AsSwitch = false;
			this.buttonA.ButtonBackground = null;
			this.buttonA.ButtonBorder = true;
			this.buttonA.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonA.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonA.ButtonBorderWidth = 1;
			this.buttonA.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonA.ButtonTransparanceBackground = true;
			this.buttonA.Checked = false;
			this.buttonA.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonA.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonA, "buttonA");
			this.buttonA.Name = "buttonA";
			this.buttonA.Click += new global::System.EventHandler(this.buttonA_Click);
			this.buttonD.AsSwitch = false;
			this.buttonD.ButtonBackground = null;
			this.buttonD.ButtonBorder = true;
			this.buttonD.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonD.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonD.ButtonBorderWidth = 1;
			this.buttonD.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonD.ButtonTransparanceBackground = true;
			this.buttonD.Checked = false;
			this.buttonD.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonD.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonD, "buttonD");
			this.buttonD.Name = "buttonD";
			this.buttonD.Click += new global::System.EventHandler(this.buttonD_Click);
			this.buttonC.AsSwitch = false;
			this.buttonC.ButtonBackground = null;
			this.buttonC.ButtonBorder = true;
			this.buttonC.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonC.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonC.ButtonBorderWidth = 1;
			this.buttonC.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonC.ButtonTransparanceBackground = true;
			this.buttonC.Checked = false;
			this.buttonC.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonC.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonC, "buttonC");
			this.buttonC.Name = "buttonC";
			this.buttonC.Click += new global::System.EventHandler(this.buttonC_Click);
			this.buttonB.AsSwitch = false;
			this.buttonB.ButtonBackground = null;
			this.buttonB.ButtonBorder = true;
			this.buttonB.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonB.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonB.ButtonBorderWidth = 1;
			this.buttonB.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonB.ButtonTransparanceBackground = true;
			this.buttonB.Checked = false;
			this.buttonB.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonB.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonB, "buttonB");
			this.buttonB.Name = "buttonB";
			this.buttonB.Click += new global::System.EventHandler(this.buttonB_Click);
			this.buttonGPS.AsSwitch = false;
			this.buttonGPS.ButtonBackground = (global::System.Drawing.Image)componentResourceManager.GetObject("buttonGPS.ButtonBackground");
			this.buttonGPS.ButtonBorder = true;
			this.buttonGPS.ButtonBorderColor = global::System.Drawing.Color.Gray;
			this.buttonGPS.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonGPS.ButtonBorderWidth = 1;
			this.buttonGPS.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonGPS.ButtonTransparanceBackground = false;
			this.buttonGPS.Checked = false;
			this.buttonGPS.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonGPS.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonGPS, "buttonGPS");
			this.buttonGPS.Name = "buttonGPS";
			this.buttonGPS.Click += new global::System.EventHandler(this.buttonGPS_Click);
			this.buttonList.AsSwitch = false;
			this.buttonList.ButtonBackground = (global::System.Drawing.Image)componentResourceManager.GetObject("buttonList.ButtonBackground");
			this.buttonList.ButtonBorder = true;
			this.buttonList.ButtonBorderColor = global::System.Drawing.Color.Gray;
			this.buttonList.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonList.ButtonBorderWidth = 1;
			this.buttonList.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonList.ButtonTransparanceBackground = false;
			this.buttonList.Checked = false;
			this.buttonList.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonList.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonList, "buttonList");
			this.buttonList.Name = "buttonList";
			this.buttonList.Click += new global::System.EventHandler(this.buttonList_Click);
			this.buttonGraph.AsSwitch = false;
			this.buttonGraph.ButtonBackground = (global::System.Drawing.Image)componentResourceManager.GetObject("buttonGraph.ButtonBackground");
			this.buttonGraph.ButtonBorder = true;
			this.buttonGraph.ButtonBorderColor = global::System.Drawing.Color.Gray;
			this.buttonGraph.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonGraph.ButtonBorderWidth = 1;
			this.buttonGraph.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonGraph.ButtonTransparanceBackground = false;
			this.buttonGraph.Checked = false;
			this.buttonGraph.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonGraph.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonGraph, "buttonGraph");
			this.buttonGraph.Name = "buttonGraph";
			this.buttonGraph.Click += new global::System.EventHandler(this.buttonGraph_Click);
			this.buttonCompute.AsSwitch = false;
			this.buttonCompute.ButtonBackground = null;
			this.buttonCompute.ButtonBorder = true;
			this.buttonCompute.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonCompute.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonCompute.ButtonBorderWidth = 1;
			this.buttonCompute.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonCompute.ButtonTransparanceBackground = true;
			this.buttonCompute.Checked = false;
			this.buttonCompute.DialogResult = global::System.Windows.Forms.DialogResult.None;
			this.buttonCompute.FlatApperance = false;
			componentResourceManager.ApplyResources(this.buttonCompute, "buttonCompute");
			this.buttonCompute.Name = "buttonCompute";
			this.buttonCompute.Click += new global::System.EventHandler(this.buttonCompute_Click);
			this.buttonStore.AsSwitch = false;
			this.buttonStore.ButtonBackground = null;
			this.buttonStore.ButtonBorder = true;
			this.buttonStore.ButtonBorderColor = global::System.Drawing.Color.White;
			this.buttonStore.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.buttonStore.ButtonBorderWidth = 1;
			this.buttonStore.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.buttonStore.ButtonTransparanceBackground = true;
			this.buttonStore.Checked = false;
			this.buttonStore.DialogResult = global::System.Windows.Forms.DialogResult.None;
			componentResourceManager.ApplyResources(this.buttonStore, "buttonStore");
			this.buttonStore.FlatApperance = false;
			this.buttonStore.Name = "buttonStore";
			this.buttonStore.Click += new global::System.EventHandler(this.buttonStore_Click);
			this.textBoxPointH.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointH.CaptionText = "";
			this.textBoxPointH.data = 0.0;
			this.textBoxPointH.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxPointH, "textBoxPointH");
			this.textBoxPointH.Max = 1.7976931348623157E+308;
			this.textBoxPointH.Min = -2147483648.0;
			this.textBoxPointH.Name = "textBoxPointH";
			this.textBoxPointH.ReadOnly = true;
			this.textBoxPointH.Sign = true;
			this.textBoxPointH.Tag = "";
			this.textBoxH.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxH.CaptionText = "";
			this.textBoxH.data = 0.0;
			this.textBoxH.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxH, "textBoxH");
			this.textBoxH.Max = 1.7976931348623157E+308;
			this.textBoxH.Min = -2147483648.0;
			this.textBoxH.Name = "textBoxH";
			this.textBoxH.Sign = true;
			this.textBoxH.Tag = "";
			this.textBoxPointY.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointY.CaptionText = "";
			this.textBoxPointY.data = 0.0;
			this.textBoxPointY.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxPointY, "textBoxPointY");
			this.textBoxPointY.Max = 1.7976931348623157E+308;
			this.textBoxPointY.Min = -2147483648.0;
			this.textBoxPointY.Name = "textBoxPointY";
			this.textBoxPointY.ReadOnly = true;
			this.textBoxPointY.Sign = true;
			this.textBoxPointY.Tag = "";
			this.textBoxPointX.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointX.CaptionText = "";
			this.textBoxPointX.data = 0.0;
			this.textBoxPointX.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxPointX, "textBoxPointX");
			this.textBoxPointX.Max = 1.7976931348623157E+308;
			this.textBoxPointX.Min = -2147483648.0;
			this.textBoxPointX.Name = "textBoxPointX";
			this.textBoxPointX.ReadOnly = true;
			this.textBoxPointX.Sign = true;
			this.textBoxPointX.Tag = "";
			this.textBoxY.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxY.CaptionText = "";
			this.textBoxY.data = 0.0;
			this.textBoxY.InputType = global::QUADATIA.UI.InputType.SINGLE;
			componentResourceManager.ApplyResources(this.textBoxY, "textBoxY");
			this.textBoxY.Max = 1.7976931348623157E+308;
			this.textBoxY.Min = -2147483648.0;
			this.textBoxY.Name = "textBoxY";
			this.textBoxY.Sign = true;
			this.textBoxY.Tag = "";
			this.QUADATIAButton1.AsSwitch = false;
			this.QUADATIAButton1.ButtonBackground = (global::System.Drawing.Image)componentResourceManager.GetObject("QUADATIAButton1.ButtonBackground");
			this.QUADATIAButton1.ButtonBorder = true;
			this.QUADATIAButton1.ButtonBorderColor = global::System.Drawing.Color.White;
			this.QUADATIAButton1.ButtonBorderPressedColor = global::System.Drawing.Color.Black;
			this.QUADATIAButton1.ButtonBorderWidth = 1;
			this.QUADATIAButton1.ButtonPressedColor = global::System.Drawing.Color.LightBlue;
			this.QUADATIAButton1.ButtonTransparanceBackground = true;
			this.QUADATIAButton1.Checked = false;
			this.QUADATIAButton1.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.QUADATIAButton1.FlatApperance = false;
			componentResourceManager.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
			this.QUADATIAButton1.ForeColor = global::System.Drawing.Color.White;
			this.QUADATIAButton1.Name = "QUADATIAButton1";
			this.QUADATIAButton1.Tag = "";
			this.QUADATIAButton1.Click += new global::System.EventHandler(this.QUADATIAButton1_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.QUADATIAButton1);
			base.Controls.Add(this.textBoxY);
			base.Controls.Add(this.textBoxPointX);
			base.Controls.Add(this.textBoxPointY);
			base.Controls.Add(this.textBoxH);
			base.Controls.Add(this.textBoxPointH);
			base.Controls.Add(this.buttonStore);
			base.Controls.Add(this.buttonCompute);
			base.Controls.Add(this.buttonGraph);
			base.Controls.Add(this.buttonList);
			base.Controls.Add(this.buttonGPS);
			base.Controls.Add(this.buttonB);
			base.Controls.Add(this.buttonC);
			base.Controls.Add(this.buttonD);
			base.Controls.Add(this.buttonA);
			base.Controls.Add(this.textBoxX);
			base.Controls.Add(this.comboBoxID);
			base.Controls.Add(this.label14);
			base.Controls.Add(this.label15);
			base.Controls.Add(this.label16);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.label2);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.Name = "frmIndirectA";
			base.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Label label14;

		private global::System.Windows.Forms.Label label15;

		private global::System.Windows.Forms.Label label16;

		private global::System.Windows.Forms.Label label13;

		private global::System.Windows.Forms.Label label6;

		private global::System.Windows.Forms.Label label5;

		private global::System.Windows.Forms.Label label4;

		private global::System.Windows.Forms.PictureBox pictureBox1;

		private global::System.Windows.Forms.Label label1;

		private global::System.Windows.Forms.Label label2;

		private global::System.Windows.Forms.ComboBox comboBoxID;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxX;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonA;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonD;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonC;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonB;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonGPS;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonList;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonGraph;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonCompute;

		private global::QUADATIA.UI.Controls.QUADATIAButton buttonStore;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxPointH;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxH;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxPointY;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxPointX;

		private global::QUADATIA.UI.Controls.QUADATIATextBox textBoxY;

		private global::QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;
	}
}
