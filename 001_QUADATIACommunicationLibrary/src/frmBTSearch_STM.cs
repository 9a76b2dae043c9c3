/*
 * Runs a Windows Forms dialog that finds, names and connects to Bluetooth devices by sending text
 * commands over an ICommunication link and parsing its replies. A button click sets the status
 * field and sends a command. OnComm then appends each batch of received text to buf and, according
 * to status, parses a complete reply, sends the next command, or ends the step by setting status
 * back to none. UI changes from OnComm are marshalled with Invoke. Known devices are loaded from a
 * config file in the constructor, shown in the list box in the same order, and written back when
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using System.IO;
using System.Reflection;
using System.IO.Ports;

namespace QUADATIA.CommunicationLibrary
{
    public class frmBTSearch_STM : Form
    {
        private IContainer components;
        private CheckBox checkBoxSave;
        private Button btnSearch;
        private Button btnConnect;
        private Button btnExit;
        private ListBox listBtItems;
        private Label label1;
        private CheckBox checkBox_AutoMatch;
        private Button btnStop;

        /// <summary>
        /// Addresses found by the current search that still need a name read; only the head element
        /// is queried, and it is removed once its reply is handled.
        /// </summary>
        List<string> listTmpString = new List<string>();
        /// <summary>
        /// Index-aligned with listBtItems: the constructor and the name-read step add to both in
        /// the same order, so the connect handler can index this list with the list box's
        /// SelectedIndex.
        /// </summary>
        List<BluetoothItem> btItems = new List<BluetoothItem>();
        /// <summary>
        /// Collects received text across OnComm calls until a complete reply is present; each new
        /// step clears it first.
        /// </summary>
        StringBuilder buf = new StringBuilder(2048);

        private ICommunication _comm;
        private BluetoothItem _selectedItem;
        private string configPath = string.Empty;
        /// <summary>
        /// Chooses how OnComm parses buf; none makes OnComm ignore incoming data entirely.
        /// </summary>
        private SearchStatus status;
        /// <summary>
        /// Counts ERROR replies while connecting; it is reset to 0 when a connect starts and when
        /// one succeeds.
        /// </summary>
        private int tryTimes;
        /// <summary>
        /// Progress window running on its own thread; other handlers stop it by invoking a Running
        /// = false assignment on that window's thread.
        /// </summary>
        private frmProgressBar form;

        public frmBTSearch_STM(ICommunication comm)
        {
            InitializeComponent();

            string dir = Assembly.GetExecutingAssembly().GetName().CodeBase;
            dir = Regex.Match(dir, "file:///(.*)").Groups[1].Value.Replace("/", @"\");
            // Walks up until the parent is the root, leaving the top-level folder. For example,
            // "\Program Files\App\lib.dll" becomes "\Program Files", so the config goes to
            // "\Program Files\QUADATIACommunicationLibrary\BTConfig.dat".
            while (Path.GetPathRoot(dir) != Path.GetDirectoryName(dir))
                dir = Path.GetDirectoryName(dir);
            configPath = dir + "\\QUADATIACommunicationLibrary\\BTConfig.dat";

            _comm = comm;
            // Subscribed before any command is sent and removed in OnClosing, so received data
            // stops reaching this dialog once it closes.
            _comm.DataReceived += OnComm;
            LoadConfig();
            // Fills the list box in btItems order, which keeps the two collections index-aligned.
            foreach (BluetoothItem btItem in btItems)
            {
                listBtItems.Items.Add(btItem.Alias);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBTSearch_STM));
            this.checkBoxSave = new CheckBox();
            this.btnSearch = new Button();
            this.btnConnect = new Button();
            this.btnExit = new Button();
            this.listBtItems = new ListBox();
            this.label1 = new Label();
            this.checkBox_AutoMatch = new CheckBox();
            this.btnStop = new Button();
            this.SuspendLayout();
            // 
            // checkBoxSave
            // 
            this.checkBoxSave.Checked = true;
            this.checkBoxSave.CheckState = CheckState.Checked;
            resources.ApplyResources(this.checkBoxSave, "checkBoxSave");
            this.checkBoxSave.Name = "checkBoxSave";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Tag = "";
            this.btnSearch.Click += new EventHandler(this.buttonBeginSearch_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Tag = "";
            this.btnConnect.Click += new EventHandler(this.buttonConnect_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Tag = "";
            this.btnExit.Click += new EventHandler(this.buttonExit_Click);
            // 
            // listBtItems
            // 
            resources.ApplyResources(this.listBtItems, "listBtItems");
            this.listBtItems.Name = "listBtItems";
            this.listBtItems.SelectedIndexChanged += new EventHandler(this.listBtItems_SelectedIndexChanged);
            this.listBtItems.KeyDown += new KeyEventHandler(this.listBtItems_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_AutoMatch
            // 
            this.checkBox_AutoMatch.Checked = true;
            this.checkBox_AutoMatch.CheckState = CheckState.Checked;
            resources.ApplyResources(this.checkBox_AutoMatch, "checkBox_AutoMatch");
            this.checkBox_AutoMatch.Name = "checkBox_AutoMatch";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.Tag = "";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // frmBTSearch_STM
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxSave);
            this.Controls.Add(this.checkBox_AutoMatch);
            this.Controls.Add(this.listBtItems);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmBTSearch_STM";
            this.ResumeLayout(false);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Cursor.Current = Cursors.Default;
            // Unsubscribes before saving, so no late reply can change btItems while SaveConfig
            // writes it.
            _comm.DataReceived -= OnComm;
            SaveBeforeExit();
            base.OnClosing(e);
        }

        private void buttonBeginSearch_Click(object sender, EventArgs e)
        {
            // With saving unchecked, earlier results are discarded; otherwise they are kept and
            // OnComm uses IsExist to skip addresses already listed.
            if (!checkBoxSave.Checked)
            {
                btItems.Clear();
                listBtItems.Items.Clear();
            }
            buf.Remove(0, buf.Length);
            Cursor.Current = Cursors.WaitCursor;
            btnSearch.Enabled = false;
            btnConnect.Enabled = false;
            btnStop.Enabled = false;
            listTmpString.Clear();
            status = SearchStatus.searching;
            // A blank line is written before each command throughout this class.
            _comm.WriteLine("");
            // Starts the device search; its reply is parsed by the searching case in OnComm, which
            // also re-enables the buttons when the search ends.
            _comm.WriteLine("BT4:SDP,R,FFFFFF");
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                new Thread(() =>
                {
                    form = new frmProgressBar(Properties.Resources.Txt_BTConnecting);
                    Application.Run(form);
                }).Start();

                // Returns early when nothing is selected, leaving the buttons and status
                // unchanged.
                if (listBtItems.Items.Count == 0 || listBtItems.SelectedIndex == -1)
                    return;
                _selectedItem = btItems[listBtItems.SelectedIndex];
                Cursor.Current = Cursors.WaitCursor;
                btnSearch.Enabled = false;
                btnConnect.Enabled = false;
                btnStop.Enabled = true;
                listTmpString.Clear();
                status = SearchStatus.connecting;
                buf.Remove(0, buf.Length);
                tryTimes = 0;
                _comm.WriteLine("");
                // BTSetting.ini is written before any connect command is sent.
                SaveBTConfig();
                // Both branches send the same CONNECT command. Auto-match also sends the SPP and
                // PIN commands and calls BTSerial.ResetBT, with one-second pauses that block the
                // UI thread for about five seconds.
                if (!checkBox_AutoMatch.Checked)
                {
                    _comm.WriteLine("BT4:CONNECT," + _selectedItem.Address);
                }
                else if (checkBox_AutoMatch.Checked)
                {
                    _comm.WriteLine("BT4:CONNECT," + _selectedItem.Address);
                    Thread.Sleep(1000);
                    _comm.WriteLine("BT4:SPPSTART");
                    Thread.Sleep(1000);
                    _comm.WriteLine("STARTSPP");
                    Thread.Sleep(1000);
                    _comm.WriteLine("PIN=0");
                    Thread.Sleep(1000);
                    BTSerial.ResetBT();
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported by showing only its stack trace.
                MessageBox.Show(ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes BTSetting.ini beside the executing assembly with three lines: a section header,
        /// the selected address, and the first ';'-separated field of DeviceSetting. For example,
        /// "COM3;9600" gives "COM3".
        /// </summary>
        private void SaveBTConfig()
        {
            string dir = Assembly.GetExecutingAssembly().GetName().CodeBase;
            dir = Regex.Match(dir, "file:///(.*)").Groups[1].Value.Replace("/", @"\");
            // Cuts off the file name and keeps the folder with its trailing backslash.
            dir = dir.Substring(0, dir.LastIndexOf('\\') + 1);
            using (StreamWriter streamWriter = new StreamWriter(dir + "\\BTSetting.ini", false))
            {
                streamWriter.WriteLine("[BTSetting]");
                streamWriter.WriteLine(_selectedItem.Address);
                streamWriter.WriteLine(_comm.DeviceSetting.Split(';')[0]);
            }
        }

        /// <summary>
        /// Cancels an ongoing search or connect: the progress window is stopped, and setting status
        /// to none makes OnComm drop any later replies.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (form != null)
            {
                EventHandler d = delegate { form.Running = false; };
                // Invoke throws if the window's handle is already gone; such failures are ignored.
                try { form.Invoke(d); }
                catch { }
                Application.DoEvents();
            }

            status = SearchStatus.none;
            Cursor.Current = Cursors.Default;
            btnConnect.Enabled = listBtItems.SelectedIndex != -1;
            btnSearch.Enabled = true;
            Thread.Sleep(10);
            FlushSearchButton();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (form != null)
            {
                EventHandler d = delegate { form.Running = false; };
                try { form.Invoke(d); }
                catch { }
                Application.DoEvents();
            }

            // Setting DialogResult closes a modal dialog, which runs OnClosing and therefore saves
            // the config.
            this.DialogResult = DialogResult.Cancel;
        }

        private void listBtItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts a connect only when the Connect button is enabled, so it follows the
            // same rules as the button.
            if (e.KeyData == Keys.Return && btnConnect.Enabled)
            {
                buttonConnect_Click(btnConnect, new EventArgs());
            }
        }

        private void listBtItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Connect is allowed only while idle; during a search or connect, changing the
            // selection cannot enable it.
            btnConnect.Enabled = (listBtItems.SelectedIndex != -1) && (status == SearchStatus.none);
        }

        /// <summary>
        /// Handles each data notification. Returning early leaves the partial text in buf, so a
        /// reply split across several notifications is parsed once it is complete.
        /// </summary>
        void OnComm(ICommunication device, int count)
        {
            if (status == SearchStatus.none)
                return;
            int indexofStart = 0, indexofEnd = 0;
            buf.Append(_comm.ReadExisting());
            string str = buf.ToString();
            string tstr = string.Empty;
            EventHandler d;

            switch (status)
            {
                case SearchStatus.none:
                    return;
                case SearchStatus.searching:
                    // The search reply counts as complete only when a "RESULT" and a later
                    // "SN1Need" are both present.
                    indexofStart = str.IndexOf("RESULT");
                    if (indexofStart == -1)
                        return;
                    indexofEnd = str.IndexOf("SN1Need", indexofStart);
                    if (indexofEnd == -1)
                        return;
                    tstr = str.Substring(indexofStart, indexofEnd - indexofStart);
                    // Takes the 12 characters after each "RESULT," token; for example,
                    // "RESULT,0012A1B2C3D4" yields "0012A1B2C3D4".
                    MatchCollection mc = Regex.Matches(tstr, "(?<=RESULT,)[0-f]{12}", RegexOptions.Compiled);
                    if (mc.Count == 0)
                    {
                        status = SearchStatus.none;
                        Cursor.Current = Cursors.Default;
                        d = delegate { btnConnect.Enabled = false; btnSearch.Enabled = true; FlushSearchButton(); };
                        try { this.Invoke(d); }
                        catch { }
                        return;
                    }
                    foreach (Match item in mc)
                    {
                        // Skips addresses already in btItems and duplicates within this reply, so
                        // each new address is queued once.
                        if (!IsExist(item.Value) && !listTmpString.Contains(item.Value))
                            listTmpString.Add(item.Value);
                    }
                    buf.Remove(0, buf.Length);
                    // Every address found was already known, so the search ends without reading
                    // any names.
                    if (listTmpString.Count == 0)
                    {
                        status = SearchStatus.none;
                        d = delegate { btnConnect.Enabled = false; btnSearch.Enabled = true; FlushSearchButton(); Cursor.Current = Cursors.Default; };
                        try { this.Invoke(d); }
                        catch { }
                        return;
                    }
                    // Moves on to reading names one address at a time, starting with the head of
                    // listTmpString.
                    status = SearchStatus.searching_name;
                    d = delegate { btnStop.Enabled = true; };
                    try { this.Invoke(d); }
                    catch { }
                    _comm.WriteLine("");
                    _comm.WriteLine("BT4:SN1Read," + listTmpString[0]);
                    break;
                case SearchStatus.searching_name:
                    // Waits for the echo of the SN1Read command for the head address, then for an
                    // OK after it.
                    indexofStart = str.IndexOf("BT4:SN1Read," + listTmpString[0]);
                    if (indexofStart == -1)
                        return;
                    indexofEnd = str.IndexOf("OK", indexofStart);
                    if (indexofEnd == -1)
                    {
                        // On ERROR, the text up to 10 characters past "ERROR" is dropped and the
                        // head address is skipped without being added. The next address is
                        // queried, or the search ends if this was the last one.
                        indexofEnd = str.IndexOf("ERROR", indexofStart);
                        if (indexofEnd != -1)
                        {
                            buf.Remove(0, Math.Min(indexofEnd + 10, buf.Length));
                            if (listTmpString.Count > 1)
                            {
                                listTmpString.RemoveAt(0);
                                _comm.WriteLine("");
                                _comm.WriteLine("BT4:SN1Read," + listTmpString[0]);
                            }
                            else
                            {
                                status = SearchStatus.none;
                                Cursor.Current = Cursors.Default;
                                d = delegate { btnConnect.Enabled = (listBtItems.SelectedIndex == -1) ? false : true; btnSearch.Enabled = true; FlushSearchButton(); };
                                try { this.Invoke(d); }
                                catch { }
                                return;
                            }
                        }
                        return;
                    }
                    tstr = str.Substring(indexofStart, indexofEnd - indexofStart);
                    // The slice stops just before the first OK after the echo; the alias is taken
                    // from text following an OK inside that slice, and it falls back to "N/A" when
                    // there is none.
                    Match m = Regex.Match(tstr, @"(?<=OK)[^\r\n\0]*", RegexOptions.Compiled);
                    if (m.Success)
                        tstr = m.Value;
                    else
                        tstr = "N/A";
                    buf.Remove(0, buf.Length);
                    // The item is added to both lists and the head is removed in one UI-thread
                    // call, so the index alignment holds. The Count check below runs only after
                    // this call returns.
                    d = delegate
                    {
                        BluetoothItem item = new BluetoothItem();
                        item.Address = listTmpString[0];
                        item.Alias = tstr;
                        btItems.Add(item);
                        listBtItems.Items.Add(tstr);
                        listTmpString.RemoveAt(0);
                    };
                    try { this.Invoke(d); }
                    catch { }
                    if (listTmpString.Count == 0)
                    {
                        d = delegate
                        {
                            // Once the last name is read, the first entry is selected if nothing
                            // is, so Connect can be enabled right away.
                            if ((listBtItems.SelectedIndex == -1) && (listBtItems.Items.Count > 0))
                                listBtItems.SelectedIndex = 0;
                            btnConnect.Enabled = (listBtItems.SelectedIndex == -1) ? false : true;
                            btnSearch.Enabled = true;
                            FlushSearchButton();
                        };
                        try { this.Invoke(d); }
                        catch { }
                        status = SearchStatus.none;
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    _comm.WriteLine("");
                    _comm.WriteLine("BT4:SN1Read," + listTmpString[0]);
                    break;
                case SearchStatus.connecting:
                    bool IsAutoMatch = false;
                    // The checkbox is read on the UI thread through Invoke; if that call fails,
                    // the manual path is used.
                    d = delegate { IsAutoMatch = checkBox_AutoMatch.Checked; };
                    try { this.Invoke(d); }
                    catch { }
                    if (!IsAutoMatch)
                    {
                        indexofStart = str.IndexOf("BT4:Connect," + _selectedItem.Address);
                        if (indexofStart == -1)
                            return;
                        indexofEnd = str.IndexOf("OK", indexofStart);
                    }
                    else
                        indexofEnd = str.IndexOf("Connect:OK");
                    if (indexofEnd == -1)
                    {
                        indexofEnd = str.IndexOf("ERROR", indexofStart);
                        if (indexofEnd != -1)
                        {
                            buf.Remove(0, Math.Min(indexofEnd + 10, buf.Length));
                            // The ninth ERROR gives up, because the counter is pre-incremented and
                            // compared with 8. Earlier errors resend the connect in manual mode
                            // only; auto-match just waits for more data.
                            if (++tryTimes > 8)
                            {
                                Cursor.Current = Cursors.Default;
                                if (form != null)
                                {
                                    d = delegate { form.Running = false; };
                                    try { form.Invoke(d); }
                                    catch { }
                                    Application.DoEvents();
                                }
                                d = delegate { btnConnect.Enabled = (listBtItems.SelectedIndex == -1) ? false : true; btnSearch.Enabled = true; FlushSearchButton(); };
                                try { this.Invoke(d); }
                                catch { }
                                status = SearchStatus.none;
                                MessageBox.Show(Properties.Resources.MSG_STM_BT_FAILD);
                                return;
                            }
                            else if (!IsAutoMatch)
                                _comm.WriteLine("BT4:Connect," + _selectedItem.Address);
                        }
                        return;
                    }
                    // On success, the progress window is stopped and DialogResult OK closes the
                    // dialog.
                    tryTimes = 0;
                    if (form != null)
                    {
                        d = delegate { form.Running = false; };
                        try { form.Invoke(d); }
                        catch { }
                    }
                    d = delegate { this.DialogResult = DialogResult.OK; };
                    try { this.Invoke(d); }
                    catch { }
                    break;
            }
        }

        private void SaveBeforeExit()
        {
            // Runs SaveConfig on the UI thread; an exception from the save is swallowed.
            EventHandler e = delegate { SaveConfig(); };
            try { this.Invoke(e); }
            catch { }
        }

        /// <summary>
        /// Overwrites the config with a "BaudRateIndex = 1" header followed by one ToString line
        /// per item, in the form LoadConfig reads back.
        /// </summary>
        public void SaveConfig()
        {
            FileInfo fi = new FileInfo(configPath);
            StreamWriter StrmWtr = File.CreateText(configPath);
            StrmWtr.WriteLine("BaudRateIndex = 1");
            foreach (BluetoothItem item in btItems)
                StrmWtr.WriteLine(item.ToString());
            StrmWtr.Close();
        }

        /// <summary>
        /// Loads items only when the first line matches the header. Its number is passed to
        /// BluetoothItem.TryParse for each later line, and lines that fail to parse are skipped. A
        /// missing file leaves btItems empty.
        /// </summary>
        public void LoadConfig()
        {
            double tmp = -1;
            btItems.Clear();
            if (!File.Exists(configPath))
                return;
            StreamReader StrmRdr = File.OpenText(configPath);
            string line = StrmRdr.ReadLine();
            Match m = Regex.Match(line, @"BaudRateIndex = (?<data>[0-9]+)");
            if (m.Success)
            {
                tmp = double.Parse(m.Groups["data"].Value);
                while (StrmRdr.Peek() != -1)
                {
                    line = StrmRdr.ReadLine();
                    BluetoothItem item;
                    if (BluetoothItem.TryParse(line, tmp, out item))
                        btItems.Add(item);
                }
            }
            StrmRdr.Close();
        }

        /// <summary>
        /// Flashes the Search button green three times, blocking the calling thread for about 60
        /// ms.
        /// </summary>
        private void FlushSearchButton()
        {
            Color backColor = btnSearch.BackColor;
            for (int i = 0; i < 3; i++)
            {
                btnSearch.BackColor = Color.LightGreen;
                btnSearch.Update();
                Thread.Sleep(10);
                btnSearch.BackColor = backColor;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Linear scan of btItems by exact, case-sensitive address match.
        /// </summary>
        bool IsExist(string address)
        {
            foreach (BluetoothItem item in btItems)
            {
                if (item.Address == address)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes send up to sendtime times and polls every 10 ms for up to waitackms after each
        /// write. Replies are accumulated across attempts, and it returns true as soon as ack
        /// appears anywhere in them. For example, sendtime 3 and waitackms 500 wait up to about 1.5
        /// s; a sendtime of 0 returns false without writing.
        /// </summary>
        public bool SendCommand(SerialPort comm, string send, string ack, int sendtime, int waitackms)
        {
            StringBuilder result = new StringBuilder(1024);
            for (int i = 0; i < sendtime; i++)
            {
                comm.WriteLine(send);
                double start = Environment.TickCount;
                while (Environment.TickCount - start < waitackms)
                {
                    result.Append(comm.ReadExisting());
                    if (result.ToString().IndexOf(ack) != -1)
                        return true;
                    Thread.Sleep(10);
                }
            }
            return false;
        }

        /// <summary>
        /// Numeric values are explicit; none (0) is the idle state in which OnComm ignores data.
        /// </summary>
        private enum SearchStatus
        {
            none = 0,
            searching = 1,
            searching_name = 2,
            connecting = 3,
        }
    }
}
