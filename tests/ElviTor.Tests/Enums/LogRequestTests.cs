using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using QUADATIA.CommunicationLibrary;
using Xunit;

namespace ElviTor.Tests.Enums
{
    public class LogRequestTests
    {
        /// <summary>
        /// The screens' names for log requests reach a NovAtel board as the commands of the
        /// member they alias: satellites every 5 s, the base position on change, the position once.
        /// </summary>
        [Fact]
        public void ScreenLogRequestsBecomeNovatelCommands()
        {
            string sent = Sent(p => p.MixLog(new RequestLog(LogData.Satellite, LogType.Auto, 5),
                new RequestLog(LogData.BasePos, LogType.Onchanged, 1, true),
                new RequestLog(LogData.GpsPosition, LogType.OneTime),
                new RequestLog(LogData.Battery, LogType.OnTime)));
            Assert.Contains("LOG RANGEB ONTIME 5.00", sent);
            Assert.Contains("LOG REFSTATIONB ONCHANGED", sent);
            Assert.Contains("LOG BESTPOSB ONCE", sent);
        }

        /// <summary>
        /// A period of a fifth of a second is sent as one number, 0.20.
        /// </summary>
        [Fact]
        public void FractionalIntervalIsSentAsOneNumber()
        {
            string sent = Sent(p => { p.LogPos(LogType.interval, 0.2f); p.LogPos(LogType.once, 0); });
            Assert.Contains("LOG BESTPOSB ONTIME 0.20", sent);
        }

        /// <summary>
        /// Cancelling the ephemeris output stops the RANGEB log that enabling it started.
        /// </summary>
        [Fact]
        public void EphemerisCancelUnlogsTheRangeLog()
        {
            string sent = Sent(p => { p.LogEphemeris(LogType.cancel, 0); p.LogPos(LogType.once, 0); });
            Assert.Contains("UNLOG RANGEB", sent);
        }

        /// <summary>
        /// A Clear request stops every log on the port with UNLOGALL, which needs no log name.
        /// </summary>
        [Fact]
        public void ClearRequestUnlogsAllOnThePort()
        {
            string sent = Sent(p => { p.LogMixData(2, 1, new List<LogDataType> { LogDataType.Clear }); p.LogPos(LogType.once, 0); });
            Assert.Contains("UNLOGALL COM2", sent);
        }

        /// <summary>
        /// What a NovAtel board on the other end of a pseudo-terminal receives from send.
        /// </summary>
        private static string Sent(Action<ProtocolNovatel> send)
        {
            string dir = Path.Combine(Path.GetTempPath(), "elvitor-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string host = Path.Combine(dir, "host"), device = Path.Combine(dir, "device");
            Process socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", host, device)) { UseShellExecute = false });
            SystemSerialPort comm = new SystemSerialPort();
            try
            {
                for (int i = 0; i < 50 && !(File.Exists(host) && File.Exists(device)); i++) Thread.Sleep(100);
                comm.DeviceSetting = host + ",115200";
                Assert.True(comm.Open());
                send(new ProtocolNovatel(comm));
                return ReadAll(device);
            }
            finally
            {
                comm.Close();
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        private static string ReadAll(string device)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream dev = new FileStream(device, FileMode.Open, FileAccess.Read))
            {
                byte[] buf = new byte[4096];
                DateTime end = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < end && !sb.ToString().Contains("BESTPOSB ONCE"))
                {
                    int n = dev.Read(buf, 0, buf.Length);
                    sb.Append(Encoding.ASCII.GetString(buf, 0, n));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// RefType has aliases, so its display name must come from the value, and read back as it.
        /// </summary>
        [Fact]
        public void DifferentialFormatNamesRoundTrip()
        {
            foreach (RefType t in new ProtocolNovatel(new SystemSerialPort()).SupportRefType)
            {
                Assert.Equal(t, ProtocolGps.Str2RefType(ProtocolGps.RefType2Str(t)));
            }
            Assert.Equal("RTCA", ProtocolGps.RefType2Str(RefType.RTCA));
        }
    }
}
