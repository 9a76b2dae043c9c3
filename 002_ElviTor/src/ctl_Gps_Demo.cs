/*
 * Edits the settings of a GPS demo run and hands them to the static DemoMessage: a direction mode
 * chosen in comboBoxAzi (Road, Map, User or Random), a range, a speed and a start point.
 * Initialize copies the stored DemoMessage values into the controls, and buttonStart_Click copies
 * them back, calls DemoMessage.Begin and removes the control from its parent. The caption of
 * borderedPanelPos is the shared state that says what tbXorL, tbY and tbH hold: a mileage, B/L/H,
 * or plane coordinates. The mode handler, the caption click, UpdatePos, StartPosAsBLH and the
 * start handler all branch on that caption. Heights in the fields are ground heights, while the
 * stored start includes the current antenna height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using ElviTor.Properties;
using QUADATIA.UI;
using QUADATIA.UI.Controls;


namespace ElviTor
{
    public class ctl_Gps_Demo : UserControlEx
    {
        #region 字段声明
        /// <summary>
        /// Axis labels for the plane-coordinate view, chosen by InitiaNEZ from
        /// Document.SurveySet.IsShowXYH; they stay null until InitiaNEZ runs, and only
        /// borderedPanelPos_Click reads them.
        /// </summary>
        private string NorX;
        private string EorY;
        private string ZorH;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        private QUADATIA.UI.Controls.BorderedPanel borderedPanelDirection;
        private System.Windows.Forms.ComboBox comboBoxAzi;
        private QUADATIA.UI.Controls.BorderedPanel borderedPanelSpeed;
        private QUADATIA.UI.Controls.QUADATIATextBox tbSpeed;
        private QUADATIA.UI.Controls.BorderedPanel borderedPanelRange;
        private QUADATIA.UI.Controls.QUADATIATextBox tbRange;
        /// <summary>
        /// Its Text is the view state of the three position fields; the code compares it with the
        /// Gps_Demo_StartPos_* resource strings, so those strings must stay distinct from one
        /// another.
        /// </summary>
        private QUADATIA.UI.Controls.BorderedPanel borderedPanelPos;
        /// <summary>
        /// Holds B, plane x, or a mileage, depending on the caption of borderedPanelPos; in Road
        /// mode it is the only position field shown.
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIATextBox tbXorL;
        private QUADATIA.UI.Controls.QUADATIAButton buttonStart;
        private System.Windows.Forms.Label labelXorL;
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbY;
        private System.Windows.Forms.Label labelh;
        private System.Windows.Forms.Label labely;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
        private QUADATIA.UI.Controls.QUADATIAButton buttonList;
        private System.Windows.Forms.RadioButton radioE;
        private System.Windows.Forms.CheckBox checkRandSpeed;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkRandRange;
        private System.Windows.Forms.Panel panelMap;
        private System.Windows.Forms.RadioButton radioN;
        private System.Windows.Forms.RadioButton radioW;
        private System.Windows.Forms.RadioButton radioS;
        private System.Windows.Forms.Panel panelRoad;
        private System.Windows.Forms.RadioButton radioButtonLine;
        private System.Windows.Forms.RadioButton radioRoad;
        private System.Windows.Forms.Panel panelUser;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAngle;
        private System.Windows.Forms.Label label6;

        #endregion

        #region 构造和析构函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ctl_Gps_Demo()
        {
            // Creates the controls with designer defaults; the stored DemoMessage values are
            // loaded by Initialize, not here.
            InitializeComponent();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Initialize()
        {
            // Combo item order must match EmDirectionMode values. Setting the index runs
            // comboBoxAzi_SelectedIndexChanged, which lays out the panels and may put the first
            // section's start mileage into tbXorL. The stored values below are assigned after it,
            // so they replace that default. The stored H is the antenna's, so the field shows it
            // less the current antenna height, as it was entered.
            comboBoxAzi.SelectedIndex = (int)DemoMessage.DirectionMode;

            // A value matching no case leaves all four radios unchecked, and buttonStart_Click
            // then stores N.
            switch (DemoMessage.DirectionMap)
            {
                case DemoMessage.EmDirectionMap.N:
                    radioN.Checked = true;
                    break;
                case DemoMessage.EmDirectionMap.S:
                    radioS.Checked = true;
                    break;
                case DemoMessage.EmDirectionMap.E:
                    radioE.Checked = true;
                    break;
                case DemoMessage.EmDirectionMap.W:
                    radioW.Checked = true;
                    break;
            }
            // tbAngle is visible only in User mode but is filled in every mode, so it already
            // holds the stored azimuth if the user switches to User.
            tbAngle.data = DemoMessage.Azi;

            checkRandRange.Checked = DemoMessage.RandRange;
            // The field shows DemoMessage.Range scaled by 100, and buttonStart_Click divides by
            // 100 again: 3 in the field is stored as 0.03 and shown as 3 next time.
            tbRange.data = DemoMessage.Range * 100.0;

            checkRandSpeed.Checked = DemoMessage.RandSpeed;
            tbSpeed.data = DemoMessage.Speed;

            if (DemoMessage.DirectionMode == DemoMessage.EmDirectionMode.Road)
            {
                // When either alignment has sections, the combo handler stayed on Road and put the
                // first section's start into the field; the stored mileage replaces it. With
                // neither, the handler already moved to the last entry and the B/L/H view, so the
                // B/L/H fields are filled instead.
                if (Document.SurveySet.RoadAlignment.Sections != null || Document.SurveySet.StakingSection.Sections != null)
                {
                    this.tbXorL.data = DemoMessage.Milestone;
                }
                else
                {
                    this.tbXorL.data = DemoMessage.Blh.B;
                    this.tbY.data = DemoMessage.Blh.L;
                    this.tbH.data = DemoMessage.Blh.H - Document.EnvironmentSet.AntCurrent.AntH;
                }
            }
            else
            {
                this.tbXorL.data = DemoMessage.Blh.B;
                this.tbY.data = DemoMessage.Blh.L;
                this.tbH.data = DemoMessage.Blh.H - Document.EnvironmentSet.AntCurrent.AntH;
            }

            // Must run before the position caption is clicked, because switching to plane
            // coordinates labels the fields with NorX, EorY and ZorH.
            InitiaNEZ();
        }
        #endregion

        #region 事件函数
        /// <summary>
        /// Shows the controls that belong to the chosen mode and sets the position fields to fit
        /// it. The three non-Road modes convert only when the caption is not already B/L/H, so
        /// switching among them keeps the values the user entered.
        /// </summary>
        private void comboBoxAzi_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((DemoMessage.EmDirectionMode)comboBoxAzi.SelectedIndex)
            {
                case DemoMessage.EmDirectionMode.Road:
                    panelRoad.Show();
                    panelMap.Hide();
                    panelUser.Hide();
                    labely.Hide();
                    labelh.Hide();
                    this.tbY.Hide();
                    this.tbH.Hide();
                    buttonGraph.Hide();
                    buttonList.Hide();

                    this.borderedPanelPos.Text = Resources.Gps_Demo_StartPos_Milestone;
                    labelXorL.Text = "mile";
                    tbXorL.InputType = InputType.Meter;
                    if (Document.SurveySet.RoadAlignment.Sections != null)
                    {
                        // If the radio was not checked yet, checking it raises
                        // radioRoad_CheckedChanged, which sets the same start mileage as data; the
                        // Text assignment below then writes it in the MileStone format.
                        radioRoad.Checked = true;
                        tbXorL.Text = Document.SurveySet.RoadAlignment.Sections[0].L0.ToString("MileStone");
                    }
                    else
                    {
                        if (Document.SurveySet.StakingSection.Sections != null)
                        {
                            radioButtonLine.Checked = true;
                            tbXorL.Text = Document.SurveySet.StakingSection.Sections[0].L0.ToString("MileStone");
                        }
                        else
                        {
                            MessageBox.Show(Resources.MSG_GPS_DEMO_NOROADANDLINE);
                            // Setting a different index raises SelectedIndexChanged again, so the
                            // fields are set up for the last entry's mode before this call
                            // returns.
                            this.comboBoxAzi.SelectedIndex = comboBoxAzi.Items.Count - 1;
                        }
                    }
                    break;
                case DemoMessage.EmDirectionMode.User:
                    panelUser.Show();
                    panelMap.Hide();
                    panelRoad.Hide();
                    labely.Show();
                    labelh.Show();
                    this.tbY.Show();
                    this.tbH.Show();
                    buttonGraph.Show();
                    buttonList.Show();

                    if (this.borderedPanelPos.Text != Resources.Gps_Demo_StartPos_BLH)
                    {
                        // Read before the caption changes, because StartPosAsBLH decides by the
                        // current caption whether to convert plane coordinates or take the stored
                        // start.
                        BLH blhPos = StartPosAsBLH();
                        this.borderedPanelPos.Text = Resources.Gps_Demo_StartPos_BLH;
                        labelXorL.Text = "B";
                        labely.Text = "L";
                        labelh.Text = "H";
                        tbXorL.InputType = InputType.Lat;
                        tbY.InputType = InputType.Lon;
                        tbH.InputType = InputType.Meter;
                        tbXorL.data = blhPos.B;
                        tbY.data = blhPos.L;
                        tbH.data = blhPos.H;
                    }
                    break;
                case DemoMessage.EmDirectionMode.Map:
                    panelMap.Show();
                    panelUser.Hide();
                    panelRoad.Hide();
                    labely.Show();
                    labelh.Show();
                    this.tbY.Show();
                    this.tbH.Show();
                    buttonGraph.Show();
                    buttonList.Show();

                    if (this.borderedPanelPos.Text != Resources.Gps_Demo_StartPos_BLH)
                    {
                        BLH blhPos = StartPosAsBLH();
                        this.borderedPanelPos.Text = Resources.Gps_Demo_StartPos_BLH;
                        labelXorL.Text = "B";
                        labely.Text = "L";
                        labelh.Text = "H";
                        tbXorL.InputType = InputType.Lat;
                        tbY.InputType = InputType.Lon;
                        tbH.InputType = InputType.Meter;
                        tbXorL.data = blhPos.B;
                        tbY.data = blhPos.L;
                        tbH.data = blhPos.H;
                    }
                    break;
                default:
                // Any index outside the listed enum values is handled like Random: no direction
                // panel and a B/L/H position.
                case DemoMessage.EmDirectionMode.Random:
                    panelRoad.Hide();
                    panelUser.Hide();
                    panelMap.Hide();
                    labely.Show();
                    labelh.Show();
                    this.tbY.Show();
                    this.tbH.Show();
                    buttonGraph.Show();
                    buttonList.Show();

                    if (this.borderedPanelPos.Text != Resources.Gps_Demo_StartPos_BLH)
                    {
                        BLH blhPos = StartPosAsBLH();
                        this.borderedPanelPos.Text = Resources.Gps_Demo_StartPos_BLH;
                        labelXorL.Text = "B";
                        labely.Text = "L";
                        labelh.Text = "H";
                        tbXorL.InputType = InputType.Lat;
                        tbY.InputType = InputType.Lon;
                        tbH.InputType = InputType.Meter;
                        tbXorL.data = blhPos.B;
                        tbY.data = blhPos.L;
                        tbH.data = blhPos.H;
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggles the position fields between B/L/H and plane coordinates, converting the current
        /// values through the Document converters. Nothing happens at index 0, which the guards
        /// below treat as Road, or with no selection.
        /// </summary>
        private void borderedPanelPos_Click(object sender, EventArgs e)
        {
            if (this.comboBoxAzi.SelectedIndex <= 0) return;
            BLH blh;
            XYH xyh;
            // A plane caption (xyh or NEZ) goes to B/L/H; any other caption goes to plane
            // coordinates, and that view always gets the xyh caption.
            if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_xyh ||
                borderedPanelPos.Text == Resources.Gps_Demo_StartPos_NEZ)
            {
                borderedPanelPos.Text = Resources.Gps_Demo_StartPos_BLH;
                labelXorL.Text = "B";
                labely.Text = "L";
                labelh.Text = "H";

                blh = new BLH();
                xyh = new XYH();
                xyh.x = tbXorL.data;
                xyh.y = tbY.data;
                xyh.h = tbH.data;
                Document.xyh2BLH(xyh, ref blh);

                tbXorL.InputType = InputType.Lat;
                tbY.InputType = InputType.Lon;
                tbH.InputType = InputType.Meter;

                tbXorL.data = blh.B;
                tbY.data = blh.L;
                tbH.data = blh.H;
            }
            else
            {
                borderedPanelPos.Text = Resources.Gps_Demo_StartPos_xyh;
                labelXorL.Text = NorX;
                labely.Text = EorY;
                labelh.Text = ZorH;

                blh = new BLH();
                xyh = new XYH();
                blh.B = tbXorL.data;
                blh.L = tbY.data;
                blh.H = tbH.data;
                Document.BLH2XYh(blh, ref xyh);

                tbXorL.InputType = InputType.Meter;
                tbY.InputType = InputType.Meter;
                tbH.InputType = InputType.Meter;

                tbXorL.data = xyh.x;
                tbY.data = xyh.y;
                tbH.data = xyh.h;
            }
        }

        private void buttonGraph_Click(object sender, EventArgs e)
        {
            if (comboBoxAzi.SelectedIndex == 0) return;    // Road时弹出对话框，会刷新当前里程信息
            // Only an OK result changes the fields, through UpdatePos, which converts the picked
            // plane point to the current view.
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                UpdatePos(frmPointFromGraph.Instance.SelectPt.Xyh);
            }
        }

        private void buttonList_Click(object sender, EventArgs e)
        {
            if (comboBoxAzi.SelectedIndex == 0) return;    // Road时弹出对话框，会刷新当前里程信息
            // Set before ShowDialog so it applies to this showing; the returned point is read as
            // plane coordinates.
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                UpdatePos(frmPointFromList.Instance.ReturnPt.Xyh);
            }
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // The mode is taken straight from the combo index, so the item order decides the
            // stored mode.
            DemoMessage.DirectionMode = (DemoMessage.EmDirectionMode)comboBoxAzi.SelectedIndex;
            switch (DemoMessage.DirectionMode)
            {
                case DemoMessage.EmDirectionMode.Road:
                    DemoMessage.Road = radioRoad.Checked;
                    // Only warns: the settings are still stored and Begin is still called. Alert1
                    // shows when only the staking line has sections, Alert2 when neither has.
                    if (Document.SurveySet.RoadAlignment.Sections == null)
                    {
                        if (Document.SurveySet.StakingSection.Sections == null)
                        {
                            MessageBox.Show(Resources.Gps_Demo_Road_Alert2);
                        }
                        else
                        {
                            MessageBox.Show(Resources.Gps_Demo_Road_Alert1);
                        }
                    }
                    break;
                case DemoMessage.EmDirectionMode.Map:
                    if (radioN.Checked)
                    {
                        DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.N;
                    }
                    else if (radioE.Checked)
                    {
                        DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.E;
                    }
                    else if (radioW.Checked)
                    {
                        DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.W;
                    }
                    else if (radioS.Checked)
                    {
                        DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.S;
                    }
                    else
                    {
                        // With no direction radio checked, the map direction falls back to N.
                        DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.N;
                    }
                    break;
                case DemoMessage.EmDirectionMode.User:
                    DemoMessage.Azi = tbAngle.data;
                    break;
            }
            DemoMessage.RandRange = checkRandRange.Checked;
            DemoMessage.Range = tbRange.data / 100.0;
            DemoMessage.RandSpeed = checkRandSpeed.Checked;
            DemoMessage.Speed = tbSpeed.data;

            // Road stores only the mileage, and Xyh and Blh keep their earlier values. Each
            // coordinate view writes both Xyh and Blh, one from the fields and one by conversion,
            // so they describe the same point; any other caption leaves the stored start as it
            // was.
            if (DemoMessage.DirectionMode == DemoMessage.EmDirectionMode.Road)
            {
                DemoMessage.Milestone = tbXorL.data;
            }
            else if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_xyh)
            {
                DemoMessage.Xyh.x = tbXorL.data;
                DemoMessage.Xyh.y = tbY.data;
                // The antenna height is added before converting, so the derived Blh also refers to
                // the antenna.
                DemoMessage.Xyh.h = tbH.data + Document.EnvironmentSet.AntCurrent.AntH;

                Document.xyh2BLH(DemoMessage.Xyh, ref DemoMessage.Blh);
            }
            else if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_BLH)
            {
                DemoMessage.Blh.B = tbXorL.data;
                DemoMessage.Blh.L = tbY.data;
                // The fields hold the point on the ground. The current antenna height is added on
                // both paths, so the stored start is the antenna; the panel takes it off again
                // when it shows the stored start.
                DemoMessage.Blh.H = tbH.data + Document.EnvironmentSet.AntCurrent.AntH;

                Document.BLH2XYh(DemoMessage.Blh, ref DemoMessage.Xyh);
            }
            DemoMessage.Begin();
            MessageBox.Show(Resources.Gps_Demo_Begin);

            // Parent is read before the control removes itself, because Remove clears Parent; the
            // form is closed only when the direct parent is a Form.
            Form f = this.Parent as Form;
            this.Parent.Controls.Remove(this);
            if (f != null)
            {
                f.Close();
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 将新坐标更新到界面上，支持平面坐标与大地坐标更新
        /// </summary>
        /// <param name="xyhNew"></param>
        private void UpdatePos(XYH xyhNew)
        {
            // Any other caption, such as NEZ or the mileage caption, leaves the fields unchanged.
            if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_xyh)        // 三维坐标
            {
                tbXorL.data = xyhNew.x;
                tbY.data = xyhNew.y;
                tbH.data = xyhNew.h;
            }
            else if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_BLH)    // 经纬度
            {
                BLH blhNew = new BLH();
                // The picked point's h is converted as given; no antenna height is added or
                // removed here.
                Document.xyh2BLH(xyhNew, ref blhNew);
                tbXorL.data = blhNew.B;
                tbY.data = blhNew.L;
                tbH.data = blhNew.H;
            }
        }

        /// <summary>
        /// Returns the start point as B/L/H. Plane coordinates in the fields are converted;
        /// otherwise (a mileage) the stored B/L/H is used, less the antenna height.
        /// </summary>
        private BLH StartPosAsBLH()
        {
            BLH blh = new BLH();
            // The NEZ caption counts as plane coordinates here, as it does in
            // borderedPanelPos_Click.
            if (borderedPanelPos.Text == Resources.Gps_Demo_StartPos_xyh ||
                borderedPanelPos.Text == Resources.Gps_Demo_StartPos_NEZ)
            {
                XYH xyh = new XYH();
                xyh.x = tbXorL.data;
                xyh.y = tbY.data;
                xyh.h = tbH.data;
                Document.xyh2BLH(xyh, ref blh);
            }
            else
            {
                blh.B = DemoMessage.Blh.B;
                blh.L = DemoMessage.Blh.L;
                blh.H = DemoMessage.Blh.H - Document.EnvironmentSet.AntCurrent.AntH;
            }
            return blh;
        }

        private void InitiaNEZ()
        {
            // All three labels come from the same IsShowXYH flag, read only here, so a later
            // change to the flag is picked up only when InitiaNEZ runs again.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }

        /// <summary>
        /// Both radios are wired to this handler, so it runs for the radio being unchecked and for
        /// the one being checked, and it acts on whichever is now checked. The mileage is set to
        /// the first section's start of the chosen alignment, and it is left as it was when that
        /// alignment has no sections.
        /// </summary>
        private void radioRoad_CheckedChanged(object sender, EventArgs e)
        {
            // Road
            if (radioRoad.Checked)
            {
                // 是否存在Road线元
                if (Document.SurveySet.RoadAlignment.Sections != null)
                {
                    // 将输入框的值更新到Road线元起始里程
                    this.tbXorL.data = Document.SurveySet.RoadAlignment.Sections[0].L0;
                }
            }
            else if (radioButtonLine.Checked)
            {
                // 是否存在Staking线元
                if (Document.SurveySet.StakingSection.Sections != null)
                {
                    // 将输入框的值更新到Staking线元起始里程
                    this.tbXorL.data = Document.SurveySet.StakingSection.Sections[0].L0;
                }
            }
        }
        #endregion

        /// <summary>
        /// 注册快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Registers the Return key with buttonStart and the same handler its click uses.
            this.AddKey(this.buttonStart, Keys.Return, this.buttonStart_Click);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the three QUADATIAButton instances created with it; the other child
            // controls are disposed through the Controls tree by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Gps_Demo));
            this.borderedPanelDirection = new QUADATIA.UI.Controls.BorderedPanel();
            this.comboBoxAzi = new System.Windows.Forms.ComboBox();
            this.borderedPanelSpeed = new QUADATIA.UI.Controls.BorderedPanel();
            this.checkRandSpeed = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbSpeed = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.borderedPanelRange = new QUADATIA.UI.Controls.BorderedPanel();
            this.checkRandRange = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbRange = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.borderedPanelPos = new QUADATIA.UI.Controls.BorderedPanel();
            this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonStart = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.labelh = new System.Windows.Forms.Label();
            this.labely = new System.Windows.Forms.Label();
            this.labelXorL = new System.Windows.Forms.Label();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbXorL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.radioE = new System.Windows.Forms.RadioButton();
            this.radioS = new System.Windows.Forms.RadioButton();
            this.radioW = new System.Windows.Forms.RadioButton();
            this.radioN = new System.Windows.Forms.RadioButton();
            this.panelMap = new System.Windows.Forms.Panel();
            this.panelRoad = new System.Windows.Forms.Panel();
            this.radioButtonLine = new System.Windows.Forms.RadioButton();
            this.radioRoad = new System.Windows.Forms.RadioButton();
            this.panelUser = new System.Windows.Forms.Panel();
            this.tbAngle = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.borderedPanelDirection.SuspendLayout();
            this.borderedPanelSpeed.SuspendLayout();
            this.borderedPanelRange.SuspendLayout();
            this.borderedPanelPos.SuspendLayout();
            this.panelMap.SuspendLayout();
            this.panelRoad.SuspendLayout();
            this.panelUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderedPanelDirection
            // 
            this.borderedPanelDirection.Controls.Add(this.panelMap);
            this.borderedPanelDirection.Controls.Add(this.comboBoxAzi);
            this.borderedPanelDirection.FlatAppearance = false;
            resources.ApplyResources(this.borderedPanelDirection, "borderedPanelDirection");
            this.borderedPanelDirection.Name = "borderedPanelDirection";
            // 
            // comboBoxAzi
            // 
            this.comboBoxAzi.Items.Add(resources.GetString("comboBoxAzi.Items"));
            this.comboBoxAzi.Items.Add(resources.GetString("comboBoxAzi.Items1"));
            this.comboBoxAzi.Items.Add(resources.GetString("comboBoxAzi.Items2"));
            this.comboBoxAzi.Items.Add(resources.GetString("comboBoxAzi.Items3"));
            resources.ApplyResources(this.comboBoxAzi, "comboBoxAzi");
            this.comboBoxAzi.Name = "comboBoxAzi";
            this.comboBoxAzi.SelectedIndexChanged += new System.EventHandler(this.comboBoxAzi_SelectedIndexChanged);
            // 
            // borderedPanelSpeed
            // 
            this.borderedPanelSpeed.Controls.Add(this.checkRandSpeed);
            this.borderedPanelSpeed.Controls.Add(this.label5);
            this.borderedPanelSpeed.Controls.Add(this.tbSpeed);
            this.borderedPanelSpeed.FlatAppearance = false;
            resources.ApplyResources(this.borderedPanelSpeed, "borderedPanelSpeed");
            this.borderedPanelSpeed.Name = "borderedPanelSpeed";
            // 
            // checkRandSpeed
            // 
            resources.ApplyResources(this.checkRandSpeed, "checkRandSpeed");
            this.checkRandSpeed.Name = "checkRandSpeed";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbSpeed
            // 
            this.tbSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSpeed.CaptionText = null;
            this.tbSpeed.data = 0.5;
            this.tbSpeed.InputType = QUADATIA.UI.InputType.Meter;
            resources.ApplyResources(this.tbSpeed, "tbSpeed");
            this.tbSpeed.Max = 1.7976931348623157E+308;
            this.tbSpeed.Min = -2147483648;
            this.tbSpeed.Name = "tbSpeed";
            this.tbSpeed.Sign = true;
            this.tbSpeed.Tag = "速度";
            // 
            // borderedPanelRange
            // 
            this.borderedPanelRange.Controls.Add(this.checkRandRange);
            this.borderedPanelRange.Controls.Add(this.label4);
            this.borderedPanelRange.Controls.Add(this.tbRange);
            this.borderedPanelRange.FlatAppearance = false;
            resources.ApplyResources(this.borderedPanelRange, "borderedPanelRange");
            this.borderedPanelRange.Name = "borderedPanelRange";
            // 
            // checkRandRange
            // 
            resources.ApplyResources(this.checkRandRange, "checkRandRange");
            this.checkRandRange.Name = "checkRandRange";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbRange
            // 
            this.tbRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRange.CaptionText = null;
            this.tbRange.data = 3;
            this.tbRange.InputType = QUADATIA.UI.InputType.Meter;
            resources.ApplyResources(this.tbRange, "tbRange");
            this.tbRange.Max = 1.7976931348623157E+308;
            this.tbRange.Min = -2147483648;
            this.tbRange.Name = "tbRange";
            this.tbRange.Sign = true;
            this.tbRange.Tag = "范围";
            // 
            // borderedPanelPos
            // 
            this.borderedPanelPos.Controls.Add(this.buttonGraph);
            this.borderedPanelPos.Controls.Add(this.buttonList);
            this.borderedPanelPos.Controls.Add(this.buttonStart);
            this.borderedPanelPos.Controls.Add(this.labelh);
            this.borderedPanelPos.Controls.Add(this.labely);
            this.borderedPanelPos.Controls.Add(this.labelXorL);
            this.borderedPanelPos.Controls.Add(this.tbH);
            this.borderedPanelPos.Controls.Add(this.tbY);
            this.borderedPanelPos.Controls.Add(this.tbXorL);
            this.borderedPanelPos.FlatAppearance = false;
            resources.ApplyResources(this.borderedPanelPos, "borderedPanelPos");
            this.borderedPanelPos.Name = "borderedPanelPos";
            this.borderedPanelPos.Click += new System.EventHandler(this.borderedPanelPos_Click);
            // 
            // buttonGraph
            // 
            this.buttonGraph.AsSwitch = false;
            this.buttonGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraph.ButtonBackground")));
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
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // buttonList
            // 
            this.buttonList.AsSwitch = false;
            this.buttonList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonList.ButtonBackground")));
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
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.AsSwitch = false;
            this.buttonStart.ButtonBackground = null;
            this.buttonStart.ButtonBorder = true;
            this.buttonStart.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonStart.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonStart.ButtonBorderWidth = 1;
            this.buttonStart.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonStart.ButtonTransparanceBackground = false;
            this.buttonStart.Checked = false;
            this.buttonStart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonStart.FlatApperance = false;
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // labelh
            // 
            resources.ApplyResources(this.labelh, "labelh");
            this.labelh.Name = "labelh";
            // 
            // labely
            // 
            resources.ApplyResources(this.labely, "labely");
            this.labely.Name = "labely";
            // 
            // labelXorL
            // 
            resources.ApplyResources(this.labelXorL, "labelXorL");
            this.labelXorL.Name = "labelXorL";
            // 
            // tbH
            // 
            this.tbH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbH.CaptionText = null;
            this.tbH.data = 0;
            this.tbH.InputType = QUADATIA.UI.InputType.Meter;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.Max = 1.7976931348623157E+308;
            this.tbH.Min = -2147483648;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            this.tbH.Tag = "大地高";
            // 
            // tbY
            // 
            this.tbY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbY.CaptionText = null;
            this.tbY.data = 1.9896753472735356;
            this.tbY.InputType = QUADATIA.UI.InputType.Lon;
            resources.ApplyResources(this.tbY, "tbY");
            this.tbY.Max = 1.7976931348623157E+308;
            this.tbY.Min = -2147483648;
            this.tbY.Name = "tbY";
            this.tbY.Sign = true;
            this.tbY.Tag = "纬度";
            // 
            // tbXorL
            // 
            this.tbXorL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbXorL.CaptionText = null;
            this.tbXorL.data = 0.40142572795869574;
            this.tbXorL.InputType = QUADATIA.UI.InputType.Lat;
            resources.ApplyResources(this.tbXorL, "tbXorL");
            this.tbXorL.Max = 1.7976931348623157E+308;
            this.tbXorL.Min = -2147483648;
            this.tbXorL.Name = "tbXorL";
            this.tbXorL.Sign = true;
            this.tbXorL.Tag = "经度";
            // 
            // radioE
            // 
            resources.ApplyResources(this.radioE, "radioE");
            this.radioE.Name = "radioE";
            // 
            // radioS
            // 
            resources.ApplyResources(this.radioS, "radioS");
            this.radioS.Name = "radioS";
            // 
            // radioW
            // 
            resources.ApplyResources(this.radioW, "radioW");
            this.radioW.Name = "radioW";
            // 
            // radioN
            // 
            resources.ApplyResources(this.radioN, "radioN");
            this.radioN.Name = "radioN";
            // 
            // panelMap
            // 
            this.panelMap.Controls.Add(this.radioN);
            this.panelMap.Controls.Add(this.radioW);
            this.panelMap.Controls.Add(this.radioE);
            this.panelMap.Controls.Add(this.radioS);
            resources.ApplyResources(this.panelMap, "panelMap");
            this.panelMap.Name = "panelMap";
            // 
            // panelRoad
            // 
            this.panelRoad.Controls.Add(this.radioButtonLine);
            this.panelRoad.Controls.Add(this.radioRoad);
            resources.ApplyResources(this.panelRoad, "panelRoad");
            this.panelRoad.Name = "panelRoad";
            // 
            // radioButtonLine
            // 
            resources.ApplyResources(this.radioButtonLine, "radioButtonLine");
            this.radioButtonLine.Name = "radioButtonLine";
            this.radioButtonLine.CheckedChanged += new System.EventHandler(this.radioRoad_CheckedChanged);
            // 
            // radioRoad
            // 
            resources.ApplyResources(this.radioRoad, "radioRoad");
            this.radioRoad.Name = "radioRoad";
            this.radioRoad.CheckedChanged += new System.EventHandler(this.radioRoad_CheckedChanged);
            // 
            // panelUser
            // 
            this.panelUser.Controls.Add(this.tbAngle);
            this.panelUser.Controls.Add(this.label6);
            resources.ApplyResources(this.panelUser, "panelUser");
            this.panelUser.Name = "panelUser";
            // 
            // tbAngle
            // 
            this.tbAngle.CaptionText = null;
            this.tbAngle.data = 0;
            this.tbAngle.InputType = QUADATIA.UI.InputType.Decimal;
            resources.ApplyResources(this.tbAngle, "tbAngle");
            this.tbAngle.Max = 0;
            this.tbAngle.Min = 0;
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Sign = true;
            this.tbAngle.Tag = "角度";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ctl_Gps_Demo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelUser);
            this.Controls.Add(this.panelRoad);
            this.Controls.Add(this.borderedPanelPos);
            this.Controls.Add(this.borderedPanelRange);
            this.Controls.Add(this.borderedPanelSpeed);
            this.Controls.Add(this.borderedPanelDirection);
            this.Name = "ctl_Gps_Demo";
            resources.ApplyResources(this, "$this");
            this.borderedPanelDirection.ResumeLayout(false);
            this.borderedPanelSpeed.ResumeLayout(false);
            this.borderedPanelRange.ResumeLayout(false);
            this.borderedPanelPos.ResumeLayout(false);
            this.panelMap.ResumeLayout(false);
            this.panelRoad.ResumeLayout(false);
            this.panelUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
