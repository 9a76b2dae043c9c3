/*
 * Starts and shuts down the application, and holds the handlers that run for its whole life. Main
 * allows one instance on Windows CE through a named mutex, shows the splash form, builds MainForm,
 * and on CE goes full screen and keeps the device and backlight awake before running the message
 * loop; after the loop it saves the project and config and restores device settings.
 * GlobalMsgFilter receives every window message: it dispatches GPS notifications and opens a soft
 * input dialog for text boxes. GetTime checks the licence date against the receiver's clock, and a
 * 10-second timer pings the receiver. Voice prompts are played on background threads through
 * SoundNavigate, which builds phrases from recorded clips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using System.IO;
using QUADATIA.CommunicationLibrary;
using QUADATIA.StaticMethod;
using QUADATIA.Win32;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using System.Globalization;

using QUADATIA.CoordLib;
using ICSharpCode.SharpZipLib.Zip;



namespace ElviTor
{
    static class Program
    {
        /// <summary>
        /// Created in Main before InitProgram runs, because InitProgram sets this form's window
        /// style and would fail if it were still null.
        /// </summary>
        public static MainForm MainFrame;
        /// <summary>
        /// Stays 1 off Windows CE; on CE it is the screen width divided by 240, e.g. a
        /// 480-pixel-wide screen gives 2.
        /// </summary>
        public static double scale = 1;
        /// <summary>
        /// Calls LightTimerProc at once and then every 10000 ms on a thread-pool thread; Change(0,
        /// Infinite) leaves one immediate callback and no further periodic ones.
        /// </summary>
        static System.Threading.Timer backLightKeepTimer;
        /// <summary>
        /// Created when the class is first used so ShowLogo can fill and display it before MainForm
        /// exists; Main's finally disposes it only on Windows CE.
        /// </summary>
        public static frmLogo frmLoading = new frmLogo();
       
        /// <summary>
        /// Read only after the message loop has ended and Document.Release has run; on Windows CE a
        /// true value turns the screen off as the last step.
        /// </summary>
        public static bool ShutDown = false;

        /// <summary>
        /// The same field is passed by ref to SetFullScreen(true) in InitProgram and
        /// SetFullScreen(false) in Main's finally, so the restoring call receives whatever the
        /// first call left in it.
        /// </summary>
        private static System.Drawing.Rectangle rectOld = new System.Drawing.Rectangle();
        /// <summary>
        /// Handle returned by checkIsRunning; it stays Zero off Windows CE and is reset to Zero
        /// when another instance is found, and it is released in Main's finally only when nonzero.
        /// </summary>
        private static IntPtr AppMutex = IntPtr.Zero;
        internal static System.DateTime ReleaseDate = new DateTime(2011, 12, 20);

        private const int WM_KEYDOWN = 256;
        private const int WM_SYSKEYDOWN = 260;
        /// <summary>
        /// These three values are compared in GlobalMsgFilter; WM_SHOWINPUT is also posted by that
        /// filter to the focused window, so the input dialog opens while a later message is handled
        /// and not inside the handling of the first one.
        /// </summary>
        private const int MSG_GPSRECV = 1280;
        private const int WM_SHOWINPUT = 1281;
        private const int WM_COMMCLOSE = 1283;

        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs before anything else, so a second instance exits without showing the splash or
            // touching Document.
            if (!checkIsRunning())
            {
                return;
            }

            // Order matters here: the splash is shown first, MainFrame must exist before
            // InitProgram configures it, and the coordinate library's date is set from the saved
            // config before the GPS time arrives.
            try
            {
                //串口类型为WindowsCE专用类型
                QUADATIA.CommunicationLibrary.CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
                
                //显示启动画面
                ShowLogo();

                //初始化
                DallaRia gps = Document.Gps;

                // The CE layout is sized for a 240-pixel-wide screen, so scale records how much
                // wider the actual screen is.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // 取得该应用程序的窗口宽度和高度。
                    Program.scale = (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 240;
                }

                //创建首界面
                MainFrame = new MainForm();
                
                //程序级的初始化
                Program.InitProgram();

                //初使化一个定时器，防止设备及背光灯自动关机
                backLightKeepTimer = new System.Threading.Timer(new TimerCallback(LightTimerProc), null, 0, 10000);

                //设置坐标系库的年月日
                Coord.Now_Year = Document.EnvironmentSet.CoordTime.Year;
                Coord.Now_Month = Document.EnvironmentSet.CoordTime.Month;
                Coord.Now_Day = Document.EnvironmentSet.CoordTime.Day;

                //不让设备进入休眠状态
                StaticMethods.DisableDeviceSleep();
                //让背光灯保持常开
                if (Document.EnvironmentSet.IsKeepBackLightOn)
                {
                    StaticMethods.DisableBacklightOff();
                }

                //进入主界面
                Application.Run(MainFrame);

                // These saves run only when Application.Run returns normally; an exception thrown
                // before or during the loop skips both and goes to the log instead.
                Document.ProjectData.SaveProject();
                Document.EnvironmentSet.SaveConfig();

                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // 把定时器改成不可用
                    backLightKeepTimer.Change(0, System.Threading.Timeout.Infinite);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the finally block still restores
                // the device state on both paths.
                Document.EnvironmentSet.AppendLog(ex);
            }
            finally
            {
                // Undoes the CE-only setup in reverse: sleep and backlight timeout are re-enabled,
                // the full-screen state is restored from rectOld, the timer is stopped, the splash
                // is disposed and the instance mutex is released.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    //恢复正常设置
                    StaticMethods.EnableDeviceSleep();
                    if (Document.EnvironmentSet.IsKeepBackLightOn)
                    {
                        StaticMethods.EnableBacklightOff();
                    }
                    Win32Wrap.SetFullScreen(false, ref rectOld);

                    backLightKeepTimer.Change(0, System.Threading.Timeout.Infinite);
                    frmLoading.Dispose();

                    if (AppMutex != IntPtr.Zero)
                    {
                        Win32API.ReleaseMutex(AppMutex);
                    }
                }

                // Runs on every platform, after the CE cleanup and before the optional screen
                // shutdown.
                Document.Release();

                if (ShutDown)
                {
                    if (Environment.OSVersion.Platform == PlatformID.WinCE)
                        Win32Wrap.ShutdownScreen();
                }
            }
        }

        /// <summary>
        /// Registers the form-initialization hook, turns on CommLibGlobal.FakeRMS, sets up the main
        /// window, and attaches GlobalMsgFilter to every message. On Windows CE, a failed switch to
        /// full screen shows an error and returns early, so the message filter is never attached in
        /// that case and neither GPS messages nor the soft keyboard are handled.
        /// </summary>
        private static void InitProgram()
        {
            FormEx.GlobalInitialize += new EventHandler(FormEx_GlobalInitialize);
            //创建虚拟测试端
            CommLibGlobal.FakeRMS = true;

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                MainFrame.WindowState = FormWindowState.Maximized;

                if (!Win32Wrap.SetFullScreen(true, ref rectOld))
                {
                    MessageBox.Show(Properties.Resources.MSG_ERROR_START);
                    return;
                }
            }
            else
            {
                // On the desktop the window has a fixed border and can be minimized but not
                // maximized.
                MainFrame.FormBorderStyle = FormBorderStyle.FixedSingle;
                MainFrame.ControlBox = true;
                MainFrame.MinimizeBox = true;
                MainFrame.MaximizeBox = false;
            }

            MessageFilterManager.AllMessageFilter += new Win32API.WndProc(GlobalMsgFilter);
        }

        /// <summary>
        /// Runs whenever a FormEx raises GlobalInitialize. It reopens the port, closing before
        /// opening, only when the port is already open, message mode is off, the receiver's HpcName
        /// does not contain "GR", and ZCore reports the new Q series type; in every other case it
        /// does nothing.
        /// </summary>
        private static void FormEx_GlobalInitialize(object sender, EventArgs e)
        {
            if (Document.Comm.IsOpen)
            {
                if (!Document.EnvironmentSet.MessageMode && Document.Gps.HpcName.IndexOf("GR") == -1)
                {
                    if(ZCore.Instance.QSeriesType == ZCore.QType.New)
                    {
                        Document.Comm.Close();
                        Document.Comm.Open();
                    }
                }
            }
        }

        private static void ShowLogo()
        {
            frmLoading.VersionType = Properties.Resources.Txt_Road;
            frmLoading.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Substring(0, 5);
            frmLoading.UpdateTime = ReleaseDate.ToString("yyyy-MM-dd");
            frmLoading.Display();
        }

        /// <summary>
        /// Returns true off Windows CE without creating a mutex. On CE it creates the named mutex;
        /// if the last error afterwards is ERROR_ALREADY_EXISTS, another process holds that name,
        /// so the returned handle is released, the field is cleared and the user is told the
        /// program is already running.
        /// </summary>
        private static bool checkIsRunning()
        {
            if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
            {
                return true;
            }

            Win32API.GetLastError();
            AppMutex = new IntPtr(Win32API.CreateMutex(0, 0, "HDRTK_INSTANCE"));
            if (Win32API.GetLastError() == (uint)Win32API.Error.ERROR_ALREADY_EXISTS)
            {
                if (AppMutex != IntPtr.Zero)
                {
                    Win32API.ReleaseMutex(AppMutex);
                }

                AppMutex = IntPtr.Zero;

                MessageBox.Show("程序已经运行了，不能重复打开");

                return false;
            }
            return true;
        }

        #region 控制键盘显示

        /// <summary>
        /// Sees every message before it is dispatched. It returns 1 after handling a GPS message, a
        /// port-close message or a key passed to AcceleratorManager, and 0 on every other path,
        /// including after the input dialog has been shown.
        /// </summary>
        private static int GlobalMsgFilter(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            // These two checks come before the window lookup, so they act whatever window the
            // message was posted to.
            if (msg == MSG_GPSRECV)
            {
                Document.Gps.Dispatch();
                return 1;
            }

            if (msg == WM_COMMCLOSE)
            {
                Document.Gps.Close();
                return 1;
            }

            // Only windows registered in MsgFilterMap whose host control exists and has focus get
            // any further handling.
            if (MessageFilterManager.MsgFilterMap.ContainsKey(hwnd))
            {
                MessageFilterManager.MessageFilter mf = MessageFilterManager.MsgFilterMap[hwnd];
                Control c = mf.Host;
                if (c != null)
                {
                    if (c.Focused)
                    {
                        Keys key = (Keys)((int)wParam);
                        
                        switch (msg)
                        {
                            // For an enabled TextBox, posts WM_SHOWINPUT back to the same window
                            // unless the virtual keyboard setting is off or the box is ReadOnly;
                            // it returns 0 in every case, so the original message still reaches
                            // the control.
                            case 514:
                                //若是txtbox控件则显示软键盘
                                if (c is TextBox && c.Enabled)
                                {
                                    if (!Document.EnvironmentSet.IsUsingVirtualKeyBoard || (c as TextBox).ReadOnly)
                                    {
                                        return 0;
                                    }
                                    Win32API.PostMessage(hwnd.ToInt32(), WM_SHOWINPUT, 0, 0);
                                }
                                return 0;
                            // QUADATIATextBox is tested before TextBox because it is also a
                            // TextBox; the other order would read its InputType from Tag instead
                            // of its own property.
                            case WM_SHOWINPUT:
                                InputType inputType = InputType.None;
                                char passwordChar = '\0';

                                if (c is QUADATIATextBox)
                                {
                                    inputType = (c as QUADATIATextBox).InputType;
                                    passwordChar = ((c as QUADATIATextBox) as TextBox).PasswordChar;
                                }
                                else if (c is TextBox)
                                {
                                    // For a plain TextBox the input type comes from a string Tag
                                    // parsed as an integer, e.g. Tag "2" gives (InputType)2; a
                                    // non-numeric string or a Tag that is not a string gives None.
                                    if (!(c.Tag is String))
                                    {
                                        inputType = InputType.None;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            int value = int.Parse(c.Tag.ToString());
                                            inputType = (InputType)value;
                                        }
                                        catch
                                        {
                                            inputType = InputType.None;
                                        }
                                    }
                                
                                    passwordChar = (c as TextBox).PasswordChar;
                                }
                                else
                                {
                                    // Any other focused control gets no dialog.
                                    return 0;
                                }

                                // Any positive input type turns on the numeric panel of the
                                // dialog.
                                if (inputType > 0)
                                {
                                    MyInputBox.IsShowPanelNumeric = true;
                                }

                                // Password boxes start the dialog empty so their current text is
                                // not shown.
                                if (passwordChar != '\0')
                                    MyInputBox.InputText = String.Empty;
                                else
                                    MyInputBox.InputText = c.Text;

                                MyInputBox.InputType = inputType;

                                if (c is QUADATIATextBox)
                                {
                                    MyInputBox.CaptionText = (c as QUADATIATextBox).CaptionText;
                                }
                                
                                MyInputBox.Boss = c;

                                // The control's text is replaced only when the dialog closes with
                                // OK; cancelling keeps the old text.
                                if (MyInputBox.ShowDialog() == DialogResult.OK)
                                {
                                    if (c is QUADATIATextBox)
                                    {
                                        (c as QUADATIATextBox).Text = MyInputBox.InputText;
                                    }
                                    else
                                        c.Text = MyInputBox.InputText;
                                }
                                // Falls through to the final return 0.
                                break;
                            case WM_KEYDOWN:
                            case WM_SYSKEYDOWN:
                                // A wParam of 0xFF is left to the control without forwarding.
                                if (wParam == 0xFF)
                                {
                                    return 0;
                                }

                                // A ComboBox or TextBox keeps its own typing keys; only Return,
                                // Escape, Print and Ctrl+H are forwarded, and 0 is returned if
                                // AcceleratorManager does not take them.
                                if (c is ComboBox || c is TextBox)
                                {
                                    switch (key)
                                    {
                                        case Keys.Return:
                                        case Keys.Escape:
                                        case Keys.Print:
                                            break;
                                        case Keys.H:
                                            // The high bit (0x80) of GetKeyState is set while the
                                            // key is held, so H alone goes to the text box and
                                            // only Ctrl+H is forwarded.
                                            if ((Win32API.GetKeyState((int)Keys.ControlKey) & 0x80) != 0x80)
                                                return 0;
                                            break;
                                        default:
                                            return 0;
                                    }

                                    if (!AcceleratorManager.SendNewKey(c, key))
                                        return 0;

                                    return 1;
                                }
                                else
                                {
                                    // Other focused controls forward every key.
                                    if (!AcceleratorManager.SendNewKey(c, key))
                                        return 0;

                                    return 1;
                                }
                        }
                    }
                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Handles the first usable GPS time. It returns early while the receiver is disconnected
        /// or the year is implausibly early, and stays subscribed so a later time can be tried.
        /// Otherwise it stores the date in the config and the coordinate library, compares it with
        /// the registration date, warns if the registration has expired or is close to expiring,
        /// and then unsubscribes itself so the check runs once.
        /// </summary>
        public static void GetTime(DateTime m)
        {
            if (!Document.Gps.IsConnected)
                return;

            if (m.Year < 2009)
            {
                return;
            }

            Document.EnvironmentSet.CoordTime = m;

            Coord.Now_Year = m.Year;
            Coord.Now_Month = m.Month;
            Coord.Now_Day = m.Day;
            
            // Drops fractions of a second so the comparison and the displayed date use whole
            // seconds.
            System.DateTime dTm = new System.DateTime(m.Year, m.Month, m.Day, m.Hour, m.Minute, m.Second);

            // If expired, blOverDay is set and UsingAnalyzer is left untouched; the message shows
            // the current date after "期限" and the registration date after "到期".
            if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.RegistedDate < dTm)
            {
                Document.EnvironmentSet.Gps.blOverDay = true;

                string strMsg = Properties.Resources.MSG_REGISTER_OVERDUE;

                strMsg += @"。";

                strMsg = strMsg + @"期限："+dTm.ToString(@"yyyy年MM月dd日");

                strMsg += @"。";

                strMsg = strMsg + "到期："+ Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.RegistedDate.ToString(@"yyyy年MM月dd日");

                MessageBox.Show(strMsg);

            }
            else
            {
                TimeSpan ts = Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.RegistedDate - dTm;
                // Whole days left plus one, e.g. 8.9 days gives 9 and a warning, while 9.2 days
                // gives 10 and no warning.
                int days = (int)Math.Abs(ts.TotalDays) + 1;
                if (days < 10)
                {
                    string strMsg = string.Format(Properties.Resources.MSG_REGISTER_LESSTHEN, days);
                    strMsg += @"。";
                    strMsg = strMsg + @"期限：" + dTm.ToString(@"yyyy年MM月dd日");
                    strMsg += @"。";
                    strMsg = strMsg + "到期：" + Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.RegistedDate.ToString(@"yyyy年MM月dd日");

                    MessageBox.Show(strMsg);
                }
                Document.EnvironmentSet.Gps.UsingAnalyzer = true;
            }
            

            // Removing a new delegate for the same static method detaches the existing
            // subscription, because delegates compare by target and method.
            Document.GpsMsg.Time.GetNewData -= new RealTimeData<DateTime>.GetNewDataHandler(GetTime);
        }

        /// <summary>
        /// A single shared instance is overwritten by each conversion and read at once, so only the
        /// latest position is kept.
        /// </summary>
        static XYH xyh = new XYH();
        /// <summary>
        /// Converts the point's m.Blh84 value to plane x/y through Document.BLH2XYh and feeds the
        /// result to the direction filter.
        /// </summary>
        public static void Position_GetNewData(GpsPoint m)
        {
            //坐标转换
            Document.BLH2XYh(m.Blh84, ref xyh);
            Document.EnvironmentSet.DirectionFilter.AddXY(xyh.x, xyh.y);
        }
        
        /// <summary>
        /// Runs every 10 seconds on a thread-pool thread and does nothing unless a receiver exists
        /// and is connected. Receivers with HardwareVersion 8 or above get a 10-byte frame whose
        /// bytes 6 and 7 depend on the link: 0x01 for Gsm, 0x03 for Comm or BlueTooth, 0x02
        /// otherwise. Older receivers get a text command. Write exceptions are swallowed, so a
        /// failed write only loses that tick.
        /// </summary>
        private static void LightTimerProc(Object param)
        {
            DallaRia gps = Document.EnvironmentSet.Gps;
            if (gps == null)
                return;

            if (!gps.IsConnected)
                return;

            //最新GR-5系列，发语音值，判断电池电压；老版本SP60发命令
            try
            {
                if (gps.QuadatiaCmd.Setting.HardwareVersion >= 8)
                {
                    byte[] data = new byte[] { 36, 36, 73, 72, 1, 00, 01, 01, 0x0D, 0x0A };

                    if (gps.CommunicationBy == GpsCfg.CommType.Gsm)
                        data[6] = data[7] = 0x01;       //导航语音
                    else if (gps.CommunicationBy == GpsCfg.CommType.Comm || gps.CommunicationBy == GpsCfg.CommType.BlueTooth)
                        data[6] = data[7] = 0x03;       //导航语音
                    else
                        data[6] = data[7] = 0x02;       //测量语音

                    Document.EnvironmentSet.Gps.Comm.Write(data, 0, 10);
                }
                else
                    Document.EnvironmentSet.Gps.Comm.Write("$PZHDDR\r\n");
            }
            catch
            { }
        }

        /// <summary>
        /// Returns true when the archive is written and false on any exception, which can leave
        /// DesFileName partly written. Entry names are relative to the parent of DirName, so the
        /// folder name is kept: DirName \Data\Proj and file \Data\Proj\a.txt give root "\Data\" and
        /// entry "Proj\a.txt". A root DirName has no parent, which throws and returns false.
        /// </summary>
        public static bool ZipDir(string DirName, string DesFileName, string PassWord)
        {
            try
            {
                List<string> lstFile = new List<string>();

                DirectoryInfo dir = new DirectoryInfo(DirName);

                string root = dir.Parent.FullName + Path.DirectorySeparatorChar;

                GetFile(dir, ref lstFile);

                using (ZipOutputStream s = new ZipOutputStream(File.Create(DesFileName)))
                {
                    s.SetLevel(5);

                    // The password is applied only when the argument is not the empty string.
                    if (PassWord != string.Empty)
                        s.Password = PassWord;
                    byte[] buffer = new byte[2048];

                    foreach (string file in lstFile)
                    {
                        ZipEntry entry = new ZipEntry(file.Replace(root, ""));
                        // GetFile returns only files, never directories, so these names never end
                        // in a separator and every entry takes the file branch.
                        if (!entry.IsDirectory)
                        {
                            FileInfo fi = new FileInfo(file);
                            entry.Size = fi.Length;
                            entry.DateTime = System.DateTime.Now;
                        }
                        s.PutNextEntry(entry);

                        if (!entry.IsDirectory)
                        {
                            FileStream fs = File.OpenRead(file);
                            int sourceBytes;
                            using (fs)
                            {
                                // Copies in 2048-byte blocks; the final read returns 0, and
                                // writing 0 bytes before the loop ends has no effect.
                                do
                                {
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                    s.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                        }
                    }

                    s.Finish();
                    s.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Passes null as the password.
        /// </summary>
        public static bool ZipDir(string DirName,  string DesFileName)
        {
            return ZipDir(DirName, DesFileName, null);
        }

        /// <summary>
        /// Appends files depth-first: the files of a directory come before those of its
        /// subdirectories. A directory with no files adds nothing, so it leaves no entry in the
        /// archive.
        /// </summary>
        public static void GetFile(DirectoryInfo dt, ref List<string> fileList)
        {
            foreach (FileInfo fi in dt.GetFiles())
            {
                fileList.Add(fi.FullName);
            }

            foreach (DirectoryInfo di in dt.GetDirectories())
            {
                GetFile(di, ref fileList);
            }
        }

        #region 播放声音
        /// <summary>
        /// Holds a boxed bool: true means no voice thread is playing. The starters check it and
        /// start a thread only when it is true; the thread sets it false while it plays and true
        /// when it finishes.
        /// </summary>
        static object isDone = true;
        static Thread PlayS;
        /// <summary>
        /// Set by callers before Navigate; PlaySound reads these when its thread runs, not at the
        /// time of the call.
        /// </summary>
        public static DIRECT DirtA;
        public static DIRECT DirtB;
        public static double DistX;
        public static double DistY;

        /// <summary>
        /// Only runs under a culture whose name starts with "zh", and a request made while another
        /// prompt is playing is dropped, not queued.
        /// </summary>
        public static void Navigate()
        {
            if (!CultureInfo.CurrentCulture.Name.StartsWith("zh"))
                return;
            lock (isDone)
            {
                if (!(bool)isDone)
                    return;
            }

            PlayS = new Thread(new ThreadStart(PlaySound));
            PlayS.IsBackground = true;
            PlayS.Start();
        }

        /// <summary>
        /// Uses Play2, which speaks distances with hundreds and tens, not digit by digit.
        /// </summary>
        private static void PlaySound()
        {
            lock (isDone)
            {
                isDone = false;
            }

            SoundNavigate.Play2(DirtA, DistX, DirtB, DistY);

            lock (isDone)
            {
                isDone = true;
            }
        }


        /// <summary>
        /// Read by PlayName on the background thread, so it must be set before PlayStorePtName is
        /// called.
        /// </summary>
        public static string PointName = null;
        public static void PlayStorePtName()
        {
            if (!CultureInfo.CurrentCulture.Name.StartsWith("zh"))
                return;

            lock (isDone)
            {
                if (!(bool)isDone)
                    return;
            }

            PlayS = new Thread(new ThreadStart(PlayName));
            PlayS.IsBackground = true;
            PlayS.Start();
        }

        private static void PlayName()
        {
            lock (isDone)
            {
                isDone = false;
            }

            SoundNavigate.Play(PointName);

            lock (isDone)
            {
                isDone = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Speaks phrases by playing resource clips one after another through MySoundPlayer.
    /// </summary>
    public class SoundNavigate
    {
        /// <summary>
        /// If the straight-line distance sqrt(dist1²+dist2²) is 1000 or more, only the _1K clip
        /// plays. Otherwise each half says Forward, the direction, then the whole metres digit by
        /// digit followed by M (125.7 gives "1","2","5", M); values below 1 give _1M and Within.
        /// The two halves are separated by a 500 ms pause.
        /// </summary>
        public static void Play(DIRECT dirt1, double dist1, DIRECT dirt2, double dist2)
        {
            if (dist1 * dist1 + dist2 * dist2 >= 1000 * 1000)
            {
                MySoundPlayer.Play(Properties.Resources._1K);
                return;
            }

            MySoundPlayer.Play(Properties.Resources.Forward);
            Play(dirt1);

            if (dist1 < 1)
            {
                MySoundPlayer.Play(Properties.Resources._1M);
                MySoundPlayer.Play(Properties.Resources.Within);
            }
            else
            {
                char[] data = ((int)dist1).ToString().ToCharArray();
                foreach (char ch in data)
                {
                    Play(ch);
                }
                MySoundPlayer.Play(Properties.Resources.M);
            }
            Thread.Sleep(500);

            MySoundPlayer.Play(Properties.Resources.Forward);
            Play(dirt2);
            if (dist2 < 1)
            {
                MySoundPlayer.Play(Properties.Resources._1M);
                MySoundPlayer.Play(Properties.Resources.Within);
            }
            else
            {
                char[] data = ((int)dist2).ToString().ToCharArray();
                foreach (char ch in data)
                {
                    Play(ch);
                }
                MySoundPlayer.Play(Properties.Resources.M);
            }
        }

        /// <summary>
        /// Same flow as Play with four arguments, but numbers are spoken with Hundred and Ten. The
        /// distance check keeps each distance below 1000, so there are at most three digits.
        /// </summary>
        public static void Play2(DIRECT dirt1, double dist1, DIRECT dirt2, double dist2)
        {
            if (dist1 * dist1 + dist2 * dist2 >= 1000 * 1000)
            {
                MySoundPlayer.Play(Properties.Resources._1K);
                return;
            }

            MySoundPlayer.Play(Properties.Resources.Forward);
            Play(dirt1);

            if (dist1 < 1)
            {
                MySoundPlayer.Play(Properties.Resources._1M);
                MySoundPlayer.Play(Properties.Resources.Within);
            }
            else
            {
                char[] data = ((int)dist1).ToString().ToCharArray();
                for (int i = 0; i < data.Length; i++)
                {
                    // For 125 this plays _1 Hundred _2 Ten _5; for 105 it plays _1 Hundred _5; for
                    // 40 it plays _4 Ten.
                    Play(data, i);
                }
                MySoundPlayer.Play(Properties.Resources.M);
            }
            Thread.Sleep(500);

            MySoundPlayer.Play(Properties.Resources.Forward);
            Play(dirt2);
            if (dist2 < 1)
            {
                MySoundPlayer.Play(Properties.Resources._1M);
                MySoundPlayer.Play(Properties.Resources.Within);
            }
            else
            {
                char[] data = ((int)dist2).ToString().ToCharArray();
                for (int i = 0; i < data.Length; i++)
                {
                    Play(data, i);
                }
                MySoundPlayer.Play(Properties.Resources.M);
            }
        }

        /// <summary>
        /// Upper-cases the name and speaks its digits with the digit clips and its letters A–Z with
        /// per-letter wav files, e.g. "p12" gives P, 1, 2; every other character is skipped.
        /// </summary>
        public static void Play(string name)
        {
            char[] data = name.ToUpper().ToCharArray();
            foreach (char ch in data)
            {
                int a = (int)ch;
                if (a > 47 && a < 58)
                {
                    Play(ch);
                }
                else if (a > 64 && a < 91)
                {
                    PlayS(ch);
                }
            }
        }

        /// <summary>
        /// Returns MySoundPlayer's result, or -1 without playing anything for a direction not
        /// listed.
        /// </summary>
        private static int Play(DIRECT dirt)
        {
            switch (dirt)
            {
                case DIRECT.EAST:
                    return MySoundPlayer.Play(Properties.Resources.East);
                case DIRECT.SOUTH:
                    return MySoundPlayer.Play(Properties.Resources.South);
                case DIRECT.WEST:
                    return MySoundPlayer.Play(Properties.Resources.West);
                case DIRECT.NORTH:
                    return MySoundPlayer.Play(Properties.Resources.North);
                case DIRECT.AHEAD:
                    return MySoundPlayer.Play(Properties.Resources.Ahead);
                case DIRECT.BACK:
                    return MySoundPlayer.Play(Properties.Resources.Back);
                case DIRECT.LEFT:
                    return MySoundPlayer.Play(Properties.Resources.Left);
                case DIRECT.RIGHT:
                    return MySoundPlayer.Play(Properties.Resources.Right);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns -1 without playing anything for a character that is not 0–9.
        /// </summary>
        private static int Play(char ch)
        {
            int t = ch - '0';
            switch (t)
            {
                case 0:
                    return MySoundPlayer.Play(Properties.Resources._0);
                case 1:
                    return MySoundPlayer.Play(Properties.Resources._1);
                case 2:
                    return MySoundPlayer.Play(Properties.Resources._2);
                case 3:
                    return MySoundPlayer.Play(Properties.Resources._3);
                case 4:
                    return MySoundPlayer.Play(Properties.Resources._4);
                case 5:
                    return MySoundPlayer.Play(Properties.Resources._5);
                case 6:
                    return MySoundPlayer.Play(Properties.Resources._6);
                case 7:
                    return MySoundPlayer.Play(Properties.Resources._7);
                case 8:
                    return MySoundPlayer.Play(Properties.Resources._8);
                case 9:
                    return MySoundPlayer.Play(Properties.Resources._9);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Zero has no case here, so a 0 digit is silent, and a zero in the tens place also skips
        /// Ten; three-digit numbers add Hundred after the first digit, and two-digit numbers add
        /// Ten after the first digit.
        /// </summary>
        private static void Play(char[] data, int i)
        {
            int t = data[i] - '0';
            switch (t)
            {
                case 1:
                    MySoundPlayer.Play(Properties.Resources._1);
                    break;
                case 2:
                    MySoundPlayer.Play(Properties.Resources._2);
                    break;
                case 3:
                    MySoundPlayer.Play(Properties.Resources._3);
                    break;
                case 4:
                    MySoundPlayer.Play(Properties.Resources._4);
                    break;
                case 5:
                    MySoundPlayer.Play(Properties.Resources._5);
                    break;
                case 6:
                    MySoundPlayer.Play(Properties.Resources._6);
                    break;
                case 7:
                    MySoundPlayer.Play(Properties.Resources._7);
                    break;
                case 8:
                    MySoundPlayer.Play(Properties.Resources._8);
                    break;
                case 9:
                    MySoundPlayer.Play(Properties.Resources._9);
                    break;
            }
            if (data.Length == 3)//大于99
            {
                if (i == 0)
                {
                    MySoundPlayer.Play(Properties.Resources.Hundred);
                }
                else if (i == 1)
                {
                    if (t != 0)
                        MySoundPlayer.Play(Properties.Resources.Ten);
                }
            }
            else if (data.Length == 2)//大于10
            {
                if (i == 0)
                {
                    MySoundPlayer.Play(Properties.Resources.Ten);
                }
            }

        }

        /// <summary>
        /// Plays Config\Voices\Road\&lt;letter&gt;.wav under the application path; any exception,
        /// such as a missing file, is swallowed so the rest of the name still plays.
        /// </summary>
        private static void PlayS(char ch)
        {
            string file = Document.EnvironmentSet.ApplicationPath + @"\Config\Voices\Road\" + ch.ToString() + ".wav";
            try
            {
                MySoundPlayer.Play(file, true);
            }
            catch { }
        }
    }
    
}
