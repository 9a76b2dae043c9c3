/*
 * Drives whole receivers and serial links end to end. The tests subscribe to Msg events or
 * DataReceived, start the input, then block on a ManualResetEvent or sleep, because data arrives
 * on another thread. PtyPair wraps a socat process that links two pseudo-terminals: the port under
 * test opens Host, and the test writes or reads Device as the device at the far end of a cable
 * would. GprsConnect plays a modem on Device from a background thread, answering AT commands line
 * by line, so ProtocolGprs.Connect can be run with one reply changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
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
            // The handlers are attached before the demo starts so the first tick is not missed;
            // results come back through the events because the demo delivers them on its own
            // thread.
            gps.DataAnalyzer.Msg.Position.GetNewData += delegate(GpsPoint m) { last = m; gotPos.Set(); };
            gps.DataAnalyzer.Msg.Ephemeris.GetNewData += delegate(Dictionary<int, satellite> m) { sats = m.Count; gotSats.Set(); };
            try
            {
                // The 0.5 passed here shows up later as latitude B, which is checked against the
                // range 0.5 to 0.5001.
                gps.RunDemo(null, 0.5, 2.1, 30.0);
                Assert.True(gotPos.WaitOne(3000));
                Assert.True(gotSats.WaitOne(3000));
            }
            finally
            {
                // Stopped in finally so that a failed wait does not leave the demo running into
                // later tests.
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
            // socat creates two linked raw pseudo-terminals with echo off and places symlinks to
            // them at host and device.
            Process socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", host, device)) { UseShellExecute = false });
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            try
            {
                // Waits up to 5 seconds, in 100 ms steps, for socat to create both links.
                for (int i = 0; i < 50 && !(File.Exists(host) && File.Exists(device)); i++) Thread.Sleep(100);
                // A receiver made after a demo gets one demo tick (the demo's track is static), so
                // only the position sent here counts.
                double b = 31.5 * Math.PI / 180;
                ManualResetEvent got = new ManualResetEvent(false);
                // Only a position within 1e-12 radians of 31.5 degrees signals, so a leftover demo
                // position cannot pass the test.
                gps.DataAnalyzer.Msg.Position.GetNewData += delegate(GpsPoint m) { if (Math.Abs(m.Blh84.B - b) < 1e-12) got.Set(); };
                gps.IsMessageMode = false;
                // The device setting is the path and the baud rate joined by a comma.
                Assert.True(gps.Open(null, null, host + ",115200", GpsCfg.CommType.Serial));

                using (FileStream dev = new FileStream(device, FileMode.Open, FileAccess.ReadWrite))
                {
                    byte[] frame = Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 12, 1);
                    // A bare BESTPOS frame written at the far end crosses the pty to the
                    // receiver's port.
                    dev.Write(frame, 0, frame.Length);
                    dev.Flush();
                    Assert.True(got.WaitOne(5000));
                }
                Assert.Equal(GpsPositionType.RTKFix, gps.DataAnalyzer.Msg.Position.Data.PositionType);
            }
            finally
            {
                // The port is closed before socat is killed, and the temp folder with both links
                // is removed last.
                gps.Comm.Close();
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Opening a port that is already open keeps it as it is: every byte sent afterwards
        /// reaches the one reader.
        /// </summary>
        [Fact]
        public void SerialPortOpenedTwiceGetsEveryByte()
        {
            using (PtyPair pty = new PtyPair())
            {
                SystemSerialPort comm = new SystemSerialPort();
                comm.DeviceSetting = pty.Host + ",115200";
                StringBuilder got = new StringBuilder();
                // DataReceived fires on another thread, so the buffer is locked both here and when
                // the result is read.
                comm.DataReceived += delegate(ICommunication c, int n) { lock (got) got.Append(c.ReadExisting()); };
                try
                {
                    Assert.True(comm.Open());
                    // A second Open on an already open port must still report success.
                    Assert.True(comm.Open());
                    // Ten letters are written 50 ms apart, so each arrives in its own read; a
                    // second reader would lose or duplicate some of them and break the exact
                    // match.
                    for (int i = 0; i < 10; i++)
                    {
                        pty.Device.WriteByte((byte)('a' + i));
                        pty.Device.Flush();
                        Thread.Sleep(50);
                    }
                    // Gives the last byte 200 ms to arrive before the string is checked.
                    Thread.Sleep(200);
                    lock (got)
                        Assert.Equal("abcdefghij", got.ToString());
                }
                finally
                {
                    comm.Close();
                }
            }
        }

        /// <summary>
        /// A module that answers the IP query with ERROR has no address, so the connection fails.
        /// </summary>
        [Fact]
        public void GprsConnectFailsWhenTheIpQueryAnswersError()
        {
            // Every other command gets its normal reply; only AT+CIFSR answers ERROR.
            Assert.False(GprsConnect(delegate(string cmd) { return cmd == "AT+CIFSR" ? "ERROR" : null; }));
        }

        /// <summary>
        /// A SIM that does not report READY stops the connection at its second step.
        /// </summary>
        [Fact]
        public void GprsConnectFailsWhenTheSimAnswersError()
        {
            // Only the SIM query answers ERROR; the match is case-sensitive and uses the lowercase
            // at+cpin?.
            Assert.False(GprsConnect(delegate(string cmd) { return cmd == "at+cpin?" ? "ERROR" : null; }));
        }

        /// <summary>
        /// Runs ProtocolGprs.Connect against a module on a pseudo-terminal; it answers each command
        /// as a ready module does unless answer gives another reply.
        /// </summary>
        private static bool GprsConnect(Func<string, string> answer)
        {
            using (PtyPair pty = new PtyPair())
            {
                SystemSerialPort comm = new SystemSerialPort();
                comm.DeviceSetting = pty.Host + ",115200";
                Assert.True(comm.Open());
                // The module thread reads CRLF-ended lines from Device and writes each reply
                // framed by CRLF. It is a background thread, so it cannot keep the test process
                // alive, and its catch ends it quietly once the device stream goes away.
                Thread module = new Thread(delegate()
                {
                    try
                    {
                        StreamReader r = new StreamReader(pty.Device, Encoding.ASCII);
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            string cmd = line.Trim();
                            // A null from answer means the default reply: READY then OK for the
                            // SIM query, an address for AT+CIFSR, CONNECT OK for any AT+CIPSTART,
                            // and OK for everything else.
                            string reply = answer(cmd) ?? (cmd == "at+cpin?" ? "+CPIN: READY\r\nOK"
                                : cmd == "AT+CIFSR" ? "IP 10.0.0.5" : cmd.StartsWith("AT+CIPSTART") ? "CONNECT OK" : "OK");
                            byte[] b = Encoding.ASCII.GetBytes("\r\n" + reply + "\r\n");
                            pty.Device.Write(b, 0, b.Length);
                            pty.Device.Flush();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true };
                module.Start();
                try
                {
                    ProtocolGprs p = new ProtocolGprs(comm);
                    // A CommTransStatus is assigned to CTS before Connect is called.
                    p.CTS = new CommTransStatus();
                    p.Connect(new WirelessSetting { ISP = "cmnet", IPString = "127.0.0.1", Port = 2101 });
                    // Result is read after Connect returns; it is the value the two tests expect
                    // to be false.
                    return p.Result;
                }
                finally
                {
                    // The port is closed before the using block disposes the PtyPair and stops
                    // socat.
                    comm.Close();
                }
            }
        }

        /// <summary>
        /// A socat pseudo-terminal pair: the port under test opens Host, and the test reads and
        /// writes Device.
        /// </summary>
        private sealed class PtyPair : IDisposable
        {
            /// <summary>
            /// Each pair gets its own folder, so repeated or parallel tests do not share link
            /// paths.
            /// </summary>
            private readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-pty-" + Guid.NewGuid().ToString("N"));
            private readonly Process socat;
            public readonly string Host;
            public readonly FileStream Device;

            public PtyPair()
            {
                Directory.CreateDirectory(dir);
                Host = Path.Combine(dir, "host");
                string device = Path.Combine(dir, "device");
                socat = Process.Start(new ProcessStartInfo("socat",
                    string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", Host, device)) { UseShellExecute = false });
                for (int i = 0; i < 50 && !(File.Exists(Host) && File.Exists(device)); i++) Thread.Sleep(100);
                // A buffer size of 1 means the test's writes reach the pty without waiting in a
                // FileStream buffer.
                Device = new FileStream(device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }

            public void Dispose()
            {
                // socat is stopped first, then the device stream is closed and the folder holding
                // both links is deleted.
                socat.Kill();
                socat.WaitForExit();
                Device.Dispose();
                Directory.Delete(dir, true);
            }
        }
    }
}
