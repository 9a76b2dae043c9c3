/*
 * Collects live GPS position readings into an AveragePointCollection while averaging is on, and
 * shows the running average, its spread, a row per reading and a chart. The start button
 * subscribes Position_GetNewData to Document.GpsMsg.Position.GetNewData. That handler filters each
 * reading by solution type and RMS, converts it to corrected plane coordinates, and hands the UI
 * update to the form's thread through Invoke. It unsubscribes when the stop rules in
 * Document.SurveySet.AverageLimit are met. Those limits are loaded into the settings panel on
 * Initialize and written back before each start and on Release. apc, the listDetail rows and the
 * chart points are kept index-aligned, one entry per accepted reading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QUADATIA;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using QUADATIA.UI;

namespace ElviTor
{
    /// <summary>平均值计算窗体
    /// </summary> 
    public partial class frmAverage : FormEx
    {
        #region 静态属性、字段
        /// <summary>按钮按下时的颜色
        /// </summary>
        private static Color pressedColor = Color.FromArgb(128, 255, 128);

        /// <summary>
        /// Backs Instance; stays null until the first access creates the form, and later accesses
        /// return that same object.
        /// </summary>
        static frmAverage s_Instance = null;

        /// <summary>获取唯一实例
        /// </summary>
        public static frmAverage Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmAverage();
                }
                return s_Instance;
            }
        }
        #endregion

        #region 属性、变量
        /// <summary>
        /// Entry i here is row i of listDetail and point i of ctlRmsChart1; btnDelete_Click removes
        /// the same index from all three.
        /// </summary>
        AveragePointCollection apc = new AveragePointCollection();
        
        /// <summary>正在收集点
        /// </summary>
        bool averaging = false;

        /// <summary>
        /// The order of this array is the order of comboType's items, so UpdateLimit maps
        /// SelectedIndex to a type and back through it. The filter in Position_GetNewData compares
        /// enum values, not positions in this array.
        /// </summary>
        GpsPositionType[] ListTypes = new GpsPositionType[] {
        GpsPositionType.FixedSolution,GpsPositionType.FloatSolution,GpsPositionType.SinglePoint,
        GpsPositionType.PseudorangeDifferential, GpsPositionType.DopplerPositioning};

        /// <summary>获取平均点集合
        /// </summary>
        public AveragePointCollection Apc 
        {
            get { return apc; }
        }

        /// <summary>获取平均后的站心
        /// </summary>
        public XYH AverageXYH
        {
            get { return apc.AverageXYH; }
        }

        /// <summary>获取平均后的大地坐标
        /// </summary>
        public BLH AverageBLH
        {
            get { return apc.AverageBLH; }
        }

        /// <summary>获取开始时间
        /// </summary>
        public DateTime DtBegin
        {
            // With no readings yet, both DtBegin and DtEnd fall back to the current time rather
            // than throwing.
            get { return apc.Count > 0 ? apc[0].DT : DateTime.Now; }
        }
        /// <summary>获取结束时间
        /// </summary>
        public DateTime DtEnd
        {
            get { return apc.Count > 0 ? apc[apc.Count - 1].DT : DateTime.Now; }
        }

        /// <summary>解状态
        /// </summary>
        public GpsPositionType PositionType
        {
            get { return apc.PositionType; }
        }

        /// <summary>平均个数
        /// </summary>
        public int AverageTime
        {
            // This is the number of readings collected, not a duration.
            get { return apc.Count; }
        }

        /// <summary>获取 X方向均方差
        /// </summary>
        public double DeltaX
        {
            get { return apc.DeltaX; }
        }

        /// <summary>获取 Y方向均方差
        /// </summary>
        public double DeltaY
        {
            get { return apc.DeltaY; }
        }

        /// <summary>获取 H方向均方差
        /// </summary>
        public double DeltaH
        {
            get { return apc.DeltaH; }
        }
        #endregion

        #region 构造、初始化、释放
        private frmAverage()
            : base()
        {
            InitializeComponent();

            this.KeepWhenClosing = true;

            // Fills comboType in ListTypes order so that its SelectedIndex can index ListTypes
            // directly.
            foreach (GpsPositionType type in ListTypes)
            {
                comboType.Items.Add(Info.TypeToExplaination((int)type));
            }
        }

        protected override void Initialize()
        {
            base.Initialize();

            // The chart's axis choice follows the survey setting each time the form is
            // initialized.
            ctlRmsChart1.IsXyh = Document.SurveySet.IsShowXYH;
            // Limits must be copied into the controls first, because btStart_Click below reads
            // them straight back with UpdateLimit(false). Setting cbAverageMode.SelectedIndex here
            // can raise cbAverageMode_SelectedIndexChanged, which recalculates apc.
            UpdateLimit(true);

            // Clearing averaging makes the btStart_Click call below take its start branch, so
            // opening the form begins collecting at once.
            averaging = false;
            apc.Clear();
            listDetail.Items.Clear();

            // Passing btnResult as sender shows the result panel and hides the other three.
            btnTabLike(this.btnResult, new EventArgs());

            btStart_Click(this.btStart, new EventArgs());

            InitiaNEZ();
        }

        private void InitiaNEZ()
        {
            // Captions switch between X/Y/H and N/E/Z naming depending on IsShowXYH. The column
            // indices used here match the sub-item order built in Position_GetNewData.
            label4.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label5.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            label1.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            label9.Text = NEZcoordinate.DxToDN(Document.SurveySet.IsShowXYH);
            label10.Text = NEZcoordinate.DyToDE(Document.SurveySet.IsShowXYH);
            label11.Text = NEZcoordinate.DhToDZ(Document.SurveySet.IsShowXYH);
            listDetail.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listDetail.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            listDetail.Columns[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);

            // Columns 8–10 hold the receiver's own RMS values and columns 11–13 each reading's
            // absolute deviation from the current average.
            if (Document.SurveySet.IsShowXYH)
            {
                listDetail.Columns[8].Text = ElviTor.Properties.Resources.ItemBackDX;//"DX_Back"
                listDetail.Columns[9].Text = ElviTor.Properties.Resources.ItemBackDY;
                listDetail.Columns[10].Text = ElviTor.Properties.Resources.ItemBackDH;
                listDetail.Columns[11].Text = "dX";
                listDetail.Columns[12].Text = "dY";
                listDetail.Columns[13].Text = "dH";
            }
            else
            {
                listDetail.Columns[8].Text = ElviTor.Properties.Resources.ItemBackDN;//"DN_Back"
                listDetail.Columns[9].Text = ElviTor.Properties.Resources.ItemBackDE;
                listDetail.Columns[10].Text = ElviTor.Properties.Resources.ItemBackDZ;
                listDetail.Columns[11].Text = "dN";
                listDetail.Columns[12].Text = "dE";
                listDetail.Columns[13].Text = "dZ";
            }
        }

        protected override void Release()
        {
            // Saves the panel settings into the shared limits and detaches the handler so no
            // readings arrive after the form is released.
            UpdateLimit(false);
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
            base.Release();
        }

        /// <summary>以模态窗体显示
        /// </summary>
        /// <param name="boss"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(Control boss)
        {
            // Boss is set before the modal call so it is in place while the dialog runs.
            Boss = boss;
            return this.ShowDialog();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// Toggles collection. Stopping detaches the handler but keeps the readings already
        /// collected; starting first saves the settings, then clears apc, the chart and the list
        /// together so their indices stay aligned.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            if (averaging)
            {
                this.btStart.Text = ElviTor.Properties.Resources.Average_btText_Start;
                averaging = false;
                Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
            }
            else
            {
                UpdateLimit(false);

                averaging = true;
                apc.Clear();
                ctlRmsChart1.Points.Clear();
                listDetail.Items.Clear();
                this.btStart.Text = ElviTor.Properties.Resources.Average_btText_Stop;

                Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
            }

            // Settings and the averaging method are locked while collecting so the limits cannot
            // change under the running handler.
            this.cbAverageMode.Enabled = this.panelSet.Enabled = !averaging;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Acts as a tab strip: only the panel whose button was the sender becomes visible and
        /// checked. The delete button is shown only with the detail list, the one view where a row
        /// can be selected.
        /// </summary>
        private void btnTabLike(object sender, EventArgs e)
        {
            this.btnResult.Checked = this.panelResult.Visible = sender == this.btnResult;
            this.btnSet.Checked = this.panelSet.Visible = sender == this.btnSet;
            this.btnDetail.Checked = this.btnDelete.Visible = this.listDetail.Visible = sender == this.btnDetail;
            this.btnChart.Checked = this.panelExChart.Visible = sender == this.btnChart;
        }

        /// <summary>
        /// Removes the selected reading from the list, apc and the chart at the same index,
        /// recalculates, and refreshes every value derived from the average. The first column keeps
        /// each row's original sequence number, so remaining rows are not renumbered.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listDetail.SelectedIndices.Count == 0) return;

            int i = listDetail.SelectedIndices[0];

            string strmessage = string.Format(ElviTor.Properties.Resources.MSG_AVERAGE_DELETE_CONFIRM, listDetail.Items[i].Text);

            if (MessageBox.Show(strmessage, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            // All three removals use the same index i; doing only some of them would misalign apc
            // with the rows and chart points.
            listDetail.Items.RemoveAt(i);
            apc.RemoveAt(i);
            ctlRmsChart1.Points.RemoveAt(i);
            apc.Calculate();

            tbResultX.Text = apc.AverageXYH.x.ToString();
            tbResultY.Text = apc.AverageXYH.y.ToString();
            tbResultH.Text = apc.AverageXYH.h.ToString();

            lbdx.Text = ElviTor.Properties.Resources.Worn_Dx + apc.DeltaX.ToString("F4");
            lbdy.Text = ElviTor.Properties.Resources.Worn_Dy + apc.DeltaY.ToString("F4");
            lbdh.Text = ElviTor.Properties.Resources.Worn_Dh + apc.DeltaH.ToString("F4");

            // Every row's deviation columns change because the average moved, not just the rows
            // near the deleted one.
            for (int j = 0; j < apc.Count; j++)
            {
                AveragePoint p = apc[j];
                listDetail.Items[j].SubItems[11].Text = Math.Abs(p.xyh.x - apc.AverageXYH.x).ToString("#0.0000");
                listDetail.Items[j].SubItems[12].Text = Math.Abs(p.xyh.y - apc.AverageXYH.y).ToString("#0.0000");
                listDetail.Items[j].SubItems[13].Text = Math.Abs(p.xyh.h - apc.AverageXYH.h).ToString("#0.0000");
            }

            // Selection moves to the row that took the deleted one's place. Example: with 5 rows
            // and i = 4, 4 rows remain, so row 3 is selected; deleting the only row selects
            // nothing.
            if (listDetail.Items.Count > i)
            {
                listDetail.Items[i].Selected = listDetail.Items[i].Focused = true;
            }
            else if (i - 1 >= 0)
            {
                listDetail.Items[i - 1].Selected = listDetail.Items[i - 1].Focused = true;
            }
            listDetail.Focus();
        }

        private void checkTime_CheckStateChanged(object sender, EventArgs e)
        {
            // The count box is usable only while the count condition is ticked; the same pattern
            // follows for type and RMS.
            this.tbTimes.Enabled = this.checkTime.Checked;
        }

        private void checkType_CheckStateChanged(object sender, EventArgs e)
        {
            this.comboType.Enabled = this.checkType.Checked;
        }

        private void checkRMS_CheckStateChanged(object sender, EventArgs e)
        {
            this.tbRMSx.Enabled = this.tbRMSy.Enabled = this.tbRMSh.Enabled = this.checkRMS.Checked;
        }

        private void cbAverageMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen method is written to the shared settings at once, and the collected
            // readings are re-averaged with it without restarting.
            Document.SurveySet.AverageLimit.CurrentMethod = (AverageMethod)this.cbAverageMode.SelectedIndex;

            apc.Calculate();

            tbResultX.Text = apc.AverageXYH.x.ToString();
            tbResultY.Text = apc.AverageXYH.y.ToString();
            tbResultH.Text = apc.AverageXYH.h.ToString();

            lbdx.Text = ElviTor.Properties.Resources.Worn_Dx + apc.DeltaX.ToString("F4");
            lbdy.Text = ElviTor.Properties.Resources.Worn_Dy + apc.DeltaY.ToString("F4");
            lbdh.Text = ElviTor.Properties.Resources.Worn_Dh + apc.DeltaH.ToString("F4");
        }
        #endregion

        #region 方法
        /// <summary>
        /// Returns true when the receiver is connected or in demo mode; otherwise shows a message
        /// and returns false.
        /// </summary>
        private bool GpsStatusCheck()
        {
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                return true;
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
                return false;
            }
        }

        /// <summary>接收Position接口信息
        /// </summary>
        /// <param name="m"></param>
        private void Position_GetNewData(GpsPoint m)
        {
            // Handles one reading. It runs the acceptance filters, builds the corrected point, and
            // adds it through processResult on the form's thread. It then decides whether to stop.
            AverageCondition condition;
            EventHandler processResult;
            EventHandler processFalse = null;

            try
            {
                // With IsEachPosType, a reading is dropped when its PositionType enum value is
                // greater than LowType. With IsReachRMS, it is dropped when any axis RMS exceeds
                // its limit. Example: with the designer defaults of 0.02/0.02/0.03, a reading with
                // HRms 0.05 is ignored.
                condition = Document.SurveySet.AverageLimit;
                //判断是否符合解状态的条件
                if (condition.IsEachPosType && m.PositionType > condition.LowType) return;
                if (condition.IsReachRMS && (m.XRms > condition.DeltaX || m.YRms > condition.DeltaY || m.HRms > condition.DeltaH)) return;
                AveragePoint ap = new AveragePoint();



                // Geodetic coordinates are corrected by the project's regulate offsets, and height
                // also by the current antenna height, before projection.
                ap.blh.B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                ap.blh.L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                ap.blh.H = m.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH;
                ap.dx = m.XRms;
                ap.dy = m.YRms;
                ap.dh = m.HRms;
                ap.GpsPosType = m.PositionType;

                // BLH2XYh fills ap.xyh through ref; the truckpt offsets are then subtracted from
                // the projected values.
                Document.BLH2XYh(ap.blh, ref ap.xyh);
                ap.xyh.x -= Document.ProjectData.truckpt.Dx;
                ap.xyh.y -= Document.ProjectData.truckpt.Dy;
                ap.xyh.h -= Document.ProjectData.truckpt.Dh;
                ap.DT=Document.GpsMsg.Time.Data;
                // The reading is added to apc in processResult on the form's thread, together with
                // the matching list row and chart point.

                #region 各种事件
                processResult = delegate
                    {
                        // The average and deltas shown below are read straight after Add, with no
                        // Calculate call in this delegate.
                        apc.Add(ap);
                        this.btStart.Text = apc.Count.ToString() + "  " + ElviTor.Properties.Resources.Average_btText_Stop;

                        tbResultX.Text = apc.AverageXYH.x.ToString();
                        tbResultY.Text = apc.AverageXYH.y.ToString();
                        tbResultH.Text = apc.AverageXYH.h.ToString();

                        lbdx.Text = ElviTor.Properties.Resources.Worn_Dx + apc.DeltaX.ToString("F4");
                        lbdy.Text = ElviTor.Properties.Resources.Worn_Dy + apc.DeltaY.ToString("F4");
                        lbdh.Text = ElviTor.Properties.Resources.Worn_Dh + apc.DeltaH.ToString("F4");
                        lbPosType.Text = ElviTor.Properties.Resources.Txt_SolutionStatus + Info.TypeToExplaination((int)apc.PositionType);

                        // Runs before the new row is added, so the list has one row fewer than apc
                        // and j indexes only the earlier readings.
                        for (int j = 0; j < listDetail.Items.Count; j++)
                        {
                            AveragePoint p = apc[j];
                            listDetail.Items[j].SubItems[11].Text = Math.Abs(p.xyh.x - apc.AverageXYH.x).ToString("#0.0000");
                            listDetail.Items[j].SubItems[12].Text = Math.Abs(p.xyh.y - apc.AverageXYH.y).ToString("#0.0000");
                            listDetail.Items[j].SubItems[13].Text = Math.Abs(p.xyh.h - apc.AverageXYH.h).ToString("#0.0000");
                        }

                        // The row text is apc.Count, a 1-based sequence number. The sub-items
                        // follow the fourteen column order that InitiaNEZ relabels by index.
                        ListViewItem tmpLvi = new ListViewItem(apc.Count.ToString());
                        tmpLvi.SubItems.Add(ap.xyh.x.ToString());
                        tmpLvi.SubItems.Add(ap.xyh.y.ToString());
                        tmpLvi.SubItems.Add(ap.xyh.h.ToString());
                        tmpLvi.SubItems.Add(Dms.ToString(ap.blh.B, Dms.StringType.S, true, true));
                        tmpLvi.SubItems.Add(Dms.ToString(ap.blh.L, Dms.StringType.S, true, false));
                        tmpLvi.SubItems.Add(ap.blh.H.ToString());
                        tmpLvi.SubItems.Add(Info.TypeToExplaination((int)m.PositionType));
                        tmpLvi.SubItems.Add(ap.dx.ToString());
                        tmpLvi.SubItems.Add(ap.dy.ToString());
                        tmpLvi.SubItems.Add(ap.dh.ToString());

                        tmpLvi.SubItems.Add(Math.Abs(ap.xyh.x - apc.AverageXYH.x).ToString("#0.0000"));
                        tmpLvi.SubItems.Add(Math.Abs(ap.xyh.y - apc.AverageXYH.y).ToString("#0.0000"));
                        tmpLvi.SubItems.Add(Math.Abs(ap.xyh.h - apc.AverageXYH.h).ToString("#0.0000"));

                        listDetail.Items.Add(tmpLvi);

                        // The chart point carries the same label as the row, then the scale is
                        // recomputed and the chart repainted.
                        ctlRmsChart1.Points.Add(new RCPoint(tmpLvi.SubItems[0].Text, ap.xyh.x, ap.xyh.y, ap.xyh.h));
                        ctlRmsChart1.GetScale();
                        ctlRmsChart1.Invalidate();
                    };

                try
                {
                    // Invoke waits until processResult has finished. Any exception from the update
                    // or from Invoke itself is ignored, and the stop checks below still run.
                    Invoke(processResult);
                }
                catch { }

                // processFalse is still null at this point, so it is built on each call. It puts
                // the button and panels back into the stopped state.
                if (processFalse == null)
                {
                    processFalse = delegate
                    {
                        averaging = false;
                        this.btStart.Text = ElviTor.Properties.Resources.Average_btText_Start;

                        this.cbAverageMode.Enabled = this.panelSet.Enabled = true;
                    };
                }
                #endregion

                // Averaging can be switched off by the user while a reading is in flight. That
                // reading has already been added above; here the handler is detached again and the
                // UI reset.
                if (!averaging)
                {
                    Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                    try
                    {
                        Invoke(processFalse);
                    }
                    catch { }
                    return;

                }

                // With RMS on, collection stops once apc is no longer initializing and all three
                // deltas are within the limits. When the count condition is also on, it
                // additionally waits for TimeCount readings. With RMS off, only the count rule
                // applies. With neither, collection runs until the user stops it. Example: RMS
                // off, TimeCount 10 means it stops right after the 10th accepted reading.
                if (condition.IsReachRMS)
                {
                    if (!apc.Initializing && apc.DeltaX <= condition.DeltaX && apc.DeltaY <= condition.DeltaY
                         && apc.DeltaH <= condition.DeltaH)
                    {
                        if (condition.IsReachTime)
                        {
                            if (apc.Count >= condition.TimeCount)
                            {
                                Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                                try
                                {
                                    Invoke(processFalse);
                                }
                                catch { }
                                return;
                            }
                        }
                        else
                        {
                            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                            try
                            {
                                Invoke(processFalse);
                            }
                            catch { }
                            return;
                        }

                    }
                }
                else if (condition.IsReachTime && apc.Count >= condition.TimeCount)
                {
                    Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                    try
                    {
                        Invoke(processFalse);
                    }
                    catch { }
                    return;

                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>更新设置参数
        /// </summary>
        /// <param name="doc2loc"></param>
        public void UpdateLimit(bool doc2loc)
        {
            // limit is the shared settings object itself. With doc2loc false, its fields are
            // overwritten in place from the controls; with true, they are copied into the
            // controls.
            AverageCondition limit = Document.SurveySet.AverageLimit;
            if (doc2loc)
            {
                //平均条件设置
                this.tbTimes.Enabled = this.checkTime.Checked = limit.IsReachTime;
                this.tbTimes.Text = limit.TimeCount.ToString();

                this.comboType.Enabled = this.checkType.Checked = limit.IsEachPosType;
                // IndexOf gives -1 when LowType is not in ListTypes, which leaves comboType with
                // no selection.
                this.comboType.SelectedIndex = Array.IndexOf(ListTypes, limit.LowType);

                this.tbRMSx.Enabled = this.tbRMSy.Enabled = this.tbRMSh.Enabled = this.checkRMS.Checked = limit.IsReachRMS;
                this.tbRMSx.Text = limit.DeltaX.ToString("#0.0000");
                this.tbRMSy.Text = limit.DeltaY.ToString("#0.0000");
                this.tbRMSh.Text = limit.DeltaH.ToString("#0.0000");
                this.cbAverageMode.SelectedIndex = (int)limit.CurrentMethod;
            }
            else
            {
                //平均条件设置
                limit.IsReachTime = checkTime.Checked;
                // The count is truncated to an integer and kept at least 1. Example: 7.9 becomes
                // 7, and 0 or -3 becomes 1.
                limit.TimeCount = (int)tbTimes.data;
                if (limit.TimeCount < 1) limit.TimeCount = 1;

                limit.IsEachPosType = checkType.Checked;
                // With no selection, the previous LowType is kept.
                if (comboType.SelectedIndex >= 0) limit.LowType = ListTypes[comboType.SelectedIndex];

                limit.IsReachRMS = checkRMS.Checked;
                limit.DeltaX = tbRMSx.data;
                limit.DeltaY = tbRMSy.data;
                limit.DeltaH = tbRMSh.data;
                // The method is taken by item position, so cbAverageMode's item order must match
                // the AverageMethod values.
                limit.CurrentMethod = (AverageMethod)this.cbAverageMode.SelectedIndex;
            }
        }

        protected override void RegistAccelerator()
        {
            // Enter confirms, Escape cancels, and Ctrl+Enter toggles collection through the same
            // handler as the start button.
            this.AddKey(this.btOK, Keys.Return, new EventHandler(btOK_Click));
            this.AddKey(this.btCancel, Keys.Escape, new EventHandler(btCancel_Click));
            this.AddKey(this.btStart, Keys.Control | Keys.Return, new EventHandler(btStart_Click));
        }
        #endregion


    };
}
