/*
 * Shows the rover differential settings page. Initialize fills the reference-type list from the
 * analyzer's supported types and loads the stored rover settings into the controls. GetViewData
 * writes the controls back into those stored settings and then copies them into the receiver
 * command properties. Release calls GetViewData, so the values are saved whenever the page is
 * left. The list must keep SupportRefType order, because the selected index is mapped back to a
 * type by position.
 */
using System;
using System.Windows.Forms;

namespace ElviTor
{
    public partial class RoverDifferenceWizard : QUADATIA.UI.Controls.UserControlEx, IGetViewData
    {
        public RoverDifferenceWizard()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Clearing first keeps a repeated Initialize from adding the types twice, which would
            // break the index-to-type mapping.
            cbRefType.Items.Clear();
            foreach (QUADATIA.CommunicationLibrary.RefType num in Document.Analyzer.SupportRefType)
            {
                cbRefType.Items.Add(QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(num));
            }
            
            // Enabled follows whether the receiver data reports GLONASS; the checked state set
            // here is replaced by the stored setting further down.
            this.cbIsUsingGlonassRef.Enabled = this.cbIsUsingGlonassRef.Checked = Document.GpsMsg.GpsInformation.Data.Glonass;

            #region 软件界面
            // For Magellan data the page proposes the RD reference type and a cutoff of 15 instead
            // of the stored values for these two fields.
            if (Document.GpsMsg is QUADATIA.CommunicationLibrary.MagellanData)
            {
                string s = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(QUADATIA.CommunicationLibrary.RefType.RD);

                cbRefType.SelectedIndex = cbRefType.Items.IndexOf(s);
                this.cbGPScutoff.Text = "15";
            }
            #endregion

            #region Hi-RTK界面
            else
            {
                string s = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(Document.EnvironmentSet.OemRoverSet.RefType_Out);
                cbRefType.SelectedIndex = cbRefType.Items.IndexOf(s);

                // A stored type missing from the supported list gives -1 from IndexOf, so the
                // first supported type is selected instead.
                if (cbRefType.SelectedIndex == -1)
                    cbRefType.SelectedIndex = 0;

                this.cbGPScutoff.Text = Document.EnvironmentSet.OemRoverSet.ecutoff.ToString();
            }
            #endregion

           this.cbIsUsingGlonassRef.Checked = Document.EnvironmentSet.OemRoverSet.IsUsingGlonass;
           this.cbIsLogGGA.Checked = Document.EnvironmentSet.OemRoverSet.GgaNeed;
           this.cbGGAfrequency.Text = Document.EnvironmentSet.OemRoverSet.GgaInterval.ToString();

        }
        protected override void Release()
        {
            // The page saves its values on every release, before the base class releases it.
            GetViewData();
            base.Release();
        }

        private void cbIsUsingGlonassRef_Click(object sender, EventArgs e)
        {
            // The accelerator key toggles the box the same way a click would.
            this.cbIsUsingGlonassRef.Checked = !this.cbIsUsingGlonassRef.Checked;
        }

        private void cbIsLogGGA_CheckStateChanged(object sender, EventArgs e)
        {
            // The interval can be edited only while GGA logging is on.
            this.cbGGAfrequency.Enabled = this.cbIsLogGGA.Checked;
        }

        protected override void RegistAccelerator()
        {
            AddKey(cbIsUsingGlonassRef, Keys.G, cbIsUsingGlonassRef_Click);
        }


        #region IGetViewData 成员

        public bool GetViewData()
        {
            // The index maps to the type by its position in SupportRefType, the order the list was
            // filled in. Index -1 keeps the previous RefType_Out.
            if (this.cbRefType.SelectedIndex >= 0)
                Document.EnvironmentSet.OemRoverSet.RefType_Out = Document.Analyzer.SupportRefType[this.cbRefType.SelectedIndex];

            // Empty or non-numeric text keeps the previous stored number.
            int parsed;
            if (int.TryParse(cbGPScutoff.Text, out parsed))
                Document.EnvironmentSet.OemRoverSet.ecutoff = parsed;
            Document.EnvironmentSet.OemRoverSet.IsUsingGlonass = this.cbIsUsingGlonassRef.Checked;
            Document.EnvironmentSet.OemRoverSet.GgaNeed = this.cbIsLogGGA.Checked;
            if (int.TryParse(cbGGAfrequency.Text, out parsed))
                Document.EnvironmentSet.OemRoverSet.GgaInterval = parsed;

            // The receiver is set up as a rover, not a base and with no base RTK type, using the
            // stored values written just above.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsBase = false;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.RTKType = QUADATIA.CommunicationLibrary.BaseType.None;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.GpsDataType = Document.EnvironmentSet.OemRoverSet.RefType_Out;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff = Document.EnvironmentSet.OemRoverSet.ecutoff;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsUseGLONASS = Document.EnvironmentSet.OemRoverSet.IsUsingGlonass;
            // When GGA is off, 0 is sent: with GgaNeed false and GgaInterval 5 this sends 0, and
            // with GgaNeed true it sends 5.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.GGAInterval = Document.EnvironmentSet.OemRoverSet.GgaNeed ? Document.EnvironmentSet.OemRoverSet.GgaInterval : 0;

            return true;
        }
        #endregion
    }
}
