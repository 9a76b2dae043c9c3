/*
 * Drives a receiver that uses the NovAtel command set: text commands go out line by line through
 * WriteLine, and binary replies are framed, checked and decoded. SearchOne scans the shared byte
 * buffer for frames that start with the sync bytes 0xAA 0x44 0x12 and verifies each frame's
 * CRC-32. It then updates the message time from the GPS week and milliseconds in the header and
 * parks the payload in the slot of novatelData that matches its message ID. Analyze must run after
 * SearchOne: it turns the parked payloads into position, visible-satellite, tracking and
 * reference-station data on InnerMsg and Msg, then empties every slot. The remaining methods build
 * configuration and logging command sequences and query board information through SendCommand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using QUADATIA.CommunicationLibrary.Time;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// NovAtel(GPS32) 私有通讯协议
    /// </summary>
    public class ProtocolNovatel : ProtocolGps
    {
        /// <summary>
        /// Both constructors hand the base class a fresh NovAtelData, which InnerMsg later reads
        /// back through a cast.
        /// </summary>
        public ProtocolNovatel(ICommunication comm)
            : base(new NovAtelData(), comm)
        {
        }

        public ProtocolNovatel(System.IO.Ports.SerialPort comm)
            : base(new NovAtelData(), comm)
        {
        }

        /// <summary>
        /// supportID, msgMaxLen and novatelData are parallel arrays. The position of a message ID
        /// in supportID picks both its largest accepted payload length in msgMaxLen and its payload
        /// slot in novatelData. Analyze decodes slots 1 to 4 by fixed index, so the order of the
        /// IDs here decides which decoder sees which payload.
        /// </summary>
        private ushort[] supportID = new ushort[] { 37, 42, 48, 83, 175 };
        private ushort[] msgMaxLen = new ushort[] { 150, 100, 1500, 2500, 60 };
        /// <summary>
        /// A slot holds the payload of the latest CRC-valid frame of its ID since the last Analyze,
        /// or null. A newer frame of the same ID replaces the older one before it is decoded.
        /// </summary>
        private byte[][] novatelData = new byte[5][];         // 数据
        /// <summary>
        /// A new array is built on each read, so a caller can change the returned array without
        /// affecting later reads.
        /// </summary>
        public override RefType[] SupportRefType { get { return new RefType[] { RefType.RTCA, RefType.RTCM23, RefType.RTCM30, RefType.CMR, RefType.NovAtel }; } }

        private NovAtelData InnerMsg
        {
            // as yields null if _msg is not a NovAtelData; both constructors supply one, so the
            // property gives the object the base class was handed.
            get { return _msg as NovAtelData; }
        }

        /// <summary>
        /// 该方法用于截取给定缓冲区中的一条够条件NovAtel格式的协议,搜索给定缓冲区中的一条数据信息。
        /// </summary>
        /// <param name="buf">缓冲区,该缓冲区通常为一个类级的队列,此方法用于实现搜索策略实时性</param>
        public override void SearchOne(List<byte> buf)
        {

            // idx walks the buffer, sHeadState counts how many sync bytes in a row have matched (0
            // to 3), and tempIdx remembers where the current candidate frame began.
            int idx = 0;                                     // 查找选标
            int sHeadState = 0;
            int tempIdx = 0;
            while (idx < buf.Count)   // 所有数据
            {
                // With fewer than 10 bytes left from idx the scan stops, and the tail stays in buf
                // for a later call, when more bytes may have arrived.
                if (buf.Count - idx < 10)         // 不能完成解析
                {
                    break;
                }
                // States 0 to 2 match 0xAA, 0x44 and 0x12 in that order. Any mismatch sets the
                // state back to 0, and the scan moves on to the next byte.
                switch (sHeadState)
                {
                    case 0:
                        if (buf[idx] == 0xaa)
                        {
                            sHeadState = 1;
                            tempIdx = idx;
                        }
                        break;
                    case 1:
                        if (buf[idx] == 0x44)
                        {
                            sHeadState = 2;
                        }
                        else
                        {
                            sHeadState = 0;
                        }
                        break;
                    case 2:
                        if (buf[idx] == 0x12)
                        {
                            sHeadState = 3;
                        }
                        else
                        {
                            sHeadState = 0;
                        }
                        break;
                    case 3:
                        // The fourth byte is the header length, and only the value 28 is accepted.
                        // The state is cleared first, so whatever happens below, the following
                        // byte is tested as a possible new start.
                        sHeadState = 0;
                        if (buf[idx] == 28)   // 头数据完整
                        {
                            // If the 28-byte header has not fully arrived, the candidate is left
                            // in buf untouched and the scan ends for now. base.SearchOne still
                            // gets the buffer, as it does on every exit of this method.
                            if (buf.Count - tempIdx < 28)  // 头数据不完整
                            {
                                base.SearchOne(buf);
                                return;
                            }
                            // headLen is the header length byte, which is 28 here since no other
                            // value reaches this point.
                            uint headLen = buf[tempIdx + 3];
                            byte[] header = new byte[28];
                            buf.CopyTo(tempIdx, header, 0, 28);

                            // The header fields are read with BitConverter: message ID at offset
                            // 4, payload length at offset 8, GPS week at 14 and milliseconds of
                            // the week at 16.
                            ushort messageId = BitConverter.ToUInt16(header, 4);
                            ushort dataLength = BitConverter.ToUInt16(header, 8);

                            // A whole frame is header plus payload plus a 4-byte CRC. For example,
                            // a 72-byte payload needs 28 + 72 + 4 = 104 bytes from tempIdx before
                            // it is handled; otherwise the method leaves it for a later call.
                            if (buf.Count - tempIdx < headLen + dataLength + 4)   // 不能完整解析
                            {
                                base.SearchOne(buf);
                                return;
                            }
                            int codeIndex = Array.IndexOf(supportID, messageId);
                            // For an ID not in supportID only its 28 header bytes are removed, and
                            // its payload stays in buf to be scanned as ordinary bytes. continue
                            // skips idx++, so the scan resumes at the same index in the shortened
                            // list.
                            if (codeIndex == -1)
                            {
                                buf.RemoveRange(tempIdx, 28);
                                continue;
                            }

                            // A payload longer than the limit for its ID drops the first 10 bytes
                            // at tempIdx, which removes the sync pattern, and the scan goes on.
                            // For example, a length of 61 for the ID in slot 4 exceeds its limit
                            // of 60.
                            if (dataLength > msgMaxLen[codeIndex])
                            {
                                buf.RemoveRange(tempIdx, 10);
                            }
                            else
                            {
                                ushort gpsWeek = BitConverter.ToUInt16(header, 14);
                                uint gpsTime = BitConverter.ToUInt32(header, 16);
                                // gpsTime counts milliseconds of the week. The integer division
                                // keeps whole seconds, so 345600500 becomes 345600 before it is
                                // stored in the double.
                                double gpsSecond = gpsTime / 1000;

                                // A week has 7 × 86400 = 604800 seconds. A larger value is
                                // rejected, and only that frame's header is removed.
                                if (gpsSecond > 604800)   // 无效数据
                                {
                                    buf.RemoveRange(tempIdx, 28);
                                    continue;
                                }
                                // The CRC covers header and payload, and the stored CRC sits right
                                // after them. A 72-byte payload gives totalPackageLen 100, a
                                // 104-byte copy and the stored CRC at offset 100.
                                int totalPackageLen = (int)headLen + dataLength;
                                byte[] package = new byte[totalPackageLen + 4];
                                buf.CopyTo(tempIdx, package, 0, totalPackageLen + 4);

                                uint calcCrc = CalculateBlockCRC32(package, (uint)totalPackageLen);
                                uint crc = BitConverter.ToUInt32(package, totalPackageLen);

                                // On a CRC mismatch, totalPackageLen bytes from tempIdx are
                                // removed, nothing is stored, and the time is not updated.
                                if (calcCrc != crc)
                                {
                                    buf.RemoveRange(tempIdx, totalPackageLen);
                                }
                                else
                                {
                                    // Every frame that passes the CRC refreshes the message time,
                                    // whatever its ID. Week and seconds go through
                                    // TimeTrans.GPSTime2CMTime, and the result becomes a DateTime
                                    // with whole seconds.
                                    TimeTrans.GPStime gTime = new TimeTrans.GPStime();
                                    gTime.s = (int)gpsSecond;
                                    gTime.ds = gpsSecond - gTime.s;
                                    gTime.wn = gpsWeek;
                                    TimeTrans.UTCtime ctime = TimeTrans.GPSTime2CMTime(gTime);
                                    InnerMsg.Time.Data = new DateTime((int)ctime.Y, (int)ctime.M, (int)ctime.D, (int)ctime.H, (int)ctime.Min,
                                        (int)ctime.s);
                                    InnerMsg.Time.GetNew = true;

                                    // A fresh array holds just the payload, copied from headLen
                                    // bytes past the frame start, so removing the frame from buf
                                    // afterwards leaves the slot intact.
                                    novatelData[codeIndex] = new byte[dataLength];
                                    buf.CopyTo((int)headLen + tempIdx, novatelData[codeIndex], 0, dataLength);
                                    buf.RemoveRange(tempIdx, totalPackageLen);
                                    // idx-- cancels the idx++ below, so the scan index stays where
                                    // it was in the now shorter list.
                                    idx--;
                                }
                            }
                        }
                        break;
                }
                idx++;
            }
            // Whatever is left, including partial frames, goes to the base class search.
            base.SearchOne(buf);
        }

        /// <summary>
        /// 解析出需要的数据信息
        /// </summary>
        public override void Analyze()
        {
            // The base analysis runs first. Each block below runs only if SearchOne filled its
            // slot since the last call and the payload passes that block's length test.
            base.Analyze();
            int idx = 0;

            // 位置信息 BestPos
            if (novatelData[1] != null && novatelData[1].Length >= 72)
            {
                // Layout read here: solution status at 0 and position type at 4; latitude,
                // longitude and height as doubles at 8, 16 and 24; undulation at 32; and the three
                // RMS floats at 40, 44 and 48. At least 72 bytes are required because byte 71 is
                // the last one read.
                InnerMsg.Bestpos.Data.Solution = (BestposSolutionState)BitConverter.ToInt32(novatelData[1], 0);
                InnerMsg.Bestpos.Data.PosType = (BestposPositionType)BitConverter.ToInt32(novatelData[1], 4);
                // With too few observations the position type is forced to NONE, which the switch
                // below maps to GpsPositionType.None whatever type the receiver reported.
                if (InnerMsg.Bestpos.Data.Solution == BestposSolutionState.INSUFFICIENT_OBS)
                {
                    InnerMsg.Bestpos.Data.PosType = BestposPositionType.NONE;
                }
                // Latitude and longitude arrive in degrees and are stored in radians, so 30
                // degrees becomes 30 × π / 180 ≈ 0.5236.
                InnerMsg.Bestpos.Data.Blh.B = BitConverter.ToDouble(novatelData[1], 8) * Math.PI / 180;
                InnerMsg.Bestpos.Data.Blh.L = BitConverter.ToDouble(novatelData[1], 16) * Math.PI / 180;
                InnerMsg.Bestpos.Data.Blh.H = BitConverter.ToDouble(novatelData[1], 24);
                InnerMsg.Bestpos.Data.undulation = BitConverter.ToSingle(novatelData[1], 32);
                InnerMsg.Bestpos.Data.XRms = BitConverter.ToSingle(novatelData[1], 40);
                InnerMsg.Bestpos.Data.YRms = BitConverter.ToSingle(novatelData[1], 44);
                InnerMsg.Bestpos.Data.HRms = BitConverter.ToSingle(novatelData[1], 48);
                InnerMsg.Bestpos.Data.BaseID = string.Empty;
                // The base ID is built from four single bytes at offsets 52 to 55, each one
                // widened straight to a char.
                for (int i = 0; i < 4; i++)
                {
                    InnerMsg.Bestpos.Data.BaseID += (char)novatelData[1][52 + i];
                }

                // Both ages are floats truncated toward zero by the cast, so 2.9 becomes 2.
                InnerMsg.Bestpos.Data.Differential_age = (int)BitConverter.ToSingle(novatelData[1], 56);
                InnerMsg.Bestpos.Data.Solution_age = (int)BitConverter.ToSingle(novatelData[1], 60);
                InnerMsg.Bestpos.Data.TrackedSatellite = novatelData[1][64];
                InnerMsg.Bestpos.Data.SolutionUsedSatellite = novatelData[1][65];
                InnerMsg.Bestpos.Data.obs = novatelData[1][66];
                InnerMsg.Bestpos.Data.multi = novatelData[1][67];
                // Bit 0 of byte 69 sets the verified flag that the NARROW_INT case below consults.
                Msg.Position.Data.IsVerified = (novatelData[1][69] & 0x01) == 1;
                InnerMsg.Bestpos.Data.SatelliteStatus = novatelData[1][71];
                InnerMsg.Bestpos.GetNew = true;

                Msg.Position.Data.Blh84.B = InnerMsg.Bestpos.Data.Blh.B;
                Msg.Position.Data.Blh84.L = InnerMsg.Bestpos.Data.Blh.L;
                // Blh84.H adds the undulation to the reported height. With H 10.0 and undulation
                // -5.0, the stored height is 5.0.
                Msg.Position.Data.Blh84.H = InnerMsg.Bestpos.Data.Blh.H + InnerMsg.Bestpos.Data.undulation;
                Msg.Position.Data.XRms = InnerMsg.Bestpos.Data.XRms;
                Msg.Position.Data.YRms = InnerMsg.Bestpos.Data.YRms;
                Msg.Position.Data.HRms = InnerMsg.Bestpos.Data.HRms;
                Msg.Position.Data.undulation = InnerMsg.Bestpos.Data.undulation;
                // Only element 0 of TrackNum and of SolutionUsedNum is written here.
                Msg.Position.Data.TrackNum[0] = InnerMsg.Bestpos.Data.TrackedSatellite;
                Msg.Position.Data.SolutionUsedNum[0] = InnerMsg.Bestpos.Data.SolutionUsedSatellite;
                Msg.Position.Data.SharedNum = InnerMsg.Bestpos.Data.obs;
                Msg.Position.Data.log = InnerMsg.Bestpos.Data.Differential_age;
                // GLONASS use is taken from bits 4 and 5 (mask 0x30) of the status byte; if either
                // bit is set, the value is true.
                Msg.Position.Data.UseGlonass = (InnerMsg.Bestpos.Data.SatelliteStatus & 0x30) == 0 ? false : true;
                // Several receiver position types collapse into one GpsPositionType.
                // RTK_DIRECT_INS and any unlisted type leave PositionType as the previous position
                // left it.
                switch (InnerMsg.Bestpos.Data.PosType)
                {
                    case BestposPositionType.NONE:
                        Msg.Position.Data.PositionType = GpsPositionType.None;
                        break;
                    case BestposPositionType.FIXEDPOS:
                    case BestposPositionType.FIXEDHEIGHT:
                        Msg.Position.Data.PositionType = GpsPositionType.Manual;
                        break;
                    case BestposPositionType.PSRDIFF:
                        Msg.Position.Data.PositionType = GpsPositionType.Diff;
                        break;
                    case BestposPositionType.WAAS:
                    case BestposPositionType.CDGPS:
                    case BestposPositionType.OMNISTAR:
                        Msg.Position.Data.PositionType = GpsPositionType.WAAS;
                        break;
                    case BestposPositionType.PROPAGATED:
                    case BestposPositionType.INS:
                    case BestposPositionType.INS_PSRSP:
                    case BestposPositionType.INS_PSRDIFF:
                        Msg.Position.Data.PositionType = GpsPositionType.INS;
                        break;
                    case BestposPositionType.SINGLE:
                        Msg.Position.Data.PositionType = GpsPositionType.Simple;
                        break;
                    case BestposPositionType.L1_FLOAT:
                    case BestposPositionType.IONOFREE_FLOAT:
                    case BestposPositionType.NARROW_FLOAT:
                    case BestposPositionType.L1_INT:
                    case BestposPositionType.WIDE_INT:
                        Msg.Position.Data.PositionType = GpsPositionType.RTKFloat;
                        break;
                    case BestposPositionType.NARROW_INT:
                        // A narrow integer solution is reported as RTKFix when Msg.IsVerified is
                        // false. When it is true, the verified bit from byte 69 chooses between
                        // RTKFix and RTKFloat.
                        if (Msg.IsVerified)
                        {
                            if (Msg.Position.Data.IsVerified)
                            {
                                Msg.Position.Data.PositionType = GpsPositionType.RTKFix;
                            }
                            else
                            {
                                Msg.Position.Data.PositionType = GpsPositionType.RTKFloat;
                            }
                        }
                        else
                        {
                            Msg.Position.Data.PositionType = GpsPositionType.RTKFix;
                        }
                        break;
                    case BestposPositionType.RTK_DIRECT_INS:
                        break;
                    default:
                        break;
                }
                // GetNew is set for every decoded position, even when the switch left PositionType
                // unchanged.
                Msg.Position.GetNew = true;
            }

            // 可见卫星 Sky
            // The payload opens with two int32 flags, visibility valid and complete almanac used.
            // Only the pair 1, 1 is decoded; any other pair skips this block alone.
            if (novatelData[2] != null && novatelData[2].Length >= 12 &&
                BitConverter.ToInt32(novatelData[2], 0) == 1 && BitConverter.ToInt32(novatelData[2], 4) == 1)
            {
                idx = 0;
                // The two flags and the 4-byte value after them are skipped, so records start at
                // offset 12. Each record is 40 bytes long: the PRN is at 0, and elevation, azimuth
                // and two further doubles are at 8, 16, 24 and 32.
                idx += 8;

                idx += 4;
                // The earlier visibility lists are reset before the new records are added.
                InnerMsg.Satvis.Data.ResetData();
                SatVisItem satVis = new SatVisItem();
                // Records are read only while a full 40 bytes remain; a trailing partial record is
                // ignored.
                while (idx + 40 <= novatelData[2].Length)
                {
                    satVis.Prn = BitConverter.ToUInt16(novatelData[2], idx);
                    satVis.Elevation = BitConverter.ToDouble(novatelData[2], idx + 8);
                    satVis.Azimuth = BitConverter.ToDouble(novatelData[2], idx + 16);
                    satVis.TDop = BitConverter.ToDouble(novatelData[2], idx + 24);
                    satVis.ADop = BitConverter.ToDouble(novatelData[2], idx + 32);

                    // PRN ranges pick the list: 1 to 32 is GPS, 120 to 138 is SBAS and 38 to 61 is
                    // GLONASS. A PRN outside these ranges is read but added to no list.
                    if (satVis.Prn >= 1 && satVis.Prn <= 32)
                    {

                        satVis.svType = SvType.GPS;
                        InnerMsg.Satvis.Data.GpsItems.Add(satVis);
                    }
                    else if (satVis.Prn >= 120 && satVis.Prn <= 138)
                    {
                        satVis.svType = SvType.SBAS;
                        InnerMsg.Satvis.Data.SbasItems.Add(satVis);
                    }
                    else if (satVis.Prn >= 38 && satVis.Prn <= 61)
                    {
                        satVis.svType = SvType.GLONASS;
                        InnerMsg.Satvis.Data.GlonassItems.Add(satVis);
                    }
                    // After each record the next PRN is peeked, and if it equals the current one,
                    // that record is skipped too. So records 5, 5, 7 yield entries for 5 and 7
                    // only. The peek ends the loop once fewer than 2 bytes remain.
                    idx = idx + 40;
                    if (idx + 2 > novatelData[2].Length)
                    {
                        break;
                    }
                    int prn = BitConverter.ToUInt16(novatelData[2], idx);
                    if (prn == satVis.Prn)
                    {
                        idx += 40;
                    }
                }

                // Ephemeris is rebuilt from the GPS list alone, keyed by PRN, with elevation and
                // azimuth truncated to integers by the cast. The tracking block below can only add
                // L2 values to keys present in Ephemeris.
                Msg.Ephemeris.Data.Clear();
                for (int i = 0; i < InnerMsg.Satvis.Data.GpsItems.Count; i++)
                {
                    satellite satVisM = new satellite();
                    satVisM.Prn = InnerMsg.Satvis.Data.GpsItems[i].Prn;
                    satVisM.Elevation = (int)InnerMsg.Satvis.Data.GpsItems[i].Elevation;
                    satVisM.Azimuth = (int)InnerMsg.Satvis.Data.GpsItems[i].Azimuth;
                    Msg.Ephemeris.Data.Add(satVisM.Prn, satVisM);
                }
                Msg.Ephemeris.GetNew = true;
                InnerMsg.Satvis.GetNew = true;
            }

            // 跟踪卫星 DNSRANGE
            if (novatelData[3] != null)
            {
                // The tracking list is cleared and refilled from this payload. Records begin at
                // offset 16 and are stepped 40 bytes at a time.
                InnerMsg.TrackSts.Data.Clear();

                idx = 16;
                TrackStatus trackSts = new TrackStatus();
                // The loop ends once no 2-byte PRN fits before the end. For a 56-byte payload, the
                // record at 16 is read, idx moves to 56 and 56 + 2 >= 56 stops the loop.
                while (idx <= novatelData[3].Length)
                {
                    if (idx + 2 >= novatelData[3].Length)
                    {
                        break;
                    }
                    trackSts.Prn = BitConverter.ToUInt16(novatelData[3], idx);
                    // Records with PRN 0 are stepped over. If that walks off the end, the 36-byte
                    // check below ends the outer loop.
                    while (trackSts.Prn == 0)
                    {
                        idx += 40;
                        if (idx + 2 >= novatelData[3].Length)
                        {
                            break;
                        }
                        trackSts.Prn = BitConverter.ToUInt16(novatelData[3], idx);
                    }
                    // Reading the L1 SNR at offset 20 and the lock status at 32 needs 36 bytes
                    // from idx.
                    if (idx + 36 > novatelData[3].Length)
                    {
                        break;
                    }
                    trackSts.L1Snr = BitConverter.ToSingle(novatelData[3], idx + 20);
                    trackSts.L1LockStatus = (TrackLockStatus)BitConverter.ToInt32(novatelData[3], idx + 32);
                    // These ranges match the visibility block, except that SBAS starts at 121
                    // here.
                    if (trackSts.Prn >= 1 && trackSts.Prn <= 32)
                    {
                        trackSts.svType = SvType.GPS;
                    }
                    else if (trackSts.Prn >= 38 && trackSts.Prn <= 61)
                    {
                        trackSts.svType = SvType.GLONASS;
                    }
                    else if (trackSts.Prn > 120 && trackSts.Prn <= 138)
                    {
                        trackSts.svType = SvType.SBAS;
                    }
                    // The PRN is renumbered before it is stored; for example, GLONASS 38 becomes
                    // 65 and SBAS 121 becomes 34. The follower check below compares renumbered
                    // PRNs.
                    trackSts.Prn = GetStandardPrn(trackSts.Prn);
                    idx += 40;
                    // A following record with the same renumbered PRN is taken as the second
                    // frequency of this satellite and consumed along with it. The last record has
                    // no follower and is kept as well.
                    if (idx + 36 <= novatelData[3].Length && GetStandardPrn(BitConverter.ToUInt16(novatelData[3], idx)) == trackSts.Prn)
                    {
                        trackSts.L2Snr = BitConverter.ToSingle(novatelData[3], idx + 20);
                        trackSts.L2LockStatus = (TrackLockStatus)BitConverter.ToInt32(novatelData[3], idx + 32);
                        idx += 40;
                    }
                    InnerMsg.TrackSts.Data.Add(trackSts);
                }

                // Only PRNs already present as keys in Ephemeris receive the L2 SNR, truncated to
                // int.
                foreach (TrackStatus ts in InnerMsg.TrackSts.Data)
                {
                    if (Msg.Ephemeris.Data.ContainsKey(ts.Prn))
                    {
                        Msg.Ephemeris.Data[ts.Prn].SignalToNoiseL2 = (int)ts.L2Snr;
                    }
                }
                Msg.Ephemeris.GetNew = true;
                InnerMsg.TrackSts.GetNew = true;
            }

            // NOVATEL坐标
            if (novatelData[4] != null && novatelData[4].Length >= 41)
            {
                int type = BitConverter.ToInt32(novatelData[4], 0);
                // Bit 0 of the first int32 marks the reference position as valid. The position
                // itself arrives as Cartesian X, Y and Z doubles at 4, 12 and 20, hence IsBLH is
                // false.
                Msg.BasePos.Data.valid = (type & 0x01) == 0 ? false : true;
                Msg.BasePos.Data.IsBLH = false;
                Msg.BasePos.Data.posXYZ.X = BitConverter.ToDouble(novatelData[4], 4);
                Msg.BasePos.Data.posXYZ.Y = BitConverter.ToDouble(novatelData[4], 12);
                Msg.BasePos.Data.posXYZ.Z = BitConverter.ToDouble(novatelData[4], 20);
                // The int32 at offset 32 selects the correction format: 1 is RTCM23, 2 is RTCA, 3
                // is CMR and 4 is RTCM30. 0 and any other value fall back to RTCA.
                type = BitConverter.ToInt32(novatelData[4], 32);
                switch (type)
                {
                    case 0x01:
                        Msg.BasePos.Data.BaseType = RefType.RTCM23;
                        break;
                    case 0x02:
                        Msg.BasePos.Data.BaseType = RefType.RTCA;
                        break;
                    case 0x03:
                        Msg.BasePos.Data.BaseType = RefType.CMR;
                        break;
                    case 0x04:
                        Msg.BasePos.Data.BaseType = RefType.RTCM30;
                        break;
                    case 0x00:
                    default:
                        Msg.BasePos.Data.BaseType = RefType.RTCA;
                        break;
                }
                // Five ID characters come from offsets 36 to 40, which is why at least 41 bytes
                // are required.
                for (int i = 0; i < 5; i++)
                {
                    Msg.BasePos.Data.ID[i] = (char)novatelData[4][36 + i];
                }
                Msg.BasePos.GetNew = true;
            }

            // 清空
            for (int i = 0; i < novatelData.Length; i++)
            {
                // Every slot is cleared, so each payload is decoded once. A message that does not
                // arrive before the next call leaves its block skipped.
                novatelData[i] = null;
            }
        }

        /// <summary>
        /// 设置传输给基准站的数据类型
        /// </summary>
        /// <param name="newType">数据类型</param>
        public override void SetRefType(RefType newType)
        {
            // An unlisted RefType leaves the name empty. The method writes only a blank line and a
            // text line that names the format.
            string dataType = string.Empty;
            switch (newType)
            {
                case RefType.CMR:
                    dataType = "CMR";
                    break;
                case RefType.RTCA:
                    dataType = "RTCA";
                    break;
                case RefType.NovAtel:
                    dataType = "NovAtel";
                    break;
                case RefType.RTCM23:
                    dataType = "RTCM 2.3";
                    break;
                case RefType.RTCM30:
                    dataType = "RTCM 3.0";
                    break;
            }
            WriteLine("");
            WriteLine(string.Format("设置GPS 接收机差分数据格式为{0}", dataType));
        }

        /// <summary>
        /// 设置基准站工作模式
        /// </summary>
        /// <param name="baseProperty">基准站配置属性</param>
        /// <param name="LastErrorString">错误信息</param>
        /// <returns>成功获失败</returns>
        public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
        {
            WriteLine("");
            string refType = string.Empty;
            // A height outside -1000 to 18294 stops the method with a message box before any
            // command is sent, and it returns false.
            if (baseProperty.BLH84.H < -1000 || baseProperty.BLH84.H > 18294)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_SetBase_H_Error);
                return false;
            }
            // The sequence starts from a neutral state: outputs are unlocked, any fixed position
            // is cleared, the elevation masks are set, COM1 gets an interface line built from
            // rtksventries, and the position mark is reset.
            WriteLine("UNLOCKOUTPUTS");
            WriteLine("FIX NONE");
            SetEcutoff(baseProperty.ecutoff);
            WriteLine(string.Format("INTERFACEMODE COM1 NONE {0} ON", baseProperty.rtksventries));
            WriteLine("PSRPOS MARK1 NONE");
            WriteLine("UNLOCKOUTPUTS");

            // RefType_Out chooses the format name for the second COM1 interface line; an unlisted
            // value leaves the name empty.
            switch (baseProperty.RefType_Out)
            {
                case RefType.CMR:
                    refType = "CMR";
                    break;
                case RefType.NovAtel:
                    refType = "NovAtelX";
                    break;
                case RefType.RTCA:
                    refType = "RTCAO";
                    break;
                case RefType.RTCM23:
                    refType = "RTCM";
                    break;
                case RefType.RTCM30:
                    refType = "RTCM3";
                    break;
            }
            WriteLine(string.Format("INTERFACEMODE COM1 NONE {0} ON", refType));
            if (baseProperty.BLH84.H < -1000 || baseProperty.BLH84.H > 18294)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_SetBase_H_Error);
                return false;
            }
            // The fixed position goes out in degrees, converted from radians, with
            // UndulationHeight subtracted from the height. For example, B = 0.5236 rad is sent as
            // about 30.
            string MageMDA = string.Format("FIX POSITION {0} {1} {2}",
                baseProperty.BLH84.B * 180 / Math.PI,
                baseProperty.BLH84.L * 180 / Math.PI,
                baseProperty.BLH84.H - baseProperty.UndulationHeight);
            try
            {
                // When the stored firmware text parses as a number no greater than 3, a one-second
                // pause comes before FIX POSITION. Text that does not parse skips the pause
                // without an error.
                double dFirmWareVersion = double.Parse(Msg.GpsInformation.Data.Firmware, System.Globalization.CultureInfo.InvariantCulture);
                if (dFirmWareVersion <= 3)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch
            { }

            WriteLine(MageMDA);
            // The logs that follow depend on BaseType and, for RTK, on RefType_Out. RTCA and
            // NovAtel both take the default RTCA set, and an unlisted BaseType sends no logs.
            switch (baseProperty.BaseType)
            {
                case BaseType.RTK:
                    switch (baseProperty.RefType_Out)
                    {
                        case RefType.CMR:
                            WriteLine("LOG COM1 CMRDATA ONTIME 1");
                            WriteLine("LOG COM1 BASESTATION holdMASK ONTIME 5 0 0 1");
                            WriteLine("LOG COM1 REFSTATION HOLD 1");
                            break;
                        case RefType.RTCM23:
                            WriteLine("LOG COM1 RTCM16 ONTIME 5 0");
                            WriteLine("LOG COM1 RTCM16T ONTIME 1 0");
                            WriteLine("LOG COM1 RTCM22V ONTIME 20 0");
                            WriteLine("LOG COM1 RTCM18 ONTIME 1 0");
                            WriteLine("LOG COM1 BASESTATION holdMASK ONTIME 5 0 0 1");
                            WriteLine("LOG COM1 REFSTATION HOLD 1");
                            break;
                        case RefType.RTCM30:
                            WriteLine("LOG COM1 RTCM1033 ONTIME 10 180");
                            WriteLine("LOG COM1 RTCM1004 ONTIME 1 0");
                            WriteLine("LOG COM1 RTCM1006 ONTIME 20 180");
                            WriteLine("LOG COM1 RTCM1008 ONTIME 10 180");
                            WriteLine("LOG COM1 RTCM1012 ONTIME 1 0");
                            WriteLine("LOG COM1 BASESTATION holdMASK ONTIME 5 0 0 1");
                            WriteLine("LOG COM1 REFSTATION HOLD 1");
                            break;
                        default:
                            WriteLine("LOG COM1 RTCAOBS ONTIME 5 0");
                            WriteLine("LOG COM1 RTCAOREF ONTIME 20 0");
                            WriteLine("LOG COM1 RTCAOBS ONTIME 1 0");
                            break;
                    }
                    break;

                case BaseType.RTD:
                    WriteLine("RTK D");
                    break;
                case BaseType.RT20:
                    WriteLine("LOG COM1 BASESTATION holdMASK ONTIME 5 0 0 1");
                    WriteLine("LOG COM1 RTCAOBS ONTIME 5 0");
                    WriteLine("LOG COM1 RTCAOREF ONTIME 20 0");
                    WriteLine("LOG COM1 RTCAREDSTATION HOLD 20");
                    WriteLine("LOG COM1 REFSTATION HOLD 1");
                    break;
                default:
                    break;
            }

            // A true IsUsingGlonassRef sends START OFF; false sends START ON.
            if (baseProperty.IsUsingGlonassRef)
            {
                WriteLine("SETGLONASSEPHEMERIDES START OFF");
            }
            else
            {
                WriteLine("SETGLONASSEPHEMERIDES START ON");
            }
            WriteLine("UNLOCKOUTPUTS");
            // true is returned whenever the height check passed, because no command reply is
            // examined.
            return true;
        }

        /// <summary>
        /// 设置流动站工作模式
        /// </summary>
        /// <param name="roverProperty">流动站配置属性</param>
        /// <returns>成功或失败</returns>
        public override bool SetRover(RoverProperty roverProperty)
        {
            WriteLine("");
            string refType = string.Empty;
            // Commands go out in this order: user undulation, clear the fixed position, COM2 to no
            // mode, rover source COM1, COM2 baud rate, COM1 input format, optional GGA output,
            // elevation masks, position mark, GLONASS line, unlock outputs.
            WriteLine("UNDULATION USER");
            switch (roverProperty.RefType_Out)
            {
                case RefType.CMR:
                    refType = "CMR";
                    break;
                case RefType.NovAtel:
                    refType = "NovAtelX";
                    break;
                case RefType.RTCA:
                    refType = "RTCAO";
                    break;
                case RefType.RTCM23:
                    refType = "RTCM";
                    break;
                case RefType.RTCM30:
                    refType = "RTCM3";
                    break;
            }
            WriteLine("FIX NONE");
            WriteLine("INTERFACEMODE COM2 NONE NONE");
            WriteLine("SETROVERSOURCE COM1");
            WriteLine(string.Format("COM2 {0}", roverProperty.RefCommBaudRate));
            WriteLine(string.Format("INTERFACEMODE COM1 {0} NONE ON", refType));
            if (roverProperty.GgaNeed)
            {
                // The interval is followed by a literal .0, so a GgaInterval of 5 gives ONTIME
                // 5.0.
                WriteLine(string.Format("LOG COM2 GPGGA ONTIME {0}.0", roverProperty.GgaInterval));
            }
            SetEcutoff(roverProperty.ecutoff);
            WriteLine("PSRPOS MARK1 NEW");
            // When IsUsingGlonass is true a GLONASS ephemeris delay line is sent; otherwise the
            // start-on line is sent.
            if (roverProperty.IsUsingGlonass)
            {
                WriteLine("GLONASSEPHEMERIDEDELAY OFF 10");
            }
            else
            {
                WriteLine("SETGLONASSEPHEMERIDES START ON");
            }
            WriteLine("UNLOCKOUTPUTS");

            return true;
        }

        /// <summary>
        /// 设置流动站工作模式
        /// </summary>
        /// <param name="roverProperty">流动站配置属性</param>
        /// <param name="firmwareVersion">固件版本号</param>
        /// <returns>成功或失败</returns>
        public bool SetRover(RoverProperty roverProperty, double firmwareVersion)
        {
            WriteLine("");
            // Here the GLONASS line comes first. Without GLONASS, the calling thread blocks for 6
            // seconds after it. Then firmware 3.80 or later gets a delay command, and older
            // firmware gets a run of identical GGA log lines.
            if (roverProperty.IsUsingGlonass)
            {
                WriteLine("SETGLONASSEPHEMERIDES START OFF GLONASS");
            }
            else
            {
                WriteLine("SETGLONASSEPHEMERIDES START OFF");
                System.Threading.Thread.Sleep(6000);

                if (firmwareVersion >= 3.80)
                {
                    WriteLine("GLONASSEPHEMERIDEDELAY OFF 480");
                }
                else
                {
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                    WriteLine("LOG COM2 GPGGA ONTIME 2.0");
                }
            }

            // From here the commands match the single-argument SetRover, in a slightly different
            // order at the start and without the GLONASS line at the end.
            string refType = string.Empty;
            WriteLine("INTERFACEMODE COM2 NONE NONE");
            switch (roverProperty.RefType_Out)
            {
                case RefType.CMR:
                    refType = "CMR";
                    break;
                case RefType.NovAtel:
                    refType = "NovAtelX";
                    break;
                case RefType.RTCA:
                    refType = "RTCAO";
                    break;
                case RefType.RTCM23:
                    refType = "RTCM";
                    break;
                case RefType.RTCM30:
                    refType = "RTCM3";
                    break;
            }
            WriteLine("FIX NONE");
            WriteLine("UNDULATION USER");
            WriteLine("SETROVERSOURCE COM1");
            WriteLine(string.Format("COM2 {0}", roverProperty.RefCommBaudRate));
            WriteLine(string.Format("INTERFACEMODE COM1 {0} NONE ON", refType));
            if (roverProperty.GgaNeed)
            {
                WriteLine(string.Format("LOG COM2 GPGGA ONTIME {0}.0", roverProperty.GgaInterval));
            }
            SetEcutoff(roverProperty.ecutoff);
            WriteLine("PSRPOS MARK1 NEW");
            WriteLine("UNLOCKOUTPUTS");
            return true;
        }

        /// <summary>
        /// 软复位
        /// </summary>
        public override void Reset()
        {
            WriteLine("");
            WriteLine("FRESET DATABASE");
            // Reset returns right after the reset command. A background thread sends the COM2 line
            // later, and because it is a background thread it does not keep the process alive.
            System.Threading.Thread thread = new System.Threading.Thread(SetComm);
            thread.IsBackground = true;
            thread.Start();
        }

        private void SetComm()
        {
            // Runs on the thread started by Reset and waits 3.5 seconds before it writes.
            System.Threading.Thread.Sleep(3500);
            WriteLine("INTERFACEMODE COM2 RTCA RTCA");
        }

        /// <summary>
        /// RTK软复位
        /// </summary>
        public override void ResetRTK()
        {
            WriteLine("");
            // Unlike Reset, no follow-up COM2 line is scheduled.
            WriteLine("FRESET RTK");// NOVATEL
        }

        /// <summary>
        /// 设置远程基准站
        /// </summary>
        /// <param name="baseProperty">基准站配置属性</param>
        public void SetRemoteBase(BaseProperty baseProperty)
        {
            // The sequence has the same shape as SetBase, but without the height check, the
            // firmware pause and the GLONASS line, and it ends with IGNOREOUTPUTS LEFT.
            WriteLine("");
            WriteLine("FIX NONE");
            WriteLine("UNLOCKOUTPUTS");
            WriteLine("INTERFACEMODE COM2 NONE NONE");

            // refTypes is indexed by the integer value of RefType_Out, so only values 0 to 4 can
            // be used. A larger value throws IndexOutOfRangeException after the three opening
            // lines have been sent.
            string[] refTypes = new string[] { "RTCAOBS", "NovAtelX", "RTCAOBS", "RTCM", "RTCM3" };

            WriteLine(string.Format("SENDNTRIPDATA ON 9631 203.0.113.10 RTCM3 03 {0} PASSWORD", refTypes[(int)baseProperty.RefType_Out]));
            // These lines mirror SetEcutoff, but without its leading blank line, and the
            // elevation-difference line takes rtksventries.
            WriteLine(string.Format("ELEVATIONSECUTOFF {0}.000000", baseProperty.ecutoff));
            WriteLine(string.Format("PSRELEVATIONSECUTOFF {0}.000000", baseProperty.ecutoff));
            WriteLine(string.Format("SETMASKS {0}.000000", baseProperty.ecutoff));
            WriteLine(string.Format("ADJUSTELEVDIFF {0}.000000", baseProperty.rtksventries));
            WriteLine("FIX POSITION 31.12.333577155278 121.046560789225 15.735");
            // Unlike SetBase, the height is sent without subtracting UndulationHeight.
            WriteLine(string.Format("FIX POSITION {0} {1} {2}", baseProperty.BLH84.B * 180.0 / Math.PI,
                baseProperty.BLH84.L * 180.0 / Math.PI, baseProperty.BLH84.H));
            // The RTK logs are a subset of SetBase's, written in lower case; RT20 sends the same
            // lines as SetBase, and an unlisted BaseType sends none.
            switch (baseProperty.BaseType)
            {
                case BaseType.RTK:
                    switch (baseProperty.RefType_Out)
                    {
                        case RefType.CMR:
                            WriteLine("log com1 CMRDATA ontime 1.000000");
                            WriteLine("log com1 BASESTATION holdMASK ONTIME 5 0 0 1");
                            break;
                        case RefType.RTCM23:
                            WriteLine("log com1 RTCM16 ONTIME 5 0");
                            WriteLine("log com1 RTCM16T ONTIME 1 0");
                            WriteLine("log com1 RTCM22V ONTIME 20 0");
                            break;
                        case RefType.RTCM30:
                            WriteLine("log com1 RTCM1033 ONTIME 10 180");
                            WriteLine("log com1 RTCM1004 ONTIME 1 0");
                            WriteLine("log com1 RTCM1006 ONTIME 20 180");
                            WriteLine("log com1 RTCM1008 ONTIME 10 180");
                            WriteLine("log com1 RTCM1012 ONTIME 1 0");
                            break;
                        default:
                            WriteLine("log com1 RTCAOBS ONTIME 5 0");
                            WriteLine("log com1 RTCAOREF ONTIME 20 0");
                            break;
                    }
                    break;
                case BaseType.RTD:
                    WriteLine("RTK D");
                    break;
                case BaseType.RT20:
                    WriteLine("LOG COM1 BASESTATION holdMASK ONTIME 5 0 0 1");
                    WriteLine("LOG COM1 RTCAOBS ONTIME 5 0");
                    WriteLine("LOG COM1 RTCAOREF ONTIME 20 0");
                    WriteLine("LOG COM1 RTCAREDSTATION HOLD 20");
                    WriteLine("LOG COM1 REFSTATION HOLD 1");
                    break;
            }
            WriteLine("IGNOREOUTPUTS LEFT");
        }

        /// <summary>
        /// 解决定位
        /// </summary>
        public override void FixNone()
        {
            WriteLine("FIX NONE");
        }

        public override void Initialize()
        {
            // The database reset and the SBAS line go out before the base initialisation runs.
            WriteLine("FRESET DATABASE");
            WriteLine("SBASCONTROL DISABLE ANY");
            base.Initialize();
        }

        /// <summary>
        /// 获取指令集
        /// </summary>
        public override string GetTestCode()
        {
            // This only returns the command text; nothing is sent.
            return "log bestya ontime 0.05";
        }

        /// <summary>
        /// 设置卫星截止角
        /// </summary>
        /// <param name="ecutoff">截止角</param>
        public override void SetEcutoff(int ecutoff)
        {
            WriteLine("");
            // The integer is followed by literal zeros, so 10 gives ELEVATIONSECUTOFF 10.000000,
            // and the same angle is sent to all three masks.
            WriteLine(string.Format("ELEVATIONSECUTOFF {0}.000000", ecutoff));
            WriteLine(string.Format("PSRELEVATIONSECUTOFF {0}.000000", ecutoff));
            WriteLine(string.Format("SETMASKS {0}.000000", ecutoff));
        }

        /// <summary>
        /// 获取板卡信息
        /// </summary>
        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            // && stops at the first failure: if GetElevMask returns -1, neither LogRefType nor
            // LogVersion is sent. GpsInfo is filled from OemInfo either way, so after a failure it
            // may hold values from an earlier query.
            bool result = GetElevMask() != -1 && LogRefType() && LogVersion();
            GpsInfo.Ecutoff = (int)InnerMsg.OemInfo.Data.Ecutoff;
            GpsInfo.DiffBaudrate = InnerMsg.OemInfo.Data.DiffBaudRate;
            GpsInfo.InType = InnerMsg.OemInfo.Data.InType;
            GpsInfo.OutType = InnerMsg.OemInfo.Data.OutType;
            GpsInfo.Firmware = InnerMsg.OemInfo.Data.FirmWareVersion;
            GpsInfo.Glonass = InnerMsg.OemInfo.Data.SupportGlonass;
            // Sbas is reported as true whatever the board replied.
            GpsInfo.Sbas = true;
            // Msg receives the result of Clone, not the caller's object.
            Msg.GpsInformation.Data = (GpsInformation)GpsInfo.Clone();
            Msg.GpsInformation.GetNew = true;
            return result;
        }

        /// <summary>
        /// 无指令获取板卡信息
        /// </summary>
        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            // Fills Msg.GpsInformation from saved settings without contacting the receiver. The
            // single GpsDataType feeds both InType and OutType, GetNew is not set, and the result
            // is true.
            Msg.GpsInformation.Data.Ecutoff = GpsInfo.EcutOff;
            Msg.GpsInformation.Data.InType = GpsInfo.GpsDataType;
            Msg.GpsInformation.Data.OutType = GpsInfo.GpsDataType;
            Msg.GpsInformation.Data.Firmware = firmware;
            Msg.GpsInformation.Data.Glonass = GpsInfo.IsUseGLONASS;
            Msg.GpsInformation.Data.Sbas = true;

            return true;
        }

        /// <summary>
        /// 关闭Log
        /// </summary>
        public override void LogClear()
        {
            // A blank line precedes UNLOG, as in the other command methods.
            WriteLine("");
            //:取消Log输出
            WriteLine("UNLOG");
        }

        /// <summary>
        /// 输出定位信息
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        public override void LogPos(LogType logType, float intervalSecond)
        {
            WriteLine("");
            // once, onchanged and interval map to BESTPOSB trigger words, and cancel unlogs it.
            // UNLOCKOUTPUTS follows every case, and an unlisted LogType sends only the blank line
            // and that line.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG BESTPOSB ONCE");
                    break;
                case LogType.onchanged:
                    WriteLine("LOG BESTPOSB ONCHANGED");
                    break;
                case LogType.interval:
                    // The interval is written with a point and two decimals, so 2 gives "ONTIME 2.00"
                    // and 0.2 "ONTIME 0.20".
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG BESTPOSB ONTIME {0:F2}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG BESTPOSB");
                    break;
            }
            WriteLine("UNLOCKOUTPUTS");
        }

        /// <summary>
        /// 输出星历信息
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
            WriteLine("");
            // The two logs are driven together.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG RANGEB ONCE");
                    WriteLine("LOG RTKPOSRB ONCE");
                    break;
                case LogType.onchanged:
                    WriteLine("LOG RANGEB ONCHANGED");
                    WriteLine("LOG RTKPOSRB ONCHANGED");
                    break;
                case LogType.interval:
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG RANGEB ONTIME {0:F2}", intervalSecond));
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG RTKPOSRB ONTIME {0:F2}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG RANGEB");
                    WriteLine("UNLOG RTKPOSRB");
                    break;
            }
            // The GLMLAB line is sent after every case, including cancel.
            WriteLine("LOG GLMLAB ONCHANGED");
        }

        /// <summary>
        /// 输出精度因子
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        public override void LogPdop(LogType logType, float intervalSecond)
        {
            WriteLine("");
            // Sends the same BESTPOSB commands as LogPos.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG BESTPOSB ONCE");
                    break;
                case LogType.onchanged:
                    WriteLine("LOG BESTPOSB ONCHANGED");
                    break;
                case LogType.interval:
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG BESTPOSB ONTIME {0:F2}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG BESTPOSB");
                    break;
            }
            WriteLine("UNLOCKOUTPUTS");
        }

        /// <summary>
        /// 输出差分基站信息
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        /// <param name="hold">输出信号遮蔽的钥匙</param>
        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
            WriteLine("");
            // For onchanged, hold picks ONCHANGED over ONCONSTMATCH. For interval, both branches
            // write the same line.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG REFSTATIONB ONCE");
                    break;
                case LogType.onchanged:
                    if (hold)
                    {
                        WriteLine("LOG REFSTATIONB ONCHANGED");
                    }
                    else
                    {
                        WriteLine("LOG REFSTATIONB ONCONSTMATCH");
                    }
                    break;
                case LogType.interval:
                    if (hold)
                    {
                        WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG REFSTATIONB ONTIME {0:F2}", intervalSecond));
                    }
                    else
                    {
                        WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG REFSTATIONB ONTIME {0:F2}", intervalSecond));
                    }
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG REFSTATIONB");
                    break;
            }
            // The heading log line is sent after every case, including cancel.
            WriteLine("LOG HEADING2B ONCHANGED");
        }

        /// <summary>
        /// 输出日期和时间信息
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        public override void LogDateTime(LogType logType, float intervalSecond)
        {
            WriteLine("");
            // Same pattern as LogPos, but for the time log.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG BESTTIMEB ONCE");
                    break;
                case LogType.onchanged:
                    WriteLine("LOG BESTTIMEB ONCHANGED");
                    break;
                case LogType.interval:
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG BESTTIMEB ONTIME {0:F2}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG BESTTIMEB");
                    break;
            }
            WriteLine("UNLOCKOUTPUTS");
        }
        /// <summary>
        /// 跟踪卫星状态设置打开或关闭
        /// </summary>
        /// <param name="logType">输出类型</param>
        /// <param name="intervalSecond">相邻输出间隔，仅当<paramref name="logType"/>为<code>Interval</code>时有效。</param>
        public void LogTrackStatus(LogType logType, float intervalSecond)
        {
            WriteLine("");
            // Same pattern as LogPos, but for the range log alone.
            switch (logType)
            {
                case LogType.once:
                    WriteLine("LOG RANGEB ONCE");
                    break;
                case LogType.onchanged:
                    WriteLine("LOG RANGEB ONCHANGED");
                    break;
                case LogType.interval:
                    WriteLine(String.Format(CultureInfo.InvariantCulture, "LOG RANGEB ONTIME {0:F2}", intervalSecond));
                    break;
                case LogType.cancel:
                    WriteLine("UNLOG RANGEB");
                    break;
            }
            WriteLine("UNLOCKOUTPUTS");
        }

        /// <summary>
        /// 获取板卡内部信息
        /// </summary>
        public bool LogVersion()
        {
            WriteLine("");
            // SendCommand sends the command and matches the reply against the pattern. The named
            // groups after the header's semicolon supply model, serial, hardware and firmware
            // versions, boot version and compile date and time.
            Match match = SendCommand("LOG VERSIONB ONCE", "#VERSIONB,.+;.+,\\d,\\d{2},\\d+,(?<RecModel>.+),(?<RecCode>.+),(?<RecVersion>.+),(?<FirwareCode>.+),(?<FirewareVersion>.+),(?<BootCode>.+),(?<BootVersion>.+),(?<CompilDate>.+),(?<CompilTime>.+).*", RegexOptions.Compiled, 2, 1000);
            // When nothing matches, OemInfo keeps its earlier values, and the false result tells
            // the caller.
            if (match.Success)
            {
                InnerMsg.OemInfo.Data.Model = match.Groups["RecModel"].Value;
                InnerMsg.OemInfo.Data.SN = match.Groups["RecCode"].Value;
                InnerMsg.OemInfo.Data.HardWareVersion = match.Groups["RecVersion"].Value;
                InnerMsg.OemInfo.Data.FirmWareVersion = match.Groups["FirewareVersion"].Value;
                InnerMsg.OemInfo.Data.BootCodeVersion = match.Groups["BootVersion"].Value;
                InnerMsg.OemInfo.Data.FirmWareCompileDate = match.Groups["CompilDate"].Value;
                InnerMsg.OemInfo.Data.FirmWareCompileTime = match.Groups["CompilTime"].Value;

            }
            return match.Success;
        }

        public override int GetElevMask()
        {
            int lastResult = -1;
            WriteLine("");
            // The number after ELEVATIONSECUTOFF in the reply is captured, so a form such as 10 or
            // 10.5 matches.
            Match match = SendCommand("pgen cub fix;%PGEN,454,000,1,0,11.100000,11.100000,11.100000,0", "ELEVATIONSECUTOFF\\s(?<Min>\\d+\\.?\\d*)", RegexOptions.None, 1, 2000);
            if (match.Success)
            {
                try
                {
                    // A parsed value is cast to int and stored. A parse exception stores 0 in
                    // Ecutoff, and the method still returns -1.
                    lastResult = (int)this.MyParse(match.Groups[1].Value);
                    InnerMsg.OemInfo.Data.Ecutoff = lastResult;
                }
                catch
                {
                    InnerMsg.OemInfo.Data.Ecutoff = 0;
                }
            }
            // -1 means either no match or an unparsable number; GetBoardInformation treats it as
            // failure.
            return lastResult;
        }

        public bool LogRefType()
        {
            WriteLine("");
            // The pattern needs the COM1 line with input and output format names, followed by the
            // COM2 line, whose first field is taken as the baud rate.
            Match match = SendCommand("log INTERFACEMODE ONCE", "COM1 (?<InType>\\S+) (?<OutType>\\S+) .+;\\s" + "COM2 (?<Bard>\\d+) .+;", RegexOptions.None, 2, 1000);
            if (match.Success)
            {
                try
                {
                    // Format names are looked up by position in OemVersion.RefTypeStrings; an
                    // unknown name gives index -1, which is cast to RefType without error. Only a
                    // failing parse, such as a baud rate too large for ulong, returns false.
                    InnerMsg.OemInfo.Data.InType = (RefType)Array.IndexOf(OemVersion.RefTypeStrings, match.Groups["InType"].Value);
                    InnerMsg.OemInfo.Data.OutType = (RefType)Array.IndexOf(OemVersion.RefTypeStrings, match.Groups["OutType"].Value);
                    InnerMsg.OemInfo.Data.DiffBaudRate = ulong.Parse(match.Groups["Bard"].Value);
                }
                catch
                {
                    return false;
                }
            }
            return match.Success;
        }

        /// <summary>
        /// 输出RTK数据流指令
        /// </summary>
        /// <param name="rs">请求的数据</param>
        public override void MixLog(RequestLog[] rs)
        {
            // Finds one Location and one Time request and stops as soon as both are seen. With
            // Time at 0 and 1 and Location at 3, the recorded Time index is 1.
            int timeIndex = -1, posIndex = -1;
            for (int i = 0; i < rs.Length; i++)
            {
                if (rs[i].RT == LogData.Location)
                {
                    posIndex = i;
                }
                else if (rs[i].RT == LogData.Time)
                {
                    timeIndex  = i;
                }
                if (timeIndex > -1 && posIndex > -1)
                {
                    break;
                }
            }
            // When both were found, only the recorded Time request is left out, and the rest go to
            // the base class in their original order. Otherwise rs passes through unchanged.
            if(timeIndex > -1 && posIndex > -1)
            {
                List<RequestLog> subrs = new List<RequestLog>();
                for (int i = 0; i < rs.Length; i++)
                {
                    if (i != timeIndex)
                    {
                        subrs.Add(rs[i]);
                    }
                }
                base.MixLog(subrs.ToArray());
            }
            else
            {
                base.MixLog(rs);
            }
        }

        /// <summary>
        /// 输出RTK数据流指令
        /// </summary>
        /// <param name="comPort">串口号</param>
        /// <param name="intervalSec">输出间隔</param>
        /// <param name="requestData">请求的数据类型</param>
        public override void LogMixData(int comPort, double intervalSec, List<LogDataType> requestData)
        {
            // Each requested type writes one LOG line for comPort at intervalSec with two
            // decimals, formatted with the current culture. Clear unlogs everything on that port,
            // and unlisted types write nothing. For example, port 2, 1 second and GGA give LOG
            // COM2 GPGGA ONTIME 1.00 under a culture that uses a decimal point.
            foreach (LogDataType type in requestData)
            {
                switch (type)
                {
                    case LogDataType.Clear:
                        WriteLine(string.Format("UNLOGALL COM{0}", comPort));
                        break;
                    case LogDataType.GGA:
                        WriteLine(String.Format("LOG COM{0} GPGGA ONTIME {1:F2}", comPort, intervalSec));
                        break;
                    case LogDataType.GST:
                        WriteLine(String.Format("LOG COM{0} GPGST ONTIME {1:F2}", comPort, intervalSec));
                        break;
                    case LogDataType.GSV:
                        WriteLine(String.Format("LOG COM{0} GPGSV ONTIME {1:F2}", comPort, intervalSec));
                        break;
                    case LogDataType.RMC:
                        WriteLine(String.Format("LOG COM{0} GPRMC ONTIME {1:F2}", comPort, intervalSec));
                        break;
                    case LogDataType.VTG:
                        WriteLine(String.Format("LOG COM{0} GPVTG ONTIME {1:F2}", comPort, intervalSec));
                        break;
                    case LogDataType.ZDA:
                        WriteLine(String.Format("LOG COM{0} GPZDA ONTIME {1:F2}", comPort, intervalSec));
                        break;
                }

            }
        }
        
        /// <summary>
        /// 测试GPS板卡
        /// </summary>
        public override bool TestConnect()
        {
            // timeout is passed by ref, so SendCommand can change it.
            int timeout = 2000;
            byte[] sendCmdData = new byte[10] 
            {   0x6C,    
                0x6F,
                0x67,       // g
                0x20,      // 空
                0x66,     // f
                 0x69,    // i
                 0x78,   // x
                 0x62, // b
                0x0D, 
                0x0A
            };
            // The reply must begin with the same three sync bytes that SearchOne looks for.
            byte[] readCmdHeader = new byte[3] { 0xaa, 0x44, 0x12 };
            // A blank line is written through Comm directly before the raw command bytes.
            Comm.WriteLine("");
            return SendCommand(sendCmdData, readCmdHeader, 2, 2000, ref timeout);
        }

        //CRC32
        private static readonly uint CRC32_POLYNOMIAL = 0xEDB88320;
        /// <summary>
        /// For one byte value, eight shift-and-xor rounds with the reflected polynomial give its
        /// CRC-32 table term; for example, 0 gives 0 and 1 gives 0x77073096.
        /// </summary>
        static private uint CRC32Value(uint i)
        {
            uint ulCRC = i;
            for (uint j = 8; j > 0; j--)
            {
                if ((ulCRC & 1) != 0)
                    ulCRC = (ulCRC >> 1) ^ CRC32_POLYNOMIAL;
                else
                    ulCRC >>= 1;
            }
            return ulCRC;
        }
        /// <summary>
        /// 计算校验码
        /// </summary>
        /// <param name="buf">数据</param>
        /// <param name="len">参与计算的长度</param>
        /// <returns>校验码</returns>
        public static uint CalculateBlockCRC32(byte[] buf, uint len)
        {
            uint ulTemp1;
            uint ulTemp2;
            // The CRC starts at 0 and has no final inversion, so len 0 returns 0. Only the first
            // len bytes are used, and len must not exceed buf.Length. SearchOne passes the
            // header-plus-payload length and compares the result with the value stored after it.
            uint ulCRC = 0;

            for (int i = 0; i < len; i++)
            {
                // The mask keeps the upper 24 bits of the shifted CRC, while the low byte xor the
                // input byte selects the table term.
                ulTemp1 = (ulCRC >> 8) & 0x00FFFFFF;
                ulTemp2 = CRC32Value(((uint)ulCRC ^ (uint)buf[i]) & 0xff);
                ulCRC = ulTemp1 ^ ulTemp2;
            }

            return ulCRC;
        }

        /// <summary>
        /// 获取矫正值
        /// </summary>
        public static uint ByteSwap(uint n)
        {
            // Reverses the byte order; for example, 0x11223344 becomes 0x44332211. The additions
            // act as OR because the four parts share no bits.
            return ((n & 0x000000FF) << 24) +
                ((n & 0x0000FF00) << 8) +
                ((n & 0x00FF0000) >> 8) +
                ((n & 0xFF000000) >> 24);
        }

        /// <summary>
        /// 获取PRN卫星号
        /// </summary>
        /// <param name="prn">卫星号</param>
        protected int GetStandardPrn(int prn)
        {
            // GLONASS
            if (prn >= 38 && prn <= 61)
            {
                // GLONASS 38 to 61 maps to 65 to 88.
                return prn + 27;
            }
            // SBAS
            else if (prn > 120 && prn <= 138)
            {
                // SBAS 121 to 138 maps to 34 to 51. PRN 120 and every other value come back
                // unchanged.
                return prn -= 87;
            }
            return prn;
        }
    }
}
