// One link to the stand-in receiver (a TCP client or the pseudo-terminal through socat): it splits
// what arrives into vendor frames ("##"+code, 2-byte length, data) and OEM text lines, answers them
// through the device, and streams the logs this link asked for.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Receiver
{
    public class Session
    {
        private readonly Device device;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly List<Log> logs = new List<Log>();
        private int refVersion = -1;
        private volatile bool open = true;

        private class Log
        {
            public string Port;
            public string Name;
            public double Period;   // 0: once; -1: on change and with each second's corrections
            public DateTime Next;
        }

        public Session(Device device, TcpClient client)
        {
            this.device = device;
            this.client = client;
            stream = client.GetStream();
        }

        public void Start()
        {
            new Thread(ReadLoop) { IsBackground = true }.Start();
            new Thread(LogLoop) { IsBackground = true }.Start();
        }

        public void Send(byte[] data)
        {
            lock (stream)
            {
                try { stream.Write(data, 0, data.Length); }
                catch { open = false; }
            }
        }

        public void SendLine(string line)
        {
            Send(Encoding.ASCII.GetBytes(line + "\r\n"));
        }

        private void ReadLoop()
        {
            List<byte> buf = new List<byte>();
            byte[] chunk = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                        buf.Add(chunk[i]);
                    Parse(buf);
                }
            }
            catch { }
            open = false;
            client.Close();
        }

        private void Parse(List<byte> buf)
        {
            while (buf.Count > 0)
            {
                if (buf[0] == '\r' || buf[0] == '\n' || buf[0] == 0)
                {
                    buf.RemoveAt(0);
                    continue;
                }
                int module = device.Module(buf, this);
                if (module > 0)
                {
                    buf.RemoveRange(0, module);
                    continue;
                }
                if (buf[0] == '#' && buf.Count > 1 && buf[1] == '#')
                {
                    if (buf.Count < 6)
                        return;
                    int len = buf[4] | (buf[5] << 8);
                    if (buf.Count < 6 + len)
                        return;
                    string code = Encoding.ASCII.GetString(new byte[] { buf[2], buf[3] });
                    byte[] data = buf.GetRange(6, len).ToArray();
                    buf.RemoveRange(0, 6 + len);
                    byte[] reply = device.Vendor(code, data, this);
                    if (reply != null)
                        Send(reply);
                    continue;
                }
                int end = buf.IndexOf((byte)'\n');
                if (end < 0)
                    return;
                string line = Encoding.ASCII.GetString(buf.GetRange(0, end).ToArray()).Trim();
                buf.RemoveRange(0, end + 1);
                if (line.Length > 0)
                    device.Oem(line, this);
            }
        }

        /// <summary>
        /// LOG [port] name [trigger [period]]: logs on another port of the receiver are kept but
        /// not sent over this link.
        /// </summary>
        public void AddLog(string port, string name, string trigger, double period)
        {
            Log log = new Log { Port = port, Name = name, Next = DateTime.UtcNow };
            switch (trigger)
            {
                case "ONTIME": log.Period = Math.Max(period, 0.05); break;
                case "ONCHANGED":
                case "ONNEW":
                // Logs with ONCHANGED, ONNEW or ONCONSTMATCH other than REFSTATION are resent once
                // a second in this stub, while a NovAtel receiver sends such logs only when their
                // data change.
                case "ONCONSTMATCH": log.Period = name == "REFSTATION" ? -1 : 1; break;
                default: log.Period = 0; break;
            }
            lock (logs)
            {
                logs.RemoveAll(l => l.Port == port && l.Name == name);
                logs.Add(log);
                if (log.Period == -1)
                    refVersion = -1;
            }
        }

        /// <summary>
        /// UNLOG [port] [name]: with no name every log of that port stops.
        /// </summary>
        public void RemoveLogs(string port, string name)
        {
            lock (logs)
                logs.RemoveAll(l => l.Port == port && (name == null || l.Name == name));
        }

        public void Close()
        {
            open = false;
            client.Close();
        }

        private void LogLoop()
        {
            while (open)
            {
                DateTime now = DateTime.UtcNow;
                List<string> due = new List<string>();
                lock (logs)
                {
                    foreach (Log l in logs.ToArray())
                    {
                        if (l.Port != Device.ThisPort)
                            continue;
                        if (l.Period == -1)
                        {
                            if (refVersion != device.RefVersion || now >= l.Next)
                            {
                                refVersion = device.RefVersion;
                                l.Next = now.AddSeconds(1);
                                due.Add(l.Name);
                            }
                        }
                        else if (now >= l.Next)
                        {
                            due.Add(l.Name);
                            if (l.Period == 0)
                                logs.Remove(l);
                            else
                                l.Next = l.Next.AddSeconds(l.Period) < now ? now.AddSeconds(l.Period) : l.Next.AddSeconds(l.Period);
                        }
                    }
                }
                foreach (string name in due)
                {
                    byte[] frame = device.Frame(name, now);
                    if (frame != null)
                        Send(frame);
                }
                Thread.Sleep(20);
            }
        }
    }
}
