/*
 * Lets the user define a staking section line either by two points or by one start point plus an
 * azimuth and a length, and saves the result into Document.SurveySet. A single reused instance is
 * shown through ShowDialog; Initialize refills the fields from SurveySet each time it opens. Point
 * coordinates come from typed input, the point list dialog, or the current GPS position reduced by
 * the antenna height. On OK the chosen mode's values are checked for emptiness, copied into the
 * public fields for the caller to read, and written back into SurveySet together with the mode
 * flag.
 */
using CoordinateGeometry;
using ElviTor.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmSectionLineEditor : FormEx
    {
        /// <summary>
        /// Created lazily by Instance; because KeepWhenClosing is set, closing hides the form and
        /// the same object, including its public fields, is reused on the next opening.
        /// </summary>
        private static frmSectionLineEditor s_Instance;

        /// <summary>
        /// Start point x, set from SurveySet in Initialize and from tbQDB when OK is accepted.
        /// </summary>
        public double X;

        public double Y;

        /// <summary>
        /// End point coordinates; only the two-point path assigns them, so in azimuth mode they
        /// keep whatever an earlier opening left.
        /// </summary>
        public double X2;

        public double Y2;

        /// <summary>
        /// Set on OK to the raw text of textBoxL0, without numeric conversion here.
        /// </summary>
        public string S;

        /// <summary>
        /// Set on OK to the azimuth as text: computed from the two points, or taken from tbAzi.data
        /// in azimuth mode.
        /// </summary>
        public string A;

        /// <summary>
        /// Both this and K2 are set to "0" on every accepted OK, whichever mode is active.
        /// </summary>
        public string K1;

        public string K2;

        /// <summary>
        /// Set on OK to the computed point-to-point distance in two-point mode, or to the raw
        /// tbLength text in azimuth mode.
        /// </summary>
        public string LS;

        private IContainer components;

        private QUADATIAButton btnGPS_ZD;

        private QUADATIAButton buttonGPS_QD;

        private Label label2;

        private QUADATIATextBox tbQDB;

        private Label label5;

        private QUADATIATextBox tbQDL;

        private QUADATIATextBox tbLength;

        private Label lbLength;

        private Label label4;

        private Label label6;

        private QUADATIAButton btCancel;

        private QUADATIAButton btOK;

        private QUADATIATextBox tbPt1Name;

        private QUADATIATextBox tbAzi;

        private QUADATIATextBox tbPt2Name;

        private QUADATIATextBox textBoxL0;

        private Label lbPt2;

        private Label label1;

        private Label lbAzi;

        private RadioButton rbPtnAzi;

        private QUADATIAButton btPt2;

        private RadioButton rb2Point;

        private Label label10;

        private QUADATIAButton btPt1;

        private Label label9;

        private QUADATIATextBox tbZDB;

        private Label label7;

        private QUADATIATextBox tbZDL;

        /// <summary>
        /// Reassigned to this same value on every accepted OK, so neither mode ever changes it.
        /// </summary>
        public string Direct = "正";

        public static frmSectionLineEditor Instance
        {
            get
            {
                bool flag = frmSectionLineEditor.s_Instance == null;
                if (flag)
                {
                    frmSectionLineEditor.s_Instance = new frmSectionLineEditor();
                }
                return frmSectionLineEditor.s_Instance;
            }
        }

        /// <summary>
        /// Stores the caller in Boss before showing the form modally; the result is OK only when
        /// buttonOK_Click accepts the input.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            base.Boss = boss;
            return base.ShowDialog();
        }

        private frmSectionLineEditor()
        {
            this.InitializeComponent();
            base.KeepWhenClosing = true;
        }

        /// <summary>
        /// Picks the layout from the stored section. With a stake line whose first section has KA
        /// and KB both zero, the stored mode decides whether both points or point one plus azimuth
        /// and length are shown. For example, KA = 0 and KB = 2 makes the check false, so only the
        /// L0 box is filled from RoadStakePtSamplingStation and the other boxes keep their earlier
        /// values. Without sections, or without any stake line, the two-point layout is used; only
        /// the no-stake-line case also zeroes the coordinates.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            if (Document.SurveySet.IsStakeLineDefined)
            {
                if (Document.SurveySet.StakingSection.Sections != null)
                {
                    // True only when KA is exactly 0.0 and KB equals it, so both must be zero.
                    bool flag = Document.SurveySet.StakingSection.Sections[0].KA == 0.0 && Document.SurveySet.StakingSection.Sections[0].KA == Document.SurveySet.StakingSection.Sections[0].KB;
                    if (flag)
                    {
                        bool stakingSection_Is2Pt = Document.SurveySet.StakingSection_Is2Pt;
                        if (stakingSection_Is2Pt)
                        {
                            this.tbAzi.data = Document.SurveySet.StakingSection.Sections[0].aA;
                            this.textBoxL0.Text = Document.SurveySet.StakingSection.Sections[0].L0.ToString();
                            this.tbLength.Text = Document.SurveySet.StakingSection.Sections[0].Length.ToString();
                            this.tbPt1Name.Text = Document.SurveySet.StakingSection_Pt1Name;
                            this.X = (this.tbQDB.data = Document.SurveySet.StakingSection_Pt1X);
                            this.Y = (this.tbQDL.data = Document.SurveySet.StakingSection_Pt1Y);
                            this.tbPt2Name.Text = Document.SurveySet.StakingSection_Pt2Name;
                            this.X2 = (this.tbZDB.data = Document.SurveySet.StakingSection_Pt2X);
                            this.Y2 = (this.tbZDL.data = Document.SurveySet.StakingSection_Pt2Y);
                            // Checking a radio button raises rb2Point_CheckedChanged, which
                            // applies the same enable and visibility settings set explicitly
                            // below.
                            this.rb2Point.Checked = true;
                            this.lbLength.Visible = false;
                            this.tbLength.Visible = false;
                            this.lbAzi.Enabled = false;
                            this.tbAzi.Enabled = false;
                            this.btPt2.Enabled = true;
                            this.btnGPS_ZD.Enabled = true;
                            this.tbPt2Name.Enabled = true;
                            this.tbZDB.Enabled = (this.tbZDL.Enabled = true);
                        }
                        else
                        {
                            this.tbAzi.data = Document.SurveySet.StakingSection.Sections[0].aA;
                            this.textBoxL0.Text = Document.SurveySet.StakingSection.Sections[0].L0.ToString();
                            this.tbLength.Text = Document.SurveySet.StakingSection.Sections[0].Length.ToString();
                            this.tbPt1Name.Text = Document.SurveySet.StakingSection_Pt1Name;
                            this.X = (this.tbQDB.data = Document.SurveySet.StakingSection_Pt1X);
                            this.Y = (this.tbQDL.data = Document.SurveySet.StakingSection_Pt1Y);
                            this.rbPtnAzi.Checked = true;
                            this.lbLength.Visible = true;
                            this.tbLength.Visible = true;
                            this.lbAzi.Enabled = true;
                            this.tbAzi.Enabled = true;
                            this.btPt2.Enabled = false;
                            this.btnGPS_ZD.Enabled = false;
                            this.tbPt2Name.Enabled = false;
                            this.tbZDB.Enabled = (this.tbZDL.Enabled = false);
                        }
                    }
                    else
                    {
                        this.textBoxL0.Text = Document.SurveySet.RoadStakePtSamplingStation.ToString();
                    }
                }
                else
                {
                    this.lbLength.Visible = false;
                    this.tbLength.Visible = false;
                    this.lbAzi.Enabled = false;
                    this.tbAzi.Enabled = false;
                    this.btPt2.Enabled = true;
                    this.btnGPS_ZD.Enabled = true;
                    this.tbPt2Name.Enabled = true;
                    this.tbZDB.Enabled = (this.tbZDL.Enabled = true);
                    this.textBoxL0.Text = "";
                    this.rb2Point.Checked = true;
                }
            }
            else
            {
                this.tbAzi.data = 0.0;
                this.textBoxL0.Text = "0";
                this.tbLength.Text = "";
                this.tbQDB.data = 0.0;
                this.tbQDL.data = 0.0;
                this.tbZDB.data = 0.0;
                this.tbZDL.data = 0.0;
                this.lbLength.Visible = false;
                this.tbLength.Visible = false;
                this.lbAzi.Enabled = false;
                this.tbAzi.Enabled = false;
                this.btPt2.Enabled = true;
                this.btnGPS_ZD.Enabled = true;
                this.tbPt2Name.Enabled = true;
                this.tbZDB.Enabled = (this.tbZDL.Enabled = true);
                this.rb2Point.Checked = true;
            }
            // Runs on every branch so the coordinate captions follow the current IsShowXYH
            // setting.
            this.InitiaNEZ();
        }

        /// <summary>
        /// Validates and saves. A failed emptiness check returns without setting DialogResult, so
        /// the modal dialog stays open for correction. Setting DialogResult to OK at the end closes
        /// the modal form. Any exception while reading or storing the values is shown as invalid
        /// input, and the dialog again stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                bool @checked = this.rb2Point.Checked;
                if (@checked)
                {
                    // Checks only that the two point names and the start value are not empty; the
                    // coordinates themselves are not checked here.
                    bool flag = this.tbPt1Name.Text.Length == 0 || this.tbPt2Name.Text.Length == 0 || this.textBoxL0.Text.Length == 0;
                    if (flag)
                    {
                        MessageBox.Show(Resources.Msg_InvalidInput);
                        return;
                    }
                    this.X = this.tbQDB.data;
                    this.Y = this.tbQDL.data;
                    this.X2 = this.tbZDB.data;
                    this.Y2 = this.tbZDL.data;
                    this.K1 = "0";
                    this.K2 = "0";
                    this.S = this.textBoxL0.Text;
                    // Length and azimuth are derived from the two points rather than typed, which
                    // is why the length box is hidden in this mode.
                    this.LS = Geometry.Distance(this.X, this.Y, this.X2, this.Y2).ToString();
                    this.Direct = "正";
                    double azimuth = Geometry.GetAzimuth(this.X, this.Y, this.X2, this.Y2);
                    this.A = azimuth.ToString();
                    Document.SurveySet.StakingSection_Pt1Name = this.tbPt1Name.Text;
                    Document.SurveySet.StakingSection_Pt1X = this.X;
                    Document.SurveySet.StakingSection_Pt1Y = this.Y;
                    Document.SurveySet.StakingSection_Pt2Name = this.tbPt2Name.Text;
                    Document.SurveySet.StakingSection_Pt2X = this.X2;
                    Document.SurveySet.StakingSection_Pt2Y = this.Y2;
                    // Saving the mode flag lets the next Initialize restore the two-point layout.
                    Document.SurveySet.StakingSection_Is2Pt = true;
                }
                else
                {
                    // In azimuth mode the length and azimuth boxes must be filled, while the
                    // second point is ignored.
                    bool flag2 = this.tbPt1Name.Text.Length == 0 || this.tbAzi.Text.Length == 0 || this.tbLength.Text.Length == 0 || this.textBoxL0.Text.Length == 0;
                    if (flag2)
                    {
                        MessageBox.Show(Resources.Msg_InvalidInput);
                        return;
                    }
                    this.X = this.tbQDB.data;
                    this.Y = this.tbQDL.data;
                    this.K1 = "0";
                    this.K2 = "0";
                    this.S = this.textBoxL0.Text;
                    this.LS = this.tbLength.Text;
                    this.A = this.tbAzi.data.ToString();
                    this.Direct = "正";
                    Document.SurveySet.StakingSection_Pt1Name = this.tbPt1Name.Text;
                    Document.SurveySet.StakingSection_Pt1X = this.X;
                    Document.SurveySet.StakingSection_Pt1Y = this.Y;
                    // Only point one is saved, so the stored point-two name and coordinates from
                    // an earlier two-point save are left unchanged.
                    Document.SurveySet.StakingSection_Is2Pt = false;
                }
                base.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
            }
        }

        /// <summary>
        /// Sets Cancel after Close so the caller of ShowDialog receives Cancel.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            base.Close();
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Fills the start point from the live GPS fix, and works in demo mode too. The antenna
        /// height is subtracted from the WGS84 height before conversion to plane coordinates. For
        /// example, H = 50.000 and AntH = 1.800 pass 48.200 to BLH2XYh. The results are written as
        /// text with three decimals, so 1234.56789 becomes "1234.568".
        /// </summary>
        private void buttonGPS_QD_Click(object sender, EventArgs e)
        {
            bool flag = Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
            if (flag)
            {
                BLH blh = Document.GpsMsg.Position.Data.Blh84;
                // The position is read into a local copy before this subtraction; whether that
                // copy shares storage with GpsMsg depends on the BLH type.
                blh.H -= Document.EnvironmentSet.AntCurrent.AntH;
                XYH xYH = default(XYH);
                Document.BLH2XYh(blh, ref xYH);
                this.tbQDB.Text = xYH.x.ToString("#0.000");
                this.tbQDL.Text = xYH.y.ToString("#0.000");
            }
            else
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
            }
        }

        /// <summary>
        /// Same conversion as buttonGPS_QD_Click, but it fills the end point boxes; it is disabled
        /// in azimuth mode.
        /// </summary>
        private void btnGPS_ZD_Click(object sender, EventArgs e)
        {
            bool flag = Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
            if (flag)
            {
                BLH blh = Document.GpsMsg.Position.Data.Blh84;
                blh.H -= Document.EnvironmentSet.AntCurrent.AntH;
                XYH xYH = default(XYH);
                Document.BLH2XYh(blh, ref xYH);
                this.tbZDB.Text = xYH.x.ToString("#0.000");
                this.tbZDL.Text = xYH.y.ToString("#0.000");
            }
            else
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
            }
        }

        /// <summary>
        /// Uses the shared point list dialog and reads ReturnPt only after it returns OK, filling
        /// the start point name and coordinates.
        /// </summary>
        private void btPt1_Click(object sender, EventArgs e)
        {
            bool flag = frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK;
            if (flag)
            {
                this.tbPt1Name.Text = frmPointFromList.Instance.ReturnPt.PointName;
                this.tbQDB.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("#0.000");
                this.tbQDL.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("#0.000");
            }
        }

        private void btPt2_Click(object sender, EventArgs e)
        {
            // The handler is also registered through AddKey, so this check, and not only the
            // disabled button, is what blocks picking an end point in azimuth mode.
            bool enabled = this.btPt2.Enabled;
            if (enabled)
            {
                bool flag = frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK;
                if (flag)
                {
                    this.tbPt2Name.Text = frmPointFromList.Instance.ReturnPt.PointName;
                    this.tbZDB.Text = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("#0.000");
                    this.tbZDL.Text = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("#0.000");
                }
            }
        }

        /// <summary>
        /// Switches layouts: two-point mode hides the length and disables the azimuth, while
        /// azimuth mode does the reverse and disables every end point input. rbPtnAzi has no
        /// handler of its own, so checking it is handled here when rb2Point becomes unchecked.
        /// </summary>
        private void rb2Point_CheckedChanged(object sender, EventArgs e)
        {
            bool @checked = this.rb2Point.Checked;
            if (@checked)
            {
                this.lbLength.Visible = false;
                this.tbLength.Visible = false;
                this.lbAzi.Enabled = false;
                this.tbAzi.Enabled = false;
                this.btPt2.Enabled = true;
                this.btnGPS_ZD.Enabled = true;
                this.tbPt2Name.Enabled = true;
                this.tbZDB.Enabled = (this.tbZDL.Enabled = true);
            }
            else
            {
                this.lbLength.Visible = true;
                this.tbLength.Visible = true;
                this.lbAzi.Enabled = true;
                this.tbAzi.Enabled = true;
                this.btPt2.Enabled = false;
                this.btnGPS_ZD.Enabled = false;
                this.tbPt2Name.Enabled = false;
                this.tbZDB.Enabled = (this.tbZDL.Enabled = false);
            }
        }

        /// <summary>
        /// Maps keys to the same click handlers; the start and end GPS buttons share G and are told
        /// apart by Shift. Enter runs the full OK validation and Escape cancels.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(this.btPt1, Keys.S, new EventHandler(this.btPt1_Click), Resources.TxtDescription_Lib + Resources.TxtDescription_StartPoint);
            base.AddKey(this.btPt2, Keys.E, new EventHandler(this.btPt2_Click), Resources.TxtDescription_EndPoint);
            base.AddKey(this.buttonGPS_QD, Keys.G, new EventHandler(this.buttonGPS_QD_Click), Resources.TxtDescription_GPS + Resources.TxtDescription_Src);
            base.AddKey(this.btnGPS_ZD, Keys.G | Keys.Shift, new EventHandler(this.btnGPS_ZD_Click), Resources.TxtDescription_GPS + Resources.TxtDescription_EndPoint);
            base.AddKey(this.btOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            base.AddKey(this.btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
        }

        /// <summary>
        /// label2/label5 caption the start point boxes and label9/label7 the end point boxes; both
        /// pairs take the same text from IsShowXYH.
        /// </summary>
        private void InitiaNEZ()
        {
            this.label2.Text = (this.label9.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH));
            this.label5.Text = (this.label7.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH));
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies localized resources. rb2Point starts checked, so the
        /// form opens in two-point mode until Initialize changes it. The text boxes are given
        /// numeric, DMS or text input types with their limits.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSectionLineEditor));
            this.btnGPS_ZD = new QUADATIAButton(this.components);
            this.buttonGPS_QD = new QUADATIAButton(this.components);
            this.label2 = new Label();
            this.tbQDB = new QUADATIATextBox();
            this.label5 = new Label();
            this.tbQDL = new QUADATIATextBox();
            this.tbLength = new QUADATIATextBox();
            this.lbLength = new Label();
            this.label4 = new Label();
            this.label6 = new Label();
            this.btCancel = new QUADATIAButton(this.components);
            this.btOK = new QUADATIAButton(this.components);
            this.tbPt1Name = new QUADATIATextBox();
            this.tbAzi = new QUADATIATextBox();
            this.tbPt2Name = new QUADATIATextBox();
            this.textBoxL0 = new QUADATIATextBox();
            this.lbPt2 = new Label();
            this.label1 = new Label();
            this.lbAzi = new Label();
            this.rbPtnAzi = new RadioButton();
            this.btPt2 = new QUADATIAButton(this.components);
            this.rb2Point = new RadioButton();
            this.label10 = new Label();
            this.btPt1 = new QUADATIAButton(this.components);
            this.label9 = new Label();
            this.tbZDB = new QUADATIATextBox();
            this.label7 = new Label();
            this.tbZDL = new QUADATIATextBox();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.btnGPS_ZD, "btnGPS_ZD");
            this.btnGPS_ZD.AsSwitch = false;
            this.btnGPS_ZD.ButtonBackground = (Image)componentResourceManager.GetObject("btnGPS_ZD.ButtonBackground");
            this.btnGPS_ZD.ButtonBorder = true;
            this.btnGPS_ZD.ButtonBorderColor = Color.Gray;
            this.btnGPS_ZD.ButtonBorderPressedColor = Color.Black;
            this.btnGPS_ZD.ButtonBorderWidth = 1;
            this.btnGPS_ZD.ButtonPressedColor = Color.LightBlue;
            this.btnGPS_ZD.ButtonTransparanceBackground = false;
            this.btnGPS_ZD.Checked = false;
            this.btnGPS_ZD.DialogResult = DialogResult.None;
            this.btnGPS_ZD.FlatApperance = false;
            this.btnGPS_ZD.Name = "btnGPS_ZD";
            this.btnGPS_ZD.Click += new EventHandler(this.btnGPS_ZD_Click);
            componentResourceManager.ApplyResources(this.buttonGPS_QD, "buttonGPS_QD");
            this.buttonGPS_QD.AsSwitch = false;
            this.buttonGPS_QD.ButtonBackground = (Image)componentResourceManager.GetObject("buttonGPS_QD.ButtonBackground");
            this.buttonGPS_QD.ButtonBorder = true;
            this.buttonGPS_QD.ButtonBorderColor = Color.Gray;
            this.buttonGPS_QD.ButtonBorderPressedColor = Color.Black;
            this.buttonGPS_QD.ButtonBorderWidth = 1;
            this.buttonGPS_QD.ButtonPressedColor = Color.LightBlue;
            this.buttonGPS_QD.ButtonTransparanceBackground = false;
            this.buttonGPS_QD.Checked = false;
            this.buttonGPS_QD.DialogResult = DialogResult.None;
            this.buttonGPS_QD.FlatApperance = false;
            this.buttonGPS_QD.Name = "buttonGPS_QD";
            this.buttonGPS_QD.Click += new EventHandler(this.buttonGPS_QD_Click);
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            componentResourceManager.ApplyResources(this.tbQDB, "tbQDB");
            this.tbQDB.CaptionText = null;
            this.tbQDB.data = 0.0;
            this.tbQDB.InputType = InputType.Numeric;
            this.tbQDB.Max = 1.7976931348623157E+308;
            this.tbQDB.Min = -2147483648.0;
            this.tbQDB.Name = "tbQDB";
            this.tbQDB.Sign = true;
            this.tbQDB.Tag = "工作坐标(X/N)";
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            componentResourceManager.ApplyResources(this.tbQDL, "tbQDL");
            this.tbQDL.CaptionText = null;
            this.tbQDL.data = 0.0;
            this.tbQDL.InputType = InputType.Numeric;
            this.tbQDL.Max = 1.7976931348623157E+308;
            this.tbQDL.Min = -2147483648.0;
            this.tbQDL.Name = "tbQDL";
            this.tbQDL.Sign = true;
            this.tbQDL.Tag = "平面距离(Y/E)";
            componentResourceManager.ApplyResources(this.tbLength, "tbLength");
            this.tbLength.CaptionText = "";
            this.tbLength.data = 0.0;
            this.tbLength.InputType = InputType.Numeric;
            this.tbLength.Max = 1.7976931348623157E+308;
            this.tbLength.Min = -2147483648.0;
            this.tbLength.Name = "tbLength";
            this.tbLength.Sign = true;
            this.tbLength.Tag = "设计长度";
            componentResourceManager.ApplyResources(this.lbLength, "lbLength");
            this.lbLength.Name = "lbLength";
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            componentResourceManager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            componentResourceManager.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = (Image)componentResourceManager.GetObject("btCancel.ButtonBackground");
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = Color.White;
            this.btCancel.ButtonBorderPressedColor = Color.Black;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "退    出";
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            componentResourceManager.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = (Image)componentResourceManager.GetObject("btOK.ButtonBackground");
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = Color.White;
            this.btOK.ButtonBorderPressedColor = Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "确    定";
            this.btOK.Click += new EventHandler(this.buttonOK_Click);
            componentResourceManager.ApplyResources(this.tbPt1Name, "tbPt1Name");
            this.tbPt1Name.CaptionText = "";
            this.tbPt1Name.data = 0.0;
            this.tbPt1Name.InputType = InputType.Text;
            this.tbPt1Name.Max = 0.0;
            this.tbPt1Name.Min = 0.0;
            this.tbPt1Name.Name = "tbPt1Name";
            this.tbPt1Name.Sign = true;
            this.tbPt1Name.Tag = "起点点名";
            componentResourceManager.ApplyResources(this.tbAzi, "tbAzi");
            this.tbAzi.CaptionText = "";
            this.tbAzi.data = 0.0;
            this.tbAzi.InputType = InputType.DMS;
            this.tbAzi.Max = 1.7976931348623157E+308;
            this.tbAzi.Min = -2147483648.0;
            this.tbAzi.Name = "tbAzi";
            this.tbAzi.Sign = true;
            this.tbAzi.Tag = "设计方位角";
            componentResourceManager.ApplyResources(this.tbPt2Name, "tbPt2Name");
            this.tbPt2Name.CaptionText = "";
            this.tbPt2Name.data = 0.0;
            this.tbPt2Name.InputType = InputType.Text;
            this.tbPt2Name.Max = 0.0;
            this.tbPt2Name.Min = 0.0;
            this.tbPt2Name.Name = "tbPt2Name";
            this.tbPt2Name.Sign = true;
            this.tbPt2Name.Tag = "终点点名";
            componentResourceManager.ApplyResources(this.textBoxL0, "textBoxL0");
            this.textBoxL0.CaptionText = "";
            this.textBoxL0.data = 0.0;
            this.textBoxL0.InputType = InputType.Numeric;
            this.textBoxL0.Max = 1.7976931348623157E+308;
            this.textBoxL0.Min = -2147483648.0;
            this.textBoxL0.Name = "textBoxL0";
            this.textBoxL0.Sign = true;
            this.textBoxL0.Tag = "起点里程";
            componentResourceManager.ApplyResources(this.lbPt2, "lbPt2");
            this.lbPt2.Name = "lbPt2";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources(this.lbAzi, "lbAzi");
            this.lbAzi.Name = "lbAzi";
            componentResourceManager.ApplyResources(this.rbPtnAzi, "rbPtnAzi");
            this.rbPtnAzi.Name = "rbPtnAzi";
            componentResourceManager.ApplyResources(this.btPt2, "btPt2");
            this.btPt2.AsSwitch = false;
            this.btPt2.BackColor = Color.White;
            this.btPt2.ButtonBackground = (Image)componentResourceManager.GetObject("btPt2.ButtonBackground");
            this.btPt2.ButtonBorder = true;
            this.btPt2.ButtonBorderColor = Color.Black;
            this.btPt2.ButtonBorderPressedColor = Color.Black;
            this.btPt2.ButtonBorderWidth = 1;
            this.btPt2.ButtonPressedColor = Color.LightBlue;
            this.btPt2.ButtonTransparanceBackground = false;
            this.btPt2.Checked = false;
            this.btPt2.DialogResult = DialogResult.None;
            this.btPt2.FlatApperance = false;
            this.btPt2.Name = "btPt2";
            this.btPt2.Click += new EventHandler(this.btPt2_Click);
            componentResourceManager.ApplyResources(this.rb2Point, "rb2Point");
            this.rb2Point.Checked = true;
            this.rb2Point.Name = "rb2Point";
            this.rb2Point.CheckedChanged += new EventHandler(this.rb2Point_CheckedChanged);
            componentResourceManager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            componentResourceManager.ApplyResources(this.btPt1, "btPt1");
            this.btPt1.AsSwitch = false;
            this.btPt1.BackColor = Color.White;
            this.btPt1.ButtonBackground = (Image)componentResourceManager.GetObject("btPt1.ButtonBackground");
            this.btPt1.ButtonBorder = true;
            this.btPt1.ButtonBorderColor = Color.Black;
            this.btPt1.ButtonBorderPressedColor = Color.Black;
            this.btPt1.ButtonBorderWidth = 1;
            this.btPt1.ButtonPressedColor = Color.LightBlue;
            this.btPt1.ButtonTransparanceBackground = false;
            this.btPt1.Checked = false;
            this.btPt1.DialogResult = DialogResult.None;
            this.btPt1.FlatApperance = false;
            this.btPt1.Name = "btPt1";
            this.btPt1.Click += new EventHandler(this.btPt1_Click);
            componentResourceManager.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            componentResourceManager.ApplyResources(this.tbZDB, "tbZDB");
            this.tbZDB.CaptionText = null;
            this.tbZDB.data = 0.0;
            this.tbZDB.InputType = InputType.Numeric;
            this.tbZDB.Max = 1.7976931348623157E+308;
            this.tbZDB.Min = -2147483648.0;
            this.tbZDB.Name = "tbZDB";
            this.tbZDB.Sign = true;
            this.tbZDB.Tag = "工作坐标X（N）";
            componentResourceManager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            componentResourceManager.ApplyResources(this.tbZDL, "tbZDL");
            this.tbZDL.CaptionText = null;
            this.tbZDL.data = 0.0;
            this.tbZDL.InputType = InputType.Numeric;
            this.tbZDL.Max = 1.7976931348623157E+308;
            this.tbZDL.Min = -2147483648.0;
            this.tbZDL.Name = "tbZDL";
            this.tbZDL.Sign = true;
            this.tbZDL.Tag = "工作坐标Y（E）";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            componentResourceManager.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.label9);
            base.Controls.Add(this.tbZDB);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.tbZDL);
            base.Controls.Add(this.btnGPS_ZD);
            base.Controls.Add(this.buttonGPS_QD);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tbQDB);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.tbQDL);
            base.Controls.Add(this.tbLength);
            base.Controls.Add(this.lbLength);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOK);
            base.Controls.Add(this.tbPt1Name);
            base.Controls.Add(this.tbAzi);
            base.Controls.Add(this.tbPt2Name);
            base.Controls.Add(this.textBoxL0);
            base.Controls.Add(this.lbPt2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lbAzi);
            base.Controls.Add(this.rbPtnAzi);
            base.Controls.Add(this.btPt2);
            base.Controls.Add(this.rb2Point);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.btPt1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.Name = "frmSectionLineEditor";
            base.ResumeLayout(false);
        }
    }
}
