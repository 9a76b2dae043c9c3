/*
 * Shows a read-only table describing a receiver configuration held in a byte array. The byte-array
 * constructor first runs the parameterless one, which fills the lookup arrays of display texts and
 * builds the form, and then ParseCfgFile reads values at fixed offsets. Byte 1 picks the mode; for
 * modes 0 and 1, byte 2 picks the data link, and that choice decides which further rows appear.
 * Most coded bytes index one of the text arrays directly, while GetNoZoreString and GetUserName
 * extract zero-terminated text fields. Enter and Escape both close the dialog with OK.
 */
namespace ElviTor
{
    using System;
    using System.Windows.Forms;
    using QUADATIA.UI.Controls;

    public class frmIRTKCfgDetail : QUADATIA.UI.Controls.FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private QUADATIA.UI.Controls.CustomListView listviewDetials;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Each of these arrays is indexed by a raw configuration byte, so element order must match
        /// the byte values.
        /// </summary>
        private readonly string[] modeString;
        private readonly string[] dateLinkString;
        private readonly string[] netModeString;
        private readonly string[] msgModeString;
        private readonly string[] rtkModeString;
        private readonly string[] diffMsgString;
        private readonly string[] radioPowerString;
        private readonly string[] radioRateString;
        private readonly string[] sendGGAString;
        private readonly string[] staticModeString;

