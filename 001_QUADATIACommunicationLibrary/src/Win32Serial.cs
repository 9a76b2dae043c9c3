/*
 * Wraps a System.IO.Ports SerialPort in a small port class and raises DataReceived from its own
 * polling thread. Open opens the port and starts a background loop that fires the event every 20
 * ms while unread bytes are waiting. The loop ends once Close has closed the port, and every other
 * member passes straight through to the SerialPort.
 */
using System.IO.Ports;
using System.Threading;

namespace QUADATIA.CommunicationLibrary.Win32Serial
{
    /// <summary>
    /// 串口(SdkSerialPort所用),基于System.IO.Ports。数据到达由自己的读线程通知,
    /// 因为Mono不触发SerialPort.DataReceived。
    /// </summary>
    public class Port
    {
        public delegate void CommEvent();
        public event CommEvent DataReceived;

        private SerialPort _port = new SerialPort();
        private Thread _reader;

        public Port(string portName)
        {
            PortName = portName;
        }

        /// <summary>
        /// 端口名,CE写法的结尾冒号("COM1:")被去掉
        /// </summary>
        public string PortName
        {
            get { return _port.PortName; }
            // TrimEnd removes every trailing colon, so "COM1:" becomes "COM1".
            set { _port.PortName = value.TrimEnd(':'); }
        }

        public int BaudRate
        {
            get { return _port.BaudRate; }
            set { _port.BaudRate = value; }
        }

        public uint InputLen
        {
            get { return (uint)_port.ReadBufferSize; }
            // Maps to SerialPort.ReadBufferSize, which SerialPort accepts only while the port is
            // closed.
            set { _port.ReadBufferSize = (int)value; }
        }

        public string NewLine
        {
            get { return _port.NewLine; }
            set { _port.NewLine = value; }
        }

        public bool IsOpen
        {
            get { return _port.IsOpen; }
        }

        public int BytesToRead
        {
            get { return _port.BytesToRead; }
        }

        public void Open()
        {
            _port.Open();
            // Every Open starts a new reader thread; as a background thread, it does not keep the
            // process alive.
            _reader = new Thread(ReadLoop);
            _reader.IsBackground = true;
            _reader.Start();
        }

        public void Close()
        {
            _port.Close();
        }

        /// <summary>
        /// 有未读数据时每20ms通知一次,直到端口关闭
        /// </summary>
        private void ReadLoop()
        {
            // Handlers run on this thread, not the caller's, and are raised again on every pass
            // until they read the waiting bytes; exceptions from the check or the handler are
            // swallowed so the loop keeps running.
            while (_port.IsOpen)
            {
                try
                {
                    if (_port.BytesToRead > 0 && DataReceived != null)
                        DataReceived();
                }
                catch
                {
                }
                Thread.Sleep(20);
            }
        }

        public string ReadExisting() { return _port.ReadExisting(); }
        public int Read(byte[] buffer, int offset, int count) { return _port.Read(buffer, offset, count); }
        public void Write(byte[] buffer, int offset, int count) { _port.Write(buffer, offset, count); }
        public void Write(string text) { _port.Write(text); }
        public void WriteLine(string text) { _port.WriteLine(text); }
        public void DiscardInBuffer() { _port.DiscardInBuffer(); }
        public void DiscardOutBuffer() { _port.DiscardOutBuffer(); }
    }
}
