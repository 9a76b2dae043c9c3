/*
 * Shows one point both as plane coordinates and as WGS84 latitude, longitude and ellipsoidal
 * height. The GPS, list and graph buttons each take the point from a different source, and all
 * three end in ShowPoint. The GPS path starts from latitude and longitude and projects forward
 * after applying the corrections. The list and graph paths start from plane coordinates and
 * convert back through Document.xyh2BLH. Initialize sets the axis captions to match the survey
 * display setting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	/// <summary>
	/// COGO 的坐标显示：取一点（当前 GPS、点库或图上），同时显示它的平面坐标和 WGS84 经纬度、大地高。
	/// </summary>
	public class ctlCoordShow : UserControlEx
	{
		private IContainer components;
		private QUADATIAButton buttonGps;
		private QUADATIAButton buttonList;
		private QUADATIAButton buttonGraph;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label lbX;
		private Label lbY;
		private Label lbH;
		private Label lbB;
		private Label lbL;
		private Label lbH84;

		public ctlCoordShow()
		{
			InitializeComponent();
		}

		protected override void Initialize()
		{
			base.Initialize();
			// When IsShowXYH is set the captions are X, Y, H, otherwise N, E, Z; only the captions
			// change, and the values are formatted the same way either way.
			label1.Text = Document.SurveySet.IsShowXYH ? "X：" : "N：";
			label2.Text = Document.SurveySet.IsShowXYH ? "Y：" : "E：";
			label3.Text = Document.SurveySet.IsShowXYH ? "H：" : "Z：";
		}

		/// <summary>
		/// Same corrections as the other COGO tools: Regulate and antenna height off the WGS84
		/// position, then the truckpt offsets off the plane coordinates.
		/// </summary>
		private void buttonGps_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				BLH blh = Document.GpsMsg.Position.Data.Blh84;
				blh.B -= Document.ProjectData.Regulate.Db;
				blh.L -= Document.ProjectData.Regulate.Dl;
				blh.H -= Document.ProjectData.Regulate.Dh;
				blh.H -= Document.EnvironmentSet.AntCurrent.AntH;
				XYH xyh = new XYH();
				Document.BLH2XYh(blh, ref xyh);
				xyh.x -= Document.ProjectData.truckpt.Dx;
				xyh.y -= Document.ProjectData.truckpt.Dy;
				xyh.h -= Document.ProjectData.truckpt.Dh;
				// The latitude and longitude shown are the corrected values, with Regulate and the
				// antenna height removed, while the truckpt offsets apply only to the plane
				// values.
				ShowPoint(xyh, blh);
			}
			else
			{
				MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
			}
		}

		private void buttonList_Click(object sender, EventArgs e)
		{
			// The dialog instance is shared, so the flag is set before every opening.
			frmPointFromList.Instance.IsShowBLH = false;
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				ShowPoint(frmPointFromList.Instance.ReturnPt.Xyh);
			}
		}

		private void buttonGraph_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				ShowPoint(frmPointFromGraph.Instance.SelectPt.Xyh);
			}
		}

		/// <summary>
		/// A picked plane point gets its latitude, longitude and height through the project's
		/// conversion.
		/// </summary>
		private void ShowPoint(XYH xyh)
		{
			BLH blh = new BLH();
			Document.xyh2BLH(xyh, ref blh);
			ShowPoint(xyh, blh);
		}

		private void ShowPoint(XYH xyh, BLH blh)
		{
			lbX.Text = xyh.x.ToString("F3");
			lbY.Text = xyh.y.ToString("F3");
			lbH.Text = xyh.h.ToString("F3");
			// Latitude and longitude use the same degree-minute-second format and differ only in
			// the last flag: true for B, false for L.
			lbB.Text = Dms.ToString(blh.B, Dms.StringType.DD_MM_SS, true, true);
			lbL.Text = Dms.ToString(blh.L, Dms.StringType.DD_MM_SS, true, false);
			lbH84.Text = blh.H.ToString("F3");
		}

		protected override void RegistAccelerator()
		{
			// The G, L and T keys call the same handlers as the three buttons.
			base.AddKey(buttonGps, Keys.G, buttonGps_Click, Properties.Resources.TxtDescription_GPS);
			base.AddKey(buttonList, Keys.L, buttonList_Click, Properties.Resources.TxtDescription_Lib);
			base.AddKey(buttonGraph, Keys.T, buttonGraph_Click, Properties.Resources.TxtDescription_Graph);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCoordShow));
			this.buttonGps = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lbX = new System.Windows.Forms.Label();
			this.lbY = new System.Windows.Forms.Label();
			this.lbH = new System.Windows.Forms.Label();
			this.lbB = new System.Windows.Forms.Label();
			this.lbL = new System.Windows.Forms.Label();
			this.lbH84 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonGps
			// 
			resources.ApplyResources(this.buttonGps, "buttonGps");
			this.buttonGps.AsSwitch = false;
			this.buttonGps.ButtonBackground = null;
			this.buttonGps.ButtonBorder = true;
			this.buttonGps.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonGps.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGps.ButtonBorderWidth = 1;
			this.buttonGps.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGps.ButtonTransparanceBackground = true;
			this.buttonGps.Checked = false;
			this.buttonGps.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGps.FlatApperance = false;
			this.buttonGps.Name = "buttonGps";
			this.buttonGps.Click += new System.EventHandler(this.buttonGps_Click);
			// 
			// buttonList
			// 
			resources.ApplyResources(this.buttonList, "buttonList");
			this.buttonList.AsSwitch = false;
			this.buttonList.ButtonBackground = null;
			this.buttonList.ButtonBorder = true;
			this.buttonList.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonList.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonList.ButtonBorderWidth = 1;
			this.buttonList.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonList.ButtonTransparanceBackground = true;
			this.buttonList.Checked = false;
			this.buttonList.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonList.FlatApperance = false;
			this.buttonList.Name = "buttonList";
			this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
			// 
			// buttonGraph
			// 
			resources.ApplyResources(this.buttonGraph, "buttonGraph");
			this.buttonGraph.AsSwitch = false;
			this.buttonGraph.ButtonBackground = null;
			this.buttonGraph.ButtonBorder = true;
			this.buttonGraph.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGraph.ButtonBorderWidth = 1;
			this.buttonGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGraph.ButtonTransparanceBackground = true;
			this.buttonGraph.Checked = false;
			this.buttonGraph.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGraph.FlatApperance = false;
			this.buttonGraph.Name = "buttonGraph";
			this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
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
			// lbX
			// 
			resources.ApplyResources(this.lbX, "lbX");
			this.lbX.Name = "lbX";
			// 
			// lbY
			// 
			resources.ApplyResources(this.lbY, "lbY");
			this.lbY.Name = "lbY";
			// 
			// lbH
			// 
			resources.ApplyResources(this.lbH, "lbH");
			this.lbH.Name = "lbH";
			// 
			// lbB
			// 
			resources.ApplyResources(this.lbB, "lbB");
			this.lbB.Name = "lbB";
			// 
			// lbL
			// 
			resources.ApplyResources(this.lbL, "lbL");
			this.lbL.Name = "lbL";
			// 
			// lbH84
			// 
			resources.ApplyResources(this.lbH84, "lbH84");
			this.lbH84.Name = "lbH84";
			// 
			// ctlCoordShow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lbH84);
			this.Controls.Add(this.lbL);
			this.Controls.Add(this.lbB);
			this.Controls.Add(this.lbH);
			this.Controls.Add(this.lbY);
			this.Controls.Add(this.lbX);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonGraph);
			this.Controls.Add(this.buttonList);
			this.Controls.Add(this.buttonGps);
			this.Name = "ctlCoordShow";
			this.ResumeLayout(false);
		}
	}
}
