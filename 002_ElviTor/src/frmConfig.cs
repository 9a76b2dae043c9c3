/*
 * A modal settings dialog that copies the survey options in Document.SurveySet into its
 * checkboxes, radio buttons and an angle box, and writes them back only when OK is pressed.
 * Initialize fills the controls from SurveySet, and btSave_Click reverses each assignment, then
 * saves the project and the environment config before returning OK. Cancel only sets the dialog
 * result, so nothing is written. Callers reach the single form through Instance, and the form can
 * open the tolerance and work-area dialogs. Keyboard shortcuts are bound to the same handlers as
 * the buttons.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using System.Drawing;
namespace ElviTor
{
    public class frmConfig : FormEx
    {
        System.ComponentModel.IContainer components;
        RadioButton rbBLH;
        RadioButton rbXYH;
        Label label1;
        Label label2;
        CheckBox cbPrintName;
        CheckBox cbSound;
        Label label4;
        CheckBox cbProjection;
        CheckBox cbAutoFocusCurrent;
        CheckBox cbPrintDescription;
        QUADATIAButton btCancel;
        QUADATIAButton btOK;
        CheckBox cbIsPrintStorePtLib;
        CheckBox cbIsPrintControlPtLib;
        CheckBox cbIsPrintStakePtLib;
        Label label5;
        CheckBox cbIsRobustAzimuth;
        CheckBox cbIsWalkingDirection;
        QUADATIAButton btTolerance;
        CheckBox cbKeepFocusCurrent;
        Label label3;
        Label label6;
        CheckBox cbIsDrawJDs;
        CheckBox cbIsAutoScale;
        CheckBox cbIsFixAzi;
        QUADATIATextBox tbFixAzi;
        ImageButton btnWorkArea;       
        Label label7;
        Panel panel1;
        RadioButton rbtnNorthEast;
        RadioButton rbtnLeftRight;
        Panel panel2;
        RadioButton rbtnPositiveSequence;
        RadioButton rbtnNegativeSequence;
        Label label8;
        CheckBox cbIsStakePnameOFstation;
        CheckBox cbIsStakeNearest;
        private Label label9;
        private CheckBox cbReStake;


        /// <summary>
        /// Holds the one form that Instance creates; because the constructor is private, Instance
        /// is the only way to get a frmConfig.
        /// </summary>
        static frmConfig s_Instance;
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs, so the check lets Dispose run
            // even if construction failed early.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.rbXYH = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPrintName = new System.Windows.Forms.CheckBox();
            this.cbSound = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbProjection = new System.Windows.Forms.CheckBox();
            this.cbAutoFocusCurrent = new System.Windows.Forms.CheckBox();
            this.cbPrintDescription = new System.Windows.Forms.CheckBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.cbIsPrintStorePtLib = new System.Windows.Forms.CheckBox();
            this.cbIsPrintControlPtLib = new System.Windows.Forms.CheckBox();
            this.cbIsPrintStakePtLib = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsRobustAzimuth = new System.Windows.Forms.CheckBox();
            this.cbIsWalkingDirection = new System.Windows.Forms.CheckBox();
            this.btTolerance = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.cbKeepFocusCurrent = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbIsDrawJDs = new System.Windows.Forms.CheckBox();
            this.cbIsAutoScale = new System.Windows.Forms.CheckBox();
            this.cbIsFixAzi = new System.Windows.Forms.CheckBox();
            this.tbFixAzi = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btnWorkArea = new QUADATIA.UI.Controls.ImageButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnNorthEast = new System.Windows.Forms.RadioButton();
            this.rbtnLeftRight = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtnPositiveSequence = new System.Windows.Forms.RadioButton();
            this.rbtnNegativeSequence = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cbIsStakePnameOFstation = new System.Windows.Forms.CheckBox();
            this.cbIsStakeNearest = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbReStake = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.TabStop = false;
            // 
            // rbXYH
            // 
            resources.ApplyResources(this.rbXYH, "rbXYH");
            this.rbXYH.Checked = true;
            this.rbXYH.Name = "rbXYH";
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
            // cbPrintName
            // 
            resources.ApplyResources(this.cbPrintName, "cbPrintName");
            this.cbPrintName.Name = "cbPrintName";
            // 
            // cbSound
            // 
            resources.ApplyResources(this.cbSound, "cbSound");
            this.cbSound.Name = "cbSound";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbProjection
            // 
            resources.ApplyResources(this.cbProjection, "cbProjection");
            this.cbProjection.Name = "cbProjection";
            // 
            // cbAutoFocusCurrent
            // 
            resources.ApplyResources(this.cbAutoFocusCurrent, "cbAutoFocusCurrent");
            this.cbAutoFocusCurrent.Name = "cbAutoFocusCurrent";
            // 
            // cbPrintDescription
            // 
            resources.ApplyResources(this.cbPrintDescription, "cbPrintDescription");
            this.cbPrintDescription.Name = "cbPrintDescription";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "OK";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // cbIsPrintStorePtLib
            // 
            resources.ApplyResources(this.cbIsPrintStorePtLib, "cbIsPrintStorePtLib");
            this.cbIsPrintStorePtLib.Name = "cbIsPrintStorePtLib";
            // 
            // cbIsPrintControlPtLib
            // 
            resources.ApplyResources(this.cbIsPrintControlPtLib, "cbIsPrintControlPtLib");
            this.cbIsPrintControlPtLib.Name = "cbIsPrintControlPtLib";
            // 
            // cbIsPrintStakePtLib
            // 
            resources.ApplyResources(this.cbIsPrintStakePtLib, "cbIsPrintStakePtLib");
            this.cbIsPrintStakePtLib.Name = "cbIsPrintStakePtLib";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbIsRobustAzimuth
            // 
            resources.ApplyResources(this.cbIsRobustAzimuth, "cbIsRobustAzimuth");
            this.cbIsRobustAzimuth.Name = "cbIsRobustAzimuth";
            // 
            // cbIsWalkingDirection
            // 
            resources.ApplyResources(this.cbIsWalkingDirection, "cbIsWalkingDirection");
            this.cbIsWalkingDirection.Name = "cbIsWalkingDirection";
            // 
            // btTolerance
            // 
            resources.ApplyResources(this.btTolerance, "btTolerance");
            this.btTolerance.AsSwitch = false;
            this.btTolerance.ButtonBackground = null;
            this.btTolerance.ButtonBorder = true;
            this.btTolerance.ButtonBorderColor = System.Drawing.Color.White;
            this.btTolerance.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btTolerance.ButtonBorderWidth = 1;
            this.btTolerance.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btTolerance.ButtonTransparanceBackground = true;
            this.btTolerance.Checked = false;
            this.btTolerance.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btTolerance.FlatApperance = false;
            this.btTolerance.ForeColor = System.Drawing.Color.Black;
            this.btTolerance.Name = "btTolerance";
            this.btTolerance.Click += new System.EventHandler(this.btTolerance_Click);
            // 
            // cbKeepFocusCurrent
            // 
            resources.ApplyResources(this.cbKeepFocusCurrent, "cbKeepFocusCurrent");
            this.cbKeepFocusCurrent.Name = "cbKeepFocusCurrent";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbIsDrawJDs
            // 
            resources.ApplyResources(this.cbIsDrawJDs, "cbIsDrawJDs");
            this.cbIsDrawJDs.Name = "cbIsDrawJDs";
            // 
            // cbIsAutoScale
            // 
            resources.ApplyResources(this.cbIsAutoScale, "cbIsAutoScale");
            this.cbIsAutoScale.Name = "cbIsAutoScale";
            // 
            // cbIsFixAzi
            // 
            resources.ApplyResources(this.cbIsFixAzi, "cbIsFixAzi");
            this.cbIsFixAzi.Name = "cbIsFixAzi";
            // 
            // tbFixAzi
            // 
            resources.ApplyResources(this.tbFixAzi, "tbFixAzi");
            this.tbFixAzi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbFixAzi.CaptionText = "";
            this.tbFixAzi.data = 0D;
            this.tbFixAzi.InputType = QUADATIA.UI.InputType.Angle;
            this.tbFixAzi.Max = 1.7976931348623157E+308D;
            this.tbFixAzi.Min = -2147483648D;
            this.tbFixAzi.Name = "tbFixAzi";
            this.tbFixAzi.Sign = true;
            this.tbFixAzi.Tag = "FixAzi";
            // 
            // btnWorkArea
            // 
            resources.ApplyResources(this.btnWorkArea, "btnWorkArea");
            this.btnWorkArea.BorderColor = System.Drawing.Color.Black;
            this.btnWorkArea.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single_Border;
            this.btnWorkArea.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.None_Ellipse;
            this.btnWorkArea.ChangeCheckWhenClick = true;
            this.btnWorkArea.Checked = false;
            this.btnWorkArea.DrawFocusLine = true;
            this.btnWorkArea.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnWorkArea.ImageDisabled = null;
            this.btnWorkArea.ImageEnabled = null;
            this.btnWorkArea.ImageSize = new System.Drawing.Size(0, 0);
            this.btnWorkArea.IsCheckButton = false;
            this.btnWorkArea.MoveText = true;
            this.btnWorkArea.Name = "btnWorkArea";
            this.btnWorkArea.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnWorkArea.Space = 2;
            this.btnWorkArea.TransparenceImage = false;
            this.btnWorkArea.Click += new System.EventHandler(this.btnWorkArea_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rbtnNorthEast);
            this.panel1.Controls.Add(this.rbtnLeftRight);
            this.panel1.Name = "panel1";
            // 
            // rbtnNorthEast
            // 
            resources.ApplyResources(this.rbtnNorthEast, "rbtnNorthEast");
            this.rbtnNorthEast.Name = "rbtnNorthEast";
            // 
            // rbtnLeftRight
            // 
            resources.ApplyResources(this.rbtnLeftRight, "rbtnLeftRight");
            this.rbtnLeftRight.Name = "rbtnLeftRight";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.rbtnPositiveSequence);
            this.panel2.Controls.Add(this.rbtnNegativeSequence);
            this.panel2.Name = "panel2";
            // 
            // rbtnPositiveSequence
            // 
            resources.ApplyResources(this.rbtnPositiveSequence, "rbtnPositiveSequence");
            this.rbtnPositiveSequence.Name = "rbtnPositiveSequence";
            // 
            // rbtnNegativeSequence
            // 
            resources.ApplyResources(this.rbtnNegativeSequence, "rbtnNegativeSequence");
            this.rbtnNegativeSequence.Name = "rbtnNegativeSequence";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbIsStakePnameOFstation
            // 
            resources.ApplyResources(this.cbIsStakePnameOFstation, "cbIsStakePnameOFstation");
            this.cbIsStakePnameOFstation.Name = "cbIsStakePnameOFstation";
            // 
            // cbIsStakeNearest
            // 
            resources.ApplyResources(this.cbIsStakeNearest, "cbIsStakeNearest");
            this.cbIsStakeNearest.Name = "cbIsStakeNearest";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbReStake
            // 
            resources.ApplyResources(this.cbReStake, "cbReStake");
            this.cbReStake.Name = "cbReStake";
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.cbReStake);
            this.Controls.Add(this.cbIsAutoScale);
            this.Controls.Add(this.cbIsStakeNearest);
            this.Controls.Add(this.cbIsStakePnameOFstation);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnWorkArea);
            this.Controls.Add(this.tbFixAzi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btTolerance);
            this.Controls.Add(this.cbIsFixAzi);
            this.Controls.Add(this.cbIsDrawJDs);
            this.Controls.Add(this.cbSound);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbIsRobustAzimuth);
            this.Controls.Add(this.cbIsWalkingDirection);
            this.Controls.Add(this.cbKeepFocusCurrent);
            this.Controls.Add(this.cbAutoFocusCurrent);
            this.Controls.Add(this.cbPrintDescription);
            this.Controls.Add(this.cbIsPrintStakePtLib);
            this.Controls.Add(this.cbIsPrintControlPtLib);
            this.Controls.Add(this.cbIsPrintStorePtLib);
            this.Controls.Add(this.cbPrintName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbXYH);
            this.Controls.Add(this.rbBLH);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbProjection);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmConfig";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public static frmConfig Instance
        {
            get
            {
                // The form is created on first access, and every later call returns that same
                // object.
                if (s_Instance == null)
                {
                    s_Instance = new frmConfig();
                }

                return s_Instance;
            }
        }
        /// <summary>
        /// Boss is set before the modal show; the return value is whatever DialogResult the OK or
        /// Cancel handler assigns.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            this.Boss = boss;

            return this.ShowDialog();
        }
        private frmConfig()
        {
            InitializeComponent();
            this.KeepWhenClosing = true;
        }
        protected override void Initialize()
        {
            base.Initialize();
            // Only 0 selects the BLH option, and any other stored value selects XYH; btSave_Click
            // writes back only 0 or 1.
            if (Document.SurveySet.BLHorXYH == 0)
            {
                rbBLH.Checked = true;
            }
            else
            {
                rbXYH.Checked = true;
            }
            cbIsPrintStorePtLib.Checked = Document.SurveySet.IsPrintStorePtLib;
            cbIsPrintControlPtLib.Checked = Document.SurveySet.IsPrintControlPtLib;
            cbIsPrintStakePtLib.Checked = Document.SurveySet.IsPrintStakePtLib;
            cbPrintName.Checked = Document.SurveySet.IsPrintName;
            cbPrintDescription.Checked = Document.SurveySet.IsPringDescription;
            cbProjection.Checked = Document.SurveySet.IsRoadProjection;
            cbAutoFocusCurrent.Checked = Document.SurveySet.IsAutoFocusCurrent;
            cbKeepFocusCurrent.Checked = Document.SurveySet.IsKeepFocusCurrent;
            cbSound.Checked = Document.SurveySet.IsSoundon;
            cbIsRobustAzimuth.Checked = Document.SurveySet.IsRobustAzimuth;
            cbIsWalkingDirection.Checked = Document.SurveySet.IsWalkingDirection;
            cbIsDrawJDs.Checked = Document.SurveySet.IsDrawJDs;
            cbIsAutoScale.Checked = Document.SurveySet.IsAutoScale;
            cbIsFixAzi.Checked = Document.SurveySet.IsFixAzi;
            cbIsStakePnameOFstation.Checked = Document.SurveySet.IsStationOFstakepointName;
            cbIsStakeNearest.Checked = Document.SurveySet.IsStakeNearestPoint;
            // SurveySet stores the azimuth in radians, but the box shows degrees, e.g. π/2 becomes
            // 90.
            tbFixAzi.data = Document.SurveySet.FixAzi / Math.PI * 180;
            // Each radio pair is stored as one boolean: true checks the first button and false
            // checks the second.
            if (Document.SurveySet.IsStakeStringByNorthEast)
            {
                rbtnNorthEast.Checked = true;
            }
            else 
            {
                rbtnLeftRight.Checked = true;
            }
            if (Document.SurveySet.IsStakePointPositive)
            {
                rbtnPositiveSequence.Checked = true;
            }
            else 
            {
                rbtnNegativeSequence.Checked = true;
            }
            cbReStake.Checked = Document.SurveySet.IsReStakePt;
            // This changes only the caption of rbXYH according to IsShowXYH; which option is
            // selected stays the same.
            rbXYH.Text = Document.SurveySet.IsShowXYH ? "平面坐标(X,Y)" : "平面坐标(N,E)";
        }
        void btSave_Click(object sender, EventArgs e)
        {
            // This is the reverse of the mapping in Initialize: XYH checked writes 1, and
            // otherwise 0 (BLH).
            if (rbXYH.Checked)
            {
                Document.SurveySet.BLHorXYH = 1;
            }
            else
            {
                Document.SurveySet.BLHorXYH = 0;
            }
            Document.SurveySet.IsPrintStorePtLib = cbIsPrintStorePtLib.Checked;
            Document.SurveySet.IsPrintControlPtLib = cbIsPrintControlPtLib.Checked;
            Document.SurveySet.IsPrintStakePtLib = cbIsPrintStakePtLib.Checked;
            Document.SurveySet.IsPrintName = cbPrintName.Checked;
            Document.SurveySet.IsRoadProjection = cbProjection.Checked;
            Document.SurveySet.IsPringDescription = cbPrintDescription.Checked;
            Document.SurveySet.IsAutoFocusCurrent = cbAutoFocusCurrent.Checked;
            Document.SurveySet.IsKeepFocusCurrent = cbKeepFocusCurrent.Checked;
            Document.SurveySet.IsSoundon = cbSound.Checked;
            Document.SurveySet.IsRobustAzimuth = cbIsRobustAzimuth.Checked;
            Document.SurveySet.IsWalkingDirection = cbIsWalkingDirection.Checked;
            Document.SurveySet.IsDrawJDs = cbIsDrawJDs.Checked;
            Document.SurveySet.IsAutoScale = cbIsAutoScale.Checked;
            Document.SurveySet.IsFixAzi = cbIsFixAzi.Checked;
            Document.SurveySet.IsStationOFstakepointName = cbIsStakePnameOFstation.Checked;
            Document.SurveySet.IsStakeNearestPoint = cbIsStakeNearest.Checked;
            // Degrees are converted back to radians, e.g. 90 becomes π/2, which matches the
            // conversion in Initialize.
            Document.SurveySet.FixAzi = tbFixAzi.data / 180 * Math.PI;
            // Only the first button of each pair is read; its partner's state is implied because
            // the two share a panel.
            Document.SurveySet.IsStakeStringByNorthEast = rbtnNorthEast.Checked;
            Document.SurveySet.IsStakePointPositive = rbtnPositiveSequence.Checked;
            Document.SurveySet.IsReStakePt = cbReStake.Checked;
            // Saving happens only after all fields are copied, so the saved project holds the new
            // values; setting DialogResult afterwards ends the modal show.
            Document.ProjectData.SaveProject();
            Document.EnvironmentSet.SaveConfig();
            this.DialogResult = DialogResult.OK;
        }

        void btTolerance_Click(object sender, EventArgs e)
        {
            frmTolerances.Instance.ShowDialog(this);
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            // SurveySet is left untouched, so edits are discarded, and the next Initialize refills
            // the controls from the stored values.
            this.DialogResult = DialogResult.Cancel;
        }
        protected override void RegistAccelerator()
        {
            // T, Return and Escape call the same handlers as the Tolerance, OK and Cancel buttons,
            // so the shortcuts save or cancel exactly as the clicks do.
            this.AddKey(btTolerance, Keys.T, new EventHandler(btTolerance_Click));
            this.AddKey(btOK, Keys.Return, new EventHandler(btSave_Click));
            this.AddKey(btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }

        private void btnWorkArea_Click(object sender, EventArgs e)
        {
            // A new work-area form is built on each click, unlike the shared
            // frmTolerances.Instance; this dialog is set as its Boss before it is shown.
            frmWorkArea form = new frmWorkArea();
            form.Boss = this;
            form.ShowDialog();
        }
    }
}
