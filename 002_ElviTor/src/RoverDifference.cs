/*
 * Lets the user edit the rover's differential settings: reference data type, elevation cutoff,
 * GLONASS use, GGA output and its interval, and an ID. Initialize fills the controls from
 * Document.EnvironmentSet.OemRoverSet, or, when Document.GpsMsg is a MagellanData, selects CMR
 * with a cutoff of 0. GetViewData writes the control values back into OemRoverSet and then copies
 * them into the GPS command properties and the GPS information data. Release calls GetViewData
 * before the base release, so edits are stored when the view closes.
 */
using System;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class RoverDifference : QUADATIA.UI.Controls.UserControlEx, IGetViewData
    {
        #region Class controls and data

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ComboBox cbRefType;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbIsUsingGlonassRef;
        private System.Windows.Forms.ComboBox cbGPScutoff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbIsLogGGA;
        private System.Windows.Forms.ComboBox cbGGAfrequency;
        /// <summary>
        /// Integer entry for the ID; GetViewData stores it only when the value is between 0 and 31.
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lb3;

        #endregion

        #region Methods

        public RoverDifference()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads control text, layout and list items from the resource file: 31 cutoff entries and
        /// 16 GGA interval entries. It also wires the handler that enables the interval box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoverDifference));
            this.cbRefType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsUsingGlonassRef = new System.Windows.Forms.CheckBox();
            this.cbGPScutoff = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIsLogGGA = new System.Windows.Forms.CheckBox();
            this.cbGGAfrequency = new System.Windows.Forms.ComboBox();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbRefType
            // 
            resources.ApplyResources(this.cbRefType, "cbRefType");
            this.cbRefType.Name = "cbRefType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbIsUsingGlonassRef
            // 
            resources.ApplyResources(this.cbIsUsingGlonassRef, "cbIsUsingGlonassRef");
            this.cbIsUsingGlonassRef.Name = "cbIsUsingGlonassRef";
            // 
            // cbGPScutoff
            // 
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items1"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items2"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items3"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items4"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items5"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items6"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items7"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items8"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items9"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items10"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items11"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items12"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items13"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items14"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items15"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items16"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items17"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items18"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items19"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items20"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items21"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items22"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items23"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items24"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items25"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items26"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items27"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items28"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items29"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items30"));
            resources.ApplyResources(this.cbGPScutoff, "cbGPScutoff");
            this.cbGPScutoff.Name = "cbGPScutoff";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbIsLogGGA
            // 
            resources.ApplyResources(this.cbIsLogGGA, "cbIsLogGGA");
            this.cbIsLogGGA.Name = "cbIsLogGGA";
            this.cbIsLogGGA.CheckStateChanged += new System.EventHandler(this.cbIsLogGGA_CheckStateChanged);
            // 
            // cbGGAfrequency
            // 
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items1"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items2"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items3"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items4"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items5"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items6"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items7"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items8"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items9"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items10"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items11"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items12"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items13"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items14"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items15"));
            resources.ApplyResources(this.cbGGAfrequency, "cbGGAfrequency");
            this.cbGGAfrequency.Name = "cbGGAfrequency";
            // 
            // tbH
            // 
            this.tbH.CaptionText = "";
            this.tbH.data = 0D;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.InputType = QUADATIA.UI.InputType.Integer;
            this.tbH.Max = double.MaxValue;
            this.tbH.Min = -2147483648D;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // RoverDifference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.cbGGAfrequency);
            this.Controls.Add(this.cbGPScutoff);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIsLogGGA);
            this.Controls.Add(this.cbIsUsingGlonassRef);
            this.Controls.Add(this.cbRefType);
            this.Controls.Add(this.label5);
            this.Name = "RoverDifference";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #region Initialize and Release

        protected override void Initialize()
        {
            base.Initialize();

            cbRefType.Items.Clear();
            // Items are display strings. GetViewData turns the selected text back with
            // Str2RefType, so both conversions must agree.
            foreach(QUADATIA.CommunicationLibrary.RefType type in Document.Analyzer.SupportRefType)
            {
                cbRefType.Items.Add(QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(type));   
            }
            // Enabled follows whether GPS information reports GLONASS. The Checked value set here
            // is replaced near the end of Initialize by the stored setting.
            cbIsUsingGlonassRef.Enabled = cbIsUsingGlonassRef.Checked = Document.GpsMsg.GpsInformation.Data.Glonass;

            if (Document.GpsMsg is QUADATIA.CommunicationLibrary.MagellanData)
            {
                string reftype = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(QUADATIA.CommunicationLibrary.RefType.CMR);
                // If the CMR string is not in the list, IndexOf gives -1 and nothing is selected.
                cbRefType.SelectedIndex = cbRefType.Items.IndexOf(reftype);
                cbGPScutoff.Text = "0";
           }
            else
            {
                //显示数据链设置
                string reftype = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(Document.EnvironmentSet.OemRoverSet.RefType_Out); ;
                cbRefType.SelectedIndex = cbRefType.Items.IndexOf(reftype);
                if (cbRefType.SelectedIndex == -1)
                {
                    // Falls back to the first supported type. With an empty list, index 0 would
                    // throw.
                    cbRefType.SelectedIndex = 0;
                }
                cbGPScutoff.Text = Document.EnvironmentSet.OemRoverSet.ecutoff.ToString();
            }           
            cbIsUsingGlonassRef.Checked = Document.EnvironmentSet.OemRoverSet.IsUsingGlonass;
            // When this changes Checked, CheckStateChanged fires and cbGGAfrequency.Enabled is set
            // to match.
            cbIsLogGGA.Checked = Document.EnvironmentSet.OemRoverSet.GgaNeed;
            cbGGAfrequency.Text = Document.EnvironmentSet.OemRoverSet.GgaInterval.ToString();           
        }

        protected override void Release()
        {
            // Saves the edits before the control is released.
            GetViewData();
            base.Release();
        }

        #endregion

        /// <summary>
        /// Run by the G accelerator registered in RegistAccelerator; it flips the check box.
        /// </summary>
        private void cbIsUsingGlonassRef_Click(object sender, EventArgs e)
        {
            cbIsUsingGlonassRef.Checked = !cbIsUsingGlonassRef.Checked;
        }

        private void cbIsLogGGA_CheckStateChanged(object sender, EventArgs e)
        {
            cbGGAfrequency.Enabled = cbIsLogGGA.Checked;
        }
       

        protected override void RegistAccelerator()
        {
            AddKey(cbIsUsingGlonassRef, System.Windows.Forms.Keys.G, cbIsUsingGlonassRef_Click);
        }

        #region IGetViewData 成员

        /// <summary>
        /// OemRoverSet is updated first, and the command properties are then read from it.
        /// Unparsable cutoff or interval text therefore sends the previous stored numbers.
        /// </summary>
        public bool GetViewData()
        {
            //rover
            Document.EnvironmentSet.OemRoverSet.RefType_Out = QUADATIA.CommunicationLibrary.ProtocolGps.Str2RefType(cbRefType.Text);
            // Empty or non-numeric text keeps the previous stored number.
            int parsed;
            if (int.TryParse(cbGPScutoff.Text, out parsed))
                Document.EnvironmentSet.OemRoverSet.ecutoff = parsed;
            Document.EnvironmentSet.OemRoverSet.IsUsingGlonass = cbIsUsingGlonassRef.Checked;
            Document.EnvironmentSet.OemRoverSet.GgaNeed = cbIsLogGGA.Checked;
            if (int.TryParse(cbGGAfrequency.Text, out parsed))
                Document.EnvironmentSet.OemRoverSet.GgaInterval = parsed;

            // The receiver is configured as a normal rover, not a base.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsBase = false;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.RTKType = QUADATIA.CommunicationLibrary.BaseType.Normal;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.GpsDataType = Document.GpsMsg.GpsInformation.Data.InType = Document.EnvironmentSet.OemRoverSet.RefType_Out;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff = Document.GpsMsg.GpsInformation.Data.Ecutoff = Document.EnvironmentSet.OemRoverSet.ecutoff;
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsUseGLONASS = Document.EnvironmentSet.OemRoverSet.IsUsingGlonass;
            // Sends 0 when GGA output is off. For example, GgaNeed true with interval 5 sends 5,
            // and false sends 0.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.GGAInterval = Document.EnvironmentSet.OemRoverSet.GgaNeed? Document.EnvironmentSet.OemRoverSet.GgaInterval : 0;           
            // Text "12" is stored as the ID. "40" or empty text keeps the previous ID.
            if (tbH.Text.Length > 0 && tbH.data > -1 && tbH.data < 32)
            {
                Document.EnvironmentSet.OemRoverSet.ID = tbH.Text;
            }
            return true;
        }

        #endregion 
        #endregion
    }
}
