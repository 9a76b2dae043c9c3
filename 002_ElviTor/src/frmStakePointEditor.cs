/*
 * A modal editor for a stake point's name, grid coordinates and milestone, reached through one
 * lazily created shared instance. ShowDialog(pt, lc, boss) stores the point and caption, and
 * Initialize loads the point into the boxes in grid mode and keeps a BLH copy of it. The shared
 * radio handler converts the three coordinate boxes between grid and BLH. The GPS, list and graph
 * buttons only fill the boxes. OK, or Yes on cancel, writes the boxes back into the point,
 * converting BLH input to grid first, and Modified compares the boxes with the point or its BLH
 * copy depending on the mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
namespace ElviTor
{
	public class frmStakePointEditor : FormEx
	{
		private IContainer components;

		public QUADATIAButton btOK;

		public QUADATIAButton btnCancel;

		private QUADATIAButton btnGraph;

		private QUADATIAButton btnList;

		private QUADATIAButton btnGps;

		private QUADATIATextBox textBoxMilestone;

		private QUADATIATextBox textBoxH;

		private QUADATIATextBox textBoxX;

		private QUADATIATextBox textBoxY;

		private QUADATIATextBox textBoxName;

		private RadioButton rbBLH;

		private RadioButton rbXYH;

		private TextBox textBox1;

		private Label lableCaption;

		private Label labelMileage;

		private Label labelH;

		private Label labelY;

		private Label labelX;

		private Label labelName;

		private Label labelType;

		private string NorX;

		private string EorY;

		private string ZorH;

		private static frmStakePointEditor _instance;

		/// <summary>
		/// The point being edited; saving assigns straight into its Xyh fields, PointName and
		/// Milestone.
		/// </summary>
		private StakePoint editPoint;

		/// <summary>
		/// BLH form of editPoint.Xyh as of the last Initialize; the baseline for Modified in BLH
		/// mode and for the switch back to grid.
		/// </summary>
		private BLH editPointBLH;

		public static frmStakePointEditor Instance => _instance ?? (_instance = new frmStakePointEditor());

		public StakePoint EditPoint
		{
			get
			{
				return editPoint;
			}
			set
			{
				editPoint = value;
			}
		}

		/// <summary>
		/// Exact double comparison against the baseline of the current mode, so any difference,
		/// even a tiny one, counts as a change; in BLH mode, a B box that differs from
		/// editPointBLH.B alone makes this true.
		/// </summary>
		private bool Modified
		{
			get
			{
				if (rbBLH.Checked)
				{
					return textBoxName.Text != editPoint.PointName || textBoxX.data != editPointBLH.B || textBoxY.data != editPointBLH.L || textBoxH.data != editPointBLH.H || textBoxMilestone.data != editPoint.Milestone;
				}
				return textBoxName.Text != editPoint.PointName || textBoxX.data != editPoint.Xyh.x || textBoxY.data != editPoint.Xyh.y || textBoxH.data != editPoint.Xyh.h || textBoxMilestone.data != editPoint.Milestone;
			}
		}

		public string LabelCaption
		{
			get
			{
				return lableCaption.Text;
			}
			set
			{
				lableCaption.Text = value;
			}
		}

		public frmStakePointEditor()
		{
			InitializeComponent();
			base.KeepWhenClosing = true;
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
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmStakePointEditor));
			textBox1 = new TextBox();
			lableCaption = new Label();
			btOK = new QUADATIAButton(components);
			btnCancel = new QUADATIAButton(components);
			btnGraph = new QUADATIAButton(components);
			btnList = new QUADATIAButton(components);
			btnGps = new QUADATIAButton(components);
			textBoxMilestone = new QUADATIATextBox();
			textBoxH = new QUADATIATextBox();
			textBoxX = new QUADATIATextBox();
			textBoxY = new QUADATIATextBox();
			textBoxName = new QUADATIATextBox();
			labelMileage = new Label();
			labelH = new Label();
			labelY = new Label();
			labelX = new Label();
			labelName = new Label();
			rbBLH = new RadioButton();
			rbXYH = new RadioButton();
			labelType = new Label();
			SuspendLayout();
			resources.ApplyResources(textBox1, "textBox1");
			textBox1.BackColor = System.Drawing.Color.Black;
			textBox1.ForeColor = System.Drawing.Color.Black;
			textBox1.Name = "textBox1";
			textBox1.TabStop = false;
			resources.ApplyResources(lableCaption, "lableCaption");
			lableCaption.Name = "lableCaption";
			resources.ApplyResources(btOK, "btOK");
			btOK.AsSwitch = false;
			btOK.ButtonBackground = (System.Drawing.Image)resources.GetObject("btOK.ButtonBackground");
			btOK.ButtonBorder = true;
			btOK.ButtonBorderColor = System.Drawing.Color.Black;
			btOK.ButtonBorderPressedColor = System.Drawing.Color.White;
			btOK.ButtonBorderWidth = 1;
			btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btOK.ButtonTransparanceBackground = true;
			btOK.Checked = false;
			btOK.DialogResult = DialogResult.None;
			btOK.FlatApperance = false;
			btOK.ForeColor = System.Drawing.Color.White;
			btOK.Name = "btOK";
			btOK.Click += btOK_Click;
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.AsSwitch = false;
			btnCancel.ButtonBackground = (System.Drawing.Image)resources.GetObject("btnCancel.ButtonBackground");
			btnCancel.ButtonBorder = true;
			btnCancel.ButtonBorderColor = System.Drawing.Color.Black;
			btnCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
			btnCancel.ButtonBorderWidth = 1;
			btnCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btnCancel.ButtonTransparanceBackground = true;
			btnCancel.Checked = false;
			btnCancel.DialogResult = DialogResult.None;
			btnCancel.FlatApperance = false;
			btnCancel.ForeColor = System.Drawing.Color.White;
			btnCancel.Name = "btnCancel";
			btnCancel.Click += btnCancel_Click;
			resources.ApplyResources(btnGraph, "btnGraph");
			btnGraph.AsSwitch = false;
			btnGraph.ButtonBackground = (System.Drawing.Image)resources.GetObject("btnGraph.ButtonBackground");
			btnGraph.ButtonBorder = true;
			btnGraph.ButtonBorderColor = System.Drawing.Color.White;
			btnGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
			btnGraph.ButtonBorderWidth = 1;
			btnGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btnGraph.ButtonTransparanceBackground = false;
			btnGraph.Checked = false;
			btnGraph.DialogResult = DialogResult.None;
			btnGraph.FlatApperance = false;
			btnGraph.Name = "btnGraph";
			btnGraph.Click += btnGraph_Click;
			resources.ApplyResources(btnList, "btnList");
			btnList.AsSwitch = false;
			btnList.ButtonBackground = (System.Drawing.Image)resources.GetObject("btnList.ButtonBackground");
			btnList.ButtonBorder = true;
			btnList.ButtonBorderColor = System.Drawing.Color.White;
			btnList.ButtonBorderPressedColor = System.Drawing.Color.Black;
			btnList.ButtonBorderWidth = 1;
			btnList.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btnList.ButtonTransparanceBackground = false;
			btnList.Checked = false;
			btnList.DialogResult = DialogResult.None;
			btnList.FlatApperance = false;
			btnList.Name = "btnList";
			btnList.Click += btnList_Click;
			resources.ApplyResources(btnGps, "btnGps");
			btnGps.AsSwitch = false;
			btnGps.ButtonBackground = (System.Drawing.Image)resources.GetObject("btnGps.ButtonBackground");
			btnGps.ButtonBorder = true;
			btnGps.ButtonBorderColor = System.Drawing.Color.White;
			btnGps.ButtonBorderPressedColor = System.Drawing.Color.Black;
			btnGps.ButtonBorderWidth = 1;
			btnGps.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btnGps.ButtonTransparanceBackground = false;
			btnGps.Checked = false;
			btnGps.DialogResult = DialogResult.None;
			btnGps.FlatApperance = false;
			btnGps.Name = "btnGps";
			btnGps.Click += btnGps_Click;
			resources.ApplyResources(textBoxMilestone, "textBoxMilestone");
			textBoxMilestone.CaptionText = "";
			textBoxMilestone.data = 0.0;
			textBoxMilestone.InputType = InputType.Double;
			textBoxMilestone.Name = "textBoxMilestone";
			resources.ApplyResources(textBoxH, "textBoxH");
			textBoxH.CaptionText = "";
			textBoxH.data = 0.0;
			textBoxH.InputType = InputType.Double;
			textBoxH.Name = "textBoxH";
			resources.ApplyResources(textBoxX, "textBoxX");
			textBoxX.CaptionText = "";
			textBoxX.data = 0.0;
			textBoxX.InputType = InputType.Double;
			textBoxX.Name = "textBoxX";
			resources.ApplyResources(textBoxY, "textBoxY");
			textBoxY.CaptionText = "";
			textBoxY.data = 0.0;
			textBoxY.InputType = InputType.Double;
			textBoxY.Name = "textBoxY";
			resources.ApplyResources(textBoxName, "textBoxName");
			textBoxName.CaptionText = "";
			textBoxName.data = 0.0;
			textBoxName.InputType = InputType.String;
			textBoxName.Name = "textBoxName";
			resources.ApplyResources(labelMileage, "labelMileage");
			labelMileage.Name = "labelMileage";
			resources.ApplyResources(labelH, "labelH");
			labelH.Name = "labelH";
			resources.ApplyResources(labelY, "labelY");
			labelY.Name = "labelY";
			resources.ApplyResources(labelX, "labelX");
			labelX.Name = "labelX";
			resources.ApplyResources(labelName, "labelName");
			labelName.Name = "labelName";
			resources.ApplyResources(rbBLH, "rbBLH");
			rbBLH.Name = "rbBLH";
			rbBLH.TabStop = false;
			rbBLH.CheckedChanged += rbXYH_CheckedChanged;
			resources.ApplyResources(rbXYH, "rbXYH");
			rbXYH.Checked = true;
			rbXYH.Name = "rbXYH";
			rbXYH.CheckedChanged += rbXYH_CheckedChanged;
			resources.ApplyResources(labelType, "labelType");
			labelType.Name = "labelType";
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			ControlBox = false;
			Controls.Add(rbBLH);
			Controls.Add(rbXYH);
			Controls.Add(labelType);
			Controls.Add(btnGraph);
			Controls.Add(btnList);
			Controls.Add(btnGps);
			Controls.Add(textBoxMilestone);
			Controls.Add(textBoxH);
			Controls.Add(textBoxX);
			Controls.Add(textBoxY);
			Controls.Add(textBoxName);
			Controls.Add(labelMileage);
			Controls.Add(labelH);
			Controls.Add(labelY);
			Controls.Add(labelX);
			Controls.Add(labelName);
			Controls.Add(textBox1);
			Controls.Add(lableCaption);
			Controls.Add(btOK);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.None;
			Name = "frmStakePointEditor";
			ResumeLayout(false);
		}

		protected override void Initialize()
		{
			base.Initialize();
			// The BLH copy is refreshed from the point on every opening. BLH display and the BLH
			// branch of Modified both read it.
			Document.xyh2BLH(editPoint.Xyh, ref editPointBLH);
			// Grid mode comes before the point's values: switching converts what the boxes hold.
			rbXYH.Checked = true;
			textBoxName.Text = EditPoint.PointName;
			textBoxX.data = editPoint.Xyh.x;
			textBoxY.data = editPoint.Xyh.y;
			textBoxH.data = editPoint.Xyh.h;
			textBoxMilestone.data = EditPoint.Milestone;
			// The GPS button is usable only while the receiver is connected or in demo mode.
			btnGps.Enabled = Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
			// Labels set by the mode switch above use the strings from the previous opening; this
			// refreshes them from the current N/E/Z setting.
			InitiaNEZ();
		}

		public DialogResult ShowDialog(StakePoint pt, string lc, Control boss)
		{
			// The point must be set before showing, since Initialize reads it.
			editPoint = pt;
			LabelCaption = lc;
			base.Boss = boss;
			return ShowDialog();
		}

		private void btnGps_Click(object sender, EventArgs e)
		{
			// The WGS84 fix is reduced by the project's regulation offsets and the antenna height
			// before conversion; e.g. H 50.0 with Dh 0.2 and AntH 1.8 gives 48.0.
			BLH blh = Document.GpsMsg.Position.Data.Blh84;
			blh.B -= Document.ProjectData.Regulate.Db;
			blh.L -= Document.ProjectData.Regulate.Dl;
			blh.H -= Document.ProjectData.Regulate.Dh;
			blh.H -= Document.EnvironmentSet.AntCurrent.AntH;
			// The fix goes into the text boxes only; the edited point is written on save.
			var xyh = editPoint.Xyh;
			Document.BLH2XYh(blh, ref xyh);
			// The truckpt offsets are subtracted in grid space, after conversion.
			xyh.x -= Document.ProjectData.truckpt.Dx;
			xyh.y -= Document.ProjectData.truckpt.Dy;
			xyh.h -= Document.ProjectData.truckpt.Dh;
			if (rbXYH.Checked)
			{
				textBoxX.data = xyh.x;
				textBoxY.data = xyh.y;
				textBoxH.data = xyh.h;
			}
			else
			{
				// BLH mode shows the shifted grid position converted back to BLH.
				Document.xyh2BLH(xyh, ref blh);
				textBoxX.data = blh.B;
				textBoxY.data = blh.L;
				textBoxH.data = blh.H;
			}
		}

		private void btnList_Click(object sender, EventArgs e)
		{
			// The picked point's grid values are used; they are converted to BLH only for display
			// in BLH mode.
			frmPointFromList.Instance.IsShowBLH = false;
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				var xyh = frmPointFromList.Instance.ReturnPt.Xyh;
				BLH pB = default(BLH);
				Document.xyh2BLH(xyh, ref pB);
				if (rbBLH.Checked)
				{
					textBoxX.data = pB.B;
					textBoxY.data = pB.L;
					textBoxH.data = pB.H;
				}
				else
				{
					textBoxX.data = xyh.x;
					textBoxY.data = xyh.y;
					textBoxH.data = xyh.h;
				}
			}
		}

		private void btnGraph_Click(object sender, EventArgs e)
		{
			// Same flow as the list picker, using the point selected on the graph.
			if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
			{
				var xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
				BLH pB = default(BLH);
				Document.xyh2BLH(xyh, ref pB);
				if (rbBLH.Checked)
				{
					textBoxX.data = pB.B;
					textBoxY.data = pB.L;
					textBoxH.data = pB.H;
				}
				else
				{
					textBoxX.data = xyh.x;
					textBoxY.data = xyh.y;
					textBoxH.data = xyh.h;
				}
			}
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// An empty name shows a message and leaves DialogResult unset, so the dialog stays
			// open.
			if (textBoxName.Text == string.Empty)
			{
				MessageBox.Show(Properties.Resources.Msg_InvalidInput);
			}
			else
			{
				// With nothing changed the point is left untouched, but the result is still OK.
				if (Modified)
				{
					if (rbXYH.Checked)
					{
						editPoint.Xyh.x = textBoxX.data;
						editPoint.Xyh.y = textBoxY.data;
						editPoint.Xyh.h = textBoxH.data;
					}
					else
					{
						// In BLH mode the boxes hold B, L and H, converted directly into the
						// point's grid fields.
						Document.BLH2XYh(textBoxX.data, textBoxY.data, textBoxH.data, ref EditPoint.Xyh.x, ref EditPoint.Xyh.y, ref EditPoint.Xyh.h);
					}
					EditPoint.PointName = textBoxName.Text;
					EditPoint.Milestone = textBoxMilestone.data;
				}
				base.DialogResult = DialogResult.OK;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (Modified)
			{
				// Yes saves and closes with OK, Cancel returns and keeps the dialog open, and No
				// falls through to a Cancel result that drops the edits.
				switch (MessageBox.Show("要保存修改的结果吗？", "放样点编辑", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
				{
				case DialogResult.Yes:
					EditPoint.PointName = textBoxName.Text;
					EditPoint.Milestone = textBoxMilestone.data;
					if (rbXYH.Checked)
					{
						editPoint.Xyh.x = textBoxX.data;
						editPoint.Xyh.y = textBoxY.data;
						editPoint.Xyh.h = textBoxH.data;
					}
					else
					{
						Document.BLH2XYh(textBoxX.data, textBoxY.data, textBoxH.data, ref editPoint.Xyh.x, ref editPoint.Xyh.y, ref editPoint.Xyh.h);
					}
					base.DialogResult = DialogResult.OK;
					return;
				case DialogResult.Cancel:
					return;
				}
				base.DialogResult = DialogResult.Cancel;
			}
			else
			{
				base.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// Both radio buttons share this handler, so it runs twice per switch. The branch depends
		/// only on rbBLH, and the second run finds the boxes converted already.
		/// </summary>
		private void rbXYH_CheckedChanged(object sender, EventArgs e)
		{
			if (rbBLH.Checked)
			{
				rbXYH.Checked = false;
				rbBLH.Checked = true;
				labelX.Text = "纬度";
				labelY.Text = "经度";
				labelH.Text = "高程";
				// textBoxX's InputType records which form the boxes hold: Lat means BLH, so a run
				// that finds Lat already set leaves the values alone.
				if (textBoxX.InputType == InputType.Lat)
					return;
				// The grid values in the boxes, typed or picked, are shown converted, so they are
				// kept on switching.
				BLH pB = default(BLH);
				Document.xyh2BLH(textBoxX.data, textBoxY.data, textBoxH.data, ref pB.B, ref pB.L, ref pB.H);
				textBoxX.InputType = InputType.Lat;
				textBoxY.InputType = InputType.Lng;
				textBoxX.data = pB.B;
				textBoxY.data = pB.L;
				textBoxH.data = pB.H;
			}
			else
			{
				rbXYH.Checked = true;
				rbBLH.Checked = false;
				labelX.Text = NorX;
				labelY.Text = EorY;
				labelH.Text = ZorH;
				// Only boxes still holding BLH values need converting back; otherwise this run
				// only resets labels.
				if (textBoxX.InputType != InputType.Lat)
					return;
				// The BLH values in the boxes are shown converted; unchanged ones give back the
				// point's own grid values.
				XYH xyh = editPoint.Xyh;
				// The baseline is the point's BLH copy, not what the boxes held before the switch,
				// so grid values typed and then switched to BLH go through conversion both ways.
				if (textBoxX.data != editPointBLH.B || textBoxY.data != editPointBLH.L || textBoxH.data != editPointBLH.H)
					Document.BLH2XYh(textBoxX.data, textBoxY.data, textBoxH.data, ref xyh.x, ref xyh.y, ref xyh.h);
				textBoxX.InputType = InputType.Double;
				textBoxY.InputType = InputType.Double;
				textBoxX.data = xyh.x;
				textBoxY.data = xyh.y;
				textBoxH.data = xyh.h;
			}
		}

		protected override void RegistAccelerator()
		{
			// The keys run the same handlers as the clicks, so Return is subject to the empty-name
			// check.
			AddKey(btnCancel, Keys.Escape, btnCancel_Click);
			AddKey(btOK, Keys.Return, btOK_Click);
			AddKey(btnGps, Keys.G, btnGps_Click, Properties.Resources.TxtDescription_GPS);
			AddKey(btnList, Keys.L, btnList_Click, Properties.Resources.TxtDescription_Lib);
			AddKey(btnGraph, Keys.T, btnGraph_Click, Properties.Resources.TxtDescription_Graph);
		}

		private void InitiaNEZ()
		{
			// The N/E/Z strings are kept in fields because the handler reuses them when switching
			// back to grid mode.
			NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
			EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
			ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
			labelX.Text = NorX;
			labelY.Text = EorY;
			labelH.Text = ZorH;
			rbXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
		}
	}
}
