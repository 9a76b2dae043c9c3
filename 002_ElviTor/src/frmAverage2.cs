/*
 * Runs a point survey that combines a static receiver session with repeated averaging in rounds. A
 * start click copies the settings panel into the shared survey conditions, sends a static-start
 * command to the receiver, subscribes to live positions and starts a timer. Each position that
 * passes the position-type and RMS filters is corrected, projected to plane coordinates and added
 * to apc. When a round's epoch count (and RMS limits, if enabled) is reached, the round is saved
 * to the project store and listed, and apc is cleared for the next round. Collection ends after
 * the planned number of rounds, on a stop or cancel click, or when the timer fires and the user
 * answers; the position handler makes every UI change through Invoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using QUADATIA.UI;

namespace ElviTor
{
    public partial class frmAverage2 : FormEx
    {
        #region 本窗体的全局变量

        //唯一实例类对象字段
        static frmAverage2 s_Instance; //唯一的实例字段
        /// <summary>
        /// Parameterless delegate used to pass methods and lambdas to Invoke so they run on the
        /// form's thread.
        /// </summary>
        private delegate void MyEventHandle();//定义一个委托
        /// <summary>
        /// Holds only the epochs of the round in progress: it is cleared on Initialize, on start,
        /// and in UpdateOneRoundUI after each finished round, so the public properties below read
        /// that round.
        /// </summary>
        private AveragePointCollection apc = new AveragePointCollection();
        private static System.Drawing.Color pressedColor = System.Drawing.Color.FromArgb(128, 255, 128);

        //记录当前开始进行的测回序号
        private int m_curavgptcount = 0;
        //记录点名前缀及静态文件名
        private string m_pointname = String.Empty;
        /// <summary>
        /// Static file name sent with Static_Start; with m_pointname it is filled by
        /// GetCurrentContent and shown again by SetCurrentContent, so both carry over between
        /// openings of the single instance.
        /// </summary>
        private string m_sfilename = String.Empty;

        //当前正在静态搜索状态标志，这个标志非常重要，表明当前应该响应GPS单点位置来处理
        //每次记录后，然后不是正在搜索状态的话就必须停止接收GPS的点位处理
        private volatile bool averaging;

        /// <summary>
        /// The combo items are added in this order in the constructor, so a combo index maps
        /// straight to an entry here (GetCurrentContent) and Array.IndexOf maps an entry back to an
        /// index (SetCurrentContent).
        /// </summary>
        private GpsPositionType[] ListTypes = {
            GpsPositionType.SingleSolution,
            GpsPositionType.DifferentialSolution,
            GpsPositionType.FloatingSolution,
            GpsPositionType.FixedAmbiguitySolution,
            GpsPositionType.OmnistarDgpsSolution
                };

        #endregion

        #region 本窗体的构造过程

        /// <summary>
        /// Private, so the form is only reached through Instance.
        /// </summary>
        private frmAverage2()
        {
            InitializeComponent();
            KeepWhenClosing = true;
            // About 30.5 s; see the stop and restart in Position_GetNewData for how this becomes
            // an idle limit.
            CheckTimer.Interval = 30500;
            foreach (GpsPositionType t in ListTypes)
                comboType.Items.Add(Info.TypeToExplaination((int)t));
        }

        protected override void Initialize()
        {
            // Resets the view to a stopped state: it reloads the inputs from shared settings,
            // stops the timer, clears the round and every list, and selects the result tab.
            base.Initialize();
            SetCurrentContent();

            StopTimer();
            averaging = false;
            apc.Clear();
            listDetail.Items.Clear();
            lvResult.Items.Clear();
            ctlRmsChart1.Points.Clear();
            btnTabLike(btnResult, new EventArgs());
        }
        protected override void Release()
        {
            //如果应用程序强行关闭时，有可能正在进行搜索过程，此时需要中止过程
            StopTimer();
            // Removing a new delegate works because delegates compare equal by target and method;
            // removing one that is not subscribed does nothing.
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);

            base.Release();
        }
        public DialogResult ShowDialog(Control boss)
        {
            Boss = boss;
            return base.ShowDialog();
        }
        #endregion
        #region 属性定义

        //本窗体退出返回后，用这些属性亦可获取测回法的平均成果信息
        //0、平均点集合
        public AveragePointCollection Apc
        {
            get { return apc; }
        }
        //1、得到观测平均结果的平面坐标
        public XYH AverageXYH
        {
            get { return apc.AverageXYH; }
        }
        //2、得到观测平均结果的大地坐标
        public BLH AverageBLH
        {
            get { return apc.AverageBLH; }
        }
        //3、得到首个观测历元的时间
        public DateTime DtBegin
        {
            get
            {
                // With no epochs this returns the current time instead of indexing into an empty
                // collection.
                if (apc.Count <= 0) return DateTime.Now;
                return apc[0].DT;
            }
        }//观测开始时间

        //4、得到末个观测历元的时间
        public DateTime DtEnd
        {
            get
            {
                if (apc.Count <= 0) return DateTime.Now;
                return apc[apc.Count - 1].DT;
            }
        }//观测截至时间

        //5、解的类型
        public GpsPositionType PositionType
        {
            get { return apc.PositionType; }
        }
        //6、平均的测回数
        public int AverageTime
        {
            get { return apc.Count; }
        }
        //7、X方向精度
        public double DeltaX
        {
            get { return apc.DeltaX; }
        }
        //8、Y方向精度
        public double DeltaY
        {
            get { return apc.DeltaY; }
        }
        //9、H方向精度
        public double DeltaH
        {
            get { return apc.DeltaH; }
        }

        #endregion
        #region 控件事件处理函数

        //开始或停止静定动作
        private void btStart_Click(object sender, EventArgs e)
        {
            // The same button starts and stops; the averaging flag decides which.
            if (averaging)
            {//如果已经开始静态搜索，点击时中断
                StopTimer();
                StopAvgCollect(true);
            }
            else
            {//否则开始静定动作
                //先检查当前的数据输入的合理性
                //先读取输入时，注意数据合理性的判断减小出错的可能
                if (!GetCurrentContent())
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                    return;
                }

                //开始静定动作
                if (!StartStatic()) return;

                //清空以往的数据，以便重新计算并显示
                averaging = true;
                // These resets run only after StartStatic succeeds, so a rejected start leaves the
                // earlier results on screen.
                m_curavgptcount = 0;//清零观测历元次数计数值
                apc.Clear();
                ctlRmsChart1.Points.Clear();
                listDetail.Items.Clear();
                lvResult.Items.Clear();
                btStart.Text = Properties.Resources.Average_btText_Stop;

                //附加后续的GPS定位数据处理机制
                Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
                StartTimer();
            }
            // Locks the settings while collecting, so the values read by GetCurrentContent cannot
            // change mid-run.
            panelSet.Enabled = !averaging;
        }

        /// <summary>
        /// Stops any running static session, reads its settings and, if that read fails, writes mo
        /// 1 and bo 5 after an error message. It then starts the session with the antenna height in
        /// whole millimetres, truncated: 1.2345 m gives 1234. Return codes 0 and 5 continue; 1, 2,
        /// 3 and any other code show a message and return false, as does a failed command without a
        /// message.
        /// </summary>
        private bool StartStatic()
        {
            //以下是进行静定动作之前的特殊处理过程
            int mo = 1;
            int bo = 0;
            Cursor.Current = Cursors.WaitCursor;
            Document.Gps.QuadatiaCmd.Static_Stop();
            if (!Document.Gps.QuadatiaCmd.Static_GetStatic(ref mo, ref bo))
            {
                mo = 1; bo = 5;
                MessageBox.Show(Properties.Resources.Msg_Static_StartErr);
                Document.Gps.QuadatiaCmd.Static_SetStatic(mo, bo);
            }
            Cursor.Current = Cursors.Default;

            //开始静定动作
            double staticheight = Document.EnvironmentSet.AntCurrent.AntH;
            int ret;
            if (!Document.Gps.QuadatiaCmd.Static_Start((int)(staticheight * 1000), m_sfilename, out ret))
                return false;

            //根据返回结果进行不同的流程处理
            switch (ret)
            {
                case 0:
                case 5:
                    break;
                case 1:
                    MessageBox.Show(Properties.Resources.Msg_Static_WrongMode);
                    return false;
                case 2:
                    MessageBox.Show(Properties.Resources.Msg_Static_FileExist);
                    return false;
                case 3:
                    MessageBox.Show(Properties.Resources.Msg_Static_ParError);
                    return false;
                default:
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                    return false;
            }

            return true;
        }
        //当静定过程转入测回法时对应的处理过程
        private void CheckTimeUp(object sender, EventArgs e)
        {
            if (averaging)
            {
                // Yes also stops the receiver's static session; No stops only the averaging and
                // leaves that session running.
                var result = MessageBox.Show(Properties.Resources.Msg_Static_Timeout, Properties.Resources.Msg_Static_MsgBoxCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                StopAvgCollect(result == DialogResult.Yes);
            }
        }

        //当静态搜素动作提前受到中断时（有可能是记录个数已满，有可能是用户点击了“停止”按钮），对应的处理代码
        private void StopAvgCollect(bool stopstaticollect)
        {
            //置当前的处理工作不是观测过程
            averaging = false;
            CheckTimer.Enabled = false;
            //不用重新接受和处理GPS点位数据了
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);

            //同时状态信息区的显示处理
            //界面状态的变化
            ctlRmsChart1.Points.Clear();
            // lvResult is not cleared, so rows of finished rounds stay visible after a stop.
            listDetail.Items.Clear();
            btStart.Text = Properties.Resources.Average_btText_Start;
            panelSet.Enabled = true;

            if (stopstaticollect)
            {
                if (!StopStatic())
                    MessageBox.Show(Properties.Resources.Msg_Static_StopErr);
            }
        }

        private bool StopStatic()
        {
            return Document.Gps.QuadatiaCmd.Static_Stop();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Unlike btCancel_Click, this does not call StopAvgCollect.
            DialogResult = DialogResult.OK;
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (averaging)
            {
                StopAvgCollect(true);
            }
            DialogResult = DialogResult.Cancel;
        }
        private void btnTabLike(object sender, EventArgs e)
        {
            // The sender is compared by reference, so exactly one of the four views is visible and
            // its button checked; the designer sets ChangeCheckWhenClick false so Checked is
            // managed only here.
            panelExChart.Visible = btnChart.Checked = sender == btnChart;
            lvResult.Visible = btnResult.Checked = sender == btnResult;
            panelSet.Visible = btnSet.Checked = sender == btnSet;
            listDetail.Visible = btnDetail.Checked = sender == btnDetail;
        }
        private void checkType_CheckStateChanged(object sender, EventArgs e)
        {
            comboType.Enabled = checkType.Checked;
        }
        private void checkRMS_CheckStateChanged(object sender, EventArgs e)
        {
            tbRMSx.Enabled = tbRMSy.Enabled = tbRMSh.Enabled = checkRMS.Checked;
        }
        #endregion

        private bool GpsStatusCheck()
        {
            if (!Document.EnvironmentSet.Gps.IsConnected)
            {//Gps定位接收机没有正常连接
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return false;
            }
            return true;
        }
        #region 对单个静态动作中的时间计时定时器的处理

        //停止计时检查
        private void StopTimer()
        {
            // A Windows Forms timer restarts its interval count when disabled and enabled again.
            CheckTimer.Enabled = false;
        }

        //开始计时检查
        private void StartTimer()
        {
            CheckTimer.Enabled = true;
        }
        #endregion
        #region 每到1回均值计算动作的处理

        //存储此测回的点位信息
        private void SaveCurrentGPoint()
        {
            // The name is the prefix, a dash and the round number, e.g. prefix "P" in round 3
            // gives "P-3". Solution takes apc's type when the per-type filter is on, otherwise the
            // latest receiver fix type.
            StorePoint pt = new StorePoint()
            {
                PointName = m_pointname + "-" + m_curavgptcount.ToString(),
                Blh84 = apc.AverageBLH,
                Xyh = apc.AverageXYH,
                AntHeight = Document.EnvironmentSet.AntCurrent.AntH,
                Xrms = apc.DeltaX,
                Yrms = apc.DeltaY,
                Hrms = apc.DeltaH,
                Solution = (int)(Document.SurveySet.AverageLimit.IsEachPosType ? apc.PositionType : Document.GpsMsg.Position.Data.PositionType),
                AverageTimes = apc.Count,
                Description = !Document.SurveySet.IsUseCurrentMileAsPointStation ? Document.SurveySet.PointDescription : Document.SurveySet.RoadStakePtSamplingStation.ToString(),
                DiffAge = 0,
                Pdop = Document.GpsMsg.Pdop.Data,//每历元的平均值，测回法每测回的平均值
                Svs = Document.GpsMsg.Position.Data.TrackNum[0],
                SvsShared = Document.GpsMsg.Position.Data.SharedNum,
            };
            // Index 0 holds the first epoch time of the round and index 1 the last, or the current
            // time if the round is empty.
            pt.StoreTime[0] = (apc.Count > 0 ? apc[0].DT : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            pt.StoreTime[1] = (apc.Count > 0 ? apc[apc.Count - 1].DT : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            // Added to the in-memory list and appended to the project file.
            Document.ProjectData.ListStore.Add(pt);
            Document.ProjectData.ListStore.AppendFile(pt);
        }
        //进行的内容包括：主要处理结果得到，数据保存记录，记录个数加法，界面的刷新
        private void FinshOneRound()
        {//加1回测回
            // Incremented before saving, so the first round is numbered 1.
            m_curavgptcount++;

            //单回结果保存
            SaveCurrentGPoint();
            //更新有关界面控件的信息显示
            Invoke(new MyEventHandle(UpdateOneRoundUI));
        }
        //更新本回的界面状态
        private void UpdateOneRoundUI()
        {
            // The first column is left empty; the subitems fill the PtName to dh columns of
            // lvResult in order.
            ListViewItem item = new ListViewItem();
            item.SubItems.Add((m_pointname+"-"+ m_curavgptcount.ToString()));
            item.SubItems.Add(Dms.ToString(apc.AverageBLH.B, Dms.StringType.Dm, true, true));
            item.SubItems.Add(Dms.ToString(apc.AverageBLH.L, Dms.StringType.Dm, true, false));
            item.SubItems.Add(apc.AverageBLH.H.ToString("F4"));
            item.SubItems.Add(apc.AverageXYH.x.ToString("F4"));
            item.SubItems.Add(apc.AverageXYH.y.ToString("F4"));
            item.SubItems.Add(apc.AverageXYH.h.ToString("F4"));
            item.SubItems.Add(Info.TypeToExplaination((int)apc.PositionType));
            item.SubItems.Add(apc.DeltaX.ToString());
            item.SubItems.Add(apc.DeltaY.ToString());
            item.SubItems.Add(apc.DeltaH.ToString());

            lvResult.Items.Add(item);

            // Starts the next round from no epochs.
            apc.Clear();
        }

        #endregion

        #region 每秒钟一次的点位采集动作的处理
        private void Position_GetNewData(GpsPoint m)
        {
            try
            {
                // A position that arrives after a stop triggers StopAvgCollect again on the form's
                // thread, which removes the handler and sends Static_Stop once more.
                if (!averaging)
                {
                    Invoke(new MyEventHandle(() =>
                       {
                           StopAvgCollect(true);
                       }
                        ));
                }
                if (!averaging) return;
                //本条GPS数据记录和处理前先判断与机制是否相符，原规定，如果不是并非测回静态搜索则忽略本次数据
                AverageCondition condition = Document.SurveySet.AverageLimit;
                // && binds tighter than ||: an epoch is dropped if the type filter is on and its
                // type value is above LowType, or if the RMS filter is on and any axis is over its
                // limit. With a DeltaX limit of 0.02, an XRms of 0.03 is dropped, and the timer
                // keeps counting.
                if (condition.IsEachPosType && (int)m.PositionType > (int)condition.LowType
                    || condition.IsReachRMS && (m.XRms > condition.DeltaX || m.YRms > condition.DeltaY || m.HRms > condition.DeltaH))
                    return;

                //条件吻合的情况下，先停止计时比较过程
                Invoke(new MyEventHandle(StopTimer));

                AveragePoint ap = new AveragePoint();
                // The Regulate offsets are taken from the WGS84 position, and the antenna height
                // from H, before projection.
                ap.blh.B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                ap.blh.L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                ap.blh.H = m.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH;
                ap.dx = m.XRms;
                ap.dy = m.YRms;
                ap.dh = m.HRms;
                ap.GpsPosType = m.PositionType;
                Document.BLH2XYh(ap.blh, ref ap.xyh);
                //传递站点的高程已经减去了家杆，所以此处，对于返算的数据不再减去站点的赋值
                ap.xyh.x -= Document.ProjectData.truckpt.Dx;
                ap.xyh.y -= Document.ProjectData.truckpt.Dy;
                ap.xyh.h -= Document.ProjectData.truckpt.Dh;
                // The epoch time comes from the latest GPS time message, not from m.
                ap.DT = Document.GpsMsg.Time.Data;
                apc.Add(ap);
                if (condition.IsReachRMS)
                {
                    // With RMS limits on, a round ends only when apc is not Initializing, all
                    // three averaged deltas are within their limits and at least TimeCount epochs
                    // are held.
                    if (!apc.Initializing
                        && apc.DeltaX <= condition.DeltaX
                        && apc.DeltaY <= condition.DeltaY
                        && apc.DeltaH <= condition.DeltaH
                        && apc.Count >= condition.TimeCount)
                    {//另一个成功的条件
                        FinshOneRound();
                    }
                }
                else
                {
                    // Count only: with TimeCount 5, the fifth accepted epoch finishes the round.
                    if (apc.Count >= condition.TimeCount) FinshOneRound();
                }

                //如果达到了计划的测回次数，则要停止
                if (m_curavgptcount >= Document.SurveySet.TotalTimes)
                {
                    try
                    {
                        Invoke(new MyEventHandle(() =>
                        {
                            StopAvgCollect(true);
                        }
                        ));
                    }
                    catch { throw; }
                    return;
                }

                //刷新数据
                EventHandler step1Collect = new EventHandler((b, c) =>
                {
                    // A just-finished round and the first epoch of a new round clear the previous
                    // round's detail rows and chart points.
                    if (apc.Count <= 1)
                    {
                        listDetail.Items.Clear();
                        ctlRmsChart1.Points.Clear();
                    }
                    // Shows epochs in this round and rounds done, e.g. "4 / 2 " followed by the
                    // stop text.
                    btStart.Text = apc.Count.ToString() + " / " + m_curavgptcount.ToString() + " " + Properties.Resources.Average_btText_Stop;
                    UpdateDetailList(ap);
                    ctlRmsChart1.Points.Add(new RCPoint(apc.Count.ToString(), ap.xyh.x, ap.xyh.y, ap.xyh.h));
                    ctlRmsChart1.GetScale();
                    ctlRmsChart1.Invalidate();
                }
                );
                try
                {
                    // Runs on the form's thread and waits until it finishes.
                    Invoke(step1Collect);
                }
                catch { throw; }
            }
            catch (InvalidOperationException)
            {
                throw;
            }

            //对整个条件测回的动作重新进行新一轮的测试
            Invoke(new MyEventHandle(StartTimer));

        }
        /// <summary>
        /// The round's average moves with each new epoch, so the deviation columns of rows already
        /// shown are recomputed before the new row is added; row i is read against apc[i], so rows
        /// must line up with apc by index.
        /// </summary>
        private void UpdateDetailList(AveragePoint ap)
        {
            for (int i = 0; i < listDetail.Items.Count; i++)
            {
                AveragePoint ap2 = apc[i];
                // Subitems 11 to 13 are the H_Dx_Solve, H_Dy_Solve and H_Dh_Solve columns of
                // listDetail.
                listDetail.Items[i].SubItems[11].Text = Math.Abs(ap2.xyh.x - apc.AverageXYH.x).ToString();
                listDetail.Items[i].SubItems[12].Text = Math.Abs(ap2.xyh.y - apc.AverageXYH.y).ToString();
                listDetail.Items[i].SubItems[13].Text = Math.Abs(ap2.xyh.h - apc.AverageXYH.h).ToString();
            }
            // The first column is the epoch's position within the round.
            ListViewItem item = new ListViewItem(apc.Count.ToString());
            item.SubItems.Add(ap.xyh.x.ToString());
            item.SubItems.Add(ap.xyh.y.ToString());
            item.SubItems.Add(ap.xyh.h.ToString());
            item.SubItems.Add(Dms.ToString(ap.blh.B, Dms.StringType.Dm, true, true));
            item.SubItems.Add(Dms.ToString(ap.blh.L, Dms.StringType.Dm, true, false));
            item.SubItems.Add(ap.blh.H.ToString());
            item.SubItems.Add(Info.TypeToExplaination((int)ap.GpsPosType));
            item.SubItems.Add(ap.dx.ToString());
            item.SubItems.Add(ap.dy.ToString());
            item.SubItems.Add(ap.dh.ToString());
            item.SubItems.Add(Math.Abs(ap.xyh.x - apc.AverageXYH.x).ToString());
            item.SubItems.Add(Math.Abs(ap.xyh.y - apc.AverageXYH.y).ToString());
            item.SubItems.Add(Math.Abs(ap.xyh.h - apc.AverageXYH.h).ToString());
            listDetail.Items.Add(item);
        }

        #endregion



        #region ConditionChk 系列方法

        //从界面输入框获取条件赋值给系统变量apc备用
        public bool GetCurrentContent()
        {
            // Returns false at the first bad field; fields checked before it are already stored.
            if (tbPointName.Text == string.Empty) return false;
            m_pointname = tbPointName.Text;
            if (tbSFName.Text == string.Empty) return false;
            m_sfilename = tbSFName.Text;
            // At least one round; a fraction is truncated, e.g. 2.7 gives 2.
            if (tbTotalTime.data < 1) return false;
            Document.SurveySet.TotalTimes = (int)tbTotalTime.data;

            AverageCondition condition = Document.SurveySet.AverageLimit;
            // Each round needs 1 to 120 epochs.
            if (tbTimes.data < 1 || tbTimes.data > 120) return false;
            condition.IsReachTime = true;
            condition.TimeCount = (int)tbTimes.data;
            condition.IsEachPosType = checkType.Checked;
            // With no combo selection, LowType keeps its earlier value.
            if (condition.IsEachPosType && comboType.SelectedIndex >= 0)
                condition.LowType = ListTypes[comboType.SelectedIndex];
            condition.IsReachRMS = checkRMS.Checked;
            // The RMS limits are only overwritten when the RMS check is on.
            if (condition.IsReachRMS)
            {
                condition.DeltaX = tbRMSx.data;
                condition.DeltaY = tbRMSy.data;
                condition.DeltaH = tbRMSh.data;
            }
            condition.CurrentMethod = AverageMethod.Average;
            return true;
        }

        //初始化时显示设置的内容
        public void SetCurrentContent()
        {
            AverageCondition condition = Document.SurveySet.AverageLimit;
            tbPointName.Text = m_pointname;
            tbTotalTime.Text = Document.SurveySet.TotalTimes.ToString();
            tbTimes.Enabled = condition.IsReachTime;
            tbTimes.Text = condition.TimeCount.ToString();
            tbSFName.Text = m_sfilename;
            comboType.Enabled = checkType.Checked = condition.IsEachPosType;
            // If LowType is not in ListTypes, IndexOf returns -1 and the combo shows no selection.
            comboType.SelectedIndex = Array.IndexOf(ListTypes, condition.LowType);
            tbRMSx.Enabled = tbRMSy.Enabled = tbRMSh.Enabled = checkRMS.Checked = condition.IsReachRMS;
            tbRMSx.Text = condition.DeltaX.ToString();
            tbRMSy.Text = condition.DeltaY.ToString();
            tbRMSh.Text = condition.DeltaH.ToString();
        }
        #endregion

        protected override void RegistAccelerator()
        {
            // Enter confirms, Escape cancels, and Ctrl+Enter starts or stops.
            AddKey(btOK, Keys.Enter, btOK_Click);
            AddKey(btCancel, Keys.Escape, btCancel_Click);
            AddKey(btStart, Keys.Control | Keys.Enter, btStart_Click);
        }
        public static frmAverage2 Instance
        {
            get
            {
                // Created on first use and then reused; Initialize resets it for each showing.
                if (s_Instance == null)
                    s_Instance = new frmAverage2();
                return s_Instance;
            }
        }

       

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the buttons, panels and
            // timer created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
