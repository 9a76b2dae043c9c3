/*
 * Edits the base receiver's data link settings and writes them into the shared
 * Document.EnvironmentSet.QuadatiaBaseSet and the current V30 module. Initialize loads stored
 * values into the controls. The combo handlers then show the panel that fits the chosen link mode
 * and wireless type. GetViewData copies the controls back into the shared settings; Release, the
 * set button and the CORS button all call it. Order matters in Initialize: selecting a link mode
 * fires its handler, which can reset the wireless type and default ISP before the stored values
 * are applied.
 */
using System;
using System.Windows.Forms;

namespace ElviTor
{
    public partial class ctlBaseDataLink : QUADATIA.UI.Controls.UserControlEx, IGetViewData
    {
        /// <summary>
        /// On hardware version 6 or later a fourth link-mode item is added. GetViewData maps index
        /// 3 to GPRS_3G, and the handlers give it the same layout as index 1.
        /// </summary>
        public ctlBaseDataLink()
        {
            InitializeComponent();
            if (Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.HardwareVersion >= 6d)
            {
                this.cbDataLinkMode.Items.Add(Properties.Resources.Txt_3G);
            }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The stored enum is cast straight to an item index, so the enum order must match the
            // combo items. This assignment fires cbDataLinkMode_SelectedIndexChanged, which resets
            // the wireless type to 0 for modes 1 and 3.
            this.cbDataLinkMode.SelectedIndex = (int)Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode;
            // This restores the stored wireless type after the mode handler has reset it. It fires
            // UpdateGprsOrGsm, which may write a default ISP; the stored ISP is assigned later and
            // overwrites it.
            this.cbWirelessType.SelectedIndex = (int)(Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless);
            this.tbChannel.data = Document.EnvironmentSet.QuadatiaBaseSet.Channel;


            // The power selector is shown only for a present module whose type lies from type_A to
            // type_C. GetViewData repeats the same test before reading the power.
            if (Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark != QUADATIA.CommunicationLibrary.V30Module.ModuleMark.mark_NoneModule &&
                Document.GpsQuadatiaMsg.V30CurrentModule.Type >= QUADATIA.CommunicationLibrary.V30Module.ModuleType.type_A &&
                Document.GpsQuadatiaMsg.V30CurrentModule.Type <= QUADATIA.CommunicationLibrary.V30Module.ModuleType.type_C 
                )
            {
                lab_power.Visible = true;
                cbx_power.Visible = true;
                // Maps module power to a combo index: 1W gives 0, 2W gives 1, 5W gives 2. Any
                // other power gives -1, so the combo text is cleared, and GetViewData then returns
                // false while this mode and module stay active.
                int pow=0;
                if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_1W)
                {
                    pow=0;
                }
                else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_2W)
                {
                    pow = 1;
                }
                else if (Document.GpsQuadatiaMsg.V30CurrentModule.Power == QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_5W)
                {
                    pow = 2;
                }
                else
                {
                    pow = -1;
                }
                if (pow >= 0 && pow <= 2)
                {
                    this.cbx_power.SelectedIndex = pow;
                }
                else this.cbx_power.Text = string.Empty;
            }
            else
            {
                lab_power.Visible = false;
                cbx_power.Visible = false;
            }

