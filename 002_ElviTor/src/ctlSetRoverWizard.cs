/*
 * Hosts the rover setup pages, data link and difference, and switches between them with two check
 * buttons; only one page is attached to the control at a time. When the control gets a parent, it
 * copies the receiver's current radio, data-link, wireless, cutoff and, for NovAtel,
 * reference-type values into the shared rover settings that the pages edit. SaveData then collects
 * input from the attached page, sends both settings objects to the receiver, and queues follow-up
 * log requests.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.CommunicationLibrary;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;
    using ElviTor.Properties;

    public class ctlSetRoverWizard : UserControlEx, SaveData
    {
        private IContainer components;
        private ImageButton buttonDataLink;
        private ImageButton buttonDifference;
        private RoverDataLinkWizard _ctlDatalink;
        private RoverDifferenceWizard _ctlDifference;
        private PanelEx panelControl;

        public ctlSetRoverWizard()
        {
            this.InitializeComponent();
            // The handler is called directly so the data link page is attached and checked as soon
            // as the control is built.
            this.buttonDataLink_Click(this.buttonDataLink, new EventArgs());
        }

        private void buttonDataLink_Click(object sender, EventArgs e)
        {
            // The buttons have ChangeCheckWhenClick set to false, so each handler sets both check
            // states itself to keep exactly one checked.
            this.SwitchControl(this.ctlDataLink);
            this.buttonDataLink.Checked = true;
            this.buttonDifference.Checked = false;
        }

        private void buttonDifference_Click(object sender, EventArgs e)
        {
            this.SwitchControl(this.ctlDifference);
            this.buttonDataLink.Checked = false;
            this.buttonDifference.Checked = true;
        }

        private void ctlSetRoverWizard_ParentChanged(object sender, EventArgs e)
        {
            // gpsform is filled from the board only while the receiver is connected.
            GpsInformation gpsform = new GpsInformation();
            if (Document.Gps.IsConnected)
            {
                Document.Analyzer.GetBoardInformation(ref gpsform);
            }
            QuadatiaRoverProperty zhdrp = Document.EnvironmentSet.QuadatiaRoverSet;
            RoverProperty rp = Document.EnvironmentSet.OemRoverSet;
            zhdrp.Channel = Document.GpsQuadatiaMsg.RadioChannel;
            zhdrp.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
            // The wireless settings are cloned, so edits on the pages do not change
            // Document.GpsQuadatiaWireless itself.
            zhdrp.WirelessSetting = (WirelessSetting)(object)Document.GpsQuadatiaWireless.Clone();
            rp.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;
            if ((Document.Analyzer is ProtocolNovatel))
            {
                rp.RefType_Out = ((NovAtelData)(object)Document.GpsMsg).OemInfo.Data.InType;
            }
        }

        private bool GetCurrentControlData()
        {
            // Only child controls that implement IGetViewData are asked to give up their data, and
            // the first one that fails stops the loop with false.
            foreach (Control subctl in base.Controls)
            {
                IGetViewData ctl = subctl as IGetViewData;
                if ((ctl != null) && !ctl.GetViewData())
                {
                    return false;
                }
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlSetRoverWizard));
            this.panelControl = new PanelEx(this.components);
            this.buttonDifference = new ImageButton();
            this.buttonDataLink = new ImageButton();
            this.panelControl.SuspendLayout();
            base.SuspendLayout();
            this.panelControl.BoardColor = Color.Black;
            this.panelControl.BoardLine = true;
            this.panelControl.Controls.Add(this.buttonDifference);
            this.panelControl.Controls.Add(this.buttonDataLink);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            this.buttonDifference.BorderColor = Color.Black;
            this.buttonDifference.BorderStyle = ImageButton.BorderStyleType.Single;
            this.buttonDifference.ButtonStyle = ImageButton.ButtonStyleType.Rectangle;
            this.buttonDifference.ChangeCheckWhenClick = false;
            this.buttonDifference.Checked = false;
            this.buttonDifference.DrawFocusLine = false;
            resources.ApplyResources(this.buttonDifference, "buttonDifference");
            this.buttonDifference.ImageAlign = ImageButton.Align.Left;
            this.buttonDifference.ImageDisabled = null;
            this.buttonDifference.ImageEnabled = null;
            this.buttonDifference.ImageSize = new Size(0, 0);
            this.buttonDifference.IsCheckButton = true;
            this.buttonDifference.MoveText = true;
            this.buttonDifference.Name = "buttonDifference";
            this.buttonDifference.PressedColorForSingleBorder = Color.LightCyan;
            this.buttonDifference.Space = 2;
            this.buttonDifference.TransparenceImage = false;
            this.buttonDifference.Click += new EventHandler(this.buttonDifference_Click);
            this.buttonDataLink.BorderColor = Color.Black;
            this.buttonDataLink.BorderStyle = ImageButton.BorderStyleType.Single;
            this.buttonDataLink.ButtonStyle = ImageButton.ButtonStyleType.Rectangle;
            this.buttonDataLink.ChangeCheckWhenClick = false;
            this.buttonDataLink.Checked = false;
            this.buttonDataLink.DrawFocusLine = false;
            resources.ApplyResources(this.buttonDataLink, "buttonDataLink");
            this.buttonDataLink.ImageAlign = ImageButton.Align.Left;
            this.buttonDataLink.ImageDisabled = null;
            this.buttonDataLink.ImageEnabled = null;
            this.buttonDataLink.ImageSize = new Size(0, 0);
            this.buttonDataLink.IsCheckButton = true;
            this.buttonDataLink.MoveText = true;
            this.buttonDataLink.Name = "buttonDataLink";
            this.buttonDataLink.PressedColorForSingleBorder = Color.LightCyan;
            this.buttonDataLink.Space = 2;
            this.buttonDataLink.TransparenceImage = false;
            this.buttonDataLink.Click += new EventHandler(this.buttonDataLink_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl);
            base.Name = "ctlSetRoverWizard";
            resources.ApplyResources(this, "$this");
            this.ParentChanged += new EventHandler(this.ctlSetRoverWizard_ParentChanged);
            this.panelControl.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public bool SaveData(ref object ob)
        {
            // Nothing is sent while disconnected. Only invalid input shows a message; the other
            // failures return false silently.
            if (!Document.Gps.IsConnected)
            {
                return false;
            }
            if (!this.GetCurrentControlData())
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
                return false;
            }
            if (!Document.Gps.SetRover(Document.EnvironmentSet.OemRoverSet, Document.EnvironmentSet.QuadatiaRoverSet))
            {
                return false;
            }
            // The connection is checked again because SetRover talks to the receiver first. Log
            // requests are sent only if the link is still up.
            if (Document.Gps.IsConnected)
            {
                // Battery, memory, status and backup-station logs are requested once, while the
                // parameters log uses the TransAndReceiver log type.
                RequestLog[] requests = new RequestLog[] { new RequestLog(LogData.Battery, LogType.OneTime, 1, false), new RequestLog(LogData.MemorySpace, LogType.OneTime, 1, false), new RequestLog(LogData.Status, LogType.OneTime, 1, false), new RequestLog(LogData.Parameters, LogType.TransAndReceiver, 1, false), new RequestLog(LogData.BackupStation, LogType.OneTime, 5, false) };
                Document.Analyzer.MixLog(requests);
            }
            Document.EnvironmentSet.isSetBase = true;
            return true;
        }

        /// <summary>
        /// The page is created on first use and then reused, so values entered on it survive
        /// switching to the other page and back.
        /// </summary>
        private RoverDataLinkWizard ctlDataLink
        {
            get
            {
                if (this._ctlDatalink == null)
                {
                    this._ctlDatalink = new RoverDataLinkWizard();
                }
                return this._ctlDatalink;
            }
        }

        private RoverDifferenceWizard ctlDifference
        {
            get
            {
                if (this._ctlDifference == null)
                {
                    this._ctlDifference = new RoverDifferenceWizard();
                }
                return this._ctlDifference;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void RegistAccelerator()
        {
            // Registers the D and E keys as shortcuts that run the same click handlers as the
            // buttons.
            base.AddKey(this.buttonDataLink, Keys.D, new EventHandler(this.buttonDataLink_Click));
            base.AddKey(this.buttonDifference, Keys.E, new EventHandler(this.buttonDifference_Click));
        }

        private void SwitchControl(Control currentControl)
        {
            // Switching to the page already shown does nothing. Otherwise the first IGetViewData
            // child, the page currently shown, is removed before the new one is added.
            if (!base.Controls.Contains(currentControl))
            {
                foreach (Control ctl in base.Controls)
                {
                    if (ctl is IGetViewData)
                    {
                        base.Controls.Remove(ctl);
                        break;
                    }
                }
                ColorSchemes.CurrentScheme.ApplyToControl(currentControl);
                currentControl.Visible = true;
                // The page is placed 32 units down, scaled by Program.scale; for example, a scale
                // of 1.5 gives y = 48.
                currentControl.Location = new Point(0, (int)(32.0 * Program.scale));
                base.Controls.Add(currentControl);
            }
        }
    }
}
