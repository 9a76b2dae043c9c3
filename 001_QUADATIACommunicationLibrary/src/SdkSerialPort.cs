namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// GPS通讯器变换成SDK通讯器
    /// </summary>
    public class SdkSerialPort : ICommunication
    {
        /// <summary>
        /// 设备配置，目前该类包含串口号和波特率的配置文本。如"COM1,115200"
        /// </summary>
        public string DeviceSetting
        {
            get
            {
                // Returns the port name and baud rate joined by a comma, e.g. "COM1,115200".
                return _innerComm.PortName+ "," + _innerComm.BaudRate.ToString();
            }
            set
            {
                // The value is split on ',': the first field becomes the port name and the second
                // is parsed as the baud rate, so a value without a second field or with a
                // non-numeric rate throws.
                string[] setting = value.Split(",".ToCharArray());
                _innerComm.PortName = setting[0];
                _innerComm.BaudRate = int.Parse(setting[1]);
            }
        }

        /// <summary>
        /// 设置缓冲区大小
        /// </summary>
        public int SetBufferSize
        {
            get { return (int)_innerComm.InputLen; }
            // The int is reinterpreted as uint without a range check, so -1 becomes 4294967295.
            set { _innerComm.InputLen = (uint)value; }
        }

        /// <summary>
        /// 命令和命令之间的换行符号
        /// </summary>
        public string NewLine
        {
            get { return _innerComm.NewLine; }
            set { _innerComm.NewLine = value; }
        }

        /// <summary>
        /// 写操作超时时间
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                // Always reports 1000, and assigned values are discarded.
                return 1000;
            }
            set
            {
            }
        }

        /// <summary>
        /// 读操作超时时间
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                // Always reports 1000, and assigned values are discarded.
                return 1000;
            }
            set
            {
            }
        }

        private QUADATIA.CommunicationLibrary.Win32Serial.Port _innerComm = new QUADATIA.CommunicationLibrary.Win32Serial.Port("COM1");
        private DataReceiveEventHandler dataReceiveEvent;
        /// <summary>
        /// 数据接收事件
        /// </summary>
        public event DataReceiveEventHandler DataReceived
        {
            add
            {
                lock (this)
                    dataReceiveEvent += value;
            }
            remove
            {
                lock (this)
                    dataReceiveEvent -= value;
            }
        }

        /// <summary>
        /// 通讯端口是否已经打开
        /// </summary>
        public bool IsOpen { get { return _innerComm.IsOpen; } }

        /// <summary>
        /// 打开通讯端口
        /// </summary>
        /// <returns>true 打开成功</returns>
        public bool Open()
        {
            // An open port is kept as it is: opening it again would throw and replace it while it
            // stays open.
            if (_innerComm.IsOpen)
                return true;
            // Captured before opening so that a failed open can rebuild the port under the same
            // name and restore this setting.
            string oldDeviceSetting = this.DeviceSetting;
            try
            {
                _innerComm.Open();
                // Subscribed only after Open succeeds, so a failed open leaves no handler attached
                // to the port.
                _innerComm.DataReceived += new QUADATIA.CommunicationLibrary.Win32Serial.Port.CommEvent(_innerComm_DataReceived);
            }
            catch
            {
                // The failed instance is replaced by a fresh one on the same port name.
                _innerComm = new QUADATIA.CommunicationLibrary.Win32Serial.Port(_innerComm.PortName);
                this.DeviceSetting = oldDeviceSetting;
            }
            // Failure is reported through the return value rather than an exception; false means
            // the port did not open.
            return _innerComm.IsOpen;
        }

        void _innerComm_DataReceived()
        {
            // Forwards the notification with this wrapper as sender and 0 as the second argument.
            // The handler is read once, so one removed meanwhile or none at all is no error.
            DataReceiveEventHandler handler = dataReceiveEvent;
            if (handler != null)
                handler(this,0);
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        /// <returns>true 关闭成功</returns>
        public bool Close()
        {
            // Open attaches the handler again, so it is detached here.
            _innerComm.DataReceived -= new QUADATIA.CommunicationLibrary.Win32Serial.Port.CommEvent(_innerComm_DataReceived);
            _innerComm.Close();
            return !_innerComm.IsOpen; 
        }

        /// <summary>
        /// 读取缓冲区字符数
        /// </summary>
        public int BytesToRead
        {
            get { return _innerComm.BytesToRead; }
        }

        /// <summary>
        /// 读取缓冲区所有内容
        /// </summary>
        /// <returns></returns>
        public string ReadExisting()
        {
            return _innerComm.ReadExisting();
        }

        /// <summary>
        /// 读取缓冲区内容到缓冲区变量中
        /// </summary>
        /// <param name="buffer">读取缓冲区</param>
        /// <param name="startPos">起始位置</param>
        /// <param name="count">读取长度</param>
        /// <returns></returns>
        public int Read(byte[] buffer, int startPos, int count)
        {
            return _innerComm.Read(buffer, startPos, count);
        }

        /// <summary>
        /// 将变量内容转变成字符流发送
        /// </summary>
        /// <param name="buffer">带发送字节</param>
        /// <param name="startPos">起始位置</param>
        /// <param name="count">字节长度</param>
        public void Write(byte[] buffer, int startPos, int count)
        {
            _innerComm.Write(buffer, startPos, count);
        }

        /// <summary>
        /// 另一种方式实现读取缓冲区数据
        /// </summary>
        /// <param name="strRead"></param>
        /// <returns></returns>
        public int Read(ref string strRead)
        {
            strRead = _innerComm.ReadExisting();
            // Returns the length of the text read, so 0 means nothing was waiting.
            return strRead.Length;
        }

        /// <summary>
        /// WRITE a string of to the serial port stream
        /// </summary>
        /// <param name="strSend">to send string</param>
        public void Write(string strSend)
        {
            _innerComm.Write(strSend);
        }

        /// <summary>
        /// WRITE a string plus CR to the serial port stream
        /// </summary>
        /// <param name="strSend">to send string</param>
        public void WriteLine(string strSend)
        {
            _innerComm.WriteLine(strSend);
        }

        /// <summary>
        /// 清空所有缓冲区（接收和发送）
        /// </summary>
        public void Clear()
        {
            _innerComm.DiscardInBuffer();
            _innerComm.DiscardOutBuffer();
        }

        /// <summary>
        /// 保存通讯器当前配置参数到本地文本文件
        /// </summary>
        /// <param name="path">文本文件完整名称</param>
        public void SaveConfig(string path)
        {
            _innerComm.Serial(path);
        }

        /// <summary>
        /// 从本地文本文件加载配置参数到通讯器
        /// </summary>
        /// <param name="path">文本文件完整名称</param>
        public void LoadConfig(string path)
        {
            // Replaces the port instance. The DataReceived handler attached in Open stays on the
            // old instance, so Open must run again before data events arrive.
            _innerComm = ExtendMethods.Deserial<QUADATIA.CommunicationLibrary.Win32Serial.Port>(path);
        }

        /// <summary>
        /// 写字符流用的时候先执行一次
        /// 这条命令是新安装上的
        /// </summary>
        public void DiscardInBuffer()
        {
            _innerComm.DiscardInBuffer();
        }

        private string mConfigPath;
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string ConfigPath
        {
            get
            {
                return mConfigPath;
            }
            set
            {
                mConfigPath = value;
            }
        }
    }
}
