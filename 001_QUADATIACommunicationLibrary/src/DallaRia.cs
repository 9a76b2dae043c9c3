/*
 * Manages a GNSS receiver link: a board data analyzer from the base class works alongside a
 * command protocol and a GPRS protocol, and all of them are given the same CTS value. Open, the
 * TestDallaRia checks and Close move Status between OnLine and OffLine. TestDallaRia picks a check
 * path from the global encrypt mode, the comm type and the communication route, then raises the
 * static GpsConnected event with its result. SetBase and SetRover send settings through the
 * command protocol, then through either the board analyzer or SetGPSSetting, depending on hardware
 * version. RunDemo instead fills the analyzer's message object from a one-second timer with a
 * simulated drifting position, base position, satellites and DOP values, and ToString and TryParse
 * store and restore the type and OEM choice as comma-separated integers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUADATIA.Data;
using ConstLib;
using QUADATIA.CommunicationLibrary.Properties;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 定义ZHD GPS类
    /// </summary>
    public class DallaRia : Receive<ProtocolGps, GpsData>
    {
        /// <summary>
        /// 一米角度换算(弧度)
        /// </summary>
        private const double RofM = 1.567855942887398E-07;

        /// <summary>
        /// Several names share one value, so Connected, Connect and OnLine compare equal, as do all
        /// the offline aliases; a switch over this enum can only list each value once.
        /// </summary>
        public enum ConnectStatus
        {
            OffLine,
            OnLine,
            Demo,
            Connected = OnLine, Connect = OnLine,
            Disconnected = OffLine, DisConnect = OffLine, UnConnect = OffLine, NoConnection = OffLine, NONE = OffLine
        }
        /// <summary>
        /// Used by the demo timer: the handler receives the current latitude, longitude and height
        /// and overwrites them with the next point.
        /// </summary>
        public delegate void GetNextPointHandler(ref double B, ref double L, ref double H);
        public delegate void GpsConnectedEventhandler(DallaRia gps, bool connected);
        /// <summary>
        /// Static, so one point generator is shared by every instance; while it is null the demo
        /// timer callback does nothing.
        /// </summary>
        private static GetNextPointHandler _Gnp = null;

        #region 各种属性和事件
        /// <summary>
        /// Written by the constructor and TryParse and read back by ToString as its first integer
        /// field.
        /// </summary>
        public GpsCfg.QUADATIA_Type _gpsTypeName;

        private ProtocolDallaRia dallaria;

        /// <summary>
        /// GPS收发类当前状态
        /// </summary>
        private ConnectStatus status = ConnectStatus.OffLine;
        /// <summary>
        /// GPS收发类当前状态
        /// </summary>
        public ConnectStatus Status
        {
            get { return status; }
        }
        /// <summary>
        /// ZHD命令协议类
        /// </summary>
        public ProtocolDallaRia QuadatiaCmd
        {
            get { return dallaria; }
        }

        private ProtocolGprs gprs;

        public ProtocolGprs Gprs
        {
            get { return gprs; }
        }

        /// <summary>
        /// 端口是否打开
        /// </summary>
        public bool IsConnected
        {
            // Reflects only whether the port is open, so it can be true while Status is OffLine or
            // Demo.
            get { return Comm.IsOpen; }
        }
        /// <summary>
        /// GPS收发类当前状态是否为演示
        /// </summary>
        public bool IsDemo
        {
            get { return status == ConnectStatus.Demo; }
        }

        /// <summary>
        /// GPS连接状况测试结束事件
        /// </summary>
        public static event GpsConnectedEventhandler GpsConnected;
        #endregion

        /// <summary>
        /// Checked by TestDallaRia: BlueTooth takes the same register-date and retry path as the
        /// HandledPC encrypt mode.
        /// </summary>
        public GpsCfg.CommType _commType = GpsCfg.CommType.Serial;
        #region 演示变量
        private static byte[] _demoCommdata = new byte[] { 100, 101, 109, 111, 32, 100, 97, 116, 97 };
        /// <summary>
        /// Current simulated true position; RunDemo seeds it, and each timer tick moves it through
        /// the point generator.
        /// </summary>
        private BLH _demoPos = new BLH();
        /// <summary>
        /// Simulated satellites keyed by PRN; each tick copies them into the analyzer's ephemeris
        /// and then rebuilds this dictionary from it, so replaced satellites carry over.
        /// </summary>
        private Dictionary<int, satellite> _demoEphemeris = new Dictionary<int, satellite>();
        /// <summary>
        /// Shared by all instances and reseeded from the tick count in RunDemo and on each demo
        /// tick.
        /// </summary>
        private static Random _rand = new Random(Environment.TickCount);
        private System.Threading.Timer _demoTimer;
        /// <summary>
        /// Number of demo ticks since RunDemo; every twelfth tick lowers satellite elevations.
        /// </summary>
        private int _demoRunTime;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DallaRia(ICommunication comm, ProtocolGps pg, ProtocolDallaRia protocolQUADATIA, ProtocolGprs protocolGprs, GpsCfg.QUADATIA_Type GpsName)
            : base(comm, pg)
        {
            gprs = protocolGprs;
            dallaria = protocolQUADATIA;
            _gpsTypeName = GpsName;
            // Due time 0 with an infinite period fires the callback once at once; it returns early
            // until RunDemo has set the point generator, and RunDemo later switches the timer to a
            // one-second period.
            _demoTimer = new System.Threading.Timer(DemoTimerProc, null, 0, System.Threading.Timeout.Infinite);

        }

        /// <summary>
        /// 销毁类时自动停止演示
        /// </summary>
        public override void Dispose()
        {
            // Stopping the demo first returns the timer to idle and clears the global demo flag
            // before the base class releases the port.
            if (status == ConnectStatus.Demo)
            {
                StopDemo();
            }
            base.Dispose();
        }

        /// <summary>
        /// 打开演示
        /// </summary>
        public bool RunDemo(GetNextPointHandler gnp, double B, double L, double H)
        {
            // Sets the global demo flag and the Demo status before any data is produced, so IsDemo
            // is already true on the first tick.
            CommLibGlobal.Demo = true;
            this.status = ConnectStatus.Demo;
            if (gnp == null)
            {
                _rand = new Random(Environment.TickCount);
                _Gnp = DefaultGnp;
            }
            else
            {
                _Gnp = gnp;
            }
            this._demoPos.B = B;
            this._demoPos.L = L;
            this._demoPos.H = H;
            // Clearing first lets RunDemo be called again without duplicate PRN keys in the Add
            // calls below.
            _demoEphemeris.Clear();
            _rand = new Random(Environment.TickCount);

            // Ten satellites with PRNs from 1 to 31 (Random.Next excludes its upper bound); the
            // while loop redraws until the PRN is unused, since Dictionary.Add throws on a
            // duplicate key.
            for (int i = 0; i < 10; i++)
            {
                satellite si = new satellite();
                si.Prn = _rand.Next(1, 32);
                while (_demoEphemeris.ContainsKey(si.Prn))
                {
                    si.Prn = _rand.Next(1, 32);
                }
                si.Elevation = _rand.Next(5, 90);
                si.Azimuth = _rand.Next(0, 360);
                // Signal grows with elevation plus noise from -2 to 1; for elevation 45, L1 is 20
                // + 40*45/90 = 40, giving 38 to 41.
                si.SignalToNoiseL1 = (int)(20 + 40 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                si.SignalToNoiseL2 = (int)(20 + 35 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                _demoEphemeris.Add(si.Prn, si);
            }

            // Two satellites in 33 to 63, with the lower 35/30 signal slopes that RefreshSnr also
            // uses for this range.
            for (int i = 0; i < 2; i++)
            {
                satellite si = new satellite();
                si.Prn = _rand.Next(33, 64);
                while (_demoEphemeris.ContainsKey(si.Prn))
                {
                    si.Prn = _rand.Next(33, 64);
                }
                si.Elevation = _rand.Next(5, 90);
                si.Azimuth = _rand.Next(0, 360);
                si.SignalToNoiseL1 = (int)(20 + 35 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                si.SignalToNoiseL2 = (int)(20 + 30 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                _demoEphemeris.Add(si.Prn, si);
            }

            // Five satellites in 65 to 95, with the same slopes as the first range, for 17
            // satellites in all.
            for (int i = 0; i < 5; i++)
            {
                satellite si = new satellite();
                si.Prn = _rand.Next(65, 96);
                while (_demoEphemeris.ContainsKey(si.Prn))
                {
                    si.Prn = _rand.Next(65, 96);
                }
                si.Elevation = _rand.Next(5, 90);
                si.Azimuth = _rand.Next(0, 360);
                si.SignalToNoiseL1 = (int)(20 + 40 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                si.SignalToNoiseL2 = (int)(20 + 35 * si.Elevation / 90.0) + _rand.Next(-2, 2);
                _demoEphemeris.Add(si.Prn, si);
            }

            _demoRunTime = 0;
            // First tick runs at once, then one tick per second.
            _demoTimer.Change(0, 1000);
            return true;
        }
        /// <summary>
        /// 停止演示
        /// </summary>
        public void StopDemo()
        {
            CommLibGlobal.Demo = false;
            this.status = ConnectStatus.OffLine;
            // Due time 0 with an infinite period queues one immediate callback, after which the
            // timer stays idle.
            _demoTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// 生成下一坐标点，在当前坐标基础上随机移动至多3米
        /// </summary>
        /// <param name="B">当前纬度，返回值为下一纬度</param>
        /// <param name="L">当前经度，返回值为下一经度</param>
        /// <param name="H">当前高度，返回值为下一高度</param>
        public static void DefaultGnp(ref double B, ref double L, ref double H)
        {
            // RofM is one metre as an angle, so each call adds up to three metres' worth of
            // radians (3 * 1.5679e-7 ≈ 4.70e-7) to B and L and up to 10 m to H; NextDouble is
            // never negative, so all three values only grow.
            B += RofM * _rand.NextDouble() * 3;
            L += RofM * _rand.NextDouble() * 3;
            H += _rand.NextDouble() * 10;
        }

        /// <summary>
        /// 演示定时器处理
        /// </summary>
        /// <param name="param"></param>
        private void DemoTimerProc(object param)
        {
            // DataAnalyzer can be swapped by ChangeAnalyzer or TryParse, so the null check runs on
            // each tick.
            if (this.DataAnalyzer == null || _Gnp == null) return;

            // The analyzer's own message object is filled in place, so listeners read the
            // simulated values through the usual data path.
            GpsData data = this.DataAnalyzer.Msg;

            double B = _demoPos.B;
            double L = _demoPos.L;
            double H = _demoPos.H;

            // Works on local copies because properties cannot be passed by ref; the results are
            // written back into _demoPos.
            _Gnp(ref B, ref L, ref H);
            _demoPos.B = B;
            _demoPos.L = L;
            _demoPos.H = H;

            // Each simulated point is reported as an RTK fixed solution.
            data.Position.Data.PositionType = GpsPositionType.RTKFix;
            data.Position.Data.log = 1;
            data.Position.Data.Blh84.B = B;
            data.Position.Data.Blh84.L = L;
            data.Position.Data.Blh84.H = H;
            data.Position.GetNew = true;

            // The base position is derived from the rover position just produced, plus a random
            // offset of up to 0.0092593 in B and L and up to 1 in H.
            B += _rand.NextDouble() * 0.0092593;
            L += _rand.NextDouble() * 0.0092593;
            H += _rand.NextDouble() * 1;

            data.BasePos.Data.IsBLH = true;
            data.BasePos.Data.valid = true;
            data.BasePos.Data.BaseType = RefType.RTCA;
            data.BasePos.Data.posBLH.B = B;
            data.BasePos.Data.posBLH.L = L;
            data.BasePos.Data.posBLH.H = H;
            data.BasePos.GetNew = true;

            _demoRunTime++;

            // The ephemeris is emptied and refilled from _demoEphemeris, so only the simulated
            // satellites stay in it.
            data.Ephemeris.Data.Clear();
            _rand = new Random(Environment.TickCount);
            Dictionary<int, satellite>.Enumerator di = _demoEphemeris.GetEnumerator();
            while (di.MoveNext())
            {
                if (!data.Ephemeris.Data.ContainsKey(di.Current.Key))
                {
                    data.Ephemeris.Data.Add(di.Current.Key, di.Current.Value);
                }
            }
            di = _demoEphemeris.GetEnumerator();
            satellite s;
            while (di.MoveNext())
            {

                KeyValuePair<int, satellite> k = di.Current;
                s = k.Value;
                // On every twelfth tick (about every 12 s) each elevation drops by one; below 15
                // the satellite is removed and replaced by a new PRN from the same range, with a
                // fresh elevation and azimuth.
                if (_demoRunTime % 12 == 0)
                {
                    s.Elevation--;
                    if (s.Elevation < 15)
                    {
                        // The same satellite object is reused with a new PRN, so the old key must
                        // be removed before the Add under the new key.
                        data.Ephemeris.Data.Remove(s.Prn);
                        s.Prn = this.GetValidPrn(data.Ephemeris.Data, s.Prn);
                        s.Elevation = _rand.Next(5, 90);
                        s.Azimuth = _rand.Next(0, 360);
                        data.Ephemeris.Data.Add(s.Prn, s);
                    }
                }

                // SNR is recomputed on every tick, so it follows the current elevation with fresh
                // noise.
                RefreshSnr(s);
            }
            // Rebuilds the local list from the ephemeris, which now holds the replacement PRNs, so
            // the next tick starts from them.
            _demoEphemeris.Clear();
            di = data.Ephemeris.Data.GetEnumerator();
            while (di.MoveNext())
            {
                _demoEphemeris.Add(di.Current.Key, di.Current.Value);
            }
            data.Ephemeris.GetNew = true;

            // Gives one of 0.1 to 1.0 in steps of 0.1: for NextDouble 0.55, 1 + 5.5 = 6.5
            // truncates to 6, so PDOP is 0.6.
            data.Pdop.Data = (int)(1 + _rand.NextDouble() * 10) / 10.0;
            data.Pdop.GetNew = true;

            data.DOP.Data.PDop = data.Pdop.Data;
            // HDOP is PDOP/2 - 0.12 and VDOP makes PDOP² = HDOP² + VDOP²; for PDOP 0.6, HDOP is
            // 0.18 and VDOP is sqrt(0.36 - 0.0324) ≈ 0.572.
            data.DOP.Data.HDop = data.Pdop.Data / 2 - 0.12;
            data.DOP.Data.VDop = Math.Sqrt(data.Pdop.Data * data.Pdop.Data - data.DOP.Data.HDop * data.DOP.Data.HDop);
            data.DOP.GetNew = true;

            data.Rms.Data.xrms = 0;
            data.Rms.Data.yrms = 0;
            data.Rms.Data.hrms = 0;
            data.Rms.GetNew = true;

            data.Time.Data = DateTime.Now;
            data.Time.GetNew = true;

            // Only the NovAtel data type has the OEM info block, so it is set and flagged new just
            // for that type.
            if (data is NovAtelData)
            {
                NovAtelData nad = data as NovAtelData;
                nad.OemInfo.Data.FirmWareVersion = "";
                nad.OemInfo.GetNew = true;
            }
            // Raised last, after every field and GetNew flag is set, with an empty byte array,
            // because the data already sits in the message object.
            this.RaiseEventOnData(new byte[0]);
        }
        /// <summary>
        /// Redraws until the PRN is not a key of d; min is inclusive and max exclusive.
        /// </summary>
        private int GetValidPrn(Dictionary<int, satellite> d, int min, int max)
        {
            int ret = _rand.Next(min, max);
            while (d.ContainsKey(ret))
            {
                ret = _rand.Next(min, max);
            }
            return ret;
        }
        /// <summary>
        /// Keeps a replacement in the old satellite's range (1-32, 33-64 or 65-96), drawing from
        /// min to max-1; a PRN outside all three throws NotSupportedException.
        /// </summary>
        private int GetValidPrn(Dictionary<int, satellite> d, int prn)
        {
            if (prn >= 1 && prn <= 32)
            {
                return GetValidPrn(d, 1, 32);
            }
            if (prn >= 33 && prn <= 64)
            {
                return GetValidPrn(d, 33, 64);
            }
            if (prn >= 65 && prn <= 96)
            {
                return GetValidPrn(d, 65, 96);
            }
            throw new NotSupportedException("");
        }

        /// <summary>
        /// Base of 20 plus noise from -2 to 1, then an elevation term by PRN range; for PRN 40 at
        /// elevation 60, L1 gets (int)(35*60/90) = 23, giving 41 to 44.
        /// </summary>
        private void RefreshSnr(satellite s)
        {
            s.SignalToNoiseL1 = 20 + _rand.Next(-2, 2);
            s.SignalToNoiseL2 = 20 + _rand.Next(-2, 2);
            if (s.Prn >= 1 && s.Prn <= 32)
            {
                s.SignalToNoiseL1 += (int)(40 * s.Elevation / 90.0);
                s.SignalToNoiseL2 += (int)(35 * s.Elevation / 90.0);
            }
            else if (s.Prn >= 33 && s.Prn <= 64)
            {
                s.SignalToNoiseL1 += (int)(35 * s.Elevation / 90.0);
                s.SignalToNoiseL2 += (int)(30 * s.Elevation / 90.0);
            }
            else if (s.Prn >= 65 && s.Prn <= 96)
            {
                s.SignalToNoiseL1 += (int)(40 * s.Elevation / 90.0);
                s.SignalToNoiseL2 += (int)(35 * s.Elevation / 90.0);
            }
        }

        private void heartbeatTimerProc(object param)
        {
            if (m_comm.IsOpen)
                m_comm.Write("");
        }

        public  static string s_HpcName = string.Empty;

        /// <summary>
        /// 打开内置GPS，不进行检查
        /// </summary>
        /// <returns>返回打开状态</returns>
        public bool Open()
        {
            return Open((Form)null, null);
        }
        /// <summary>
        /// 打开内置GPS，不进行检查
        /// </summary>
        /// <param name="parent">提示框父窗口</param>
        /// <param name="preOpen">提示框的第一次打开事件</param>
        /// <returns>返回打开状态</returns>
        public override bool Open(Form parent, EventHandler preOpen)
        {
            // CTS is copied to the command and GPRS protocols before the port opens, so they match
            // the link's setting; Status becomes OnLine only if the open succeeds.
            this.QuadatiaCmd.CTS = this.CTS;
            gprs.CTS = this.CTS;
            bool isopened = base.Open(parent, preOpen);
            if (isopened) this.status = ConnectStatus.OnLine;
            return isopened;
        }

        public override bool Open(Form parent, EventHandler preOpen, string setting, GpsCfg.CommType ct)
        {
            this.QuadatiaCmd.CTS = this.CTS;
            gprs.CTS = this.CTS;

            bool isopened = base.Open(parent, preOpen, setting, ct);
            if (isopened) this.status = ConnectStatus.OnLine;
            return isopened;
        }

        /// <summary>
        /// 关闭GPS
        /// </summary>
        /// <returns>返回关闭结果</returns>
        public override bool Close()
        {
            // The disconnect message is sent while the port is still open, before the settings and
            // the GpsData are reset and base.Close runs.
            this.QuadatiaCmd.SetDisConnectMsg();
            this.status = ConnectStatus.OffLine;
            QuadatiaCmd.Setting.Reset();
            ((GpsData)DataAnalyzer.Msg).Reset();
            return base.Close();
        }
        /// <summary>
        /// 检查GPS
        /// </summary>
        /// <param name="frm">提示框的父窗口</param>
        /// <param name="mustbe">测试是否必须可操作</param>
        /// <returns>返回测试是否成功</returns>
        public bool TestDallaRia(Form frm, bool mustbe)
        {
            return TestDallaRia(frm, null, mustbe);
        }
        /// <summary>
        /// 检查GPS
        /// </summary>
        /// <param name="frm">提示框的父窗口</param>
        /// <param name="preOpen">提示框的第一次打开事件</param>
        /// <param name="mustbe">测试是否必须可操作</param>
        /// <returns>返回测试是否成功</returns>
        public bool TestDallaRia(Form frm, EventHandler preOpen, bool mustbe)
        {

            // Adds the handler that sets the Trimble base flag from the work mode and then removes
            // itself; it runs on the first GpsConnected raised by any return path below.
            DallaRia.GpsConnected += new GpsConnectedEventhandler(DallaRia_GpsConnected);

            if (!this.Comm.IsOpen)
            {
                if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, false);
                return false;
            }

            // HandledPC mode or a Bluetooth link uses the Q5 id and register-date path instead of
            // the test dialog.
            if (CommLibGlobal.Encrypt == EncryptMode.HandledPC ||
                _commType == GpsCfg.CommType.BlueTooth)
            {
                if (CommLibGlobal.AutoDetect == true)
                {
                    ProtocolDallaRia.SupportQuadatiaCommand = true;
                    // With auto-detect on, a reply to the version request switches the global mode
                    // to Gps and runs the whole test again under that mode.
                    if (dallaria.GetVersion())
                    {
                        CommLibGlobal.Encrypt = EncryptMode.Gps;
                        bool ret = TestDallaRia(frm, preOpen, mustbe);
                        if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, ret);
                        return ret;
                    }
                }

                string id = string.Empty;
                if (!BTSerial.TestQ5(ref id))
                {
                    if(DallaRia.GpsConnected != null) DallaRia.GpsConnected(this,false);
                    return false;
                }

                QuadatiaCmd.Setting.Id = id;
                int wdlib_year=0, wdlib_month=0, wdlib_dayofmonth=0;
                // The register date comes back as separate year, month and day values, and is
                // stored both in the settings and in the global RegistEnd.
                ZCore.CheckRegisterStatus(ref wdlib_year, ref wdlib_month, ref wdlib_dayofmonth);
                CommLibGlobal.RegistEnd = QuadatiaCmd.Setting.RegistedDate = new DateTime(wdlib_year, wdlib_month, wdlib_dayofmonth);

                int i = 10;
                bool ret2 = false;
                // Up to ten TestConnect tries, and only when mustbe is true; when mustbe is false
                // the body never runs, ret2 stays false and the port is closed below.
                while (i-- > 0 && mustbe)
                {
                    ret2 = DataAnalyzer.TestConnect();
                    if (!ret2)
                    {
                        // On a failed try with the NovAtel analyzer, the Trimble protocol is tried
                        // once on the same port; if it answers it stays active, otherwise the
                        // NovAtel analyzer is restored before the next try.
                        if (DataAnalyzer is ProtocolNovatel)//如果是诺瓦泰尔并且OEM板无数据发出，则重试，重试不成功，则换天宝
                        {
                            ProtocolNovatel npg = DataAnalyzer as ProtocolNovatel;
                            ProtocolTrimble pt = new ProtocolTrimble(this.Comm);
                            pt.CTS = this.CTS;
                            ChangeAnalyzer(pt);
                            ret2 = DataAnalyzer.TestConnect();
                            if (ret2) break;  //如果是换天宝发现天宝有数据，则已设备正常，不再仍不成功则继续换回SIS                            

                            ChangeAnalyzer(npg);
                        }
                    }
                    if (ret2) break;
                }
                if (!ret2)
                {
                    Close();
                    if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, false);
                    return false;
                }

                blOverDay = false;

                if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, ret2);
                return ret2;
            }

            // The time-limited HandledPC mode goes straight to the Q-series check.
            if (CommLibGlobal.Encrypt == EncryptMode.HandledPC_TimeLimited)
            {
                bool retok = TestQSeries(mustbe);

                if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, retok);

                return retok;
            }

            bool ret3 = false;
            // The settings are cleared before the UART check or the test dialog fills them again.
            QuadatiaCmd.Setting.Reset();
            if (CommunicationBy == GpsCommunivationBy.UART)
            {
                bool retok2 = TestQSeries(mustbe);
                if (DallaRia.GpsConnected != null) DallaRia.GpsConnected(this, retok2);
                return retok2;
            }

            // Enables the command protocol before the dialog talks to the receiver; a failed
            // dialog turns it off again below.
            ProtocolDallaRia.SupportQuadatiaCommand = true;

            frmTestDallaRia frm2 = new frmTestDallaRia(frm, this);
            if (preOpen != null) preOpen(frm2, new EventArgs());
            ret3 = frm2.ShowDialog() == DialogResult.OK;

            if (ret3)
            {

                // Update messages are only read for hardware version 8 and up, and only if the
                // settings report one pending.
                if (QuadatiaCmd.Setting.HardwareVersion >= 8)
                {
                    if (QuadatiaCmd.Setting.IsHaveMsg && QuadatiaCmd.GetUpdateMsg())
                    {

                        // The GPS and AD messages are each shown in their own box; code 1 or 2
                        // together with the box's show-again choice is sent back only when the
                        // user confirms.
                        if (QuadatiaCmd.Setting.UpdateMessage.GPSMsg.Length > 0)
                        {
                            frmAdvancedMsgBox frmgps = new frmAdvancedMsgBox(frm, QuadatiaCmd.Setting.UpdateMessage.GPSMsg.Replace("\0", "\0"));
                            if (preOpen != null) preOpen(frmgps, new EventArgs());
                            if (frmgps.ShowDialog() == DialogResult.OK)
                            {
                                QuadatiaCmd.SetUpdateMsg_GPS(1, frmgps.IsShowAgain);
                            }
                        }
                        if (QuadatiaCmd.Setting.UpdateMessage.ADMsg.Length > 0)
                        {
                            frmAdvancedMsgBox frmad = new frmAdvancedMsgBox(frm, QuadatiaCmd.Setting.UpdateMessage.ADMsg.Replace("\0", "\0"));
                            if (preOpen != null) preOpen(frmad, new EventArgs());
                            if (frmad.ShowDialog() == DialogResult.OK)
                            {
                                QuadatiaCmd.SetUpdateMsg_GPS(2, frmad.IsShowAgain);
                            }
                        }
                        if (QuadatiaCmd.Setting.UpdateMessage.QUADATIAMsg.Length > 0)
                        {
                            frmMsgBox frmzhd = new frmMsgBox(frm, QuadatiaCmd.Setting.UpdateMessage.QUADATIAMsg.Replace("\0", "\0"),
                                    Resources.Msg_Update_Now, Resources.Msg_Update_NextTime, Resources.Msg_Update_No);
                            if (preOpen != null) preOpen(frmzhd, new EventArgs());
                            DialogResult retconfirm = frmzhd.ShowDialog();
                            // Yes runs the update and reports its result; No and Cancel both
                            // answer quickly with update false and differ only in the second flag
                            // (true for No, false for Cancel).
                            switch (retconfirm)
                            {
                                case DialogResult.Yes:
                                    int retsetswupdate = 1;
                                    // Pending window messages are handled before and after the
                                    // wait cursor is set, ahead of the blocking update call.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        Application.DoEvents();
                                    }
                                    Cursor.Current = Cursors.WaitCursor;
                                    for (int i = 5; i < 8; i++)
                                    {
                                        Application.DoEvents();
                                    }
                                    retsetswupdate = QuadatiaCmd.SetUpdateMsg_QUADATIA(true, true);
                                    Cursor.Current = Cursors.Default;
                                    // Zero means success; 1 and any other code show the same
                                    // time-out message.
                                    switch (retsetswupdate)
                                    {
                                        case 0:
                                            MessageBox.Show(Resources.Msg_Update_Sucess);
                                            break;
                                        case 1:
                                            MessageBox.Show(Resources.Msg_Update_TimeOut);
                                            break;
                                        default:
                                            MessageBox.Show(Resources.Msg_Update_TimeOut);
                                            break;
                                    }
                                    break;
                                case DialogResult.No:
                                    QuadatiaCmd.SetUpdateMsg_QUADATIA_QuickReturn(false, true);
                                    break;
                                case DialogResult.Cancel:
                                    QuadatiaCmd.SetUpdateMsg_QUADATIA_QuickReturn(false, false);
                                    break;
                            }
                        }


                    }
                }
            }
            else
            {
                ProtocolDallaRia.SupportQuadatiaCommand = false;
            }

            // After a failed check the port is closed only when the test must succeed.
            if (!ret3)
            {
                if (mustbe)
                    this.Close();
            }
            if (DallaRia.GpsConnected != null)
                DallaRia.GpsConnected(this, ret3);
            return ret3;
        }

        private void DallaRia_GpsConnected(DallaRia gps, bool connected)
        {
            // Runs on the first GpsConnected after TestDallaRia subscribes it; only for a Trimble
            // message object does it set the base flag from the configured work mode, and then it
            // unsubscribes itself.
            TrimbleData td = gps.DataAnalyzer.Msg as TrimbleData;
            if (td != null)
            {
                td.m_bl_IsBase = gps.QuadatiaCmd.Setting.WorkMode == WorkMode.BaseStation;
            }
            DallaRia.GpsConnected -= new GpsConnectedEventhandler(DallaRia_GpsConnected);
        }

        private bool TestQSeries(bool mustbe)
        {

            // With no board data the port is closed and an OEM error is shown before the id is
            // read.
            if (!this.DataAnalyzer.TestConnect())
            {
                this.Close();
                MessageBox.Show(Resources.MSG_OEM_Wrong);
                return false;
            }
            string id = string.Empty;

            bool test = BTSerial.TestQ5(ref id);
            if (!Regex.Match(id, "").Success)
            {
                MessageBox.Show("主机时间信息错误"); this.Close(); return false;
            }

            QuadatiaCmd.Setting.Id = id;

            QuadatiaCmd.Setting.WorkMode = WorkMode.RoverStation;
            int wdlib_year, wdlib_month, wdlib_dayofmonth;
            wdlib_year = 0; wdlib_month = 0; wdlib_dayofmonth = 0;
            ZCore.CheckRegisterStatus(ref wdlib_year, ref wdlib_month, ref wdlib_dayofmonth);
            // Out-of-range parts are replaced before DateTime is built: year 0 becomes 1980, a
            // month outside 1-12 and a day outside 1-31 become 1.
            if (wdlib_year == 0) wdlib_year = 1980;
            if (wdlib_month < 1 || wdlib_month > 12) wdlib_month = 1;
            if (wdlib_dayofmonth < 1 || wdlib_dayofmonth > 31) wdlib_dayofmonth = 1;
            try
            {
                CommLibGlobal.RegistEnd = QuadatiaCmd.Setting.RegistedDate =
                    new DateTime(wdlib_year, wdlib_month, wdlib_dayofmonth);
            }
            catch
            {
                // A day that is in range but not valid for its month, such as day 30 in month 2,
                // throws above and is retried as day 1.
                CommLibGlobal.RegistEnd = QuadatiaCmd.Setting.RegistedDate =
                    new DateTime(wdlib_year, wdlib_month, 1);
            }

            // A failed Q5 test closes the port only when the test must succeed; otherwise its
            // result is returned with the port left open.
            if (mustbe && !test)
            {
                this.Close();
                return false;
            }
            return test;
        }

        /// <summary>
        /// 设置基准站参数
        /// </summary>
        /// <param name="baseProperty">基站对象</param>
        /// <param name="quadatiaBaseProperty">ZHD基站类对象</param>
        /// <returns>返回是否成功</returns>
        public bool SetBase(BaseProperty baseProperty, QuadatiaBaseProperty quadatiaBaseProperty, ref string ErrorMessage)
        {
            // The analyzer log is cleared before the base is set up.
            this.DataAnalyzer.LogClear();
            bool retzhd = this.QuadatiaCmd.SetBase(quadatiaBaseProperty);

            bool retgps = false;
            // Below hardware version 8 the board analyzer sets the base; at version 8 the command
            // protocol sends the GPS settings instead; above 8 retgps stays false.
            if (QuadatiaCmd.Setting.HardwareVersion < 8)
            {
                retgps = this.DataAnalyzer.SetBase(baseProperty, ref ErrorMessage);
            }
            else
            {
                if (QuadatiaCmd.Setting.HardwareVersion == 8)
                {
                    retgps = QuadatiaCmd.SetGPSSetting();
                    if (QuadatiaCmd.Setting.GpsBordType == GPSBordType.Trimble)
                    {
                        TrimbleData td = this.DataAnalyzer.Msg as TrimbleData;
                        td.m_bl_IsBase = true;
                    }
                }
            }
            // Both failures are reported: for an incoming "x" with both steps failing, the message
            // becomes "GPS错误:x:带返".
            if (!(retzhd))
            {
                ErrorMessage += ":带返";
            }
            if (!(retgps))
            {
                ErrorMessage = "GPS错误:" + ErrorMessage;
            }
            // True only when both the command step and the board step succeeded.
            return retgps ? retzhd : false;
        }
        /// <summary>
        /// 设置流动站参数
        /// </summary>
        /// <param name="roverProperty">流动站对象</param>
        /// <param name="quadatiaRoverProperty">ZHD流动站类对象</param>
        /// <returns>返回是否成功</returns>
        public bool SetRover(RoverProperty roverProperty, QuadatiaRoverProperty quadatiaRoverProperty)
        {
            // The wait cursor covers both sends and is restored before returning.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.DataAnalyzer.LogClear();

            bool retzhd = this.QuadatiaCmd.SetRover(quadatiaRoverProperty);

            bool retgps = false;
            // Same hardware-version split as SetBase, with the Trimble base flag cleared for rover
            // mode.
            if (QuadatiaCmd.Setting.HardwareVersion < 8)
            {
                retgps = this.DataAnalyzer.SetRover(roverProperty);
            }
            else
            {
                if (QuadatiaCmd.Setting.HardwareVersion == 8)
                {
                    retgps = QuadatiaCmd.SetGPSSetting();
                    if (QuadatiaCmd.Setting.GpsBordType == GPSBordType.Trimble)
                    {
                        TrimbleData td = this.DataAnalyzer.Msg as TrimbleData;
                        td.m_bl_IsBase = false;
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (retzhd)
            {
                return retgps;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 重设工作模式，和差分龄期为0
        /// </summary>
        public void Reset()
        {
            this.DataAnalyzer.Reset();
        }
        public void ResetRTK()
        {
            this.DataAnalyzer.ResetRTK();
        }

        /// <summary>
        /// 基准站数据类型改变后，如果GPS板参数未改变，询问是否要改变GPS板参数
        /// </summary>
        public void CheckRefType()
        {
            // Asks only when a valid base position's data type differs from the board's input
            // type, and changes the board only after a Yes.
            if (this.DataAnalyzer.Msg.BasePos.Data.valid &&
                this.DataAnalyzer.Msg.GpsInformation.Data.InType != this.DataAnalyzer.Msg.BasePos.Data.BaseType)
            {
                if (MessageBox.Show(Resources.MSG_RefTypeChangeAsk, Resources.MSG_Title_Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this.DataAnalyzer.SetRefType(this.DataAnalyzer.Msg.BasePos.Data.BaseType);
                }
            }
        }

        public void ChangeAnalyzer(ProtocolGps newAnalyzer)
        {
            this.DataAnalyzer = newAnalyzer;
            // The new analyzer gets the same CTS value as this link before it is used.
            this.DataAnalyzer.CTS = this.CTS;
        }

        #region ToString,TryParse 联合使用时可以从文本读取、写入GPS交换机

        /// <summary>
        /// Any text int.Parse rejects becomes 0, so bad fields map to enum value 0.
        /// </summary>
        private int ParseInt(string s)
        {
            try
            {
                return int.Parse(s);
            }
            catch
            {
                return 0;
            }
        }
        public override string ToString()
        {
            // Writes "type,oem" as enum integers, so TryParse can read it back.
            return ((int)(_gpsTypeName)).ToString() + "," + ((int)GpsCfg.GetOemType(this.DataAnalyzer)).ToString();
        }
        public bool TryParse(string line)
        {
            // Only the last two comma fields are used, so leading fields are ignored; "3,1" sets
            // type 3 and builds the analyzer for OEM 1 on this port, and a line with fewer than
            // two fields throws before anything changes.
            string[] ws = line.Split(",".ToCharArray());
            _gpsTypeName = (GpsCfg.QUADATIA_Type)ParseInt(ws[ws.Length - 2]);
            this.DataAnalyzer = GpsCfg.GetProtocol((GpsCfg.OEM_Type)ParseInt(ws[ws.Length - 1]), this.Comm);
            // Returns true whenever the parsing above did not throw.
            return true;
        }
        #endregion
    }

}
