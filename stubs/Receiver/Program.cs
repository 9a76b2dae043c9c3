// Stands in for the GNSS RTK receiver that ElviTor drives (the device itself: its vendor command
// set in the ##XX/$$XX framing of ProtocolDallaRia, its NovAtel OEM board, its serial port and its
// network link). It listens on a TCP port on 127.0.0.1 and, when asked, on a pseudo-terminal made
// by socat and joined to that port, answers from its own state and streams NovAtel binary logs
// computed from its configured position, motion, noise and clock. Its registration has expired.
//
//   mono Receiver.exe [--port 5017] [--pty /tmp/ttyV0] [--lat 31.2] [--lon 121.5] [--height 20]
//                     [--undulation 9.5] [--speed 0] [--heading 0] [--noise 1] [--fix-after 8]
//                     [--user test] [--password test] [--parent pid]
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Receiver
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--port": o.Port = int.Parse(v); break;
                    case "--pty": o.Pty = v; break;
                    case "--lat": o.Lat = D(v); break;
                    case "--lon": o.Lon = D(v); break;
                    case "--height": o.Height = D(v); break;
                    case "--undulation": o.Undulation = D(v); break;
                    case "--speed": o.Speed = D(v); break;
                    case "--heading": o.Heading = D(v); break;
                    case "--noise": o.Noise = D(v); break;
                    case "--fix-after": o.FixAfter = D(v); break;
                    case "--user": o.User = v; break;
                    case "--password": o.Password = v; break;
                    case "--parent": o.Parent = int.Parse(v); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }

            Device device = new Device(o);
            TcpListener listener = new TcpListener(IPAddress.Loopback, o.Port);
            listener.Start();
            Console.WriteLine("receiver listening on 127.0.0.1:" + o.Port);
            if (o.Pty != null)
                new Thread(() => RunSocat(o)) { IsBackground = true }.Start();
            if (o.Parent != 0)
                new Thread(() => WatchParent(o.Parent)) { IsBackground = true }.Start();

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Session(device, client).Start();
            }
        }

        /// <summary>
        /// Keeps a socat joining the pseudo-terminal o.Pty to the TCP port. socat ends when this
        /// process ends (its TCP side closes), and is started again if it ends on its own.
        /// </summary>
        private static void RunSocat(Options o)
        {
            while (true)
            {
                ProcessStartInfo si = new ProcessStartInfo("socat",
                    string.Format("pty,raw,echo=0,link={0} tcp:127.0.0.1:{1}", o.Pty, o.Port));
                si.UseShellExecute = false;
                using (Process p = Process.Start(si))
                {
                    Console.WriteLine("serial port " + o.Pty);
                    p.WaitForExit();
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Ends this stand-in when the process that started it has gone.
        /// </summary>
        private static void WatchParent(int pid)
        {
            while (true)
            {
                try
                {
                    if (Process.GetProcessById(pid).HasExited)
                        break;
                }
                catch (ArgumentException)
                {
                    break;
                }
                Thread.Sleep(1000);
            }
            Environment.Exit(0);
        }

        private static double D(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    public class Options
    {
        public int Port = 5017;
        public string Pty;
        public double Lat = 31.2, Lon = 121.5, Height = 20, Undulation = 9.5;
        public double Speed, Heading, Noise = 1, FixAfter = 8;
        public string User = "test", Password = "test";
        public int Parent;
    }
}