        public frmIRTKCfgDetail()
        {
            this.modeString = new string[] { Properties.Resources.Txt_iRTK_GPS_Base, Properties.Resources.Txt_iRTK_GPS_Rover, Properties.Resources.Txt_iRTK_GPS_Static };
            this.dateLinkString = new string[] { Properties.Resources.Txt_iRTK_BuildIn_Radio, Properties.Resources.Txt_iRTK_BuildIn_Wireless, Properties.Resources.Txt_iRTK_ExternalDevice };
            this.netModeString = new string[] { SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32914), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32924), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32934) };
            this.msgModeString = new string[] { SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32946), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32958), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32968) };
            this.rtkModeString = new string[] { SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32980), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(32990), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33000) };
            this.diffMsgString = new string[] { SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33012), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33024), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33042), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33056), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33066) };
            this.radioPowerString = new string[] { Properties.Resources.Txt_iRTK_Lower, Properties.Resources.Txt_iRTK_Mid, Properties.Resources.Txt_iRTK_High };
            this.radioRateString = new string[] { SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33084), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33098), SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33112) };
            // Used as a No/Yes table for every boolean byte (0 is No, 1 is Yes): GGA sending,
            // GLONASS use and RINEX storage.
            this.sendGGAString = new string[] { Properties.Resources.Txt_iRTK_No, Properties.Resources.Txt_iRTK_Yes };
            this.staticModeString = new string[] { Properties.Resources.Txt_iRTK_StaticMode_Comm, Properties.Resources.Txt_iRTK_StaticMode_Auto };
            this.InitializeComponent();
        }


        /// <summary>
        /// this() runs first, so the lookup arrays and the list view exist before parsing starts.
        /// </summary>
        public frmIRTKCfgDetail(byte[] cfgDetail) : this()
        {
            this.ParseCfgFile(cfgDetail);
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            base.DialogResult = DialogResult.OK;
        }


        protected override void RegistAccelerator()
        {
            // Both keys go to the same handler, so Escape also ends the dialog with OK.
            base.AddKey(this.buttonOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            base.AddKey(this.buttonOK, Keys.Escape, new EventHandler(this.buttonOK_Click));
        }


        /// <summary>
        /// Sets the two column headers, clears the rows, then appends one row per decoded field.
        /// Any index outside a lookup array or beyond the end of data throws and is swallowed by
        /// the catch, leaving the rows added so far and showing no error. The network path reads up
        /// to offset 0xdd+50, so data must be at least 271 bytes for it.
        /// </summary>
        private void ParseCfgFile(byte[] data)
        {
            this.listviewDetials[0] = Properties.Resources.TXT_GPSINFO_ITEM;
            this.listviewDetials[1] = Properties.Resources.TXT_GPSINFO_DATA;
            try
            {
                this.listviewDetials.ItemsClear();
                CustomListViewItem item = null;
                item = new CustomListViewItem(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33124));
                // data[1] must be 0 to 2; a larger value throws here before the switch runs, so
                // only the mode header is cleared and nothing is added.
                item.SubItems.Add(new Item(this.modeString[data[1]]));
                this.listviewDetials.Add(item);
                switch (data[1])
                {
                    case 0:
                    case 1:
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_DataLink);
                        item.SubItems.Add(new Item(this.dateLinkString[data[2]]));
                        this.listviewDetials.Add(item);
                        // Link 0 adds radio rows and link 1 adds network rows; link 2 adds no link
                        // rows but still reaches the RTK rows below.
                        switch (data[2])
                        {
                            case 0:
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_RadioChannel);
                                item.SubItems.Add(new Item(data[0x2c].ToString()));
                                this.listviewDetials.Add(item);
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_RadioPower);
                                // The power byte is offset by 0x80: 0x80 selects the first entry
                                // and 0x82 the third, while a byte below 0x80 gives a negative
                                // index and throws.
                                item.SubItems.Add(new Item(this.radioPowerString[data[0x2d] - 0x80]));
                                this.listviewDetials.Add(item);
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_RadioBaudRate);
                                item.SubItems.Add(new Item(this.radioRateString[data[0x2e]]));
                                this.listviewDetials.Add(item);
                                break;

                            case 1:
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_NetMode);
                                item.SubItems.Add(new Item(this.netModeString[data[3]]));
                                this.listviewDetials.Add(item);
                                // data[0x83] selects four address bytes plus a 16-bit value (0) or
                                // the 30-byte text at 0x84 (1); any other value adds neither row.
                                if (data[0x83] == 0)
                                {
                                    item = new CustomListViewItem(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33136));
                                    // The four bytes at 0x2F to 0x32 are passed as separate format
                                    // arguments.
                                    item.SubItems.Add(new Item(string.Format(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33144), new object[] { data[0x2f], data[0x30], data[0x31], data[50] })));
                                    this.listviewDetials.Add(item);
                                    item = new CustomListViewItem(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33178));
                                    // On a little-endian machine this reads 0x37 as the high byte
                                    // and 0x38 as the low byte: 0x08 then 0x00 gives 2048, and
                                    // values above 32767 come out negative because the result is
                                    // Int16.
                                    item.SubItems.Add(new Item(BitConverter.ToInt16(new byte[] { data[0x38], data[0x37] }, 0).ToString()));
                                    this.listviewDetials.Add(item);
                                }
                                else if (data[0x83] == 1)
                                {
                                    item = new CustomListViewItem(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33190));
                                    item.SubItems.Add(new Item(this.GetNoZoreString(data, 0x84, 30)));
                                    this.listviewDetials.Add(item);
                                }
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_NetUserID);
                                // The user ID and password are adjacent 50-byte fields: 0xab is
                                // 171 and 171+50 is 221, which is 0xdd.
                                item.SubItems.Add(new Item(this.GetNoZoreString(data, 0xab, 50)));
                                this.listviewDetials.Add(item);
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_NetPW);
                                item.SubItems.Add(new Item(this.GetNoZoreString(data, 0xdd, 50)));
                                this.listviewDetials.Add(item);
                                switch (data[3])
                                {
                                    case 0:
                                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_UserName);
                                        // These 30 bytes are decoded as UTF-8 characters rather
                                        // than ASCII and then passed to GetUserName.
                                        item.SubItems.Add(new Item(this.GetUserName(System.Text.Encoding.UTF8.GetChars(data, 0x39, 30))));
                                        this.listviewDetials.Add(item);
                                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_VRSSourceCode);
                                        item.SubItems.Add(new Item(this.GetNoZoreString(data, 0x57, 30)));
                                        this.listviewDetials.Add(item);
                                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_SendGGA);
                                        item.SubItems.Add(new Item(this.sendGGAString[data[0x26]]));
                                        this.listviewDetials.Add(item);
                                        // The interval row appears only when the GGA flag is 1.
                                        if (data[0x26] == 1)
                                        {
                                            item = new CustomListViewItem(Properties.Resources.Txt_iRTK_GGAInterval);
                                            item.SubItems.Add(new Item(data[0x27].ToString()));
                                            this.listviewDetials.Add(item);
                                        }
                                        break;

                                    case 1:
                                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_GroupNO);
                                        // The group number combines a 16-bit value from 0x7f (high
                                        // byte) and 0x80 (low byte) with byte 0x81 in one
                                        // formatted string.
                                        item.SubItems.Add(new Item(string.Format(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33200), BitConverter.ToInt16(new byte[] { data[0x80], data[0x7f] }, 0), data[0x81])));
                                        this.listviewDetials.Add(item);
                                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_GroupID);
                                        item.SubItems.Add(new Item(data[130].ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33234))));
                                        this.listviewDetials.Add(item);
                                        break;
                                }
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_WirelessMode);
                                item.SubItems.Add(new Item(this.msgModeString[data[4]]));
                                this.listviewDetials.Add(item);
                                // The 30 bytes at offset 5 are labelled as a phone number when
                                // data[4] is 1 and as ASP otherwise. The break inside the if
                                // leaves the link switch, so both paths continue to the RTK rows.
                                if (data[4] != 1)
                                {
                                    item = new CustomListViewItem(Properties.Resources.Txt_iRTK_ASP);
                                    item.SubItems.Add(new Item(this.GetNoZoreString(data, 5, 30)));
                                    this.listviewDetials.Add(item);
                                    break;
                                }
                                item = new CustomListViewItem(Properties.Resources.Txt_iRTK_PhoneNumber);
                                item.SubItems.Add(new Item(this.GetNoZoreString(data, 5, 30)));
                                this.listviewDetials.Add(item);
                                break;
                        }
                        // These rows are common to modes 0 and 1 and follow the link-specific
                        // rows.
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_RTKMode);
                        item.SubItems.Add(new Item(this.rtkModeString[data[0x24]]));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_RTKDataType);
                        item.SubItems.Add(new Item(this.diffMsgString[data[0x25]]));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_ECutOff);
                        item.SubItems.Add(new Item(data[0x23].ToString()));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_UseGlonass);
                        item.SubItems.Add(new Item(this.sendGGAString[data[40]]));
                        this.listviewDetials.Add(item);
                        break;

                    case 2:
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_StaticMode);
                        // Static mode uses only the bytes 0xa2 to 0xa5; no link or RTK rows are
                        // shown.
                        item.SubItems.Add(new Item(this.staticModeString[data[0xa2]]));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_StoreRinex);
                        item.SubItems.Add(new Item(this.sendGGAString[data[0xa3]]));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_StaticInterval);
                        item.SubItems.Add(new Item(data[0xa4].ToString()));
                        this.listviewDetials.Add(item);
                        item = new CustomListViewItem(Properties.Resources.Txt_iRTK_StaticECutOff);
                        item.SubItems.Add(new Item(data[0xa5].ToString()));
                        this.listviewDetials.Add(item);
                        break;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Decodes count bytes as ASCII and cuts the result at the first zero, so "AB" followed by
        /// zeros gives "AB" and a leading zero gives an empty string. Bytes above 127 become '?',
        /// and a window past the end of data throws to the caller.
        /// </summary>
        private string GetNoZoreString(byte[] data, int index, int count)
        {
            string str = System.Text.Encoding.ASCII.GetString(data, index, count);
            int num = str.IndexOf('\0');
            if (num != -1)
            {
                if (num == 0)
                {
                    return string.Empty;
                }
                return str.Substring(0, num);
            }
            return str;
        }


        /// <summary>
        /// Cuts at the first zero, Base64-decodes the rest as ASCII and returns the text before the
        /// first colon; "user:pass" encoded returns "user". Empty input, invalid Base64 or a
        /// missing colon (Substring with -1 throws) all return an empty string.
        /// </summary>
        private string GetUserName(char[] data)
        {
            string str = new string(data);
            int index = str.IndexOf('\0');
            if (index != -1)
            {
                if (index == 0)
                {
                    str = string.Empty;
                }
                else
                {
                    str = str.Substring(0, index);
                }
            }
            if (str == string.Empty)
            {
                return string.Empty;
            }
            try
            {
                byte[] bytes = Convert.FromBase64String(str);
                str = System.Text.Encoding.ASCII.GetString(bytes, 0, bytes.Length);
                return str.Substring(0, str.IndexOf(':'));
            }
            catch
            {
                return string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and owns buttonOK, so it is disposed
            // here with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The list view has two columns of 110 pixels, and buttonOK also carries DialogResult.OK,
        /// so a click closes the form even without the handler.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIRTKCfgDetail));
            QUADATIA.UI.Controls.subItem subItem = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem2 = new QUADATIA.UI.Controls.subItem();
            this.lableCaption = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.listviewDetials = new QUADATIA.UI.Controls.CustomListView();
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.lableCaption, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33244));
            this.lableCaption.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33272);
            this.listviewDetials.BackColor = System.Drawing.Color.GhostWhite;
            resources.ApplyResources(this.listviewDetials, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33300));
            this.listviewDetials.GridLine = true;
            this.listviewDetials.IsShowScrollbar = true;
            this.listviewDetials.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33334);
            this.listviewDetials.SelectColumnIndex = -1;
            this.listviewDetials.SelectRowIndex = -1;
            this.listviewDetials.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subItem.Clickable = true;
            subItem.Text = "";
            subItem.Width = 110;
            subItem2.Clickable = true;
            subItem2.Text = "";
            subItem2.Width = 110;
            this.listviewDetials.zColItems = new QUADATIA.UI.Controls.subItem[] { subItem, subItem2 };
            this.listviewDetials.zItems = new QUADATIA.UI.Controls.CustomListViewItem[0];
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33368))));
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatApperance = false;
            resources.ApplyResources(this.buttonOK, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33422));
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33442);
            this.buttonOK.Tag = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33462);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            resources.ApplyResources(this.label6, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33488));
            this.label6.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33504);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33520));
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listviewDetials);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(33534);
            this.ResumeLayout(false);

        }
    }
}
