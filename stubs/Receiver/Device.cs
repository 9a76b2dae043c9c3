// The stand-in receiver's state and its vendor command set: the ##XX requests of ProtocolDallaRia
// (the table at the top of that class) and the ##NR/##NL network login, each answered with
// "$$"+code, a 2-byte length, a status byte (0 for success) and comma-separated text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Receiver
{
    public partial class Device
    {
        /// <summary>The receiver port the controller is joined to.</summary>
        public const string ThisPort = "COM1";

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>The registration ended long ago: the receiver always reports it expired.</summary>
        private static readonly DateTime RegisteredUntil = new DateTime(2015, 6, 30);

        private readonly Options o;
        private readonly DateTime started = DateTime.UtcNow;
        private readonly object sync = new object();

        // Vendor settings, as GT/ST, GI/SK, GG/SP, GD/SL read and write them.
        private const string Id = "QD0001", HardwareVersion = "6.0", FirmwareVersion = "3.9", BoardFirmware = "3.900";
        // Its radio module (type 7, a 400 MHz radio with channels, reported working at middle power).
        private const int ModuleType = 7;
        private const string ModuleHardware = "2.0", ModuleFirmware = "1.2";
        private int workMode = 1, dataLink, radioChannel = 1, speaker = 1;
        private string[] irtk = { "0", "0", "1", "0", "0", "127.0.0.1", "3800" };
        private string[] gpsSetting;
        private string[] wireless = { "1", "0", "CMNET", "127.0.0.1", "2101", "RTCM3", "", "", "0", "0" };
        private bool direct, netStatus;
        private byte[] irtkCfg = new byte[0];
        private readonly string[] corsNodes = { "RTCM3,RTCM3,", "RTCM23,RTCM23,", "CMR,CMR," };

        // Static recording.
        private int staticInterval = 1, staticCutoff = 10;
        private string recordName;
        private DateTime recordStart;
        private readonly List<StaticFile> files = new List<StaticFile>();

        private class StaticFile
        {
            public string Name;
            public DateTime Start;
            public int Size;
        }

        public Device(Options o)
        {
            this.o = o;
            gpsSetting = new string[] { "0", "0", "0", "10", "1", "1", F(o.Lat), F(o.Lon), F(o.Height), F(o.Undulation), "0" };
            ResetSolution();
        }

        private static string F(double v)
        {
            return v.ToString("R", Inv);
        }

        private static byte[] Reply(string code, int status, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] r = new byte[7 + data.Length];
            Encoding.ASCII.GetBytes("$$" + code).CopyTo(r, 0);
            r[4] = (byte)((data.Length + 1) & 0xff);
            r[5] = (byte)((data.Length + 1) >> 8);
            r[6] = (byte)status;
            data.CopyTo(r, 7);
            return r;
        }

        private static string Join(params object[] f)
        {
            string[] s = new string[f.Length];
            for (int i = 0; i < f.Length; i++)
                s[i] = Convert.ToString(f[i], Inv);
            return string.Join(",", s);
        }

        /// <summary>
        /// Answers one vendor request; null sends nothing back.
        /// </summary>
        public byte[] Vendor(string code, byte[] data, Session session)
        {
            string text = Encoding.UTF8.GetString(data);
            string[] f = text.Split(',');
            lock (sync)
            {
                switch (code)
                {
                    case "NR":
                        // Byte 25 is 0 for a request; the user ID is at 27..35.
                        return Reply(code, data.Length == 41 && data[25] == 0 && Ansi(data, 27, 9) == o.User ? 0 : 1, "");
                    case "NL":
                        // The user ID is at 1..9 and the MD5 of the password from byte 10.
                        return Reply(code, data.Length == 42 && Ansi(data, 1, 9) == o.User && Ansi(data, 10, 32) == Md5(o.Password) ? 0 : 1, "");
                    case "GV": return Reply(code, 0, Join(Id, HardwareVersion, FirmwareVersion));
                    case "GE": return Reply(code, 0, RegisteredUntil.ToString("yyyy-MM-dd", Inv));
                    // The settings give the voltage in tenths of a volt, GB in volts.
                    case "GT": return Reply(code, 0, Join(0, workMode, dataLink, radioChannel, speaker, F(Math.Round(Voltage() * 10, 1)), 1, 0, BoardFirmware,
                        ModuleType, 0, ModuleHardware, ModuleFirmware, 129, F(RadioSignalToNoise())));
                    case "ST":
                        workMode = int.Parse(f[0], Inv);
                        dataLink = int.Parse(f[1], Inv);
                        radioChannel = int.Parse(f[2], Inv);
                        speaker = int.Parse(f[3], Inv);
                        return Reply(code, 0, "");
                    case "GG": return Reply(code, 0, string.Join(",", gpsSetting));
                    case "SP":
                        if (f.Length != gpsSetting.Length)
                            return Reply(code, 1, "");
                        gpsSetting = f;
                        return Reply(code, 0, "");
                    case "GI": return Reply(code, 0, string.Join(",", irtk));
                    case "SK":
                        if (f.Length != irtk.Length)
                            return Reply(code, 1, "");
                        irtk = f;
                        return Reply(code, 0, "");
                    case "GL": return Reply(code, 0, Join(0xff, 0xff, 0xff));
                    case "GD": return Reply(code, 0, string.Join(",", wireless));
                    case "SL":
                        if (f.Length != wireless.Length)
                            return Reply(code, 1, "");
                        wireless = f;
                        return Reply(code, 0, "");
                    case "GN": return Reply(code, 0, ",");
                    case "GU": return Reply(code, 0, "\0\0\0");
                    case "GB": return Reply(code, 0, F(Voltage()));
                    case "BS":
                    case "RS":
                        workMode = code == "BS" ? 0 : 1;
                        dataLink = int.Parse(f[0], Inv);
                        radioChannel = int.Parse(f[1], Inv);
                        return Reply(code, 0, "");
                    case "UG":
                    case "UQ":
                        return Reply(code, 0, "");
                    case "DC": return null;
                    case "DR": direct = f[0] == "1"; return Reply(code, 0, "");
                    case "NS": netStatus = f[0] == "1"; return Reply(code, 0, "");
                    case "SS":
                        session.Send(Reply(code, 0, ""));
                        session.Close();
                        return null;
                    case "CS": irtkCfg = data; return Reply(code, 0, "");
                    case "CG":
                        {
                            byte[] r = Reply(code, 0, "");
                            byte[] all = new byte[r.Length + irtkCfg.Length];
                            r.CopyTo(all, 0);
                            irtkCfg.CopyTo(all, r.Length);
                            all[4] = (byte)((irtkCfg.Length + 1) & 0xff);
                            all[5] = (byte)((irtkCfg.Length + 1) >> 8);
                            return all;
                        }
                    case "GS": return Reply(code, 0, string.Join(";", corsNodes));
                    case "GK": return Reply(code, 0, direct && wireless[3].Length > 0 ? "1" : "0");
                    case "TS":
                        if (recordName != null)
                            return Reply(code, 1, "");
                        recordName = text.Substring(text.IndexOf(',') + 1);
                        recordStart = DateTime.Now;
                        return Reply(code, 0, "");
                    case "TP":
                        if (recordName == null)
                            return Reply(code, 1, "");
                        files.Add(new StaticFile { Name = recordName, Start = recordStart, Size = RecordSize() });
                        recordName = null;
                        return Reply(code, 0, "");
                    case "TI":
                        staticInterval = int.Parse(f[0], Inv);
                        staticCutoff = int.Parse(f[1], Inv);
                        return Reply(code, 0, "");
                    case "TG": return Reply(code, 0, Join(staticInterval, staticCutoff));
                    case "TR":
                        return Reply(code, 0, Join(recordName ?? "", (recordName == null ? DateTime.Now : recordStart).ToString("yyyy-MM-dd HH:mm:ss", Inv),
                            recordName == null ? 0 : RecordSize(), recordName == null ? 0 : (int)(DateTime.Now - recordStart).TotalSeconds, recordName == null ? 0 : 1));
                    case "TD":
                        if (recordName != null)
                            return Reply(code, 1, "");
                        if (text.Length == 0)
                            files.Clear();
                        else
                            files.RemoveAll(x => Array.IndexOf(f, x.Name) >= 0);
                        return Reply(code, 0, "");
                    case "TL":
                        {
                            int index = int.Parse(f[0], Inv), count = int.Parse(f[1], Inv);
                            StringBuilder sb = new StringBuilder(files.Count.ToString(Inv));
                            for (int i = index; i < files.Count && i < index + count; i++)
                                sb.Append(";" + Join(files[i].Name, files[i].Start.ToString("yyyy-MM-dd HH:mm:ss", Inv), files[i].Size));
                            return Reply(code, 0, sb.ToString());
                        }
                    default:
                        return Reply(code, 1, "");
                }
            }
        }

        /// <summary>
        /// One epoch of raw observations a second: about 2 KB at the set interval.
        /// </summary>
        private int RecordSize()
        {
            return (int)((DateTime.Now - recordStart).TotalSeconds / Math.Max(staticInterval, 1)) * 2048;
        }

        /// <summary>The radio's signal-to-noise in dB, lower the more noise the stand-in is given.</summary>
        private double RadioSignalToNoise()
        {
            return Math.Round(Math.Max(0, 42 - 6 * o.Noise + random.NextDouble() * 2), 1);
        }

        /// <summary>
        /// The battery drops 0.1 V an hour from 8.2 V, and stays at 6.8 V.
        /// </summary>
        private double Voltage()
        {
            return Math.Round(Math.Max(6.8, 8.2 - (DateTime.UtcNow - started).TotalHours * 0.1), 2);
        }

        private static string Ansi(byte[] data, int start, int count)
        {
            return Encoding.Default.GetString(data, start, Math.Min(count, data.Length - start)).TrimEnd('\0');
        }

        /// <summary>
        /// Lower-case hex of each MD5 byte without zero padding, as the login sends it.
        /// </summary>
        private static string Md5(string password)
        {
            StringBuilder sb = new StringBuilder();
            using (MD5 md5 = MD5.Create())
                foreach (byte b in md5.ComputeHash(Encoding.Default.GetBytes(password)))
                    sb.Append(b.ToString("x"));
            return sb.ToString();
        }
    }
}
