/*
 * Carries text and bytes over a TCP socket to a server reached through a GPRS link, behind the
 * same ICommunication members the serial ports use. Open shows FrmGPRSSet, takes the socket and
 * credentials it returns, and starts HadConnectServe on a background thread; that thread polls the
 * socket and raises DataReceived while bytes are waiting. After fifty seconds with no incoming
 * data it hands over to CutAndReConnect, which stops the other threads and runs ReConnect.
 * ReConnect closes the socket, connects again with up to four attempts, checks the link with an
 * ##NR command, logs in with ##NL, and then starts a new heartbeat. These threads all replace and
 * close the shared _innerSocket, and Close aborts them before closing it.
 */
namespace QUADATIA.CommunicationLibrary
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using QUADATIA.CommunicationLibrary.Properties;
    using QUADATIA.Win32;

    /// <summary>
    /// GPRS通讯端口类
    /// </summary>
    /// <remarks>
    /// 正式通讯前，先进入指令模式，通过相关指令配置GPRS模块（使用相应指令设置网络通讯中虚拟机IP、USERID号、QOS数据等）。
    /// </remarks>
    public class SocketStream : ICommunication
    {
        #region 定义变量
        /// <summary>
        /// IP地址
        /// </summary>
        private string _IPAdress = string.Empty;
        /// <summary>
        /// 端口号
        /// </summary>
        private string _PortString = string.Empty;
        /// <summary>
        /// 用户名
        /// </summary>
        private string _UserIDString = string.Empty;
        /// <summary>
        /// 密码
        /// </summary>
        private string _PassWordString = string.Empty;

        /// <summary>
        /// 网络配置模式标识
        /// </summary>
        private bool m_bIsCommandMode = true;

        /// <summary>
        /// 网络通信的端口
        /// </summary>
        private Socket _innerSocket;

        /// <summary>
        /// IP端口
        /// </summary>
        private EndPoint _endPoint;

        /// <summary>
        /// 得到响应的回传数据缓冲区
        /// </summary>
        private List<byte> m_GetResponseData = new List<byte>(MAXSIZA);
        private const int MAXSIZA = 8192;//网络通讯中接受信息的缓冲数据区
        /// <summary>
        /// The parameterless Open passes these two public fields to Open(Form, EventHandler), so
        /// they must be set before that call; preOpen may be null.
        /// </summary>
        public Form m_parent;
        public EventHandler m_preOpen;
        /// <summary>
        /// 接收到数据时触发的事件
        /// </summary>
        private DataReceiveEventHandler DataReceivedEvent;
        public event DataReceiveEventHandler DataReceived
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
        /// <summary>
        /// 网络通讯线程，检查是否处在接收主服务器数据状态
        /// </summary>
        private Thread m_ConnectThread;
        /// <summary>
        /// 重新联机线程，当网络链路超时时重建网络链路
        /// </summary>
        private Thread m_ReConnectThread;
        /// <summary>
        /// 网络桥接线程，网络链路超时时进入。
        /// </summary>
        private Thread m_bridgeThred;

        public string DeviceSetting
        {
            get
            {
                return (_IPAdress + ":" + _PortString + "&" + _UserIDString + "|" + _PassWordString);
            }
            set
            {
                // Splits on any of the three separators, so "host:port&user|pass" gives four
                // parts. A separator inside any field shifts the later values, and fewer than four
                // parts throws IndexOutOfRangeException.
                string[] str = value.Split(':', '&', '|');
                _IPAdress = str[0];
                _PortString = str[1];
                _UserIDString = str[2];
                _PassWordString = str[3];
            }
        }
        #endregion

        #region 打开方式

        /// <summary>
        /// 无界面方式打开
        /// </summary>
        /// <returns></returns>
        public bool OpenNoUI()
        {
            return false;
        }

        /// <summary>
        /// 带界面方式打开
        /// </summary>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public bool Open(Form parent, EventHandler preOpen)
        {
            // The dialog starts from the current DeviceSetting. preOpen receives the form as
            // sender before it is shown, so a caller can adjust the form.
            FrmGPRSSet frmSet = new FrmGPRSSet(parent, DeviceSetting);
            if (preOpen != null)
            {
                preOpen(frmSet, new EventArgs());
            }
            if (frmSet.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result copies the dialog's socket, endpoint and credentials; a cancel
                // changes no field and starts no thread.
                _innerSocket = frmSet.socket;
                _endPoint = frmSet.endPoint;
                _IPAdress = frmSet.IPString;
                _PortString = frmSet.PortString;
                _UserIDString = frmSet.UserIDString;
                _PassWordString = frmSet.PassWordString;
                m_ConnectThread = new Thread(HadConnectServe);
                m_ConnectThread.IsBackground = true;
                m_ConnectThread.Start();
                return true;
            }
            return false;
        }
        #endregion

        #region 属性
        int setBufSize;
        public int SetBufferSize
        {
            get
            {
                return setBufSize;
            }
            set
            {
                setBufSize = value;
            }
        }

        //3:0D
        string eol = ((char)3).ToString() + (char)0x0D;
        /// <summary>
        /// 换行符
        /// </summary>
        public string NewLine
        {
            get
            {
                return eol;
            }
            // Assignments are ignored. NewLine is always the character with code 3 followed by a
            // carriage return, and WriteLine appends it.
            set
            {

            }
        }
        /// <summary>
        /// WriteTimeout and ReadTimeout are only stored; Read and Write here do not apply them to
        /// the socket.
        /// </summary>
        int writeTimeout = 0;
        /// <summary>
        /// 写超时
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                return writeTimeout;
            }
            set
            {
                writeTimeout = value;
            }
        }
        int readTimeout = 0;
        public int ReadTimeout
        {
            get
            {
                return readTimeout;
            }
            set
            {
                readTimeout = value;
            }
        }
        public bool IsOpen
        {
            get
            {
                // The catch turns a null socket, whether before Open or after CutConnect, into
                // false.
                try
                {
                    return _innerSocket.Connected;
                }
                catch
                {
                    return false;
                }
            }
        }
        string configPath = string.Empty;
        public string ConfigPath
        {
            get
            {
                return configPath;
            }
            set
            {
                configPath = value;
            }
        }

        #endregion

        #region 关闭
        public bool Open()
        {
            return Open(m_parent, m_preOpen);
        }
        /// <summary>
        /// GPRS通讯端口关闭方法
        /// </summary>
        public bool Close()
        {
            // Both paths stop the threads and close the socket; only on Windows CE is the RAS
            // connection hung up as well.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return CloseCE();
            }
            else
            {
                return ClosePC();
            }
        }
        /// <summary>
        /// PC通讯端口的关闭方法
        /// </summary>
        public bool ClosePC()
        {
            #region 关闭通讯

            // Each thread is aborted, then joined. A thread that was never created is null, and
            // the exception from that is swallowed so the remaining steps still run.
            try
            {
                m_ConnectThread.Abort();
                m_ConnectThread.Join();
            }
            catch
            {
            }
            try
            {
                m_ReConnectThread.Abort();
                m_ReConnectThread.Join();
            }
            catch
            {
            }
            try
            {
                m_bridgeThred.Abort();
                m_bridgeThred.Join();
            }
            catch
            {
            }

            CutConnect();

            #endregion 

            return true; 
        }
        /// <summary>
        /// Windows CE 通讯端口的关闭方法
        /// </summary>
        public bool CloseCE()
        {
            #region 关闭 

            #region 终止所有线程

            try
            {
                m_ConnectThread.Abort();
                m_ConnectThread.Join();
            }
            catch
            {
            }
            try
            {
                m_ReConnectThread.Abort();
                m_ReConnectThread.Join();
            }
            catch
            {
            }
            try
            {
                m_bridgeThred.Abort();
                m_bridgeThred.Join();
            }
            catch
            {
            }
            #endregion
         
            CutConnect(); 
            RasManager.Instance.HangUp();
            #endregion 

            return true; 
        }
        #endregion

        #region 读写操作
        /// <summary>
        /// 输出缓突区有效字节数
        /// </summary>
        public int BytesToRead
        {
            get
            {
                try
                {
                    // Returns 0 instead of throwing when there is no socket.
                    return _innerSocket.Available; 
                }
                catch
                {
                    return 0; 
                }
                
            }
        }
        /// <summary>
        /// 从输出缓冲器读取一切数据
        /// </summary>
        /// <returns></returns>
        public string ReadExisting()
        {
            string strValue = string.Empty;  //当前包数据
            Read(ref strValue);
            return strValue;
        }
        /// <summary>
        /// 读数据函数
        /// </summary>
        public int Read(byte[] buffer, int startPos, int count)
        {
            // A reader that saw data a command has since taken asks for 0 bytes; a blocking
            // Receive would then wait for the next data, holding the reader's status.
            if (count == 0)
                return 0;
            try
            {
                // Receive blocks until at least one byte arrives and may return fewer than count.
                // Any exception, including one from a missing socket, is reported as 0 bytes, the
                // same value an orderly close by the server gives.
                return _innerSocket.Receive(buffer, startPos, count, SocketFlags.None);

            }
            catch 
            {
                return 0;
                 
            }
        }
        /// <summary>
        /// 写数据函数
        /// </summary>
        public void Write(byte[] buffer, int startPos, int count)
        {
            try
            {
                // Exceptions from Send are caught and dropped, and the method returns normally
                // either way.
                _innerSocket.Send(buffer, startPos,count, SocketFlags.None);
            }
            catch
            {
                 
            }
        }


        /// <summary>
        /// 向输出缓冲器输出数据
        /// </summary>
        /// <param name="strRead"></param>
        public int Read(ref string strRead)
        {
            // The buffer is sized to the bytes already waiting, so one call returns at most what
            // had arrived. strRead keeps its old value if Receive throws.
            byte[] bReceBuffer = new byte[BytesToRead];
            try
            {
                int length = _innerSocket.Receive(bReceBuffer);
                strRead = ASCIIEncoding.ASCII.GetString(bReceBuffer, 0, length);
                return length; 
            }
            catch
            {
                return 0;
            }
            
        }
        /// <summary>
        /// 向输出缓冲器写数据
        /// </summary>
        public void Write(string strSend)
        {
            try
            { 
                // ASCII encoding sends '?' for any character above 0x7F. As in the byte overload,
                // exceptions are dropped.
                _innerSocket.Send(System.Text.ASCIIEncoding.ASCII.GetBytes(strSend));
            }
            catch
            { 
 
            }
        }
        ///<summary>
        /// 向输出缓冲器写数据(自动附加换行符)
        /// </summary>
        ///<param name="strSend">要下载的数据</param>
        public void WriteLine(string strSend)
        {
            Write(strSend + NewLine);
        }
        /// <summary>
        /// 清空缓冲，丢弃有效数据
        /// </summary>
        public void Clear()
        {
            // Reads and drops whatever is waiting at this moment; bytes that arrive later stay
            // queued.
            ReadExisting();
        }

        /// <summary>
        /// 配置串口，并写到指定地方
        /// </summary>
        public void SaveConfig(string path)
        {
            _innerSocket.Serial(path); 
        }

        /// <summary>
        /// 从指定地方加载串口配置文件。（保护已有配置）
        /// </summary>
        public void LoadConfig(string path)
        {
            _innerSocket = ExtendMethods.Deserial<Socket>(path);
        }

        //丢弃数据
        public void DiscardInBuffer()
        {

        }
        #endregion

        /// <summary>
        /// 模拟一个心跳服务。连接心跳服务要保持与服务器的网络链路。为使网络设备能够每次能迅速接入网络，应该保持网络常开。
        /// </summary>
        private void HadConnectServe() 
        {
            // Sleeps 100 ms on each pass that finds nothing waiting. On a pass that finds bytes it
            // raises DataReceived with the current Available count and does not sleep, so the
            // event keeps firing until handlers read the data. Any exception ends the thread
            // silently, including an abort from Close or CutAndReConnect and a null socket.
            try
            {
                int ti0 = Environment.TickCount;
                while (true)
                {
                    // Tick differences stay correct across the TickCount wrap because int
                    // subtraction is unchecked. 5000 * 10 = 50000 ms, so fifty seconds without
                    // incoming data start a reconnect.
                    if (Environment.TickCount - ti0 > 5000 * 10)
                    {
                        // Clearing command mode makes ReStartNetWorkConnect close the current
                        // socket before it connects again.
                        m_bIsCommandMode = false;
                        try
                        {
                            // Any earlier bridge thread is stopped first. On the first timeout
                            // there is none, and the null reference exception is swallowed.
                            m_bridgeThred.Abort();
                            m_bridgeThred.Join();
                        }
                        catch
                        {
                        }
                        m_bridgeThred = new Thread(CutAndReConnect);
                        m_bridgeThred.IsBackground = true;
                        m_bridgeThred.Start();
                        // This heartbeat ends here; a new one starts only after a successful
                        // reconnect.
                        break;
                    }
                    int c = _innerSocket.Available;
                    if (DataReceivedEvent != null && c > 0)
                    {
                        DataReceivedEvent(this, _innerSocket.Available);
                    }
                    if (c > 0)
                    {
                        ti0 = Environment.TickCount;
                    }
                    else
                    {
                        Thread.Sleep(100);
                        continue;
                    }                   
                }
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
        }

        /// <summary>
        /// 关闭现有的网络链路并重建网络链路
        /// </summary>
        private void CutAndReConnect()
        {
            #region 终止所有线程
            
            // Runs on the bridge thread, so it stops the heartbeat and any earlier reconnect but
            // not itself, then starts the reconnect on its own background thread.
            try
            {
                m_ConnectThread.Abort();
                m_ConnectThread.Join();
            }
            catch
            {
            }
            try
            {
                m_ReConnectThread.Abort();
                m_ReConnectThread.Join();
            }
            catch
            {
            }

            #endregion

            m_ReConnectThread = new Thread(ReConnect);
            m_ReConnectThread.IsBackground = true;
            m_ReConnectThread.Start();
        }

        /// <summary>
        /// 重新联机，失败时提示断线
        /// </summary>
        private void ReConnect()
        {
            bool flag;

            #region 网络联机

            flag = ReStartNetWorkConnect();
            if (flag == true)
            {
                return;
            }
            else
            {
                // On failure the user is told the link broke, and GetGpsStateRelay is posted to
                // the window behind Receive<ProtocolGps, GpsData>.MessageHandle; PostMessage
                // queues it without waiting.
                MessageBox.Show(Resources.Msg_ConnectBreak);
                Win32API.PostMessage(Receive<ProtocolGps, GpsData>.MessageHandle, (int)MessageList.GetGpsStateRelay, 0, 0);
                return;
            }                    
            #endregion 
        }

        /// <summary>
        /// 重建网络链路的主体方法
        /// </summary>
        private bool ReStartNetWorkConnect()
        {
            bool flag;

            #region 重建网络链路
            
            // Command mode stays true until the first heartbeat timeout, so only after that is the
            // old socket closed first. A failed close returns false before any connect is tried.
            if (m_bIsCommandMode == false)
            {
                flag = CutConnect();
                if (flag == true)
                {
                    flag = ReConnectServer();
                    if (flag==true)
                    {
                        return true;
                    }
                    else
                    {
                       return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                flag = ReConnectServer();
                if (flag==true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion
        }

        /// <summary>
        /// 重新连接GPRS网络，包括验证用户合法性
        /// </summary>
        private bool ReConnectServer()
        {
            bool flag=false;
            #region 连接服务器

            if (flag == false)
            {
                // The loop checks i > 3 before each attempt, so ConnectServer runs at most four
                // times (i = 0 to 3). Each attempt follows a one-second pause, and the loop stops
                // at the first success.
                int i = 0;
                do
                {
                    if (i > 3)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        flag = ConnectServer();
                        i++;
                    }
                } while (flag == false);
                if (flag == false)
                {
                    return false;
                }
            }
            #endregion

            #region 检查GPRS模块是否在线

            if (flag == true)
            {
                // The login runs only after the online check returns true; both use the stored
                // user ID.
                flag = CheckGPSOnline(_UserIDString);
                if (flag == false)
                {
                    return false;
                }
            }

            #endregion

            #region 网络终端验证

            if (flag == true)
            {
                flag = SendNamePassword(_UserIDString, _PassWordString);
                if (flag == true)
                {
                    // The new heartbeat replaces any old one; the earlier thread is aborted but
                    // not joined.
                    if (m_ConnectThread != null)
                    {
                        m_ConnectThread.Abort();
                    }
                    m_ConnectThread = new Thread(HadConnectServe);
                    m_ConnectThread.IsBackground = true;
                    m_ConnectThread.Start();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;

            #endregion
        }

        /// <summary>
        /// 与服务器建立TCP/IP连接
        /// </summary>
        private bool ConnectServer()
        {
            // Each call builds a new socket from the stored strings. Only a SocketException from
            // Connect becomes false; a malformed address or port throws from Parse to the caller.
            IPAddress ip = IPAddress.Parse(_IPAdress);
            _endPoint = new IPEndPoint(ip, int.Parse(_PortString));
            _innerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                _innerSocket.Connect(_endPoint);
                return true;                
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// 检查GPRS调制解调器是否在线
        /// </summary>
        /// <param name="userID"></param>
        private bool CheckGPSOnline(string userID)
        {
            byte[] cmdBytes = new byte[41];
            cmdBytes[25] = 0x00;

            #region 用户设备号处理
            byte[] UserID = Encoding.Default.GetBytes(userID);
            // The user ID goes into the 41-byte payload at offset 27, cut to 9 bytes: an 11-byte
            // ID keeps only its first 9. Encoding.Default uses the system's ANSI code page.
            Array.Copy(UserID, 0, cmdBytes, 27, UserID.Length > 9 ? 9 : UserID.Length);
            #endregion

            #region 指令格式封装

            byte[] sendByte = ProtocolDallaRia.ConstructCommand("##NR", cmdBytes);

            #endregion

            try
            {
                _innerSocket.Send(sendByte);
            }
            catch (SocketException sockExp)
            {
                MessageBox.Show(sockExp.Message + sockExp.ErrorCode.ToString());
                return false;
            }

            int startTick = Environment.TickCount; //得到指定端口的数据
            int recLength;
            byte[] receiveData = null;
            List<byte> responseData = new List<byte>(64);
            while (true)
            {
                // The ten-second limit counts from the send. Available is polled again right away,
                // with no sleep between polls.
                if (Environment.TickCount - startTick > 10 * 1000)
                {
                    return false;
                }
                recLength = _innerSocket.Available;
                if (recLength > 0)
                {
                    receiveData = new byte[recLength];
                    _innerSocket.Receive(receiveData);
                    responseData.AddRange(receiveData);

                    // The whole reply is scanned again after each receive. A match needs at least
                    // 7 bytes from its start because byte ii + 6 holds the result. With 5 bytes
                    // received, Count - 0 = 5 < 7, so the scan stops and waits for more.
                    for (int ii = 0; ii < responseData.Count; ii++)
                    {
                        if((responseData.Count-ii)<7)
                        {
                            break;
                        }
                        if (responseData[ii] == '$' && responseData[ii + 1] == '$'
                            && responseData[ii + 2] == 'N' && responseData[ii + 3] == 'R')
                        {
                            // The first $$NR header decides: 0x30 at offset 6 returns true, and
                            // any other byte there returns false.
                            if (responseData[ii + 6] == 0x30)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证网络终端
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="password"></param>
        private bool SendNamePassword(string userID, string password)
        {
            #region SendData
            byte[] aryKey = new byte[42];

            //包括用户名
            byte[] strUserID = Encoding.Default.GetBytes(userID);
            // The user ID goes in at offset 1, at most 9 bytes, into the 42-byte payload.
            Array.Copy(strUserID, 0, aryKey, 1, strUserID.Length > 9 ? 9 : strUserID.Length);

            //发送密码
            byte[] MD5PassWord = Encoding.Default.GetBytes(FrmGPRSSet.StrToMD5(password));
            // The whole StrToMD5 text is copied. It must fit the 32 bytes from offset 10 to the
            // end of the array, or Array.Copy throws.
            Array.Copy(MD5PassWord, 0, aryKey, 10, MD5PassWord.Length);

            //封装指令格式
            byte[] sendByte = ProtocolDallaRia.ConstructCommand("##NL", aryKey);


            #endregion

            //发送指令
            try
            {
                _innerSocket.Send(sendByte); 
            }
            catch (SocketException socketExp)
            {
                MessageBox.Show(socketExp.Message + socketExp.ErrorCode.ToString());
                return false;
            }

            int startTick = Environment.TickCount;
            int recLength;
            byte[] receiveData = null;
            List<byte> responseData = new List<byte>(512);
            while (true)
            {
                // Uses the same reply scan as CheckGPSOnline, but looks for a $$NL header and
                // allows twelve seconds.
                if (Environment.TickCount - startTick > 12* 1000)
                {
                    return false;
                }
                recLength = _innerSocket.Available;
                if (recLength > 0)
                {
                    receiveData = new byte[recLength];
                    _innerSocket.Receive(receiveData);
                    responseData.AddRange(receiveData);

                    for (int ii = 0; ii < responseData.Count; ii++)
                    {
                        if ((responseData.Count-ii)<7)
                        {
                            break;
                        }
                        if (responseData[ii] == '$' && responseData[ii + 1] == '$'
                            && responseData[ii + 2] == 'N' && responseData[ii + 3] == 'L')
                        {
                            if (responseData[ii + 6] == 0x30)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 直接接收GPRS数据
        /// </summary>
        public bool ReceiveGprsData(ref byte[] bytData)
        {
            #region 读取数据

            try
            {
                // Blocks until data arrives and fills at most bytData.Length bytes; the received
                // count is not returned.
                _innerSocket.Receive(bytData);
                return true;
            }
            catch (SocketException socketExp)
            {
                MessageBox.Show("数据接收失败:" + socketExp.Message);
                // After a socket error the caller's array is replaced by a new zeroed 8-byte one
                // and false is returned; other exceptions pass to the caller.
                bytData = new byte[8];
                return false;
            }

            #endregion
        }

        /// <summary>
        /// 切断网络连接
        /// </summary>
        private bool CutConnect()
        {
            try
            {
                // Shutdown throws on a socket that is not connected; that is ignored and the
                // socket is still closed. The reference is dropped either way, and false reports
                // any other failure.
                try
                {
                    _innerSocket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                _innerSocket.Close();
                _innerSocket = null;
                return true;
            }
            catch
            {
                // This catch also covers a null socket, so CutConnect returns false when there is
                // no socket, and ReStartNetWorkConnect then gives up.
                _innerSocket = null;
                return false;
            }
        }
    }
}
