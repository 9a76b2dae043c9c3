/*
 * Edits the base-station settings stored in Document.EnvironmentSet.OemBaseSet. Initialize fills
 * the reference-type list from the analyzer's supported types and loads the saved values into the
 * controls. GetViewData writes the control values back into OemBaseSet and then copies them into
 * the GPS command settings and the receiver information data. Release calls GetViewData, so
 * closing the control saves whatever is on screen.
 */
using System;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;

using QUADATIA.UI;

using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;


namespace ElviTor
{
    /// <summary>
    /// 基准站格式
    /// </summary>
    public partial class ctlBaseDifference : QUADATIA.UI.Controls.UserControlEx, IGetViewData
    {
        public ctlBaseDifference()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控件初始化
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.cbIsUsingGlonassRef.Checked = Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef;

            this.cbRefType.Items.Clear();

            // The items are display strings from RefType2Str, and GetViewData turns the chosen
            // text back with Str2RefType, so the two conversions must stay inverse.
            foreach (QUADATIA.CommunicationLibrary.RefType outType in Document.Analyzer.SupportRefType)
            {
                this.cbRefType.Items.Add(ProtocolGps.RefType2Str(outType));
            }

            // The enum value is used directly as the list index, so the BaseType order must match
            // the three cbBaseType items (0, 1, 2) that GetViewData maps back.
            cbBaseType.SelectedIndex = (int)Document.EnvironmentSet.OemBaseSet.BaseType;

            {
                // For MagellanData the saved output type and cutoff are ignored. The MGD type and
                // a fixed cutoff text are shown instead, and if MGD is not a supported type,
                // IndexOf gives -1 and nothing is selected.
                if (Document.GpsMsg is MagellanData)
                {
                    string str = ProtocolGps.RefType2Str(QUADATIA.CommunicationLibrary.RefType.RefType_MGD);

                    this.cbRefType.SelectedIndex = this.cbRefType.Items.IndexOf(str);

                    this.cbGPScutoff.Text = "无灌";

                }
                else
                {
                    string str = ProtocolGps.RefType2Str(Document.EnvironmentSet.OemBaseSet.RefType_Out);

                    this.cbRefType.SelectedIndex = this.cbRefType.Items.IndexOf(str);

                    // A saved type that is missing from the supported list falls back to the first
                    // entry.
                    if (this.cbRefType.SelectedIndex == -1)
                    {
                        //装置中不支持发射基准站的格式．

                        this.cbRefType.SelectedIndex = 0;
                    }

                    this.cbGPScutoff.Text = Document.EnvironmentSet.OemBaseSet.ecutoff.ToString();
                }

                // This overrides the earlier assignment: the box is checked only if the saved
                // setting and the receiver's Glonass flag are both true.
                cbIsUsingGlonassRef.Checked = Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef && Document.GpsMsg.GpsInformation.Data.Glonass;
            }
        }

        protected override void Release()
        {
            // Saving happens on release, and the bool result is ignored.
            GetViewData();

            base.Release();
        }

        #region 事件处理

        private void cbIsUsingGlonassRef_Click(object sender, EventArgs e)
        {
            cbIsUsingGlonassRef.Checked = !cbIsUsingGlonassRef.Checked;
        }

        protected override void RegistAccelerator()
        {
            this.AddKey(cbIsUsingGlonassRef, Keys.G, new EventHandler(cbIsUsingGlonassRef_Click));
        }

        #endregion

        #region IGetViewData 成员

        public bool GetViewData()
        {
            #region 基站输出格式验证

            // Any other index, such as -1 when nothing is selected, leaves the saved BaseType
            // unchanged.
            switch (cbBaseType.SelectedIndex)
            {
                case 0:
                    {
                        Document.EnvironmentSet.OemBaseSet.BaseType = BaseType.StationToRover;
                        break;
                    }
                case 1:
                    {
                        Document.EnvironmentSet.OemBaseSet.BaseType = BaseType.NetSatelliteType;
                        break;
                    }
                case 2:
                    {
                        Document.EnvironmentSet.OemBaseSet.BaseType = BaseType.TriStationType;
                        break;
                    }
            }

            Document.EnvironmentSet.OemBaseSet.RefType_Out = ProtocolGps.Str2RefType(this.cbRefType.Text);

            // Non-numeric text keeps the previous value. Empty text falls back to 10.
            int cutoff;
            if (cbGPScutoff.Text.Length > 0)
            {
                // For example, text "15" stores 15, while "abc" keeps the old cutoff.
                if (int.TryParse(cbGPScutoff.Text, out cutoff))
                    Document.EnvironmentSet.OemBaseSet.ecutoff = cutoff;
            }
            else
            {
                Document.EnvironmentSet.OemBaseSet.ecutoff = 10;
            }

            // A disabled checkbox counts as unchecked even if it shows a check.
            Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef = this.cbIsUsingGlonassRef.Checked && this.cbIsUsingGlonassRef.Enabled;

            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsBase = true;

            Document.Gps.QuadatiaCmd.Setting.GpsProperty.RTKType = Document.EnvironmentSet.OemBaseSet.BaseType;

            // In this chained assignment the OemBaseSet value is copied to both the receiver data
            // and the command settings, so all three hold the same value.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.GpsDataType = Document.GpsMsg.GpsInformation.Data.OutType = Document.EnvironmentSet.OemBaseSet.RefType_Out;

            Document.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff = Document.GpsMsg.GpsInformation.Data.Ecutoff = Document.EnvironmentSet.OemBaseSet.ecutoff;

            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsUseGLONASS = Document.GpsMsg.GpsInformation.Data.Glonass = Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef;

            // The ID is taken as text only when the box's numeric value is from 0 to 31; otherwise
            // the previous ID stays.
            if (this.tbH.Text.Length > 0 && this.tbH.data > -1 && this.tbH.data < 32)
            {
                Document.EnvironmentSet.OemBaseSet.ID = this.tbH.Text;
            }

            #endregion

            // Always reports success; no input here makes it return false.
            return true;
        }

        #endregion

    }
}
