/*
 * Runs whole receivers made by DallaRiaFactory for a V8 NovAtel serial setup. One runs the
 * built-in demo; the other opens a socat pseudo-terminal pair and writes a BESTPOS frame at one
 * end. Both subscribe to GetNewData, whose handlers set ManualResetEvents, and wait on them with
 * timeouts so that a silent receiver fails the test instead of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using Xunit;

namespace ElviTor.Tests.Communication
{
    public class ReceiverTests
    {
        [Fact]
        public void DemoRaisesPositions()
        {
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            ManualResetEvent gotPos = new ManualResetEvent(false), gotSats = new ManualResetEvent(false);
            GpsPoint last = null;
            int sats = 0;
            gps.DataAnalyzer.Msg.Position.GetNewData += delegate(GpsPoint m) { last = m; gotPos.Set(); };
            gps.DataAnalyzer.Msg.Ephemeris.GetNewData += delegate(Dictionary<int, satellite> m) { sats = m.Count; gotSats.Set(); };
            try
            {
                // The test expects the latitude within 0.5 to 0.5001 rad, so the demo position
                // sits at the 0.5 passed here.
                gps.RunDemo(null, 0.5, 2.1, 30.0);
                Assert.True(gotPos.WaitOne(3000));
                Assert.True(gotSats.WaitOne(3000));
            }
            finally
            {
                // StopDemo runs in finally so that a failed wait does not leave the demo running.
                gps.StopDemo();
            }
            Assert.Equal(GpsPositionType.RTKFix, last.PositionType);
            Assert.InRange(last.Blh84.B, 0.5, 0.5001);
            Assert.True(sats > 0);
        }

        /// <summary>
        /// A pseudo-terminal pair stands for the serial cable: BESTPOS written at one end arrives as
        /// a position at the receiver opened on the other end.
        /// </summary>
        [Fact]
        public void SerialLinkDeliversPositions()
        {
            string dir = Path.Combine(Path.GetTempPath(), "elvitor-pty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string host = Path.Combine(dir, "host"), device = Path.Combine(dir, "device");
            // socat joins two raw, non-echoing pseudo-terminals and puts symlinks at the host and
            // device paths.
            Process socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", host, device)) { UseShellExecute = false });
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            try
            {
                // Waits up to 50 × 100 ms = 5 s for socat to create both links before the port is
                // opened.
                for (int i = 0; i < 50 && !(File.Exists(host) && File.Exists(device)); i++) Thread.Sleep(100);
                // A receiver made after a demo gets one demo tick (the demo's track is static), so
                // only the position sent here counts.
                double b = 31.5 * Math.PI / 180;
                ManualResetEvent got = new ManualResetEvent(false);
                gps.DataAnalyzer.Msg.Position.GetNewData += delegate(GpsPoint m) { if (Math.Abs(m.Blh84.B - b) < 1e-12) got.Set(); };
                gps.IsMessageMode = false;
                // The port string is the path and the baud rate separated by a comma.
                Assert.True(gps.Open(null, null, host + ",115200", GpsCfg.CommType.Serial));

                using (FileStream dev = new FileStream(device, FileMode.Open, FileAccess.ReadWrite))
                {
                    byte[] frame = Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 12, 1);
                    dev.Write(frame, 0, frame.Length);
                    dev.Flush();
                    Assert.True(got.WaitOne(5000));
                }
                Assert.Equal(GpsPositionType.RTKFix, gps.DataAnalyzer.Msg.Position.Data.PositionType);
            }
            finally
            {
                // The port is closed before socat is killed, and deleting the directory removes
                // the two links.
                gps.Comm.Close();
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
