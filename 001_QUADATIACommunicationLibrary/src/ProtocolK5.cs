/*
 * Cuts checksum-verified HDT and ROT sentences out of the shared receive buffer before the
 * inherited ProtocolCSI parser sees it. The cut sentences are kept in private byte fields until
 * Analyze converts them into the K5Data heading and rate-of-turn values, clears the fields and
 * then runs the base analysis. Analyze reports new values only after SearchOne has stored a
 * sentence, so a caller runs SearchOne on incoming bytes before Analyze. K5Data carries the two
 * extra values beside the inherited GPS data. The connection, configuration and logging overrides
 * send nothing to the receiver; the ones that return bool return true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary.Time;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Adds HDT heading and ROT rate of turn to what ProtocolCSI handles. SearchOne stores each
    /// sentence as raw bytes and Analyze parses them.
    /// </summary>
    public class ProtocolK5 : ProtocolCSI
    {
        /// <summary>
        /// Holds the latest verified HDT sentence, from '$' up to but not including the CR. Null
        /// means nothing is waiting to be parsed. A newer sentence found before Analyze runs
        /// replaces the older one.
        /// </summary>
        private byte[] nmeaHDT = null;
        private byte[] nmeaROT = null;
        /// <summary>
        /// Both constructors hand a new K5Data to the base, which keeps it as _msg and fills it
        /// during parsing.
        /// </summary>
        public ProtocolK5(ICommunication comm)
            : base(new K5Data(), comm)
        {
        }
        public ProtocolK5(System.IO.Ports.SerialPort comm)
            : base(new K5Data(), comm)
        {
        }
        public K5Data Msg
        {
            // The cast yields the K5Data given at construction for as long as _msg is not
            // replaced.
            get { return this._msg as K5Data; }
        }
        /// <summary>
        /// Takes out only $..HDT and $..ROT sentences whose checksum matches. It then hands the
        /// buffer to base.SearchOne for everything else.
        /// </summary>
        public override void SearchOne(List<byte> buf)
        {
            // nmeaState 0 matches the header, 1 waits for '*' inside the sentence, and 2 waits for
            // the CR after the checksum. confirmState counts how far "$xxHDT" or "$xxROT" has
            // matched, and startPos remembers where the '$' sits.
            byte[] data = null;
            byte checkSum = 0x00;
            int nmeaState = 0;
            int confirmState = 0;
            int startPos = 0;
            for (int i = 0; i < buf.Count; i++)
            {
                switch (nmeaState)
                {
                    case 0:
                        switch (confirmState)
                        {
                            case 0:
                                if (buf[i] == '$')
                                {
                                    confirmState = 1;
                                    startPos = i;
                                    // Skips the two talker characters after '$'. The loop
                                    // increment then lands on the fourth byte, which must be 'H'
                                    // or 'R'.
                                    i += 2;
                                }
                                break;
                            case 1:
                                // After 'H' the next byte must be 'D', and after 'R' it must be
                                // 'O'. Both paths then meet in state 4, which needs 'T'.
                                switch (buf[i])
                                {
                                    case (byte)'H':
                                        confirmState = 2;
                                        break;
                                    case (byte)'R':
                                        confirmState = 3;
                                        break;
                                    default:
                                        confirmState = 0;
                                        break;
                                }
                                break;
                            case 2:
                                if (buf[i] == (byte)'D')
                                {
                                    confirmState = 4;
                                }
                                else
                                {
                                    confirmState = 0;
                                }
                                break;
                            case 3:
                                if (buf[i] == (byte)'O')
                                {
                                    confirmState = 4;
                                }
                                else
                                {
                                    confirmState = 0;
                                }
                                break;
                            case 4:
                                // Any byte other than the final 'T' drops back to searching for
                                // '$'.
                                confirmState = 0;
                                if (buf[i] == (byte)'T')
                                {
                                    nmeaState = 1;
                                }
                                break;
                        }
                        break;
                    // Commas and field bytes pass through here unchanged. Only '$' and '*' change
                    // the state.
                    case 1:
                        // A new '$' seen before '*' abandons the current sentence.
                        if (buf[i] == '$')
                        {
                            nmeaState = 0;
                        }
                        else if (buf[i] == '*')
                        {
                            nmeaState = 2;
                        }
                        break;
                    case 2:
                        {
                            byte readChar = buf[i];
                            // Bytes between '*' and the CR are skipped. They are only read back
                            // through i - 2 and i - 1 once the CR arrives.
                            switch (readChar)
                            {
                                case 0x0D:  //<CR>
                                    nmeaState = 0;
                                    // The two bytes before CR must be the hex checksum, with '*'
                                    // just before them. For example "$GPHDT,123.4,T*hh" ends with
                                    // '*', 'h', 'h', CR.
                                    if (Protocol<GpsData>.IsHexChar(buf[i - 2]) && Protocol<GpsData>.IsHexChar(buf[i - 1]))
                                    {
                                        string cs = new string(new char[] { (char)buf[i - 2], (char)buf[i - 1] });
                                        // Parses the two characters as base-16, so "4D" gives 77.
                                        // The sentence is kept only if this equals the XOR
                                        // computed below.
                                        checkSum = System.Convert.ToByte(cs, 16);
                                        byte checkSum2 = 0;
                                        // The XOR covers every byte between '$' and '*', with both
                                        // excluded.
                                        for (int j = startPos + 1; j < i - 3; j++)
                                        {
                                            checkSum2 ^= buf[j];
                                        }
                                        if (checkSum == checkSum2)
                                        {
                                            // The copy runs from '$' up to, but not including, the
                                            // CR.
                                            data = new byte[i - startPos];
                                            // The copy is taken before RemoveRange, because the
                                            // removal shifts later bytes down to startPos.
                                            buf.CopyTo(startPos, data, 0, i - startPos);
                                            // Removes the sentence from '$' up to the CR. The CR
                                            // itself stays at startPos.
                                            buf.RemoveRange(startPos, i - startPos);
                                            confirmState = 0;
                                            // After the loop increment, scanning resumes at the
                                            // CR in the shortened buffer.
                                            i = startPos - 1;
                                            // data[3..5] is the sentence type, because data[0] is
                                            // '$' and data[1..2] is the talker.
                                            if (data[3] == 'H' && data[4] == 'D' && data[5] == 'T')
                                            {
                                                nmeaHDT = data;
                                            }
                                            else if (data[3] == 'R' && data[4] == 'O' && data[5] == 'T')
                                            {
                                                nmeaROT = data;
                                            }
                                            else if (data[3] == 'G' && data[4] == 'G' && data[5] == 'A')
                                            {
                                                this.nmeaGGA = data;
                                            }
                                            else if (data[3] == 'G' && data[4] == 'S' && data[5] == 'A')
                                            {
                                                this.nmeaGSA = data;
                                            }
                                            else if (data[3] == 'Z' && data[4] == 'D' && data[5] == 'A')
                                            {
                                                this.nmeaZDA = data;
                                            }
                                            else if (data[3] == 'G' && data[4] == 'S' && data[5] == 'V')
                                            {
                                                if (data[9] - (byte)0x30 == 1 || this.nmeaGsvList.Count > 10)
                                                {
                                                    this.nmeaGsvList.Clear();
                                                }
                                                this.nmeaGsvList.Add(data);
                                            }
                                        }
                                    }
                                    break;
                                case (byte)'$':
                                    nmeaState = 0;
                                    break;
                            }
                            break;
                        }
                }
            }
            // The base parser receives the buffer with the verified HDT and ROT sentences already
            // removed. A sentence that failed its checksum stays in the buffer.
            base.SearchOne(buf);
        }
        public override void Analyze()
        {
            // The stored sentence is cleared once parsed, so each one received sets GetNew only
            // once.
            if (this.nmeaHDT != null)
            {
                string nmea = System.Text.Encoding.ASCII.GetString(this.nmeaHDT, 0, this.nmeaHDT.Length);
                this.nmeaHDT = null;
                // Splitting "$GPHDT,123.4,T" gives field 1 as "123.4". The invariant culture keeps
                // '.' as the decimal separator on any system locale.
                string[] sHDT = nmea.Split(',');
                // Field 1 holds the value. An empty field gives 0 but still sets GetNew.
                this.Msg.AziDegree.Data = (sHDT[1] == string.Empty) ? 0f : double.Parse(sHDT[1], System.Globalization.CultureInfo.InvariantCulture);
                this.Msg.AziDegree.GetNew = true;
            }
            if (this.nmeaROT != null)
            {
                string nmea = System.Text.Encoding.ASCII.GetString(this.nmeaROT, 0, this.nmeaROT.Length);
                this.nmeaROT = null;
                string[] sROT = nmea.Split(',');
                // For example "$GPROT,-3.5,A" stores -3.5. A non-empty field that is not a number
                // makes double.Parse throw before GetNew is set.
                this.Msg.Rot.Data = (sROT[1] == string.Empty) ? 0f : double.Parse(sROT[1], System.Globalization.CultureInfo.InvariantCulture);
                this.Msg.Rot.GetNew = true;
            }
            // The base analysis runs after the two extra values are set, so it sees the same
            // K5Data instance.
            base.Analyze();
        }
        public override bool TestConnect()
        {
            // Returns true without any exchange with the receiver.
            return true;
        }

        public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
        {
            // Nothing is sent, and LastErrorString is left as the caller passed it.
            return true;
        }
        public override bool SetRover(RoverProperty roverProperty)
        {
            return true;
        }
        public override void Reset()
        {
            // Only the inherited reset runs; no extra state of this class is cleared here.
            base.Reset();
        }

        /// <summary>
        /// ResetRTK, SetEcutoff and SetRefType do nothing for this protocol.
        /// </summary>
        public override void ResetRTK()
        {
        }
        public override void SetEcutoff(int ecutoff)
        {
        }

        public override void SetRefType(RefType newType)
        {
        }

        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            // GpsInfo is returned unchanged, even though the call reports success.
            return true;
        }

        public override void LogClear()
        {
        }

        /// <summary>
        /// None of the log requests reach the receiver, whatever logType and interval are passed.
        /// </summary>
        public override void LogPos(LogType logType, float intervalSecond)
        {
        }
        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
        }
        public override void LogPdop(LogType logType, float intervalSecond)
        {
        }
        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
        }
        public override void LogDateTime(LogType logType, float intervalSecond)
        {
        }
    }
    /// <summary>
    /// Extends GpsData with heading and rate of turn. Each value is a RealTimeData that carries the
    /// number together with a GetNew flag and a timeout.
    /// </summary>
    public class K5Data : GpsData
    {
        /// <summary>
        /// Created once per instance. The properties always return these same objects, so a
        /// reference held by a caller sees every later update.
        /// </summary>
        private RealTimeData<double> _aziDegree = new RealTimeData<double>();
        private RealTimeData<double> _rot = new RealTimeData<double>();
        public K5Data()
        {
            // Heading and rate of turn share a timeout of 10, in RealTimeData's units.
            this._aziDegree.TimeOut = 10;
            this._rot.TimeOut = 10;
        }

        public RealTimeData<double> AziDegree
        {
            get { return this._aziDegree; }
        }

        public RealTimeData<double> Rot
        {
            get { return this._rot; }
        }
        /// <summary>
        /// Only the three new-data flags are cleared here; base.Reset is not called.
        /// </summary>
        public override void Reset()
        {
            // Position is an inherited value, and its flag is cleared here alongside the two new
            // ones.
            this.AziDegree.GetNew = false;
            this.Position.GetNew = false;
            this.Rot.GetNew = false;
        }
    }
}
