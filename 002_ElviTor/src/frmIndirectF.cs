/*
 * Computes a new point P from a known point A by polar offset, using a distance L1 and an angle:
 * P.x = A.x + L1·cos(angle), P.y = A.y + L1·sin(angle), and P keeps A's height. A can be filled
 * from a GPS fix, a point list or a graph pick, but Compute always rereads A from the text boxes,
 * so manual edits win. A successful Compute enables Store. Store shows the point editor,
 * timestamps the point, adds it to the project store list and its file, then disables Store again
 * until the next Compute.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public class frmIndirectF : FormEx
	{
		private int _count;

		/// <summary>
		/// Known point A; its name is set to the same literal by every source handler.
		/// </summary>
		private StorePoint _stpA;

		/// <summary>
		/// Computed point P, written only by Compute and saved by Store.
		/// </summary>
		private StorePoint _stpP;

		private double _L1;

		/// <summary>
		/// Angle taken from angleInputA and used directly as radians in Cos and Sin.
		/// </summary>
		private double _radianA;

		private System.ComponentModel.IContainer components;

		private Label label1;

		private Label label14;

		private Label label15;

		private Label label16;

		private Label label7;

		private Label label6;

		private Label label5;

		private Label label4;

		private PictureBox pictureBox1;

		private Label label3;

		private QUADATIAButton QUADATIAButton1;

		private QUADATIATextBox textBoxPointX;

		private QUADATIATextBox textBoxPointY;

		private QUADATIATextBox textBoxPointH;

		private QUADATIATextBox textBoxY;

		private QUADATIATextBox textBoxH;

		private QUADATIATextBox angleInputA;

		private QUADATIATextBox textBoxL1;

		private QUADATIAButton buttonStore;

		private QUADATIAButton buttonCompute;

		private QUADATIAButton buttonGraph;

		private QUADATIAButton buttonList;

		private QUADATIAButton buttonGPS;

		private QUADATIATextBox textBoxX;

		private Label label13;

		private Label label2;

		/// <summary>
		/// Exposes the last computed point P.
		/// </summary>
		public StorePoint StpP
		{
			get
			{
				return _stpP;
			}
			set
			{
				_stpP = value;
			}
		}

		public frmIndirectF()
		{
			InitializeComponent();
			_stpA = new StorePoint();
			_stpP = new StorePoint();
			_count = 0;
			textBoxH.InputType = InputType.GENERALNUMBER;
			textBoxX.InputType = InputType.GENERALNUMBER;
			textBoxY.InputType = InputType.GENERALNUMBER;
			// Store stays off until a successful Compute produces a result.
			buttonStore.Enabled = false;
			label1.Text = Properties.Resources.Label_Text_IndirectF;
		}

		private void buttonGPS_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				_stpA.Blh84 = Document.GpsMsg.Position.Data.Blh84;
				// The antenna height and the project regulation offsets are removed in geodetic
				// terms before projecting. The truck point offsets are then removed from the
				// projected plane coordinates.
				_stpA.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
				_stpA.Blh84.B -= Document.ProjectData.Regulate.Db;
				_stpA.Blh84.L -= Document.ProjectData.Regulate.Dl;
				_stpA.Blh84.H -= Document.ProjectData.Regulate.Dh;
				Document.BLH2XYh(_stpA.Blh84, ref _stpA.Xyh);
				_stpA.Xyh.x -= Document.ProjectData.truckpt.Dx;
				_stpA.Xyh.y -= Document.ProjectData.truckpt.Dy;
				_stpA.Xyh.h -= Document.ProjectData.truckpt.Dh;
				_stpA.PointName = "输入点";
				textBoxX.Text = _stpA.Xyh.x.ToString("F4");
				textBoxY.Text = _stpA.Xyh.y.ToString("F4");
				textBoxH.Text = _stpA.Xyh.h.ToString("F4");
			}
			else
			{
				MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
			}
		}

		private void buttonList_Click(object sender, EventArgs e)
		{
			frmPointFromList.Instance.IsShowBLH = false;
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_stpA.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
				_stpA.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
				_stpA.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
				_stpA.PointName = "输入点";
				textBoxX.Text = _stpA.Xyh.x.ToString("F4");
				textBoxY.Text = _stpA.Xyh.y.ToString("F4");
				textBoxH.Text = _stpA.Xyh.h.ToString("F4");
			}
		}

		private void buttonGraph_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_stpA.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
				_stpA.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
				_stpA.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
				_stpA.PointName = "输入点";
				textBoxX.Text = _stpA.Xyh.x.ToString("F4");
				textBoxY.Text = _stpA.Xyh.y.ToString("F4");
				textBoxH.Text = _stpA.Xyh.h.ToString("F4");
			}
		}

		private void buttonCompute_Click(object sender, EventArgs e)
		{
			_stpA.Xyh.x = textBoxX.data;
			_stpA.Xyh.y = textBoxY.data;
			_stpA.Xyh.h = textBoxH.data;
			_stpA.PointName = "输入点";
			_L1 = textBoxL1.data;
			_radianA = angleInputA.data;
			// The angle must lie in (0, 2π); angles at or above 2π hit this branch, while zero or
			// negative angles and a non-positive distance fall to the warning branch below.
			if (_radianA - Math.PI * 2.0 >= 0.0)
			{
				MessageBox.Show(Properties.Resources.Msg_InvalidInput);
			}
			else if (_stpA.PointName != null && _stpA.PointName.Equals("输入点") && _radianA > 0.0 && _L1 > 0.0)
			{
				// Example: A = (100, 200, 50), L1 = 10 and angle π/2 give cos ≈ 0 and sin = 1, so
				// P ≈ (100, 210, 50).
				double radianA = _radianA;
				_stpP.Xyh.x = _stpA.Xyh.x + _L1 * Math.Cos(radianA);
				_stpP.Xyh.y = _stpA.Xyh.y + _L1 * Math.Sin(radianA);
				_stpP.Xyh.h = _stpA.Xyh.h;
				// P also gets geodetic coordinates so the stored record carries both forms.
				Document.xyh2BLH(_stpP.Xyh, ref _stpP.Blh84);
				buttonStore.Enabled = true;
				textBoxPointX.Text = _stpP.Xyh.x.ToString("F4");
				textBoxPointY.Text = _stpP.Xyh.y.ToString("F4");
				textBoxPointH.Text = _stpP.Xyh.h.ToString("F4");
			}
			else
			{
				MessageBox.Show(Properties.Resources.Msg_InvalidInput, Properties.Resources.Msg_Title_Warning);
			}
		}

		private void buttonStore_Click(object sender, EventArgs e)
		{
			// Keeps this handler a no-op without a fresh result, whichever way it is invoked.
			if (!buttonStore.Enabled)
			{
				return;
			}
			_stpP.Solution = 8;
			if (frmStorePointEditor.Instance.ShowDialog(_stpP, this) == DialogResult.OK)
			{
				// Both store-time entries get the same GPS time, formatted to tenths of a second.
				_stpP.StoreTime[0] = (_stpP.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss.f"));
				Document.ProjectData.ListStore.Add(_stpP.Clone() as StorePoint);
				Document.ProjectData.ListStore.AppendFile(_stpP);
				// Disabling Store keeps one computed result from being saved twice; a new Compute
				// re-enables it.
				buttonStore.Enabled = false;
			}
		}

		protected override void RegistAccelerator()
		{
			AddKey(buttonGPS, Keys.G, buttonGPS_Click, Properties.Resources.TxtDescription_GPS);
			AddKey(buttonList, Keys.L, buttonList_Click, Properties.Resources.TxtDescription_Lib);
			AddKey(buttonStore, Keys.S, buttonStore_Click);
			AddKey(buttonGraph, Keys.T, buttonGraph_Click, Properties.Resources.TxtDescription_Graph);
			// Shift+Enter runs Compute and Escape closes the form.
			AddKey(buttonCompute, Keys.Enter | Keys.Shift, buttonCompute_Click);
			AddKey(QUADATIAButton1, Keys.Escape, QUADATIAButton1_Click);
		}

		private void QUADATIAButton1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls from resources. The three P result boxes are read-only, and the
		/// angle box uses the LATLON input type while the others take general numbers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndirectF));
			this.label1 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.textBoxPointX = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxPointY = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxPointH = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.angleInputA = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxL1 = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.buttonStore = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			base.SuspendLayout();
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.QUADATIAButton1.AsSwitch = false;
			this.QUADATIAButton1.ButtonBackground = (System.Drawing.Image)resources.GetObject("QUADATIAButton1.ButtonBackground");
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
			this.QUADATIAButton1.Tag = "1";
			this.QUADATIAButton1.Click += new System.EventHandler(QUADATIAButton1_Click);
			this.textBoxPointX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointX.CaptionText = "";
			this.textBoxPointX.data = 0.0;
			resources.ApplyResources(this.textBoxPointX, "textBoxPointX");
			this.textBoxPointX.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxPointX.Max = 1.7976931348623157E+308;
			this.textBoxPointX.Min = -2147483648.0;
			this.textBoxPointX.Name = "textBoxPointX";
			this.textBoxPointX.ReadOnly = true;
			this.textBoxPointX.Sign = true;
			this.textBoxPointX.Tag = "R131";
			this.textBoxPointY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointY.CaptionText = "";
			this.textBoxPointY.data = 0.0;
			resources.ApplyResources(this.textBoxPointY, "textBoxPointY");
			this.textBoxPointY.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxPointY.Max = 1.7976931348623157E+308;
			this.textBoxPointY.Min = -2147483648.0;
			this.textBoxPointY.Name = "textBoxPointY";
			this.textBoxPointY.ReadOnly = true;
			this.textBoxPointY.Sign = true;
			this.textBoxPointY.Tag = "R132";
			this.textBoxPointH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointH.CaptionText = "";
			this.textBoxPointH.data = 0.0;
			resources.ApplyResources(this.textBoxPointH, "textBoxPointH");
			this.textBoxPointH.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxPointH.Max = 1.7976931348623157E+308;
			this.textBoxPointH.Min = -2147483648.0;
			this.textBoxPointH.Name = "textBoxPointH";
			this.textBoxPointH.ReadOnly = true;
			this.textBoxPointH.Sign = true;
			this.textBoxPointH.Tag = "R133";
			this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxY.CaptionText = "";
			this.textBoxY.data = 0.0;
			resources.ApplyResources(this.textBoxY, "textBoxY");
			this.textBoxY.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxY.Max = 1.7976931348623157E+308;
			this.textBoxY.Min = -2147483648.0;
			this.textBoxY.Name = "textBoxY";
			this.textBoxY.Sign = true;
			this.textBoxY.Tag = "4";
			this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxH.CaptionText = "";
			this.textBoxH.data = 0.0;
			resources.ApplyResources(this.textBoxH, "textBoxH");
			this.textBoxH.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxH.Max = 1.7976931348623157E+308;
			this.textBoxH.Min = -2147483648.0;
			this.textBoxH.Name = "textBoxH";
			this.textBoxH.Sign = true;
			this.textBoxH.Tag = "6";
			this.angleInputA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.angleInputA.CaptionText = "";
			this.angleInputA.data = 0.0;
			resources.ApplyResources(this.angleInputA, "angleInputA");
			this.angleInputA.InputType = QUADATIA.UI.InputType.LATLON;
			this.angleInputA.Max = 1.7976931348623157E+308;
			this.angleInputA.Min = -2147483648.0;
			this.angleInputA.Name = "angleInputA";
			this.angleInputA.Sign = true;
			this.angleInputA.Tag = "119";
			this.textBoxL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxL1.CaptionText = "";
			this.textBoxL1.data = 0.0;
			resources.ApplyResources(this.textBoxL1, "textBoxL1");
			this.textBoxL1.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxL1.Max = 1.7976931348623157E+308;
			this.textBoxL1.Min = -2147483648.0;
			this.textBoxL1.Name = "textBoxL1";
			this.textBoxL1.Sign = true;
			this.textBoxL1.Tag = "1312123123";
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
			this.buttonStore.Click += new System.EventHandler(buttonStore_Click);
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
			this.buttonCompute.Click += new System.EventHandler(buttonCompute_Click);
			this.buttonGraph.AsSwitch = false;
			this.buttonGraph.ButtonBackground = (System.Drawing.Image)resources.GetObject("buttonGraph.ButtonBackground");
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
			this.buttonGraph.Click += new System.EventHandler(buttonGraph_Click);
			this.buttonList.AsSwitch = false;
			this.buttonList.ButtonBackground = (System.Drawing.Image)resources.GetObject("buttonList.ButtonBackground");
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
			this.buttonList.Click += new System.EventHandler(buttonList_Click);
			this.buttonGPS.AsSwitch = false;
			this.buttonGPS.ButtonBackground = (System.Drawing.Image)resources.GetObject("buttonGPS.ButtonBackground");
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
			this.buttonGPS.Click += new System.EventHandler(buttonGPS_Click);
			this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxX.CaptionText = "";
			this.textBoxX.data = 0.0;
			resources.ApplyResources(this.textBoxX, "textBoxX");
			this.textBoxX.InputType = QUADATIA.UI.InputType.GENERALNUMBER;
			this.textBoxX.Max = 1.7976931348623157E+308;
			this.textBoxX.Min = -2147483648.0;
			this.textBoxX.Name = "textBoxX";
			this.textBoxX.Sign = true;
			this.textBoxX.Tag = "4";
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.textBoxX);
			base.Controls.Add(this.textBoxPointX);
			base.Controls.Add(this.textBoxPointY);
			base.Controls.Add(this.textBoxPointH);
			base.Controls.Add(this.textBoxY);
			base.Controls.Add(this.textBoxH);
			base.Controls.Add(this.angleInputA);
			base.Controls.Add(this.textBoxL1);
			base.Controls.Add(this.buttonStore);
			base.Controls.Add(this.buttonCompute);
			base.Controls.Add(this.buttonGraph);
			base.Controls.Add(this.buttonList);
			base.Controls.Add(this.buttonGPS);
			base.Controls.Add(this.QUADATIAButton1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.label14);
			base.Controls.Add(this.label15);
			base.Controls.Add(this.label16);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.pictureBox1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.Name = "frmIndirectF";
			base.ResumeLayout(false);
		}
	}
}
