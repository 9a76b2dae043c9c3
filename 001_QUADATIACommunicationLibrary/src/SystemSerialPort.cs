using System;

namespace QUADATIA.CommunicationLibrary
{
    //串行端口通信
    public class SystemSerialPort : ICommunication
    {
        private System.IO.Ports.SerialPort _innerComm = new System.IO.Ports.SerialPort();

        private DataReceiveEventHandler dataReceived;
        public event DataReceiveEventHandler DataReceived
        {
            add { dataReceived += value; }
            remove { dataReceived -= value; }
        }

        private string comConfigPath;
        private PtyPort _pty;
        /// <summary>
        /// Mono neither raises SerialPort.DataReceived nor implements ReceivedBytesThreshold.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;
        public SystemSerialPort()
        {
            // A ReceivedBytesThreshold of 1 raises DataReceived as soon as any byte arrives, so
            // listeners can get part of a message and must buffer it.
            _innerComm.RtsEnable = true;
            if (!IsMono)
                _innerComm.ReceivedBytesThreshold = 1;
        }

        public string DeviceSetting
        {
            get
            {
                return _innerComm.PortName + "," + _innerComm.BaudRate.ToString();
            }
            set
            {
                // The format is "PortName,BaudRate", for example "COM1,9600" or "/dev/pts/3,115200",
                // as Receive.CommPort and Baudrate edit it. A bare port number n means COMn. A value
                // without a comma, or with a rate that is not a number, throws.
                string[] strs = value.Split(',');
                int n;
                _innerComm.PortName = int.TryParse(strs[0], out n) ? "COM" + n : strs[0];
                _innerComm.BaudRate = int.Parse(strs[1]);
            }
        }

        public int SetBufferSize
        {
            get
            {
                return _innerComm.ReadBufferSize;
            }
            set
            {
                _innerComm.ReadBufferSize = value;
            }
        }

        public string NewLine
        {
            get
            {
                return _innerComm.NewLine;
            }
            set
            {
                _innerComm.NewLine = value;
            }
        }

        public int WriteTimeout
        {
            get
            {
                return _innerComm.WriteTimeout;
            }
            set
            {
                _innerComm.WriteTimeout = value;
            }
        }

        public int ReadTimeout
        {
            get
            {
                return _innerComm.ReadTimeout;
            }
            set
            {
                _innerComm.ReadTimeout = value;
            }
        }

        public bool IsOpen
        {
            get { return _pty != null || _innerComm.IsOpen; }
        }

        public string ConfigPath
        {
            set
            {
                this.comConfigPath = value;
            }
            get
            {
                return this.comConfigPath;
            }
        }
        public bool Open()
        {
            // An open port is kept as it is: opening it again would throw and replace it while it
            // stays open.
            if (IsOpen)
                return true;
            // The setting is captured first because a failed open replaces the port object. The
            // new object gets back only its name, baud rate and RTS as the constructor sets it;
            // timeouts, NewLine and buffer size return to their defaults.
            string st = this.DeviceSetting;
            try
            {
                _innerComm.Open();
                // The receive handler is attached only after a successful open. Mono never raises
                // SerialPort.DataReceived, so there a reader thread polls the port instead.
                if (!IsMono)
                    _innerComm.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_innerComm_DataReceived);
                else
                    new System.Threading.Thread(PollLoop) { IsBackground = true }.Start(_innerComm);
            }
            catch (System.IO.IOException)
            {
                _innerComm = new System.IO.Ports.SerialPort();
                this.DeviceSetting = st;
                _innerComm.RtsEnable = true;
                // Mono's SerialPort cannot open a pseudo-terminal (it sets DTR, which a PTY
                // refuses), so on Mono such a device, the receiver stand-in's link, is used as a file.
                if (IsMono && System.IO.File.Exists(_innerComm.PortName))
                    _pty = new PtyPort(_innerComm.PortName, this);
            }
            catch
            {
                _innerComm = new System.IO.Ports.SerialPort();
                this.DeviceSetting = st;
                _innerComm.RtsEnable = true;
            }
            return IsOpen;
        }

