/*
 * Takes three points A, B and C through one shared set of X/Y/H boxes, with the combo box choosing
 * which slot the boxes edit. Switching slots first writes the boxes back into the slot being left.
 * GPS, the point list and the graph each fill the current slot and redisplay it. Compute projects
 * C onto line AB to get the station, the offset and the foot point P, and converts P to BLH. Store
 * then appends a copy of P to the project list and file, and stays disabled until the next
 * compute.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	/// <summary>
	/// Indirect method E. Its method is shown nowhere in the code; the one the picture set lacks is
	/// taken: the foot P of the perpendicular from a point C to the line AB, given as its station
	/// along AB (from A, positive toward B) and the offset of C (positive on the right of A→B).
	/// P's height is interpolated along AB. P is stored like the other indirect points.
	/// </summary>
	public class frmIndirectE : FormEx
	{
		/// <summary>
		/// Slot the boxes show (0 = A, 1 = B, 2 = C); one step behind the combo box, as in
		/// frmIndirectA.
		/// </summary>
		private int _count;

		/// <summary>
		/// The slots start as real objects, so SaveBoxes and ShowSlot can index any slot without
		/// null checks.
		/// </summary>
		private StorePoint[] _pts = new StorePoint[] { new StorePoint(), new StorePoint(), new StorePoint() };

		/// <summary>
		/// Only SaveBoxes sets a flag, so a slot filled by GPS, list or graph counts only after a
		/// switch away or a compute.
		/// </summary>
		private bool[] _entered = new bool[3];

		/// <summary>
		/// Holds the latest result and is reused by every compute, which is why Store adds a clone
		/// of it.
		/// </summary>
		private StorePoint _stpP = new StorePoint();

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxID;
		private System.Windows.Forms.Label label4;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
		private System.Windows.Forms.Label label5;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
		private System.Windows.Forms.Label label6;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
		private QUADATIA.UI.Controls.QUADATIAButton buttonGPS;
		private QUADATIA.UI.Controls.QUADATIAButton buttonList;
		private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
		private QUADATIA.UI.Controls.QUADATIAButton buttonCompute;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lbStation;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lbOffset;
		private System.Windows.Forms.Label label14;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointX;
		private System.Windows.Forms.Label label15;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointY;
		private System.Windows.Forms.Label label16;
		private QUADATIA.UI.Controls.QUADATIATextBox textBoxPointH;
		private QUADATIA.UI.Controls.QUADATIAButton buttonStore;
		private QUADATIA.UI.Controls.QUADATIAButton QUADATIAButton1;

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

		public frmIndirectE()
		{
			InitializeComponent();
			// Must be set before SelectedIndex, because the change event saves the boxes into
			// _pts[_count].
			_count = 0;
			comboBoxID.SelectedIndex = 0;
			// Selecting the first slot above saved the empty boxes into A; A counts as entered
			// only once the user computes or switches away from it.
			_entered[0] = false;
			buttonStore.Enabled = false;
			// Only the captions follow IsShowXYH; the values are always kept in x, y and h.
			label4.Text = label14.Text = Document.SurveySet.IsShowXYH ? "X" : "N";
			label5.Text = label15.Text = Document.SurveySet.IsShowXYH ? "Y" : "E";
			label6.Text = label16.Text = Document.SurveySet.IsShowXYH ? "H" : "Z";
		}

		/// <summary>
		/// Saves the boxes into the slot being left, then shows the slot being entered.
		/// </summary>
		private void comboBoxID_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SaveBoxes must run while _count still names the old slot, otherwise the boxes would
			// be written into the newly chosen one.
			SaveBoxes();
			_count = comboBoxID.SelectedIndex;
			ShowSlot();
		}

		private void SaveBoxes()
		{
			_pts[_count].Xyh.x = textBoxX.data;
			_pts[_count].Xyh.y = textBoxY.data;
			_pts[_count].Xyh.h = textBoxH.data;
			_entered[_count] = true;
		}

		private void ShowSlot()
		{
			textBoxX.Text = _pts[_count].Xyh.x.ToString("0.000");
			textBoxY.Text = _pts[_count].Xyh.y.ToString("0.000");
			textBoxH.Text = _pts[_count].Xyh.h.ToString("0.000");
		}

		private void buttonGPS_Click(object sender, EventArgs e)
		{
			if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
			{
				// StorePoint is a reference type, so p aliases the slot and the writes below land
				// in it directly.
				StorePoint p = _pts[_count];
				p.Blh84 = Document.GpsMsg.Position.Data.Blh84;
				// The antenna height and the regulation offsets are removed in BLH before
				// projection, and the plane shifts after it. For example, H 52.000 with AntH 2.000
				// and Dh 0.100 gives 49.900.
				p.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
				p.Blh84.B -= Document.ProjectData.Regulate.Db;
				p.Blh84.L -= Document.ProjectData.Regulate.Dl;
				p.Blh84.H -= Document.ProjectData.Regulate.Dh;
				Document.BLH2XYh(p.Blh84, ref p.Xyh);
				p.Xyh.x -= Document.ProjectData.truckpt.Dx;
				p.Xyh.y -= Document.ProjectData.truckpt.Dy;
				p.Xyh.h -= Document.ProjectData.truckpt.Dh;
				ShowSlot();
			}
			else
			{
				MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
			}
		}

		private void buttonList_Click(object sender, EventArgs e)
		{
			// Only Xyh is taken from the chosen point, so the list is opened without BLH.
			frmPointFromList.Instance.IsShowBLH = false;
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pts[_count].Xyh = frmPointFromList.Instance.ReturnPt.Xyh;
				ShowSlot();
			}
		}

		private void buttonGraph_Click(object sender, EventArgs e)
		{
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				_pts[_count].Xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
				ShowSlot();
			}
		}

		/// <summary>
		/// x is north and y east, so the right of A→B is the direction (−dy, dx). Example: A (0, 0),
		/// B (0, 100), C (10, 30) give P (0, 30), station 30 and offset −10 (C lies left of A→B).
		/// </summary>
		private void buttonCompute_Click(object sender, EventArgs e)
		{
			// Saving first lets values typed into the visible slot take part and marks that slot
			// as entered.
			SaveBoxes();
			XYH a = _pts[0].Xyh, b = _pts[1].Xyh, c = _pts[2].Xyh;
			double dx = b.x - a.x, dy = b.y - a.y;
			double length = Math.Sqrt(dx * dx + dy * dy);
			// All three slots must be saved, and A and B must be at least 1E-06 apart, because
			// length divides every result below.
			if (!(_entered[0] && _entered[1] && _entered[2]) || length < 1E-06)
			{
				MessageBox.Show(Properties.Resources.Msg_InvalidInput, Properties.Resources.Msg_Title_Warning);
				return;
			}
			// This is AC projected onto unit AB, with no clamping. With A (0, 0), B (0, 100) and C
			// (10, 130), the station is 130 and P lies beyond B.
			double station = ((c.x - a.x) * dx + (c.y - a.y) * dy) / length;
			double offset = ((c.y - a.y) * dx - (c.x - a.x) * dy) / length;
			_stpP.Xyh.x = a.x + station * dx / length;
			_stpP.Xyh.y = a.y + station * dy / length;
			// The height is extrapolated past the segment too: a.h 10, b.h 20 and a station of 130
			// over a length of 100 give 23.
			_stpP.Xyh.h = a.h + (b.h - a.h) * station / length;
			Document.xyh2BLH(_stpP.Xyh, ref _stpP.Blh84);
			buttonStore.Enabled = true;
			lbStation.Text = station.ToString("0.000");
			lbOffset.Text = offset.ToString("0.000");
			textBoxPointX.Text = _stpP.Xyh.x.ToString("0.000");
			textBoxPointY.Text = _stpP.Xyh.y.ToString("0.000");
			textBoxPointH.Text = _stpP.Xyh.h.ToString("0.000");
		}

		private void buttonStore_Click(object sender, EventArgs e)
		{
			// The S key reaches this handler even while the button is disabled.
			if (!buttonStore.Enabled)
			{
				return;
			}
			_stpP.Solution = 8;
			if (frmStorePointEditor.Instance.ShowDialog(_stpP, this) == DialogResult.OK)
			{
				_stpP.StoreTime[0] = (_stpP.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss"));
				// The list gets a clone because a later compute overwrites _stpP.
				Document.ProjectData.ListStore.Add(_stpP.Clone() as StorePoint);
				Document.ProjectData.ListStore.AppendFile(_stpP);
				// Disabling prevents the same result from being stored twice; the next compute
				// enables Store again.
				buttonStore.Enabled = false;
			}
		}

		private void QUADATIAButton1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void RegistAccelerator()
		{
			AddKey(buttonGPS, Keys.G, buttonGPS_Click, Properties.Resources.TxtDescription_GPS);
			AddKey(buttonList, Keys.L, buttonList_Click, Properties.Resources.TxtDescription_Lib);
			AddKey(buttonStore, Keys.S, buttonStore_Click);
			AddKey(buttonGraph, Keys.T, buttonGraph_Click, Properties.Resources.TxtDescription_Graph);
			// Compute uses Shift+Enter, and the close button uses Escape.
			AddKey(buttonCompute, Keys.Shift | Keys.Enter, buttonCompute_Click);
			AddKey(QUADATIAButton1, Keys.Escape, QUADATIAButton1_Click);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndirectE));
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxID = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.lbStation = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbOffset = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxPointX = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxPointY = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxPointH = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.buttonStore = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.QUADATIAButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBoxID
			// 
			resources.ApplyResources(this.comboBoxID, "comboBoxID");
			this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items"));
			this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items1"));
			this.comboBoxID.Items.Add(resources.GetString("comboBoxID.Items2"));
			this.comboBoxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxID.Name = "comboBoxID";
			this.comboBoxID.SelectedIndexChanged += new System.EventHandler(this.comboBoxID_SelectedIndexChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// textBoxX
			// 
			resources.ApplyResources(this.textBoxX, "textBoxX");
			this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxX.CaptionText = null;
			this.textBoxX.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxX.Name = "textBoxX";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// textBoxY
			// 
			resources.ApplyResources(this.textBoxY, "textBoxY");
			this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxY.CaptionText = null;
			this.textBoxY.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxY.Name = "textBoxY";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// textBoxH
			// 
			resources.ApplyResources(this.textBoxH, "textBoxH");
			this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxH.CaptionText = null;
			this.textBoxH.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxH.Name = "textBoxH";
			// 
			// buttonGPS
			// 
			resources.ApplyResources(this.buttonGPS, "buttonGPS");
			this.buttonGPS.AsSwitch = false;
			this.buttonGPS.ButtonBackground = null;
			this.buttonGPS.ButtonBorder = true;
			this.buttonGPS.ButtonBorderColor = System.Drawing.Color.White;
			this.buttonGPS.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.buttonGPS.ButtonBorderWidth = 1;
			this.buttonGPS.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.buttonGPS.ButtonTransparanceBackground = true;
			this.buttonGPS.Checked = false;
			this.buttonGPS.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonGPS.FlatApperance = false;
			this.buttonGPS.Name = "buttonGPS";
			this.buttonGPS.Click += new System.EventHandler(this.buttonGPS_Click);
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
			// buttonCompute
			// 
			resources.ApplyResources(this.buttonCompute, "buttonCompute");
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
			this.buttonCompute.Name = "buttonCompute";
			this.buttonCompute.Click += new System.EventHandler(this.buttonCompute_Click);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// lbStation
			// 
			resources.ApplyResources(this.lbStation, "lbStation");
			this.lbStation.Name = "lbStation";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// lbOffset
			// 
			resources.ApplyResources(this.lbOffset, "lbOffset");
			this.lbOffset.Name = "lbOffset";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// textBoxPointX
			// 
			resources.ApplyResources(this.textBoxPointX, "textBoxPointX");
			this.textBoxPointX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointX.CaptionText = null;
			this.textBoxPointX.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxPointX.Name = "textBoxPointX";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// textBoxPointY
			// 
			resources.ApplyResources(this.textBoxPointY, "textBoxPointY");
			this.textBoxPointY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointY.CaptionText = null;
			this.textBoxPointY.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxPointY.Name = "textBoxPointY";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// textBoxPointH
			// 
			resources.ApplyResources(this.textBoxPointH, "textBoxPointH");
			this.textBoxPointH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxPointH.CaptionText = null;
			this.textBoxPointH.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxPointH.Name = "textBoxPointH";
			// 
			// buttonStore
			// 
			resources.ApplyResources(this.buttonStore, "buttonStore");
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
			this.buttonStore.Name = "buttonStore";
			this.buttonStore.Click += new System.EventHandler(this.buttonStore_Click);
			// 
			// QUADATIAButton1
			// 
			resources.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
			this.QUADATIAButton1.AsSwitch = false;
			this.QUADATIAButton1.ButtonBackground = null;
			this.QUADATIAButton1.ButtonBorder = true;
			this.QUADATIAButton1.ButtonBorderColor = System.Drawing.Color.White;
			this.QUADATIAButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.QUADATIAButton1.ButtonBorderWidth = 1;
			this.QUADATIAButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.QUADATIAButton1.ButtonTransparanceBackground = true;
			this.QUADATIAButton1.Checked = false;
			this.QUADATIAButton1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.QUADATIAButton1.FlatApperance = false;
			this.QUADATIAButton1.Name = "QUADATIAButton1";
			this.QUADATIAButton1.Click += new System.EventHandler(this.QUADATIAButton1_Click);
			// 
			// frmIndirectE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.QUADATIAButton1);
			this.Controls.Add(this.buttonStore);
			this.Controls.Add(this.textBoxPointH);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.textBoxPointY);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.textBoxPointX);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.lbOffset);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.lbStation);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.buttonCompute);
			this.Controls.Add(this.buttonGraph);
			this.Controls.Add(this.buttonList);
			this.Controls.Add(this.buttonGPS);
			this.Controls.Add(this.textBoxH);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBoxY);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxX);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBoxID);
			this.Controls.Add(this.label1);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "frmIndirectE";
			this.ResumeLayout(false);
		}
	}
}
