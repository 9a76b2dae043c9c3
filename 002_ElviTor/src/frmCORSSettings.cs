/*
 * A dialog for editing the CORS login and mount-node name held in a WirelessSetting, which can
 * also fetch the node list from the caster or stream test data from a chosen node over the
 * receiver's GPRS link. Network work runs on background threads (GetSourceTableProc, TestNodeProc)
 * that switch the receiver into direct mode, call the shared Gprs object, and marshal results back
 * with Invoke. The Testing and blNeedCloseGprs flags are shared between the UI thread and those
 * threads: Stop and Release clear Testing to end a test loop. The node list can also be saved to
 * and loaded from a comma-separated file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using QUADATIA.UI;
using QUADATIA.Win32;
using QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    public partial class frmCORSSettings : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Settings being edited; Initialize reads it to fill the boxes, and Save and Test write
        /// the boxes back into it.
        /// </summary>
        public WirelessSetting wirelesssettings = new WirelessSetting();
        /// <summary>
        /// Set once a node-list fetch or node test has started, so Release knows to stop GPRS,
        /// leave direct mode and detach the status handler.
        /// </summary>
        private bool blNeedCloseGprs = false;
        /// <summary>
        /// Loop flag for TestNodeProc; cleared from the UI thread by Stop and Release to end the
        /// read loop.
        /// </summary>
        private bool Testing = false;

        public frmCORSSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Network buttons stay enabled only when the receiver is connected and its firmware
        /// version is at least 1.3; then the credentials and node name are loaded into the boxes
        /// and GPRS status messages are routed to the label.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            DallaRia dallariaDevice = Document.EnvironmentSet.Gps;
            if (dallariaDevice.IsConnected)
            {
                if (dallariaDevice.QuadatiaCmd.Setting.FirmwareVersion < 1.3)
                {
                    this.btGetNodesList.Enabled = false;
                    this.btTestNode.Enabled = false;
                }
            }
            else
            {
                this.btGetNodesList.Enabled = false;
                this.btTestNode.Enabled = false;
            }

            string UserAndPassword = wirelesssettings.UserAndPassword;
            // Credentials are stored as "user:password"; "abc:xyz" gives user "abc" and password
            // "xyz". With fewer than two parts both boxes keep their current text, and only the
            // first two parts are used.
            string[] strs = UserAndPassword.Split(':');
            if (strs.Length >= 2)
            {
                tbUserName.Text = strs[0];
                tbPassWord.Text = strs[1];
            }
            tbSelectedNodeName.Text = wirelesssettings.CorsNodeString;
            Document.EnvironmentSet.Gps.Gprs.notify += new ProtocolGprs.NotifyHandler(gprs_notify);
        }

        /// <summary>
        /// Clearing Testing first lets a running TestNodeProc leave its loop before GPRS is stopped
        /// here.
        /// </summary>
        protected override void Release()
        {
            Testing = false;
            if (blNeedCloseGprs)
            {
                Document.EnvironmentSet.Gps.Gprs.Stop();
                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                Document.EnvironmentSet.Gps.Gprs.notify -= new ProtocolGprs.NotifyHandler(gprs_notify);
            }

            base.Release();
        }

        /// <summary>
        /// Joins the user and password with a colon, the same form Initialize splits apart, and
        /// stores the node name. The finally block sets the dialog result and detaches the data
        /// handler whether or not the assignments threw.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                wirelesssettings.UserAndPassword = tbUserName.Text + ":" + tbPassWord.Text;
                wirelesssettings.CorsNodeString = tbSelectedNodeName.Text;
            }
            catch
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                return;
            }
            finally
            {
                base.DialogResult = DialogResult.OK;
                Document.Gps.OnData -= new Receive<ProtocolGps, GpsData>.DataDispatched(Gps_OnData);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Document.EnvironmentSet.Gps.OnData -= new Receive<ProtocolGps, GpsData>.DataDispatched(Gps_OnData);
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the first column (the node name) of the first selected row into the node-name
        /// box; a selection change that leaves nothing selected is ignored.
        /// </summary>
        private void lvNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvNodes.Items.Count > 0 && lvNodes.SelectedIndices.Count > 0)
            {
                int index = lvNodes.SelectedIndices[0];
                ListViewItem item = lvNodes.Items[index];
                tbSelectedNodeName.Text = item.SubItems[0].Text;
            }
        }

        /// <summary>
        /// Calling buttonStop_Click first ends any running test and GPRS session before a new
        /// fetch. The buttons are disabled until the background thread re-enables them on every
        /// exit path, and the thread is a background one so it cannot keep the process alive.
        /// </summary>
        private void btGetNodesList_Click(object sender, EventArgs e)
        {
            blNeedCloseGprs = true;
            buttonStop_Click(buttonStop, e);
            this.btGetNodesList.Enabled = false;
            this.btTestNode.Enabled = false;
            this.buttonStop.Enabled = true;

            lvNodes.Items.Clear();
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.GetSourceTableProc));
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// The boxes are written into wirelesssettings before the thread starts because
        /// TestNodeProc passes that object to Connect and TestNode. Testing is set before the
        /// thread runs so its loop is entered.
        /// </summary>
        private void btTestNode_Click(object sender, EventArgs e)
        {
            blNeedCloseGprs = true;
            buttonStop_Click(buttonStop, e);

            wirelesssettings.CorsNodeString = tbSelectedNodeName.Text;
            wirelesssettings.UserAndPassword = tbUserName.Text + ":" + tbPassWord.Text;
            this.btGetNodesList.Enabled = false;
            this.btTestNode.Enabled = false;
            this.buttonStop.Enabled = true;
            Testing = true;

            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.TestNodeProc));
            thread.IsBackground = true;
            thread.Start();
        }

        private void Gps_OnData(GpsData m, byte[] commData)
        {
            this.tbTestData.Text = commData.ToString();
        }

        /// <summary>
        /// Shared by the Stop button and by both network buttons; clearing Testing stops
        /// TestNodeProc's loop at its next check.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            Testing = false;
            Document.EnvironmentSet.Gps.Gprs.Stop();
            Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
        }

        /// <summary>
        /// Runs on a worker thread. Each failure stage (direct mode, connect, source-table fetch)
        /// shows a status, re-enables the buttons, leaves direct mode and restores the cursor
        /// before returning. Invoke failures, such as the form's handle being gone, are swallowed.
        /// </summary>
        private void GetSourceTableProc()
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool directMode = false;
                // Up to three attempts to enter direct mode; the first success ends the loop.
                for (int i = 0; i < 3; i++)
                {
                    directMode = Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(true);
                    if (directMode)
                    {
                        break;
                    }
                }
                if (!directMode)
                {
                    try
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.lbStatus.Text = ElviTor.Properties.Resources.GPRS_ERROR_DIRECT;
                            this.btGetNodesList.Enabled = true;
                            this.btTestNode.Enabled = true;
                            this.buttonStop.Enabled = false;
                        }));
                    }
                    catch
                    {
                    }
                    Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                Document.EnvironmentSet.Gps.Gprs.Connect(wirelesssettings);
                if (!Document.EnvironmentSet.Gps.Gprs.Result) // 连接不成功
                {
                    try
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.lbStatus.Text = Document.EnvironmentSet.Gps.Gprs.Status;
                            this.btGetNodesList.Enabled = true;
                            this.btTestNode.Enabled = true;
                            this.buttonStop.Enabled = false;
                        }));
                    }
                    catch
                    {
                    }
                    Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                int getTimes;
                // A single GetSourceTable pass; Gprs.Result after it decides between the error
                // path and filling the list.
                for (getTimes = 0; getTimes < 1; getTimes++)
                {
                    Document.EnvironmentSet.Gps.Gprs.GetSourceTable(wirelesssettings);
                    if (Document.EnvironmentSet.Gps.Gprs.Result)
                    {
                        break;
                    }
                }
                if (Document.EnvironmentSet.Gps.Gprs.Result == false)
                {
                    try
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.lbStatus.Text = Document.EnvironmentSet.Gps.Gprs.Status;
                            this.btGetNodesList.Enabled = true;
                            this.btTestNode.Enabled = true;
                            this.buttonStop.Enabled = false;
                        }));
                    }
                    catch
                    {
                    }
                    Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                try
                {
                    // The list view is filled on the UI thread from Gprs.CorsNodes, which
                    // GetSourceTable has just populated.
                    this.Invoke(new EventHandler(delegate
                    {
                        foreach (CorsNode node in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                        {
                            ListViewItem nodeitem = new ListViewItem(node.Name);
                            nodeitem.SubItems.Add(node.RefTypeString);
                            nodeitem.SubItems.Add(node.Description);
                            lvNodes.Items.Add(nodeitem);
                        }
                        this.btGetNodesList.Enabled = true;
                        this.btTestNode.Enabled = true;
                        this.buttonStop.Enabled = false;
                    }));
                }
                catch
                {
                }
                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                Cursor.Current = Cursors.Default;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread. It connects, requests the node stream, then loops while
        /// Testing, sending "++++" each pass and collecting incoming bytes for up to one second
        /// into tbTestData. The transfer mode is GPRS during the loop and is set back to Send232
        /// after it.
        /// </summary>
        private void TestNodeProc()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(true);
                Document.EnvironmentSet.Gps.Gprs.Connect(wirelesssettings);
                Document.EnvironmentSet.Gps.Gprs.TestNode(wirelesssettings);
                try
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        this.btGetNodesList.Enabled = false;
                        this.btTestNode.Enabled = false;
                        this.buttonStop.Enabled = true;
                        this.lbStatus.Text = ElviTor.Properties.Resources.TXT_GPRS_TEST;
                    }));
                }
                catch
                {
                }
                Cursor.Current = Cursors.Default;
                Document.Gps.CTS.Mode = CommTransStatus.RunMode.GPRS;
                while (Testing)
                {
                    // Environment.TickCount is in milliseconds, so each pass of the outer loop
                    // waits at most about 1000 ms for data.
                    Document.EnvironmentSet.Gps.Comm.WriteLine("++++");
                    double tt = Environment.TickCount;
                    while ((Environment.TickCount - tt) < 1000)
                    {
                        try
                        {
                            // The wait runs inside Invoke on the UI thread; Application.DoEvents
                            // keeps clicks processed, so Stop can clear Testing while this inner
                            // loop spins.
                            this.Invoke(new EventHandler(delegate
                            {
                                ICommunication comm = Document.EnvironmentSet.Gps.Comm;
                                while ((Environment.TickCount - tt) < 1000 && Testing && comm.BytesToRead <= 0)
                                {
                                    Application.DoEvents();
                                }
                                if ((Environment.TickCount - tt) < 1000 && Testing && comm.BytesToRead > 0)
                                {
                                    // Caps the box's growth: once past 2048 characters the text is
                                    // cut to its first 100 before new data is appended, so 2100
                                    // characters become 100 plus the new bytes.
                                    if (tbTestData.Text.Length > 2048)
                                    {
                                        tbTestData.Text = tbTestData.Text.Substring(0, 100);
                                    }
                                    tbTestData.Text += comm.ReadExisting();
                                }
                            }));
                        }
                        catch
                        {
                        }
                    }
                }
                Document.Gps.CTS.Mode = CommTransStatus.RunMode.Send232;
                Document.EnvironmentSet.Gps.QuadatiaCmd.SetDirect(false);
                try
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        this.btGetNodesList.Enabled = true;
                        this.btTestNode.Enabled = true;
                        this.buttonStop.Enabled = false;
                    }));
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Status callback from the GPRS layer, possibly on another thread, so it goes through
        /// Invoke; only currentstatus is shown and runover and result are not used.
        /// </summary>
        private void gprs_notify(string currentstatus, bool runover, bool result)
        {
            try
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.lbStatus.Text = currentstatus;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter triggers the same handler as OK and Escape the same as Cancel.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(btOK, Keys.Return, new EventHandler(this.btSave_Click));
            base.AddKey(btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
        }

        /// <summary>
        /// Writes one line per node as "Name,RefType,Description", e.g. "N1,RTCM3,desc", the format
        /// PraseFile reads back. The node list's lock is held while it is enumerated.
        /// </summary>
        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            FileDialogResult Result = new FileDialogResult();
            DialogResult dialogResult = Document.SelectFile(this, false, "*.cfg", ElviTor.Properties.Resources.Msg_Save + ElviTor.Properties.Resources.Txt_SourceNodeFile, ref Result);
            if (dialogResult != DialogResult.OK) return;
            StreamWriter OpenFile = File.CreateText(Result.SelectedFileFullPath);
            lock (Document.EnvironmentSet.Gps.Gprs.CorsNodes)
            {
                foreach (CorsNode node in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                {
                    OpenFile.WriteLine(string.Format("{0},{1},{2}", node.Name, node.RefTypeString, node.Description));
                }
            }
            OpenFile.Flush();
            OpenFile.Close();
            MessageBox.Show(ElviTor.Properties.Resources.Msg_WriteFileSucceed);
        }

        /// <summary>
        /// The file is parsed into a separate list first, so a failed parse leaves Gprs.CorsNodes
        /// and the list view unchanged. On success the shared list is replaced under its lock and
        /// the view is rebuilt from it.
        /// </summary>
        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            FileDialogResult Result = new FileDialogResult();
            DialogResult dialogResult = Document.SelectFile(this, true, "*.cfg", ElviTor.Properties.Resources.TXT_OPEN + ElviTor.Properties.Resources.Txt_SourceNodeFile, ref Result);
            if (dialogResult != DialogResult.OK) return;
            if (!File.Exists(Result.SelectedFileFullPath))
            {
                return;
            }

            List<CorsNode> ReadNodeList = new List<CorsNode>();

            if (PraseFile(Result.SelectedFileFullPath, ref ReadNodeList))
            {
                lock (Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                {
                    Document.EnvironmentSet.Gps.Gprs.CorsNodes.Clear();
                    Document.EnvironmentSet.Gps.Gprs.CorsNodes.AddRange(ReadNodeList);
                    lvNodes.Items.Clear();
                    foreach (CorsNode node in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                    {
                        ListViewItem nodeitem = new ListViewItem(node.Name);
                        nodeitem.SubItems.Add(node.RefTypeString);
                        nodeitem.SubItems.Add(node.Description);
                        lvNodes.Items.Add(nodeitem);
                    }
                }
                this.btGetNodesList.Enabled = true;
                this.btTestNode.Enabled = true;
                this.buttonStop.Enabled = false;
                MessageBox.Show(ElviTor.Properties.Resources.Msg_ReadFileSucceed);
                return;
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_ReadFileFailed);
                return;
            }
        }

        /// <summary>
        /// Splits each line on commas and takes fields 0 to 2; a line with fewer than three fields
        /// throws inside the try and makes the result false. Fields past the third are dropped, so
        /// a description containing a comma is cut at that comma.
        /// </summary>
        private bool PraseFile(string Path, ref List<CorsNode> ReadNodeList)
        {
            try
            {
                StreamReader ReadFile = File.OpenText(Path);
                while (ReadFile.Peek() != -1)
                {
                    string Temp = ReadFile.ReadLine();
                    string[] SourceTableString = Temp.Split(',');
                    CorsNode Node = new CorsNode();

                    Node.Name = SourceTableString[0];
                    Node.RefTypeString = SourceTableString[1];
                    Node.Description = SourceTableString[2];

                    ReadNodeList.Add(Node);
                }
                ReadFile.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
