/*
 * Drives a serial port through Win32 calls on a raw handle kept as a uint, where uint.MaxValue
 * means closed. The constructor only stores the name, the baud rate and a CRLF NewLine. Open
 * creates the handle, sets one-second read and write timeouts and the DCB line settings, then
 * starts ListenThread, which raises DataReceived whenever the input queue holds bytes. Read,
 * Write, BytesToRead and ReadBufferSize all act on that handle, so they belong between Open and
 * Close; Close resets the handle, which ends the listener loop.
 */
namespace QUADATIA.CommunicationLibrary
{
    using System; 
    using System.Runtime.InteropServices; 
    using System.Windows.Forms; 
    using System.Text; 
    using System.Threading;
    using QUADATIA.Win32;

    public class MySerialPort
    {
        #region 定义事件及变量

        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const int OPEN_EXISTING = 3;

        private uint _baudRate = 19200;
        /// <summary>
        /// uint.MaxValue is the value CreateFile returns on failure; Open and IsOpen test against
        /// it and Close restores it.
        /// </summary>
        private uint _hComPort = uint.MaxValue;
        private uint _inBufferSize = 1024 * 4;
        private string _portName = "COM0";

        /// <summary>
        /// Handlers get no arguments; they call BytesToRead or ReadExisting themselves to learn
        /// what arrived.
        /// </summary>
        public delegate void SerialDataReceivedEventHandler();

        private event SerialDataReceivedEventHandler DataReceivedEvent;