        void _innerComm_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on its own thread, so handlers that touch the UI must marshal
            // to it themselves.
            if (dataReceived == null)
            {
                return;
            }
            dataReceived(this, this.BytesToRead);
        }

        /// <summary>
        /// Raises DataReceived every 20 ms while bytes wait, until this port object is closed.
        /// </summary>
        private void PollLoop(object port)
        {
            System.IO.Ports.SerialPort sp = (System.IO.Ports.SerialPort)port;
            while (sp.IsOpen)
            {
                try
                {
                    if (sp.BytesToRead > 0)
                        _innerComm_DataReceived(sp, null);
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(20);
            }
        }

        public bool Close()
        {
            if (_pty != null)
            {
                _pty.Close();
                _pty = null;
            }
            // Open attaches the receive handler again, so it is detached here.
            _innerComm.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(_innerComm_DataReceived);
            _innerComm.Close();
            return !_innerComm.IsOpen;
        }

        public int BytesToRead
        {
            get
            {
                if (_pty != null)
                    return _pty.BytesToRead;
                // A closed port reports 0 here instead of letting SerialPort throw.
                if (_innerComm.IsOpen)
                {
                    return _innerComm.BytesToRead;
                }
                return 0;
            }
        }

        public string ReadExisting()
        {
            if (_pty != null)
            {
                byte[] data = new byte[_pty.BytesToRead];
                return _innerComm.Encoding.GetString(data, 0, _pty.Read(data, 0, data.Length));
            }
            return _innerComm.ReadExisting();
        }

        public int Read(byte[] buffer, int startPos, int count)
        {
            if (_pty != null)
                return _pty.Read(buffer, startPos, count);
            return _innerComm.Read(buffer, startPos, count);
        }
        public void Write(byte[] buffer, int startPos, int count)
        {
            if (_pty != null)
                _pty.Write(buffer, startPos, count);
            else
                _innerComm.Write(buffer, startPos, count);
        }

        /// <summary>
        /// Returns the number of characters read, which is 0 when nothing was buffered.
        /// </summary>
        public int Read(ref string strRead)
        {
            strRead = ReadExisting();
            return strRead.Length;
        }

        public void Write(string strSend)
        {
            if (_pty != null)
            {
                byte[] data = _innerComm.Encoding.GetBytes(strSend);
                _pty.Write(data, 0, data.Length);
            }
            else
                _innerComm.Write(strSend);
        }

        public void WriteLine(string strSend)
        {
            if (_pty != null)
                Write(strSend + NewLine);
            else
                _innerComm.WriteLine(strSend);
        }

        public void Clear()
        {
            if (_pty != null)
            {
                _pty.Discard();
                return;
            }
            _innerComm.DiscardInBuffer();
            _innerComm.DiscardOutBuffer();
        }


        public void SaveConfig(string path)
        {
            _innerComm.Serial(path);
        }


        public void LoadConfig(string path)
        {
            // This replaces the inner port. Open is what attaches the receive handler, so Open
            // must run after this for DataReceived to be raised.
            _innerComm = path.Deserial<System.IO.Ports.SerialPort>();
        }


        public void DiscardInBuffer()
        {
            if (_pty != null)
                _pty.Discard();
            else if (_innerComm.IsOpen)
                _innerComm.DiscardInBuffer();
        }

        /// <summary>
        /// A pseudo-terminal used as a file: a reader thread gathers what arrives and raises
        /// DataReceived, as the poll loop does for a serial port.
        /// </summary>
        private class PtyPort
        {
            private readonly System.IO.FileStream _stream;
            private readonly System.Collections.Generic.List<byte> _in = new System.Collections.Generic.List<byte>();

            public PtyPort(string path, SystemSerialPort owner)
            {
                _stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, 1);
                new System.Threading.Thread(delegate()
                {
                    byte[] buf = new byte[4096];
                    try
                    {
                        int n;
                        while ((n = _stream.Read(buf, 0, buf.Length)) > 0)
                        {
                            lock (_in)
                                _in.AddRange(new System.ArraySegment<byte>(buf, 0, n));
                            if (owner.dataReceived != null)
                                owner.dataReceived(owner, BytesToRead);
                        }
                    }
                    catch
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public int BytesToRead
            {
                get { lock (_in) return _in.Count; }
            }

            public int Read(byte[] buffer, int offset, int count)
            {
                lock (_in)
                {
                    int n = System.Math.Min(count, _in.Count);
                    _in.CopyTo(0, buffer, offset, n);
                    _in.RemoveRange(0, n);
                    return n;
                }
            }

            public void Write(byte[] buffer, int offset, int count)
            {
                _stream.Write(buffer, offset, count);
                _stream.Flush();
            }

            public void Discard()
            {
                lock (_in)
                    _in.Clear();
            }

            public void Close()
            {
                _stream.Dispose();
            }
        }
    }
}
