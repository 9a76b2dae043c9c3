/*
 * Base protocol for GPS boards that turns a received byte stream into GpsData updates. SearchOne
 * scans the receive buffer for complete "$...CR" sentences and checks each checksum. It keeps the
 * newest GGA, GSA, ZDA and GST sentence in fields, plus the current run of GSV sentences. Analyze
 * later parses whatever is held, writes Position, DOP, Pdop, Time, Rms and Ephemeris into Msg,
 * sets their GetNew flags and drops the consumed sentences. The board command and logging members
 * do nothing by default and are overridden per board, and MixLog and TestConnect are built on
 * those overrides.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// GPS板卡协议基类。SearchOne/Analyze实现NMEA-0183层(GGA、GSA、GSV、ZDA,带校验),
    /// 各板卡先取走自己的数据帧,再调用基类处理剩下的NMEA语句。GST给出中误差(Rms),供TrimbleData使用。
    /// </summary>
    public abstract class ProtocolGps : Protocol<GpsData>
    {
        /// <summary>
        /// Latest unparsed sentence of each type, stored without its trailing CR; a newer sentence
        /// of the same type overwrites it before Analyze runs, and Analyze sets it back to null
        /// once parsed.
        /// </summary>
        protected byte[] nmeaGGA = null;
        protected byte[] nmeaGSA = null;
        protected byte[] nmeaZDA = null;
        /// <summary>
        /// GSV sentences of the set being collected, in arrival order; AnalyzeGSV consumes the list
        /// only when the set is complete.
        /// </summary>
        protected List<byte[]> nmeaGsvList = new List<byte[]>();
        private byte[] nmeaGST = null;

        public ProtocolGps(GpsData msg, ICommunication comm)
            : base(msg, comm)
        {
        }

        public ProtocolGps(GpsData msg, SerialPort comm)
            : base(msg, comm)
        {
        }

        /// <summary>
        /// 差分格式的显示名(RefType有界面用的别名,ToString取哪个名不定,故按值取名)
        /// </summary>
        private static readonly string[] refTypeNames = new string[] { "CMR", "RTCA", "RTCM23", "RTCM30", "NovAtel" };
        /// <summary>
        /// Uses the numeric value of the enum as an index into refTypeNames, so (RefType)2 gives
        /// "RTCM23"; values outside 0 to 4 fall back to the enum's own ToString.
        /// </summary>
        public static string RefType2Str(RefType type)
        {
            return (int)type >= 0 && (int)type < refTypeNames.Length ? refTypeNames[(int)type] : type.ToString();
        }

        /// <summary>
        /// 由显示名得到差分格式
        /// </summary>
        public static RefType Str2RefType(string text)
        {
            // Enum.Parse matches member names case-sensitively and throws ArgumentException for
            // text that is neither a member name nor a number.
            return (RefType)Enum.Parse(typeof(RefType), text);
        }

        #region 板卡命令(默认不发送任何指令)
        /// <summary>
        /// 板卡支持的差分格式
        /// </summary>
        public virtual RefType[] SupportRefType { get { return new RefType[0]; } }
        public virtual void SetRefType(RefType newType) { }
        public virtual void SetEcutoff(int ecutoff) { }
        public virtual bool SetBase(BaseProperty baseProperty, ref string LastErrorString) { return false; }
        public virtual bool SetRover(RoverProperty roverProperty) { return false; }
        /// <summary>
        /// 复位:清除已收到的数据
        /// </summary>
        public virtual void Reset()
        {
            Msg.Reset();
        }
        public virtual void ResetRTK() { }
        public virtual void FixNone() { }
        public virtual string GetTestCode() { return string.Empty; }
        /// <summary>
        /// 读取截止高度角,-1表示失败
        /// </summary>
        public virtual int GetElevMask() { return -1; }
        /// <summary>
        /// Stores the result of GpsInfo.Clone() in Msg and flags it as new; the ref parameter
        /// itself is not reassigned.
        /// </summary>
        public virtual bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            Msg.GpsInformation.Data = (GpsInformation)GpsInfo.Clone();
            Msg.GpsInformation.GetNew = true;
            return true;
        }
        /// <summary>
        /// Fills the board information from saved settings without talking to the board; both the
        /// input and the output data type take GpsDataType.
        /// </summary>
        public virtual bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            Msg.GpsInformation.Data.Ecutoff = GpsInfo.EcutOff;
            Msg.GpsInformation.Data.InType = GpsInfo.GpsDataType;
            Msg.GpsInformation.Data.OutType = GpsInfo.GpsDataType;
            Msg.GpsInformation.Data.Firmware = firmware;
            Msg.GpsInformation.Data.Glonass = GpsInfo.IsUseGLONASS;
            return true;
        }
        public virtual void LogClear() { }
        public virtual void LogPos(LogType logType, float intervalSecond) { }
        public virtual void LogEphemeris(LogType logType, float intervalSecond) { }
        public virtual void LogPdop(LogType logType, float intervalSecond) { }
        public virtual void LogBasePos(LogType logType, float intervalSecond, bool hold) { }
        public virtual void LogDateTime(LogType logType, float intervalSecond) { }
        public virtual void LogMixData(int comPort, double intervalSec, List<LogDataType> requestData) { }

        /// <summary>
        /// 清除原有输出,再按请求逐项打开输出
        /// </summary>
        public virtual void MixLog(params RequestLog[] rs)
        {
            // Turning every output off first means only the requested outputs remain afterwards; a
            // request whose RT matches no case is skipped.
            LogClear();
            foreach (RequestLog r in rs)
            {
                switch (r.RT)
                {
                    case LogData.Location:
                        LogPos(r.LT, r.nInt);
                        break;
                    case LogData.Time:
                        LogDateTime(r.LT, r.nInt);
                        break;
                    case LogData.Dop:
                        LogPdop(r.LT, r.nInt);
                        break;
                    case LogData.Ephemeris:
                        LogEphemeris(r.LT, r.nInt);
                        break;
                    case LogData.BaseLocation:
                        LogBasePos(r.LT, r.nInt, r.Hold);
                        break;
                }
            }
        }

        /// <summary>
        /// 测试板卡:发送测试指令,等待NMEA语句
        /// </summary>
        public virtual bool TestConnect()
        {
            int ackIndex = -1;
            // Sends the board's test code and waits for a reply containing "$G", the start that
            // every GPS-talker NMEA sentence shares.
            return SendCommand(GetTestCode(), "$G", 2, 2000, ref ackIndex);
        }
        #endregion

        #region NMEA-0183
        public override void Initialize()
        {
            // Drops any held sentences so that data from before a restart is never parsed.
            nmeaGGA = nmeaGSA = nmeaZDA = nmeaGST = null;
            nmeaGsvList.Clear();
        }

        /// <summary>
        /// 取出缓冲区中校验正确的NMEA语句("$"至CR,不含CR);语句及其前面的字节从缓冲区删除
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            // Index of the most recent '$'; a later '$' seen before any CR restarts the sentence
            // there, so a truncated sentence gives way to the next one.
            int start = -1;
            for (int i = 0; i < buf.Count; i++)
            {
                if (buf[i] == '$')
                {
                    start = i;
                }
                else if (buf[i] == 0x0D && start != -1)
                {
                    // The sentence runs from '$' up to the byte before CR; a '$' with no CR after
                    // it stays in the buffer for the next call.
                    byte[] data = new byte[i - start];
                    buf.CopyTo(start, data, 0, data.Length);
                    start = -1;
                    // A sentence that fails the checksum is skipped but not removed; it leaves the
                    // buffer when a later valid sentence is removed together with everything in
                    // front of it.
                    if (!CheckNmea(data))
                        continue;
                    // Removes the sentence and all bytes before it but leaves the CR at index 0;
                    // restarting the scan at 0 ignores that CR because no '$' has been seen yet.
                    buf.RemoveRange(0, i);
                    i = -1;
                    // Bytes 3 to 5 are the sentence type after the two-letter talker, e.g. "GGA"
                    // in both "$GPGGA" and "$GNGGA", so any talker is accepted.
                    string type = Encoding.ASCII.GetString(data, 3, 3);
                    switch (type)
                    {
                        case "GGA":
                            nmeaGGA = data;
                            break;
                        case "GSA":
                            nmeaGSA = data;
                            break;
                        case "ZDA":
                            nmeaZDA = data;
                            break;
                        case "GST":
                            nmeaGST = data;
                            break;
                        // Byte 9 is the first digit of the sentence number, as in
                        // "$GPGSV,3,1,...". Clearing the list once it holds more than ten
                        // sentences keeps it bounded when sentence 1 is lost.
                        case "GSV":
                            // Sentence number 1 starts a new set.
                            if (data[9] == '1' || nmeaGsvList.Count > 10)
                                nmeaGsvList.Clear();
                            nmeaGsvList.Add(data);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 校验"$..*hh":hh为'$'与'*'之间所有字节的异或
        /// </summary>
        private static bool CheckNmea(byte[] data)
        {
            // The shortest accepted sentence is ten bytes, and its last three bytes must be '*'
            // followed by two hex digits.
            int n = data.Length;
            if (n < 10 || data[n - 3] != '*' || !IsHexChar(data[n - 2]) || !IsHexChar(data[n - 1]))
                return false;
            byte sum = 0;
            // XORs every byte after '$' and before '*'; for a body of just "AB" the sum is 0x41 ^
            // 0x42 = 0x03, which "*03" would match. Convert.ToByte in base 16 accepts upper- or
            // lower-case digits.
            for (int j = 1; j < n - 3; j++)
                sum ^= data[j];
            return sum == Convert.ToByte(Encoding.ASCII.GetString(data, n - 2, 2), 16);
        }

        /// <summary>
        /// 语句的各字段(去掉校验部分)
        /// </summary>
        private static string[] NmeaFields(byte[] data)
        {
            // Cuts off the "*hh" tail and splits on commas, so index 0 is the talker-and-type
            // field such as "$GPGGA" and empty fields stay as empty strings.
            return Encoding.ASCII.GetString(data, 0, data.Length - 3).Split(',');
        }

        private static double Num(string field)
        {
            double d;
            // Empty or unparsable fields read as 0 instead of raising errors; the invariant
            // culture makes '.' the decimal point regardless of system settings.
            return double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public override void Analyze()
        {
            // Each sentence is parsed at most once and then cleared, so GetNew is raised only for
            // data that arrived since the previous call.
            if (nmeaGGA != null)
            {
                AnalyzeGGA(NmeaFields(nmeaGGA));
                nmeaGGA = null;
            }
            if (nmeaGSA != null)
            {
                string[] gsa = NmeaFields(nmeaGSA);
                // In NMEA-0183 GSA, fields 15 to 17 are PDOP, HDOP and VDOP; a shorter sentence
                // leaves the previous DOP in place.
                if (gsa.Length >= 18)
                {
                    Msg.DOP.Data = new Dop(Num(gsa[15]), Num(gsa[16]), Num(gsa[17]));
                    Msg.DOP.GetNew = true;
                    // Pdop is copied from the DOP just built so that both values stay in step.
                    Msg.Pdop.Data = Msg.DOP.Data.PDop;
                    Msg.Pdop.GetNew = true;
                }
                nmeaGSA = null;
            }
            if (nmeaZDA != null)
            {
                string[] zda = NmeaFields(nmeaZDA);
                // The ZDA layout is time, day, month, year; the time "123519.00" gives 12:35:19,
                // and its fractional seconds are dropped. A year and at least six time characters
                // are required.
                if (zda.Length >= 5 && zda[1].Length >= 6 && zda[4] != string.Empty)
                {
                    Msg.Time.Data = new DateTime((int)Num(zda[4]), (int)Num(zda[3]), (int)Num(zda[2]),
                        (int)Num(zda[1].Substring(0, 2)), (int)Num(zda[1].Substring(2, 2)), (int)Num(zda[1].Substring(4, 2)));
                    Msg.Time.GetNew = true;
                }
                nmeaZDA = null;
            }
            if (nmeaGST != null)
            {
                // Fields 6 to 8 are the 1-sigma errors of latitude, longitude and height.
                string[] gst = NmeaFields(nmeaGST);
                if (gst.Length >= 9)
                {
                    // Field 1, the UTC time of the GST sentence, is passed along with the three
                    // errors.
                    Msg.Rms.Data = new GST(Num(gst[1]), Num(gst[6]), Num(gst[7]), Num(gst[8]));
                    Msg.Rms.GetNew = true;
                }
                nmeaGST = null;
            }
            // GSV is checked on every call, because a set may be completed by any incoming
            // sentence.
            AnalyzeGSV();
        }

        private void AnalyzeGGA(string[] gga)
        {
            // Fields up to index 13 are required; field 14, the reference station ID, is optional.
            if (gga.Length < 14)
                return;
            // Writes into the existing Position object instead of replacing it.
            GpsPoint p = Msg.Position.Data;
            // An empty latitude or longitude gives 0; the hemisphere letters S and W negate the
            // value.
            p.Blh84.B = gga[2] == string.Empty ? 0 : Dms.FromString(gga[2], Dms.StringType.Nmea0183_DDmm_mm);
            if (gga[3] == "S") p.Blh84.B *= -1;
            p.Blh84.L = gga[4] == string.Empty ? 0 : Dms.FromString(gga[4], Dms.StringType.Nmea0183_DDDmm_mm);
            if (gga[5] == "W") p.Blh84.L *= -1;
            // Field 9 is the height above the geoid; adding the undulation gives the ellipsoidal height.
            p.undulation = Num(gga[11]);
            // With field 9 at 45.2 and field 11 at -3.1, H becomes 42.1.
            p.Blh84.H = Num(gga[9]) + p.undulation;
            // Field 6 is the fix quality; quality 3 is treated like 1, and any unlisted code
            // becomes Unknown.
            switch (gga[6])
            {
                case "0": p.PositionType = GpsPositionType.None; break;
                case "1": p.PositionType = GpsPositionType.Simple; break;
                case "2": p.PositionType = GpsPositionType.Diff; break;
                case "3": p.PositionType = GpsPositionType.Simple; break;
                case "4": p.PositionType = GpsPositionType.RTKFix; break;
                case "5": p.PositionType = GpsPositionType.RTKFloat; break;
                case "6": p.PositionType = GpsPositionType.INS; break;
                case "7": p.PositionType = GpsPositionType.Manual; break;
                default: p.PositionType = GpsPositionType.Unknown; break;
            }
            // Field 7, the number of satellites in use, fills both the tracked and the used count
            // of the first entry.
            p.TrackNum[0] = (int)Num(gga[7]);
            p.SolutionUsedNum[0] = p.TrackNum[0];
            // Field 13, the age of differential data in NMEA GGA, goes into log.
            p.log = Num(gga[13]);
            p.ReferenceStationID = gga.Length > 14 ? gga[14] : string.Empty;
            Msg.Position.GetNew = true;
        }

        /// <summary>
        /// 一组GSV收齐后更新可见卫星
        /// </summary>
        private void AnalyzeGSV()
        {
            if (nmeaGsvList.Count == 0)
                return;
            // The set counts as complete only when the last sentence's number (field 2) equals the
            // total (field 1) and the list holds exactly that many; a total of 3 needs three
            // sentences, the last numbered "3,3".
            string[] last = NmeaFields(nmeaGsvList[nmeaGsvList.Count - 1]);
            if (last.Length < 4 || last[1] != last[2] || (int)Num(last[1]) != nmeaGsvList.Count)
                return;
            // Keyed by PRN, so a satellite listed twice keeps its last group.
            Dictionary<int, satellite> sats = new Dictionary<int, satellite>();
            foreach (byte[] data in nmeaGsvList)
            {
                string[] gsv = NmeaFields(data);
                // Each sentence holds up to four groups of PRN, elevation, azimuth and SNR.
                for (int k = 4; k + 3 < gsv.Length; k += 4)
                {
                    // Groups start at field 4 and advance by 4; the k + 3 bound skips a trailing
                    // partial group, and an empty PRN skips the whole group.
                    if (gsv[k] == string.Empty)
                        continue;
                    // Passes PRN, then azimuth (field k+2) before elevation (field k+1), then SNR
                    // and 0; an empty SNR becomes 0.
                    satellite sat = new satellite((int)Num(gsv[k]), (int)Num(gsv[k + 2]), (int)Num(gsv[k + 1]), (int)Num(gsv[k + 3]), 0);
                    sats[sat.Prn] = sat;
                }
            }
            // The set is cleared after use so the same satellites are not reported again.
            nmeaGsvList.Clear();
            // Replaces the whole dictionary, so satellites missing from this set drop out.
            Msg.Ephemeris.Data = sats;
            Msg.Ephemeris.GetNew = true;
        }

        /// <summary>
        /// StringBuilder中查找字符串,找不到返回-1
        /// </summary>
        protected int StringBuilderIndexOf(StringBuilder sb, string value)
        {
            // Copies the builder into a new string on every call.
            return sb.ToString().IndexOf(value);
        }
        #endregion
    }
}