            this.tbCallNumber.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CallNumberString;
            this.tbISP.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.ISP;
            this.tbServerIP.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.IPString;
            this.tbServerPort.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Port.ToString();
            this.tbCityNumer.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CityNumberString;
            this.tbWorkGroup.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.WorkGroup.ToString();
            this.tbNetUser.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName;
            this.tbNetPassword.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword;
            // A server type other than these two leaves cbNetWork on its current selection.
            switch (Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server)
            {
                case QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.server_Address:
                    cbNetWork.SelectedIndex = 0;
                    break;
                case QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.server_Cors:
                    cbNetWork.SelectedIndex = 1;
                    break;
            }
            // Each label joins a resource caption with the stored CORS value; btCORSSettings_Click
            // and cbNetWork_SelectedIndexChanged rebuild them the same way.
            this.lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
            this.lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;
        }

        /// <summary>
        /// Saves the view on release but ignores GetViewData's result, so fields written before a
        /// failed check stay written.
        /// </summary>
        protected override void Release()
        {
            this.GetViewData();
            base.Release();
        }

        /// <summary>
        /// Index 0 shows only the radio panel and index 2 only the info panel. Indexes 1 and 3 show
        /// the wireless type and let UpdateGprsOrGsm pick the GPRS/CDMA or GSM panel. Any other
        /// index hides everything except the info panel.
        /// </summary>
        private void cbDataLinkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDataLinkMode.SelectedIndex)
            { 
            
                case 0:
                    this.cbWirelessType.Visible = false;
                    this.panelGsm.Visible = false;
                    this.panelGprsCdma.Visible = false;
                    this.panelinfo.Visible = false;
                    this.panelRadio.Visible = true;
                    break;
                case 1:
                case 3:
                    this.cbWirelessType.Visible = true;
                    this.panelRadio.Visible = false;
                    this.panelinfo.Visible = false;
                    // Each switch into mode 1 or 3 drops the earlier wireless choice and returns
                    // to type 0, whose ISP default then replaces tbISP.
                    this.cbWirelessType.SelectedIndex = 0;
                    break;
                case 2:
                    cbWirelessType.Visible = false;
                    panelinfo.Visible = true;
                    panelRadio.Visible = false;
                    panelGsm.Visible = false;
                    panelGprsCdma.Visible = false;
                    break;
                default:
                    this.cbWirelessType.Visible = false;
                    this.panelRadio.Visible = false;
                    this.panelGsm.Visible = false;
                    this.panelGprsCdma.Visible = false;
                    break;
            }
            // Called directly because setting an index the combo already holds raises no
            // SelectedIndexChanged. Without this, the GPRS panel would stay hidden when the
            // wireless type was already 0.
            this.UpdateGprsOrGsm();
        }

        private void cbWirelessType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateGprsOrGsm();
        }
        
        private void btServerAddress_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The editor is seeded with the current APN, IP and port text. On OK its values
            // replace them; the catch shows an invalid-input message if reading them throws.
            frmServerAddressEditor frm = new frmServerAddressEditor(this.tbISP.Text, this.tbServerIP.Text, this.tbServerPort.Text);
            QUADATIA.UI.Controls.ColorSchemes.CurrentScheme.ApplyToControl(frm);
            Cursor.Current = Cursors.Default;
            frm.Boss = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.tbISP.Text = frm.APN;
                    this.tbServerIP.Text = frm.ServerIP;
                    this.tbServerPort.Text = frm.ServerPort;
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
            }
        }

        private void btSetDataLink_Click(object sender, EventArgs e)
        {
            // Settings are sent only after GetViewData accepts the view. Only the WirelessSetting
            // object is passed to SetDataLink.
            if (this.GetViewData())
            {
                if (!Document.Gps.QuadatiaCmd.SetDataLink(Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting))
                {
                    MessageBox.Show(Properties.Resources.Msg_DateLink_SetFail);
                    return;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_DateLink_SetSucess);
                }
            }
        }

        private void btnVPN_Click(object sender, EventArgs e)
        {
            // Toggles the VPN credential panel. GetViewData saves the credentials whether or not
            // the panel is shown.
            pnVPN.Visible = !pnVPN.Visible;
        }

        private void UpdateGprsOrGsm()
        {
            // Acts only in modes 1 and 3; other modes keep the layout set by the mode handler.
            if (this.cbDataLinkMode.SelectedIndex != 1 && this.cbDataLinkMode.SelectedIndex!=3)
            {
                return;
            }
            // Types 0 and 2 both use the GPRS/CDMA panel but overwrite tbISP with different
            // defaults, and type 1 uses the GSM panel. Any other index, such as -1 when nothing is
            // selected, returns with the panels unchanged.
            switch (this.cbWirelessType.SelectedIndex)
            {
                default:
                    return;
                case 0:
                    this.cbWirelessType.Visible = true;
                    this.panelGprsCdma.Visible = true;
                    this.panelRadio.Visible = false;
                    this.panelGsm.Visible = false;
                    this.tbISP.Text = "CMNET";
                    return;
                case 1:
                    this.cbWirelessType.Visible = true;
                    this.panelGprsCdma.Visible = false;
                    this.panelRadio.Visible = false;
                    this.panelGsm.Visible = true;
                    return;
                case 2:
                    this.cbWirelessType.Visible = true;
                    this.panelGprsCdma.Visible = true;
                    this.panelRadio.Visible = false;
                    this.panelGsm.Visible = false;
                    this.tbISP.Text = "#777";
                    return;
            }
        }

        protected override void RegistAccelerator()
        {
            // Binds the F key to the same handler as the server address button.
            this.AddKey(this.btServerAddress, Keys.F, new EventHandler(this.btServerAddress_Click));
        }


        #region IGetViewData 成员

        /// <summary>
        /// Writes mode, wireless type, server type and VPN credentials without conditions, then the
        /// fields for the active mode. It returns false when a check fails or a parse throws, but
        /// earlier writes are not undone.
        /// </summary>
        public bool GetViewData()
        {
            // An index outside 0 to 3, including -1, leaves the stored DataLinkMode as it was.
            switch (this.cbDataLinkMode.SelectedIndex)
            { 
                case 0: 
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = QUADATIA.CommunicationLibrary.DataLinKMode.Radio;
                    break;
                case 1: 
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = QUADATIA.CommunicationLibrary.DataLinKMode.Gprs;
                    break;
                case 2:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = QUADATIA.CommunicationLibrary.DataLinKMode.Self_Defined_Net;
                    break;
                case 3:
                    Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = QUADATIA.CommunicationLibrary.DataLinKMode.GPRS_3G;
                    break;
            }


            // The item index is cast directly, so the combo order must match WirelessType; the
            // unselected -1 is cast as well.
            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless =
                (QUADATIA.CommunicationLibrary.WirelessSetting.WirelessType)this.cbWirelessType.SelectedIndex;

            switch (cbNetWork.SelectedIndex)
            { 
                case 0:
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server = QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.server_Address;
                    break;
                case 1:
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Server = QUADATIA.CommunicationLibrary.WirelessSetting.ServerType.server_Cors;
                    break;
            
            }

            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName = tbNetUser.Text;
            Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword = tbNetPassword.Text;
            try
            {
                if (Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode ==
                    QUADATIA.CommunicationLibrary.DataLinKMode.Radio)
                {
                    this.tbChannel.Text = this.tbChannel.Text;
                    // A channel outside 0 to 99 is stored as 0: typing 120 stores 0, while 99 is
                    // kept.
                    if (tbChannel.data < 0 || tbChannel.data > 99)
                    {
                        tbChannel.data = 0;
                    }
                    Document.EnvironmentSet.QuadatiaBaseSet.Channel = (int)this.tbChannel.data;
                    if (Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark != QUADATIA.CommunicationLibrary.V30Module.ModuleMark.mark_NoneModule &&
                    Document.GpsQuadatiaMsg.V30CurrentModule.Type >= QUADATIA.CommunicationLibrary.V30Module.ModuleType.type_A &&
                    Document.GpsQuadatiaMsg.V30CurrentModule.Type <= QUADATIA.CommunicationLibrary.V30Module.ModuleType.type_C
                    )
                    {
                        // The power combo allows free typing. Empty text returns false after
                        // Channel is already stored. Text that matches no item leaves
                        // SelectedIndex at -1, which stores power_None.
                        if (!string.IsNullOrEmpty(this.cbx_power.Text ) )
                        {
                            if (cbx_power.SelectedIndex == 0)
                            {
                                Document.GpsQuadatiaMsg.V30CurrentModule.Power = QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_1W;
                            }
                            else if (cbx_power.SelectedIndex == 1)
                            {
                                Document.GpsQuadatiaMsg.V30CurrentModule.Power = QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_2W;
                            }
                            else if (cbx_power.SelectedIndex == 2)
                            {
                                Document.GpsQuadatiaMsg.V30CurrentModule.Power = QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_5W;
                            }
                            else
                            {
                                Document.GpsQuadatiaMsg.V30CurrentModule.Power = QUADATIA.CommunicationLibrary.V30Module.RadioPower.power_None;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if(Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Wireless == QUADATIA.CommunicationLibrary.WirelessSetting.WirelessType.GSM)
                {
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CallNumberString = this.tbCallNumber.Text;
                }
                else
                {
                    // This branch covers every non-radio, non-GSM case, including the self-defined
                    // net mode. A non-numeric port or work group makes int.Parse throw, and the
                    // catch returns false.
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.ISP = this.tbISP.Text;
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.IPString = this.tbServerIP.Text;
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.Port = int.Parse(this.tbServerPort.Text);
                    // The city number must be exactly seven characters, such as "1234567". The
                    // check applies even when CORS mode hides the field, and ISP, IP and port are
                    // already stored when it fails.
                    if (this.tbCityNumer.Text.Length != 7)
                    {
                        return false;
                    }
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CityNumberString = this.tbCityNumer.Text;
                    Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.WorkGroup = int.Parse(this.tbWorkGroup.Text);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

        private void btCORSSettings_Click(object sender, EventArgs e)
        {
            // APN, IP and port must be non-empty before CORS settings can be edited.
            if (this.tbISP.Text == "" || this.tbServerIP.Text == "" || this.tbServerPort.Text == "")
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }
            // Saves the view first so the CORS dialog works on current settings; a failed save is
            // ignored.
            this.GetViewData();
            frmSetCORS frmsetcors = new frmSetCORS();
            frmsetcors.wirelesssettings = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting;
            frmsetcors.Boss = this;
            if (frmsetcors.ShowDialog() == DialogResult.OK)
            {
                // On OK the labels are rebuilt from WirelessSetting, which the dialog was given as
                // the same object.
                this.lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
                this.lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;
            }
        }

        private void cbNetWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows the city and work group inputs and hides the CORS controls. Any other
            // index, including -1, shows the CORS controls.
            if (cbNetWork.SelectedIndex == 0)
            {
                btCORSSettings.Visible = false;
                lbcity.Visible = true;
                lbgroup.Visible = true;
                tbCityNumer.Visible = true;
                tbWorkGroup.Visible = true;
                lbsourcenode.Visible = false;
                lbusername.Visible = false;
            }
            else
            {
                btCORSSettings.Visible = true;
                lbcity.Visible = false;
                lbgroup.Visible = false;
                tbCityNumer.Visible = false;
                tbWorkGroup.Visible = false;
                lbsourcenode.Visible = true;
                lbusername.Visible = true;
                // Entering CORS mode reloads the VPN boxes from the stored settings, discarding
                // unsaved edits in them.
                tbNetUser.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNUserName;
                tbNetPassword.Text = Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.VPNPassword;
                this.lbsourcenode.Text = Properties.Resources.Txt_CorsSourceNode + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.CorsNodeString;
                this.lbusername.Text = Properties.Resources.Txt_CorsUserName + Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting.UserName;
            }
        }

    }
}
