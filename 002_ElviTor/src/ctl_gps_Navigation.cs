/*
 * Shows the receiver's live position, precision, azimuth, speed, solution type, UTC time and
 * distance to the reference station. Initialize asks the receiver for position, time and
 * base-position logs, then subscribes to three data events. Release sends a different log set and
 * unsubscribes. Each event handler writes shared fields (gpsPt, xyzBase, dtNow) and calls
 * UpdateMe, which runs eg on the control's thread to redraw every label. The buttons toggle the
 * BL/XY display, set the system clock, reset the antenna or RTK, and switch the network state.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using QUADATIA;
using QUADATIA.StaticMethod;
using QUADATIA.Data;
using QUADATIA.CoordLib;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 定位
    /// </summary>
    public partial class ctl_gps_Navigation : UserControlEx
    {

        /// <summary>
        /// Starts from the document's current time. Time_GetNewData overwrites it, and so does
        /// every refresh in eg, so buttonSyncTime uses whichever value was written last.
        /// </summary>
        DateTime dtNow = Document.GpsMsg.Time.Data;
        /// <summary>
        /// Holds the corrected copy of the latest position; only eg reads it.
        /// </summary>
        GpsPoint gpsPt = new GpsPoint();
        /// <summary>
        /// BLHorXYH starts at 0 (SHOW_BLH) and is flipped only by btPostion_Click.
        /// </summary>
        const int SHOW_BLH = 0;
        const int SHOW_XYH = 1;
        int BLHorXYH;

        /// <summary>
        /// Text prefixes placed before the projected coordinates, set once by InitiaNEZ.
        /// </summary>
        string NorX;
        string EorY;
        string ZorH;

        /// <summary>
        //基准坐标
        /// </summary>
        XYZ xyzBase = new XYZ();

        /// <summary>
        /// Builds only the designer controls; data wiring happens in Initialize.
        /// </summary>
        public ctl_gps_Navigation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        override protected void Initialize()
        {

            // The network buttons are enabled only when the protocol supports the command and the
            // hardware version is at least 5.0.
            DallaRia gps = Document.EnvironmentSet.Gps;
            //启用按钮
            btnConnectNet.Enabled = btnDisConnectNet.Enabled = ProtocolDallaRia.SupportQuadatiaCommand && Document.GpsQuadatiaMsg.HardwareVersion >= 5.0;

            // Logs are requested only when the receiver is connected; otherwise the control just
            // listens for data.
            RequestLog[] requesetLog;
            if (gps.IsConnected)
            {
                requesetLog = new RequestLog[] {
                                               new RequestLog (LogData.BESTPOSB,   LogType.Once, 1, false),
                                               new RequestLog (LogData.TIMEB,    LogType.Once, 1, false),
                                               new RequestLog (LogData.BASEPOSB, LogType.OnChanged, 0, true) };
                Document.Analyzer.MixLog(requesetLog);
            }
            // Runs before subscribing so the prefixes are set before the first refresh.
            InitiaNEZ();

            // Each of the three events ends in UpdateMe, so every new position, time or base point
            // triggers a full redraw.
            Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
            Document.GpsMsg.Time.GetNewData += new RealTimeData<DateTime>.GetNewDataHandler(Time_GetNewData);
            Document.GpsMsg.BasePos.GetNewData +=new RealTimeData<BasePoint>.GetNewDataHandler(BasePos_GetNewData);
        }
        /// <summary>
        /// 退出释放
        /// </summary>
        override protected void Release()
        {
            // Sent whether or not the receiver is connected, and with arguments that differ from
            // those used in Initialize.
            RequestLog[] requesetLog = new RequestLog[] {
                                               new RequestLog (LogData.RTKSTATUSB,    LogType.Once, 1, false),
                                               new RequestLog (LogData.BESTPOSB,   LogType.Once, 1, false),
                                               new RequestLog (LogData.TIMEB,    LogType.Once, 1, false),
                                               new RequestLog (LogData.BASEPOSB, LogType.OnChanged, 1, false) };
            Document.Analyzer.MixLog(requesetLog);

            // A newly built delegate still unsubscribes, because delegate equality compares target
            // and method.
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(Position_GetNewData);
            Document.GpsMsg.Time.GetNewData -= new RealTimeData<DateTime>.GetNewDataHandler(Time_GetNewData);
            Document.GpsMsg.BasePos.GetNewData -= new RealTimeData<BasePoint>.GetNewDataHandler(BasePos_GetNewData);
        }

        /// <summary>
        /// 接收新数据更新UI
        /// </summary>
        /// <param name="m"></param>
        void Position_GetNewData(GpsPoint m)
        {
            // The subtractions below are applied to the object returned by Clone, not directly to
            // m.
            gpsPt = (GpsPoint)m.Clone();
            // Outside base mode, the project offsets are subtracted from B, L and H.
            if (Document.GpsQuadatiaMsg.WorkMode != WorkMode.BASE)//如果为基准站则不进行坐标调整
            {
                gpsPt.Blh84.B = gpsPt.Blh84.B - Document.ProjectData.Regulate.Db;
                gpsPt.Blh84.L = gpsPt.Blh84.L - Document.ProjectData.Regulate.Dl;
                gpsPt.Blh84.H = gpsPt.Blh84.H - Document.ProjectData.Regulate.Dh;
            }
            // Antenna height is subtracted in every mode, after the offsets; for example, H 52.300
            // with AntH 1.800 gives 50.500.
            gpsPt.Blh84.H = gpsPt.Blh84.H - Document.EnvironmentSet.AntCurrent.AntH;//天线高改正
            UpdateMe();
        }

        /// <summary>
        /// 基准站坐标
        /// </summary>
        /// <param name="m"></param>
        void BasePos_GetNewData(BasePoint m)
        {
            // A BLH base is converted to earth-centred XYZ using the WGS-84 semi-major axis and
            // inverse flattening.
            if (m.IsBLH)
            {
                //地心坐标
                Coord.BtoX(6378137.0, 298.257223563, m.posBLH.B, m.posBLH.L, m.posBLH.H, ref xyzBase.X, ref xyzBase.Y, ref xyzBase.Z);
            }
            else
            {
                // An XYZ base replaces the field with the object from the message.
                xyzBase = m.posXYZ;
            }
            UpdateMe();
        }

        /// <summary>
        /// 时间
        /// </summary>
        /// <param name="m"></param>
        void Time_GetNewData(DateTime m)
        {
            // Rebuilding from its components drops the sub-second part and leaves the Kind
            // unspecified.
            dtNow = new DateTime(m.Year,m.Month,m.Day, m.Hour,m.Minute,m.Second);
            UpdateMe();
        }

        /// <summary>
        /// 修改系统时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSyncTime_Click(object sender, EventArgs e)
        {
            // Does nothing unless the receiver is connected, and gives no message in that case.
            if (Document.Gps.Status != DallaRia.ConnectStatus.Connected)
            {
                return;
            }
            QUADATIA_Time.SetSystemTime(dtNow);
            MessageBox.Show(Properties.Resources.Msg_LocalTimeCorrected);
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnectNet_Click(object sender, EventArgs e)
        {
            // Sends the network-on command with no connection check.
            Document.Gps.QuadatiaCmd.SetNetStatusV8HD6K (true);
        }

        /// <summary>
        /// 断开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisConnectNet_Click(object sender, EventArgs e)
        {
            Document.Gps.QuadatiaCmd.SetNetStatusV8HD6K(false);
        }
        
        /// <summary>
        /// 切换显示BLH或XYH
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPostion_Click(object sender, EventArgs e)
        {
            // The button text changes at once, but the coordinate labels change only on the next
            // data event, because nothing here calls UpdateMe.
            if (BLHorXYH == SHOW_BLH)
            {
                btPostion.Text = Properties.Resources.Txt_PostionXY;
                BLHorXYH = SHOW_XYH; ;
            }
            else
            {
                btPostion.Text = Properties.Resources.Txt_PostionBL;
                BLHorXYH = SHOW_BLH;
            }
        }
        
        /// <summary>
        /// 天线复位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btResetAntenna_Click(object sender, EventArgs e)
        {
            // The reset is skipped silently when the receiver is disconnected or in demo mode.
            if (!Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                return;
            }
            Document.EnvironmentSet.Gps.Reset();
            MessageBox.Show(Properties.Resources.Msg_AntennaResetted);
        }

        /// <summary>
        /// RTK复位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btResetRTK_Click(object sender, EventArgs e)
        {
            // Same guard as the antenna reset.
            if (!Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                return;
            }
            Document.EnvironmentSet.Gps.ResetRTK();
            MessageBox.Show(Properties.Resources.Msg_RTKResetted);
        }

        /// <summary>
        /// 定义基线长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBaseLine_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                return;
            }
        }

        /// <summary>
        /// 初始化快捷键
        /// </summary>
        override protected void RegistAccelerator()
        {
            // The A and R keys run the same handlers as the buttons, guards included.
            base.AddKey(btResetAntenna, Keys.A, new EventHandler(btResetAntenna_Click));
            base.AddKey(btResetRTK, Keys.R, new EventHandler(btResetRTK_Click));
        }

        #region EVENT

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void UpdateMe()
        {
            // Invoke runs eg synchronously on the control's thread. Any exception, including one
            // thrown inside eg, is discarded, so a failed refresh leaves the labels as they were.
            EventHandler recieveLog = new EventHandler(eg);
            try
            {
                base.Invoke(recieveLog);
            }
            catch
            {

            }
        }

        void InitiaNEZ()
        {
            // The prefixes depend on IsShowXYH as it stands when Initialize runs.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }

        /// <summary>
        /// First projects gpsPt to plane coordinates and subtracts the truck offsets, then converts
        /// the same corrected BLH to earth-centred XYZ for the distance check.
        /// </summary>
        void eg (Object mm,EventArgs tt)
        {
            //投影面坐标
            XYH xyh = new XYH();
            //地心坐标
            XYZ xyzTruck = new XYZ();

            //投影及调整后面坐标
            Document.BLH2XYh(gpsPt.Blh84, ref xyh);
            //坐标调整
            xyh.x = xyh.x - Document.ProjectData.truckpt.Dx;
            xyh.y = xyh.y - Document.ProjectData.truckpt.Dy;
            xyh.h = xyh.h - Document.ProjectData.truckpt.Dh;
            // This XYZ already includes the project offsets and the antenna-height correction from
            // Position_GetNewData.
            Coord.BtoX(6378137.0, 298.257223563,  gpsPt.Blh84.B, gpsPt.Blh84.L, gpsPt.Blh84.H, ref xyzTruck.X, ref xyzTruck.Y, ref xyzTruck.Z);

            // The distance is computed only for these three solution types.
            GpsPositionType[] positionTypes = new GpsPositionType[] { GpsPositionType.SolutionConverged, GpsPositionType.FloatingPointAmbiguities, GpsPositionType.SolutionIterating };

            // When no base position has been reported, the base is rebuilt as rover XYZ plus the
            // BaseDistance vector. An all-zero vector zeroes the base, which then blocks the
            // distance calculation below.
            if (!Document.GpsMsg.IsBasePos)
            {
                if (Document.GpsMsg.BaseDistance.Data.X == 0 && Document.GpsMsg.BaseDistance.Data.Y == 0 && Document.GpsMsg.BaseDistance.Data.Z == 0)
                {
                    xyzBase.X = xyzBase.Y = xyzBase.Z = 0.0;
                }
                else
                {
                    //地心坐标
                    xyzBase.X = Document.GpsMsg.BaseDistance.Data.X + xyzTruck.X;
                    xyzBase.Y = Document.GpsMsg.BaseDistance.Data.Y + xyzTruck.Y;
                    xyzBase.Z = Document.GpsMsg.BaseDistance.Data.Z + xyzTruck.Z;
                }
            }

            //计算参考站距离,只有解成功状态下才能计算有效解
            if (positionTypes.Contains(gpsPt.PositionType) && xyzBase.X != 0 && xyzBase.Y != 0 && xyzBase.Z != 0)
            {
                // The condition also needs all three base components to be non-zero; when it
                // fails, lbRefDistance keeps its previous text.
                double distance = 0.0;
                if (!Document.GpsMsg.IsBasePos)
                {
                    // Without a reported base, the distance is the length of the BaseDistance
                    // vector; for example, (3, 4, 12) gives 13.
                    distance = Math.Sqrt(Document.GpsMsg.BaseDistance.Data.X * Document.GpsMsg.BaseDistance.Data.X + Document.GpsMsg.BaseDistance.Data.Y * Document.GpsMsg.BaseDistance.Data.Y + Document.GpsMsg.BaseDistance.Data.Z * Document.GpsMsg.BaseDistance.Data.Z);
                }
                else
                {
                    // With a reported base, it is the straight-line difference between the two
                    // earth-centred points.
                    distance = Math.Sqrt(Math.Pow((xyzBase.X - xyzTruck.X), 2) + Math.Pow((xyzBase.Y - xyzTruck.Y), 2) + Math.Pow((xyzBase.Z - xyzTruck.Z), 2));
                }
                //距离
                if (double.IsNaN(distance))
                {
                    // A NaN distance clears the label.
                    lbRefDistance.Text = string.Empty;
                }
                else
                {
                    // Four decimals, with at least one integer digit: 13 becomes "13.0000".
                    lbRefDistance.Text = distance.ToString("#0.0000");
                }
            }

            //显示项目和坐标
            if (BLHorXYH == SHOW_BLH)
            {
                // In BL mode, latitude and longitude are formatted by Dms.ToString with different
                // last flags, and height gets four decimals.
                lbX.Text = (Dms.ToString(gpsPt.Blh84.B, Dms.StringType.ShowLatLong, true, true));
                lbY.Text = (Dms.ToString(gpsPt.Blh84.L, Dms.StringType.ShowLatLong, true, false));
                lbH.Text = (gpsPt.Blh84.H.ToString("#0.0000"));
            }
            else
            {
                //显示投影坐标 加上项目
                lbX.Text = (NorX + xyh.x.ToString("########0.0000"));
                // In XY mode each projected value gets its prefix and four decimals; for example,
                // 12345.6 becomes "12345.6000".
                lbY.Text = (EorY + xyh.y.ToString("########0.0000"));
                lbH.Text = (ZorH + xyh.h.ToString("########0.0000"));

            }

            // The RMS values are shown with two decimals.
            lbDx.Text = ("Dx:  " + gpsPt.XRms.ToString("0.00"));//Dx
            lbDy.Text = ("Dy:  " + gpsPt.YRms.ToString("0.00"));//Dy
            lbDh.Text = ("Dh:  " + gpsPt.HRms.ToString("0.00"));//Dh

            // IsRobustAzimuth selects the robust or the sensitive azimuth from the same direction
            // filter.
            double azimuth = Document.SurveySet.IsRobustAzimuth ? Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth() : Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
            labelAzi.Text = Coord.RadianStrOut(3, azimuth,false);

            // The speed label is left unchanged when the velocity is NaN. "###.##" prints 0.5 as
            // ".5" and 0 as an empty string.
            double velocity = Document.EnvironmentSet.DirectionFilter.GetRobustVelocity();
            if (!double.IsNaN(velocity))
            {
                labelSpeed.Text = velocity.ToString("###.##");
            }

            // The solution type is shown as text through Info.TypeToExplaination using its integer
            // value.
            lbSolutiontype.Text = QUADATIA.Data.Info.TypeToExplaination ((int)gpsPt.PositionType );

            // Re-reads the document time, replacing the truncated value from Time_GetNewData. The
            // format uses Chinese date characters plus the culture's abbreviated day name.
            dtNow = Document.GpsMsg.Time.Data;
            labelUTC.Text = string.Format("UTC: {0}", dtNow.ToString("yyyy年MM月dd日 HH:mm:ss ddd"));

            // The GLONASS label is visible only when the current fix uses GLONASS.
            lbGlonass.Visible = gpsPt.UseGlonass;
        }

        #endregion
    }
}
