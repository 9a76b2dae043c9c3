/*
 * Edits the base receiver's data link settings held in Document.EnvironmentSet.QuadatiaBaseSet.
 * Initialize copies the stored values into the controls. The combo box handlers then show or hide
 * the radio, GSM, GPRS/CDMA and info panels. GetViewData writes the control values back and
 * returns false when a required field is empty or a number does not parse. Release, the set button
 * and the CORS button all call GetViewData, and only the set button then pushes WirelessSetting to
 * the receiver through Document.Gps.QuadatiaCmd.SetDataLink.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using static QUADATIA.CommunicationLibrary.V30Module;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public partial class ctlBaseDataLinkWizard : QUADATIA.UI.Controls.UserControlEx, IGetViewData
    {
        /// <summary>
        /// The designer list holds three modes, so the item added here for hardware version 6 or
        /// later gets index 3, which GetViewData maps to RadioStationRelay.
        /// </summary>
        public ctlBaseDataLinkWizard()
        {
            InitializeComponent();
            if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.HardwareVersion >= 6)//支持对讲机中继
            {
                this.cbDataLinkMode.Items.Add("对讲机中继");
            }
        }

        /// <summary>
        /// The order matters. Setting the mode index fires cbDataLinkMode_SelectedIndexChanged,
        /// which may reset the wireless type to 0 and write a default ISP. So the stored wireless
        /// type and the text fields are loaded afterwards, and they overwrite those defaults.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // These casts rely on each enum's numeric value matching the item order in its combo
            // box.
            cbDataLinkMode.SelectedIndex = (int)Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode;
            cbWirelessType.SelectedIndex = (int)Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless;

            tbChannel.data = (double)Document.EnvironmentSet.QuadatiaBaseSet.Channel;
            // Power is only editable for a module whose status mark is not 0xFF and whose type is
            // Sat or lies in the Microhard..Microhard_500 range. GetViewData checks the same
            // condition before reading cbx_power.
            if ((int)Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark != 0xFF
                           && (Document.GpsQuadatiaMsg.V30CurrentModule.Type == RadioType.Sat || (Document.GpsQuadatiaMsg.V30CurrentModule.Type >= RadioType.Microhard && Document.GpsQuadatiaMsg.V30CurrentModule.Type <= RadioType.Microhard_500)))//SatelliteRadio
            {
                this.lab_power.Visible = true;
                this.cbx_power.Visible = true;
                // Maps MinPower, MidPower and MaxPower to items 0, 1 and 2. Any other power gives
                // -1 and clears the text, and GetViewData then returns false in radio mode until a
                // power is chosen.
                int _ipow = 0;
                if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == RadioPower.MinPower)
                { _ipow = 0; }
                else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == RadioPower.MidPower)
                { _ipow = 1; }
                else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == RadioPower.MaxPower)
                { _ipow = 2; }
                else
                { _ipow = -1; }
                if (_ipow >= 0 && _ipow <= 2)
                {
                    this.cbx_power.SelectedIndex = _ipow;
                }
                else
                {
                    this.cbx_power.Text = string.Empty;
                }
            }
            else
            {
                this.lab_power.Visible = false;
                this.cbx_power.Visible = false;
            }


            tbCallNumber.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CallNumberString;

            tbISP.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.ISP;
            tbServerIP.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.IPString;
            tbServerPort.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Port.ToString();
            tbCityNumer.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CityNumberString;
            tbWorkGroup.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.WorkGroup.ToString();
            tbNetUser.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName;
            tbNetPassword.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword;

            // Setting this index fires cbNetWork_SelectedIndexChanged, which sets which fields are
            // visible and fills the CORS labels. For any other server type the combo keeps its
            // previous selection.
            switch (Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server)
            {
                case WirelessSetting.ServerType.Dun:
                    cbNetWork.SelectedIndex = 0;
                    break;
                case WirelessSetting.ServerType.Cors:
                    cbNetWork.SelectedIndex = 1;
                    break;

            }
            lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
            lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;

        }
        /// <summary>
        /// The bool result is not checked here, so any fields GetViewData stored before a failing
        /// step stay in the document.
        /// </summary>
        protected override void Release()
        {
            this.GetViewData();
            base.Release();
        }
        /// <summary>
        /// Cases 1 and 3 reset the wireless type to 0. If it was already 0, SelectedIndexChanged
        /// does not fire, so UpdateGprsOrGsm is called explicitly at the end. In that case it can
        /// run twice, which has no further effect. Index -1 falls to the default case and hides
        /// every panel except panelinfo.
        /// </summary>
        private void cbDataLinkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDataLinkMode.SelectedIndex)
            {
                case 0://无线电台
                    cbWirelessType.Visible = false;
                    panelGsm.Visible = false;
                    panelGprsCdma.Visible = false;
                    panelinfo.Visible = false;
                    panelRadio.Visible = true;
                    break;
                case 1://GSM/GPRS网络
                    cbWirelessType.Visible = true;
                    panelRadio.Visible = false;
                    panelinfo.Visible = false;
                    cbWirelessType.SelectedIndex = 0;
                    break;
                case 2://圈子内静态网络
                    cbWirelessType.Visible = false;
                    panelinfo.Visible = true;
                    panelRadio.Visible = false;
                    panelGsm.Visible = false;
                    panelGprsCdma.Visible = false;
                    break;
                case 3:
                    cbWirelessType.Visible = true;
                    panelRadio.Visible = false;
                    panelinfo.Visible = false;
                    cbWirelessType.SelectedIndex = 0;
                    break;
                default:
                    cbWirelessType.Visible = false;
                    panelRadio.Visible = false;
                    panelGsm.Visible = false;
                    panelGprsCdma.Visible = false;
                    break;

            }
            UpdateGprsOrGsm();
        }

        private void cbWirelessType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateGprsOrGsm();
        }

        /// <summary>
        /// Opens an editor seeded with the current APN, IP and port. The values are copied back
        /// into the text boxes only on OK, and nothing is written to the document until GetViewData
        /// runs.
        /// </summary>
        private void btServerAddress_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            frmServerAddressEditor fm = new frmServerAddressEditor(tbISP.Text, tbServerIP.Text, tbServerPort.Text);
            ColorSchemes.CurrentScheme.ApplyToControl(fm);
            Cursor.Current = Cursors.Default;

            fm.Boss = this;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    tbISP.Text = fm.APN;
                    tbServerIP.Text = fm.ServerIP;
                    tbServerPort.Text = fm.ServerPort;
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
            }
        }

        /// <summary>
        /// GetViewData must succeed before anything is sent. SetDataLink receives only
        /// WirelessSetting, so mode, channel and power changes are just stored in the document
        /// here.
        /// </summary>
        private void btSetDataLink_Click(object sender, EventArgs e)
        {
            if (this.GetViewData())
            {
                if (Document.Gps.QuadatiaCmd.SetDataLink(Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting) == false)
                    MessageBox.Show("设置数据链失败！");
                else
                    MessageBox.Show("设置数据链成功！");
            }
        }

        private void btnVPN_Click(object sender, EventArgs e)
        {
            pnVPN.Visible = !pnVPN.Visible;
        }

        /// <summary>
        /// Does nothing unless the mode is GSM/GPRS (1) or relay (3). Choosing GPRS or CDMA
        /// replaces tbISP with "CMNET" or "#777", discarding any typed ISP. An index of -1 matches
        /// no case and changes nothing.
        /// </summary>
        private void UpdateGprsOrGsm()
        {
            if (cbDataLinkMode.SelectedIndex != 1 && cbDataLinkMode.SelectedIndex != 3)
                return;

            switch (cbWirelessType.SelectedIndex)
            {
                case 0://GPRS
                    cbWirelessType.Visible = true;
                    panelGprsCdma.Visible = true;
                    panelRadio.Visible = false;
                    panelGsm.Visible = false;
                    tbISP.Text = "CMNET";
                    break;
                case 1://GSM
                    cbWirelessType.Visible = true;
                    panelGprsCdma.Visible = false;
                    panelRadio.Visible = false;
                    panelGsm.Visible = true;
                    break;
                case 2://CDMA
                    cbWirelessType.Visible = true;
                    panelGprsCdma.Visible = true;
                    panelRadio.Visible = false;
                    panelGsm.Visible = false;
                    tbISP.Text = "#777";
                    break;

            }
        }
        /// <summary>
        /// Binds the F key to the same handler as the server address button.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btServerAddress, Keys.F, new EventHandler(btServerAddress_Click));
        }

        /// <summary>
        /// A mode index of -1 matches no case and leaves the stored DataLinkMode unchanged. The
        /// later branches test the stored value, not the combo box.
        /// </summary>
        public bool GetViewData()
        {
            switch (cbDataLinkMode.SelectedIndex)
            {
                case 0:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = DataLinKMode.RadioSatuion;
                    break;
                case 1:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = DataLinKMode.GSM_GPRS_CDMA_WCDMA;
                    break;
                case 2:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = DataLinKMode.Net;
                    break;
                case 3:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = DataLinKMode.RadioStationRelay;
                    break;
            }
            // The wireless index is stored before any validation. In C#'s default unchecked
            // context an index of -1 becomes byte 255 before the enum cast.
            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless = (WirelessSetting.WirelessType)(byte)cbWirelessType.SelectedIndex;
            switch (cbNetWork.SelectedIndex)
            {
                case 0:
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server = WirelessSetting.ServerType.Dun;
                    break;
                case 1:
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server = WirelessSetting.ServerType.Cors;
                    break;
            }
            // VPN text is always written back. It is loaded from the document in Initialize and
            // again when CORS is selected.
            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName = tbNetUser.Text;
            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword = tbNetPassword.Text;

            // Any parse failure below lands in the catch and returns false. Fields assigned before
            // the failing statement keep their new values.
            try
            {
                if (Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode == DataLinKMode.RadioSatuion)
                {
                    tbChannel.Text = tbChannel.Text;
                    // An out-of-range channel is replaced rather than rejected: typing 120 stores
                    // channel 0, and GetViewData still returns true.
                    if (tbChannel.data < 0 || tbChannel.data > 99)
                    {
                        tbChannel.data = 0;
                    }
                    Document.EnvironmentSet.QuadatiaBaseSet.Channel = (int)tbChannel.data;

                    if ((int)Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark != 0xFF
                            && (Document.GpsQuadatiaMsg.V30CurrentModule.Type == RadioType.Sat || (Document.GpsQuadatiaMsg.V30CurrentModule.Type >= RadioType.Microhard && Document.GpsQuadatiaMsg.V30CurrentModule.Type <= RadioType.Microhard_500)))//SatelliteRadio
                    {

                        // The channel is already stored when this returns false. Because cbx_power
                        // uses DropDown style, text typed without picking an item leaves
                        // SelectedIndex at -1 and stores RadioPower.Undefine.
                        if (string.IsNullOrEmpty(this.cbx_power.Text))
                            return false;
                        if (this.cbx_power.SelectedIndex == 0)
                            Document.GpsQuadatiaMsg.V30CurrentModule.Power = RadioPower.MinPower;
                        else if (this.cbx_power.SelectedIndex == 1)
                            Document.GpsQuadatiaMsg.V30CurrentModule.Power = RadioPower.MidPower;
                        else if (this.cbx_power.SelectedIndex == 2)
                            Document.GpsQuadatiaMsg.V30CurrentModule.Power = RadioPower.MaxPower;
                        else
                            Document.GpsQuadatiaMsg.V30CurrentModule.Power = RadioPower.Undefine;

                    }
                }
                else
                {
                    // This runs for every non-radio mode, including static network mode 2, where
                    // the wireless panels are hidden. Only the fields of the stored wireless type
                    // are saved.
                    if (Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless == WirelessSetting.WirelessType.GSM)
                    {
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CallNumberString = tbCallNumber.Text;
                    }
                    else
                    {
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.ISP = tbISP.Text;
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.IPString = tbServerIP.Text;
                        // The port is parsed and stored before the city check. A city number with
                        // the wrong length, such as "123456", still leaves the new ISP, IP and
                        // port in the document.
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Port = int.Parse(tbServerPort.Text);
                        // The city text must be exactly 7 characters, such as "1234567". Only its
                        // length is checked here.
                        if (tbCityNumer.Text.Length != 7)
                            return false;
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CityNumberString = tbCityNumer.Text;
                        Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.WorkGroup = int.Parse(tbWorkGroup.Text);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs non-empty ISP, IP and port. It stores the view data without checking the result,
        /// then hands the live WirelessSetting object to the CORS dialog, and refreshes the node
        /// and user labels from the document after OK.
        /// </summary>
        private void btCORSSettings_Click(object sender, EventArgs e)
        {
            if ((tbISP.Text == "") || (tbServerIP.Text == "") || (tbServerPort.Text == ""))
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }

            this.GetViewData();

            frmSetCORS fc = new frmSetCORS();
            fc.wirelesssettings = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting;
            fc.Boss = this;

            if (fc.ShowDialog() == DialogResult.OK)
            {
                lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
                lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;
            }
        }

        /// <summary>
        /// Index 0 (Dun) shows the city and work group fields. Any other index, including -1, shows
        /// the CORS button and labels instead.
        /// </summary>
        private void cbNetWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbNetWork.SelectedIndex == 0)
            {
                this.btCORSSettings.Visible = false;

                lbcity.Visible = true;
                lbgroup.Visible = true;
                tbCityNumer.Visible = true;
                tbWorkGroup.Visible = true;

                lbsourcenode.Visible = false;
                lbusername.Visible = false;
            }
            else
            {
                this.btCORSSettings.Visible = true;

                lbcity.Visible = false;
                lbgroup.Visible = false;
                tbCityNumer.Visible = false;
                tbWorkGroup.Visible = false;

                lbsourcenode.Visible = true;
                lbusername.Visible = true;

                // Reloading here replaces any VPN text that was typed but not yet stored by
                // GetViewData.
                tbNetUser.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName;
                tbNetPassword.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword;

                lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
                lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;
            }
        }
    }
}
