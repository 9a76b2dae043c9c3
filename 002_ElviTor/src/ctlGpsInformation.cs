/*
 * Shows the connected receiver's information and lets the user choose whether its settings are
 * saved as base or rover. On each background paint it refreshes the value labels from the
 * environment's GPS settings, draws a device picture chosen by culture and scale with one colour
 * made transparent, and centres a blue status line under it. SaveData, from the SaveData
 * interface, copies radio, data-link and receiver values from the shared Document into the base or
 * rover sets picked by the radio buttons. BaseChecked lets a caller preset or lock that choice.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;


namespace ElviTor
{
    public class ctlGpsInformation : UserControlEx,QUADATIA.CommunicationLibrary.SaveData
    {
        private Rectangle rectImage = new Rectangle();
        /// <summary>
        /// Where the picture is drawn: set on the first paint and kept afterwards, with Left equal
        /// to 0 standing for not set yet.
        /// </summary>
        private Rectangle rectDisplay = new Rectangle();
        private ImageAttributes ia = new ImageAttributes();

        private System.Windows.Forms.Label lb5;
        private System.Windows.Forms.Label lb4;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lb11;
        private System.Windows.Forms.Label lb22;
        private System.Windows.Forms.Label lb33;
        private System.Windows.Forms.Label lb44;
        private System.Windows.Forms.Label lb55;
        private System.Windows.Forms.RadioButton radioSetBase;
        private System.Windows.Forms.RadioButton radioSetRover;
        private System.ComponentModel.IContainer components;

        public ctlGpsInformation()
        {
            InitializeComponent();

            // The source size comes from ImageGps_Big when scale > 1, else from ImageGps_QUADATIA. The
            // same size is also used to crop ImageGps_LanteRia.
            rectImage = new Rectangle( 0, 0, Program.scale > 1 ? ElviTor.Properties.Resources.ImageGps_Big.Width : ElviTor.Properties.Resources.ImageGps_QUADATIA.Width, Program.scale > 1 ? ElviTor.Properties.Resources.ImageGps_Big.Height : ElviTor.Properties.Resources.ImageGps_QUADATIA.Height);
            // The colour of ImageGps_QUADATIA's top-left pixel becomes transparent in every image drawn
            // with ia, including ImageGps_Big and ImageGps_LanteRia.
            ia.SetColorKey(ElviTor.Properties.Resources.ImageGps_QUADATIA.GetPixel(0, 0), ElviTor.Properties.Resources.ImageGps_QUADATIA.GetPixel(0, 0));

            // Base is the default, so SaveData fills the base sets unless the user or BaseChecked
            // picks rover.
            radioSetBase.Checked = true;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Appending an empty string turns a null resource text into an empty caption.
            lb1.Text = Properties.Resources.TXT_GPSINFO_FIRMWARE + "";
            lb2.Text = Properties.Resources.TXT_GPSINFO_EXPIRATION + "";
            lb3.Text = Properties.Resources.TXT_GPSINFO_VOLTAGE + "";
            lb4.Text = Properties.Resources.TXT_GPSINFO_WORKMODE + "";
            lb5.Text = Properties.Resources.TXT_GPSINFO_NOVATEL_VERSION + "";

            // This control sets the flag and never clears it.
            Document.Gps.UsingAnalyzer = true;
        }

        // 重绘
        protected override void OnPaintBackground(
          PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The value labels follow the receiver only as often as the control repaints.
            UpdateLabels(Document.EnvironmentSet.Gps, Document.EnvironmentSet.Gps.QuadatiaCmd.Setting);

            // With control width 240 and image width 200 the picture sits at left 20, top 5; if
            // the centred left works out to 0, the test stays true and the rectangle is rebuilt on
            // every paint.
            if (rectDisplay.Left == 0) { rectDisplay = new Rectangle((this.Width - rectImage.Width) / 2, 5, rectImage.Width, rectImage.Height); }

            // Cultures whose name starts with "zh-" get the scale-dependent picture; every other
            // culture gets ImageGps_LanteRia at any scale.
            if (System.Globalization.CultureInfo.CurrentCulture.Name.StartsWith("zh-"))
            {
                using (Image img = Program.scale > 1 ? Properties.Resources.ImageGps_Big : Properties.Resources.ImageGps_QUADATIA)
                    e.Graphics.DrawImage(img, rectDisplay, 0, 0, rectImage.Width, rectImage.Height, GraphicsUnit.Pixel, ia);
            }
            else
            {
                using (Image img = Properties.Resources.ImageGps_LanteRia)
                    e.Graphics.DrawImage(img, rectDisplay, 0, 0, rectImage.Width, rectImage.Height, GraphicsUnit.Pixel, ia);
            }
            Font font = new Font(this.Font.Name, 9, System.Drawing.FontStyle.Bold);
            string str="";
            // Any other status leaves str empty, so no status text is drawn.
            switch (Document.Gps.Status)
            {
                case DallaRia.ConnectStatus.Demo:
                    str = ElviTor.Properties.Resources.TXT_GPSINFO_DEMO;
                    break;
                case DallaRia.ConnectStatus.Connected:
                    str=Document.Gps.QuadatiaCmd.Setting.Id;
                    break;
                case DallaRia.ConnectStatus.Disconnected :
                    str=Properties.Resources.Txt_Gps_Info_NotConnect;
                    break;
            }

            SolidBrush Drawbrush = new SolidBrush(Color.Blue);
            SizeF len = e.Graphics.MeasureString(str, font);
            // Centres the text over the picture: with image width 200, text width 60 and left 20,
            // x is 70 + 20 = 90; y is 101 scaled, so 202 at scale 2.
            e.Graphics.DrawString(str, font, Drawbrush, ((rectImage.Width) - len.Width) / 2 + rectDisplay.Left, (int)(101 * Program.scale));
            font.Dispose();
            Drawbrush.Dispose();
        }

        /// <summary>
        /// Overridden with an empty body, so this control adds no accelerators.
        /// </summary>
        protected override void RegistAccelerator()
        {
            
        }

        #region  接口 ISave


        public bool SaveData(ref object ob)
        {
            // Only the chosen side is written. Base fills QuadatiaBaseSet and OemBaseSet, rover fills
            // QuadatiaRoverSet and OemRoverSet, and the other side keeps its earlier values.
            Document.EnvironmentSet.isSetBase = radioSetBase.Checked;
            // Both branches read the same Document sources; only the target sets differ.
            if (Document.EnvironmentSet.isSetBase)
            {
                GpsInformation gpsInformation = new GpsInformation();
                if (Document.Gps.IsConnected)
                    Document.Analyzer.GetBoardInformation(ref gpsInformation);

                Document.EnvironmentSet.QuadatiaBaseSet.Channel = Document.GpsQuadatiaMsg.RadioChannel;
                Document.EnvironmentSet.QuadatiaBaseSet.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
                Document.EnvironmentSet.QuadatiaBaseSet.WirelessSetting = (WirelessSetting)(Document.GpsQuadatiaWireless.Clone());

                Document.EnvironmentSet.OemBaseSet.BLH84 = Document.ProjectData.basePosition;
                    
                Document.EnvironmentSet.OemBaseSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;
                Document.EnvironmentSet.OemBaseSet.RefCommBaudRate = (int)Document.GpsMsg.GpsInformation.Data.DiffBaudrate;
                Document.EnvironmentSet.OemBaseSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.OutType;
                // The base undulation height is always stored as 0.
                Document.EnvironmentSet.OemBaseSet.UndulationHeight = 0;
                Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef = Document.GpsMsg.GpsInformation.Data.Glonass;
            }
            else
            {
                GpsInformation gpsInformation = new GpsInformation();
                if (Document.Gps.IsConnected)
                    Document.Analyzer.GetBoardInformation(ref gpsInformation);
            
                Document.EnvironmentSet.QuadatiaRoverSet.Channel = Document.GpsQuadatiaMsg.RadioChannel;
                Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
                Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting = (WirelessSetting)(Document.GpsQuadatiaWireless.Clone());

                Document.EnvironmentSet.OemRoverSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;

                // The rover output type is written only when the analyzer is the NovAtel protocol;
                // otherwise RefType_Out keeps its earlier value.
                if (Document.Analyzer is ProtocolNovatel)
                    Document.EnvironmentSet.OemRoverSet.RefType_Out = (Document.GpsMsg as NovAtelData).OemInfo.Data.InType;
            }
            // Always reports success, whichever side was written.
            return true;
        }

        /// <summary>
        /// A null gps leaves the labels as they were; a disconnected gps blanks all five value
        /// labels.
        /// </summary>
        private void UpdateLabels(DallaRia gps, DallaRiaSetting quadatiaSet)
        {
            if (gps == null)
                return;

            if (!gps.IsConnected)
            {
                lb11.Text = lb22.Text = lb33.Text = lb44.Text = lb55.Text = "";
                return;
            }

            // Fixed-point with two decimals, so 1.5 shows as 1.50.
            lb11.Text = quadatiaSet.FirmwareVersion.ToString("F02");
            lb22.Text = quadatiaSet.RegistedDate.ToString("yyyy-MM-dd");
            lb33.Text = quadatiaSet.VoltagePresent + " " + quadatiaSet.VoltageValue + "  V";
            // A work mode other than these three leaves lb44 showing its previous text.
            switch ((WorkMode)quadatiaSet.WorkMode)
            {
                case WorkMode.Base :
                    lb44.Text = Properties.Resources.Txt_Mode_BaseStation;
                    break;
                case WorkMode.Rover :
                    lb44.Text = Properties.Resources.Txt_Mode_RoverStation;
                    break;
                case WorkMode.Static:
                    lb44.Text = Properties.Resources.Txt_Mode_Static;
                    break;
            }

            // Unlike the other values, this comes from Document.GpsMsg rather than from
            // quadatiaSet.
            lb55.Text = Document.GpsMsg.GpsInformation.Data.Firmware;
        }

        /// <summary>
        /// True selects base; false disables the base button and selects rover.
        /// </summary>
        public void BaseChecked(bool flag)
        {
            if (flag)
            {
                radioSetBase.Checked = true;
            }
            else
            {
                // Nothing here re-enables the button, so a later call with true checks base while
                // it stays disabled.
                radioSetBase.Enabled = false;
                radioSetRover.Checked = true;            
            }
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlGpsInformation));
            this.lb5 = new System.Windows.Forms.Label();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb11 = new System.Windows.Forms.Label();
            this.lb22 = new System.Windows.Forms.Label();
            this.lb33 = new System.Windows.Forms.Label();
            this.lb44 = new System.Windows.Forms.Label();
            this.lb55 = new System.Windows.Forms.Label();
            this.radioSetBase = new System.Windows.Forms.RadioButton();
            this.radioSetRover = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lb5
            // 
            resources.ApplyResources(this.lb5, "lb5");
            this.lb5.Name = "lb5";
            // 
            // lb4
            // 
            resources.ApplyResources(this.lb4, "lb4");
            this.lb4.Name = "lb4";
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // lb2
            // 
            resources.ApplyResources(this.lb2, "lb2");
            this.lb2.Name = "lb2";
            // 
            // lb1
            // 
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.Name = "lb1";
            // 
            // lb11
            // 
            resources.ApplyResources(this.lb11, "lb11");
            this.lb11.Name = "lb11";
            // 
            // lb22
            // 
            resources.ApplyResources(this.lb22, "lb22");
            this.lb22.Name = "lb22";
            // 
            // lb33
            // 
            resources.ApplyResources(this.lb33, "lb33");
            this.lb33.Name = "lb33";
            // 
            // lb44
            // 
            resources.ApplyResources(this.lb44, "lb44");
            this.lb44.Name = "lb44";
            // 
            // lb55
            // 
            resources.ApplyResources(this.lb55, "lb55");
            this.lb55.Name = "lb55";
            // 
            // radioSetBase
            // 
            resources.ApplyResources(this.radioSetBase, "radioSetBase");
            this.radioSetBase.Name = "radioSetBase";
            // 
            // radioSetRover
            // 
            resources.ApplyResources(this.radioSetRover, "radioSetRover");
            this.radioSetRover.Name = "radioSetRover";
            // 
            // ctlGpsInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.radioSetRover);
            this.Controls.Add(this.radioSetBase);
            this.Controls.Add(this.lb55);
            this.Controls.Add(this.lb5);
            this.Controls.Add(this.lb44);
            this.Controls.Add(this.lb4);
            this.Controls.Add(this.lb33);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.lb22);
            this.Controls.Add(this.lb2);
            this.Controls.Add(this.lb11);
            this.Controls.Add(this.lb1);
            // frmFrameWizard steps by this name.
            this.Name = "ctlGpsInfo";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
