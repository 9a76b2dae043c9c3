/*
 * Runs a single shared modal dialog that proposes the next sample station, offset, side and angle
 * for road stake points, and writes the accepted values back to Document.SurveySet. Initialize
 * suggests a station in one of two ways: it snaps to a key station that the last step would reach,
 * found by IsKeyPointInside and BetweenValue, or it adds the sampling interval to oldStation. The
 * station plus and minus buttons step by the interval but stop on the bounding start or end and
 * play a sound, while the offset buttons step without limits. The isKeyPoint flag links these
 * paths. It is set when a key station is suggested and cleared by edits to the station box, and on
 * OK it decides whether oldStation advances and whether the point-type label is kept.
 */
using System;
using System.Windows.Forms;
using RoadAlgorithm;

namespace ElviTor
{
    public partial class frmStakeSamplePoint : QUADATIA.UI.Controls.FormEx
    {
        #region 实例构造
        
        /// <summary>
        /// Lazily created by Instance and then reused, so oldStation, isKeyPoint and the label
        /// carry over from one showing of the dialog to the next.
        /// </summary>
        private static frmStakeSamplePoint s_Instance = null;
        /// <summary>
        /// Backing field for PtTypeStr. IsKeyPointInside writes the key-point label into it through
        /// its ref parameter, and OK clears it unless the station came from a key point.
        /// </summary>
        private string str = string.Empty;
        /// <summary>
        /// True while the station box holds a station suggested from a key point. It is set in
        /// IsKeyPointInside, cleared by tbStation_TextChanged, and read by OK to decide whether
        /// oldStation advances.
        /// </summary>
        private bool isKeyPoint = false;

        /// <summary>
        /// When Boss.Name equals this, only StakingSection.Sections[0] bounds the station.
        /// Otherwise the whole RoadAlignment does. Boss is the form holding the caller:
        /// frmSurvey for ctlStakeSection, frmRoad for ctlStakeRoad.
        /// </summary>
        private const string StakingSectionBossName = "frmSurvey";

        private frmStakeSamplePoint()
        {
            InitializeComponent();

            KeepWhenClosing = true;
        }

