/*
 * Drives a GPS/GLONASS receiver that answers in $PASHR frames. SearchOne pulls checksum-valid VEC,
 * MPC and POS frames out of the receive buffer into fields, and Analyze then decodes those fields
 * into the shared MagellanData held in Msg and clears them, so SearchOne must run before Analyze
 * for anything to be decoded. The setup and log methods write fixed text commands and mostly read
 * no reply. The query methods switch the link's CTS mode to Command, poll ReadExisting for an
 * expected reply pattern for a bounded time, and then set the mode to Data. Many commands start
 * with a blank line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
	/// <summary>
	/// ProtocolMagellan 的摘要说明。
	/// </summary>
	public class ProtocolMagellan : ProtocolGps
	{
        /// <summary>
        /// Latest checksum-valid VEC frame from SearchOne, holding the bytes from '$' up to but not
        /// including CR LF. A newer VEC frame replaces one that Analyze has not decoded yet, and
        /// Analyze sets this back to null after decoding it.
        /// </summary>
        protected byte[] nmeaVEC;
        /// <summary>
        /// Latest checksum-valid POS frame, stored the same way as nmeaVEC: a newer one replaces an
        /// undecoded one, and Analyze clears it after use.
        /// </summary>
        protected byte[] nmeaPOS;
        /// <summary>
        /// Ten log names. LogClear turns each of them off with UNLOG for one port, and FixNone
        /// turns each off with UNLOGALL.
        /// </summary>
        protected string[] closeList = new string[] {
            "LOGBASEPOSB",
            "LOGEPHEMA",
            "LOGEPHEMB",
            "LOGEPHEMGA",
            "LOGEPHEMGB",
            "LOGGSTA",
            "LOGPDOPA",
            "LOGPDOPB",
            "LOGPDOPGA",
            "LOGPDOPGB",
        };

        /// <summary>
        /// MPC frames collected in arrival order since the last decode. Analyze processes them only
        /// after m_bl_Mpc_Complete is set, and then empties the list.
        /// </summary>
        protected List<byte[]> nmeaMPC = new List<byte[]>();
        /// <summary>
        /// Set by SearchOne when an MPC frame has byte 13 equal to zero, which the code treats as
        /// the last frame of a group. Analyze clears it together with nmeaMPC.
        /// </summary>
        protected bool m_bl_Mpc_Complete = false;
        /// <summary>
        /// Hands a new MagellanData and the link to the base class. The casts of Msg to
        /// MagellanData in this class expect to find that object.
        /// </summary>
        public ProtocolMagellan(ICommunication comm)
            : base(new MagellanData(), comm)
        {

        }
        /// <summary>
        /// 在一包完整的数据中找一个完整的数帧
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            // Scans buf for a '$PASHR' header followed by CR LF and checks each candidate frame.
            // Valid VEC, MPC and POS frames are moved into their fields and removed from buf, and
            // whatever is left goes to the base class's SearchOne. A frame whose CR is the last
            // byte in buf stays there until more data arrives.
            byte[] nmea;

            byte checkCode = 0;
            // state 0 matches the six header bytes one by one through headState. state 1 waits for
            // CR LF, with begin still pointing at the '$'.
            int state = 0;
            int i;
            int headState = 0;
            int begin = 0;
            for (i = 0; i < buf.Count; i++)
            {
                switch (state)
                {
                    case 0:
                        // 寻找数据包头
                        switch (headState)
                        {
                            case 0:
                                if (buf[i] == 0x24) {	// '$'
                                    headState = 1;
                                    // begin is kept so that the whole frame can be copied or
                                    // removed once its end is found.
                                    begin = i;				// 记录数据包头的开始位置
                                }								
                                break;

                            case 1:
                                if (buf[i] == 0x50) {	// 'P'
                                    headState = 2;
                                } else {
                                    // A byte that breaks the sequence resets the match. That byte
                                    // is not checked again as a possible new '$'.
                                    headState = 0;
                                }
                                break;

                            case 2:
                                if (buf[i] == 0x41) {	// 'A'
                                    headState = 3;
                                } else {
                                    headState = 0;
                                }
                                break;

                            case 3:
                                if (buf[i] == 0x53) {	// 'S'
                                    headState = 4;
                                } else {
                                    headState = 0;
                                }
                                break;

                            case 4:
                                if (buf[i] == 0x48) {	// 'H'
                                    headState = 5;
                                } else {
                                    headState = 0;
                                }
                                break;

                            // headState returns to 0 here either way, so a wrong sixth byte
                            // restarts the header search with the next byte.
                            case 5:
                                // 进入数据包体，并开始检验和计数
                                headState = 0;
                                if (buf[i] ==0x52)	{// 'R'
                                    state = 1;
                                }
                                break;

                        }
                        break;

                    case 1:
                        // 寻找是否已结尾
                        if (buf[i] == 0x0D) { // '\r'
                            // Both bytes must be present. A CR at the very end of buf is left for
                            // a later call, when more data has arrived.
                            if (buf.Count > i + 1 && buf[i + 1] == 0x0A)// '\n'
                            {
                                // state is reset before checking, so a frame that is left in buf
                                // because its hex check field is malformed does not stop the
                                // search for later headers.
                                state = 0;		// 寻找结束

                                // 提取并校验包数据
                                bool isGp = false;				// 是否是GP开头的话
                                if (buf[begin] == 0x24 && buf[begin + 1] == 0x47) {	// 'G'
                                    isGp = true;
                                }
                                checkCode = 0;
                                byte tmp = 0;
                                if (isGp) { // 进行16进制数据校对
                                    if (!IsHexChar(buf[i - 2]) || !IsHexChar(buf[i - 1]))   // 展开之后校验位必须为16进制
                                    {
                                        // break only leaves the switch. The frame stays in buf and
                                        // the scan goes on with the next byte.
                                        break;
                                    }
                                    string sss = "" + (char)buf[i - 2] + (char)buf[i - 1];
                                    // Text check: the two characters before CR are read as a hex
                                    // number and XORed with every byte after the '$' up to four
                                    // places before CR, which leaves out the byte just ahead of
                                    // the two digits. For example, a frame ending '*3A' passes
                                    // when those bytes XOR to 0x3A.
                                    checkCode = Convert.ToByte(sss, 16);					
                                    for (int j = begin + 1; j < i -3; j++) {	// 从数据包头往后3位开始运算到校验和结束。
                                        checkCode ^= buf[j];
                                    }
                                } else {			// 进行单个数据校对
                                    // Byte check: the last byte before CR is XORed with every byte
                                    // from begin + 11 up to the byte before it, and the frame
                                    // passes when the result is 0. For payload bytes 0x01, 0x02
                                    // and 0x04 the check byte must be 0x07, because 0x07 ^ 0x01 ^
                                    // 0x02 ^ 0x04 = 0. The first 11 bytes are left out: '$PASHR,',
                                    // the three-letter type and the byte after it.
                                    checkCode = buf[i - 1];
                                    
                                    for (int j = begin + 11; j < i - 1; j++) { // 进行数据计算时要跨越数据长度部分
                                        checkCode ^= buf[j];
                                    }
                                }
                                // When the first method does not give 0, the other one is tried. A
                                // frame is accepted if either the byte check or the hex check
                                // comes out to 0.
                                if (checkCode != tmp)		// 先取得校验位与计算出的数据进行比较
                                {
                                    tmp = 0;
                                    checkCode = 0;

                                    if (!isGp) { // 进行16进制数据校对
                                        if (!IsHexChar(buf[i - 2]) || !IsHexChar(buf[i - 1]))   // 展开之后校验位必须为16进制
                                        {
                                            break;
                                        }
                                        string sss = "" + (char)buf[i - 2] + (char)buf[i - 1];
                                        checkCode = Convert.ToByte(sss, 16);
                                        for (int j = begin + 1; j < i - 3; j++)
                                        {	// 从数据包头往后3位开始运算到校验和结束。
                                            checkCode ^= buf[j];
                                        }
                                    }
                                    else
                                    {			// 进行单个数据校对
                                        checkCode = buf[i - 1];

                                        for (int j = begin + 11; j < i - 1; j++)
                                        { // 进行数据计算时要跨越数据长度部分
                                            checkCode ^= buf[j];
                                        }
                                    }

                                }

                                if (checkCode != tmp) {		// 但进行了两次异或操作之后仍然错误则认为是错误数据
                                    // A frame that fails both checks is removed together with its
                                    // CR LF, which is i - begin + 2 bytes.
                                    buf.RemoveRange(begin, i - begin + 2);
                                } else {

                                    // The copy keeps the '$' but not CR LF. Offsets into nmea
                                    // therefore count from the '$', so bytes 7 to 9 hold the
                                    // three-letter type.
                                    nmea = new byte[i - begin];			// 取得每帧数据命令
                                    buf.CopyTo(begin, nmea, 0, i - begin);	
                                    buf.RemoveRange(begin, i - begin + 2);                     

                                    headState = 0;
                                    // Removing bytes shifted buf, so scanning restarts from index
                                    // 0 on the next loop step.
                                    i = -1;					// 继续往下找数据包

                                    if (nmea[7] == 0x56 && nmea[8] == 0x45 && nmea[9] == 0x43) // 'V''E''C'
                                    {
                                        nmeaVEC = nmea;
                                    }
                                    else if (nmea[7] == 0x4D && nmea[8] == 0x50 && nmea[9] == 0x43)// 'M''P''C'
                                    {
                                        // Every MPC frame is appended to the list. A zero at byte
                                        // 13 also marks the group as complete for Analyze.
                                        if (nmea[13] == 0)
                                        {
                                            m_bl_Mpc_Complete = true;
                                        }
                                        nmeaMPC.Add(nmea);
                                    }
                                    else if (nmea[7] == 0x50 && nmea[8] == 0x4F && nmea[9] == 0x53) // 'P''O''S'
                                    {
                                        nmeaPOS = nmea;
                                    }
                                }
                            }	// end if
                        }	// end if
                        break;

                    default:
                        break;

                }	// end switch

            } // end for
            // The rest of buf goes to the base class, including any frame that still has no CR LF.
            base.SearchOne(buf);
        }

        /// <summary>
        /// 解析一条命令
        /// </summary>
        public override void Analyze()
        {
            // Decodes the pending frames in the order VEC, MPC, POS, writes the results into Msg
            // and raises GetNew flags. Each field is cleared after use, so each frame is decoded
            // only once. Any exception jumps to the catch at the end and skips the remaining frame
            // types for this call.
            try
            {
                nmeaGGA = null;
                base.Analyze();
                if (nmeaVEC != null)
                {
                    // After the split, '$PASHR' is field 0 and 'VEC' is field 1. The
                    // satellites-used and shared counts are fields 7 and 9, and the baseline X, Y
                    // and Z are fields 14 to 16. A frame with fewer than 17 fields throws, and the
                    // outer catch takes over.
                    string strVEC = System.Text.Encoding.ASCII.GetString(nmeaVEC, 0, nmeaVEC.Length);
                    string[] strDatsVEC = strVEC.Split(',');
                    MagellanData msg = Msg as MagellanData;
                    msg.m_svInUsed = (int)MyParse(strDatsVEC[7]);
                    msg.m_svShared = (int)MyParse(strDatsVEC[9]);
                    msg.BaseDistance.Data.X = MyParse(strDatsVEC[14]);
                    msg.BaseDistance.Data.Y = MyParse(strDatsVEC[15]);
                    msg.BaseDistance.Data.Z = MyParse(strDatsVEC[16]);
                    // m_IsVEC_Used is false only when both counts are 0. One nonzero count is
                    // enough to mark it used.
                    if (msg.m_svInUsed == 0 && msg.m_svShared == 0)
                    {
                        msg.m_IsVEC_Used = false;
                    }
                        
                    else
                        msg.m_IsVEC_Used = true;
                    nmeaVEC = null;
                }

                // MPC frames are decoded only after SearchOne has seen a frame that ends a group.
                if (nmeaMPC.Count > 0 && m_bl_Mpc_Complete)
                {
                    // A complete group must end with its terminating frame. If another frame
                    // arrived after it, the whole list is dropped and Analyze returns, so any
                    // pending POS frame waits for the next call.
                    if(nmeaMPC[nmeaMPC.Count - 1][13]!=0)
                    {
                        nmeaMPC.Clear();
                        m_bl_Mpc_Complete = false;
                        return;
                    }


                    // Looks backward from Count - 2 down to index 1 for an earlier terminating
                    // frame. If one is found, it and every frame before it are dropped, so only
                    // the latest group is decoded. Example: byte 13 values 3, 0, 2, 0 stop at
                    // index 1 and keep the last two frames.
                    for (int i = nmeaMPC.Count - 2; i > 0; i--)
                    {
                        if (nmeaMPC[i][13] == 0)
                        {
                            nmeaMPC.RemoveRange(0, i + 1);
                            break;
                        }
                    }

                    foreach (byte[] nmea in nmeaMPC)
                    {
                        try
                        {
                            // Values are read at fixed byte offsets in the raw frame, counted from
                            // the '$'. A frame too short for one of these offsets throws, and the
                            // empty catch skips just that frame.
                            int commonTime = nmea[21];
                            int prn = nmea[14];
                            // The stored elevation is twice the raw byte, so a raw 30 becomes 60.
                            int elev = nmea[16] * 2;
                            int azimuth = nmea[15];
                            int signalToNoiseL2 = nmea[79];
                           
                          

                            // A PRN that is already in the table only gets its L2 signal-to-noise
                            // value refreshed. Elevation, azimuth and time are set only when the
                            // satellite is first added.
                            if (Msg.Ephemeris.Data.ContainsKey(prn))
                            {
                                Msg.Ephemeris.Data[prn].SignalToNoiseL2 = signalToNoiseL2;
                            }
                            else
                            {
                                Msg.Ephemeris.Data.Add(prn, new satellite(prn, elev, azimuth, commonTime, signalToNoiseL2));
                            }
                        }
                        catch
                        {
                        }
                    }

                    // GetNew is raised even if every frame in the group failed to decode.
                    Msg.Ephemeris.GetNew = true;
                    nmeaMPC.Clear();
                    m_bl_Mpc_Complete = false;
                }

                if (nmeaPOS != null)
                {
                    // After the split, '$PASHR' is field 0 and the frame type is field 1, and the
                    // indexes below count the same way.
                    string strPOS = System.Text.Encoding.ASCII.GetString(nmeaPOS, 0, nmeaPOS.Length);
                    string[] nmeaData = strPOS.Split(',');
                    if (nmeaData[1] == "") // 第二个字段为GPS时间，如果没有上电的话该字段为空
                    {
                        // All position values are zeroed and the type is set to INVALID. DOP and
                        // time keep their values, but their GetNew flags are still raised below.
                        Msg.Position.Data.PositionType = GpsPositionType.INVALID;
                        Msg.Position.Data.log = 0;
                        Msg.Position.Data.Blh84.B = 0;
                        Msg.Position.Data.Blh84.L = 0;
                        Msg.Position.Data.Blh84.H = 0;
                        Msg.Position.Data.SharedNum = 0;
                        Msg.Position.Data.SolutionUsedNum[0] = 0;
                        Msg.Position.Data.SolutionUsedNum[1] = 0;
                        Msg.Position.Data.TrackNum[0] = 0;
                        Msg.Position.Data.TrackNum[1] = 0;
                        Msg.Position.Data.undulation = 0;
                        Msg.Position.Data.UseGlonass = false;
                        Msg.Position.Data.ReferenceStationID = string.Empty;
                    }
                    else
                    {
                        // Codes that are not listed here, such as 4, leave PositionType at its
                        // previous value. For code 0 the count in field 3 decides: 0 gives INVALID
                        // and anything else gives SINGLE.
                        switch ((int)MyParse(nmeaData[2])) // 第三个字段为解状态标识
                        {
                            case 0:
                                if ((int)MyParse(nmeaData[3]) == 0)
                                {
                                    Msg.Position.Data.PositionType = GpsPositionType.INVALID;
                                }
                                else
                                {
                                    Msg.Position.Data.PositionType = GpsPositionType.SINGLE;
                                }

                                break;

                            case 1:
                                Msg.Position.Data.PositionType = GpsPositionType.RTK_FIXED; // 固定解
                                break;

                            case 2:
                                Msg.Position.Data.PositionType = GpsPositionType.RTK_FLOAT; // 浮点解
                                break;

                            case 3:
                                Msg.Position.Data.PositionType = GpsPositionType.PSRDIFF; // DGPS
                                break;

                            case 5:
                                Msg.Position.Data.PositionType = GpsPositionType.PPP; // 后处理解
                                break;
                        }
                        // Only the first track count comes from the frame. The shared count and
                        // the second track entry are zeroed.
                        Msg.Position.Data.SharedNum = 0;
                        Msg.Position.Data.TrackNum[1] = 0;
                        Msg.Position.Data.TrackNum[0] = (int)MyParse(nmeaData[3]);
                        if (nmeaData[4] != string.Empty)
                        {
                            int year = 1981;
                            int month = 1;
                            int day = 1;
                            // Field 4 is read as hhmmss with an optional fraction. Seconds are
                            // rounded by adding 0.5 before truncating, so 12.6 becomes 13. A field
                            // shorter than four characters throws inside Substring, and the outer
                            // catch takes over.
                            int hour = (int)MyParse(nmeaData[4].Substring(0, 2));
                            int minute = (int)MyParse(nmeaData[4].Substring(2, 2));
                            int second = (int)(MyParse(nmeaData[4].Substring(4)) + 0.5);

                            // The date comes from the time already held in Msg, and the frame
                            // supplies only the time of day. The starting year, month and day
                            // values are always overwritten here.
                            DateTime buffer = Msg.Time.Data;
                            year = buffer.Year;
                            month = buffer.Month;
                            day = buffer.Day;

                            // Any value pulled back into range clears needInit. The corrected time
                            // is still stored, but Time.GetNew is not raised for it.
                            bool needInit = true;
                            if (year < 1981)
                            {
                                year = 1981;
                                needInit = false;
                            }
                            if (year > 2100)
                            {
                                year = 2100;
                                needInit = false;
                            }
                            if (month < 1)
                            {
                                month = 1;
                                needInit = false;
                            }
                            if (month > 12)
                            {
                                month = 12;
                                needInit = false;
                            }
                            if (day < 1)
                            {
                                day = 1;
                                needInit = false;
                            }
                            if (day > 31)
                            {
                                day = 20;
                                needInit = false;
                            }
                            if (hour < 0)
                            {
                                hour = 0;
                                needInit = false;
                            }
                            if (hour > 24)
                            {
                                hour = 20;
                                needInit = false;
                            }
                            if (minute < 0)
                            {
                                minute = 0;
                                needInit = false;
                            }
                            if (minute > 60)
                            {
                                minute = 20;
                                needInit = false;
                            }
                            if (second < 0)
                            {
                                second = 0;
                                needInit = false;
                            }
                            if (second > 60)
                            {
                                second = 20;
                                needInit = false;
                            }
                            // A rounded 60 carries upward. '235959.6' gives second 60, which
                            // becomes minute 60, then hour 24, and ends as 00:00:00 on the held
                            // date plus one day.
                            bool isTomorrow = false;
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
                                isTomorrow = true;
                            }
                            Msg.Time.Data = new DateTime(year, month, day, hour, minute, second);
                            if (isTomorrow)
                            {
                                Msg.Time.Data = Msg.Time.Data.AddDays(1);
                            }
                            if (needInit)
                            {
                                // GetNew is raised only when every part of the time was already in
                                // range.
                                Msg.Time.GetNew = true;
                            }
                        }
                        // An empty latitude stores 0. Otherwise Dms.FromString converts the text
                        // in DMS form, and an 'S' or 's' in field 6 makes the value negative.
                        if (nmeaData[5] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.B = 0;
                        }
                        else
                        {
                            QUADATIA.Data.Dms.FromString(nmeaData[5], QUADATIA.Data.Dms.StringType.DMS,true,out Msg.Position.Data.Blh84.B);
                            if (nmeaData[6] == "S" || nmeaData[6] == "s")
                            {
                                Msg.Position.Data.Blh84.B = -Msg.Position.Data.Blh84.B;
                            }
                        }
                        // Longitude is handled the same way, using field 8 and 'W' or 'w' for the
                        // sign.
                        if (nmeaData[7] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.L = 0;
                        }
                        else
                        {
                            QUADATIA.Data.Dms.FromString(nmeaData[7], QUADATIA.Data.Dms.StringType.DMS,false ,out Msg.Position.Data.Blh84.L);
                            if (nmeaData[8] == "W" || nmeaData[8] == "w")
                            {
                                Msg.Position.Data.Blh84.L = -Msg.Position.Data.Blh84.L;
                            }
                        }
                        // Height, the log value and PDOP, HDOP and VDOP come from fields 9, 10 and
                        // 14 to 16. Fields 11 to 13 are not read.
                        Msg.Position.Data.Blh84.H = MyParse(nmeaData[9]);
                        Msg.Position.Data.log = MyParse(nmeaData[10]);
                        Msg.DOP.Data.PDop = MyParse(nmeaData[14]);
                        Msg.DOP.Data.HDop = MyParse(nmeaData[15]);
                        Msg.DOP.Data.VDop = MyParse(nmeaData[16]);
                        // Pdop repeats DOP's PDOP value, so both outputs agree.
                        Msg.Pdop.Data = Msg.DOP.Data.PDop;

                    }
                    // These flags are raised in both branches, including the branch that resets
                    // everything.
                    Msg.Position.GetNew = true;
                    Msg.DOP.GetNew = true;
                    Msg.Pdop.GetNew = true;
                    nmeaPOS = null;
                }
            }
            catch (Exception e)
            {
                // Any exception ends Analyze at this point. Later frame types are not decoded, and
                // the field that was being decoded keeps its frame. The message and stack trace
                // are appended to Exception.txt in the current path.
                QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + @"\Exception.txt", "decode Exception:"
                    + e.Message + "   " + e.StackTrace + Environment.NewLine);
            }
        }

        /// <summary>
        /// 从指定数组带还处开始转换8字节长的双精度浮点数
        /// </summary>
        private double GetDouble(List<byte> bList, int n)
        {
            // Reads 8 bytes at n in big-endian order. The bytes are reversed before BitConverter,
            // which uses the machine's own order, so on a little-endian machine 3F F0 00 00 00 00
            // 00 00 gives 1.0. If fewer than 8 bytes remain from n, OverflowException is thrown.
            if (bList.Count - n < 8)
            {
                throw new OverflowException();
            }
            Byte[] O = new Byte[8];
            bList.CopyTo(n, O, 0, 8);
            Array.Reverse(O);
            return BitConverter.ToDouble(O, 0);
        }

        /// <summary>
        /// 从指定数组带还处开始转换4字节长的单精度浮点数
        /// </summary>
        private float GetSingle(List<byte> bList, int n)
        {
            // Same big-endian read over 4 bytes: 3F 80 00 00 gives 1.0f on a little-endian
            // machine.
            if (bList.Count - n < 4)
            {
                throw new OverflowException();
            }
            Byte[] O = new Byte[4];
            bList.CopyTo(n, O, 0, 4);
            Array.Reverse(O);
            return BitConverter.ToSingle(O, 0);
        }

        /// <summary>
        /// 从指定数组带还处开始转换2字节长的无符号整数
        /// </summary>
        private UInt16 GetUInt16(List<byte> bList, int n)
        {
            // Big-endian read of 2 bytes: 00 01 gives 1. Two bytes must remain from n.
            if (bList.Count - n < 2)
            {
                throw new OverflowException();
            }
            Byte[] O = new Byte[2];
            bList.CopyTo(n, O, 0, 2);
            Array.Reverse(O);
            return BitConverter.ToUInt16(O, 0);
        }

        /// <summary>
        /// 从指定数组带还处开始转换2字节长的有符号整数
        /// </summary>
        private Int16 GetInt16(List<byte> bList, int n)
        {
            // Big-endian signed read of 2 bytes: FF FE gives -2.
            if (bList.Count - n < 2)
            {
                throw new OverflowException();
            }
            Byte[] O = new Byte[2];
            bList.CopyTo(n, O, 0, 2);
            Array.Reverse(O);
            return BitConverter.ToInt16(O, 0);
        }

        /// <summary>
        /// 从指定数组带还处开始转换4字节长的有符号整数
        /// </summary>
        private Int32 GetInt32(List<byte> bList, int n)
        {
            // Big-endian signed read of 4 bytes: 00 00 01 00 gives 256.
            if (bList.Count - n < 4)
            {
                throw new OverflowException();
            }
            Byte[] O = new Byte[4];
            bList.CopyTo(n, O, 0, 4);
            Array.Reverse(O);
            return BitConverter.ToInt32(O, 0);
        }

        /// <summary>
        /// 改变输出差分数据类型
        /// </summary>
        public override void SetRefType(RefType newType)
        {
            // Sends one fixed line starting with '#', whatever newType is. No output format is
            // changed.
            WriteLine("# 枚举只支持变换电台模式");
        }

        /// <summary>
        /// 初始化基站
        /// </summary>
        /// <param name="baseProperty">配置参数</param>
        /// <returns>true=成功 false=失败</returns>
        public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
        {
            // Sends the base setup as a fixed series of lines: elevation mask, log clear on 'Port
            // No:1', time-based base mode, zero antenna height and height, the fixed position, the
            // correction logs, GLONASS use, and fixed base mode last. It returns true without
            // reading any reply and leaves LastErrorString as it was passed in.
            WriteLine("");
            SetEcutoff(baseProperty.ecutoff);
            LogClear("Port No:1");
            WriteLine("MODE,BASE,TIME,0,0");
            WriteLine("ANTHEIGHT,0");
            WriteLine("HEIGHT,0");
            Dms dmsBaseB = new Dms();
            dmsBaseB.Radian = baseProperty.BLH84.B;
            Dms dmsBaseL = new Dms();
            dmsBaseL.Radian = baseProperty.BLH84.L;
            double baseH = baseProperty.BLH84.H;
            // Latitude and longitude are sent as whole degrees plus decimal minutes, so d = 30, m
            // = 15, s = 36 gives '30 15.6'. The letter is N or E only for values above 0, so a
            // value of exactly 0 is sent as S or W.
            WriteLine(string.Format("FIX,POSITION,{0} {1} {2},{3} {4} {5},{6},{7}",
                    (int)dmsBaseB.d,dmsBaseB.m+dmsBaseB.s/60,(baseProperty.BLH84.B> 0)?"N":"S",
                    (int)dmsBaseL.d,dmsBaseL.m + dmsBaseL.s / 60,(baseProperty.BLH84.L > 0)?"E":"W",
                    (baseH >= 0)?"EHT":"ETH",baseH ));

            // RTD only switches the DGPS type. RTK and any other base type choose correction logs
            // by RefType_Out, and any format other than CMR or RTCM30 gets the RTCM 2.3 set.
            switch (baseProperty.BaseType)
            {
                case BaseType.RTD: // RTD
                   WriteLine("DGPSTYPE,RTD"); // 设置RTD
                    break;

                case BaseType.RTK: // RTK
                default:
                    switch (baseProperty.RefType_Out)
                    {
                        case RefType.CMR: // CMR
                            WriteLine("LOG,RTCACMR,ONCHANGED");
                            WriteLine("LOG,RTCACMRPLUS,ONCHANGED");
                            WriteLine("LOG,RTCAMSM1,ONCHANGED");
                            WriteLine("LOG,RTCAMSM1PLUS,ONCHANGED");
                            break;

                        case RefType.RTCM23: // RTCM V2.3
                        default:
                            WriteLine("LOG,RTCA1,ONCHANGED");
                            WriteLine("LOG,RTCA9,ONCHANGED");
                            WriteLine("LOG,RTCA1P,ONCHANGED");
                            WriteLine("LOG,RTCA9P,ONCHANGED");
                            WriteLine("LOG,RTCARTKM,ONCHANGED");
                            break;

                        case RefType.RTCM30: // RTCM V3
                            WriteLine("LOG,RTCM1004B,ONCHANGED");
                            // The 1006 message is added only when GLONASS reference data is in
                            // use.
                            if (baseProperty.IsUsingGlonassRef)
                            {
                                WriteLine("LOG,RTCMRTK1006B,ONCHANGED");
                            }
                            WriteLine("LOG,RTCM1005B,ONCHANGED");
                            break;
                    }
                    break;
            }
            // GLONASS use is sent for every base type, after the correction logs.
            if (baseProperty.IsUsingGlonassRef)
            {
                WriteLine("GLONASS,ALLOW");//支持差分数据输出
            }
            else
            {
                WriteLine("GLONASS,DISALLOW");//不支持   
            }
            // Records the position and fixed state in MagellanData, so Msg reflects the new fixed
            // base without a query.
            WriteLine("MODE,BASE,FIXED,AUTO,AUTO");
            (Msg as MagellanData).m_blhFixed = baseProperty.BLH84;
            (Msg as MagellanData).m_blFixed = true;
            return true;
        }

        /// <summary>
        /// 初始化移动站
        /// </summary>
        /// <returns>true=成功 false=失败</returns>
        public override bool SetRover(RoverProperty roverProperty)
        {
            // Sets rover mode, COM1 with RTCM in and NMEA out, the optional GGA log, the mask and
            // GLONASS use, sends rover mode a second time, then SAVE. It always returns true and
            // marks MagellanData as not fixed; no reply is checked.
            WriteLine("");
            WriteLine("LOG VERSION ONCE");
            WriteLine("MODE,ROVER,AUTO,AUTO,AUTO");
            WriteLine("ANTHEIGHT,0");
            LogClear("Port No:1");
            WriteLine("INTERFACEMODE,COM1,RTCM,NMEA");
            if (roverProperty.GgaNeed)
            {
                // GgaInterval is written into the command as it is.
                WriteLine(string.Format("LOG GPGGA ONTIME {0}", roverProperty.GgaInterval));
            }
            SetEcutoff(roverProperty.ecutoff);

            if (roverProperty.IsUsingGlonass)
            {

                WriteLine("GLONASS,ALLOW");      // 支持格洛纳斯卫星
            }
            else
            {

                WriteLine("GLONASS,DISALLOW");   // 不支持格洛纳斯卫星
            }
            WriteLine("MODE,ROVER,AUTO,AUTO,AUTO");
            WriteLine("SAVE");
            (Msg as MagellanData).m_blFixed = false;
            return true;
        }

        /// <summary>
        /// 复位GPS
        /// </summary>
        public override void Reset()
        {
            // Sends RESET and then runs the base class reset. ResetRTK sends the same command
            // without the base step.
            WriteLine("");
            WriteLine("RESET");
            base.Reset();
        }

        /// <summary>
        /// 重置RTK
        /// </summary>
        public override void ResetRTK()
        {
            WriteLine("");
            WriteLine("RESET");
        }

        /// <summary>
        /// 关闭RTK解
        /// </summary>
        public override void FixNone()
        {

            // Switches back to rover mode and sends UNLOGALL for each closeList entry with no
            // pause in between, unlike LogClear.
            WriteLine("");
            WriteLine("MODE,ROVER,AUTO,AUTO,AUTO");
            foreach (string cmd in closeList)
            {
                WriteLine(string.Format("UNLOGALL,{0}", cmd));
            }
            (Msg as MagellanData).m_blFixed = false;
        }

        /// <summary>
        /// 初始化GPS
        /// </summary>
        public override void Initialize()
        {

            // The base initialization runs first, and the COM2 setting is sent after it.
            base.Initialize();
            WriteLine("INTERFACEMODE,COM2,RTCM,RTCM");
        }

        /// <summary>
        /// 返回测试代码
        /// </summary>
        public override string GetTestCode()
        {
            return "$PASHS,PSH";
        }

        #region ==================　  基本命令	========================
        /// <summary>
        /// 输出混合数据
        /// </summary>
        /// <param name="intervalSec">时间间隔</param>
        public override void LogMixData(int comPort, double intervalSec, List<LogDataType> requestData)
        {
            // Port numbers other than 1 to 3 leave com empty, and the empty text is still written
            // into each command. Each requested type sends one LOG line in list order, Clear runs
            // LogClear for that port, and types not handled here are ignored.
            string com = string.Empty;
            switch(comPort)
            {
                case 1:
                    com = "COM1";
                    break;
                case 2:
                    com = "COM2";
                    break;
                case 3:
                    com = "COM3";
                    break;
            }
            foreach (LogDataType data in requestData)
            {
                switch (data)
                {
                    case LogDataType.Clear:
                        LogClear(com);
                        break;
                    case LogDataType.GGA:
                        // intervalSec is formatted by string.Format, so its text follows the
                        // current culture.
                        WriteLine(string.Format("LOG {0},GPGGA ONTIME {1}", com,intervalSec));
                        break;
                    case LogDataType.GST:
                        WriteLine(string.Format("LOG {0},GPGST ONTIME {1}", com, intervalSec));
                        break;
                    case LogDataType.GSV:
                        WriteLine(string.Format("LOG {0},GPGSV ONTIME {1}", com, intervalSec));
                        break;
                    case LogDataType.RMC:
                        WriteLine(string.Format("LOG {0},GPRMC ONTIME {1}", com, intervalSec));
                        break;
                    case LogDataType.VTG:
                        WriteLine(string.Format("LOG {0},GPVTG ONTIME {1}", com, intervalSec));
                        break;
                    case LogDataType.ZDA:
                        WriteLine(string.Format("LOG {0},GPZDA ONTIME {1}", com, intervalSec));
                        break;
                }
            }
        }

        /// <summary>
        /// 配置GPS的高度角
        /// </summary>
        /// <param name="ecutoff">高度角度数（单位：度）</param>
        public override void SetEcutoff(int ecutoff)
        {
            // Sends a blank line and then MASK with the angle in degrees. No reply is read.
            WriteLine("");
            WriteLine(string.Format("MASK,{0}", ecutoff));
        }

        /// <summary>
		/// 关闭所有端口中输出的解
		/// </summary>
		public override void LogClear()
        {
            // Uses the same port text that SetBase and SetRover pass.
            LogClear("Port No:1");
        }

        public void LogClear(string port)
        {
            // Sends one UNLOG per closeList entry with a 50 ms sleep after each, so the ten
            // entries block the caller for about half a second.
            WriteLine("");
            foreach (string cmd in closeList)
            {
                WriteLine(string.Format("UNLOG {0},{1}", cmd, port));
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 获得GPS主机解状态
        /// </summary>
        /// <param name="logType">解状态输出方式</param>
        [Obsolete("旧版本接口")]
        public override void LogPos(LogType logType, float intervalSecond)
        {
            // once, onchanged and interval each request the same four position logs, and cancel
            // removes them. Any other LogType sends only the blank line.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG LOGPOSA ONCE");
                    WriteLine("LOG LOGPOSB ONCE");
                    WriteLine("LOG LOGPOSGA ONCE");
                    WriteLine("LOG LOGPOSGB ONCE");
                    break;

                case LogType.onchanged:
                    WriteLine("LOG LOGPOSA ONCHANGED");
                    WriteLine("LOG LOGPOSB ONCHANGED");
                    WriteLine("LOG LOGPOSGA ONCHANGED");
                    WriteLine("LOG LOGPOSGB ONCHANGED");
                    break;

                case LogType.interval:
                    WriteLine(string.Format("LOG LOGPOSA ONTIME {0}", intervalSecond));
                    WriteLine(string.Format("LOG LOGPOSB ONTIME {0}", intervalSecond));
                    WriteLine(string.Format("LOG LOGPOSGA ONTIME {0}", intervalSecond));
                    WriteLine(string.Format("LOG LOGPOSGB ONTIME {0}", intervalSecond));
                    break;

                case LogType.cancel:
                    WriteLine("UNLOG LOGPOSA");
                    WriteLine("UNLOG LOGPOSB");
                    WriteLine("UNLOG LOGPOSGA");
                    WriteLine("UNLOG LOGPOSGB");
                    break;
            }
        }

        /// <summary>
		/// 获得星历
		/// </summary>
        /// <param name="logType">星历输出方式</param>
		[Obsolete("旧版本接口")]
        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
            // Maps the LogType to one LOGEPHEM request or an UNLOG. Other values send only the
            // blank line.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG LOGEPHEM ONCE");
                    break;

                case LogType.onchanged:
                    WriteLine("LOG LOGEPHEM ONCHANGED");
                    break;

                case LogType.interval:
                    WriteLine(string.Format("LOG LOGEPHEM ONTIME {0}", intervalSecond));
                    break;

                case LogType.cancel:
                    WriteLine("UNLOG LOGEPHEM");
                    break;
            }
        }

        /// <summary>
		/// 获得PDop
		/// </summary>
        /// <param name="logType">解状态输出方式</param>
		[Obsolete("旧版本接口")]
        public override void LogPdop(LogType logType, float intervalSecond)
        {
            // Same mapping for the LOGPDOP log.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG LOGPDOP ONCE");
                    break;

                case LogType.onchanged:
                    WriteLine("LOG LOGPDOP ONCHANGED");
                    break;

                case LogType.interval:
                    WriteLine(string.Format("LOG LOGPDOP ONTIME {0}", intervalSecond));
                    break;

                case LogType.cancel:
                    WriteLine("UNLOG LOGPDOP");
                    break;
            }
        }

        /// <summary>
        /// 获得基站坐标
        /// </summary>
        /// <param name="logType">解状态输出方式</param>
		[Obsolete("旧版本接口")]
        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
            // hold is not read. Both base position logs are always requested or removed together.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG LOGBASEPOSA ONCE");
                    WriteLine("LOG LOGBASEPOSB ONCE");
                    break;

                case LogType.onchanged:
                    WriteLine("LOG LOGBASEPOSA ONCHANGED");
                    WriteLine("LOG LOGBASEPOSB ONCHANGED");
                    break;

                case LogType.interval:
                    WriteLine(string.Format("LOG LOGBASEPOSA ONTIME {0}", intervalSecond));
                    WriteLine(string.Format("LOG LOGBASEPOSB ONTIME {0}", intervalSecond));
                    break;

                case LogType.cancel:
                    WriteLine("UNLOG LOGBASEPOSA");
                    WriteLine("UNLOG LOGBASEPOSB");
                    break;
            }
        }

        /// <summary>
		/// 获得当前计算机日期时间
		/// </summary>
        /// <param name="logType">解状态输出方式</param>
		[Obsolete("旧版本接口")]
        public override void LogDateTime(LogType logType, float intervalSecond)
        {
            // Controls the LOGGSTA log, which is also one of the names in closeList.
            WriteLine("");
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG LOGGSTA ONCE");
                    break;

                case LogType.onchanged:
                    WriteLine("LOG LOGGSTA ONCHANGED");
                    break;

                case LogType.interval:
                    WriteLine(string.Format("LOG LOGGSTA ONTIME {0}", intervalSecond));
                    break;

                case LogType.cancel:
                    WriteLine("UNLOG LOGGSTA");
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 从主机树查询主机信息
        /// </summary>
        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            // Both correction types are set to RTCM 2.3 before the query, so they keep that value
            // even when false is returned.
            GpsInfo.OutType = RefType.RTCM23;
            GpsInfo.InType = RefType.RTCM23;
            // The reply must match the version pattern. Group Type is one of MB, RK, RB or BK, and
            // Key is read by character position below.
            Match ma = SendCommand("PASHQ,VER", @"\+(?<Firmware>V(?<num>(?<integer>\d)\.(?<decimal>\d{0,2}))),(?<Year>[^,]+),(?<Month>\d{1,2}):(?<Day>\d{1,2}):(?<Hour>\d+),(?<Type>MB|RK|RB|BK),(?<Key>[^,]+),RTCM,\*(?<CheckOut>[0-9A-Fa-f]{2})", RegexOptions.None, 2, 1000);
            if (!ma.Success)
            {
                return false;
            }
            GpsInfo.Firmware = ma.Groups["Firmware"].Value;
            GpsInfo.SN = ma.Groups["Key"].Value;
            GpsInfo.CanBeRover = (ma.Groups["Type"].Value[0] == 'J');
            // CanBeBase is true when the second letter of Type is K, which is the case for RK and
            // BK.
            GpsInfo.CanBeBase = (ma.Groups["Type"].Value[1] == 'K');
            // Key needs at least seven characters. A shorter key makes the indexing throw, and
            // nothing in this method catches it.
            GpsInfo.Sbas = (ma.Groups["Key"].Value[5] == 'Y');
            GpsInfo.Glonass = (ma.Groups["Key"].Value[6] == 'G');
            // The mask and fixed-position query must also succeed before anything is copied into
            // Msg.
            if (!GetPosAndElevMask(ref GpsInfo))
            {
                return false;
            }
            // Msg receives the result of Clone rather than the caller's object.
            Msg.GpsInformation.Data = (GpsInformation)GpsInfo.Clone();
            Msg.GpsInformation.GetNew = true;
            return ma.Success;
        }

        /// <summary>
        /// 创建一个新的主机信息，但是不向主机发送检测指令
        /// </summary>
        /// <param name="firmware">版本</param>
        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            // Neither argument is read. A new GpsInformation is filled by GetBoardInformation,
            // which does query the receiver, and only its success flag is returned.
            GpsInformation GpsInformation = new GpsInformation();
            return GetBoardInformation(ref GpsInformation);
        }

        public bool GetPosAndElevMask(ref GpsInformation GpsInfo)
        {
            // Sends FIX up to three times and polls ReadExisting for up to 2000 ms after each try;
            // every marker text below must be present before parsing. The buffer is kept across
            // retries, so a reply split over two tries can still complete. Only a failed idle wait
            // restores the previous mode, and every other exit leaves the link in Data mode.
            CommTransStatus.RunMode oldMode = this.CTS.Mode;           // 保存计算机通讯机制				
            this.CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))// 等待通讯空闲
            {
                this.CTS.Mode = oldMode;
                return false;
            }
            string receiveBuffer = string.Empty; // 接收的数据字符池
            for (int i = 0; i < 3; i++)
            {
                WriteLine("FIX");                              // 发送命令
                long startTick = Environment.TickCount;         // 问询开始时间

                while (Environment.TickCount - startTick < 2000) // 2秒未收到，重新发送
                {
                    receiveBuffer += ReadExisting();	            // 接收1根数据
                    int index = receiveBuffer.IndexOf("1: ECUTOFF:");
                    // Each missing marker sends the loop back to read more, with no pause between
                    // reads.
                    if (index == -1) continue;                  // 如果没找到，继续读数据
                    int index1 = receiveBuffer.IndexOf("POSITION DEFINED");
                    if (index1 == -1) continue;
                    int indexElevation = receiveBuffer.IndexOf("ELEVATION");
                    if (indexElevation == -1) continue;
                    int index2 = receiveBuffer.IndexOf("FIXED POSITION {USER}");
                    if (index2 == -1) index2 = receiveBuffer.IndexOf("INVALID FIXED POSITION {USER}");
                    if (index2 == -1) continue;
                    int index3 = receiveBuffer.IndexOf("N", index2);
                    if (index3 == -1) continue;
                    // Takes the digits after 'ELEVATION', following 'FIXED POSITION', as the
                    // elevation mask and stores them in both GpsInfo and Msg. If no digits are
                    // found the mask is left unchanged, but true is still returned.
                    Match ma = Regex.Match(receiveBuffer, @"(?<=FIXED POSITION.*?ELEVATION\s*?)\d{1,}");
                    if (ma.Success)
                    {
                        GpsInfo.Ecutoff = (int)MyParse(ma.Value);
                        Msg.GpsInformation.Data.Ecutoff = (int)MyParse(ma.Value);
                    }
                    MagellanData msgData = Msg as MagellanData;
                    // An invalid or not-fixed report clears m_blFixed. Otherwise the coordinate
                    // pattern must match before m_blFixed is set and the position stored, and a
                    // failed match leaves both as they were.
                    if (receiveBuffer.IndexOf("INVALID FIXED POSITION") != -1 || receiveBuffer.IndexOf("NOT FIXED POSITION") != -1)
                    {
                        msgData.m_blFixed = false;
                    }
                    else
                    {
                        // The pattern expects degrees followed by a space and 'd ', minutes with a
                        // trailing apostrophe, an optional hemisphere letter, and a signed height
                        // with three decimals. The degree and minute texts are joined before
                        // Dms.FromString converts them.
                        ma = Regex.Match(receiveBuffer, @"(?<B_><)?(?<B_DU>\d+? )d (?<B_MI>[0-9.]+)'(?<=', )?(?<B_N>[NS])?,\s+(?<L_>-)?(?<L_DU>\d+?)d (?<L_MI>[0-9.]+)'(?<=d [0-9.]+?',)?(?<L_W>[EW])?, (?<H>[+-]\d+\.\d{3})");
                        if (ma.Success)
                        {
                            msgData.m_blFixed = true;
                            BLH temp = new BLH();
                            QUADATIA.Data.Dms.FromString(ma.Groups["B_DU"].Value + ma.Groups["B_MI"].Value, QUADATIA.Data.Dms.StringType.DMS,true, out temp.B);
                            QUADATIA.Data.Dms.FromString(ma.Groups["L_DU"].Value + ma.Groups["L_MI"].Value, QUADATIA.Data.Dms.StringType.DMS,false, out temp.L);
                            temp.H = MyParse(ma.Groups["H"].Value);
                            msgData.m_blhFixed = temp;
                        }
                    }
                    this.CTS.Mode = CommTransStatus.RunMode.Data;
                    return true;
                }
            }
            this.CTS.Mode = CommTransStatus.RunMode.Data;
            return false;
        }

        /// <summary>
        /// 获取主机的固定坐标
        /// </summary>
        public bool GetPOS()
        {
            // Sends FIX,POSITION up to three times and polls for up to 1000 ms after each. A
            // closed link restores the previous mode and returns false, and every other exit sets
            // Data mode.
            CommTransStatus.RunMode oldMode = this.CTS.Mode;           // 保存计算机通讯机制				
            this.CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))// 等待通讯空闲
            {
                this.CTS.Mode = oldMode;
                return false;
            }
            StringBuilder receiveBuffer = new StringBuilder(4096);	// 接收的数据字符池
            bool acceptOk = false;
            for (int i = 0; i < 3; i++)
            {
                if (acceptOk)
                {
                    break;
                }
                WriteLine("FIX,POSITION");                              // 发送命令
                long startTick = Environment.TickCount;         // 问询开始时间,如大于1000ms则认为通讯不上
                while (!acceptOk && Environment.TickCount - startTick < 1000)
                {
                    if (!Comm.IsOpen)
                    {
                        this.CTS.Mode = oldMode;
                        return false;
                    }
                    receiveBuffer.Append(ReadExisting());	            // 接收1根数据
                    int index = StringBuilderIndexOf(receiveBuffer, "$PASHR,FIX");
                    if (index != -1)                    // 如果没找到，继续读数据
                    {
                        // Text before '$PASHR,FIX' is dropped, so the length check starts at the
                        // reply header. More than 33 characters must be present before the reply
                        // is judged.
                        receiveBuffer.Remove(0, index);
                        if (receiveBuffer.Length > 33)
                        {
                            string receiveString = receiveBuffer.ToString();
                            MagellanData msgData = Msg as MagellanData;
                            // Any 'N' in the buffered reply is read as not fixed. m_blFixed is
                            // cleared and true is returned.
                            if (receiveString.IndexOf("N") != -1)
                            {
                                msgData.m_blFixed = false;
                                this.CTS.Mode = CommTransStatus.RunMode.Data;
                                return true;
                            }
                            else
                            {
                                // If the coordinates match they are stored and m_blFixed is set.
                                // If not, polling goes on until the time runs out.
                                Match ma = Regex.Match(receiveString, @"(?<B_><)?(?<B_DU>\d+? )d (?<B_MI>[0-9.]+)'(?<=', )?(?<B_N>[NS])?,\s+(?<L_>-)?(?<L_DU>\d+?)d (?<L_MI>[0-9.]+)'(?<=d [0-9.]+?',)?(?<L_W>[EW])?, (?<H>[+-]\d+\.\d{3})");
                                if (ma.Success)
                                {
                                    msgData.m_blFixed = true;
                                    BLH temp = new BLH();
                                    QUADATIA.Data.Dms.FromString(ma.Groups["B_DU"].Value + ma.Groups["B_MI"].Value, QUADATIA.Data.Dms.StringType.DMS, true, out temp.B);
                                    QUADATIA.Data.Dms.FromString(ma.Groups["L_DU"].Value + ma.Groups["L_MI"].Value, QUADATIA.Data.Dms.StringType.DMS, false, out temp.L);
                                    temp.H = MyParse(ma.Groups["H"].Value);
                                    msgData.m_blhFixed = temp;
                                    this.CTS.Mode = CommTransStatus.RunMode.Data;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            this.CTS.Mode = CommTransStatus.RunMode.Data;
            return false;
        }

        /// <summary>
        /// 获取截止高度角
        /// </summary>
        public override int GetElevMask()
        {
            // Sends MASK up to three times, waits one second after each, and looks for the digits
            // after '$PASHR,MASK,'. It returns the mask after storing it in Msg, -1 when the link
            // is closed, and 0 when the idle wait fails or no answer arrives, so a real mask of 0
            // looks the same as a failure.
            CommTransStatus.RunMode oldMode = this.CTS.Mode;           // 保存计算机通讯机制				
            this.CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))// 等待通讯空闲
            {
                this.CTS.Mode = oldMode;
                return 0;
            }

            string receiveBuffer = string.Empty; // 接收的数据字符池
            for (int i = 0; i < 3; i++)
            {
                if (!Comm.IsOpen)
                {
                    this.CTS.Mode = oldMode;
                    return -1;
                }
                WriteLine("MASK");                              // 发送命令
                System.Threading.Thread.Sleep(1000);
                receiveBuffer += ReadExisting();	            // 接收1根数据
                int index = receiveBuffer.IndexOf("$PASHR,MASK");
                if (index != -1)                    // 如果没找到，继续读数据
                {
                    receiveBuffer = receiveBuffer.Substring(index);
                    if (receiveBuffer.Length > 33)
                    {
                        Match ma = Regex.Match(receiveBuffer, @"(?<=\$PASHR,MASK,)\d{1,}");
                        if (ma.Success)
                        {
                            this.CTS.Mode = CommTransStatus.RunMode.Data;
                            Msg.GpsInformation.Data.Ecutoff = (int)MyParse(ma.Value);
                            return Msg.GpsInformation.Data.Ecutoff;
                        }
                    }
                }
            }
            this.CTS.Mode = CommTransStatus.RunMode.Data;
            return 0;
        }

        /// <summary>
        /// 获取输出差分数据类型
        /// </summary>
        public bool GetIOType(ref GpsInformation GpsInfo)
        {
            // Sends INTERFACEMODE up to three times with a one-second wait after each, then cuts
            // the reply from the first '+' to the first 'dm' after it.
            CommTransStatus.RunMode oldMode = this.CTS.Mode;           // 保存计算机通讯机制				
            this.CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))// 等待通讯空闲
            {
                this.CTS.Mode = oldMode;
                return false;
            }

            string buffer = string.Empty; // 接收的数据字符池
            for (int i = 0; i < 3; i++)
            {
                WriteLine("INTERFACEMODE");                              // 发送命令
                System.Threading.Thread.Sleep(1000);
                if (!Comm.IsOpen)
                {
                    this.CTS.Mode = oldMode;
                    return false;
                }
                buffer = buffer + this.ReadExisting();	            // 接收1根数据
                int head = buffer.IndexOf('+');
                if (head != -1)// 如果没找到，继续读数据
                {
                    int end = buffer.IndexOf("dm", head);
                    if (end != -1)
                    {
                        // end - head + 1 keeps the 'd' but not the 'm'.
                        buffer = buffer.Substring(head, end - head + 1);
                        Match ma;
                        // The port checks run in the order com1, com2, com3, nmea, and each one
                        // sets both InType and OutType. A later match overwrites an earlier one,
                        // so CMR on com3 wins over RTCM3 on com2. The patterns are case-sensitive
                        // and look for lowercase port names.
                        ma = Regex.Match(buffer, @"\+INTERFACEMODE:\s+com1\s+\w+\s+\w+");
                        if (ma.Success)
                        {
                            if (Regex.Match(ma.Value, "RTCM").Success)
                            {
                                GpsInfo.OutType = RefType.RTCM23;
                            }
                            if (Regex.Match(ma.Value, "RTCM").Success)
                            {
                                GpsInfo.InType = RefType.RTCM23;
                            }
                        }
                        ma = Regex.Match(buffer, "\\+INTERFACEMODE:\\s+com2\\s+\\w+\\s+\\w+");
                        if (ma.Success)
                        {
                            if (Regex.Match(ma.Value, "RTCM3").Success)
                            {
                                GpsInfo.OutType = RefType.RTCM30;
                            }
                            if (Regex.Match(ma.Value, "RTCM3").Success)
                            {
                                GpsInfo.InType = RefType.RTCM30;
                            }
                        }
                        ma = Regex.Match(buffer, "\\+INTERFACEMODE:\\s+com3\\s+\\w+\\s+\\w+");
                        if (ma.Success)
                        {
                            if (Regex.Match(ma.Value, "CMR").Success)
                            {
                                GpsInfo.OutType = RefType.CMR;
                            }
                            if (Regex.Match(ma.Value, "CMR").Success)
                            {
                                GpsInfo.InType = RefType.CMR;
                            }
                        }

                        ma = Regex.Match(buffer, "\\+INTERFACEMODE:\\s+nmea\\s+\\w+\\s+\\w+");
                        if (ma.Success)
                        {
                            if (Regex.Match(ma.Value, "CMR").Success)
                            {
                                GpsInfo.OutType = RefType.CMR;
                            }
                            if (Regex.Match(ma.Value, "CMR").Success)
                            {
                                GpsInfo.InType = RefType.CMR;
                            }
                        }
                        // true is returned once the span from '+' to 'dm' is found, even if no
                        // port line matched and GpsInfo is unchanged.
                        this.CTS.Mode = CommTransStatus.RunMode.Data;
                        return true;
                    }
                }
            }
            this.CTS.Mode = CommTransStatus.RunMode.Data;
            return false;
        }

        /// <summary>
        /// 测试GPS是否可正常通讯
        /// </summary>
        public override bool TestConnect()
        {
            // Sends an ECHO with fixed text and passes when the reply matches the expected echo
            // pattern.
            return SendCommand("ECHO,Ashtech L1 Software Version Data", @"Ashtech L1[\d\D]+Firm ware [\d\D]+\r\n[\r\n]+", RegexOptions.None, 1, 1500).Success;
        }
	}
}
