// Stands in for OpenNETCF.IO.Serial (Port, BasicPortSettings, BaudRates) of the OpenNETCF library
// for Windows CE: the members CFSerialPort calls, over System.IO.Ports. DataReceived is raised by
// the port's own read loop, because Mono does not raise SerialPort.DataReceived.
using System.IO.Ports;
using System.Threading;

namespace OpenNETCF.IO.Serial
{
    public enum BaudRates
    {
        CBR_4800 = 4800,
        CBR_9600 = 9600,
        CBR_19200 = 19200,
        CBR_38400 = 38400,
        CBR_57600 = 57600,
        CBR_115200 = 115200
    }

    public class BasicPortSettings
    {
        public BaudRates BaudRate = BaudRates.CBR_19200;
    }

    public class Port
    {
        public delegate void CommEvent();
        public event CommEvent DataReceived;

        private SerialPort _port = new SerialPort();
        private BasicPortSettings _settings = new BasicPortSettings();

        public Port(string portName)
        {
            PortName = portName;
        }

        /// <summary>Port name; the CE form "COM1:" loses its colon.</summary>
        public string PortName
        {
            get { return _port.PortName; }
            set { _port.PortName = value.TrimEnd(':'); }
        }

        public BasicPortSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public bool RTSEnable
        {
            get { return _port.RtsEnable; }
            set { _port.RtsEnable = value; }
        }

        /// <summary>Bytes that must be buffered before DataReceived is raised.</summary>
        public int RThreshold = 1;

        /// <summary>Most bytes one read of Input returns; 0 means all.</summary>
        public int InputLen;

        public bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        public int InBufferCount
        {
            get { return _port.IsOpen ? _port.BytesToRead : 0; }
        }

        public bool Open()
        {
            _port.BaudRate = (int)_settings.BaudRate;
            _port.Open();
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start();
            return _port.IsOpen;
        }

        public bool Close()
        {
            _port.Close();
            return !_port.IsOpen;
        }

        /// <summary>Reads what is buffered, at most InputLen bytes.</summary>
        public byte[] Input
        {
            get
            {
                int n = InBufferCount;
                if (InputLen > 0 && n > InputLen) n = InputLen;
                byte[] buf = new byte[n];
                int read = n > 0 ? _port.Read(buf, 0, n) : 0;
                if (read < n) System.Array.Resize(ref buf, read);
                return buf;
            }
        }

        public byte[] Output
        {
            set { _port.Write(value, 0, value.Length); }
        }

        private void ReadLoop()
        {
            while (_port.IsOpen)
            {
                try
                {
                    if (_port.BytesToRead >= RThreshold && DataReceived != null)
                        DataReceived();
                }
                catch
                {
                }
                Thread.Sleep(20);
            }
        }
    }
}
