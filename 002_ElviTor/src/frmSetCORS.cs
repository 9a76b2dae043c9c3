/*
 * Edits the CORS login and node name kept in a WirelessSetting object, and fills a node list
 * either from the receiver over GPRS or from a comma-separated file. Initialize copies the
 * settings into the text boxes, and the OK handler writes them back. The node fetch runs on a
 * background thread that reports each stage to the UI thread through Invoke calls to the Show*
 * handlers. The node list under Document.EnvironmentSet.Gps.Gprs.CorsNodes is shared by the fetch
 * thread, the file handlers and ShowNodes, and each of them locks that list object while reading
 * or replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public partial class frmSetCORS : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Read into the text boxes by Initialize and written back only by btSave_Click.
        /// </summary>
        public QUADATIA.CommunicationLibrary.WirelessSetting wirelesssettings = new QUADATIA.CommunicationLibrary.WirelessSetting();

        public frmSetCORS()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The fetch button stays enabled only when the receiver is connected and reports
            // firmware of at least 3.8; with 3.7 or no connection it is disabled.
            DallaRia _gps = Document.EnvironmentSet.Gps;
            if (_gps.IsConnected)
            {
                if (_gps.QuadatiaCmd.Setting.FirmwareVersion < 3.8)
                    btGetNodesList.Enabled = false;
            }
            else
                btGetNodesList.Enabled = false;

            // The stored value is "user:password". Only the first two pieces of the split are
            // used, so "bob:a:b" shows "a" as the password. With fewer than two pieces the boxes
            // are left as they are.
            string usernameAndPassword = wirelesssettings.UserAndPassword;
            string[] userinfo = usernameAndPassword.Split(':');
            if (userinfo.Length >= 2)
            {
                tbUserName.Text = userinfo[0];
                tbPassWord.Text = userinfo[1];
            }

            tbSelectedNodeName.Text = wirelesssettings.CorsNodeString;
        }

        protected override void Release()
        {
            base.Release();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Joins with a colon, the same format Initialize splits.
                wirelesssettings.UserAndPassword = tbUserName.Text + ":" + tbPassWord.Text;
                wirelesssettings.CorsNodeString = tbSelectedNodeName.Text;
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }
            finally
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void lvNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared, so SelectedIndices
            // can be empty here. Only the first column, the node name, is copied.
            if (lvNodes.Items.Count > 0 && lvNodes.SelectedIndices.Count > 0)
            {
                int index = lvNodes.SelectedIndices[0];
                ListViewItem lvItem = lvNodes.Items[index];
                tbSelectedNodeName.Text = lvItem.SubItems[0].Text;
            }
        }

        /// <summary>
        /// Holds the current fetch thread. It is null until the first click.
        /// </summary>
        private Thread th;
        private void btGetNodesList_Click(object sender, EventArgs e)
        {
            // The button stays disabled until ShowConnectFailed, ShowGetNodesFailed or ShowNodes
            // re-enables it, so only one fetch is started per click cycle.
            btGetNodesList.Enabled = false;
            lvNodes.Items.Clear();
            try
            {
                // Stops any earlier fetch first. On the first click th is null, and the empty
                // catch swallows the resulting exception.
                th.Abort();
                th.Join();
            }
            catch { }
            th = new Thread(GetSourceTableProc);
            // A background thread does not keep the process alive when the application exits.
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so every control change goes through this.Invoke. Each Invoke
        /// sits in an empty catch, so an exception from it is dropped and does not end the thread.
        /// </summary>
        private void GetSourceTableProc()
        {
            if (Document.Gps.IsConnected)
                Document.Gps.DataAnalyzer.LogClear();
            try
            {
                bool isConnected = false;
                try
                {
                    EventHandler eh = ShowConnecting;
                    this.Invoke(eh);
                }
                catch { }
                int t = Environment.TickCount;
                //先查询GPRS连接是否建立
                isConnected = Document.EnvironmentSet.Gps.QuadatiaCmd.Gprs_GetLinkStatus();
                // If the GPRS link is not up, no node request is sent and the button is re-enabled
                // through ShowConnectFailed.
                if (!isConnected)
                {
                    try
                    {
                        EventHandler eh = ShowConnectFailed;
                        this.Invoke(eh);
                    }
                    catch { }
                    return;
                }
                try
                {
                    EventHandler eh = ShowGettingNodes;
                    this.Invoke(eh);
                }
                catch { }

                for (int i = 0; i < 1; i++)
                {
                    List<CorsNode> sourceTable = new List<CorsNode>();
                    // The nodes are fetched into a local list and then copied into the shared list
                    // under its lock, so the file save and ShowNodes see the fetched nodes.
                    if (!Document.EnvironmentSet.Gps.QuadatiaCmd.Gprs_GetSourcenodes(ref sourceTable))
                    {
                        //获取节点列表失败
                        try
                        {
                            EventHandler eh = ShowGetNodesFailed;
                            this.Invoke(eh);
                        }
                        catch { }
                        return;
                    }
                    // The lock is taken on the list instance itself. It is the same object that
                    // buttonFileSave_Click, buttonFileOpen_Click and ShowNodes lock.
                    List<CorsNode> sharedNodes = Document.EnvironmentSet.Gps.Gprs.CorsNodes;
                    lock (sharedNodes)
                    {
                        sharedNodes.Clear();
                        sharedNodes.AddRange(sourceTable);
                    }
                }
                try
                {
                    // ShowNodes only appends rows, which relies on btGetNodesList_Click having
                    // cleared lvNodes before the thread started.
                    EventHandler eh = ShowNodes;
                    this.Invoke(eh);
                }
                catch { }
            }
            catch { }
        }

        protected override void RegistAccelerator()
        {
            // Enter and Escape call the same handlers as the OK and Cancel buttons.
            AddKey(btOK, Keys.Enter, btSave_Click);
            AddKey(btCancel, Keys.Escape, btCancel_Click);
        }

        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            FileDialogResult dr = new FileDialogResult();
            DialogResult dlgResult = Document.SelectFile(this, false, "NodesList_", Properties.Resources.Msg_Save + Properties.Resources.Txt_SourceNodeFile, ref dr);
            if (dlgResult != DialogResult.OK)
                return;

            // Writes one line per node as Name,RefTypeString,Description, the layout PraseFile
            // reads back. The lock keeps the fetch thread from replacing the list while it is
            // written.
            StreamWriter swFile = File.CreateText(dr.SelectedFileFullPath);
            lock (Document.EnvironmentSet.Gps.Gprs.CorsNodes)
            {
                foreach (var item in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                {
                    swFile.WriteLine(string.Format("{0},{1},{2}", item.Name, item.RefTypeString, item.Description));
                }
            }
            swFile.Flush();
            swFile.Close();
            MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
        }

        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            FileDialogResult dr = new FileDialogResult();
            DialogResult dlgResult = Document.SelectFile(this, true, "NodesList_", Properties.Resources.TXT_OPEN + Properties.Resources.Txt_SourceNodeFile, ref dr);
            if (dlgResult != DialogResult.OK)
                return;

            // A path that does not exist returns silently, with no message.
            if (!File.Exists(dr.SelectedFileFullPath))
                return;

            List<CorsNode> readNodeList = new List<CorsNode>();
            // The shared list and the view are replaced only when the whole file parses. On
            // failure both stay unchanged.
            if (PraseFile(dr.SelectedFileFullPath, ref readNodeList))
            {
                lock (Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                {
                    Document.EnvironmentSet.Gps.Gprs.CorsNodes.Clear();
                    Document.EnvironmentSet.Gps.Gprs.CorsNodes.AddRange(readNodeList);

                    // The view is rebuilt from the shared list while still holding its lock, so
                    // the rows match the list just loaded.
                    lvNodes.Items.Clear();
                    ListViewItem lvi = null;
                    foreach (var item in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                    {
                        lvi = new ListViewItem(item.Name);
                        lvi.SubItems.Add(item.RefTypeString);
                        lvi.SubItems.Add(item.Description);
                        lvNodes.Items.Add(lvi);
                    }
                }
                btGetNodesList.Enabled = true;

                MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
            }
        }

        /// <summary>
        /// Reads until Peek returns -1 and maps the first three comma-separated fields of each
        /// line; any extra fields are ignored. For example "N1,1,desc" gives Name "N1",
        /// RefTypeString "1" and Description "desc". A line with fewer than three fields throws,
        /// which the catch turns into false. An empty file returns true with an empty list.
        /// </summary>
        private bool PraseFile(string Path, ref List<CorsNode> ReadNodeList)
        {
            try
            {
                using (StreamReader swFile = File.OpenText(Path))
                {
                    while (swFile.Peek() != -1)
                    {
                        string sBuffer = swFile.ReadLine();
                        string[] items = sBuffer.Split(new char[] { ',' });
                        CorsNode readNode = new CorsNode();
                        readNode.Name = items[0];
                        readNode.RefTypeString = items[1];
                        readNode.Description = items[2];
                        ReadNodeList.Add(readNode);
                    }
                    swFile.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke and shows the wait cursor while the link status is
        /// queried.
        /// </summary>
        private void ShowConnecting(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            lbStatus.Text = Properties.Resources.Txt_GPRS_CONNECTING;
        }

        /// <summary>
        /// Restores the cursor and re-enables the fetch button, ending this fetch attempt.
        /// </summary>
        private void ShowConnectFailed(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            lbStatus.Text = Properties.Resources.Txt_GPRSConnectFailed;
            btGetNodesList.Enabled = true;
        }

        private void ShowGettingNodes(System.Object sender, System.EventArgs e)
        {
            lbStatus.Text = Properties.Resources.Txt_GettingNodes;
        }

        /// <summary>
        /// Clears the status text before showing the failure message, and re-enables the button for
        /// another try.
        /// </summary>
        private void ShowGetNodesFailed(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            lbStatus.Text = "";
            btGetNodesList.Enabled = true;
            MessageBox.Show(Properties.Resources.Msg_GetSourcenodesFailed);
        }

        /// <summary>
        /// Appends one row per shared node without clearing lvNodes, then resets the status and
        /// re-enables the button.
        /// </summary>
        private void ShowNodes(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            ListViewItem lvi = null;
            lock (Document.EnvironmentSet.Gps.Gprs.CorsNodes)
            {
                foreach (var item in Document.EnvironmentSet.Gps.Gprs.CorsNodes)
                {
                    lvi = new ListViewItem(item.Name);
                    lvi.SubItems.Add(item.RefTypeString);
                    lvi.SubItems.Add(item.Description);
                    lvNodes.Items.Add(lvi);
                }
            }
            lbStatus.Text = "";
            btGetNodesList.Enabled = true;
        }
    }
}
