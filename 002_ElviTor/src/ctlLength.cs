/*
 * A WinForms control that measures the line between a start point A and an end point B. Each point
 * can be filled from the live GPS fix, picked from a point list, or picked on a graph; each of
 * these paths fills both the point field and its three text boxes. The Resolve step then rebuilds
 * both points from the boxes and shows the 2D distance, the 3D distance and the azimuth in the
 * result label. Axis captions follow the project's XYH or NEZ display setting.
 */
using System; 
using System.Windows.Forms; 
using System.ComponentModel; 

using QUADATIA.Data;
using QUADATIA.UI.Controls;
namespace ElviTor
{
	public class ctlLength : UserControlEx
	{
		private IContainer components;
		private QUADATIATextBox textBoxXA;
		private QUADATIATextBox textBoxYA;
		private QUADATIATextBox textBoxHA;
		private QUADATIATextBox textBoxXB;
		private QUADATIATextBox textBoxYB;
		private QUADATIATextBox textBoxHB;
		private Label labelResult;
		private QUADATIAButton buttonResolve;
		private QUADATIAButton buttonGpsA;
		private QUADATIAButton buttonListA;
		private QUADATIAButton buttonGraphA;
		private QUADATIAButton buttonGpsB;
		private QUADATIAButton buttonListB;
		private QUADATIAButton buttonGraphB;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private CheckBox cbIsXYZ;
		/// <summary>
		/// Working copies of the two endpoints. The pick handlers write to them, and Resolve
		/// overwrites them from the text boxes, so the boxes hold the final values.
		/// </summary>
		private HDPoint _pointA = new HDPoint();
		private HDPoint _pointB = new HDPoint();
		/// <summary>
		/// Switches the six coordinate boxes to float input and shows zeroed results until the
		/// first Resolve.
		/// </summary>
		public ctlLength()
		{
			InitializeComponent();
			textBoxHA.InputType = QUADATIA.UI.InputType.Float;
			textBoxHB.InputType = QUADATIA.UI.InputType.Float;
			textBoxXA.InputType = QUADATIA.UI.InputType.Float;
			textBoxXB.InputType = QUADATIA.UI.InputType.Float;
			textBoxYA.InputType = QUADATIA.UI.InputType.Float;
			textBoxYB.InputType = QUADATIA.UI.InputType.Float;

			this.labelResult.Text = Properties.Resources.Txt_Dist2D + "0.00   " + Properties.Resources.Txt_Dist3D + "0.00   "
		+ Properties.Resources.Txt_Azimuth + "0.00";

		}
		/// <summary>
		/// After the base setup, renames the N/E/Z caption labels for both points to match the
		/// current display mode.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			InitiaNEZ();	
			
		}	 
		/// <summary>
		/// Takes the current GPS fix for point A, in live or demo mode. It subtracts the project's
		/// geodetic corrections and the antenna height while still in latitude, longitude and
		/// height. It then projects to plane x/y/h and subtracts the project's plane offsets.
		/// </summary>
		private void buttonGpsA_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				BLH blh = Document.GpsMsg.Position.Data.Blh84;
				blh.B -= Document.ProjectData.Regulate.Db;
				blh.L -= Document.ProjectData.Regulate.Dl;
				blh.H -= Document.ProjectData.Regulate.Dh;
				blh.H -= Document.EnvironmentSet.AntCurrent.AntH;	
				Document.BLH2XYh(blh, ref _pointA.Xyh);
				_pointA.Xyh.x -= Document.ProjectData.truckpt.Dx;
				_pointA.Xyh.y -= Document.ProjectData.truckpt.Dy;
				_pointA.Xyh.h -= Document.ProjectData.truckpt.Dh;
				textBoxHA.Text = _pointA.Xyh.h.ToString("F3");
				textBoxXA.Text = _pointA.Xyh.x.ToString("F3");
				textBoxYA.Text = _pointA.Xyh.y.ToString("F3");
			}
			else
			{
				// With no GPS and no demo mode, the point and its boxes are left unchanged.
				MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
			}
		}

		/// <summary>
		/// Only an OK result copies the listed point. A cancel leaves point A and its boxes
		/// untouched.
		/// </summary>
		private void buttonListA_Click(object sender, EventArgs e)
		{
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pointA.Xyh = frmPointFromList.Instance.ReturnPt.Xyh;
				textBoxXA.Text = _pointA.Xyh.x.ToString("F3");
				textBoxYA.Text = _pointA.Xyh.y.ToString("F3");
				textBoxHA.Text = _pointA.Xyh.h.ToString("F3");
			}
		}

		/// <summary>
		/// Same as the list pick, but takes the point selected on the graph dialog.
		/// </summary>
		private void buttonGraphA_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pointA.Xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
				textBoxXA.Text = _pointA.Xyh.x.ToString("F3");
				textBoxYA.Text = _pointA.Xyh.y.ToString("F3");
				textBoxHA.Text = _pointA.Xyh.h.ToString("F3");
			}
		}

		/// <summary>
		/// Mirror of the GPS capture for point A, with the same correction order, applied to point
		/// B.
		/// </summary>
		private void buttonGpsB_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				BLH blh = Document.GpsMsg.Position.Data.Blh84;
				blh.B -= Document.ProjectData.Regulate.Db;
				blh.L -= Document.ProjectData.Regulate.Dl;
				blh.H -= Document.ProjectData.Regulate.Dh;
				blh.H -= Document.EnvironmentSet.AntCurrent.AntH;	
				Document.BLH2XYh(blh, ref _pointB.Xyh);
				_pointB.Xyh.x -= Document.ProjectData.truckpt.Dx;
				_pointB.Xyh.y -= Document.ProjectData.truckpt.Dy;
				_pointB.Xyh.h -= Document.ProjectData.truckpt.Dh;
				textBoxHB.Text = _pointB.Xyh.h.ToString("F3");
				textBoxXB.Text = _pointB.Xyh.x.ToString("F3");
				textBoxYB.Text = _pointB.Xyh.y.ToString("F3");
			}
			else 
			{
				MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
			}
		}
		private void buttonListB_Click(object sender, EventArgs e)
		{
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pointB.Xyh = frmPointFromList.Instance.ReturnPt.Xyh;
				textBoxXB.Text = _pointB.Xyh.x.ToString("F3");
				textBoxYB.Text = _pointB.Xyh.y.ToString("F3");
				textBoxHB.Text = _pointB.Xyh.h.ToString("F3");
			}
		}

		private void buttonGraphB_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pointB.Xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
				textBoxXB.Text = _pointB.Xyh.x.ToString("F3");
				textBoxYB.Text = _pointB.Xyh.y.ToString("F3");
				textBoxHB.Text = _pointB.Xyh.h.ToString("F3");
			}
		}

		/// <summary>
		/// Reads the boxes back first, so hand-typed values override any earlier GPS, list or graph
		/// pick.
		/// </summary>
		private void buttonResolve_Click(object sender, EventArgs e)
		{
			_pointA.Xyh.x = textBoxXA.data;
			_pointA.Xyh.y = textBoxYA.data;
			_pointA.Xyh.h = textBoxHA.data;
			_pointB.Xyh.x = textBoxXB.data;
			_pointB.Xyh.y = textBoxYB.data;
			_pointB.Xyh.h = textBoxHB.data;


			double dL2 = 0, dL3=0, dA = 0;
			// Plane distance from x and y only. For example, A(0,0) and B(3,4) give 5.00.
			dL2 = Math.Sqrt(Math.Pow(_pointA.Xyh.x - _pointB.Xyh.x, 2) + Math.Pow(_pointA.Xyh.y - _pointB.Xyh.y, 2));
			// Azimuth of the line from A toward B.
			dA = CoordinateGeometry.Geometry.GetAzimuth(_pointA.Xyh.x, _pointA.Xyh.y, _pointB.Xyh.x, _pointB.Xyh.y);
			// When checked, the 3D length is the straight chord between the two points in
			// geocentric XYZ. Each plane point is converted back to latitude and longitude, given
			// its height, and then converted to XYZ.
			if (cbIsXYZ.Checked)
			{
				XYZ Xyz0 = new XYZ(), Xyz1 = new XYZ();
				BLH blh = new BLH();
				// One blh value serves both points. B and L come back through ref, and H is set
				// explicitly each time, so nothing from A carries into B.
				Document.ProjectData.PosConvert.xtoBAtLocal(_pointA.Xyh.x, _pointA.Xyh.y, ref blh.B, ref blh.L);
				blh.H = _pointA.Xyh.h;
				Document.ProjectData.PosConvert.BtoXAtLocal(blh, ref Xyz0);
				Document.ProjectData.PosConvert.xtoBAtLocal(_pointB.Xyh.x, _pointB.Xyh.y, ref blh.B, ref blh.L);
				blh.H = _pointB.Xyh.h;
				Document.ProjectData.PosConvert.BtoXAtLocal(blh, ref Xyz1);

				dL3 = Math.Sqrt(Math.Pow(Xyz0.X - Xyz1.X, 2)
					+ Math.Pow(Xyz0.Y - Xyz1.Y, 2)
					+ Math.Pow(Xyz0.Z - Xyz1.Z, 2));
			}
			else
				dL3 = Math.Sqrt(Math.Pow(_pointA.Xyh.x - _pointB.Xyh.x, 2) 
					+ Math.Pow(_pointA.Xyh.y - _pointB.Xyh.y, 2)
					+ Math.Pow(_pointA.Xyh.h - _pointB.Xyh.h, 2));


			// Both distances use two decimals. The azimuth is formatted by Dms as a degree string.
			labelResult.Text = string.Format("{0} {1:F2}   {2} {3:F2}   {4} {5}", Properties.Resources.Txt_Dist2D, dL2, 
				Properties.Resources.Txt_Dist3D, dL3, Properties.Resources.Txt_Azimuth, Dms.ToString(dA, Dms.StringType.Degree, false, false));
		}
		/// <summary>
		/// 初始化N,E,Z
		/// </summary>
		private void InitiaNEZ()
		{
			label3.Text = label6.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
			label4.Text = label7.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
			label5.Text = label8.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
		}
		
		/// <summary>
		/// G, L and T pick the start point, and the same keys with Shift pick the end point.
		/// Shift+Enter runs Resolve.
		/// </summary>
		protected override void RegistAccelerator()
		{
			base.AddKey(buttonGpsA, Keys.G, buttonGpsA_Click, Properties.Resources.TxtDescription_GPS + Properties.Resources.TxtDescription_StartPoint);
			base.AddKey(buttonListA, Keys.L, buttonListA_Click, Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_StartPoint);
			base.AddKey(buttonGraphA, Keys.T, buttonGraphA_Click, Properties.Resources.TxtDescription_Graph + Properties.Resources.TxtDescription_StartPoint);

			base.AddKey(buttonGpsB, Keys.G | Keys.Shift, buttonGpsB_Click, Properties.Resources.TxtDescription_GPS + Properties.Resources.TxtDescription_EndPoint);
			base.AddKey(buttonListB, Keys.L | Keys.Shift, buttonListB_Click, Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_EndPoint);
			base.AddKey(buttonGraphB, Keys.T | Keys.Shift, buttonGraphB_Click, Properties.Resources.TxtDescription_Graph + Properties.Resources.TxtDescription_EndPoint);

			base.AddKey(buttonResolve, Keys.Enter | Keys.Shift, buttonResolve_Click);
		}
		/// <summary>
		/// Disposes the components container, which owns the buttons created with it, then lets the
		/// base class clean up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing
				&& (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
 
		/// <summary>
		/// Designer layout. The Click events wired here and the accelerators registered above call
		/// the same handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLength));
			this.textBoxXA = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxYA = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxHA = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxXB = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxYB = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxHB = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.buttonResolve = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGpsA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonListA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraphA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGpsB = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonListB = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraphB = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cbIsXYZ = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// textBoxXA
			// 
			resources.ApplyResources(this.textBoxXA, "textBoxXA");
			this.textBoxXA.CaptionText = null;
			this.textBoxXA.data = 0D;
			this.textBoxXA.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxXA.Max = 1.7976931348623157E+308D;
			this.textBoxXA.Min = -2147483648D;
			this.textBoxXA.Name = "textBoxXA";
			this.textBoxXA.Sign = true;
			this.textBoxXA.Tag = "Y坐标";
			// 
			// textBoxYA
			// 
			resources.ApplyResources(this.textBoxYA, "textBoxYA");
			this.textBoxYA.CaptionText = null;
			this.textBoxYA.data = 0D;
			this.textBoxYA.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxYA.Max = 1.7976931348623157E+308D;
			this.textBoxYA.Min = -2147483648D;
			this.textBoxYA.Name = "textBoxYA";
			this.textBoxYA.Sign = true;
			this.textBoxYA.Tag = "X坐标";
			// 
			// textBoxHA
			// 
			resources.ApplyResources(this.textBoxHA, "textBoxHA");
			this.textBoxHA.CaptionText = null;
			this.textBoxHA.data = 0D;
			this.textBoxHA.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxHA.Max = 1.7976931348623157E+308D;
			this.textBoxHA.Min = -2147483648D;
			this.textBoxHA.Name = "textBoxHA";
			this.textBoxHA.Sign = true;
			this.textBoxHA.Tag = "Z坐标";
			// 
			// textBoxXB
			// 
			resources.ApplyResources(this.textBoxXB, "textBoxXB");
			this.textBoxXB.CaptionText = null;
			this.textBoxXB.data = 0D;
			this.textBoxXB.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxXB.Max = 1.7976931348623157E+308D;
			this.textBoxXB.Min = -2147483648D;
			this.textBoxXB.Name = "textBoxXB";
			this.textBoxXB.Sign = true;
			this.textBoxXB.Tag = "Y坐标";
			// 
			// textBoxYB
			// 
			resources.ApplyResources(this.textBoxYB, "textBoxYB");
			this.textBoxYB.CaptionText = null;
			this.textBoxYB.data = 0D;
			this.textBoxYB.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxYB.Max = 1.7976931348623157E+308D;
			this.textBoxYB.Min = -2147483648D;
			this.textBoxYB.Name = "textBoxYB";
			this.textBoxYB.Sign = true;
			this.textBoxYB.Tag = "X坐标";
			// 
			// textBoxHB
			// 
			resources.ApplyResources(this.textBoxHB, "textBoxHB");
			this.textBoxHB.CaptionText = null;
			this.textBoxHB.data = 0D;
			this.textBoxHB.InputType = QUADATIA.UI.InputType.Float;
			this.textBoxHB.Max = 1.7976931348623157E+308D;
			this.textBoxHB.Min = -2147483648D;
			this.textBoxHB.Name = "textBoxHB";
			this.textBoxHB.Sign = true;
			this.textBoxHB.Tag = "Z坐标";
			// 
			// labelResult
			// 
			resources.ApplyResources(this.labelResult, "labelResult");
			this.labelResult.Name = "labelResult";
			// 
			// buttonResolve
			// 
			resources.ApplyResources(this.buttonResolve, "buttonResolve");
			this.buttonResolve.AsSwitch = false;
			this.buttonResolve.ButtonBackground = null;
			this.buttonResolve.ButtonBorder = true;
			this.buttonResolve.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonResolve.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonResolve.ButtonBorderWidth = 1;
			this.buttonResolve.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonResolve.ButtonTransparanceBackground = true;
			this.buttonResolve.Checked = false;
			this.buttonResolve.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonResolve.FlatApperance = false;
			this.buttonResolve.Name = "buttonResolve";
			this.buttonResolve.Click += new System.EventHandler(this.buttonResolve_Click);
			// 
			// buttonGpsA
			// 
			resources.ApplyResources(this.buttonGpsA, "buttonGpsA");
			this.buttonGpsA.AsSwitch = false;
			this.buttonGpsA.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGpsA.ButtonBackground")));
			this.buttonGpsA.ButtonBorder = true;
			this.buttonGpsA.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonGpsA.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGpsA.ButtonBorderWidth = 1;
			this.buttonGpsA.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGpsA.ButtonTransparanceBackground = false;
			this.buttonGpsA.Checked = false;
			this.buttonGpsA.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGpsA.FlatApperance = false;
			this.buttonGpsA.Name = "buttonGpsA";
			this.buttonGpsA.Click += new System.EventHandler(this.buttonGpsA_Click);
			// 
			// buttonListA
			// 
			resources.ApplyResources(this.buttonListA, "buttonListA");
			this.buttonListA.AsSwitch = false;
			this.buttonListA.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonListA.ButtonBackground")));
			this.buttonListA.ButtonBorder = true;
			this.buttonListA.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonListA.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonListA.ButtonBorderWidth = 1;
			this.buttonListA.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonListA.ButtonTransparanceBackground = false;
			this.buttonListA.Checked = false;
			this.buttonListA.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonListA.FlatApperance = false;
			this.buttonListA.Name = "buttonListA";
			this.buttonListA.Click += new System.EventHandler(this.buttonListA_Click);
			// 
			// buttonGraphA
			// 
			resources.ApplyResources(this.buttonGraphA, "buttonGraphA");
			this.buttonGraphA.AsSwitch = false;
			this.buttonGraphA.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraphA.ButtonBackground")));
			this.buttonGraphA.ButtonBorder = true;
			this.buttonGraphA.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonGraphA.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGraphA.ButtonBorderWidth = 1;
			this.buttonGraphA.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGraphA.ButtonTransparanceBackground = false;
			this.buttonGraphA.Checked = false;
			this.buttonGraphA.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGraphA.FlatApperance = false;
			this.buttonGraphA.Name = "buttonGraphA";
			this.buttonGraphA.Click += new System.EventHandler(this.buttonGraphA_Click);
			// 
			// buttonGpsB
			// 
			resources.ApplyResources(this.buttonGpsB, "buttonGpsB");
			this.buttonGpsB.AsSwitch = false;
			this.buttonGpsB.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGpsB.ButtonBackground")));
			this.buttonGpsB.ButtonBorder = true;
			this.buttonGpsB.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonGpsB.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGpsB.ButtonBorderWidth = 1;
			this.buttonGpsB.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGpsB.ButtonTransparanceBackground = false;
			this.buttonGpsB.Checked = false;
			this.buttonGpsB.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGpsB.FlatApperance = false;
			this.buttonGpsB.Name = "buttonGpsB";
			this.buttonGpsB.Click += new System.EventHandler(this.buttonGpsB_Click);
			// 
			// buttonListB
			// 
			resources.ApplyResources(this.buttonListB, "buttonListB");
			this.buttonListB.AsSwitch = false;
			this.buttonListB.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonListB.ButtonBackground")));
			this.buttonListB.ButtonBorder = true;
			this.buttonListB.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonListB.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonListB.ButtonBorderWidth = 1;
			this.buttonListB.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonListB.ButtonTransparanceBackground = false;
			this.buttonListB.Checked = false;
			this.buttonListB.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonListB.FlatApperance = false;
			this.buttonListB.Name = "buttonListB";
			this.buttonListB.Click += new System.EventHandler(this.buttonListB_Click);
			// 
			// buttonGraphB
			// 
			resources.ApplyResources(this.buttonGraphB, "buttonGraphB");
			this.buttonGraphB.AsSwitch = false;
			this.buttonGraphB.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraphB.ButtonBackground")));
			this.buttonGraphB.ButtonBorder = true;
			this.buttonGraphB.ButtonBorderColor = System.Drawing.Color.Gray;
			this.buttonGraphB.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGraphB.ButtonBorderWidth = 1;
			this.buttonGraphB.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGraphB.ButtonTransparanceBackground = false;
			this.buttonGraphB.Checked = false;
			this.buttonGraphB.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGraphB.FlatApperance = false;
			this.buttonGraphB.Name = "buttonGraphB";
			this.buttonGraphB.Click += new System.EventHandler(this.buttonGraphB_Click);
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
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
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
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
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
			// cbIsXYZ
			// 
			resources.ApplyResources(this.cbIsXYZ, "cbIsXYZ");
			this.cbIsXYZ.Name = "cbIsXYZ";
			// 
			// ctlLength
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonGraphB);
			this.Controls.Add(this.buttonListB);
			this.Controls.Add(this.buttonGraphA);
			this.Controls.Add(this.buttonGpsB);
			this.Controls.Add(this.buttonListA);
			this.Controls.Add(this.buttonGpsA);
			this.Controls.Add(this.buttonResolve);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.textBoxHB);
			this.Controls.Add(this.textBoxHA);
			this.Controls.Add(this.textBoxYB);
			this.Controls.Add(this.textBoxYA);
			this.Controls.Add(this.textBoxXB);
			this.Controls.Add(this.textBoxXA);
			this.Controls.Add(this.cbIsXYZ);
			this.Name = "ctlLength";
			this.ResumeLayout(false);

		} 
	}
}
