/*
 * Adapts MySerialPort to ICommunication. Settings, reads and writes pass straight through, and the
 * port's data event is raised again as DataReceived with the count of bytes waiting. DeviceSetting
 * exchanges the port name and baud rate as one comma-separated string, and Open recreates the port
 * object when opening throws.
 */
using System;
using System.Xml.Serialization;
namespace QUADATIA.CommunicationLibrary
{
    public class SdkSerialPort2 : ICommunication
    {

        public event DataReceiveEventHandler DataReceived;
        /// <summary>
        /// Defaults to COM1 at 19200 until DeviceSetting or LoadConfig changes it.
        /// </summary>
        private MySerialPort _innerComm = new MySerialPort(@"COM1", 19200);
        private string configPath;


        /// <summary>
        /// 获取或者设定
        /// </summary>
        public string DeviceSetting
        {
            get { return _innerComm.PortName + @"," + _innerComm.BaudRate.ToString(); }
            set 
            {
                // Uses only the first two fields, so "COM3,57600,None,8,1" sets COM3 at 57600 and
                // ignores the rest. Fewer than two fields throws, and a non-numeric baud makes
                // uint.Parse throw.
                string[] paramArray = value.Split(@",".ToCharArray());
                _innerComm.PortName = paramArray[0];
                _innerComm.BaudRate = uint.Parse( paramArray[1]);  
            }

        }

        /// <summary>
        /// 获取或者设定
        /// </summary>
        public int SetBufferSize
        {
            get { return (int)_innerComm.ReadBufferSize; }
            set { _innerComm.ReadBufferSize = (uint)value; }
        }

        /// <summary>
        /// 获取或者设定
        /// </summary>
        public string NewLine
        {
            get { return _innerComm.NewLine; }
            set { _innerComm.NewLine = value; }
        }

        /// <summary>
        /// 获取或者设定
        /// </summary>
        public int WriteTimeout
        {
            // Fixed at 1000 and assignments are discarded; ReadTimeout below behaves the same way.
            get{ return 1000; }
            set { }
        }

        /// <summary>
        /// 获取或者设定
        /// </summary>
        public int ReadTimeout
        {
            get { return 1000; }
            set { }
        }

        /// <summary>
        /// 获取
        /// </summary>
        public bool IsOpen
        {
            get { return _innerComm.IsOpen; }
        }

        /// <summary>
        /// 获取或者设定
        /// </summary>
        public string ConfigPath
        {
            get { return configPath; }
            set { configPath = value; }
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Captures the setting first so it can be reapplied to the replacement port if opening
            // fails.
            string ds = this.DeviceSetting;

            try
            {
                _innerComm.Open();
                // Subscribed only after Open succeeds, so a failed open leaves no handler
                // attached.
                _innerComm .DataReceived += new MySerialPort.SerialDataReceivedEventHandler(_innerComm_DataReceived);
            }
            catch
            {
                // On any exception, a new port with the same name and baud replaces the failed
                // one, and the method returns that port's IsOpen.
                _innerComm = new MySerialPort(_innerComm.PortName, (int)_innerComm.BaudRate);
                this.DeviceSetting = ds;
            }
            return _innerComm.IsOpen;
        }

        private void _innerComm_DataReceived()
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list if a subscriber detaches in between.
            DataReceiveEventHandler handler = DataReceived;
            if (handler != null)
            {
                handler(this, _innerComm.BytesToRead);
            }
        }


        public bool Close()
        {
            _innerComm.Close();
            // Reports success as the port no longer being open.
            return !_innerComm.IsOpen;
        }



        public int BytesToRead
        {
            get { return _innerComm.BytesToRead; }
        }

        public string ReadExisting()
        {
            return _innerComm.ReadExisting();
        }


        public int Read(byte[] buffer, int startPos, int count)
        {
          return   _innerComm.Read(buffer,startPos, count);
        }

        public void Write(byte[] buffer, int startPos, int count)
        {
           _innerComm.Write(buffer, startPos, count);
        }

        public int Read(ref string strRead)
        {
            strRead = _innerComm.ReadExisting();
            // Returns the character count of the text read, not a byte count.
            return strRead.Length;
        }

        public void Write(string strSend)
        {
            _innerComm.Write(strSend);
        }

        public void WriteLine(string strSend)
        {
            _innerComm.WriteLine(strSend);
        }

        public void Clear()
        {
            _innerComm.DiscardInBuffer();
        }

        public void SaveConfig(string path)
        {
           _innerComm.Serial<MySerialPort>(path);
        }

        public void LoadConfig(string path)
        {
            // Replaces the port object. Handlers attached to the old object do not carry over, so
            // DataReceived resumes only after Open.
            this._innerComm = ExtendMethods.Deserial<MySerialPort>(path);
        }

        public void DiscardInBuffer()
        {
            
        }
    }
}
