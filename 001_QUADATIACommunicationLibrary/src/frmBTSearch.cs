/*
 * Runs a modal Bluetooth device picker over an ICommunication link, and provides static helpers
 * that power, open and close the Bluetooth and serial paths for several device families. The form
 * sends text commands on a 2-second timer according to its RunState. OnComm collects replies in a
 * buffer and uses them to advance that state, fill the device list and, after a connect
 * acknowledgement, close the form with OK. Found devices are kept as BluetoothItem address/alias
 * pairs and are saved to and loaded from BTConfig.ini. BTSerial.Open_IC does a handshake, puts
 * CommTransStatus into command mode and shows the form, then sends one follow-up command once the
 * form returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading;
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Modal picker whose search, abort and connect actions are driven by the rs state field, the
    /// sendTimer resend loop and the OnComm reply parser.
    /// </summary>
    public class frmBTSearch : Form
    {
        private IContainer components;
        private CheckBox checkBoxSave;
        private Button btnSearch;
        private Button btnAbortSearch;
        private Button btnConnect;
        private Button btnExit;
        private ListBox listBtItems;
        private Label label1;
        /// <summary>
        /// Resends the command for the current state every 2000 ms until a reply changes the state
        /// or the retry limit in sendTimer_Tick is reached.
        /// </summary>
        private System.Windows.Forms.Timer sendTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and reads their text and layout from the form's resources. The timer
        /// is created disabled, so nothing is sent until a button starts it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBTSearch));
            this.checkBoxSave = new CheckBox();
            this.btnSearch = new Button();
            this.btnAbortSearch = new Button();
            this.btnConnect = new Button();
            this.btnExit = new Button();
            this.listBtItems = new ListBox();
            this.label1 = new Label();
            this.sendTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // checkBoxSave
            // 
            resources.ApplyResources(this.checkBoxSave, "checkBoxSave");
            this.checkBoxSave.Checked = true;
            this.checkBoxSave.CheckState = CheckState.Checked;
            this.checkBoxSave.Name = "checkBoxSave";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new EventHandler(this.buttonBeginSearch_Click);
            // 
            // btnAbortSearch
            // 
            resources.ApplyResources(this.btnAbortSearch, "btnAbortSearch");
            this.btnAbortSearch.Name = "btnAbortSearch";
            this.btnAbortSearch.Click += new EventHandler(this.buttonStopSearch_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Click += new EventHandler(this.buttonConnect_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new EventHandler(this.buttonExit_Click);
            // 
            // listBtItems
            // 
            resources.ApplyResources(this.listBtItems, "listBtItems");
            this.listBtItems.Name = "listBtItems";
            this.listBtItems.KeyDown += new KeyEventHandler(this.listBtItems_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sendTimer
            // 
            this.sendTimer.Interval = 2000;
            this.sendTimer.Tick += new EventHandler(this.sendTimer_Tick);
            // 
            // frmBTSearch
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBtItems);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnAbortSearch);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmBTSearch";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The comm link is only borrowed. The form subscribes to its DataReceived event here and
        /// unsubscribes in OnClosing, but never opens or closes the link.
        /// </summary>
        public frmBTSearch(ICommunication comm)
        {
            InitializeComponent();

            // The settings file sits in the program folder.
            configPath = QUADATIA_IO.CurrentPath + "BTConfig.ini";
            this._comm = comm;
            this._comm.DataReceived += OnComm;

            // LoadConfig fills btItems first, and the list box is then filled in the same order,
            // so list index i always refers to btItems[i].
            LoadConfig();
            foreach (BluetoothItem item in btItems)
            {
                listBtItems.Items.Add(item.Alias);
            }
            // rs is still None and the timer is off here, so CheckButtons enables Search, and
            // enables Connect only if saved devices were loaded.
            CheckButtons();
        }

        /// <summary>
        /// Unsubscribing first stops OnComm from touching the form after close. SaveBeforeExit then
        /// writes BTConfig.ini if the save box is checked, which also covers exit by Cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Cursor.Current = Cursors.Default;
            this._comm.DataReceived -= OnComm;
            SaveBeforeExit();
            base.OnClosing(e);
        }

        /// <summary>
        /// Holds the devices shown in listBtItems. It must stay index-aligned with the list box,
        /// because buttonConnect_Click picks the item by SelectedIndex.
        /// </summary>
        List<BluetoothItem> btItems = new List<BluetoothItem>();
        /// <summary>
        /// Collects every text fragment read in OnComm, so that a reply split across several
        /// DataReceived events can still be matched whole.
        /// </summary>
        StringBuilder buf = new StringBuilder(2048);
        string configPath = string.Empty;
        ICommunication _comm;
        /// <summary>
        /// Set only by buttonConnect_Click. Both the connect command and SaveBTConfig read its
        /// Address.
        /// </summary>
        BluetoothItem _selectedItem;

        /// <summary>
        /// Search, AbortSearch and Connect are the states in which the timer sends a command.
        /// Searching, AbortSearchComplete and ConnectComplete are reached only from OnComm when a
        /// reply arrives.
        /// </summary>
        enum RunState
        {
            None,
            Search,
            Searching,
            SearchComplete,
            AbortSearch,
            AbortSearchComplete,
            Connect,
            ConnectComplete
        }

        RunState rs;

        /// <summary>
        /// Clears both the device list and the buffer, so a new search never shows devices from an
        /// earlier one.
        /// </summary>
        private void buttonBeginSearch_Click(object sender, EventArgs e)
        {
            btItems.Clear();
            listBtItems.Items.Clear();

            rs = RunState.Search;
            buf.Remove(0, buf.Length);
            // Resetting the counter gives each new command its own full set of retries before the
            // busy message appears.
            sendTime = 0;
            sendTimer.Enabled = true;
            Cursor.Current = Cursors.WaitCursor;

            CheckButtons();
        }

        /// <summary>
        /// During a connect this cancels by falling back to SearchComplete. The next tick then
        /// reaches the default branch, which stops the timer and restores the buttons. In any other
        /// state it starts sending the abort command.
        /// </summary>
        private void buttonStopSearch_Click(object sender, EventArgs e)
        {
            if (rs == RunState.Connect)
            {
                rs = RunState.SearchComplete;
            }
            else
            {
                rs = RunState.AbortSearch;
                buf.Remove(0, buf.Length);
            }
            sendTime = 0;
            sendTimer.Enabled = true;
            Cursor.Current = Cursors.WaitCursor;
            CheckButtons();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (listBtItems.Items.Count == 0)
            {
                return;
            }
            if (listBtItems.SelectedIndex == -1)
            {
                return;
            }
            // Safe only because btItems and the list box are index-aligned. The two guards above
            // make sure an item is actually selected.
            _selectedItem = btItems[listBtItems.SelectedIndex];

            rs = RunState.Connect;
            buf.Remove(0, buf.Length);
            sendTime = 0;
            sendTimer.Enabled = true;
            Cursor.Current = Cursors.WaitCursor;
            CheckButtons();
            // The address file is written as soon as Connect is clicked, before any reply has
            // arrived.
            SaveBTConfig();
        }
        /// <summary>
        /// Writes a separate file named BluetoothConfig, which is not the BTConfig.ini list that
        /// SaveConfig writes.
        /// </summary>
        private void SaveBTConfig()
        {
            string exeLocation = QUADATIA_IO.CurrentPath;
            // Writes three lines in the program folder, overwriting any previous file: "STM", the
            // chosen address, and the device setting cut at its first 'C', 'F' or '#'.
            using (StreamWriter writer = new StreamWriter(exeLocation + "BluetoothConfig", false))
            {
                writer.WriteLine("STM");
                writer.WriteLine(_selectedItem.Address);
                writer.WriteLine(_comm.DeviceSetting.Split("CF##".ToCharArray())[0]);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal form, so Open_IC sees a result other than OK and
        /// closes the link.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Enter acts like the Connect button only while that button is enabled, so a keypress
        /// cannot start a connect while a command is in progress.
        /// </summary>
        private void listBtItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && btnConnect.Enabled)
            {
                this.buttonConnect_Click(btnConnect, new EventArgs());
            }
        }
        int sendTime;
        /// <summary>
        /// The check runs before the increment, so ticks with sendTime 0 to 3 send the command and
        /// the fifth tick gives up. With the 2000 ms interval, that is about 10 seconds after the
        /// timer was started.
        /// </summary>
        private void sendTimer_Tick(object sender, EventArgs e)
        {
            // 如果连接超时,那么终端蓝牙处于忙状态返回错误消息
            if (sendTime++ > 3)
            {
                this.rs = RunState.None;
                sendTimer.Enabled = false;
                CheckButtons();
                Cursor.Current = Cursors.Default;
                MessageBox.Show(Properties.Resources.String_BT_busy);
                return;
            }
            try
            {
                switch (rs)
                {
                    case RunState.Search:
                        _comm.Write("2704#98");
                        break;
                    case RunState.AbortSearch:
                        _comm.Write("2902#10");
                        break;
                    case RunState.Connect:
                        _comm.Write(string.Format("2801#{0}", _selectedItem.Address));
                        break;
                    // Every state without a command of its own ends up here, including Searching
                    // and the complete states. The timer therefore stops on the first tick after
                    // OnComm has moved the state on.
                    default:
                        sendTimer.Enabled = false;
                        Cursor.Current = Cursors.Default;
                        CheckButtons();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is logged but the timer stays enabled, so the next tick tries the
                // write again until the retry limit is reached.
                QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + @"\ com_err.txt", "\n" + ex.Message + "\n" + ex.StackTrace + "\n");
            }
        }

        /// <summary>
        /// May be raised off the UI thread. That is why every change to controls below goes through
        /// Invoke, while rs and buf are changed directly.
        /// </summary>
        private void OnComm(ICommunication device, int count)
        {
            // Data that arrives while no command is in progress is neither read nor buffered.
            if (rs == RunState.None) return;
            buf.Append(_comm.ReadExisting());

            string str = buf.ToString();

            // Either of these two reply strings acknowledges the command that is pending. What
            // happens next depends on which state sent it.
            if (str.IndexOf("2906#10") != -1 || str.IndexOf("3090") != -1)
            {
                switch (rs)
                {
                    case RunState.AbortSearchComplete:
                        break;
                    case RunState.Search:
                        rs = RunState.Searching;
                        break;
                    case RunState.AbortSearch:
                        rs = RunState.AbortSearchComplete;
                        break;
                    // A successful connect saves the device list and sets DialogResult OK on the
                    // UI thread, which closes the form. OnClosing then runs SaveBeforeExit a
                    // second time.
                    case RunState.Connect:
                        rs = RunState.ConnectComplete;

                        EventHandler handler = delegate
                        {
                            SaveBeforeExit();
                            DialogResult = DialogResult.OK;
                        };

                        try
                        {
                            this.Invoke(handler);
                        }
                        catch { }

                        break;
                    default:
                        break;
                }
            }

            // Also reached right after the acknowledgement above sets Searching, so device records
            // that arrived in the same read are parsed at once.
            if (rs == RunState.Searching)
            {
                if (Regex.Match(str, "2804#98").Success)
                {
                    // Each record is the marker, exactly 12 hex digits for the address, then
                    // exactly 41 characters of any kind, newlines included, for the alias. A
                    // record cut off at the end of the buffer does not match and waits for more
                    // data.
                    MatchCollection mc = Regex.Matches(str, @"2805#00(?<address>[0-9A-Fa-f]{12})(?<alias>[\w\W\s]{41})", RegexOptions.Compiled);
                    if (mc.Count > 0)
                    {
                        foreach (Match tmp in mc)
                        {
                            BluetoothItem btItem = new BluetoothItem();
                            btItem.Address = tmp.Groups["address"].Value;
                            btItem.Alias = tmp.Groups["alias"].Value;
                            // The item is added to btItems before the list box gets its alias
                            // through Invoke. This keeps the two collections in the same order.
                            btItems.Add(btItem);

                            EventHandler deleProc = delegate
                            {
                                listBtItems.Items.Add(btItem.Alias);
                            };

                            try
                            {
                                this.Invoke(deleProc);
                            }
                            catch { }
                        }
                        // Everything up to the end of the last full record is removed from buf and
                        // the start marker is put back in front, so these records are not matched
                        // again on the next event. str was copied from buf with nothing appended
                        // since, so the match offsets still apply to buf.
                        Match m1 = mc[mc.Count - 1];
                        buf.Remove(0, m1.Index + m1.Length).Insert(0, "2804#98");
                    }
                }

                // This string ends the search. The buttons are refreshed on the UI thread, and the
                // buffer is emptied so that no old records are parsed again.
                if (Regex.Match(str, "2806#10").Success)
                {
                    rs = RunState.SearchComplete;
                    EventHandler deleProc = delegate
                    {
                        CheckButtons();
                    };

                    try
                    {
                        this.Invoke(deleProc);
                    }
                    catch { }

                    Cursor.Current = Cursors.Default;
                    buf.Remove(0, buf.Length);
                }
            }
        }

        /// <summary>
        /// Enables Abort and gives it focus on success, or shows the busy message on failure.
        /// Invoke is used so that it can be called from a non-UI thread.
        /// </summary>
        private void SearchBeginResponse_EventMethod(bool successed)
        {
            if (successed)
            {
                EventHandler handler = delegate
                {
                    this.btnSearch.Enabled = false;
                    this.btnAbortSearch.Enabled = true;
                    this.btnAbortSearch.Focus();
                };
                try
                {
                    this.Invoke(handler);
                }
                catch { }
            }
            else
            {
                MessageBox.Show(Properties.Resources.String_BT_busy);
            }
        }

        /// <summary>
        /// Reading the checkbox and saving both happen on the UI thread through Invoke, so this can
        /// be called from OnComm as well as from OnClosing.
        /// </summary>
        void SaveBeforeExit()
        {
            EventHandler handler = delegate
            {
                if (checkBoxSave.Checked)
                {
                    SaveConfig();
                }
            };

            try
            {
                this.Invoke(handler);
            }
            catch { }
        }
        /// <summary>
        /// While the timer is running, Search and Connect stay disabled. Abort is enabled only
        /// while the search command itself is still being sent.
        /// </summary>
        private void CheckButtons()
        {
            if (sendTimer.Enabled)
            {
                btnConnect.Enabled = false;
                btnSearch.Enabled = false;
                btnAbortSearch.Enabled = rs == RunState.Search;

                return;
            }
            switch (rs)
            {
                case RunState.Search:
                case RunState.Searching:
                    btnConnect.Enabled = false;
                    btnSearch.Enabled = false;
                    btnAbortSearch.Enabled = true;
                    break;
                case RunState.Connect:
                    btnConnect.Enabled = false;
                    btnSearch.Enabled = false;
                    btnAbortSearch.Enabled = true;
                    break;
                case RunState.AbortSearch:
                    btnConnect.Enabled = false;
                    btnSearch.Enabled = false;
                    btnAbortSearch.Enabled = false;
                    break;
                case RunState.None:
                case RunState.SearchComplete:
                case RunState.AbortSearchComplete:
                case RunState.ConnectComplete:
                    // Connect becomes available only when at least one device is listed. If so,
                    // the first item is selected when nothing is, so Connect always has a target.
                    btnConnect.Enabled = btItems.Count > 0;
                    btnSearch.Enabled = true;
                    btnAbortSearch.Enabled = false;
                    if (btnConnect.Enabled)
                    {
                        listBtItems.Focus();
                        if (listBtItems.SelectedIndex == -1)
                        {
                            listBtItems.SelectedIndex = 0;
                        }
                        btnConnect.Focus();
                    }
                    else
                    {
                        btnSearch.Focus();
                    }
                    break;
            }
        }
        #region 保存和读出配置

        /// <summary>
        /// Replaces BTConfig.ini with a header line and then one "address,alias" line per item, in
        /// list order.
        /// </summary>
        public void SaveConfig()
        {
            FileInfo fi = new FileInfo(configPath);
            // Create a new file     
            StreamWriter sw = File.CreateText(configPath);

            sw.WriteLine("VerdionNumber = 1");

            foreach (BluetoothItem item in btItems)
            {
                sw.WriteLine(item.ToString());
            }

            sw.Close();
        }

        /// <summary>
        /// Clears btItems first, so a missing file leaves an empty list. Items are read only when
        /// the first line carries the version header.
        /// </summary>
        public void LoadConfig()
        {
            btItems.Clear();
            double versionNumber = -1;

            if (!File.Exists(configPath))
            {
                return;
            }
            StreamReader sr = File.OpenText(configPath);

            string line = sr.ReadLine();
            // For example "VerdionNumber = 1" gives the version 1.0. Any other first line means no
            // items are loaded.
            Match m = Regex.Match(line, @"VerdionNumber = ([\d\.]*)");
            if (m.Success)
            {
                versionNumber = double.Parse(m.Groups[1].Value);
                while (sr.Peek() != -1)
                {
                    line = sr.ReadLine();
                    BluetoothItem item;
                    // Lines that do not parse for this version are skipped, not treated as errors.
                    if (BluetoothItem.TryParse(line, versionNumber, out item))
                    {
                        btItems.Add(item);
                    }
                }
            }
            sr.Close();
        }

        #endregion
    }

    /// <summary>
    /// An address and alias pair. ToString and TryParse use the same comma-separated format as
    /// BTConfig.ini.
    /// </summary>
    public class BluetoothItem
    {
        public string Address;
        public string Alias;

        public override string ToString()
        {
            return string.Format("{0},{1}", this.Address, this.Alias);
        }

        /// <summary>
        /// Only version 1 is understood. Any other version, or a null line, returns false with item
        /// left null.
        /// </summary>
        public static bool TryParse(string Setting, double version, out BluetoothItem item)
        {
            item = null;
            if (Setting == null)
                return false;

            if (version == 1)
            {
                // A line must split into exactly two fields. An alias that contains a comma gives
                // three fields, so that line is rejected.
                string[] fields = Setting.Split(',');
                if (fields.Length != 2)
                {
                    return false;
                }
                item = new BluetoothItem();
                item.Address = fields[0];
                // Line-end characters are trimmed only from the alias, so that it matches what was
                // saved.
                item.Alias = fields[1].TrimEnd('\r', '\n');
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Static helpers that act on ZCore.Instance.QSeriesType and on a shared ICommunication plus
    /// CommTransStatus pair.
    /// </summary>
    public sealed class BTSerial
    {
        /// <summary>
        /// The power-supplied types are reset by switching power off, waiting 500 ms and switching
        /// it on again. Init and any type not listed throw NotSupportedException, and every other
        /// type returns 1.
        /// </summary>
        public static int ResetBT()
        {
            switch (ZCore.Instance.QSeriesType)
            {
                // 没有蓝牙供电设备的时候,直接是重启或者关闭蓝牙
                case ZCore.QType.Q5B:
                case ZCore.QType.Q1B:
                case ZCore.QType.QM1:
                case ZCore.QType.QM3:
                case ZCore.QType.QM3P:
                case ZCore.QType.IH10:
                case ZCore.QType.Q6:
                case ZCore.QType.Q8:
                    ZCore.ResetBT();
                    break;
                // 有蓝牙供电设备的时候,重启蓝牙的供电,先关后开
                case ZCore.QType.A8:
                case ZCore.QType.Q9H:
                case ZCore.QType.Q8H:
                case ZCore.QType.Q6H:
                case ZCore.QType.Q5H:
                case ZCore.QType.Q1H:
                case ZCore.QType.QM1H:
                case ZCore.QType.QM3H:
                case ZCore.QType.QMPH:
                    ZCore.SetA8BluetoothPower(false);
                    System.Threading.Thread.Sleep(500);
                    ZCore.SetA8BluetoothPower(true);
                    break;
                case ZCore.QType.Init:
                default:
                    throw new NotSupportedException("GetSeriesType error");
            }
            return 1;
        }

        /// <summary>
        /// For the first group of types, closing calls the same ZCore.ResetBT as a reset does. For
        /// the powered group it only switches power off.
        /// </summary>
        public static int CloseBT()
        {
            switch (ZCore.Instance.QSeriesType)
            {
                case ZCore.QType.Q5B:
                case ZCore.QType.Q1B:
                case ZCore.QType.QM1:
                case ZCore.QType.QM3:
                case ZCore.QType.QM3P:
                case ZCore.QType.IH10:
                case ZCore.QType.Q6:
                case ZCore.QType.Q8:

                    ZCore.ResetBT();
                    break;
                case ZCore.QType.A8:
                case ZCore.QType.Q9H:
                case ZCore.QType.Q8H:
                case ZCore.QType.Q6H:
                case ZCore.QType.Q5H:
                case ZCore.QType.Q1H:
                case ZCore.QType.QM1H:
                case ZCore.QType.QM3H:
                case ZCore.QType.QMPH:
                    ZCore.SetA8BluetoothPower(false);
                    break;
                case ZCore.QType.Init:
                default:
                    throw new NotSupportedException("GetSeriesType error");
            }
            return 1;
        }

        /// <summary>
        /// Sends `send` up to `sendtime` times and waits up to `waitackms` after each send for
        /// `ack` to appear. For example, 3 tries at 1500 ms can take about 4.5 seconds before it
        /// returns false.
        /// </summary>
        public static bool SendCommand(ICommunication comm, string send, string ack, int sendtime, int waitackms
            , CommTransStatus cts)
        {
            try
            {
                CommTransStatus.RunMode oldMode = cts.Mode;
                cts.Mode = CommTransStatus.RunMode.Command;

                // If a read is still in progress after 500 ms, the old mode is put back. The
                // finally block still runs afterwards and sets Data, as it does on every exit.
                if (!WaitCommSingel(500, cts))
                {
                    cts.Mode = oldMode;
                    return false;
                }

                StringBuilder sbRead = new StringBuilder(1024);

                // sbRead is never cleared between tries, so an acknowledgement that arrives late
                // for an earlier try still counts as success.
                for (int i = 0; i < sendtime; i++)
                {
                    comm.Write(send);
                    double tick = Environment.TickCount;
                    while (Environment.TickCount - tick < waitackms)
                    {
                        sbRead.Append(comm.ReadExisting());
                        if (sbRead.ToString().IndexOf(ack) != -1)
                        {
                            return true;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                }
                return false;
            }
            finally
            {
                cts.Mode = CommTransStatus.RunMode.Data;
            }
        }

        /// <summary>
        /// Keeps the device setting up to its first 'C', 'F' or '#', appends "CF##", and then opens
        /// the link.
        /// </summary>
        public static bool Open_CF(ICommunication comm)
        {
            comm.DeviceSetting = comm.DeviceSetting.Split("CF##".ToCharArray())[0] + "CF##";

            comm.Open();
            if (comm.IsOpen)
            {
                // A failed write of these four bytes is only logged. The result still depends only
                // on whether the link is open.
                byte[] Buf = new byte[] { 0x55, 0xAA, 0x01, 0x0A };
                try
                {
                    comm.Write(Buf, 0, Buf.Length);
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + @"\if_err.txt", "\n" + ex.Message + "\n" + ex.StackTrace + "\n");
                }
            }

            return comm.IsOpen;
        }

        /// <summary>
        /// Opens with the "1100##" setting and tries the handshake at most twice. It then runs
        /// frmBTSearch in command mode and confirms with one more command.
        /// </summary>
        public static bool Open_IC(ICommunication comm, CommTransStatus cts)
        {
            Cursor.Current = Cursors.WaitCursor;
            comm.DeviceSetting = comm.DeviceSetting.Split("CF##".ToCharArray())[0] + "1100##";

            bool isOK = false;
            for (int i = 0; i < 2; i++)
            {
                comm.Open();

                if (!comm.IsOpen)
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }
                // Each open is followed by a 3-second pause before the handshake. A failed
                // handshake closes the link, so the second pass starts from a fresh open.
                Thread.Sleep(3000);
                if (!SendCommand(comm, "100C", "100D", 3, 1500, cts))
                {
                    comm.Close();
                    continue;
                }
                else
                {
                    isOK = true;
                    break;
                }
            }
            if (!isOK)
            {
                Cursor.Current = Cursors.Default;
                return false;
            }
            // The mode stays Command while the search form runs, so the form's own reads through
            // OnComm are not treated as data traffic.
            CommTransStatus.RunMode oldMode = cts.Mode;
            cts.Mode = CommTransStatus.RunMode.Command;

            if (!WaitCommSingel(500, cts))
            {
                cts.Mode = oldMode;
                return false;
            }

            Cursor.Current = Cursors.Default;
            frmBTSearch frm = new frmBTSearch(comm);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                comm.Close();
                cts.Mode = CommTransStatus.RunMode.Data;
                return false;
            }
            cts.Mode = CommTransStatus.RunMode.Data;

            // A single try with a 1000 ms wait. If it fails, the link is closed even though the
            // device was connected in the form.
            if (!SendCommand(comm, "260C", "100D", 1, 1000, cts))
            {
                comm.Close();
                return false;
            }
            return true;
        }

        public static bool Open_Q5(ICommunication comm, CommTransStatus cts)
        {
            ZCore.OpenBT();//打开蓝牙
            // The result of Open_IC is not used. comm.IsOpen alone decides whether Bluetooth is
            // switched off again and what is returned.
            Open_IC(comm, cts);
            if (!comm.IsOpen)
            {
                ZCore.CloseBT();
            }
            return comm.IsOpen;
        }

        public static bool Close_Q5()
        {
            ZCore.CloseBT();
            return true;
        }

        /// <summary>
        /// Copies the core ID into the ref argument and reports success only when that ID is not
        /// empty.
        /// </summary>
        public static bool TestQ5(ref string ID)
        {
            ID = ZCore.Instance.ID;
            return ZCore.Instance.ID.Length > 0;
        }
        /// <summary>
        /// 开启时,关闭GPRS
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="cts"></param>
        /// <returns></returns>
        public static bool Open_STM_BT(ICommunication comm, CommTransStatus cts)
        {
            // Opens the link before the Bluetooth reset. Both acknowledged commands must succeed
            // before the second reset and the STM search form.
            Cursor.Current = Cursors.WaitCursor;
            comm.Open();
            ResetBT();//打开蓝牙
            Cursor.Current = Cursors.Default;
            if (!comm.IsOpen)
            {
                return false;
            }

            //关蓝牙
            bool result = SendCommand(comm, "0C05", "0C06", 6, 1000, cts);
            if (!result)
            {
                return false;
            }

            //关GPRS
            if (!SendCommand(comm, "1C05", "1C06", 3, 1000, cts))
            {
                return false;
            }

            ResetBT();
            frmBTSearch_STM frm = new frmBTSearch_STM(comm);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 关闭时,关闭蓝牙
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="cts"></param>
        public static void Close_STM_BT(ICommunication comm, CommTransStatus cts)
        {
            // The 2C05 command is sent only if the link is still open. Its result is not checked,
            // and Bluetooth is closed afterwards in either case.
            ResetBT();//关蓝牙
            Thread.Sleep(1000);
            if (comm.IsOpen)
            {
                SendCommand(comm, "2C05", "2C06", 5, 3000, cts);
            }

            System.Threading.Thread.Sleep(1000);
            BTSerial.CloseBT();
        }

        /// <summary>
        /// Does nothing on any platform other than Windows CE.
        /// </summary>
        public static void CloseGPRS()
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                ZCore.CloseGprs();
            }
        }

        /// <summary>
        /// Polls every 10 ms while the status is Reading, for at most `timeout` milliseconds. With
        /// 500 that is about 50 polls.
        /// </summary>
        public static bool WaitCommSingel(int timeout, CommTransStatus cts)
        {
            double tick = Environment.TickCount;
            while ((cts.Status == CommTransStatus.RunStatus.Reading) &&
                (Environment.TickCount - tick < timeout))
            {
                System.Threading.Thread.Sleep(10);
            }
            // True as soon as the status is no longer Reading. False only if the wait ran out
            // while a read was still in progress.
            return !(cts.Status == CommTransStatus.RunStatus.Reading);
        }
    }
}
