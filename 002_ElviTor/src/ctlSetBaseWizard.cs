/*
 * Base-station setup wizard that swaps three lazily created pages (position, differential, data
 * link) under a row of check buttons. When the control gets a parent, it copies the current
 * receiver and project settings into the environment's two base property objects, which the pages
 * then edit. Initialize asks the receiver for RTCM logs, subscribes to position updates to capture
 * the geoid undulation, and opens the position page. SaveData checks the antenna, the undulation
 * and the page input, then sends the base settings to the receiver. On success it records the base
 * as a control point, saves the project and requests the running logs. Release unsubscribes from
 * position updates and resets the antenna flag.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.CommunicationLibrary;
    using QUADATIA.Data;
    using QUADATIA.UI.Controls;

    public class ctlSetBaseWizard : UserControlEx, SaveData
    {
        /// <summary>
        /// These fields are filled on first use by the private properties at the end of the class.
        /// The same instance is then reused, so values entered on a page are kept when switching
        /// away and back.
        /// </summary>
        private ctlBaseLocationWizard _ctlLocation;
        private ctlBaseDifferenceWizard _ctlDifference;
        private ctlBaseDataLinkWizard _ctlDatalink;
        private IContainer components;
        private PanelEx panelControl;
        private ImageButton buttonDataLink;
        private ImageButton buttonDifference;
        private ImageButton buttonPosition;
        /// <summary>
        /// Cleared in Initialize and set by the first position update; SaveData refuses to proceed
        /// until it is true.
        /// </summary>
        private bool IsUndulationValid;
        /// <summary>
        /// Static, so it is shared by every instance. SaveData sets it after its antenna prompt,
        /// and Release clears it so the next wizard asks again.
        /// </summary>
        public static bool IsConfimedAnt = false;

        public ctlSetBaseWizard()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The buttons have ChangeCheckWhenClick off, so each handler sets all three Checked states
        /// itself to keep exactly one lit.
        /// </summary>
        private void buttonDataLink_Click(object sender, EventArgs e)
        {
            this.SwitchControl(this.ctlDatalink);
            this.buttonDataLink.Checked = true;
            this.buttonDifference.Checked = false;
            this.buttonPosition.Checked = false;
        }

        private void buttonDifference_Click(object sender, EventArgs e)
        {
            this.SwitchControl(this.ctlDifference);
            this.buttonDifference.Checked = true;
            this.buttonDataLink.Checked = false;
            this.buttonPosition.Checked = false;
        }

        private void buttonPosition_Click(object sender, EventArgs e)
        {
            // Before the position page is shown, it is reloaded from the project's base position,
            // together with grid coordinates derived from it.
            this.ctlLocation.blh84 = Document.ProjectData.basePosition;
            Document.BLH2XYh(this.ctlLocation.blh84, ref this.ctlLocation.xyh);
            this.SwitchControl(this.ctlLocation);
            this.buttonPosition.Checked = true;
            this.buttonDifference.Checked = false;
            this.buttonDataLink.Checked = false;
        }

        /// <summary>
        /// Seeds the base settings from the latest receiver messages and project data.
        /// UndulationHeight is reset to 0 here, and only a qualifying position update replaces it.
        /// </summary>
        private void ctlSetBaseWizard_ParentChanged(object sender, EventArgs e)
        {
            GpsInformation board = new GpsInformation();
            if (Document.Gps.IsConnected)
            {
                Document.Analyzer.GetBoardInformation(ref board);
            }
            QuadatiaBaseProperty quadatiaBaseSet = Document.EnvironmentSet.QuadatiaBaseSet;
            BaseProperty oemBaseSet = Document.EnvironmentSet.OemBaseSet;
            quadatiaBaseSet.Channel = Document.GpsQuadatiaMsg.RadioChannel;
            quadatiaBaseSet.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
            quadatiaBaseSet.WirelessSetting = (WirelessSetting)Document.GpsQuadatiaWireless.Clone();
            oemBaseSet.BLH84 = Document.ProjectData.basePosition;
            oemBaseSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;
            oemBaseSet.RefCommBaudRate = (int)Document.GpsMsg.GpsInformation.Data.DiffBaudrate;
            oemBaseSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.OutType;
            oemBaseSet.UndulationHeight = 0.0;
            oemBaseSet.IsUsingGlonassRef = Document.GpsMsg.GpsInformation.Data.Glonass;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks each child that implements IGetViewData to commit its input, stopping at the first
        /// one that reports failure.
        /// </summary>
        private bool GetCurrentControlData()
        {
            foreach (Control control in base.Controls)
            {
                if (control is IGetViewData)
                {
                    IGetViewData data = control as IGetViewData;
                    if (!data.GetViewData())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlSetBaseWizard));
            this.panelControl = new PanelEx(this.components);
            this.buttonDifference = new ImageButton();
            this.buttonDataLink = new ImageButton();
            this.buttonPosition = new ImageButton();
            this.panelControl.SuspendLayout();
            base.SuspendLayout();
            this.panelControl.BoardColor = Color.Black;
            this.panelControl.BoardLine = true;
            this.panelControl.Controls.Add(this.buttonDifference);
            this.panelControl.Controls.Add(this.buttonDataLink);
            this.panelControl.Controls.Add(this.buttonPosition);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            this.buttonDifference.BorderColor = Color.Black;
            this.buttonDifference.BorderStyle = ImageButton.BorderStyleType.SingleFixed3D;
            this.buttonDifference.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.buttonDifference.ChangeCheckWhenClick = false;
            this.buttonDifference.Checked = false;
            this.buttonDifference.DrawFocusLine = false;
            resources.ApplyResources(this.buttonDifference, "buttonDifference");
            this.buttonDifference.ImageAlign = ImageButton.Align.BottomRight;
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
            this.buttonDataLink.BorderStyle = ImageButton.BorderStyleType.SingleFixed3D;
            this.buttonDataLink.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.buttonDataLink.ChangeCheckWhenClick = false;
            this.buttonDataLink.Checked = false;
            this.buttonDataLink.DrawFocusLine = false;
            resources.ApplyResources(this.buttonDataLink, "buttonDataLink");
            this.buttonDataLink.ImageAlign = ImageButton.Align.BottomRight;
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
            this.buttonPosition.BorderColor = Color.Black;
            this.buttonPosition.BorderStyle = ImageButton.BorderStyleType.SingleFixed3D;
            this.buttonPosition.ButtonStyle = ImageButton.ButtonStyleType.Normal;
            this.buttonPosition.ChangeCheckWhenClick = false;
            this.buttonPosition.Checked = false;
            this.buttonPosition.DrawFocusLine = false;
            resources.ApplyResources(this.buttonPosition, "buttonPosition");
            this.buttonPosition.ImageAlign = ImageButton.Align.BottomRight;
            this.buttonPosition.ImageDisabled = null;
            this.buttonPosition.ImageEnabled = null;
            this.buttonPosition.ImageSize = new Size(0, 0);
            this.buttonPosition.IsCheckButton = true;
            this.buttonPosition.MoveText = true;
            this.buttonPosition.Name = "buttonPosition";
            this.buttonPosition.PressedColorForSingleBorder = Color.LightCyan;
            this.buttonPosition.Space = 2;
            this.buttonPosition.TransparenceImage = false;
            this.buttonPosition.Click += new EventHandler(this.buttonPosition_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl);
            base.Name = "ctlSetBaseWizard";
            resources.ApplyResources(this, "$this");
            this.ParentChanged += new EventHandler(this.ctlSetBaseWizard_ParentChanged);
            this.panelControl.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override void Initialize()
        {
            if (Document.Gps.IsConnected)
            {
                Document.Analyzer.MixLog(new RequestLog(LogData.RTCM32, LogType.eOntime, 1, false), new RequestLog(LogData.RTCM1033, LogType.eOntime, 1, false));
            }
            Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            // The handler ignores its sender, so passing the data-link button only opens the
            // position page.
            this.buttonPosition_Click(this.buttonDataLink, new EventArgs());
            this.IsUndulationValid = false;
        }

        private void Position_GetNewData(GpsPoint m)
        {
            // Only position types up to 6 update the stored undulation. Any update still sets the
            // flag, so the check in SaveData can pass with the height still at 0.
            if ((int)m.PositionType <= 6)
            {
                Document.EnvironmentSet.OemBaseSet.UndulationHeight = m.undulation;
            }
            this.IsUndulationValid = true;
        }

        protected override void Release()
        {
            // Removal works with a new delegate instance because delegates compare equal by target
            // and method.
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            IsConfimedAnt = false;
        }

        protected override void RegistAccelerator()
        {
            base.AddKey(this.buttonPosition, Keys.P, new EventHandler(this.buttonPosition_Click));
            base.AddKey(this.buttonDataLink, Keys.D, new EventHandler(this.buttonDataLink_Click));
            base.AddKey(this.buttonDifference, Keys.E, new EventHandler(this.buttonDifference_Click));
        }

        /// <summary>
        /// The steps run in a fixed order: antenna confirmation, undulation, page input,
        /// connection, then sending to the receiver. Any failure returns false without saving the
        /// project.
        /// </summary>
        public bool SaveData(ref object ob)
        {
            if (!IsConfimedAnt)
            {
                MessageBox.Show(Properties.Resources.MSG_SETBASE_NOANTVALUE);
                // The wait cursor only covers building the antenna manager page; it is restored
                // before the dialog is shown.
                Cursor.Current = Cursors.WaitCursor;
                ctlAntennaManager manager = new ctlAntennaManager {
                    Ant = Document.EnvironmentSet.AntBase
                };
                frmFrame frame = new frmFrame(manager);
                Cursor.Current = Cursors.Default;
                frame.Boss = this;
                frame.ShowDialog();
            }
            // The flag is set whatever the dialog outcome, so the prompt appears once per wizard
            // session.
            IsConfimedAnt = true;
            if (!this.IsUndulationValid)
            {
                MessageBox.Show(Properties.Resources.MSG_SetBase_NoUndulation);
                return false;
            }
            if (!this.GetCurrentControlData())
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return false;
            }
            // A disconnected receiver returns false with no message.
            if (!Document.Gps.IsConnected)
            {
                return false;
            }
            string message = string.Empty;
            if (Document.Gps.SetBase(Document.EnvironmentSet.OemBaseSet, Document.EnvironmentSet.QuadatiaBaseSet, ref message))
            {
                ControlPoint point = null;
                // Searches for an existing control point at the base's ground position: B and L
                // equal, and H equal to the antenna height subtracted from the base height. With a
                // base H of 52.000 and an AntH of 2.000, the point with H 50.000 matches. The
                // comparison uses exact double equality.
                foreach (ControlPoint point2 in Document.ProjectData.ListControl)
                {
                    if ((point2.Blh.B == Document.EnvironmentSet.OemBaseSet.BLH84.B) && (point2.Blh.L == Document.EnvironmentSet.OemBaseSet.BLH84.L) && (point2.Blh.H == (Document.EnvironmentSet.OemBaseSet.BLH84.H - Document.EnvironmentSet.AntBase.AntH)))
                    {
                        point = point2;
                        break;
                    }
                }
                // A new point is added to the list and also appended to the file. A matched point
                // is updated in place and only persisted by SaveProject below.
                if (point == null)
                {
                    point = new ControlPoint();
                    point.Blh = Document.EnvironmentSet.OemBaseSet.BLH84;
                    point.Blh.H -= Document.EnvironmentSet.AntBase.AntH;
                    Document.BLH2XYh(point.Blh, ref point.Xyh);
                    point.PointName = Document.ProjectData.baseName;
                    point.TrueType = 0;
                    Document.ProjectData.ListControl.Add(point);
                    Document.ProjectData.ListControl.AppendFile(point);
                }
                else
                {
                    point.Blh = Document.EnvironmentSet.OemBaseSet.BLH84;
                    point.Blh.H -= Document.EnvironmentSet.AntBase.AntH;
                    Document.BLH2XYh(point.Blh, ref point.Xyh);
                    point.PointName = Document.ProjectData.baseName;
                    point.TrueType = 0;
                }
                Document.ProjectData.SaveProject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_SetFailed, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Once the base is set, the receiver is asked for navigation, RTCM and BestNav logs,
            // and the set-base state is cleared.
            Document.Analyzer.MixLog(new RequestLog(LogData.Navigation, LogType.eOntime, 1, false), new RequestLog(LogData.RTCM32, LogType.eOntime, 1, false), new RequestLog(LogData.RTCM1033, LogType.eOntime, 1, false), new RequestLog(LogData.BestNav, LogType.eOntimeAperiod, 1, false));
            Document.EnvironmentSet.isSetBase = false;
            return true;
        }

        private void SwitchControl(Control currentControl)
        {
            // Nothing is done if the page is already shown. Otherwise the first IGetViewData
            // child, the current page, is removed, so only one page is hosted at a time.
            if (!base.Controls.Contains(currentControl))
            {
                foreach (Control control in base.Controls)
                {
                    if (control is IGetViewData)
                    {
                        base.Controls.Remove(control);
                        break;
                    }
                }
                ColorSchemes.CurrentScheme.ApplyToControl(currentControl);
                currentControl.Visible = true;
                // The page sits just below the button panel: 32 pixels scaled, so a scale of 1.5
                // gives y = 48.
                currentControl.Location = new Point(0, (int)(32.0 * Program.scale));
                base.Controls.Add(currentControl);
            }
        }

        private ctlBaseLocationWizard ctlLocation
        {
            get
            {
                if (this._ctlLocation == null)
                {
                    this._ctlLocation = new ctlBaseLocationWizard();
                }
                return this._ctlLocation;
            }
        }

        private ctlBaseDifferenceWizard ctlDifference
        {
            get
            {
                if (this._ctlDifference == null)
                {
                    this._ctlDifference = new ctlBaseDifferenceWizard();
                }
                return this._ctlDifference;
            }
        }

        private ctlBaseDataLinkWizard ctlDatalink
        {
            get
            {
                if (this._ctlDatalink == null)
                {
                    this._ctlDatalink = new ctlBaseDataLinkWizard();
                }
                return this._ctlDatalink;
            }
        }
    }
}
