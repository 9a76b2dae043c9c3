/*
 * Hosts the static-recording panel: it reads recording state and settings from the device command
 * interface reached through Document, then lets the user configure, start and stop recording and
 * list, delete or format recorded files. UpdateControl and the Start/Stop handler share one rule:
 * while btnStart is checked, recording is on and Format, Refresh and Delete stay disabled. Refresh
 * pages the file list in and rebuilds lvFileDetail through NewItem. Delete and Format update the
 * list only when the device returns result 0. Other result codes map to specific failure messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public partial class ctlStaticMode : QUADATIA.UI.Controls.UserControlEx
    {
        public ctlStaticMode()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs UpdateControl first so btnRefresh.Enabled reflects the device's recording state
        /// before deciding whether to load the file list.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            UpdateControl();
            // Refresh is skipped while recording, because UpdateControl disables the button then;
            // if the state query fails, the button keeps its designer state.
            if (btnRefresh.Enabled)
            {
                btnRefresh_Click(btnRefresh, new EventArgs());
            }
        }
        private void lvFileDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is allowed only with a selection and when recording is not running, matching
            // the Start/Stop handler's rule.
            btnDelete.Enabled = lvFileDetail.SelectedIndices.Count > 0 && !btnStart.Checked;
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> nIndex = new List<int>();
            // SubItems[1] holds the file name, because NewItem puts the row number first and the
            // name second.
            string[] fileName = new string[lvFileDetail.SelectedIndices.Count];
            for (int i = 0; i < lvFileDetail.SelectedIndices.Count; i++)
            {
                nIndex.Add(lvFileDetail.SelectedIndices[i]);
                fileName[i] = lvFileDetail.Items[lvFileDetail.SelectedIndices[i]].SubItems[1].Text;
            }
            // Sorting lets the removal loop below go from the highest index down, so each RemoveAt
            // leaves the remaining lower indices valid; with rows 2 and 5 selected, 5 is removed
            // before 2.
            nIndex.Sort();
            int result = -1;
            if (MessageBox.Show(Properties.Resources.Txt_Static_DeleteWaring, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (!Document.Gps.QuadatiaCmd.Static_DeleteFile(fileName, ref result))
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                }
                else
                {
                    // Result 0 is success, 1 shows the wrong-mode message and any other value is a
                    // failure. The list changes only on 0.
                    switch (result)
                    {
                        case 0:
                            MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);
                            for (int i = nIndex.Count - 1; i >= 0; i--)
                            {
                                lvFileDetail.Items.RemoveAt(nIndex[i]);
                            }
                            break;
                        case 1:
                            MessageBox.Show(Properties.Resources.Msg_Static_WrongMode);
                            break;
                        default:
                            MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                            break;
                    }
                }
            }
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {            
            // The owner is null when the parent is not a Form. Format proceeds only if this dialog
            // returns OK.
            frmInputBox frm = new frmInputBox(this.Parent as System.Windows.Forms.Form);
            Document.ApplyColor(frm, new EventArgs());
            if (frm.ShowDialog()!=DialogResult.OK)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            int result = -1;
            // Passes null instead of a name list; on result 0 the whole list view is cleared.
            if(!Document.Gps.QuadatiaCmd.Static_DeleteFile(null, ref result))
            {
                // The wait cursor is reset in both branches before any message box appears.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                switch (result)
                {
                    case 0:
                        MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);
                        lvFileDetail.Items.Clear();
                        break;
                    case 1:
                        MessageBox.Show(Properties.Resources.Msg_Static_WrongMode);
                        break;
                    default:
                        MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                        break;
                }
            }          
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // These three lists are filled in parallel by the device call, one entry per file at
            // the same index.
            List<string> filesStr = new List<string>();
            List<DateTime> filesTime=new List<DateTime>();
            List<int> filesSiz=new List<int>();
            uint nIndex = 0;
            uint totalCount = 0;
            do
            {
                // Requests a page of 8 entries starting at nIndex, and nIndex then becomes the
                // number of names collected so far.
                if(Document.Gps.QuadatiaCmd.Static_GetFileList(nIndex,8,ref filesStr,ref filesTime,ref filesSiz,ref totalCount))
                {
                    nIndex = (uint)filesStr.Count;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                    return;
                }
            }
            while (nIndex % 8 == 0 && nIndex != 0 && totalCount != 0);

            // If any page fails, the method returns before this point, so the old list stays
            // untouched.
            lvFileDetail.Items.Clear();
            lvFileDetail.SuspendLayout();
            for (int i = 0; i < nIndex; i++)
            {
                lvFileDetail.Items.Add(NewItem(i+1,filesStr[i],filesTime[i],filesSiz[i]));
            }
            lvFileDetail.ResumeLayout();
        }
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Both values must be positive; the data properties are doubles and are truncated to
            // int below, so 5.9 is sent as 5.
            if (tbInterval.data <= 0 || tbCutOff.data <= 0)
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }
            // The work mode is set to STATIC before SetSetting is called, and the interval and
            // cut-off are sent only if that call succeeds.
            Document.GpsQuadatiaMsg.WorkMode = QUADATIA.CommunicationLibrary.WorkMode.STATIC;
            if (false == Document.Gps.QuadatiaCmd.SetSetting())
            {
                MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                return;
            }
            if (Document.Gps.QuadatiaCmd.Static_SetStatic((int)tbInterval.data,(int)tbCutOff.data))
            {
                MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
            }
        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Checked means recording is running, so a click stops it; otherwise a click tries to
            // start it.
            if(btnStart.Checked)
            {
                if(Document.Gps.QuadatiaCmd.Static_Stop())
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);
                    btnStart.Checked = false;
                    btnStart.Text = Properties.Resources.Txt_Static_Start;

                    // After stopping, the file buttons are re-enabled. The list is refreshed to
                    // show the newly recorded file.
                    btnFormat.Enabled = btnRefresh.Enabled = true;
                    btnDelete.Enabled = (lvFileDetail.SelectedIndices.Count > 0);
                    btnRefresh_Click(btnRefresh,new EventArgs());
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                }
            }
            else
            {
                int result = -1;
                // Antenna height is multiplied by 1000 and truncated, so 1.2345 becomes 1234.
                if (Document.Gps.QuadatiaCmd.Static_Start((int)(tbAntH.data*1000),tbFileName.Text,out result))
                {
                    switch (result)
                    {
                        // Results 0 and 5 are both treated as a successful start; 2 and 3 map to
                        // the file-exists and parameter-error messages.
                        case 0:
                        case 5:
                            Document.GpsQuadatiaMsg.WorkMode = QUADATIA.CommunicationLibrary.WorkMode.STATIC;
                            MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);
                            btnStart.Checked = true;
                            btnStart.Text = Properties.Resources.txt_Static_Stop;

                            // While recording, Format, Refresh and Delete are all disabled, and
                            // lvFileDetail_SelectedIndexChanged keeps Delete off.
                            btnFormat.Enabled = btnRefresh.Enabled = btnDelete.Enabled = false;
                            break;
                        case 1:
                            MessageBox.Show(Properties.Resources.Msg_Static_WrongMode);
                            break;
                        case 2:
                            MessageBox.Show(Properties.Resources.Msg_Static_FileExist);
                            break;
                        case 3:
                            MessageBox.Show(Properties.Resources.Msg_Static_ParError);
                            break;
                        default:
                            MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                            break;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                }
            }
        }
        #region 辅助函数
        /// <summary>
        /// Builds one row with four columns: the 1-based index, the name, the formatted size and
        /// the converted local date and time.
        /// </summary>
        private ListViewItem NewItem(int index,string str,DateTime time,int size)
        {
            ListViewItem item = new ListViewItem(index.ToString());
            item.SubItems.Add(str);
            item.SubItems.Add(SizeToString(size));
            DateTime time1 = time.ToLocalTime();
            item.SubItems.Add(time1.ToShortDateString() + " " + time1.ToLongTimeString());
            return item;
        }
        /// <summary>
        /// Uses 1024-based units. For example, 1536 bytes gives 1.5 and prints as "001.5KB",
        /// 2621440 bytes prints as "02.5MB", and anything under 1024 prints as bytes with a "B"
        /// suffix.
        /// </summary>
        private string SizeToString(int size)
        {
            double dataSize = 0;
            if(size>=1048576)
            {
                dataSize = size / 1048576.0;
                return dataSize.ToString("00.0") + "MB";
            }
            if (size >= 1024)
            {
                dataSize = size / 1024.0;
                return dataSize.ToString("000.0") + "KB";
            }
            return size.ToString()+"B";
        }
        private void UpdateControl()
        {
            string name = string.Empty;
            DateTime time = default(DateTime);
            uint recordInterval = 0;
            uint recordCutOff = 0;
            bool state = false;
            // If the state query fails, the button states are left as they are; otherwise they
            // follow the recording flag.
            if (Document.Gps.QuadatiaCmd.Static_RecordingState(ref name, ref time, ref recordInterval, ref recordCutOff, ref state))
            {
                btnFormat.Enabled = btnRefresh.Enabled = !state;
                btnDelete.Enabled = !state && lvFileDetail.SelectedIndices.Count > 0;
                btnStart.Checked = state;
                btnStart.Text = state ? Properties.Resources.txt_Static_Stop : Properties.Resources.Txt_Static_Start;
            }
            int interval=0;
            int cutoff=0;
            // Only a successful read overwrites the text boxes; otherwise they keep their current
            // values, whose designer default is 5.
            if(Document.Gps.QuadatiaCmd.Static_GetStatic(ref interval,ref cutoff))
            {
                tbInterval.data = interval;
                tbCutOff.data = cutoff;
            }
        }
        #endregion

    }
}