        /// <summary>
        /// Builds the form on first read and returns that same object afterwards; the private
        /// constructor makes this the only way to obtain it.
        /// </summary>
        public static frmStakeSamplePoint Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmStakeSamplePoint();
                }
                return s_Instance;
            }
        }

        #endregion 实例构造

        public string PtTypeStr
        {
            get { return str; }
            set { str = value; }
        }

        /// <summary>
        /// Station of the last regular accepted sample. Initialize adds the sampling interval to it
        /// to suggest the next station, e.g. 100 with interval 20 gives 120.000.
        /// </summary>
        public double oldStation = 0;

        /// <summary>
        /// Copied from cbIsStakePointDefined when OK succeeds; left unchanged on cancel or invalid
        /// input.
        /// </summary>
        public bool IsStakeDefined;

        /// <summary>
        /// Boss must be set before the dialog runs, because the station logic reads Boss.Name to
        /// choose between the staking section and the whole alignment.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(Control boss)
        {
            base.Boss = boss;
            return base.ShowDialog();
        }

        protected override void Initialize()
        {
            base.Initialize();
            double station = 0;
            // When a step from the stored station would reach a key station, that station is used
            // instead. The call also sets isKeyPoint and may write a label into str.
            if (!IsKeyPointInside(ref station,ref str))
            {
                // Regular case: continue from oldStation rather than from
                // RoadStakePtSamplingStation, so a snapped key station does not shift the regular
                // sequence.
                station = oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval;
            }

            // The handler is detached while writing, so this programmatic change does not clear
            // the isKeyPoint flag that IsKeyPointInside just set.
            tbStation.TextChanged -= new EventHandler(tbStation_TextChanged);
            tbStation.Text = station.ToString("F3");
            tbStation.TextChanged += new EventHandler(tbStation_TextChanged);
         
            tbStationInterval.Text = Document.SurveySet.RoadStakePtSamplingStationInterval.ToString();
            // The suggested offset is the stored offset plus one increment, e.g. offset 5 and
            // increment 0.5 give 5.5.
            double offset = Document.SurveySet.RoadStakePtSamplingOffset + Document.SurveySet.RoadStakePtSamplingOffestIncrement;
            tbOffest.Text = offset.ToString();
            tbOffestIncrement.Text = Document.SurveySet.RoadStakePtSamplingOffestIncrement.ToString();

            // -1 means left; any other stored value selects the right side.
            if (Document.SurveySet.RoadStakePtSamplingDirection == -1)
                rbLeft.Checked = true;
            else
                rbRight.Checked = true;

            // Checked when either a stake line or a stake road is defined in SurveySet; OK later
            // copies this box into IsStakeDefined.
            if (Document.SurveySet.IsStakeLineDefined || Document.SurveySet.IsStakeRoadDefined)
                cbIsStakePointDefined.Checked = true;
            else
                cbIsStakePointDefined.Checked = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty fields are rejected before parsing, and setting DialogResult to Cancel
                // ends the modal dialog as if the user had cancelled.
                if (tbStation.Text.Length == 0 ||
                    tbOffest.Text.Length == 0 ||
                    tbStationInterval.Text.Length == 0||
                    tbOffestIncrement.Text.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput, Properties.Resources.Msg_Title_Warning);
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                // Non-numeric text makes double.Parse throw. That lands in the catch below and
                // leaves DialogResult unset, so the dialog stays open.
                Document.SurveySet.RoadStakePtSamplingStation = double.Parse(tbStation.Text);
                // A station taken from a key point does not become the new base. E.g. with
                // oldStation 100, interval 20 and a snapped start at 105, oldStation stays 100, so
                // the next suggestion is 120 unless another key station lies in between.
                if (!isKeyPoint)
                {
                    oldStation = Document.SurveySet.RoadStakePtSamplingStation;
                }
                Document.SurveySet.RoadStakePtSamplingOffset = double.Parse(tbOffest.Text);
                Document.SurveySet.RoadStakePtSamplingStationInterval = double.Parse(tbStationInterval.Text);
                Document.SurveySet.RoadStakePtSamplingOffestIncrement = double.Parse(tbOffestIncrement.Text);
                // tbAngle is set up for DMS input, so its numeric data value is stored instead of
                // parsing its Text.
                Document.SurveySet.RoadStakePtSamplingOffAngle = tbAngle.data;

                if (rbLeft.Checked)
                    Document.SurveySet.RoadStakePtSamplingDirection = -1;
                else
                    Document.SurveySet.RoadStakePtSamplingDirection = 1;

                // Optionally records the sampled point. Its plane coordinates come from the
                // alignment at the accepted station, offset, side and angle, and the point is both
                // added to the in-memory stake list and appended to its file.
                if (cbSavePoint.Checked)
                {
                    QUADATIA.Data.StakePoint stakePoint = new QUADATIA.Data.StakePoint();

                    double x = 0;
                    double y = 0;
                    Document.SurveySet.RoadAlignment.GetSidePosAtL(Document.SurveySet.RoadStakePtSamplingStation,
                                  Document.SurveySet.RoadStakePtSamplingOffset,
                                  Document.SurveySet.RoadStakePtSamplingDirection,
                                  Document.SurveySet.RoadStakePtSamplingOffAngle, ref x, ref y);

                    // The name is the two texts joined with no separator, e.g. "120.000" and "5.5"
                    // give "120.0005.5".
                    stakePoint.PointName = tbStation.Text + tbOffest.Text;
                    stakePoint.Xyh.x = x;
                    stakePoint.Xyh.y = y;

                    Document.ProjectData.ListStake.Add(stakePoint);
                    Document.ProjectData.ListStake.AppendFile(stakePoint);
                }

                IsStakeDefined = cbIsStakePointDefined.Checked;
                if (!isKeyPoint)
                {
                    // Regular stations leave no point-type label behind; a key-point label
                    // survives, so the caller can read it through PtTypeStr.
                    PtTypeStr = string.Empty;
                }
                DialogResult = DialogResult.OK;
            }
            catch
            {
                // Any failure in parsing, coordinate calculation or saving ends here. No
                // DialogResult is set, so the user can correct the input and try again.
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }

        private void btSationPlus_Click(object sender, EventArgs e)
        {
            double currentStation, staInterval;
            // If the station or interval text does not parse, the button does nothing.
            if (!double.TryParse(tbStation.Text, out currentStation) || !double.TryParse(tbStationInterval.Text, out staInterval))
            {
                return;
            }
            // Staking-section mode tests the section end before its start; road mode tests the
            // alignment start before its end.
            if (Boss.Name.Equals(StakingSectionBossName))
            {
                double sectionStart = Document.SurveySet.StakingSection.Sections[0].L0;
                double sectionEnd = Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length;
                // Snaps to the end when this step would reach or cross it from either side; the
                // second clause covers a negative interval. The 0.0001 margin stops a station
                // already on the end from matching again. E.g. end 150, station 140, interval 20:
                // 160 >= 150 gives 150, and pressing again from 150 gives 170.
                if (currentStation + 0.0001 < sectionEnd && currentStation + staInterval >= sectionEnd
                 || currentStation > 0.0001 + sectionEnd && currentStation + staInterval <= sectionEnd)
                {
                    currentStation = sectionEnd;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        // Sound errors are swallowed, so a missing or unplayable file does not
                        // stop the step.
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else if (currentStation + 0.0001 < sectionStart && currentStation + staInterval >= sectionStart
                      || currentStation > 0.0001 + sectionStart && currentStation + staInterval <= sectionStart)
                {
                    currentStation = sectionStart;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else
                {
                    currentStation += staInterval;
                }
            }
            else
            {
                // Road mode bounds the station by the first section's L0 and by the end of the
                // last section.
                double roadStart = Document.SurveySet.RoadAlignment.Sections[0].L0;
                if (currentStation + 0.0001 < roadStart && currentStation + staInterval >= roadStart
                 || currentStation > 0.0001 + roadStart && currentStation + staInterval <= roadStart)
                {
                    currentStation = roadStart;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else
                {
                    // The road end is the last section's L0 plus its Length, e.g. L0 900 and
                    // Length 100 give 1000.
                    int last = Document.SurveySet.RoadAlignment.Sections.Length - 1;
                    double roadEnd = Document.SurveySet.RoadAlignment.Sections[last].L0 + Document.SurveySet.RoadAlignment.Sections[last].Length;
                    if (currentStation + 0.0001 < roadEnd && currentStation + staInterval >= roadEnd
                     || currentStation > 0.0001 + roadEnd && currentStation + staInterval <= roadEnd)
                    {
                        currentStation = roadEnd;

                        string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                        try
                        {
                            QUADATIA.Win32.MySoundPlayer.Play(path);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        currentStation += staInterval;
                    }
                }
            }

            // Detaching the handler keeps isKeyPoint as it was, so a button step is not treated as
            // a user edit.
            tbStation.TextChanged -= new EventHandler(tbStation_TextChanged);
            tbStation.Text = currentStation.ToString("F3");
            tbStation.TextChanged += new EventHandler(tbStation_TextChanged);
        }

        private void btSationMinus_Click(object sender, EventArgs e)
        {
            double currentStation, staInterval;
            if (!double.TryParse(tbStation.Text, out currentStation) || !double.TryParse(tbStationInterval.Text, out staInterval))
            {
                return;
            }

            if (Boss.Name.Equals(StakingSectionBossName))
            {
                double sectionStart = Document.SurveySet.StakingSection.Sections[0].L0;
                double sectionEnd = Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length;
                // Stepping down tests the start first. The start test has no 0.0001 margin, but
                // its comparisons are strict, so a station exactly on the start is not snapped
                // again. E.g. start 100, station 110, interval 20: 90 <= 100 gives 100, and the
                // next press from 100 gives 80.
                if (currentStation > sectionStart && currentStation - staInterval <= sectionStart
                 || currentStation < sectionStart && currentStation - staInterval >= sectionStart)
                {
                    currentStation = sectionStart;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else if (currentStation > 0.0001 + sectionEnd && currentStation - staInterval <= sectionEnd
                      || currentStation + 0.0001 < sectionEnd && currentStation - staInterval >= sectionEnd)
                {
                    currentStation = sectionEnd;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else
                {
                    currentStation -= staInterval;
                }
            }
            else
            {
                // As with the plus button, road mode tests the alignment start and then its end,
                // here with no tolerance margin.
                double roadStart = Document.SurveySet.RoadAlignment.Sections[0].L0;
                if (currentStation > roadStart && currentStation - staInterval <= roadStart
                 || currentStation < roadStart && currentStation - staInterval >= roadStart)
                {
                    currentStation = roadStart;

                    string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                    try
                    {
                        QUADATIA.Win32.MySoundPlayer.Play(path);
                    }
                    catch
                    { }
                }
                else
                {
                    int last = Document.SurveySet.RoadAlignment.Sections.Length - 1;
                    double roadEnd = Document.SurveySet.RoadAlignment.Sections[last].L0 + Document.SurveySet.RoadAlignment.Sections[last].Length;
                    if (currentStation > roadEnd && currentStation - staInterval <= roadEnd
                     || currentStation < roadEnd && currentStation - staInterval >= roadEnd)
                    {
                        currentStation = roadEnd;

                        string path = Document.EnvironmentSet.ApplicationPath + @"\Sound\reach_keystation.wav";
                        try
                        {
                            QUADATIA.Win32.MySoundPlayer.Play(path);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        currentStation -= staInterval;
                    }
                }
            }

            tbStation.TextChanged -= new EventHandler(tbStation_TextChanged);
            tbStation.Text = currentStation.ToString("F3");
            tbStation.TextChanged += new EventHandler(tbStation_TextChanged);
        }

        private void btOffsetMinus_Click(object sender, EventArgs e)
        {
            double currentOffest, offestInterval;
            // If either box fails to parse, the offset is left unchanged.
            if (!double.TryParse(tbOffest.Text, out currentOffest) || !double.TryParse(tbOffestIncrement.Text, out offestInterval))
            {
                return;
            }
            // Offsets step freely with no bounds or snapping, e.g. 5.5 minus increment 0.5 gives
            // 5.
            currentOffest = currentOffest - offestInterval;
            tbOffest.Text = currentOffest.ToString();
        }

        private void btOffsetPlus_Click(object sender, EventArgs e)
        {
            double currentOffest, offestInterval;
            if (!double.TryParse(tbOffest.Text, out currentOffest) || !double.TryParse(tbOffestIncrement.Text, out offestInterval))
            {
                return;
            }
            currentOffest = currentOffest + offestInterval;
            tbOffest.Text = currentOffest.ToString();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Only the dialog result changes; SurveySet, oldStation and the stake list are left as
            // they were.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Looks for a key station that a step of RoadStakePtSamplingStationInterval would reach,
        /// writing it to sta and returning true on success. The ref parameter str shadows the field
        /// of the same name, and Initialize passes the field, so labels written here end up in
        /// PtTypeStr.
        /// </summary>
        private bool IsKeyPointInside(ref double sta,ref string str)
        {
            if (Boss.Name.Equals(StakingSectionBossName))
            {
                // In staking-section mode a snapped station is not flagged as a key point, so OK
                // still advances oldStation and clears the label; str is not written on this path.
                isKeyPoint = false;
                double sectionStart = Document.SurveySet.StakingSection.Sections[0].L0;
                double sectionEnd = Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length;
                // Matches when the stored station plus the interval reaches or passes the section
                // start from either side; both tests use the stored station, not oldStation. E.g.
                // start 100, stored 90, interval 20: 110 >= 100, so 100 is returned.
                if (Document.SurveySet.RoadStakePtSamplingStation < sectionStart && 
                    Document.SurveySet.RoadStakePtSamplingStation + Document.SurveySet.RoadStakePtSamplingStationInterval >= sectionStart
                 || Document.SurveySet.RoadStakePtSamplingStation > sectionStart &&
                    Document.SurveySet.RoadStakePtSamplingStation + Document.SurveySet.RoadStakePtSamplingStationInterval <= sectionStart)
                {
                    sta = sectionStart;
                    return true;
                }
                else if (Document.SurveySet.RoadStakePtSamplingStation < sectionEnd && 
                         Document.SurveySet.RoadStakePtSamplingStation + Document.SurveySet.RoadStakePtSamplingStationInterval >= sectionEnd
                 || Document.SurveySet.RoadStakePtSamplingStation > sectionEnd &&
                         Document.SurveySet.RoadStakePtSamplingStation + Document.SurveySet.RoadStakePtSamplingStationInterval <= sectionEnd)
                {
                    sta = sectionEnd;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Road mode compares the first L0 strictly with the stored station and inclusively
                // with oldStation plus the interval, so the start is picked when it lies between
                // the two in either direction.
                if (Document.SurveySet.RoadAlignment.Sections[0].L0 > Document.SurveySet.RoadStakePtSamplingStation && 
                    Document.SurveySet.RoadAlignment.Sections[0].L0 <= oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval
                || Document.SurveySet.RoadAlignment.Sections[0].L0 < Document.SurveySet.RoadStakePtSamplingStation && 
                    Document.SurveySet.RoadAlignment.Sections[0].L0 >= oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval)
                {
                    sta = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    isKeyPoint = true;
                    str = "起点";
                    return true;
                }
                else
                {
                    int index = 0;
                    // Sections are tried in array order, and the first one whose L0 or arc
                    // midpoint lies above the stored station and no later than oldStation plus the
                    // interval wins.
                    for (; index < Document.SurveySet.RoadAlignment.Sections.Length; index++)
                    {
                        if (BetweenValue(Document.SurveySet.RoadAlignment.Sections[index],
                            Document.SurveySet.RoadStakePtSamplingStation,
                            oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval, ref sta,ref str))
                        {
                            isKeyPoint = true;
                            return true;
                        }
                    }

                    // After a full loop, index equals the section count, so index - 1 is the last
                    // section; its end is tested the same two-sided way as the start above.
                    if (Document.SurveySet.RoadAlignment.Sections[index - 1].L0 + Document.SurveySet.RoadAlignment.Sections[index - 1].Length > Document.SurveySet.RoadStakePtSamplingStation &&
                        Document.SurveySet.RoadAlignment.Sections[index - 1].L0 + Document.SurveySet.RoadAlignment.Sections[index - 1].Length <= oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval
                    || Document.SurveySet.RoadAlignment.Sections[index - 1].L0 + Document.SurveySet.RoadAlignment.Sections[index - 1].Length < Document.SurveySet.RoadStakePtSamplingStation && Document.SurveySet.RoadAlignment.Sections[index - 1].L0 +
                        Document.SurveySet.RoadAlignment.Sections[index - 1].Length >= oldStation + Document.SurveySet.RoadStakePtSamplingStationInterval)
                    {
                        sta = Document.SurveySet.RoadAlignment.Sections[index - 1].L0 + Document.SurveySet.RoadAlignment.Sections[index - 1].Length;
                        isKeyPoint = true;
                        str = "终点";
                        return true;
                    }

                    // No key station found: the caller falls back to oldStation plus the interval.
                    isKeyPoint = false;
                    return false;
                }
            }
        }

        /// <summary>
        /// Tests whether the section start lies more than 0.0001 above min and no higher than max,
        /// trying the start first. For a section with equal nonzero KA and KB, it then tests the
        /// midpoint the same way. E.g. L0 200, Length 60, min 210, max 240: the start fails and the
        /// midpoint 230 matches.
        /// </summary>
        private bool BetweenValue(RoadSection sec, double min, double max, ref double sta,ref string str)
        {
            if (sec.L0 - min > 0.0001 && sec.L0 <= max)
            {
                sta = sec.L0;
                // The label is chosen from the KA and KB pair. When both are nonzero but differ,
                // no branch matches, str keeps its previous value and true is still returned.
                if (sec.KA == 0 && sec.KB != 0)
                {
                    str = "直圆";
                }
                else if (sec.KA == sec.KB && sec.KB != 0)
                {
                    str = "圆直";
                }
                else if (sec.KA != 0 && sec.KB == 0)
                {
                    str = "缓直";
                }
                else if (sec.KA == sec.KB && sec.KB == 0)
                {
                    str = "直线";
                }
                return true;
            }
            else if (sec.KA == sec.KB && sec.KB != 0 && sec.L0 + sec.Length / 2 - min > 0.0001 && sec.L0 + sec.Length / 2 <= max)
            {
                sta = sec.L0 + sec.Length / 2;
                str = "圆弧";
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the same window test as the section overload, in order, to ZH_S, HY_S, the point
        /// L3 / 2 past HY_S, YH_S and HZ_S; the first match is returned and no label is set.
        /// </summary>
        private bool BetweenValue(JDData jd, double min, double max, ref double sta)
        {
            if (jd.ZH_S - min > 0.0001 && jd.ZH_S <= max)
            {
                sta = jd.ZH_S;
                return true;
            }
            else if (jd.HY_S - min > 0.0001 && jd.HY_S <= max)
            {
                sta = jd.HY_S;
                return true;
            }
            else if (jd.HY_S + jd.L3 / 2 - min > 0.0001 && jd.HY_S + jd.L3 / 2 <= max)
            {
                sta = jd.HY_S + jd.L3 / 2;
                return true;
            }
            else if (jd.YH_S - min > 0.0001 && jd.YH_S <= max)
            {
                sta = jd.YH_S;
                return true;
            }
            else if (jd.HZ_S - min > 0.0001 && jd.HZ_S <= max)
            {
                sta = jd.HZ_S;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Enter and Escape run the same handlers as the OK and Cancel buttons, so keyboard and
        /// mouse share the validation and saving in buttonOK_Click.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btOK, Keys.Enter, new EventHandler(buttonOK_Click));
            AddKey(btCancel, Keys.Escape, new EventHandler(btCancel_Click));
        }

        /// <summary>
        /// Any text change that reaches here clears the flag, so an edited station counts as
        /// regular on OK; the programmatic writes in this form detach this handler first to avoid
        /// that.
        /// </summary>
        private void tbStation_TextChanged(object sender, EventArgs e)
        {
            isKeyPoint = false;
        }
    }
}
