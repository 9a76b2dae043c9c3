/*
 * Lets the user edit the GPS iRTK settings held in Document.Gps.QuadatiaCmd.Setting. Initialize
 * copies the stored values into the check boxes, the IP and port boxes and the voice list.
 * CloseCheck checks the input and writes it back. When a receiver is connected, CloseCheck also
 * sends the settings to it and offers a retry if that fails.
 */
#region Using

using System;

using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;


using QUADATIA.Data;
using Dms = QUADATIA.Data.Dms;


#endregion

namespace ElviTor
{
    public partial class ctl_gps_IRTKSetting : UserControlEx, IClosecheckable
    {

        public ctl_gps_IRTKSetting()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
            this.cbDynStatic.Checked = Document.Gps.QuadatiaCmd.Setting.IsDynStatic;

            this.cbRemoteConnect.Checked = Document.Gps.QuadatiaCmd.Setting.IsRemoteConnection;
            // The IP is shown as four numbers joined by " . ". CloseCheck splits on '.' and
            // int.Parse accepts the spaces left around each part.
            this.tbIP.Text = string.Format("{0} . {1} . {2} . {3}", Document.Gps.QuadatiaCmd.Setting.ServerIP[0], Document.Gps.QuadatiaCmd.Setting.ServerIP[1],
                                                                    Document.Gps.QuadatiaCmd.Setting.ServerIP[2], Document.Gps.QuadatiaCmd.Setting.ServerIP[3]);
            this.tbPort.Text = Document.Gps.QuadatiaCmd.Setting.ServerPort.ToString();

            this.cbRenix.Checked = Document.Gps.QuadatiaCmd.Setting.IsStoreRenix;
            this.cbShowUpdateMsg.Checked = Document.Gps.QuadatiaCmd.Setting.IsShowUpdateMsg;
            // The stored voice type becomes the list index directly, so its numeric value has to
            // lie within the four items the list holds.
            this.comboboxVoice.SelectedIndex = (int)Document.Gps.QuadatiaCmd.Setting.VoiceType;
        }

        private void cbRemoteConnect_CheckStateChanged(object sender, EventArgs e)
        {
            // The IP and port boxes can be edited only while remote connection is checked.
            this.tbIP.Enabled = this.tbPort.Enabled = this.cbRemoteConnect.Checked;
        }

        /// <summary>
        /// A false return leaves the control open. A true return means the values were stored, even
        /// if sending them to the receiver failed.
        /// </summary>
        public bool CloseCheck()
        {
            if (this.cbRemoteConnect.Checked)
            {
                if (this.tbIP.Text.Length == 0 || this.tbPort.Text.Length == 0)
                {
                    return false;
                }
            }

            // These two settings are written before the IP is parsed, so they stay changed even
            // when a later parse error returns false.
            Document.Gps.QuadatiaCmd.Setting.IsDynStatic = this.cbDynStatic.Checked;

            Document.Gps.QuadatiaCmd.Setting.IsRemoteConnection = this.cbRemoteConnect.Checked;
            if (this.cbRemoteConnect.Checked)
            {
                try
                {
                    string[] strIP = this.tbIP.Text.Split('.');

                    for (int i = 0; i < 4; i++)
                    {
                        // An IP with fewer than four parts causes an index error and a false
                        // return, and parts after the fourth are ignored. Each part is narrowed to
                        // a byte, so 300 becomes 44.
                        Document.Gps.QuadatiaCmd.Setting.ServerIP[i] = (byte)(int.Parse(strIP[i]));
                    }
                    Document.Gps.QuadatiaCmd.Setting.ServerPort = (int)(int.Parse(this.tbPort.Text));
                }
                catch
                {
                    return false;
                }

            }            

            Document.Gps.QuadatiaCmd.Setting.IsStoreRenix = this.cbRenix.Checked;
            Document.Gps.QuadatiaCmd.Setting.IsShowUpdateMsg = this.cbShowUpdateMsg.Checked;
            Document.Gps.QuadatiaCmd.Setting.VoiceType = (QUADATIA.CommunicationLibrary.IRTKVoiceType)this.comboboxVoice.SelectedIndex;

            // Settings are sent only to a connected receiver. Answering No ends the retry loop and
            // returns true, leaving the new settings stored locally only.
            if (Document.Gps.IsConnected)
            {
                bool isOk = Document.Gps.QuadatiaCmd.SetIRTKSetting();

                while (!isOk)
                {
                    if (MessageBox.Show(ElviTor.Properties.Resources.Msg_iRTK_UpCfgField, "测绘助手",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        isOk = Document.Gps.QuadatiaCmd.SetIRTKSetting();
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return true;
        }
    }
}
