/*
 * Drives an ISuite GPS board over an ICommunication: it sends short text commands for logging and
 * parses NMEA GGA sentences into the shared message object. Initialize acts only on a serial link:
 * it sends a command with the port at 9600 baud and then reopens the port at 115200. MixLog clears
 * the board's logs and then turns the requested log data into one bit mask command. Analyze
 * consumes the pending GGA bytes, fills time, position, fix type and satellite count in Msg, marks
 * them new and then runs the base class parsing.
 */
using System;
using System.Text;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// ISuite板卡控制类
    /// </summary>
    public class ProtocolISuite:ProtocolGps
    {
        /// <summary>
        /// ISuite混合日志
        /// </summary>
        public enum SuiteLogType
        {
            /// <summary>
            /// GSV
            /// </summary>
            GSV=1,
            /// <summary>
            /// GSA
            /// </summary>
            GSA=2,
            /// <summary>
            /// ZDA
            /// </summary>
            ZDA=4,
            /// <summary>
            /// GLL
            /// </summary>
            GLL=4096,
            /// <summary>
            /// GGA
            /// </summary>
            GGA=8192,
            /// <summary>
            /// VTG
            /// </summary>
            VTG=16384,
            /// <summary>
            /// RMC
            /// </summary>
            RMC=32768,
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm">通信器</param>
        public ProtocolISuite(ICommunication comm)
            : base(new ProtocolISuiteData(), comm)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="comm">串口</param>
        public ProtocolISuite(System.IO.Ports.SerialPort comm)
            : base(new ProtocolISuiteData(), comm)
        {
        }
        /// <summary>
        /// 设置差分数据格式
        /// </summary>
        /// <param name="newType">差分数据格式</param>
        public override void SetRefType(RefType newType)
        {

        }
        /// <summary>
        /// 设置截止高度角
        /// </summary>
        /// <param name="ecutoff">截止高度角</param>
        public override void SetEcutoff(int ecutoff)
        {

        }
        /// <summary>
        /// 设置基站配置
        /// </summary>
        /// <param name="baseSet">基站配置</param>
        /// <param name="strLastErr">错误信息</param>
        /// <returns></returns>
        public override bool SetBase(BaseProperty baseSet, ref string strLastErr)
        {
            return false;
        }
        /// <summary>
        /// 设置流动站配置
        /// </summary>
        /// <param name="roverProperty">配置信息</param>
        /// <returns></returns>
        public override bool SetRover(RoverProperty roverProperty)
        {
            return false;
        }
        /// <summary>
        /// 重启板卡
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }
        /// <summary>
        /// 重置RTK
        /// </summary>
        public override void ResetRTK()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Only a serial link is reconfigured; for any other link type the method does nothing.
            if (CommunicationBy != GpsCfg.CommType.Serial) return;
            Comm.Close();
            // Keeps the port name from DeviceSetting and replaces the baud rate, e.g.
            // "COM3,115200" becomes "COM3,9600". The port is closed before each change and
            // reopened after it.
            Comm.DeviceSetting = ((Comm.DeviceSetting).Split(",".ToCharArray()))[0] + ",9600";
            Comm.Open();
            // "H" and an empty line are sent at 9600 baud, and the method then switches the same
            // way to 115200 and ends by opening the port again.
            Comm.WriteLine("H");
            Comm.WriteLine("");
            Comm.Close();
            Comm.DeviceSetting = ((Comm.DeviceSetting).Split(",".ToCharArray()))[0] + ",115200";
            Comm.Open();
        }
        /// <summary>
        /// 获取板卡信息
        /// </summary>
        /// <param name="GpsInfo">板卡信息</param>
        /// <returns></returns>
        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            return false;
        }
        /// <summary>
        /// 获取板卡信息
        /// </summary>
        /// <param name="GpsInfo">板卡信息</param>
        /// <param name="firmware">固件</param>
        /// <returns></returns>
        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            return false;
        }
        /// <summary>
        /// 清除后处理数据
        /// </summary>
        public override void LogClear()
        {
            // Sends "1a"; MixLog calls this before requesting new logs.
            this.WriteLine("1a");
        }

        /// <summary>
        /// 后处理记录位置信息
        /// </summary>
        /// <param name="logType">后处理类型</param>
        /// <param name="intervalSecond">间隔</param>
        public override void LogPos(LogType logType, float intervalSecond)
        {
            WriteLine(string.Format("26 {0} {1}", 1,2));
        }

        /// <summary>
        /// 后处理记录星历数据
        /// </summary>
        /// <param name="logType">后处理类型</param>
        /// <param name="intervalSecond">间隔</param>
        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
            WriteLine(string.Format("22 {0} {1}", 2,2));
        }
        /// <summary>
        /// 后处理数据记录星历精度因子
        /// </summary>
        /// <param name="logType">后处理类型</param>
        /// <param name="intervalSecond">间隔</param>
        public override void LogPdop(LogType logType, float intervalSecond)
        {
            WriteLine(string.Format("25 {0} {1}", 3,2));
        }
        /// <summary>
        /// 后处理数据记录基站位置
        /// </summary>
        /// <param name="logType">后处理类型</param>
        /// <param name="intervalSecond">间隔</param>
        /// <param name="hold">是否只记录一次</param>
        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
        }



        /// <summary>
        /// 后处理记录时间数据
        /// </summary>
        /// <param name="logType">后处理类型</param>
        /// <param name="intervalSecond">间隔</param>

        public override void LogDateTime(LogType logType, float intervalSecond)
        {
            WriteLine(string.Format("20 {0} {1}", 4,2));
        }
        /// <summary>
        /// Suite上次后处理数据记录
        /// </summary>
        /// <param name="mlt"></param>
        public void SuiteMixLog(SuiteLogType mlt)
        {
            // The flag value is sent as a decimal number after "H,".
            this.WriteLine(string.Format("H,{0}", (int)mlt));
        }
        /// <summary>
        /// 后处理数据记录
        /// </summary>
        /// <param name="rs">后处理记录控制</param>
        public override void MixLog(RequestLog[] rs)
        {
            //这里和其他板卡的MixLog方法不同，这里清除log，然后打开log有些不科学
            //因为该操作会清除原先的L1、GSV等log，影响星图的显示
            this.LogClear();
            // Starts from no flags; an empty array leaves it 0, so "H,0" is sent after the logs
            // are cleared.
            SuiteLogType type = 0;
            // A null array throws here, after LogClear has already been sent.
            foreach (RequestLog s in rs)
            {
                // Each LogData value sets one flag, so repeats change nothing, and values without
                // a case add nothing. Dop and Location together give 2 | 8192 = 8194, sent as
                // "H,8194".
                switch (s.RT)
                {
                    case LogData.Dop:
                        type |= SuiteLogType.GSA;
                        break;
                    case LogData.Ephemeris:
                        type |= SuiteLogType.GSV;
                        break;
                    case LogData.Location:
                        type |= SuiteLogType.GGA;
                        break;
                    case LogData.Time:
                        type |= SuiteLogType.ZDA;
                        break;
                    default:
                        break;
                }
            }
            SuiteMixLog(type);
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns></returns>
        public override bool TestConnect()
        {
            return true;
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        public override void Analyze()
        {
            // Runs only when a GGA sentence is pending. The sentence needs at least 14
            // comma-separated fields, and a non-empty UTC field of at least four characters;
            // otherwise indexing or Substring throws and nmeaGGA stays set.
            if (nmeaGGA != null)
            {
                string GGA = System.Text.Encoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length);
                string[] gga = GGA.Split(",".ToCharArray());
                //0. $GPGGA，GPS定位数据
                //1. UTC时间，hhmmss(时分秒)格式
                //2. 纬度ddmm.mmmm(度分)格式(前面的0也将被传输)
                //3. 纬度半球N(北半球)或S(南半球)
                //4. 经度dddmm.mmmm(度分)格式(前面的0也将被传输)
                //5. 经度半球E(东经)或W(西经)
                //6. GPS状态
                //0=未定位
                //1=非差分定位
                //2=差分定位
                //7. 正在使用解算位置的卫星数量, (00~12)
                //8. HDOP水平精度因子, (0.5~99.9)
                //9. 海拔高度
                //10. 单位Meter
                //11. 大地基准面高度
                //12. 单位M
                //13. 差分数据龄期,如未用差分为空
                //14. 差分基准站ID号0000~1023
                //15. 校验值
                if (gga[1] != string.Empty)
                {
                    int year = 1981, month = 1, day =1;
                    // The UTC field is hhmmss.ss, and seconds are rounded to the nearest whole
                    // second, e.g. "123456.78" gives 12, 34 and (int)(56.78 + 0.5) = 57.
                    int hours = (int)MyParse(gga[1].Substring(0, 2));
                    int minutes = (int)MyParse(gga[1].Substring(2, 2));
                    int seconds = (int)(MyParse(gga[1].Substring(4)) + 0.5);

                    // GGA carries no date, so year, month and day come from the time previously
                    // stored in Msg.
                    year = this.Msg.Time.Data.Year;
                    month = this.Msg.Time.Data.Month;
                    day = this.Msg.Time.Data.Day;
                    // flag records whether every part was in range. Each out-of-range part is
                    // replaced with a fixed value so a DateTime can still be built, but the result
                    // is then not marked new. A stored year before 1981, such as that of a
                    // DateTime never assigned, is one such case.
                    bool flag = true;
                    if (year < 1981)
                    {
                        year = 1981;
                        flag = false;
                    }
                    if (year > 2100)
                    {
                        year = 2100;
                        flag = false;
                    }
                    if (month < 1)
                    {
                        month = 1;
                        flag = false;
                    }
                    if (month > 12)
                    {
                        month = 12;
                        flag = false;
                    }
                    if (day < 1)
                    {
                        day = 1;
                        flag = false;
                    }
                    if (day > 31)
                    {
                        day = 20;
                        flag = false;
                    }
                    if (hours < 0)
                    {
                        hours = 0;
                        flag = false;
                    }
                    if (hours > 24)
                    {
                        hours = 20;
                        flag = false;
                    }
                    if (minutes < 0)
                    {
                        minutes = 0;
                        flag = false;
                    }
                    if (minutes > 60)
                    {
                        minutes = 20;
                        flag = false;
                    }
                    if (seconds < 0)
                    {
                        seconds = 0;
                        flag = false;
                    }
                    if (seconds > 60)
                    {
                        seconds = 20;
                        flag = false;
                    }

                    // Rounding can produce 60 seconds, and the range checks let 60 minutes and 24
                    // hours through, so these carry upward. "235959.6" gives 59.6 + 0.5 → 60
                    // seconds, then 60 minutes, then 24 hours, ending at 00:00:00 with nextDay
                    // set.
                    bool nextDay = false;
                    if (seconds == 60)
                    {
                        seconds = 0;
                        minutes++;
                    }
                    if (minutes == 60)
                    {
                        minutes = 0;
                        hours++;
                    }
                    if (hours == 24)
                    {
                        hours = 0;
                        nextDay = true;
                    }

                    // DateTime cannot take hour 24, so the day rollover is applied afterwards with
                    // AddDays(1), which also crosses month and year ends.
                    this.Msg.Time.Data = new DateTime(year, month, day, hours, minutes, seconds);
                    if (nextDay) this.Msg.Time.Data = this.Msg.Time.Data.AddDays(1);
                    if (flag)
                        this.Msg.Time.GetNew = true;
                }
                // Empty latitude or longitude fields store 0. Otherwise Dms.FromString converts
                // the text, and a southern or western hemisphere letter, upper or lower case,
                // negates the value.
                if (gga[2] == string.Empty)
                {
                    this.Msg.Position.Data.Blh84.B = 00;
                }
                else
                {
                    Dms.FromString(gga[2], Dms.StringType.DDMMSSS, true, out this.Msg.Position.Data.Blh84.B);

                    if (gga[3] == "S" || gga[3] == "s")
                        this.Msg.Position.Data.Blh84.B *= -1;
                }
                if (gga[4] == string.Empty)
                {
                    this.Msg.Position.Data.Blh84.L = 0;
                }
                else
                {
                    Dms.FromString(gga[4], Dms.StringType.DDMMSSS, false, out this.Msg.Position.Data.Blh84.L);

                    if (gga[5] == "W" || gga[5] == "w")
                        this.Msg.Position.Data.Blh84.L *= -1;
                }

                // An empty height field gives 0. Other text goes through double.Parse with the
                // invariant culture, so a period is the decimal separator.
                this.Msg.Position.Data.Blh84.H = gga[9] == string.Empty ? 0 : double.Parse(gga[9], System.Globalization.CultureInfo.InvariantCulture);


                // Codes 0 and 1 both give Autonomous; 2, 5 and 7 give NarrowFloat; 3 gives Fixed,
                // 4 RTKFixed and 6 NoSolution; any other text, an empty field included, gives
                // UserPositionType.
                switch (gga[6])
                {
                    case "0":
                        this.Msg.Position.Data.PositionType = GpsPositionType.Autonomous;
                        break;
                    case "1":
                        this.Msg.Position.Data.PositionType=GpsPositionType.Autonomous;
                        break;
                    case "2":
                        this.Msg.Position.Data.PositionType=GpsPositionType.NarrowFloat;
                        break;
                    case "3":
                        this.Msg.Position.Data.PositionType=GpsPositionType.Fixed;
                        break;
                    case "4":
                        this.Msg.Position.Data.PositionType=GpsPositionType.RTKFixed;
                        break;
                    case "5":
                        this.Msg.Position.Data.PositionType = GpsPositionType.NarrowFloat;
                        break;
                    case "6":
                        this.Msg.Position.Data.PositionType=GpsPositionType.NoSolution;
                        break;
                    case "7":
                        this.Msg.Position.Data.PositionType = GpsPositionType.NarrowFloat;
                        break;
                    default:
                        this.Msg.Position.Data.PositionType = GpsPositionType.UserPositionType;
                        break;
                }
                // TrackNum[0] takes the satellites-in-use field and XRms the HDOP field, both read
                // through MyParse; YRms and HRms are set to zero.
                this.Msg.Position.Data.TrackNum[0] = (int)MyParse(gga[7]);
                this.Msg.Position.Data.XRms = MyParse(gga[8]);
                this.Msg.Position.Data.undulation = MyParse(gga[11]);
                this.Msg.Position.Data.log = MyParse(gga[13]);
                this.Msg.Position.Data.YRms = this.Msg.Position.Data.HRms = 0.00;
                // Height becomes field 9 plus field 11, so this must follow the assignment of
                // undulation; with 45.2 and 12.3 the stored H is 57.5.
                this.Msg.Position.Data.Blh84.H += this.Msg.Position.Data.undulation;
                // The position is marked new on every parsed sentence, whatever the fix quality,
                // while the time is marked new only when flag stayed true.
                this.Msg.Position.GetNew = true;



                // Clearing the buffer keeps the same sentence from being parsed again on the next
                // call; base.Analyze runs whether or not a sentence was pending.
                nmeaGGA = null;
            }
            base.Analyze();
        }
    }
}
