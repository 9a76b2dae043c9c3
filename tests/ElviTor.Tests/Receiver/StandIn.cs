/*
 * Starts the stub receiver under mono on a free loopback port, with a pseudo-terminal path named
 * after that port, and waits for its first output line and for the terminal to exist. Connect
 * opens and tests a DallaRia over either link and passes FillIn to the library as the hook for its
 * dialogs. Within lets tests wait for data while the message loop runs, and Dispose stops the
 * stub.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace ElviTor.Tests.Receiver
{
    /// <summary>
    /// Runs stubs/Receiver on a free TCP port of 127.0.0.1 and a socat pseudo-terminal, and stops
    /// it when disposed.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// These are not passed to the stub, so they must match the position it reports, in degrees
        /// and metres.
        /// </summary>
        public const double Lat = 31.2, Lon = 121.5, Height = 20;
        public readonly int Port;
        public readonly string Pty;
        private readonly Process process;

        public StandIn()
        {
            // Mono looks for libZCore.so beside the library that imports ZCore.dll, which the
            // test runner may have copied elsewhere.
            string lib = Path.Combine(Path.GetDirectoryName(typeof(ZCore).Assembly.Location), "libZCore.so");
            // File.Copy throws on an existing target, so the copy is made only when the library is
            // missing.
            if (!File.Exists(lib))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libZCore.so"), lib);

            // Port 0 lets the system pick a free port, and the listener is stopped again so the
            // stub can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The path is named by port, so each fixture gets its own terminal.
            Pty = "/tmp/elvitor-receiver-" + Port;

            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the output folder until it finds the stub's project file.
            while (!File.Exists(Path.Combine(dir.FullName, "stubs/Receiver/Receiver.csproj")))
                dir = dir.Parent;
            // Takes the most recently written Receiver.exe under any build folder.
            string exe = new DirectoryInfo(Path.Combine(dir.FullName, "stubs/Receiver/bin")).GetFiles("Receiver.exe", SearchOption.AllDirectories)
                .OrderByDescending(f => f.LastWriteTimeUtc).First().FullName;
            ProcessStartInfo si = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --pty {2} --noise 0 --speed 0 --parent {3}", exe, Port, Pty, Process.GetCurrentProcess().Id));
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            process = Process.Start(si);
            // Blocks until the stub prints its first line, which is taken as the sign that it is
            // running.
            process.StandardOutput.ReadLine();
            // Then waits up to 50 times 100 ms, or 5 s, for the terminal file; the constructor
            // carries on even if the file never appears.
            for (int i = 0; i < 50 && !File.Exists(Pty); i++)
                Thread.Sleep(100);
        }

        /// <summary>
        /// Opens the receiver the way the connection dialogs do and runs frmTestDallaRia; the
        /// network dialog is filled in and confirmed, and either dialog is cancelled after 30 s.
        /// </summary>
        public DallaRia Connect(bool overTcp)
        {
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8,
                overTcp ? GpsCfg.CommType.GPRS : GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            gps.IsMessageMode = false;
            bool opened = overTcp
                ? gps.Open(null, FillIn, "127.0.0.1:" + Port + "&test|test", GpsCfg.CommType.GPRS)
                : gps.Open(null, FillIn, Pty + ",115200", GpsCfg.CommType.Serial);
            // Either failure throws, so a test gets a connected instance or stops at Connect.
            if (!opened || !gps.TestDallaRia(null, FillIn, true))
                throw new InvalidOperationException("not connected");
            return gps;
        }

        /// <summary>
        /// The sender is the dialog; the cancel timer starts on Shown and is disposed when the form
        /// closes. Only FrmGPRSSet is filled in and confirmed, and any other dialog must close by
        /// itself or be cancelled after 30 s.
        /// </summary>
        private void FillIn(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer { Interval = 30000 };
            cancel.Tick += (s, a) => { cancel.Stop(); form.DialogResult = DialogResult.Cancel; };
            form.Shown += (s, a) =>
            {
                cancel.Start();
                if (form is FrmGPRSSet)
                {
                    form.Controls.Find("tbIP", true)[0].Text = "127.0.0.1";
                    form.Controls.Find("tbPort", true)[0].Text = Port.ToString();
                    form.Controls.Find("tbUserID", true)[0].Text = "test";
                    form.Controls.Find("tbPassWord", true)[0].Text = "test";
                    ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                }
            };
            form.FormClosed += (s, a) => cancel.Dispose();
        }

        /// <summary>
        /// Waits up to 5 s for a condition the receiver's data should bring about.
        /// </summary>
        public static bool Within(Func<bool> condition)
        {
            // 100 checks 50 ms apart make 5 s, and a condition that is already true returns at
            // once. DoEvents lets timers and other queued UI work run between checks.
            for (int i = 0; i < 100; i++)
            {
                if (condition())
                    return true;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return false;
        }

        public void Dispose()
        {
            // Kill runs only if the process is still running; the wait gives it up to 5 s to end
            // before its handle is released.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            process.Dispose();
        }
    }
}
