/*
 * Brings a GPRS data link up on the device, then opens a TCP connection to a server and logs in,
 * all inside a dialog that stands in for its parent form. The constructor takes the preset address
 * from the device string, reads a registry flag and the config file, and maps hot keys. OnLoad
 * either shows the link as ready at once or starts InitConnectGPRS on a worker thread, which
 * powers the modem, waits, checks the SIM, dials and posts each step to the UI through
 * BeginInvoke. Clicking OK validates and saves the input, connects with retries, runs the online
 * check and the login, and on success leaves the open socket in the public fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    public partial class FrmGPRSSet : Form
    {
        /// <summary>
        /// Every UI update from the worker thread goes through this one-string signature, so the
        /// handlers can be swapped in the UpdataUI field and queued with BeginInvoke.
        /// </summary>
        private delegate void UpdataUIControl(string str);		//更新UI的委托

        /// <summary>
        /// Hidden when this form is first activated, and shown again at this form's position when
        /// it closes.
        /// </summary>
        public Form parentForm = null;
        /// <summary>
        /// The four connection strings are the form's model: UpDateData copies them into the text
        /// boxes, GetDataFromUI copies the boxes back, and SaveConfig writes them to disk.
        /// </summary>
        public string IPString = string.Empty;
        public string PortString = string.Empty;
        public string UserIDString = string.Empty;
        public string PassWordString = string.Empty;
        /// <summary>
        /// Makes sure the parent is hidden only on the first activation and not every time the
        /// dialog regains focus.
        /// </summary>
        private bool inited = false;
        /// <summary>
        /// Reassigned by InitConnectGPRS to pick the next handler. Each BeginInvoke keeps the
        /// delegate it was given, so changing the field later does not affect calls already queued.
        /// </summary>
        private UpdataUIControl UpdataUI = null;               //创建更新UI的委托的实例
        private bool isWiFi = false;
        private string configPath = string.Empty;
        /// <summary>
        /// Set only when OnLoad starts the GPRS sequence. In every other case it stays null, and
        /// the Abort calls in UpdateUIProOK and btnCancel_Click then throw inside their empty catch
        /// blocks.
        /// </summary>
        private Thread m_StartInitThread = null;
        /// <summary>
        /// Public so that the caller can use the logged-in connection after the dialog returns OK.
        /// ConnectServer replaces both fields on every attempt.
        /// </summary>
        public Socket socket = null;
        public EndPoint endPoint = null;
        /// <summary>
        /// Picks the longer power-up wait in InitConnectGPRS: six 3-second steps instead of four
        /// 2-second ones.
        /// </summary>
        private bool isGPRS = false;

        #region 初始化


        /// <summary>
        /// 构造
        /// </summary>
        public FrmGPRSSet(Form pForm, string deviceString)
        {
            InitializeComponent();

            #region 隐藏原窗口

            // The parent is only stored here. OnActivated hides it and OnClosing shows it again.
            parentForm = pForm;
            #endregion

            #region 取预设的IP地址和端口

            // SocketStream.DeviceSetting is "ip:port&user|password".
            string[] strArr = deviceString.Split(':', '&', '|');
            // A string with fewer than three separators throws IndexOutOfRangeException here.
            // These values usually do not last: LoadConfig below replaces them with defaults when
            // the file is missing, or with its first line when that line parses. They stay only
            // when the file is empty (ReadLine gives null) or when its first line fails to parse
            // before all four fields are set.
            IPString = strArr[0];
            PortString = strArr[1];
            UserIDString = strArr[2];
            PassWordString = strArr[3];

            #endregion //判断是否有网络

            // Any registry failure leaves isGPRS false, which gives the shorter wait.
            try  //从注册表读取IP，得知当前的运行环境网络情况
            {
                Microsoft.Win32.RegistryKey rk =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\QUADATIA\\GpsHelper\\", true);
                if (rk != null)
                {
                    // GetValue falls back to an empty string, so a missing value also gives false.
                    isGPRS = (rk.GetValue("IP", "").ToString()=="GPRS");
                }
            }
            catch { }

            //设置配置文件的路径
            configPath = QUADATIA_IO.CurrentPath + "gprsset.cfg";
            // Must run after InitializeComponent, because it ends with UpDateData writing into the
            // text boxes.
            LoadConfig();
            //注册热键
            CHotKey HotKey = new CHotKey(this, true);
            // Enter and Escape go to the same handlers as the buttons, so keyboard input follows
            // exactly the same validation and shutdown path.
            HotKey.HotKeyMap.Add(Keys.Enter, new EventHandler(btnOK_Click));		//回车键等于点击“确定”按键
            HotKey.HotKeyMap.Add(Keys.Escape, new EventHandler(btnCancel_Click));	//ESC键等于点击“关闭”按键
        }

        /// <summary>
        /// 加载窗体事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Without a parent form none of the layout or network start-up runs, and the OK button
            // keeps its designer state.
            if (parentForm != null)
            {
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    //设置窗体大小
                    this.FormBorderStyle = FormBorderStyle.None;
                    // On Windows CE the dialog has no border or control box so that it can fill
                    // the parent's area.
                    this.ControlBox = false;

                    //如果是Wifi或者是本机上网
                    if (isWiFi || CheckOnline())
                    {
                        // An existing connection skips the whole power-up sequence: the progress
                        // bar goes to 20, both step icons show success, and OK is enabled.
                        UpdateUIOpenGprs("1");
                        UpdateUIProOK("queding");
                    }
                    else
                    {
                        //开启线程，接通GPRS
                        m_StartInitThread = new Thread(this.InitConnectGPRS);
                        // Started from OnLoad so the form can paint while the worker thread sleeps
                        // and talks to the modem.
                        m_StartInitThread.Start();
                    }

                }
                else
                {
                    // Off Windows CE no modem sequence runs: the steps are marked done at once and
                    // the window gets a normal border.
                    UpdateUIOpenGprs("1");
                    UpdateUIProOK("queding");
                    bool bV = this.Visible;
                    // Hiding the form while the border style and control box change, then
                    // restoring the earlier Visible value, keeps the rebuilt frame from showing
                    // mid-change.
                    this.Visible = false;
                    FormBorderStyle = FormBorderStyle.FixedSingle;
                    ControlBox = true;
                    this.MaximizeBox = false;
                    this.MinimizeBox = true;
                    this.Visible = bV;
                }
                // Copying the parent's bounds makes the dialog appear in place of the form it
                // hides.
                this.Location = parentForm.Location;
                this.Size = parentForm.Size;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 检测当前的网络
        /// </summary>
        /// <returns></returns>
        bool CheckOnline()
        {
            // Any exception from the status check goes back to OnLoad uncaught.
            return RasManager.Instance.CheckNetStatus();
        }

        /// <summary>
        /// 窗口被激活，隐藏主窗口
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if (!inited)
            {
                // Set before hiding, so later activations do nothing here.
                inited = true;
                if (parentForm != null)
                    parentForm.Hide();
            }

            base.OnActivated(e);
        }

        /// <summary>
        /// 退出时处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (parentForm != null)
            {
                // Passing this location back means the parent reappears where the user last saw
                // this dialog.
                parentForm.Location = this.Location;
                parentForm.Show();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public void LoadConfig()
        {
            LoadConfig(configPath);
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public void LoadConfig(string path)
        {
            // When the file is missing, built-in defaults replace the constructor's values. In
            // both branches UpDateData then refreshes the text boxes.
            if (!File.Exists(path))
            {
                IPString = "203.0.113.10";
                PortString = "8089";
                UserIDString = "user01";
                PassWordString = "<PASSWORD>";
            }
            else
            {
                // Only the first line is read. It is expected to hold IP, port, user and password
                // separated by commas.
                StreamReader reader = File.OpenText(path);
                try
                {
                    // Fields are assigned one at a time, so a line with only two values sets the
                    // IP and port and then throws; the catch then keeps the older user and
                    // password.
                    string[] cfgList = reader.ReadLine().Split(',');
                    IPString = cfgList[0];
                    PortString = cfgList[1];
                    UserIDString = cfgList[2];
                    PassWordString = cfgList[3];
                    reader.Close();
                }
                catch
                {
                    // Closes the reader on the failure path as well, because the try has no
                    // finally.
                    reader.Close();
                }
            }
            UpDateData();
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void SaveConfig()
        {
            SaveConfig(configPath);
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public void SaveConfig(string path)
        {
            // CreateText overwrites the whole file with one comma-separated line. A value that
            // itself contains a comma would shift the fields when LoadConfig reads them back.
            StreamWriter writer = File.CreateText(path);
            writer.WriteLine(IPString + "," + PortString + "," + UserIDString + "," + PassWordString);
            writer.Close();
        }

        /// <summary>
        /// 连接gprs流程
        /// </summary>
        private void InitConnectGPRS()
        {
            // Runs on the worker thread, so no control is touched directly. Each step queues a
            // handler onto the UI thread with BeginInvoke, and the field is reassigned to pick
            // which handler comes next.
            UpdataUI = UpdateUIOpenGprs;
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // A failed power-up posts "0" to UpdateUIOpenGprs, which shows the failure icon,
                // and the sequence stops there.
                if (OpenGprsPower())
                {
                    this.BeginInvoke(UpdataUI, "1");

                    // From here on each empty-string post adds 20 to the progress bar and wraps at
                    // 100. After the open step sets it to 20, the short wait goes 40, 60, 80, then
                    // 100 resets to 0.
                    UpdataUI = UpdateUIPro;
                    if (isGPRS)
                    {
                        // With the registry flag set, the six 3-second steps give the modem 18
                        // seconds before the SIM check, against 8 seconds on the other path.
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(3000);
                        this.BeginInvoke(UpdataUI, "");
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(2000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(2000);
                        this.BeginInvoke(UpdataUI, "");
                        System.Threading.Thread.Sleep(2000);
                        this.BeginInvoke(UpdataUI, "");
                    }

                    // CheckSIMCard returns false only on an explicit ERROR reply, so a silent or
                    // missing modem still goes on to dial.
                    if (CheckSIMCard())
                    {
                        // Only a return of exactly 1 counts as connected. A dial failure and a
                        // missing SIM both reach UpdateUIProOK, which shows the same no-card text
                        // for any string other than "queding".
                        if (NetDial() == 1)
                        {
                            System.Threading.Thread.Sleep(2000);
                            this.BeginInvoke(UpdataUI, "");
                            System.Threading.Thread.Sleep(2000);
                            this.BeginInvoke(UpdataUI, "");
                            System.Threading.Thread.Sleep(2000);
                            this.BeginInvoke(UpdataUI, "");
                            System.Threading.Thread.Sleep(2000);
                            this.BeginInvoke(UpdataUI, "");


                            UpdataUI = UpdateUIProOK;
                            // "queding" enables OK and aborts this same thread from the UI thread,
                            // so nothing should be placed after this post.
                            this.BeginInvoke(UpdataUI, "queding");
                        }
                        else
                        {
                            UpdataUI = UpdateUIProOK;
                            this.BeginInvoke(UpdataUI, "error");
                        }
                    }
                    else
                    {
                        UpdataUI = UpdateUIProOK;
                        this.BeginInvoke(UpdataUI, "noCard");
                    }
                }
                else
                {
                    this.BeginInvoke(UpdataUI, "0");
                }

            }
            else
            {
                // Off Windows CE, UptataUIPro only enables OK after two seconds. The progress bar
                // and the step icons stay as they were.
                this.BeginInvoke(UpdataUI, "1");
                UpdataUI = UptataUIPro;
                System.Threading.Thread.Sleep(2000);
                this.BeginInvoke(UpdataUI, "queding");
            }
        }

        #endregion

        #region 检测sim卡
        //检测sim卡是否插入是否可用
        bool CheckSIMCard()
        {
            try
            {
                // The modem's AT port depends on the ZCore model type. NewLine is a carriage
                // return, so each WriteLine ends an AT command with CR.
                SerialPort port = new SerialPort();
                if (ZCore.Instance.QSeriesType == ZCore.QType.A8 ||
                    ZCore.Instance.QSeriesType == ZCore.QType.QSeries)
                {
                    port.PortName = "COM8:";
                }
                else
                {
                    port.PortName = "COM2:";
                }
                port.BaudRate = 19200;
                port.RtsEnable = true;
                port.NewLine = "\r";
                port.Open();
                if (port.IsOpen)
                {
                    string xDate = string.Empty;
                    int iTick = Environment.TickCount;
                    int count = 0;
                    // Sends a SIM PIN status query, then collects replies until READY, ERROR or a
                    // 2.5-second timeout.
                    port.WriteLine("AT+CPIN?");
                    System.Threading.Thread.Sleep(200);
                    while (true)
                    {
                        // count starts at 0, so the first timeout bumps it, closes the port and
                        // returns true. A silent modem is treated as having a usable SIM.
                        if ((Environment.TickCount - iTick) > 2500)
                        {
                            if (count > 0)
                            {
                                port.WriteLine("AT+CPIN");
                                System.Threading.Thread.Sleep(200);
                            }
                            else
                            {
                                count++;
                                if (port.IsOpen)
                                {
                                    port.Close();
                                    port.Dispose();
                                }
                                return true;
                            }
                        }
                        if (port.BytesToRead > 0)
                        {
                            // Replies can arrive in pieces, so text is added to xDate and searched
                            // as a whole each time. "RE" followed later by "ADY" still matches.
                            xDate += port.ReadExisting();
                            if (xDate.IndexOf("READY") >= 0)
                            {
                                if (port.IsOpen)
                                {
                                    port.Close();
                                    port.Dispose();
                                }
                                return true;
                            }
                            else if (xDate.IndexOf("ERROR") >= 0)
                            {
                                // Only an ERROR reply makes the method return false.
                                break;
                            }
                        }
                    }
                    if (port.IsOpen)
                    {
                        port.Close();
                        port.Dispose();
                    }
                    return false;
                }
                else
                {
                    // A port that did not open, or any exception below, also returns true, so
                    // these errors never block the dial step.
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region 打开GPRS电源
        /// <summary>
        /// 打开GPRS电源
        /// </summary>
        /// <returns></returns>
        public bool OpenGprsPower()
        {
            int i = 0;
            int ret = 0;
            try
            {
                // Powering off first, with its errors ignored, starts each attempt from a known
                // state.
                ZCore.CloseGprs();
            }
            catch
            {
            }
            // i is incremented before the check, so OpenGprs is called at most four times (i = 1
            // to 4) while it keeps returning 0. Any nonzero result counts as success.
            do
            {
                i++;
                ret = ZCore.OpenGprs();
            } while (i <= 3 && ret == 0);
            if (ret != 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 拨号建立PPP链接

        //拨号建立PPP链接
        private byte NetDial()
        {
            UpdataUIControl uidelegate = null;
            try
            {
                // The empty strings are passed straight to DialUp. The caller treats a return of 1
                // as connected.
                return RasManager.Instance.DialUp("", "", "");
            }
            catch
            {
                // Posts "error" here, and InitConnectGPRS then posts "error" again when it sees
                // the 0, so the failure text is set twice.
                uidelegate = new UpdataUIControl(UpdateUIProOK);
                this.BeginInvoke(uidelegate, "error");
                return 0;
            }
        }
        #endregion

        #region 联通服务器,验证GPS在线,用户名密码验证
        //与服务器建立链接
        private bool ConnectServer()
        {
            // Parse exceptions are not caught here. btnOK_Click relies on GetDataFromUI having
            // already checked both values.
            IPAddress ip = IPAddress.Parse(IPString);
            endPoint = new IPEndPoint(ip, int.Parse(PortString));
            // A new socket is created on every call, replacing the public field even when the
            // connect then fails.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(endPoint);
                //增加延时处理，以合GPS管理程序需求
                System.Threading.Thread.Sleep(1000);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends an NR request with a zero request byte at offset 25 and the user name in bytes 27
        /// to 35 of a 41-byte payload. It then polls the socket for up to 10 seconds for a "$$NR"
        /// reply and returns true only when the reply byte 6 positions after the first '$' is 0.
        /// </summary>
        private bool CheckGPSOnline(string userID)
        {
            try
            {
                // Names longer than 9 encoded bytes are cut at 9. Shorter names leave the rest of
                // the field as zeros.
                byte[] data = new byte[41];
                data[25] = 0;//0请求验证
                byte[] tmp = Encoding.Default.GetBytes(userID);
                Array.Copy(tmp, 0, data, 27, tmp.Length > 9 ? 9 : tmp.Length);
                byte[] command = ProtocolDallaRia.ConstructCommand(ProtocolDallaRia.COMMAND_NR, data);

                socket.Send(command);

                int iTime = Environment.TickCount;
                byte[] read = null;
                List<byte> list = new List<byte>(64);
                while (true)
                {
                    // This loop polls socket.Available without sleeping, so it keeps the UI thread
                    // busy until a reply or the timeout.
                    if ((Environment.TickCount - iTime) > 10000)
                    {
                        return false;
                    }

                    int count = socket.Available;
                    if (count > 0)
                    {
                        read = new byte[count];
                        socket.Receive(read);
                        list.AddRange(read);

                        // Each pass rescans the whole buffer from the start. A match needs at
                        // least 7 bytes from i, because the status byte sits at i+6. For example,
                        // a 6-byte "$$NR.." fragment waits for more data.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list.Count - i < 7)
                            {
                                break;//这里
                            }
                            if (list[i] == '$' && list[i + 1] == '$' && list[i + 2] == 'N' && list[i + 3] == 'R')
                            {
                                if (list[i + 6] == (byte)0) return true;
                                else return false;
                            }
                        }
                    }
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends an NL login packet: user name in bytes 1 to 9 and the password's MD5 text from
        /// byte 10. It waits up to 12 seconds for a "$$NL" reply. err comes back as 1 on success, 0
        /// when rejected, -1 on timeout and -2 on a socket error.
        /// </summary>
        private bool SendNamePassword(string userID, string password, ref int err)
        {
            try
            {
                byte[] data = new byte[42];
                byte[] tmp1 = Encoding.Default.GetBytes(userID);
                Array.Copy(tmp1, 0, data, 1, tmp1.Length > 9 ? 9 : tmp1.Length);//字节11-19为用户名
                // The password is hashed using code page 936 (see GetEncoding), while the user
                // name uses Encoding.Default. A hash of at most 32 characters ends by byte 41 of
                // the 42-byte buffer.
                byte[] tmp = Encoding.Default.GetBytes(StrToMD5(password));
                Array.Copy(tmp, 0, data, 10, tmp.Length);
                byte[] command = ProtocolDallaRia.ConstructCommand(ProtocolDallaRia.COMMAND_NL, data);

                socket.Send(command);

                int iTime = Environment.TickCount;
                byte[] read = null;
                List<byte> list = new List<byte>(1024);
                while (true)
                {
                    if ((Environment.TickCount - iTime) > 12000)
                    {
                        err = -1;
                        return false;
                    }

                    int count = socket.Available;
                    if (count > 0)
                    {
                        read = new byte[count];
                        socket.Receive(read);
                        list.AddRange(read);

                        for (int i = 0; i < list.Count; i++)
                        {

                            if (list.Count - i < 7)
                            {
                                break;//这里
                            }
                            if (list[i] == '$' && list[i + 1] == '$' && list[i + 2] == 'N' && list[i + 3] == 'L')
                            {
                                // A zero status byte, 6 positions after the first '$', means the
                                // login was accepted.
                                if (list[i + 6] == 0)
                                {
                                    err = 1;
                                    return true;
                                }
                                else
                                {
                                    err = 0;
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (SocketException)
            {
                err = -2;
                return false;
            }
        }

        /// <summary>
        /// 清空接收缓存数据
        /// </summary>
        public void ClearGprsData()
        {
            int len = 0;
            try
            {
                // Discards only what has arrived at this moment. Data arriving later is kept. A
                // null socket throws inside the empty catch.
                len = socket.Available;
                if (len > 0)
                {
                    byte[] buf = new byte[len];
                    socket.Receive(buf);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 返回 code-page 936 即 GB2312 编码方式
        /// </summary>
        /// <returns></returns>
        public static Encoding GetEncoding()
        {
            try
            {
                // Falls back to Encoding.Default on platforms without code page 936, which changes
                // the bytes that get hashed.
                return Encoding.GetEncoding(936);
            }
            catch
            {
                return Encoding.Default;
            }
        }

        /// <summary>
        /// 定义一个MD5字符串转换方法,密码加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string StrToMD5(string str)
        {
            byte[] strArr = GetEncoding().GetBytes(str);//将字符转为字节 
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hashArr = md5.ComputeHash(strArr);//计算指定字节数组的哈希值 
            string encrypt = "";
            for (int i = 0; i < hashArr.Length; i++)
            {
                // Each byte is written with "x" and no padding, so 0x0A adds "a" and 0xFF adds
                // "ff". The result is between 16 and 32 characters, and the server compares
                // exactly this form.
                encrypt += hashArr[i].ToString("x");
            }

            return encrypt;
        }
        #endregion
        #region 窗口初始化时读取


        /// <summary>
        /// 设置界面上的值
        /// </summary>
        public void UpDateData()
        {
            // Copies the model fields into the boxes. GetDataFromUI does the reverse.
            tbIP.Text = IPString;
            tbPort.Text = PortString;
            tbUserID.Text = UserIDString;
            tbPassWord.Text = PassWordString;
        }
        #endregion

        #region 更新状态
        /// <summary>
        /// Both handlers route connect and disconnect notices onto the UI thread, so they may be
        /// raised from any thread.
        /// </summary>
        private void Instance_OnConnectedEvent()
        {
            UpdataUIControl uidelegate = new UpdataUIControl(UpdateUIProOK);
            this.BeginInvoke(uidelegate, "queding");
        }

        private void Instance_OnDisconnectedEvent()
        {
            UpdataUIControl uidelegate = new UpdataUIControl(UpdateUIProOK);
            this.BeginInvoke(uidelegate, "error");
        }

        //更新UI上的进度条
        private void UpdateUIPro(string str)
        {
            try
            {
                // Adds 20 per step. Reaching 100 resets to 0, and the catch also resets if setting
                // Value throws.
                progressBar1.Value += 20;
                if (progressBar1.Value >= 100)
                    progressBar1.Value = 0;
            }
            catch
            {
                progressBar1.Value = 0;
            }
        }

        //开启GPRS电源
        private void UpdateUIOpenGprs(string str)
        {
            if (str == "1")
            {
                // Success puts the bar at 20, the first of the 20-point steps that UpdateUIPro
                // adds.
                progressBar1.Value = 20;
                // imgState's images by index: 0 is shown while a step is pending, 1 on success and
                // 2 on failure.
                picOpen.Image = imgState.Images[1];
                this.lblOpen.Text = Properties.Resources.GPRS_lblOpen_Success;
            }
            else
            {
                picOpen.Image = imgState.Images[2];
                this.lblOpen.Text = Properties.Resources.GPRS_lblOpen_Fail;
            }
        }

        //保证拔插sim卡之后能有效连接gprs
        private void UpdateUIProOK(string str)
        {
            if (str == "queding")
            {
                // Enabling OK is the only way, apart from the hot key, for the user to start the
                // server login.
                btnOK.Enabled = true;

                picSetGprs.Image = imgState.Images[1];
                this.lblSetGprs.Text = Properties.Resources.GPRS_lblSetGprs_Intial;

                try
                {
                    // This runs on the UI thread and stops the worker that queued it. When no
                    // worker was started, the null field throws inside the empty catch.
                    m_StartInitThread.Abort();
                    m_StartInitThread.Join();
                }
                catch
                {
                }
            }
            else
            {
                // Every non-"queding" value, including "error" from dialing, shows the no-card
                // text.
                picSetGprs.Image = imgState.Images[2];
                this.lblSetGprs.Text = Properties.Resources.GPRS_label_NoCard;
            }
        }


        //mini无GPRS
        private void UptataUIPro(string str)
        {
            // Only "queding" enables OK. Any other string has no effect.
            if (str == "queding")
            {
                btnOK.Enabled = true;
            }
        }
        #endregion


        #region 读入用户输入数据

        /// <summary>
        /// 获取页面上输入的数据
        /// </summary>
        /// <returns>成功返回true，否则false</returns>
        bool GetDataFromUI()
        {
            // Checks run in order: non-empty fields, a parsable IP, then a port that int.Parse
            // accepts and IPEndPoint allows (0 to 65535). For example "70000" is rejected. Fields
            // are copied only after every check passes, so a rejected input leaves the model
            // unchanged.
            if (tbIP.Text.Length == 0 ||
                tbPort.Text.Length == 0 ||
                tbUserID.Text.Length == 0 ||
                tbPassWord.Text.Length == 0)
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return false;
            }
            try
            {
                IPAddress.Parse(tbIP.Text);
                new IPEndPoint(IPAddress.Any, int.Parse(tbPort.Text));
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return false;
            }

            IPString = tbIP.Text;
            PortString = tbPort.Text;
            UserIDString = tbUserID.Text;
            PassWordString = tbPassWord.Text;
            return true;
        }
        #endregion

        #region 控件事件


        /// <summary>
        /// OK按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Everything below runs on the UI thread. The connect, check and login calls block it,
            // so Application.DoEvents is called first to repaint the status labels.
            if (!GetDataFromUI())
                return;

            //保存配置参数
            SaveConfig();

            // Both remaining steps are reset to the pending image before a new attempt.
            picConnectServer.Image = imgState.Images[0];
            this.lblConnectServer.Text = Properties.Resources.GPRS_label_Connect;
            picUserPassword.Image = imgState.Images[0];
            this.lblUserPassword.Text = Properties.Resources.GPRS_lblUserPassword_Normal;
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            //重复多次尝试连接！
            bool flag = false;
            // Up to four connect attempts, and only the first waits 2 seconds before it. times
            // goes 0 to 3, one attempt each, and once it reaches 4 the check at the top of the
            // loop breaks it.
            int times = 0;
            do
            {
                if (times > 3) break;
                if (times == 0) Thread.Sleep(2000);
                flag = ConnectServer();
                times++;
            } while (!flag);

            if (flag)
            {
                //连接成功
                picConnectServer.Image = imgState.Images[1];
                this.lblConnectServer.Text = Properties.Resources.GPRS_label_SuccesConnect;
                Application.DoEvents();
                // The login is sent only after the server answers the online check with a zero
                // status.
                if (CheckGPSOnline(UserIDString))
                {
                    int err = 0;
                    //发送用户名和密码验证
                    if (SendNamePassword(UserIDString, PassWordString, ref err))
                    {
                        //登录成功
                        Cursor.Current = Cursors.Default;
                        //设置窗口为OK状态
                        DialogResult = DialogResult.OK;
                        // Setting DialogResult closes the modal dialog, and the connected socket
                        // stays open in the public field for the caller.
                        return;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        picUserPassword.Image = imgState.Images[2];
                        // Only an explicit rejection (err 0) shows the wrong-credentials text.
                        // Timeouts (-1) and socket errors (-2) both show the timeout message.
                        if (err == 0)
                        {
                            this.lblUserPassword.Text = Properties.Resources.GPRS_lblUserPassword_Fail;
                        }
                        else
                        {
                            this.lblUserPassword.Text = Properties.Resources.GPRS_MSG_OutTime;
                        }
                       
                        btnOK.Text = Properties.Resources.GPRS_ButtonConnect;
                        btnOK.Enabled = true;
                        // Shutdown can throw on a socket that has already dropped, so it is
                        // wrapped. Close runs in every case.
                        if (socket.Connected)
                        {
                            try
                            {
                                socket.Shutdown(SocketShutdown.Both);
                            }
                            catch
                            {
                            }
                        }
                        socket.Close();
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    picUserPassword.Image = imgState.Images[2];
                    this.lblUserPassword.Text = Properties.Resources.Msg_GPSNotReady;
                    btnOK.Text = Properties.Resources.GPRS_ButtonConnect;
                    btnOK.Enabled = true;
                    if (socket.Connected)
                    {
                        try
                        {
                            socket.Shutdown(SocketShutdown.Both);
                        }
                        catch
                        {
                        }
                    }
                    socket.Close();
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
                picConnectServer.Image = imgState.Images[2];
                this.lblConnectServer.Text = Properties.Resources.GPRS_label_FailConnect;
                btnOK.Text = Properties.Resources.GPRS_ButtonConnect;
                btnOK.Enabled = true;
            }
        }



        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // GPRS power is turned off first, so it happens even when the Abort below throws on a
            // null thread.
            try
            {
                ZCore.CloseGprs();
                m_StartInitThread.Abort();
                m_StartInitThread.Join();
            }
            catch
            {
            }

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 编辑框聚焦处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbIP_GotFocus(object sender, EventArgs e)
        {
            // Used by all four text boxes. The on-screen input panel is shown only on devices
            // whose name is not in the hardware-keyboard list.
            if (!((System.Collections.IList)GpsCfg.HpcWithKeyboard).Contains(DallaRia.s_HpcName))
            {
                QUADATIA.StaticMethod.Win32Wrap.ShowSystemIM(true);
            }
        }

        /// <summary>
        /// 编辑框未聚焦处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbIP_LostFocus(object sender, EventArgs e)
        {
            if (!((System.Collections.IList)GpsCfg.HpcWithKeyboard).Contains(DallaRia.s_HpcName))
            {
                QUADATIA.StaticMethod.Win32Wrap.ShowSystemIM(false);
            }
        }

        #endregion

        /// <summary>
        /// The IP and port boxes can be edited only while the box is ticked. Their starting state
        /// comes from the designer resources.
        /// </summary>
        private void cbIsEditIP_CheckStateChanged(object sender, EventArgs e)
        {
            tbIP.Enabled = tbPort.Enabled = cbIsEditIP.Checked;
        }
    }
}
