/*
 * A reusable dialog for entering a curve section to stake out: start point, azimuth, start
 * station, length, left or right direction, and start and end radii. Initialize fills the fields
 * from the first section of the document's staking line when one is defined, turning stored
 * curvatures into radii. OK checks the input, turns the radii back into curvature strings, writes
 * the start point to the document and sets DialogResult to OK. Callers then read the public string
 * fields and Direct. The point button fills the point name and X/Y from a point-list dialog.
 */
using System;
using System.Windows.Forms;

namespace ElviTor
{
    /// <summary>
    /// 放样面板
    /// </summary>
    public partial class frmSectionSpiralEditor : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Created on first access through Instance. Later calls return the same form, so fields
        /// and text boxes keep their values between showings.
        /// </summary>
        private static frmSectionSpiralEditor s_Instance;

        /// <summary>
        /// Results as text. S is the station text, A is the azimuth taken from tbAzi.data, LS is
        /// the length, and K1/K2 are curvatures ("0" for straight). X/Y are the start coordinates,
        /// set by Initialize or btPt.
        /// </summary>
        public string X, Y, S, A, K1, K2, LS;


        #region private
        /// <summary>
        /// 实例
        /// </summary>
        public static frmSectionSpiralEditor Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmSectionSpiralEditor();
                }
                return s_Instance;
            }
        }
        #endregion


        /// <summary>
        /// Stores the owner in Boss before showing the form modally.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            this.Boss = boss;
            return this.ShowDialog();
        }
        /// <summary>
        /// Set on OK from the combo index: index 0 gives "左", any other index gives "右".
        /// </summary>
        public string Direct = "";
        /// <summary>
        /// 构造器
        /// </summary>
        private frmSectionSpiralEditor()
        {
            InitializeComponent();
            this.KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            base.Initialize();
            //设置所有的Texbox
            foreach (Control c in Controls)
            {
                // Each custom text box parses its Tag as a byte and uses it as its InputType,
                // replacing the designer value. For example, tbL0 has Tag "4". A missing or
                // non-numeric Tag makes Byte.Parse throw. Only direct children of the form are
                // visited.
                if (c is QUADATIA.UI.Controls.QUADATIATextBox)
                {
                    (c as QUADATIA.UI.Controls.QUADATIATextBox).InputType = (QUADATIA.UI.InputType)Byte.Parse(c.Tag.ToString());
                }
            }

            this.comboBoxDirection.SelectedIndex = 0;

            double K;
            if (Document.SurveySet.IsStakeLineDefined)
            {
                if (Document.SurveySet.StakingSection.Sections != null)
                {
                    // Section 0 is loaded only when its start and end curvatures differ. Otherwise
                    // only the station is prefilled, from RoadStakePtSamplingStation.
                    if (Document.SurveySet.StakingSection.Sections[0].KA != Document.SurveySet.StakingSection.Sections[0].KB)
                    {
                        this.tbAzi.data = Document.SurveySet.StakingSection.Sections[0].aA;
                        this.tbL0.Text = Document.SurveySet.StakingSection.Sections[0].L0.ToString();
                        this.textBoxLS.Text = Document.SurveySet.StakingSection.Sections[0].Length.ToString();
                        // A direction of -1 selects index 0, and every other value selects index
                        // 1.
                        if (Document.SurveySet.StakingSection.Sections[0].Direction == -1)
                        {
                            this.comboBoxDirection.SelectedIndex = 0;
                        }
                        else
                        {
                            this.comboBoxDirection.SelectedIndex = 1;
                        }
                        // A zero curvature is shown as radius "0" with the check box ticked. A
                        // state change then runs cbR1_CheckStateChanged, which disables the text
                        // box.
                        if (Document.SurveySet.StakingSection.Sections[0].KA == 0) //直线
                        {
                            this.textBoxR1.Text = "0";
                            this.cbR1.Checked = true;
                        }
                        else
                        {
                            K = Document.SurveySet.StakingSection.Sections[0].KA;
                            // The radius is the reciprocal of the curvature. For example, KA 0.002
                            // gives 500.
                            K = 1 / K;
                            this.textBoxR1.Text = K.ToString();
                        }
                        if (Document.SurveySet.StakingSection.Sections[0].KB == 0) //直线
                        {
                            this.textBoxR2.Text = "0";
                            this.cbR2.Checked = true;
                        }
                        else
                        {
                            K = Document.SurveySet.StakingSection.Sections[0].KB;
                            K = 1 / K;
                            this.textBoxR2.Text = K.ToString();
                        }
                        this.tbPtName.Text = Document.SurveySet.StakingSection_Pt1Name;
                        this.X = Document.SurveySet.StakingSection_Pt1X.ToString();
                        this.Y = Document.SurveySet.StakingSection_Pt1Y.ToString();
                    }
                    else
                    {
                        this.tbL0.Text = Document.SurveySet.RoadStakePtSamplingStation.ToString();
                    }
                }
                else
                {
                    this.tbL0.Text = "0";
                }

            }
            else
            {
                // With no stake line defined, the inputs are reset. X and Y keep whatever they
                // held from an earlier showing.
                this.tbAzi.data = 0;
                this.tbL0.Text = "0";
                this.textBoxLS.Text = "";
                this.comboBoxDirection.SelectedIndex = 0;
                this.textBoxR1.Text = "";
                this.textBoxR2.Text = "";
                this.tbPtName.Text = "";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // S, A and LS are captured before validation, so they change even when the input
                // is then rejected.
                S = tbL0.Text;
                A = tbAzi.data.ToString();
                LS = textBoxLS.Text;
                if (this.comboBoxDirection.SelectedIndex == 0)
                {
                    Direct = "左";

                }
                else
                {
                    Direct = "右";
                }
                double K;
                // All six text boxes must be non-empty. Otherwise the message is shown and the
                // dialog stays open.
                if (this.tbPtName.Text.Length == 0 ||
                    this.tbAzi.Text.Length == 0 ||
                    this.tbL0.Text.Length == 0 ||
                    this.textBoxLS.Text.Length == 0 ||
                    this.textBoxR2.Text.Length == 0 ||
                    this.textBoxR1.Text.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
                else
                {

                    // Only the exact text "0" means straight. Any other text is parsed and
                    // inverted, so "250" gives K1 0.004.
                    if (this.textBoxR1.Text == "0")
                    {
                        K1 = "0";
                    }
                    else
                    {
                        K = double.Parse(this.textBoxR1.Text);
                        K = 1 / K;
                        K1 = K.ToString();
                    }
                    if (this.textBoxR2.Text == "0")
                    {
                        K2 = "0";
                    }
                    else
                    {
                        K = double.Parse(this.textBoxR2.Text);
                        K = 1 / K;
                        K2 = K.ToString();
                    }
                    Document.SurveySet.StakingSection_Pt1Name = this.tbPtName.Text;
                    // If no point was picked or loaded, X is null and Parse throws, which leads to
                    // the catch below.
                    Document.SurveySet.StakingSection_Pt1X = double.Parse(X);
                    Document.SurveySet.StakingSection_Pt1Y = double.Parse(Y);
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch
            {
                // Any parse failure shows the same message. The dialog stays open, but K1/K2 and
                // the point name may already have been updated.
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the document.
            this.Close();
        }


        private void btPt_Click(object sender, EventArgs e)
        {
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.tbPtName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                // Coordinates are kept as three-decimal text and parsed again when OK is clicked.
                this.X = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("f3");
                this.Y = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("f3");
            }
        }

        private void cbR1_CheckStateChanged(object sender, EventArgs e)
        {
            // Ticking the box forces "0" and locks the box. Unticking clears it, so a radius must
            // be typed before OK will accept the input.
            if (cbR1.Checked)
            {
                textBoxR1.Text = "0";
                textBoxR1.Enabled = false;
            }
            else
            {
                textBoxR1.Text = "";
                textBoxR1.Enabled = true;
            }
        }

        private void cbR2_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbR2.Checked)
            {
                textBoxR2.Text = "0";
                textBoxR2.Enabled = false;
            }
            else
            {
                textBoxR2.Text = "";
                textBoxR2.Enabled = true;
            }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // The L, Enter and Escape keys run the same handlers as the three buttons.
            this.AddKey(btPt, Keys.L, new EventHandler(btPt_Click), Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_StartPoint);
            this.AddKey(btOK, Keys.Return, new EventHandler(buttonOK_Click));
            this.AddKey(btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }

    }
}
