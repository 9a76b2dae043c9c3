// The stand-in receiver's NovAtel OEM board: the text commands ProtocolNovatel sends (LOG, UNLOG, UNLOGALL,
// FIX, INTERFACEMODE, ELEVATIONSECUTOFF, COMn, FRESET and the queries) and the binary logs
// BESTPOS (42), SATVIS (48), TRACKSTAT (83) and REFSTATION (175), each with a 28-byte header, the
// GPS week and milliseconds of its clock, and NovAtel's CRC-32.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Receiver
{
    public partial class Device
    {
        /// <summary>
        /// Each OEM command runs under the shared sync lock and changes only this object's fields,
        /// and no command gets an OK acknowledgement here, whereas a real NovAtel board answers
        /// each ASCII command it accepts with an OK or an error response.
        /// </summary>
        private const double A = 6378137.0, E2 = 6.69437999014e-3;

        private bool fixedPos;
        private double fixLat, fixLon, fixHgt;
        private readonly Dictionary<string, string[]> interfaceMode = new Dictionary<string, string[]>
        {
            { "COM1", new[] { "RTCM3", "NONE" } },
            { "COM2", new[] { "NONE", "NONE" } },
        };
        private int com2Baud = 9600;
        private double elevationMask = 10;
        private bool glonass = true;
        private DateTime solutionStart;
        private readonly Random random = new Random();

        /// <summary>Changes whenever the base position this receiver reports changes.</summary>
        public int RefVersion;

        private void ResetSolution()
        {
            solutionStart = DateTime.UtcNow;
            RefVersion++;
        }

        /// <summary>
        /// Carries out one OEM command line. Commands the board would take without a reply
        /// (UNLOCKOUTPUTS, SBASCONTROL, PSRPOS ...) change nothing here.
        /// </summary>
        public void Oem(string line, Session session)
        {
            string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = w[0].ToUpperInvariant();
            lock (sync)
            {
                if (ModuleLine(line, session))
                    return;
                if (line.IndexOf("%PGEN,454", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    session.SendLine(string.Format(Inv, "ELEVATIONSECUTOFF {0:F6}", elevationMask));
                    return;
                }
                switch (cmd)
                {
                    case "LOG":
                        Log(w, session);
                        break;
                    case "UNLOG":
                    case "UNLOGALL":
                        {
                            int i = 1;
                            string port = ThisPort;
                            if (w.Length > i && w[i].ToUpperInvariant().StartsWith("COM"))
                                port = w[i++].ToUpperInvariant();
                            session.RemoveLogs(port, w.Length > i ? LogName(w[i]) : null);
                        }
                        break;
                    case "FIX":
                        if (w.Length >= 5 && w[1].ToUpperInvariant() == "POSITION")
                        {
                            double lat, lon, hgt;
                            if (!TryD(w[2], out lat) || !TryD(w[3], out lon) || !TryD(w[4], out hgt))
                                break;
                            fixedPos = true;
                            fixLat = lat;
                            fixLon = lon;
                            fixHgt = hgt;
                            RefVersion++;
                        }
                        else if (w.Length >= 2 && w[1].ToUpperInvariant() == "NONE")
                        {
                            fixedPos = false;
                            RefVersion++;
                        }
                        break;
                    case "INTERFACEMODE":
                        if (w.Length >= 4 && interfaceMode.ContainsKey(w[1].ToUpperInvariant()))
                        {
                            interfaceMode[w[1].ToUpperInvariant()] = new[] { w[2].ToUpperInvariant(), w[3].ToUpperInvariant() };
                            ResetSolution();
                        }
                        break;
                    case "ELEVATIONSECUTOFF":
                        {
                            double mask;
                            if (w.Length >= 2 && TryD(w[1], out mask))
                                elevationMask = mask;
                        }
                        break;
                    case "COM2":
                        {
                            int baud;
                            if (w.Length >= 2 && int.TryParse(w[1], out baud))
                                com2Baud = baud;
                        }
                        break;
                    // Only the solution clock restarts here, and RefVersion moves on. The fixed
                    // position, interface modes, elevation mask and COM2 rate are all kept,
                    // whereas FRESET on a real board restores its factory settings and restarts
                    // the receiver.
                    case "FRESET":
                        ResetSolution();
                        break;
                }
            }
        }

        private static bool TryD(string s, out double v)
        {
            return double.TryParse(s, NumberStyles.Float, Inv, out v);
        }

        /// <summary>
        /// Binary log names lose their B; RANGE, which the parser does not decode, is answered with
        /// TRACKSTAT and SATVIS.
        /// </summary>
        private static string LogName(string name)
        {
            name = name.ToUpperInvariant();
            return name.EndsWith("B") ? name.Substring(0, name.Length - 1) : name;
        }

        private void Log(string[] w, Session session)
        {
            int i = 1;
            string port = ThisPort;
            if (w.Length > i && w[i].ToUpperInvariant().StartsWith("COM") && w[i].Length <= 5)
                port = w[i++].ToUpperInvariant();
            if (w.Length <= i)
                return;
            string raw = w[i].ToUpperInvariant();
            string trigger = w.Length > i + 1 ? w[i + 1].ToUpperInvariant() : "ONCE";
            double period = 0;
            if (w.Length > i + 2)
                TryD(w[i + 2], out period);

            switch (raw)
            {
                case "FIXB":
                    session.Send(Frame(44, FixPayload(), DateTime.UtcNow));
                    return;
                case "VERSIONB":
                case "VERSION":
                    session.SendLine(Version());
                    return;
                case "INTERFACEMODE":
                case "INTERFACEMODEA":
                    session.SendLine(string.Format(Inv, "#INTERFACEMODEA,{0};COM1 {1} {2} ON; COM2 {3} N 8 1 {4} {5} ON;",
                        HeaderText(), interfaceMode["COM1"][0], interfaceMode["COM1"][1], com2Baud, interfaceMode["COM2"][0], interfaceMode["COM2"][1]));
                    return;
            }
            string name = LogName(raw);
            if (name == "RANGE")
            {
                session.AddLog(port, "TRACKSTAT", trigger, period);
                session.AddLog(port, "SATVIS", trigger, period);
            }
            else
            {
                session.AddLog(port, name, trigger, period);
            }
        }

        private string HeaderText()
        {
            int week;
            uint ms;
            GpsTime(DateTime.UtcNow, out week, out ms);
            return string.Format(Inv, "{0},0,72.0,FINESTEERING,{1},{2:F3},00000000,0000,0", ThisPort, week, ms / 1000.0);
        }

        private string Version()
        {
            // Model, serial number, hardware version, firmware code and version, boot code and
            // version, compile date and time. A G in the model means GLONASS.
            return string.Format(Inv, "#VERSIONB,{0};1,GPSCARD,1,01,1,{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                HeaderText(), glonass ? "D2LGRTKG" : "D2LRTK", "SN" + Id, "OEMV-3-1.00", "3.900ACR", BoardFirmware, "3.000ACB", "3.000", "2010/Jan/05", "12:00:00");
        }

        /// <summary>
        /// Builds the named binary log for time t, or null for a log this board does not make.
        /// </summary>
        public byte[] Frame(string name, DateTime t)
        {
            lock (sync)
            {
                switch (name)
                {
                    case "BESTPOS": return Frame(42, BestposPayload(t), t);
                    case "SATVIS": return Frame(48, SatvisPayload(t), t);
                    case "TRACKSTAT": return Frame(83, TrackstatPayload(t), t);
                    case "REFSTATION": return Frame(175, RefstationPayload(), t);
                    default: return null;
                }
            }
        }

        #region Frames
        /// <summary>
        /// GPS time: no leap seconds are counted between UTC and GPS time here, as the controller
        /// applies none when it reads them back.
        /// </summary>
        private static void GpsTime(DateTime utc, out int week, out uint ms)
        {
            TimeSpan since = utc - new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);
            week = (int)(since.TotalDays / 7);
            ms = (uint)(since.TotalMilliseconds - week * 604800000.0);
        }

        private static byte[] Frame(ushort id, byte[] payload, DateTime t)
        {
            int week;
            uint ms;
            GpsTime(t, out week, out ms);
            byte[] f = new byte[28 + payload.Length + 4];
            f[0] = 0xAA; f[1] = 0x44; f[2] = 0x12; f[3] = 28;
            BitConverter.GetBytes(id).CopyTo(f, 4);
            f[7] = 0x20;
            BitConverter.GetBytes((ushort)payload.Length).CopyTo(f, 8);
            f[13] = 180;
            BitConverter.GetBytes((ushort)week).CopyTo(f, 14);
            BitConverter.GetBytes(ms).CopyTo(f, 16);
            payload.CopyTo(f, 28);
            BitConverter.GetBytes(Crc32(f, 28 + payload.Length)).CopyTo(f, 28 + payload.Length);
            return f;
        }

        /// <summary>NovAtel's CRC-32: reflected polynomial 0xEDB88320, starting at 0, no final XOR.</summary>
        private static uint Crc32(byte[] buf, int len)
        {
            uint crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return crc;
        }

        private byte[] FixPayload()
        {
            byte[] p = new byte[28];
            BitConverter.GetBytes(fixedPos ? 1 : 0).CopyTo(p, 0);
            BitConverter.GetBytes(fixLat).CopyTo(p, 4);
            BitConverter.GetBytes(fixLon).CopyTo(p, 12);
            BitConverter.GetBytes(fixHgt).CopyTo(p, 20);
            return p;
        }

        /// <summary>
        /// A fixed base reports FIXEDPOS at its fixed point; a rover with corrections coming in on
        /// COM1 goes SINGLE, NARROW_FLOAT after 3 s and NARROW_INT after FixAfter s since the last
        /// reset; without corrections it stays SINGLE. The point moves from the configured start
        /// with the configured speed and heading, plus noise of the solution's sigma.
        /// </summary>
        private byte[] BestposPayload(DateTime t)
        {
            int posType;
            float sigma;
            double since = (t - solutionStart).TotalSeconds;
            bool corrections = interfaceMode["COM1"][0] != "NONE";
            if (fixedPos) { posType = 1; sigma = 0f; }
            else if (!corrections || since < 3) { posType = 16; sigma = 1.5f; }
            else if (since < o.FixAfter) { posType = 34; sigma = 0.2f; }
            else { posType = 50; sigma = 0.01f; }

            double lat, lon, h;
            if (fixedPos)
            {
                lat = fixLat; lon = fixLon; h = fixHgt + o.Undulation;
            }
            else
            {
                Track(t, out lat, out lon, out h);
                double n = sigma * o.Noise;
                lat += Gauss() * n / 111320.0;
                lon += Gauss() * n / (111320.0 * Math.Cos(lat * Math.PI / 180));
                h += Gauss() * n * 1.5;
            }
            List<Sat> sats = Sats(t);
            int used = sats.FindAll(s => s.El >= elevationMask).Count;

            byte[] p = new byte[72];
            BitConverter.GetBytes(used >= 4 ? 0 : 1).CopyTo(p, 0);
            BitConverter.GetBytes(posType).CopyTo(p, 4);
            BitConverter.GetBytes(lat).CopyTo(p, 8);
            BitConverter.GetBytes(lon).CopyTo(p, 16);
            BitConverter.GetBytes(h - o.Undulation).CopyTo(p, 24);
            BitConverter.GetBytes((float)o.Undulation).CopyTo(p, 32);
            BitConverter.GetBytes(61).CopyTo(p, 36);
            BitConverter.GetBytes(sigma).CopyTo(p, 40);
            BitConverter.GetBytes(sigma).CopyTo(p, 44);
            BitConverter.GetBytes(sigma * 1.5f).CopyTo(p, 48);
            Encoding.ASCII.GetBytes(posType >= 34 ? "0001" : "0000").CopyTo(p, 52);
            BitConverter.GetBytes(posType >= 34 ? 1f : 0f).CopyTo(p, 56);
            BitConverter.GetBytes(0f).CopyTo(p, 60);
            p[64] = (byte)sats.Count;
            p[65] = (byte)used;
            p[66] = (byte)used;
            p[67] = (byte)used;
            p[69] = (byte)(posType == 50 ? 1 : 0);
            p[71] = (byte)(glonass ? 0x33 : 0x03);
            return p;
        }

        /// <summary>
        /// The configured start point moved along the heading at the configured speed.
        /// </summary>
        private void Track(DateTime t, out double lat, out double lon, out double h)
        {
            double d = o.Speed * (t - started).TotalSeconds;
            double hd = o.Heading * Math.PI / 180;
            lat = o.Lat + d * Math.Cos(hd) / 111320.0;
            lon = o.Lon + d * Math.Sin(hd) / (111320.0 * Math.Cos(o.Lat * Math.PI / 180));
            h = o.Height;
        }

        private double Gauss()
        {
            double u1 = 1.0 - random.NextDouble(), u2 = random.NextDouble();
            return Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
        }

        private struct Sat
        {
            public ushort Prn;
            public double El, Az;
        }

        /// <summary>
        /// The sky from the clock: each satellite passes overhead on a half-sidereal-day orbit,
        /// GPS PRNs 1-32 and, with GLONASS, slots 38-61 on an 11.26 h orbit. Only those above the
        /// horizon are listed.
        /// </summary>
        private List<Sat> Sats(DateTime t)
        {
            double s = (t - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            List<Sat> sats = new List<Sat>();
            for (int prn = 1; prn <= 61; prn++)
            {
                if (prn > 32 && (prn < 38 || !glonass))
                    continue;
                double period = prn <= 32 ? 43082.0 : 40544.0;
                double phase = 2 * Math.PI * (s / period + prn * 0.137);
                double el = 80 * Math.Sin(phase) - 10;
                if (el <= 0)
                    continue;
                double az = (prn * 47 + s / 240.0) % 360;
                sats.Add(new Sat { Prn = (ushort)prn, El = el, Az = az });
            }
            return sats;
        }

        private byte[] SatvisPayload(DateTime t)
        {
            List<Sat> sats = Sats(t);
            byte[] p = new byte[12 + 40 * sats.Count];
            BitConverter.GetBytes(1).CopyTo(p, 0);
            BitConverter.GetBytes(1).CopyTo(p, 4);
            BitConverter.GetBytes(sats.Count).CopyTo(p, 8);
            for (int i = 0; i < sats.Count; i++)
            {
                int r = 12 + 40 * i;
                BitConverter.GetBytes(sats[i].Prn).CopyTo(p, r);
                BitConverter.GetBytes(sats[i].El).CopyTo(p, r + 8);
                BitConverter.GetBytes(sats[i].Az).CopyTo(p, r + 16);
            }
            return p;
        }

        /// <summary>
        /// Two channels (L1, L2) for each satellite above the mask; C/No rises with elevation.
        /// </summary>
        private byte[] TrackstatPayload(DateTime t)
        {
            List<Sat> sats = Sats(t).FindAll(s => s.El >= elevationMask);
            byte[] p = new byte[16 + 80 * sats.Count];
            BitConverter.GetBytes(0).CopyTo(p, 0);
            BitConverter.GetBytes(16).CopyTo(p, 4);
            BitConverter.GetBytes((float)elevationMask).CopyTo(p, 8);
            BitConverter.GetBytes(sats.Count * 2).CopyTo(p, 12);
            for (int i = 0; i < sats.Count; i++)
            {
                double sinEl = Math.Sin(sats[i].El * Math.PI / 180);
                for (int k = 0; k < 2; k++)
                {
                    int r = 16 + 80 * i + 40 * k;
                    BitConverter.GetBytes(sats[i].Prn).CopyTo(p, r);
                    BitConverter.GetBytes(20200e3 + 5e6 * (1 - sinEl)).CopyTo(p, r + 8);
                    BitConverter.GetBytes((float)(35 + 15 * sinEl - 6 * k + Gauss() * o.Noise)).CopyTo(p, r + 20);
                    BitConverter.GetBytes((float)(t - solutionStart).TotalSeconds).CopyTo(p, r + 24);
                }
            }
            return p;
        }

        /// <summary>
        /// A fixed base reports its own point; a rover reports the base its corrections come from,
        /// the configured start point. Bit 0 of the status marks it valid.
        /// </summary>
        private byte[] RefstationPayload()
        {
            double lat = fixedPos ? fixLat : o.Lat, lon = fixedPos ? fixLon : o.Lon, h = fixedPos ? fixHgt + o.Undulation : o.Height;
            bool valid = fixedPos || interfaceMode["COM1"][0] != "NONE";
            double b = lat * Math.PI / 180, l = lon * Math.PI / 180;
            double n = A / Math.Sqrt(1 - E2 * Math.Sin(b) * Math.Sin(b));
            byte[] p = new byte[44];
            BitConverter.GetBytes(valid ? 1 : 0).CopyTo(p, 0);
            BitConverter.GetBytes((n + h) * Math.Cos(b) * Math.Cos(l)).CopyTo(p, 4);
            BitConverter.GetBytes((n + h) * Math.Cos(b) * Math.Sin(l)).CopyTo(p, 12);
            BitConverter.GetBytes((n * (1 - E2) + h) * Math.Sin(b)).CopyTo(p, 20);
            string type = fixedPos ? interfaceMode["COM1"][1] : interfaceMode["COM1"][0];
            BitConverter.GetBytes(type.StartsWith("RTCM3") ? 4 : type.StartsWith("RTCM") ? 1 : type.StartsWith("CMR") ? 3 : 2).CopyTo(p, 32);
            Encoding.ASCII.GetBytes("0001\0").CopyTo(p, 36);
            return p;
        }
        #endregion
    }
}
