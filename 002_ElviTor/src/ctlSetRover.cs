/*
 * A user control that shows either a rover difference panel or a rover data link panel in one
 * shared area, and sends the rover settings to the connected receiver. Each panel is created on
 * first use and kept, and SwitchControl swaps it in by removing the first child that implements
 * IGetViewData before adding the new one. The two check buttons are set to match whichever panel
 * is shown. On set, GetCurrentControlData asks the shown panel to commit its input, then
 * Document.Gps.SetRover is called and the same log requests are sent again whether or not it
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public partial class ctlSetRover : UserControlEx
    {
        #region Variables

        /// <summary>
        /// Created on first access through ctlDifference and reused afterwards, so a removed panel
        /// keeps its state and comes back as it was left.
        /// </summary>
        private RoverDifference _ctlDifference;

        private RoverDifference ctlDifference
        {
            get
            {
                if (_ctlDifference == null)
                {
                    _ctlDifference = new RoverDifference();
                }
                return _ctlDifference;
            }
        }
        /// <summary>
        /// Backing field for ctlDataLink, created lazily in the same way as _ctlDifference.
        /// </summary>
        private RoverDataLink _ctlDatalink;

        private RoverDataLink ctlDataLink
        {
            get
            {
                if (_ctlDatalink == null)
                {
                    _ctlDatalink = new RoverDataLink();
                }
                return _ctlDatalink;
            }
        }
        #endregion

        #region Constructions

        public ctlSetRover()
        {
            InitializeComponent();

            // Runs the data link handler at start so that panel is shown first, matching
            // buttonDataLink's designer Checked state of true.
            buttonDataLink_Click(buttonDataLink, new EventArgs());

        }
        #endregion

        #region Methods
        /// <summary>
        /// 设置
        /// </summary>
        public void buttonSetRover_Click(object sender, EventArgs e)
        {
            // With no receiver connected the call returns without any message.
            if (!Document.Gps.IsConnected)
            {
                return;
            }
            // A false result means the shown panel rejected its input, and nothing is sent to the
            // receiver.
            if (!GetCurrentControlData())
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                return;
            }
            // Marks the receiver as rover rather than base before the settings go out.
            Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsBase = false;
            // In OEM or ZUPT data link mode, GGA output is switched on with an interval of 5 if it
            // was off; if it is already on, its interval is left unchanged.
            if (Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode == QUADATIA.CommunicationLibrary.DataLinKMode.OEM || Document.EnvironmentSet.QuadatiaRoverSet.DataLinkMode == QUADATIA.CommunicationLibrary.DataLinKMode.ZUPT)
            {
                if (!Document.EnvironmentSet.OemRoverSet.GgaNeed)
                {
                    Document.EnvironmentSet.OemRoverSet.GgaNeed = true;
                    Document.EnvironmentSet.OemRoverSet.GgaInterval = 5;     
                }
            }
            // The bool result chooses between the success and failure branches below.
            if (Document.Gps.SetRover(Document.EnvironmentSet.OemRoverSet, Document.EnvironmentSet.QuadatiaRoverSet ))
            {
                // Connection is checked again after SetRover before the log requests are re-sent.
                if (Document.Gps.IsConnected)
                {
                    // Status, Setting, Navi and Satellite are requested as Auto and
                    // HighPrecisePosition as OnChanged; Satellite uses 5 where the others use 1.
                    QUADATIA.CommunicationLibrary.RequestLog[] logs = new QUADATIA.CommunicationLibrary.RequestLog[]{
                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Status,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                            new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Setting,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                                new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Navi,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                                    new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.HighPrecisePosition,QUADATIA.CommunicationLibrary.LogType.OnChanged,1,false),
                                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Satellite,QUADATIA.CommunicationLibrary.LogType.Auto,5,false)                      
                    };
                    Document.Analyzer.MixLog(logs);
                }
                // A null sender, from a call in code rather than a click, suppresses the message
                // box.
                if (sender != null)
                {
                    MessageBox.Show(ElviTor.Properties.Resources.Msg_SetSucceed);
                }
            }
            else
            {
                if (Document.Gps.IsConnected)
                {
                    // Same five requests as on the success branch.
                    QUADATIA.CommunicationLibrary.RequestLog[] logs = new QUADATIA.CommunicationLibrary.RequestLog[]{
                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Status,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                            new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Setting,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                                new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Navi,QUADATIA.CommunicationLibrary.LogType.Auto,1,false),
                                    new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.HighPrecisePosition,QUADATIA.CommunicationLibrary.LogType.OnChanged,1,false),
                                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.Satellite,QUADATIA.CommunicationLibrary.LogType.Auto,5,false)                      
                    };
                    Document.Analyzer.MixLog(logs);
                }
                if (sender != null)
                {
                    // Failure is reported as a warning with an OK button only.
                    MessageBox.Show(ElviTor.Properties.Resources.Msg_SetFailed, ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK,
           MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void buttonDifference_Click(object sender, EventArgs e)
        {
            // SwitchControl returns early if this panel is already shown, but the check states
            // below are still set.
            SwitchControl(ctlDifference);
            buttonDataLink.Checked = false;
            buttonDifference.Checked = true;
        }
        private void buttonDataLink_Click(object sender, EventArgs e)
        {
            SwitchControl(ctlDataLink);
            buttonDataLink.Checked = true;
            buttonDifference.Checked = false;
        }
        private void SwitchControl(Control currentControl)
        {
            // Reselecting the panel already shown leaves the controls unchanged.
            if (this.Controls.Contains(currentControl))
            {
                return;
            }
            // Only the first IGetViewData child is removed, and the break stops the enumeration
            // right after Controls is modified.
            foreach (Control ctl in this.Controls)
            {
                if (ctl is IGetViewData)
                {
                    this.Controls.Remove(ctl);
                    break;
                }
            }
            // The current color scheme is applied each time a panel is added, including a cached
            // panel being re-added.
            ColorSchemes.CurrentScheme.ApplyToControl(currentControl);
            currentControl.Visible = true;
            currentControl.Location = new Point(0, 0);
            currentControl.Dock = DockStyle.Fill;
            this.Controls.Add(currentControl);
        }

        private bool GetCurrentControlData()
        {
            // Every IGetViewData child is asked in order, and the first false result ends the
            // check.
            foreach (Control ctl in this.Controls)
            {
                IGetViewData getViewData = ctl as IGetViewData;
                if (getViewData != null)
                {
                    if (!getViewData.GetViewData())
                    {
                        return false;
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// D, E and Enter run the same handlers as clicking the data link, difference and set
        /// buttons.
        /// </summary>
        protected override  void RegistAccelerator()
        {
            base.AddKey(buttonDataLink, Keys.D, new EventHandler(buttonDataLink_Click));
            base.AddKey(buttonDifference, Keys.E, new EventHandler(buttonDifference_Click));
            base.AddKey(buttonSetRover, Keys.Enter, new EventHandler(buttonSetRover_Click));
        }
        #endregion

    }
}
