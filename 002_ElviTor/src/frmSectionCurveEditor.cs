/*
 * Lets the user define one circular arc for the staking line. The arc is given either by a start
 * point, azimuth and arc length, or by a start point and an end point, together with a radius, a
 * start station and a left/right direction. A single shared instance is created lazily. Initialize
 * fills the inputs from the first section of the document's staking section when that section has
 * equal nonzero curvatures, and with defaults otherwise. The radio buttons enable the matching
 * inputs and set is2Pt, which buttonOK_Click uses to choose its checks. On success the inputs are
 * left in the public string fields for the caller and the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
namespace ElviTor
{
	public class frmSectionCurveEditor : FormEx
	{
		/// <summary>
		/// Filled on first use of Instance; the constructor is private, so Instance is the only way
		/// to get this form.
		/// </summary>
		private static frmSectionCurveEditor s_Instance;
		public string X;
		public string Y;
		public string Xend;
		public string Yend;
		public string S;
		public string A;
		public string K1;
		public string K2;
		public string LS;
		/// <summary>
		/// Set only by rb2Point_CheckedChanged; decides whether the end point is saved and which
		/// set of checks buttonOK_Click applies.
		/// </summary>
		public bool is2Pt;
		private Label label10;
		private Label lbAzi;
		private QUADATIAButton btPt;
		private Label label1;
		private Label label2;
		private ComboBox comboBoxDirection;
		private Label label5;
		private Label label3;
		private QUADATIATextBox tbAzi;
		private QUADATIATextBox tbR;
		private QUADATIATextBox tbL0;
		private QUADATIATextBox textBoxLS;
		private QUADATIAButton btCancel;
		private QUADATIAButton btOK;
		private Label label4;
		private Label label6;
		private QUADATIAButton btnEndPt;
		private Label label7;
		private TextBox tbEndPt;
		private RadioButton rbPtnAzi;
		private RadioButton rb2Point;
		private Label label8;
		private QUADATIATextBox tbQDB;
		private Label label9;
		private QUADATIATextBox tbQDL;
		private QUADATIATextBox tbZDB;
		private QUADATIATextBox tbZDL;
		private System.ComponentModel.IContainer components;
		private Label label11;
		private Label label12;
		private QUADATIATextBox tbPtName;
		/// <summary>
		/// buttonOK_Click overwrites this from the combo box before any validation, so it changes
		/// even when the input is then rejected.
		/// </summary>
		public string Direct = "右线";
		public static frmSectionCurveEditor Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new frmSectionCurveEditor();
				}
				return s_Instance;
			}
		}
		/// <summary>
		/// Records the owner control in Boss before showing the form modally.
		/// </summary>
		public DialogResult ShowDialog(System.Windows.Forms.Control boss)
		{
			this.Boss = boss;
			return base.ShowDialog();
		}
		private frmSectionCurveEditor()
		{
			this.InitializeComponent();
			this.KeepWhenClosing = true;
		}
		protected override void Initialize()
		{
			base.Initialize();
			this.comboBoxDirection.SelectedIndex = 0;
			if (Document.SurveySet.IsStakeLineDefined)
			{
				if (Document.SurveySet.StakingSection.Sections != null)
				{
					// The first section counts as an arc only when KA is nonzero and equals KB;
					// any other first section fills only the start station and leaves the other
					// inputs as they were.
					if (Document.SurveySet.StakingSection.Sections[0].KA != 0.0 && Document.SurveySet.StakingSection.Sections[0].KA == Document.SurveySet.StakingSection.Sections[0].KB)
					{
						if (Document.SurveySet.StakingSection.Sections[0].Is2PtCur)
						{
							this.tbPtName.Text = Document.SurveySet.StakingSection_Pt1Name;
							this.X = (this.tbQDB.Text = Document.SurveySet.StakingSection_Pt1X.ToString());
							this.Y = (this.tbQDL.Text = Document.SurveySet.StakingSection_Pt1Y.ToString());
							this.tbEndPt.Text = Document.SurveySet.StakingSection_Pt2Name;
							this.Xend = (this.tbZDB.Text = Document.SurveySet.StakingSection_Pt2X.ToString());
							this.Yend = (this.tbZDL.Text = Document.SurveySet.StakingSection_Pt2Y.ToString());
							this.rb2Point.Checked = true;
							this.tbAzi.data = 0.0;
							this.textBoxLS.Text = "";
						}
						else
						{
							this.tbPtName.Text = Document.SurveySet.StakingSection_Pt1Name;
							this.X = (this.tbQDB.Text = Document.SurveySet.StakingSection_Pt1X.ToString());
							this.Y = (this.tbQDL.Text = Document.SurveySet.StakingSection_Pt1Y.ToString());
							this.tbAzi.data = Document.SurveySet.StakingSection.Sections[0].aA;
							this.textBoxLS.Text = Document.SurveySet.StakingSection.Sections[0].Length.ToString();
							this.tbEndPt.Text = "";
							this.tbZDB.Text = (this.tbZDL.Text = "笛卡尔坐标X");
							this.rb2Point.Checked = false;
						}
						this.tbL0.Text = Document.SurveySet.StakingSection.Sections[0].L0.ToString();
						// Direction -1 selects item 0; every other value selects item 1.
						if (Document.SurveySet.StakingSection.Sections[0].Direction == -1.0)
						{
							this.comboBoxDirection.SelectedIndex = 0;
						}
						else
						{
							this.comboBoxDirection.SelectedIndex = 1;
						}
						// The radius is the reciprocal of the curvature, e.g. KA 0.002 gives a
						// radius of 500.
						double num = Document.SurveySet.StakingSection.Sections[0].KA;
						num = 1.0 / num;
						this.tbR.Text = num.ToString();
					}
					else
					{
						this.tbL0.Text = Document.SurveySet.RoadStakePtSamplingStation.ToString();
						this.rb2Point.Checked = false;
					}
				}
				else
				{
					this.tbL0.Text = "0";
					this.rb2Point.Checked = false;
				}
			}
			else
			{
				this.tbAzi.data = 0.0;
				this.tbL0.Text = "0";
				this.tbQDB.Text = (this.tbQDL.Text = (this.tbZDB.Text = (this.tbZDL.Text = "0")));
				this.textBoxLS.Text = "";
				this.comboBoxDirection.SelectedIndex = 0;
				this.tbR.Text = "";
				this.tbPtName.Text = (this.tbEndPt.Text = "");
				this.rb2Point.Checked = false;
			}
		}
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.S = this.tbL0.Text;
				// The first item is left, as Initialize (Direction -1) and the spiral editor have it.
				if (this.comboBoxDirection.SelectedIndex == 0)
				{
					this.Direct = "左线";
				}
				else
				{
					this.Direct = "右线";
				}
				// The start point is written to Document.SurveySet before any check runs, so it
				// stays changed even if the input is rejected below. A non-numeric coordinate
				// throws here and ends in the catch.
				Document.SurveySet.StakingSection_Pt1Name = this.tbPtName.Text;
				this.X = this.tbQDB.Text;
				Document.SurveySet.StakingSection_Pt1X = double.Parse(this.X);
				this.Y = this.tbQDL.Text;
				Document.SurveySet.StakingSection_Pt1Y = double.Parse(this.Y);
				if (this.is2Pt)
				{
					Document.SurveySet.StakingSection_Pt2Name = this.tbEndPt.Text;
					this.Xend = this.tbZDB.Text;
					Document.SurveySet.StakingSection_Pt2X = double.Parse(this.Xend);
					this.Yend = this.tbZDL.Text;
					Document.SurveySet.StakingSection_Pt2Y = double.Parse(this.Yend);
				}
				if (!this.is2Pt)
				{
					this.A = this.tbAzi.data.ToString();
					this.LS = this.textBoxLS.Text;
					// Besides the empty and non-positive checks, this rejects an arc longer than a
					// full circle: with R 100 the circumference is about 628.32, so LS 700 fails
					// and LS 600 passes.
					if (this.tbPtName.Text.Length == 0 || this.tbAzi.Text.Length == 0 || this.tbR.data <= 0.0 || this.tbL0.Text.Length == 0 || this.textBoxLS.data <= 0.0 || this.textBoxLS.data - 6.283185307179586 * this.tbR.data > 0.0)
					{
						System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_InvalidInput);
						return;
					}
					double num = double.Parse(this.tbR.Text);
					double num2 = 1.0 / num;
					// K1 and K2 get the same curvature, which matches the KA == KB test that
					// Initialize uses to recognise an arc.
					this.K1 = num2.ToString();
					this.K2 = this.K1;
				}
				else
				{
					// Straight-line distance (chord) between the start point and the end point.
					double num3 = System.Math.Sqrt((double.Parse(this.X) - double.Parse(this.Xend)) * (double.Parse(this.X) - double.Parse(this.Xend)) + (double.Parse(this.Y) - double.Parse(this.Yend)) * (double.Parse(this.Y) - double.Parse(this.Yend)));
					// The chord may not exceed the diameter. For points (0,0) and (300,400) the
					// chord is 500, so R 200 (diameter 400) fails and R 250 (diameter 500) passes.
					if (this.tbPtName.Text.Length == 0 || this.tbEndPt.Text.Length == 0 || this.tbR.data <= 0.0 || this.tbL0.Text.Length == 0 || 2.0 * double.Parse(this.tbR.Text) < num3)
					{
						System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_InvalidInput);
						return;
					}
					double num = double.Parse(this.tbR.Text);
					double num2 = 1.0 / num;
					this.K1 = num2.ToString();
					this.K2 = this.K1;
				}
				// Setting DialogResult ends the modal loop; each early return and the catch leave
				// it unset, so the dialog stays open for correction.
				base.DialogResult = DialogResult.OK;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_InvalidInput);
			}
		}
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
			base.DialogResult = DialogResult.Cancel;
		}
		private void btPt_Click(object sender, System.EventArgs e)
		{
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				this.tbPtName.Text = frmPointFromList.Instance.ReturnPt.PointName;
				// Coordinates picked from the list are formatted to three decimals, so X and Y
				// hold the rounded text.
				this.X = ((this.tbQDB.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("0.000")));
				this.Y = ((this.tbQDL.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("0.000")));
			}
		}
		private void btnEndPt_Click(object sender, System.EventArgs e)
		{
			if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
			{
				this.tbEndPt.Text = frmPointFromList.Instance.ReturnPt.PointName;
				this.Xend = ((this.tbZDB.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("0.000")));
				this.Yend = ((this.tbZDL.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("0.000")));
			}
		}
		protected override void RegistAccelerator()
		{
			// Keyboard shortcuts exist only for the start-point picker, OK and cancel; the
			// end-point picker has none.
			base.AddKey(this.btPt, Keys.L, new System.EventHandler(this.btPt_Click), Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_StartPoint);
			base.AddKey(this.btOK, Keys.Return, new System.EventHandler(this.buttonOK_Click));
			base.AddKey(this.btCancel, Keys.Escape, new System.EventHandler(this.btCancel_Click));
		}
		private void rb2Point_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons share this handler, so it runs on either change; the end-point
			// inputs follow rb2Point and the azimuth and length inputs follow rbPtnAzi.
			this.tbZDB.Enabled = (this.tbZDL.Enabled = (this.btnEndPt.Enabled = this.rb2Point.Checked));
			this.tbAzi.Enabled = (this.textBoxLS.Enabled = this.rbPtnAzi.Checked);
			this.is2Pt = this.rb2Point.Checked;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// rbPtnAzi starts checked, so the dialog opens in point-and-azimuth mode unless Initialize
		/// checks rb2Point.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ElviTor.frmSectionCurveEditor));
			this.label10 = new System.Windows.Forms.Label();
			this.lbAzi = new System.Windows.Forms.Label();
			this.btPt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxDirection = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tbAzi = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbR = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbL0 = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.textBoxLS = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.btnEndPt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.tbEndPt = new System.Windows.Forms.TextBox();
			this.rbPtnAzi = new System.Windows.Forms.RadioButton();
			this.rb2Point = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.tbQDB = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tbQDL = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbZDB = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.tbZDL = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tbPtName = new QUADATIA.UI.Controls.QUADATIATextBox();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.label10, "Label10");
			this.label10.Name = "label10";
			componentResourceManager.ApplyResources(this.lbAzi, "lbAzi");
			this.lbAzi.Name = "lbAzi";
			this.btPt.AsSwitch = false;
			this.btPt.BackColor = System.Drawing.Color.White;
			this.btPt.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btPt.ButtonBackground");
			this.btPt.ButtonBorder = true;
			this.btPt.ButtonBorderColor = System.Drawing.Color.Black;
			this.btPt.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btPt.ButtonBorderWidth = 1;
			this.btPt.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btPt.ButtonTransparanceBackground = false;
			this.btPt.Checked = false;
			this.btPt.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btPt.FlatApperance = false;
			componentResourceManager.ApplyResources(this.btPt, "btPt");
			this.btPt.Name = "btPt";
			this.btPt.Click += new System.EventHandler(this.btPt_Click);
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.comboBoxDirection.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("comboBoxDirection.Items"),
				componentResourceManager.GetString("comboBoxDirection.Items1")
			});
			componentResourceManager.ApplyResources(this.comboBoxDirection, "comboBoxDirection");
			this.comboBoxDirection.Name = "comboBoxDirection";
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.tbAzi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbAzi.CaptionText = "";
			this.tbAzi.data = 0.0;
			componentResourceManager.ApplyResources(this.tbAzi, "tbAzi");
			this.tbAzi.InputType = QUADATIA.UI.InputType.Azimuth;
			this.tbAzi.Max = 1.7976931348623157E+308;
			this.tbAzi.Min = -2147483648.0;
			this.tbAzi.Name = "tbAzi";
			this.tbAzi.Sign = true;
			this.tbAzi.Tag = "0d";
			this.tbR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbR.CaptionText = "";
			this.tbR.data = 0.0;
			componentResourceManager.ApplyResources(this.tbR, "tbR");
			this.tbR.InputType = QUADATIA.UI.InputType.Double;
			this.tbR.Max = 1.7976931348623157E+308;
			this.tbR.Min = -2147483648.0;
			this.tbR.Name = "tbR";
			this.tbR.Sign = true;
			this.tbR.Tag = "0";
			this.tbL0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbL0.CaptionText = "";
			this.tbL0.data = 0.0;
			componentResourceManager.ApplyResources(this.tbL0, "tbL0");
			this.tbL0.InputType = QUADATIA.UI.InputType.Double;
			this.tbL0.Max = 1.7976931348623157E+308;
			this.tbL0.Min = -2147483648.0;
			this.tbL0.Name = "tbL0";
			this.tbL0.Sign = true;
			this.tbL0.Tag = "0";
			this.textBoxLS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxLS.CaptionText = "";
			this.textBoxLS.data = 0.0;
			componentResourceManager.ApplyResources(this.textBoxLS, "textBoxLS");
			this.textBoxLS.InputType = QUADATIA.UI.InputType.Double;
			this.textBoxLS.Max = 1.7976931348623157E+308;
			this.textBoxLS.Min = -2147483648.0;
			this.textBoxLS.Name = "textBoxLS";
			this.textBoxLS.Sign = true;
			this.textBoxLS.Tag = "0";
			this.btCancel.AsSwitch = false;
			this.btCancel.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btCancel.ButtonBackground");
			this.btCancel.ButtonBorder = true;
			this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
			this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btCancel.ButtonBorderWidth = 1;
			this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btCancel.ButtonTransparanceBackground = true;
			this.btCancel.Checked = false;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btCancel.FlatApperance = false;
			componentResourceManager.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.ForeColor = System.Drawing.Color.White;
			this.btCancel.Name = "btCancel";
			this.btCancel.Tag = "16";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			this.btOK.AsSwitch = false;
			this.btOK.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btOK.ButtonBackground");
			this.btOK.ButtonBorder = true;
			this.btOK.ButtonBorderColor = System.Drawing.Color.White;
			this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btOK.ButtonBorderWidth = 1;
			this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btOK.ButtonTransparanceBackground = true;
			this.btOK.Checked = false;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btOK.FlatApperance = false;
			componentResourceManager.ApplyResources(this.btOK, "btOK");
			this.btOK.ForeColor = System.Drawing.Color.White;
			this.btOK.Name = "btOK";
			this.btOK.Tag = "17";
			this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.btnEndPt.AsSwitch = false;
			this.btnEndPt.BackColor = System.Drawing.Color.White;
			this.btnEndPt.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btnEndPt.ButtonBackground");
			this.btnEndPt.ButtonBorder = true;
			this.btnEndPt.ButtonBorderColor = System.Drawing.Color.Black;
			this.btnEndPt.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btnEndPt.ButtonBorderWidth = 1;
			this.btnEndPt.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btnEndPt.ButtonTransparanceBackground = false;
			this.btnEndPt.Checked = false;
			this.btnEndPt.DialogResult = System.Windows.Forms.DialogResult.None;
			componentResourceManager.ApplyResources(this.btnEndPt, "btnEndPt");
			this.btnEndPt.FlatApperance = false;
			this.btnEndPt.Name = "btnEndPt";
			this.btnEndPt.Click += new System.EventHandler(this.btnEndPt_Click);
			componentResourceManager.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			componentResourceManager.ApplyResources(this.tbEndPt, "tbEndPt");
			this.tbEndPt.Name = "tbEndPt";
			this.rbPtnAzi.Checked = true;
			componentResourceManager.ApplyResources(this.rbPtnAzi, "rbPtnAzi");
			this.rbPtnAzi.Name = "rbPtnAzi";
			this.rbPtnAzi.CheckedChanged += new System.EventHandler(this.rb2Point_CheckedChanged);
			componentResourceManager.ApplyResources(this.rb2Point, "rb2Point");
			this.rb2Point.Name = "rb2Point";
			this.rb2Point.TabStop = false;
			this.rb2Point.CheckedChanged += new System.EventHandler(this.rb2Point_CheckedChanged);
			componentResourceManager.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.tbQDB.CaptionText = null;
			this.tbQDB.data = 0.0;
			componentResourceManager.ApplyResources(this.tbQDB, "tbQDB");
			this.tbQDB.InputType = QUADATIA.UI.InputType.Double;
			this.tbQDB.Max = 1.7976931348623157E+308;
			this.tbQDB.Min = -2147483648.0;
			this.tbQDB.Name = "tbQDB";
			this.tbQDB.Sign = true;
			this.tbQDB.Tag = "0";
			componentResourceManager.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.tbQDL.CaptionText = null;
			this.tbQDL.data = 0.0;
			componentResourceManager.ApplyResources(this.tbQDL, "tbQDL");
			this.tbQDL.InputType = QUADATIA.UI.InputType.Double;
			this.tbQDL.Max = 1.7976931348623157E+308;
			this.tbQDL.Min = -2147483648.0;
			this.tbQDL.Name = "tbQDL";
			this.tbQDL.Sign = true;
			this.tbQDL.Tag = "0";
			this.tbZDB.CaptionText = null;
			this.tbZDB.data = 0.0;
			componentResourceManager.ApplyResources(this.tbZDB, "tbZDB");
			this.tbZDB.InputType = QUADATIA.UI.InputType.Double;
			this.tbZDB.Max = 1.7976931348623157E+308;
			this.tbZDB.Min = -2147483648.0;
			this.tbZDB.Name = "tbZDB";
			this.tbZDB.Sign = true;
			this.tbZDB.Tag = "0";
			this.tbZDL.CaptionText = null;
			this.tbZDL.data = 0.0;
			componentResourceManager.ApplyResources(this.tbZDL, "tbZDL");
			this.tbZDL.InputType = QUADATIA.UI.InputType.Double;
			this.tbZDL.Max = 1.7976931348623157E+308;
			this.tbZDL.Min = -2147483648.0;
			this.tbZDL.Name = "tbZDL";
			this.tbZDL.Sign = true;
			this.tbZDL.Tag = "0";
			componentResourceManager.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			componentResourceManager.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			this.tbPtName.CaptionText = null;
			this.tbPtName.data = 0.0;
			componentResourceManager.ApplyResources(this.tbPtName, "tbPtName");
			this.tbPtName.InputType = QUADATIA.UI.InputType.String;
			this.tbPtName.Max = 0.0;
			this.tbPtName.Min = 0.0;
			this.tbPtName.Name = "tbPtName";
			this.tbPtName.Sign = true;
			this.tbPtName.Tag = "";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.tbZDB);
			base.Controls.Add(this.tbZDL);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.label12);
			base.Controls.Add(this.tbQDL);
			base.Controls.Add(this.tbPtName);
			base.Controls.Add(this.tbQDB);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.rbPtnAzi);
			base.Controls.Add(this.rb2Point);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btOK);
			base.Controls.Add(this.tbEndPt);
			base.Controls.Add(this.textBoxLS);
			base.Controls.Add(this.tbL0);
			base.Controls.Add(this.tbR);
			base.Controls.Add(this.tbAzi);
			base.Controls.Add(this.comboBoxDirection);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.lbAzi);
			base.Controls.Add(this.btnEndPt);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.btPt);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.Name = "frmSectionCurveEditor";
			base.ResumeLayout(false);
		}
	}
}
