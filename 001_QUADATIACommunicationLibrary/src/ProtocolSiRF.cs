/*
 * Decodes a receiver's serial stream and sends it text log commands. SearchOne scans the shared
 * byte buffer for binary frames that begin AA 44 12 1C. It checks each frame's header fields and
 * CRC-32, copies the payloads of listed message IDs into novatelData, removes handled bytes and
 * then hands the buffer to the base search. Analyze parses a buffered GGA sentence (nmeaGGA) into
 * Msg.Time and Msg.Position, runs the base analysis and then empties novatelData. The Log methods
 * write "$log ..." lines, most through SendAsciiCmd, which appends an XOR checksum, and FromNmea
 * decides which of them are sent.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.CommunicationLibrary
{
    using QUADATIA.CommunicationLibrary.Time;

    public class ProtocolSiRF : ProtocolGps
    {
        /// <summary>
        /// When true, Initialize skips its GGA request and the Log methods send their NMEA log
        /// commands. When false, LogPos, LogEphemeris, LogPdop and LogClear write only empty lines
        /// and "$unlogall".
        /// </summary>
        public bool FromNmea = false;
        /// <summary>
        /// Message IDs that SearchOne keeps; a frame with any other ID has its 28 header bytes
        /// dropped. The position of an ID in this array also indexes msgMaxLen and novatelData.
        /// </summary>
        private ushort[] supportID = { 37, 42, 48, 83, 175 };
        /// <summary>
        /// Largest accepted payload length for each entry of supportID, matched by index: ID 42
        /// sits at index 1, so its payload may be at most 100 bytes.
        /// </summary>
        private ushort[] msgMaxLen = { 150, 100, 1500, 2500, 60 };
        /// <summary>
        /// One payload slot per supported ID. SearchOne fills a slot with the latest valid payload,
        /// and Analyze sets every slot back to null.
        /// </summary>
        private byte[][] novatelData = new byte[5][];
        public ProtocolSiRF(ICommunication comm) : base(new SiRFData(), comm) { }
        public ProtocolSiRF(System.IO.Ports.SerialPort comm) : base(new SiRFData(), comm) { }

        public override void SearchOne(List<byte> buf)
        {
            // startState counts how many of the sync bytes AA 44 12 1C have matched in a row. igs
            // remembers where the candidate frame starts, at its AA byte.
            int startState = 0, igs = 0;
            for (int i = 0; i < buf.Count; i++)
            {
                // Fewer than 10 bytes from i cannot be tested as a frame start, so scanning stops
                // and the base search takes over.
                if ((buf.Count - i) < 10)
                {
                    //如果字节缓冲区内少于10个字节，
                    break;
                }
                switch (startState)
                {
                    case 0:
                        if (0xAA == (ushort)buf[i])
                        {
                            startState = 1; // 如果读取到的字节是0xAA
                            igs = i;
                        }
                        break;
                    case 1:
                        // A mismatch at any sync step falls back to state 0, and the current byte
                        // is not retested as a new AA.
                        if (0x44 == (ushort)buf[i])
                        {
                            startState = 2;
                        }
                        else
                        {
                            startState = 0;
                        }
                        break;
                    case 2:
                        if (0x12 == (ushort)buf[i])
                        {
                            startState = 3; // 进入第三状态
                        }
                        else
                        {
                            startState = 0;
                        }
                        break;
                    case 3:
                        // The state is reset first, so whether or not this byte is 1C, the next
                        // byte starts a fresh search.
                        startState = 0;
                        if (0x1C == (ushort)buf[i])
                        {
                            // The 28-byte header is not all in the buffer yet. The bytes stay in
                            // buf for a later call, and the base search runs on what is there.
                            if ((buf.Count - igs) < 28)
                            {
                                base.SearchOne(buf);
                                return;
                            }
                            // The byte after the three sync bytes is the header length, 28 here as
                            // the fourth sync byte requires. The payload starts at that offset
                            // from igs.
                            uint len1 = (uint)buf[igs + 3];
                            byte[] mbox = new byte[28];
                            buf.CopyTo(igs, mbox, 0, 28);
                            // The ID at offset 4 and the payload length at offset 8 are read by
                            // BitConverter in the machine's byte order.
                            ushort ID = BitConverter.ToUInt16(mbox, 4);
                            ushort MsgLen = BitConverter.ToUInt16(mbox, 8);
                            // A whole frame is header plus payload plus a 4-byte CRC. With MsgLen
                            // 88 that is 28 + 88 + 4 = 120 bytes from igs; with fewer, the frame
                            // waits for more data.
                            if ((buf.Count - igs) < MsgLen + len1 + 4)
                            {
                                base.SearchOne(buf);
                                return;
                            }
                            int nointerest = Array.IndexOf(supportID, ID);
                            if (nointerest == -1)
                            {
                                //msg ID not interested
                                buf.RemoveRange(igs, 28);
                                // The removal shifts new bytes under i, so stepping i back cancels
                                // the loop's increment and the byte now at i is examined next.
                                i--;
                                continue;
                            }
                            // A payload length above this ID's limit drops the first 10 bytes,
                            // which breaks the sync so the scan moves on.
                            if (MsgLen > msgMaxLen[nointerest])
                            {
                                buf.RemoveRange(igs, 10);
                                continue;
                            }
                            // Week number sits at offset 14 and time of week in milliseconds at
                            // offset 16. TOW / 1000 divides as unsigned integers, so TT holds
                            // whole seconds: 345678901 ms gives 345678.
                            ushort WN = BitConverter.ToUInt16(mbox, 14);
                            uint TOW = BitConverter.ToUInt32(mbox, 16);
                            double TT = TOW / 1000;
                            // More than 604800 seconds, one week, is out of range, so the header
                            // is dropped.
                            if (TT > 604800)
                            {
                                buf.RemoveRange(igs, 28);
                                i--;
                                continue;
                            }
                            // The CRC covers header and payload, and the 4 bytes behind them hold
                            // the expected value, read in machine byte order.
                            int _PayloadLen = (int)len1 + MsgLen;
                            byte[] _CrcData = new byte[_PayloadLen + 4];
                            buf.CopyTo(igs, _CrcData, 0, _PayloadLen + 4);
                            uint calCRC32 = CalculateBlockCRC32(_CrcData, (uint)_PayloadLen);
                            uint msgCRC32 = BitConverter.ToUInt32(_CrcData, _PayloadLen);
                            // On a mismatch, header and payload are removed from buf and scanning
                            // continues.
                            if (calCRC32 != msgCRC32)
                            {
                                buf.RemoveRange(igs, _PayloadLen);
                                continue;
                            }
                            else
                            {

                                TimeTrans.GPStime gp = new TimeTrans.GPStime();
                                gp.s = (int)TT;
                                gp.ds = TT - gp.s;
                                gp.wn = WN;
                                TimeTrans.GPSTime2CMTime(gp);
                                // Each accepted frame gets a fresh array of MsgLen bytes, so a
                                // later frame with the same ID in the same pass replaces the
                                // earlier payload.
                                this.novatelData[nointerest] = new byte[MsgLen];
                                buf.CopyTo((int)len1 + igs, this.novatelData[nointerest], 0, MsgLen);
                                buf.RemoveRange(igs, _PayloadLen);
                                i--;
                                continue;
                            }
                        }
                        else
                        {
                            break;
                        }
                }
            }
            // Whatever remains in buf after the scan goes to the base search.
            base.SearchOne(buf);
        }

        public override void Analyze()
        {

            //$GPGGA,003411.000,2228.53367,N,11355.57510,E,2,09,1.094,38.430,M,2.1,M,1.5,1024*4D
            if (this.nmeaGGA != null)
            {
                // Splitting on commas makes index n field n after the "$GPGGA" tag. Fields up to
                // index 13 are read, so a sentence with fewer than 14 fields throws.
                string nmea = System.Text.Encoding.ASCII.GetString(this.nmeaGGA, 0, this.nmeaGGA.Length);
                string[] sGgaTime = nmea.Split(',');

                // An empty time field leaves Msg.Time untouched. Field 1 is hhmmss.sss:
                // "003411.000" gives hour 0, minute 34, second 11, and adding 0.5 before
                // truncating rounds the seconds, so 59.6 becomes 60.
                if (sGgaTime[1] != string.Empty)
                {
                    int year = (int)1981, month = (int)1, day = (int)1;
                    int hour = (int)MyParse(sGgaTime[1].Substring(0, 2));
                    int minute = (int)MyParse(sGgaTime[1].Substring(2, 2));
                    int second = (int)(MyParse(sGgaTime[1].Substring(4)) + 0.5);

                    // GGA carries no date, so year, month and day come from the time already held
                    // in Msg.Time and only the time of day is replaced.
                    DateTime dtime = Msg.Time.Data;
                    year = Msg.Time.Data.Year;
                    month = Msg.Time.Data.Month;
                    day = Msg.Time.Data.Day;
                    // isOverday stays true only if no part needed clamping. After any clamp, the
                    // new time is still stored but Msg.Time.GetNew is not set.
                    bool isOverday = true;

                    if (year < 1981) { year = 1981; isOverday = false; }
                    if (year > 2100) { year = 2100; isOverday = false; }
                    if (month < 1) { month = 1; isOverday = false; }
                    if (month > 12) { month = 12; isOverday = false; }
                    if (day < 1) { day = 1; isOverday = false; }
                    if (day > 31) { day = 20; isOverday = false; }
                    if (hour < 0) { hour = 0; isOverday = false; }
                    if (hour > 24) { hour = 20; isOverday = false; }
                    if (minute < 0) { minute = 0; isOverday = false; }
                    if (minute > 60) { minute = 20; isOverday = false; }
                    if (second < 0) { second = 0; isOverday = false; }
                    if (second > 60) { second = 20; isOverday = false; }
                    bool isnextday = false;
                    // A rounded 60 carries upward. At 23:59:59.6, second 60 becomes minute 60,
                    // then hour 24, which is set to 0 with isnextday so the date moves on one day.
                    if (second == 60)
                    {
                        second = 0;
                        minute++;
                    }
                    if (minute == 60)
                    {
                        minute = 0;
                        hour++;
                    }
                    if (hour == 24)
                    {
                        hour = 0;
                        isnextday = true;
                    }
                    // The date is built with hour 0 and then advanced with AddDays(1), so month
                    // and year ends roll over through DateTime.
                    dtime = new DateTime(year, month, day, hour, minute, second);
                    if (isnextday)
                    {
                        dtime = dtime.AddDays(1);
                    }
                    Msg.Time.Data = dtime;
                    if (isOverday)
                        Msg.Time.GetNew = true;
                }
                // An empty latitude is stored as 0. Otherwise field 2 is parsed as ddmm.mm by
                // Dms.FromString, and "S" in field 3 negates it.
                if (sGgaTime[2] == string.Empty)
                    Msg.Position.Data.Blh84.B = 0;
                else
                {
                    Msg.Position.Data.Blh84.B = QUADATIA.Data.Dms.FromString(sGgaTime[2], QUADATIA.Data.Dms.StringType.Nmea0183_DDmm_mm);
                    if (sGgaTime[3] == "S" || sGgaTime[3] == "s")
                        Msg.Position.Data.Blh84.B *= -1;
                }
                // Longitude follows the same rule with field 4 parsed as dddmm.mm and "W" in field
                // 5 negating it.
                if (sGgaTime[4] == string.Empty)
                    Msg.Position.Data.Blh84.L = 0;
                else
                {
                    Msg.Position.Data.Blh84.L = QUADATIA.Data.Dms.FromString(sGgaTime[4], QUADATIA.Data.Dms.StringType.Nmea0183_DDDmm_mm);
                    if (sGgaTime[5] == "W" || sGgaTime[5] == "w")
                        Msg.Position.Data.Blh84.L *= -1;
                }
                // Field 9 is parsed with the invariant culture so the decimal point reads the same
                // on any locale. The undulation from field 11 is added to it below.
                Msg.Position.Data.Blh84.H = sGgaTime[9] == string.Empty ? 0 : double.Parse(sGgaTime[9], System.Globalization.CultureInfo.InvariantCulture);

                // Field 6 is the fix-quality digit. Codes 1 and 3 both give pseudorange_single, 4
                // and 7 both give fixed_rtk, and any other text, an empty field included, gives
                // unknown.
                switch (sGgaTime[6])
                {
                    case "0": Msg.Position.Data.PositionType = GpsPositionType.no_position; break;//none
                    case "1": Msg.Position.Data.PositionType = GpsPositionType.pseudorange_single; break;//SPS
                    case "2": Msg.Position.Data.PositionType = GpsPositionType.pseudorange_difference; break;//dif
                    case "3": Msg.Position.Data.PositionType = GpsPositionType.pseudorange_single; break;//pps
                    case "4": Msg.Position.Data.PositionType = GpsPositionType.fixed_rtk; break;//rtk
                    case "5": Msg.Position.Data.PositionType = GpsPositionType.float_rtk; break;//float rtk
                    case "6": Msg.Position.Data.PositionType = GpsPositionType.backward_processing; break;//dead
                    case "7": Msg.Position.Data.PositionType = GpsPositionType.fixed_rtk; break;//manual
                    default: Msg.Position.Data.PositionType = GpsPositionType.unknown; break;
                }
                // Satellite count (field 7), field 8, undulation (field 11) and field 13 are read
                // through MyParse into TrackNum[0], XRms, undulation and log.
                Msg.Position.Data.TrackNum[0] = (int)MyParse(sGgaTime[7]);
                Msg.Position.Data.XRms = MyParse(sGgaTime[8]);
                Msg.Position.Data.undulation = MyParse(sGgaTime[11]);
                Msg.Position.Data.log = MyParse(sGgaTime[13]);
                Msg.Position.Data.YRms = 0;
                Msg.Position.Data.HRms = 0;
                // Height ends as field 9 plus field 11: the sample sentence's 38.430 and 2.1 give
                // 40.53.
                Msg.Position.Data.Blh84.H += Msg.Position.Data.undulation;
                Msg.Position.GetNew = true;
                // Clearing nmeaGGA makes each buffered sentence parsed only once.
                nmeaGGA = null;
            }

            // The payloads SearchOne stored last only until this point: after the base analysis
            // every slot is set back to null.
            base.Analyze();

            //reset all datas
            for (int mstate = 0; mstate < this.novatelData.Length; mstate++)
                this.novatelData[mstate] = null ;            
        }

        public override void SetRefType(RefType newType)
        {
        }

        public override void SetEcutoff(int ecutoff)
        {
        }

        /// <summary>
        /// SetBase and SetRover send nothing and report false. SetRefType, SetEcutoff and ResetRTK
        /// do nothing.
        /// </summary>
        public override bool SetBase(BaseProperty baseSet, ref string strLastErr)
        {
            return false;
        }

        public override bool SetRover(RoverProperty roverProperty)
        {
            return false;
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void ResetRTK()
        {
        }

        public override void Initialize()
        {
            // Unless FromNmea is set, GGA is requested with "$log gga 0 1" plus checksum before
            // the base initialization runs.
            if (!FromNmea)
                this.SendAsciiCmd("$log gga 0 1");
            base.Initialize();
        }

        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            return false;
        }

        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            return false;
        }

        public override void LogClear()
        {
            // With FromNmea, GGA output is first turned off by "$log 0 0". The empty line and
            // "$unlogall" are written in either case.
            if (FromNmea)
                SiRFMixLog(SiRFLogType.GGA, 0);

            WriteLine("");
            WriteLine("$unlogall");
        }

        public override void LogPos(LogType logType, float intervalSecond)
        {
            // An empty line is always written first. "once" sends the named form "$log gga 0 n",
            // while interval and cancel send SiRFMixLog's numeric form: 5 s gives "$log 0 5" and
            // cancel gives "$log 0 0". The float is truncated, so 0.5 s becomes 0.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    if (FromNmea)
                        SendAsciiCmd(string.Format("$log gga {0} {1}", 0, (int)intervalSecond));
                    break;
                case LogType.onchanged:
                    break;
                case LogType.interval:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GGA, (int)intervalSecond);
                    break;
                case LogType.cancel:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GGA, 0);
                    break;
                default:
                    break;
            }
        }

        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
            // Same scheme for GSV: "once" sends "$log gsv 3 n", and interval and cancel send "$log
            // 3 n".
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    if (FromNmea)
                        SendAsciiCmd(string.Format("$log gsv {0} {1}", 3, (int)intervalSecond));
                    break;
                case LogType.onchanged:
                    break;
                case LogType.interval:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GSV, (int)intervalSecond);
                    break;
                case LogType.cancel:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GSV, 0);
                    break;
                default:
                    break;
            }
        }

        public override void LogPdop(LogType logType, float intervalSecond)
        {
            // Same scheme for GSA: "once" sends "$log gsa 2 n", and interval and cancel send "$log
            // 2 n".
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    if (FromNmea)
                        SendAsciiCmd(string.Format("$log gsa {0} {1}", 2, (int)intervalSecond));
                    break;
                case LogType.onchanged:
                    break;
                case LogType.interval:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GSA, (int)intervalSecond);
                    break;
                case LogType.cancel:
                    if (FromNmea)
                        SiRFMixLog(SiRFLogType.GSA, 0);
                    break;
                default:
                    break;
            }
        }

        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
        }

        public override void LogDateTime(LogType logType, float intervalSecond)
        {
            // These lines go out without a checksum and regardless of FromNmea. An interval of 0.5
            // gives "$log gll ontime 0.500", and "$log gsv once" follows for every log type.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("$log gll once");
                    break;
                case LogType.onchanged:
                    WriteLine("$log gll onchanged");
                    break;
                case LogType.interval:
                    WriteLine(string.Format("$log gll ontime {0:0.000}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("$log gll off");
                    break;
            }
            WriteLine("$log gsv once");
        }

        public override void MixLog(RequestLog[] rs)
        {
            // All current logs are cleared before the requests are looked at.
            this.LogClear();
            foreach (RequestLog rt in rs)
            {
                switch (rt.RT)
                {
                    case LogData.Location:
                        break;
                    case LogData.BaseLocation:
                        break;
                    case LogData.Time:
                        break;
                    case LogData.Dop:
                        break;
                    case LogData.Ephemeris:
                        break;
                    default:
                        break;
                }
            }
        }

        public void SiRFMixLog(SiRFLogType mlt, int interval)
        {
            // The enum's numeric value is what goes in the command: GSA with interval 2 sends
            // "$log 2 2" followed by its checksum.
            SendAsciiCmd(string.Format("$log {0} {1}", (int)mlt, interval));
        }

        private void SendAsciiCmd(string cmd)
        {
            // The checksum skips the leading "$" and is appended after "*", as NMEA sentences
            // carry it.
            WriteLine(cmd + "*" + XORCheckSum(cmd.Substring(1)));
        }

        private string XORCheckSum(string cmd)
        {
            // Each character code is XORed into num. Only the low byte is kept, written as two
            // upper-case hex digits, so 0x4C gives "4C".
            int num = 0;
            foreach (char c in cmd.ToCharArray())
            {
                num = num ^ Convert.ToInt32(c);
            }
            return ((byte)num).ToString("X2");
        }

        private byte[] BinaryCheckSum(byte[] payLoad)
        {
            // The byte sum is cut to 15 bits and returned high byte first on a little-endian
            // machine: bytes 0xFF and 0x03 sum to 0x102, giving {0x01, 0x02}.
            int checkSum = 0;
            for (int i = 0; i < payLoad.Length; i++)
            {
                checkSum += Convert.ToInt32(payLoad[i]);
            }
            checkSum = checkSum & 0x7fff;
            byte[] bytData = BitConverter.GetBytes(checkSum);
            return new byte[] { bytData[1], bytData[0] };
        }

        public override bool TestConnect()
        {
            // After an empty line, the text "log fixb" with CR LF is sent, and SendCommand waits
            // for a reply containing the sync bytes AA 44 12. Its result is the connection result.
            int _innerWaitTime = 2000;
            byte[] _innerCmdBuff = new byte[] { (byte)'l', (byte)'o', (byte)'g', 0x20, (byte)'f', (byte)'i', (byte)'x', (byte)'b', 0x0d, 0x0a };
            byte[] _innerTagBuff = new byte[] { 0xaa, 0x44, 0x12 };
            this.Comm.WriteLine("");
            return this.SendCommand(_innerCmdBuff, _innerTagBuff, 2, 2000, ref _innerWaitTime);
        }

        /// <summary>
        /// CRC32 polynomial to use
        /// </summary>
        private static readonly UInt32 CRC32_POLYNOMIAL = 0xedb88320;

        /// <summary>
        /// 计算CRC值中间步骤，以一个32位长的值为参数
        /// </summary>
        /// <param name="i">
        ///                     值
        /// </param>
        /// <returns>
        ///                     计算值
        /// </returns>
        private static UInt32 CRC32Value(uint i)
        {
            // Eight shift rounds of the reflected polynomial turn one byte value into its CRC-32
            // table entry, computed on demand instead of looked up.
            UInt32 ulCRC;
            UInt32 ukByte = i;
            for (ulCRC = 8; ulCRC > 0; --ulCRC)
            {
                if ((ukByte & 1) != 0)
                    ukByte = (ukByte >> 1) ^ CRC32_POLYNOMIAL;
                else
                    ukByte >>= 1;
            }
            return ukByte;
        }

        public static uint CalculateBlockCRC32(byte[] buf, UInt32 len)
        {
            UInt32 ulTemp;
            UInt32 ulTemp2;
            // The register starts at 0 and no final XOR is applied. Each byte is folded in by
            // shifting the register right 8 bits and XORing the entry for (crc ^ byte) & 0xFF.
            // Only the first len bytes count, so SearchOne can pass a buffer with the stored CRC
            // behind them.
            UInt32 ulCRC = 0;

            for (int j = 0; j < len; j++)
            {
                ulTemp = ((ulCRC >> 8) & 0x00FFFFFF);
                ulTemp2 = CRC32Value((ulCRC ^ buf[j]) & 0xff);
                ulCRC = ulTemp ^ ulTemp2;
            }
            return (ulCRC);
        }
        public static uint ByteSwap(uint n)
        {

            // The four bytes are reversed, so 0x11223344 becomes 0x44332211.
            return (((n & 0x000000FF) << 24) +

            ((n & 0x0000FF00) << 8) +

            ((n & 0x00FF0000) >> 8) +

            ((n & 0xFF000000) >> 24));

        }
        protected int GetStandardPrn(int prn)
        {
            // Numbers 38 to 61 move up by 27 (38 becomes 65, 61 becomes 88). Numbers 121 to 138
            // move down by 87 (121 becomes 34, 138 becomes 51). All others come back unchanged.
            if (prn >= 38 && prn <= 61)
                return prn + 27;
            else if (prn > 120 && prn <= 138)
                return (prn -= 87);

            return prn;
        }

        /// <summary>
        /// SiRFMixLog sends these values as numbers in "$log &lt;type&gt; &lt;interval&gt;".
        /// </summary>
        public enum SiRFLogType : int
        {
            GGA = 0,
            GLL = 1,
            GSA = 2,
            GSV = 3,
            RMC = 4,
            VTG = 5,
            ZDA = 8,
        }
    }

    public class SiRFData : GpsData
    {
        public SiRFData() { }
    }
}