        public event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                DataReceivedEvent += value;
            }
            remove
            {
                DataReceivedEvent -= value;
            }
        }

        #endregion
        string eol;
        public string NewLine
        {
            get
            {
                return eol;
            }
            set
            {
                eol = value;
            }
        }

        #region 构造函数
        public MySerialPort(string portName, int baudrate)
        {
            PortName = portName;
            BaudRate = (uint)baudrate;
            // WriteLine appends this, so lines end in carriage return plus line feed unless
            // NewLine is changed.
            NewLine = "\r\n"; 
        }
        #endregion

        #region 打开及关闭窗口
        public void Close()
        {
            Win32API.SetCommMask(_hComPort, 0);
            Win32API.CloseHandle(_hComPort);
            // Resetting the handle makes IsOpen false, which is the condition ListenThread checks
            // before each wait.
            _hComPort = uint.MaxValue;
        }
        #endregion

        /// <summary>
        /// 丢弃缓冲区有效字节数据
        /// </summary>
        public void DiscardInBuffer()
        {
            Win32API.PurgeComm(_hComPort, 0x0008);
        }

        #region 操作端口

        /// <summary>
        /// Runs on the thread Open starts. Each pass blocks in WaitCommEvent, then reads the queue
        /// count. Handlers run on this thread rather than the UI thread, so a handler that touches
        /// controls has to switch threads itself.
        /// </summary>
        private void ListenThread()
        {
            uint mask = 0;
            uint errors = 0;
            Win32API.COMSTAT comstat = new Win32API.COMSTAT();
            while (IsOpen)
            {
                // The mask result is not used; the input-queue count alone decides whether the
                // event is raised.
                mask = 0; 
                Win32API.WaitCommEvent(_hComPort, ref mask, IntPtr.Zero);
                comstat = new Win32API.COMSTAT();
                // ClearCommError is called for its COMSTAT output: cbInQue is the number of bytes
                // waiting in the input queue.
                Win32API.ClearCommError((uint)_hComPort, ref errors, ref comstat);
                if (comstat.cbInQue > 0 && DataReceivedEvent!=null)
                {
                    DataReceivedEvent();
                }
            }
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 设置DCB结构及其标志
        /// </summary>
        /// <param name="whichFlag"></param>
        /// <param name="setting"></param>
        /// <param name="dcb"></param>
        public static void SetDcbFlag(int whichFlag, int setting, ref Win32API.DCB dcb)
        {
            // Shifts setting to its bit position, clears that field and ORs the value in.
            // Positions 4 and 12 are two-bit fields, position 15 is a 17-bit field, and every
            // other position is one bit. Example: whichFlag 4, setting 2 gives 0x20; 0x3 << 4 =
            // 0x30 is cleared from flags, then 0x20 is set. The value must fit its field, or it
            // spills into the neighbouring bits.
            setting <<= whichFlag;
            uint flagField;
            if (whichFlag == 0x4 || whichFlag == 0xc)
            {
                flagField = 0x00000003;
            }
            else if (whichFlag == 0xf)
            {
                flagField = 0x0001ffff;
            }
            else
            {
                flagField = 0x00000001;
            }
            dcb.flags &= (~((flagField) << whichFlag));
            dcb.flags |= (uint)setting;
        }

        /// <summary>
        /// 初始化串口
        /// </summary>
        /// <returns></returns>

        public bool Open()
        {
            Win32API.DCB dcb = new Win32API.DCB();
            Win32API.COMMTIMEOUTS timeout = new Win32API.COMMTIMEOUTS();

            // Share mode 0 opens the port exclusively, and OPEN_EXISTING fails if the port is
            // absent. On failure the error is shown and false is returned, and the handle stays
            // uint.MaxValue.
            _hComPort = Win32API.CreateFile(PortName, GENERIC_READ | GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
            if (_hComPort == uint.MaxValue)
            {
                MessageBox.Show("打开串口端口失败" + PortName);
                //获取系统总线最后的错误
                uint errors = Win32API.GetLastError();
                MessageBox.Show("获取系统总线最后的错误:" + errors.ToString());
                return false;
            }
            Win32API.GetCommTimeouts((uint)_hComPort, ref timeout);
            // With a multiplier of 0 and a constant of 1000, ReadFile returns after about one
            // second at most with whatever has arrived; writes get the same bound.
            timeout.ReadTotalTimeoutConstant = 1000;
            timeout.ReadTotalTimeoutMultiplier = 0;
            timeout.WriteTotalTimeoutMultiplier = 0;
            timeout.WriteTotalTimeoutConstant = 1000;


            Win32API.SetCommTimeouts((uint)_hComPort, ref timeout);
            Win32API.SetCommMask(_hComPort, 1);
            Win32API.GetCommState(_hComPort, ref dcb);
            // DCBlength must hold the struct size. Zeroing flags means only the SetDcbFlag calls
            // below decide the flag bits, whatever GetCommState returned.
            dcb.DCBlength = Marshal.SizeOf(dcb);
            dcb.BaudRate = (int)BaudRate;
            dcb.flags = 0;
            dcb.ByteSize = 8;
            dcb.StopBits = 0;//stop bit
            dcb.Parity = 0;//没有校验位

            SetDcbFlag(0, 1, ref dcb);
            SetDcbFlag(1, 0, ref dcb);           //奇偶校验使能
            SetDcbFlag(2, 0, ref dcb);      //CTS发送的流控
            SetDcbFlag(3, 0, ref dcb);      //DSR发送的流控
            SetDcbFlag(4, 0, ref dcb);      //DTR输出设定：0-下降， 1-上升， 2-握手
            SetDcbFlag(6, 0, ref dcb);  //对DSR接收的灵敏度
            SetDcbFlag(9, 1, ref dcb);             //XON/XOFF接收的流控
            SetDcbFlag(8, 0, ref dcb);              //XON/XOFF发送的流控
            SetDcbFlag(10, 0, ref dcb);        //使用ErrorChar替代无效的工作字符
            SetDcbFlag(11, 0, ref dcb);             //空字符清除
            SetDcbFlag(12, 0, ref dcb);      //RTS设定：2-握手， 1-置高， 0-置低
            SetDcbFlag(14, 0, ref dcb);     //通讯发生错误时终止读写
            dcb.wReserved = 0;            //未使用，必须设为0
            dcb.XonLim = 0;               //接收缓冲区XON字符发送前的最小可用数量
            dcb.XoffLim = 0;              //接收缓冲区XOFF字符发送前的最小可用数量
            dcb.XonChar = 0;              //发送/接收的XON字符
            dcb.XoffChar = 0;             //发送/接收的XOFF字符   
            dcb.ErrorChar = 0;            //发送/接收的代替无效字符
            dcb.EofChar = 0;              //缓冲区数据的结束符
            dcb.EvtChar = 0;              //事件字符
            dcb.wReserved1 = 0;           //未使用，必须设为0
            //设置串口状态
            if (!Win32API.SetCommState(_hComPort, ref dcb))
            {
                uint errors = Win32API.GetLastError();
                MessageBox.Show("设置串口状态失败" + errors.ToString());
                return false;
            }
            // The listener starts only after SetCommState succeeds. It is not marked as background
            // and loops until IsOpen turns false.
            Thread mT = new Thread(ListenThread);
            mT.Start(); 
            return true;
        }

        #endregion

        #region 操作流

        /// <summary>
        /// 从串口输入缓冲区读取一段数据
        /// </summary>
        /// <param name="buffer">存放数据的缓冲区</param>
        /// <param name="startPos">缓冲区内数据的起始位置</param>
        /// <param name="count">读取数据的最大长度</param>
        /// <returns>实际读取的数据长度</returns>
        public int Read(byte[] buffer, int startPos, int count)
        {
            uint read = 0;
            Win32API.COMSTAT comstat = new Win32API.COMSTAT();
            Win32API.ClearCommError((uint)_hComPort, ref read, ref comstat);
            byte[] inBuffer = new byte[count];
            // ReadFile overwrites count with the number of bytes actually read within the
            // one-second timeout, so only that many are copied. Example: with count 100 and 40
            // bytes arriving in time, 40 bytes are copied to buffer from startPos and 40 is
            // returned.
            Win32API.ReadFile((uint)_hComPort, inBuffer, count, ref count, IntPtr.Zero);
            Array.Copy(inBuffer, 0, buffer, startPos, count);
            return count;
        }
        
        #region 读写操作
        /// <summary>
        /// 从输出缓冲器读取一切数据
        /// </summary>
        /// <returns></returns>
        public string ReadExisting()
        {
            // Asks for exactly the queued byte count. If fewer come back, those bytes are dropped
            // and an empty string is returned, the same as for an empty queue.
            int length = BytesToRead;
            if (length > 0)
            {
                byte[] revbuffer = new byte[length];
                if (Read(revbuffer, 0, revbuffer.Length) == length)
                {
                    return ASCIIEncoding.ASCII.GetString(revbuffer, 0, revbuffer.Length);
                }
            }
            return string.Empty;

        }
         /// <summary>
        /// 向输出缓冲器写数据
        /// </summary>
        public void Write(string strWrite)
        {
            // Characters outside ASCII are encoded as '?'. No newline is added here, unlike
            // WriteLine.
            byte[] writeBytes = ASCIIEncoding.ASCII.GetBytes(strWrite);
            Write(writeBytes, 0, writeBytes.Length);
        }
        ///<summary>
        /// 向输出缓冲器写数据(自动附加换行符)
        /// </summary>
        ///<param name="strSend">要下载的数据</param>
        public void WriteLine(string line)
        {
            Write(line + NewLine);
        }
        /// <summary>
        /// 向串口发送缓冲区写入一段数据
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="startPos"></param>
        /// <param name="count"></param>
        public void Write(byte[] buffer, int startPos, int count)
        {
            uint errors = 0;
            Win32API.COMSTAT comstat = new Win32API.COMSTAT();
            Win32API.ClearCommError((uint)_hComPort, ref errors, ref comstat);
            // WriteFile waits up to the one-second write timeout. The bytes-written count goes
            // back into count but is not returned.
            Win32API.WriteFile((uint)_hComPort, buffer, count, ref count, IntPtr.Zero);
        }

        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// 波特率
        /// </summary>
        public uint BaudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }

        /// <summary>
        /// 输出缓突区有效字节数
        /// </summary>
        public int BytesToRead
        {
            get
            {
                uint errors = 0;
                Win32API.COMSTAT comstat = new Win32API.COMSTAT();
                Win32API.ClearCommError((uint)_hComPort, ref errors, ref comstat);
                return comstat.cbInQue;
            }
        }

        /// <summary>
        /// 用来判断端口是否打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return !(_hComPort == uint.MaxValue);
            }
        }

        /// <summary>
        /// 端口名
        /// </summary>
        public string PortName
        {
            get
            {
                return _portName;
            }
            set
            {
                // A missing trailing colon is added, so "COM1" and "COM1:" both become "COM1:",
                // which is the form Open passes to CreateFile.
                _portName = value;
                if (!_portName.EndsWith(":"))
                {
                    _portName += ":";
                }
            }
        }

        /// <summary>
        /// 输入缓冲区的字节数
        /// </summary>
        public uint ReadBufferSize
        {
            get
            {
                return _inBufferSize;
            }
            set
            {
                // SetupComm runs at once on the current handle with a 2048-byte output queue, so
                // the size reaches the driver only if it is set while the port is open.
                _inBufferSize = value;
                Win32API.SetupComm((uint)_hComPort, _inBufferSize, 2048);
            }
        }
        #endregion
    }
}
