/*
 * Opens an ICommunication port in the way the connection type needs (serial, several Bluetooth
 * variants, or a GPRS socket). It then delivers incoming bytes to a protocol parser and to OnData
 * subscribers. In direct mode, OnComm reads, buffers, parses and raises OnData on the port's event
 * thread. In message mode, OnCommMessage buffers the bytes, raises OnData and posts message 1280
 * to a window handle, and Dispatch parses the buffer later. AreMessage acts as a one-holder gate
 * on the shared _bzBuffer between OnCommMessage and Dispatch. CTS is shared with the protocol:
 * only Data mode lets the handlers read, Command lets the protocol use the port itself, and Close
 * sets Closing and waits for OnComm's Reading status to clear.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收端类
    /// </summary>
    /// <typeparam name="ProtocolType">GPS数据解释类型</typeparam>
    /// <typeparam name="MsgDataType">GPS数据格式类型</typeparam>
    public class Receive<ProtocolType, MsgDataType>
        : IDisposable
        where ProtocolType : Protocol<MsgDataType> 
        where MsgDataType : IDataType, new()
    {
        /// <summary>
        /// 数据分发的事件委托
        /// </summary>
        /// <param name="m"></param>
        /// <param name="commData"></param>
        public delegate void DataDispatched(MsgDataType m, byte[] commData);
        /// <summary>
        /// 定义事件
        /// </summary>
        public event DataDispatched OnData;
        
        /// <summary>
        /// 全局 当前窗口句柄.
        /// </summary>
        public static int MessageHandle = -1;

        /// <summary>
        /// Used as the buffer's starting capacity. OnComm clears the buffer once it holds more than
        /// 80% of this value, that is more than 3276 bytes.
        /// </summary>
        protected const int MAXBLOCK = 4096;
        /// <summary>
        /// 通信对象
        /// </summary>
        protected ICommunication m_comm;

        /// <summary>
        /// blOverDay makes both receive handlers and Dispatch return at once; Open resets it to
        /// false.
        /// </summary>
        public bool blMessageBigDataMode;
        public bool blOverDay;
        public bool ConnectLastGPS;

        /// <summary>
        /// 缓冲区数据
        /// </summary>
        protected List<byte> _bzBuffer = new List<byte>(MAXBLOCK);
        /// <summary>
        /// The setter also writes the static MessageHandle of the closed type
        /// Receive&lt;ProtocolGps, GpsData&gt;. Each closed generic type has its own static, so
        /// only that one type's static changes.
        /// </summary>
        int _nMessageHandle = -1;
        /// <summary>
        /// 主消息地址
        /// </summary>
        public int nMessageHandle
        {
            get { return _nMessageHandle; }
            set
            {
                _nMessageHandle = value;
                Receive<ProtocolGps, GpsData>.MessageHandle = value;
            }
        }


        /// <summary>
        /// When false, OnComm skips buffering and parsing and only raises OnData with the raw
        /// bytes.
        /// </summary>
        bool _usingAnalyzer = true;
        /// <summary>
        /// Reused by RaiseEventOnData to collect the handlers that threw, so they can be removed
        /// after the loop.
        /// </summary>
        List<DataDispatched> _errorHandler = new List<DataDispatched>();
        protected GpsCfg.CommType _communicationBy = GpsCfg.CommType.Serial;
        public string HpcName = string.Empty;

        /// <summary>
        /// 通信传输状态.
        /// </summary>
        public volatile CommTransStatus CTS = new CommTransStatus();
        /// <summary>
        /// The protocol's CTS is not linked here; Open makes that link, and so does the
        /// DataAnalyzer setter.
        /// </summary>
        public Receive(ICommunication comm, ProtocolType mp)
        {
            m_comm = comm;
            m_comm.NewLine = "\r\n";
            m_comm.WriteTimeout = 1000;
            m_comm.ReadTimeout = 3000;
            _mainProtocol = mp;
        }

        /// <summary>
        /// 接口方法
        /// </summary>
        public virtual void Dispose()
        {
            // Close resets the protocol message but does not dispose the port object.
            Close();
        }
        /// <summary>
        /// This flag chooses which handler Open attaches: OnCommMessage when true, OnComm when
        /// false.
        /// </summary>
        private bool m_blIsMessageMode = true;

        /// <summary>
        /// 通信端口
        /// </summary>
        public ICommunication Comm
        {
            get { return m_comm; }
        }

        /// <summary>
        /// 是否消息模式接收数据
        /// </summary>
        public bool IsMessageMode
        {
            get { return m_blIsMessageMode; }
            set
            {
                // Both handlers are detached before one is attached, so at most one of them
                // receives data. If the port is closed, only the flag is stored and Open attaches
                // the handler later.
                m_blIsMessageMode = value;
                if (m_comm != null && m_comm.IsOpen)
                {
                    m_comm.DataReceived -= new DataReceiveEventHandler(OnCommMessage);
                    m_comm.DataReceived -= new DataReceiveEventHandler(OnComm);
                    if (IsMessageMode)
                    {
                        //切换到消息机制,处理缓存中的数据
                        m_comm.DataReceived += new DataReceiveEventHandler(OnCommMessage);
                        // The gate is signalled so that the first OnCommMessage or Dispatch can
                        // enter.
                        AreMessage.Set();
                    }
                    else
                    {
                        m_comm.DataReceived += new DataReceiveEventHandler(OnComm);
                    }
                }
            }
        }

        /// <summary>
        /// This event starts unsignalled; OnCommMessage cannot take it until Open or IsMessageMode
        /// signals it.
        /// </summary>
        private System.Threading.AutoResetEvent AreMessage = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// 设置端口
        /// </summary>
        public int CommPort
        {
            get
            {
                // The port number is the first comma field. For example, "3,9600,8,1,None" gives
                // 3.
                return int.Parse(DeviceSetting.Split(",".ToCharArray())[0]);
            }
            set
            {
                // Only field 0 is replaced. Setting 5 on "3,9600,8,1,None" gives
                // "5,9600,8,1,None".
                string[] data = DeviceSetting.Split(",".ToCharArray());
                data[0] = value.ToString();
                string set = string.Empty;
                for (int i = 1; i < data.Length - 1; i++)
                {
                    set += data[i].ToString() + ",";
                }
                set += data[data.Length - 1].ToString();

                DeviceSetting = string.Format("{0},{1}", data[0], set);
            }
        }

        /// <summary>
        /// 波特率
        /// </summary>
        public int Baudrate
        {
            // The baud rate is the second comma field. The getter and the setter both need at
            // least two fields, or indexing throws.
            get { return int.Parse(DeviceSetting.Split(",".ToCharArray())[1]); }
            set
            {
                // Setting 115200 on "3,9600,8,1,None" gives "3,115200,8,1,None".
                string[] data = DeviceSetting.Split(",".ToCharArray());
                data[1] = value.ToString();
                string set = string.Empty;
                for (int i = 0; i < data.Length - 1; i++)
                {
                    set += data[i].ToString() + ",";
                }
                DeviceSetting = set + data[data.Length - 1].ToString();
            }
        }
        /// <summary>
        /// 设置连接端口
        /// </summary>
        public string DeviceSetting
        {
            get
            {
                return Comm.DeviceSetting;
            }
            set
            {
                Comm.DeviceSetting = value;
            }
        }
        /// <summary>
        /// GPS数据分析器
        /// </summary>
        public ProtocolType DataAnalyzer
        {
            get { return _mainProtocol; }
            protected set 
            { 
                _mainProtocol = value;
                // A new analyzer is given the same CTS object, so mode changes made here and in
                // the protocol stay in step.
                _mainProtocol.CTS = CTS;
            }
        }
        /// <summary>
        /// 是否使用分析器
        /// </summary>
        public bool UsingAnalyzer
        {
            get { return _usingAnalyzer; }
            set { _usingAnalyzer = value; }
        }
        /// <summary>
        /// 连接方式
        /// </summary>
        public GpsCfg.CommType CommunicationBy
        {
            get { return _communicationBy; }
            set
            {
                _communicationBy = value;
            }
        }
        #region 事件
        /// <summary>
        /// 直接获取端口数据事件处理函数
        /// </summary>
        /// <param name="device"></param>
        /// <param name="count"></param>
        void OnCommMessage(ICommunication device, int count)
        {
            //正在结束
            if (blOverDay || !Comm.IsOpen || CTS.Mode != CommTransStatus.RunMode.Data)
                return;
            //如果没有主消息句柄，清空数据
            if (nMessageHandle == -1)
            {
                // With no target window the bytes are thrown away, so they do not build up while
                // nothing would call Dispatch.
                Comm.DiscardInBuffer();
                return;
            }
            // If Dispatch holds the gate for 500 ms, the method returns without reading; the bytes
            // stay in the port for a later event. The finally below is skipped because the gate
            // was never taken.
            if (!AreMessage.WaitOne(500, false))
                return;
            try
            {
                // The buffer is emptied when it holds more than 3500 bytes, before new data is
                // appended; any unparsed bytes in it are lost.
                if (_bzBuffer.Count > 3500)
                    _bzBuffer.Clear();
                // Reads repeat while bytes keep arriving. OnData therefore fires once for each
                // chunk, before any parsing, so subscribers get the protocol message as it was
                // before these bytes.
                while (Comm.IsOpen && Comm.BytesToRead > 0)
                {
                    int nCount = Comm.BytesToRead;
                    byte[] data = new byte[nCount];
                    Comm.Read(data, 0, nCount);
                    RaiseEventOnData(data);
                    _bzBuffer.AddRange(data);
                    //让信号状态灯能够正常点亮
                    System.Threading.Thread.Sleep(30);
                }
                // One message is posted per batch, after all the reads and while the gate is still
                // held.
                QUADATIA.Win32.Win32API.PostMessage(nMessageHandle, 1280, 0, 0);
            }
            finally
            {
                //通知后台线程开始搜索数据
                AreMessage.Set();
            }
        }
        /// <summary>
        /// Parses what OnCommMessage buffered, under the same gate. If the gate is not free within
        /// 500 ms, nothing is parsed on this call.
        /// </summary>
        public void Dispatch()
        {
            if (blOverDay)
                return;
            if (AreMessage.WaitOne(500, false))
            {
                DataAnalyzer.SearchOne(_bzBuffer);
                DataAnalyzer.Analyze();
                AreMessage.Set();
            }
        }

        /// <summary>
        /// Its CTS is set in Open or by the DataAnalyzer setter, not by the constructor.
        /// </summary>
        protected ProtocolType _mainProtocol;
        /// <summary>
        /// 直接获取端口数据事件处理函数
        /// </summary>
        /// <param name="device"></param>
        /// <param name="count"></param>
        void OnComm(ICommunication device, int count)
        {
            // The Reading status blocks re-entry while a read is in progress, and Close spins on
            // the same status.
            if (blOverDay || !Comm.IsOpen || CTS.Status == CommTransStatus.RunStatus.Reading || CTS.Mode != CommTransStatus.RunMode.Data)
                return;

            try
            {
                // From here until the finally, Close waits and any overlapping OnComm call returns
                // at once.
                CTS.Status = CommTransStatus.RunStatus.Reading;
                int nCount = m_comm.BytesToRead;
                byte[] data = new byte[nCount];
                m_comm.Read(data, 0, nCount);
                if (UsingAnalyzer)
                {
                    //启用分析器来分析读取到的数据
                    if (_bzBuffer.Count > MAXBLOCK * 0.8)
                        _bzBuffer.Clear();
                    // The whole buffer is handed to SearchOne, which may remove consumed bytes
                    // from it. Bytes it leaves behind are combined with the next read.
                    _bzBuffer.AddRange(data);
                    //搜索有效数据段
                    _mainProtocol.SearchOne(_bzBuffer);
                    //分析
                    _mainProtocol.Analyze();

                }
                //数据分发事件
                RaiseEventOnData(data);

                data = null;
            }
            catch (Exception ex)
            {
                // Errors are appended to log.txt in the program folder and are not passed on, so
                // the port keeps raising events.
                QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + "log.txt", "Receiv数据接收错误：" + ex.Message + "  " + ex.StackTrace + "\r\n");
            }
            finally
            {
                // Setting Idle in the finally lets Close's wait loop end, even after an exception.
                CTS.Status = CommTransStatus.RunStatus.Idle;
            }
        }

        /// <summary>
        /// Each subscriber is removed one at a time; after this, OnData is null.
        /// </summary>
        public void ClearAllEventHandler()
        {
            if (this.OnData == null)
                return;
            foreach (DataDispatched Handler in this.OnData.GetInvocationList())
            {
                this.OnData -= Handler;
            }
            
        }
        
        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="commData"></param>
        protected void RaiseEventOnData(byte[] commData)
        {
            // Each handler is called on its own, so one failure does not skip the rest. Exceptions
            // other than InvalidOperationException propagate to the caller.
            if (OnData != null)
            {
                _errorHandler.Clear();
                foreach (DataDispatched Handler in OnData.GetInvocationList())
                {
                    try
                    {
                        Handler(_mainProtocol.Msg, commData);
                    }
                    catch (System.InvalidOperationException)
                    {
                        _errorHandler.Add(Handler);
                        //绑定的Form关闭了.出错引发异常,删除异常绑定的Form窗体
                    }
                }
                //删除出错的对象
                foreach (DataDispatched Handler in _errorHandler)
                {
                    OnData -= Handler;
                }
            }
        }

        /// <summary>
        /// Reads three lines: the connection type in upper case, the Bluetooth address, and port
        /// settings, to which ",8,1,None" is added. For example, "5,9600" becomes
        /// "5,9600,8,1,None".
        /// </summary>
        public bool GetConfig()
        {
            // The program folder, where frmBTSearch saves the choice.
            string path = QUADATIA_IO.CurrentPath;
            // A missing file returns false; Open then closes the port and fails.
            if (!File.Exists(path + SettingFile.GPSFname))
                return false;

            using (StreamReader sr = new StreamReader(path + SettingFile.GPSFname))
            {
                string str = sr.ReadLine();
                // The line must match the upper-cased constant exactly. Only the two Bluetooth
                // types are accepted, and any other text returns false.
                if (str == GpsCfg.BlueTooth_IC.ToUpper())
                {
                    CommunicationBy = GpsCfg.CommType.BlueTooth_IC;
                }
                else if (str == GpsCfg.BlueTooth_Stollmann.ToUpper())
                {
                    CommunicationBy = GpsCfg.CommType.BlueTooth_Stollmann;
                }
                else
                    return false;
                btAddress = sr.ReadLine();
                string str1 = sr.ReadLine();
                m_comm.DeviceSetting = str1 + ",8,1,None";
            }
            return true;

        }
        /// <summary>
        /// Set only by GetConfig, and passed to the Stollmann and IC opens in the ConnectLastGPS
        /// path.
        /// </summary>
        string btAddress = string.Empty;
        #endregion


        /// <summary>
        /// Closes the port first, then reopens it with the current DeviceSetting and
        /// CommunicationBy.
        /// </summary>
        public virtual bool Open(Form parent, EventHandler preOpen)
        {
            Close();
            return Open(parent, preOpen, this.DeviceSetting, this.CommunicationBy);
        }
        /// <summary>
        /// 打开,必须的,重写在打开之前要做的
        /// </summary>
        /// <returns></returns>
        public virtual bool Open(Form parent, EventHandler preOpen, string setting, GpsCfg.CommType ct)
        {
            // The overday stop is cleared, the port options are reset, and the protocol is linked
            // to this CTS before opening.
            blOverDay = false;
            m_comm.NewLine = "\r\n";
            m_comm.WriteTimeout = 1000;
            m_comm.ReadTimeout = 3000;
            DataAnalyzer.CTS = CTS;

            try
            {
                bool blOpenResult = false;
                DeviceSetting = setting;
                CommunicationBy = ct;
                //关闭事件处理
                m_comm.DataReceived -= new DataReceiveEventHandler(OnComm);
                // Each handler is removed twice, so that even a double subscription is fully
                // undone.
                m_comm.DataReceived -= new DataReceiveEventHandler(OnComm);
                m_comm.DataReceived -= new DataReceiveEventHandler(OnCommMessage);
                m_comm.DataReceived -= new DataReceiveEventHandler(OnCommMessage);


            //根据端口类型执行相应的打开操作.
            //延时操作，等待蓝牙反应过来
            if (ConnectLastGPS)
            {
                // In this path the saved file overrides both the setting and the ct arguments, and
                // the switch uses CommunicationBy.
                if (!GetConfig())
                {
                    Close();
                    return false;
                }
                switch (CommunicationBy)
                {
                    case GpsCfg.CommType.BlueTooth_Stollmann:
                        //延时等待蓝牙端口建立好
                        blOpenResult = BTSerialNoUI.Open_STM_BT(m_comm, CTS, btAddress);
                        break;
                    case GpsCfg.CommType.BlueTooth_Q5:
                        blOpenResult = BTSerialNoUI.Open_Q5(m_comm, CTS);
                        break;
                    case GpsCfg.CommType.BlueTooth_IC:
                        blOpenResult = BTSerialNoUI.Open_IC(m_comm, CTS, btAddress);
                        break;
                    case GpsCfg.CommType.BlueTooth_CF:
                        blOpenResult = BTSerialNoUI.Open_CF(m_comm);
                        break;
                    case GpsCfg.CommType.Serial_Q_Inner:
                    case GpsCfg.CommType.Serial:
                        if (!m_comm.IsOpen)
                            m_comm.Open();
                        blOpenResult = m_comm.IsOpen;
                        break;
                    case GpsCfg.CommType.GPRS:
                        // The cast throws if the port is not a SocketStream. The catch below then
                        // reports the error and returns false.
                        blOpenResult = ((SocketStream)m_comm).OpenNoUI();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // In this path the ct argument decides the open method, and the GPRS case hands
                // the parent form and the preOpen callback to the socket.
                switch (ct)
                {
                    case GpsCfg.CommType.BlueTooth_Stollmann:
                        //延时等待蓝牙端口建立好
                        blOpenResult = BTSerial.Open_STM_BT(m_comm, CTS);
                        break;
                    case GpsCfg.CommType.BlueTooth_Q5:
                        blOpenResult = BTSerial.Open_Q5(m_comm, CTS);
                        break;
                    case GpsCfg.CommType.BlueTooth_IC:
                        blOpenResult = BTSerial.Open_IC(m_comm, CTS);
                        break;
                    case GpsCfg.CommType.BlueTooth_CF:
                        blOpenResult = BTSerial.Open_CF(m_comm);
                        break;
                    case GpsCfg.CommType.Serial_Q_Inner:
                    case GpsCfg.CommType.Serial:
                        // Unlike the ConnectLastGPS path, this calls Open even if the port is
                        // already open.
                        m_comm.Open();
                        blOpenResult = m_comm.IsOpen;
                        break;
                    case GpsCfg.CommType.GPRS:
                        {
                            ((SocketStream)m_comm).m_parent = parent;
                            ((SocketStream)m_comm).m_preOpen = preOpen;
                            blOpenResult = m_comm.Open();
                        }
                        break;
                }
            }
            // On failure the port is closed and no handler is attached; on success, exactly one
            // handler is attached according to IsMessageMode.
            if (!blOpenResult)
            {
                    Close();
                }
                else
            {
                //端口打开成功设定打开消息调度机制
                    if (IsMessageMode)
                    {
                        m_comm.DataReceived += new DataReceiveEventHandler(OnCommMessage);
                        AreMessage.Set();
                    }
                    else
                    {
                        m_comm.DataReceived += new DataReceiveEventHandler(OnComm);
                    }
                }
                // The message is reset and the protocol initialised whether or not the open
                // succeeded. The result is the port's actual open state.
                DataAnalyzer.Msg.Reset();
                DataAnalyzer.Initialize();
                return m_comm.IsOpen;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // After this, Comm returns a fresh serial port instance, not the one that failed.
                m_comm = CommLibGlobal.CreateSerialPortInstance();
                return false;
            }

        }

        /// <summary>
        /// 关闭,必要时根据端口选择适当方法关闭，否则直接close就行
        /// </summary>
        /// <returns></returns>
        public virtual bool Close()
        {
            if (m_comm.IsOpen)
            {
                // Closing mode makes new handler calls return. The loop below then waits, pumping
                // UI events, until a read in progress in OnComm sets Idle.
                CTS.Mode = CommTransStatus.RunMode.Closing;
                while (CTS.Status == CommTransStatus.RunStatus.Reading)
                {
                    Application.DoEvents();
                }
                // Q5 chooses its close helper by ConnectLastGPS. Stollmann always uses the UI
                // helper. GPRS closes the port before running its extra cleanup.
                switch (CommunicationBy)
                {
                    case GpsCfg.CommType.BlueTooth_Q5:
                        {
                            if (ConnectLastGPS)
                            {
                                BTSerialNoUI.Close_Q5();
                            }
                            else
                            {
                                BTSerial.Close_Q5();
                            }
                            m_comm.Close();
                        }
                        break;
                    case GpsCfg.CommType.BlueTooth_Stollmann:
                        {
                            BTSerial.Close_STM_BT(m_comm, CTS);
                            m_comm.Close();
                        }
                        break;//进行清除并关闭蓝牙端口
                    case GpsCfg.CommType.GPRS:
                        {
                            m_comm.Close();
                            BTSerial.CloseGPRS();
                        }
                        break;
                    default:
                        m_comm.Close();
                        break;//正常关闭
                }
                // The mode goes back to Data, so handlers run normally after the next Open.
                CTS.Mode = CommTransStatus.RunMode.Data;
            }
            // The message is reset even when the port was already closed. The return is false once
            // the port is closed.
            DataAnalyzer.Msg.Reset();
            return m_comm.IsOpen;
        }


        #region 公共方法
        /// <summary>
        /// Null, empty and unparsable text all give 0. For example, "12.5" gives 12.5, and "abc"
        /// gives 0 through the catch. double.Parse uses the current culture.
        /// </summary>
        double MyParse(string field)
        {
            if (field == null || field == string.Empty)
            {
                return 0;
            }
            try
            {
                return double.Parse(field);
            }
            catch
            {
                return 0;
            }
        }
        #endregion
    }
}
