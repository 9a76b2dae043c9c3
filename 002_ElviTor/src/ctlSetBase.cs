/*
 * A user control that configures a GPS receiver as a base station and records the base point in
 * the current project. Three check buttons swap one of three lazily created setting views
 * (location, differential, data link) into the control through SwitchControl. Initialize
 * subscribes to live position messages, whose handler stores the geoid undulation and marks it
 * valid. The set-base button then goes through calibration, antenna, undulation and view-input
 * checks, sends the base settings to the receiver, and adds or updates a control point under the
 * project's base name. Release unsubscribes and clears the antenna confirmation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElviTor
{
    public partial class ctlSetBase : QUADATIA.UI.Controls.UserControlEx
    {
        /// <summary>
        /// Backing field for the location view; it stays null until the property below first needs
        /// it.
        /// </summary>
        private ctlBaseLocation _ctlLocation;
        /// <summary>
        /// Creates the view on first use and then returns that same instance on every later switch,
        /// so the view object is kept between switches.
        /// </summary>
        private ctlBaseLocation ctlLocation
        {
            get
            {
                if (_ctlLocation == null)
                {
                    _ctlLocation = new ctlBaseLocation();
                }
                return _ctlLocation;
            }
        }

        private ctlBaseDifference _ctlDifference;
        private ctlBaseDifference ctlDifference
        {
            get
            {
                if (_ctlDifference == null)
                {
                    _ctlDifference = new ctlBaseDifference();
                }
                return _ctlDifference;
            }
        }

        private ctlBaseDataLink _ctlDatalink;
        private ctlBaseDataLink ctlDatalink
        {
            get
            {
                if (_ctlDatalink == null)
                {
                    _ctlDatalink = new ctlBaseDataLink();
                }
                return _ctlDatalink;
            }
        }

        /// <summary>
        /// Only builds the designer layout; receiver requests and event wiring are done later, in
        /// Initialize.
        /// </summary>
        public ctlSetBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after construction and pairs with Release, which removes the position handler added
        /// here.
        /// </summary>
        protected override void Initialize()
        {
            //请求返回基准站设置参数
            if (Document.Gps.IsConnected)
            {
                // Asks the receiver for GPGSV and NAVSAT logs, and only while it is connected.
                QUADATIA.CommunicationLibrary.RequestLog[] requests = new QUADATIA.CommunicationLibrary.RequestLog[] { 
                    new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.GPGSV, 
                        QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                    ,new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.NAVSAT, 
                        QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false) };
                Document.Analyzer.MixLog(requests);
            }

            //注册事件
            Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Position_GetNewData);

            // Opens on the location view and marks its button checked; the handler never reads the
            // sender argument.
            buttonPosition_Click(buttonDataLink, new EventArgs());

            // Stays false until at least one position message with a usable solution arrives after
            // subscribing, and the set-base step refuses to run until then.
            IsUndulationValid = false;
        }

        /// <summary>
        /// The handler removal works with a fresh delegate because C# matches delegates by target
        /// and method.
        /// </summary>
        protected override void Release()
        {
            Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Position_GetNewData);
            IsConfimedAnt = false;
        }

        /// <summary>
        /// Static, so one confirmation is shared by every instance of this control until Release
        /// sets it back to false.
        /// </summary>
        public static bool IsConfimedAnt = false;
        /// <summary>
        /// Set true by Position_GetNewData and checked by the set-base step before any data is read
        /// or sent.
        /// </summary>
        private bool IsUndulationValid = false;

        #region 设置基准站
        /// <summary>
        /// The checks run in a fixed order, and each one that fails ends the step before the
        /// receiver is contacted: calibration prompt, antenna confirmation, undulation, view input,
        /// duplicate base name.
        /// </summary>
        private void buttonSetBase_Click(object sender, EventArgs e)
        {
            if (Document.ProjectData.Regulate.IsUsing)
            {
                // If the user answers No, calibration use is switched off and saved to the
                // project; Yes keeps it on and the step goes on either way.
                if (MessageBox.Show(Properties.Resources.Msg_SetBase_CheckPara, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    Document.ProjectData.Regulate.IsUsing = false;
                    Document.ProjectData.SaveProject();
                }
            }

            if (!IsConfimedAnt)
            {
                MessageBox.Show(Properties.Resources.MSG_SETBASE_NOANTVALUE);

                // The wait cursor covers only the building of the antenna dialog and is restored
                // before it is shown.
                Cursor.Current=Cursors.WaitCursor;
                ctlAntennaManager orbaseStation = new ctlAntennaManager();

                // The dialog edits the environment's base antenna settings, which are later used
                // to reduce the base height.
                orbaseStation.Ant = Document.EnvironmentSet.AntBase;//绑定值

                frmFrame frmBaseStation = new frmFrame(orbaseStation);
                //事件关联
                frmBaseStation.btOK.Click += new EventHandler(btOK_Click);
                Cursor.Current=Cursors.Default;

                frmBaseStation.Boss = this;
                frmBaseStation.ShowDialog();
            }
            // Set true whatever happened in the dialog, so the antenna prompt is not shown again
            // until Release.
            IsConfimedAnt = true;

            if (!IsUndulationValid)
            {
                MessageBox.Show(Properties.Resources.MSG_SetBase_NoUndulation);
                return;
            }
            // Reads the entries from whichever setting view is hosted now; a false result stops
            // the step before anything is sent.
            if (!GetCurrentControlData())
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }

            #region
            bool isExist = false;
            foreach (QUADATIA.Data.ControlPoint point in Document.ProjectData.ListControl)
            {
                if (point.PointName.Equals(Document.ProjectData.baseName))
                {
                    isExist = true;
                    break;
                }
            }
            // A Yes answer aborts; No goes on and sets the base under the existing name.
            if (isExist && MessageBox.Show(Properties.Resources.Msg_BaseReName, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                return;
            }

            #endregion
            if (Document.Gps.IsConnected)
            {
                string msg = string.Empty;
                // SetBase gets both the base settings and the receiver command settings; msg is
                // passed by reference but is not read here.
                if (Document.Gps.SetBase(Document.EnvironmentSet.OemBaseSet, Document.EnvironmentSet.QuadatiaBaseSet, ref msg))
                {
                    #region 添加数据到当前工程中

                    QUADATIA.Data.ControlPoint point84bleng = null;

                    foreach (QUADATIA.Data.ControlPoint point in Document.ProjectData.ListControl)
                    {
                        // A point matches when B and L are equal and its stored height is the
                        // antenna height minus the antenna value; for example a BLH84.H of 52.300
                        // with AntH 1.800 matches a point whose H is 50.500. The comparisons use
                        // exact equality.
                        if (
                            point.Blh.B == Document.EnvironmentSet.OemBaseSet.BLH84.B &&
                             point.Blh.L == Document.EnvironmentSet.OemBaseSet.BLH84.L &&
                             point.Blh.H == Document.EnvironmentSet.OemBaseSet.BLH84.H - Document.EnvironmentSet.AntBase.AntH)
                        {
                            point84bleng = point;
                            break;
                        }
                    }
                    // With no match, a new point is both added to the list and appended to its
                    // file; a match is only changed in memory and reaches storage through
                    // SaveProject below.
                    if (point84bleng == null)
                    {
                        QUADATIA.Data.ControlPoint point84 = new QUADATIA.Data.ControlPoint();
                        point84.Blh = Document.EnvironmentSet.OemBaseSet.BLH84;

                        point84.Blh.H -= Document.EnvironmentSet.AntBase.AntH;
                        // Plane coordinates are derived from the reduced ground height, not from
                        // the antenna height.
                        Document.BLH2XYh(point84.Blh, ref point84.Xyh);
                        point84.PointName = Document.ProjectData.baseName;
                        point84.TrueType = 0;

                        Document.ProjectData.ListControl.Add(point84);
                        Document.ProjectData.ListControl.AppendFile(point84);
                    }
                    else
                    {
                        point84bleng.Blh = Document.EnvironmentSet.OemBaseSet.BLH84;

                        point84bleng.Blh.H -= Document.EnvironmentSet.AntBase.AntH;
                        Document.BLH2XYh(point84bleng.Blh, ref point84bleng.Xyh);
                        point84bleng.PointName = Document.ProjectData.baseName;
                        point84bleng.TrueType = 0;
                    }
                    Document.ProjectData.SaveProject();
                    #endregion

                    // After a successful set, RTKSTATUS, GPGSV, NAVSAT and GPGGA logs are
                    // requested again before the success message.
                    QUADATIA.CommunicationLibrary.RequestLog[] requests = new QUADATIA.CommunicationLibrary.RequestLog[] { 
                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.RTKSTATUS, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,   new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.GPGSV, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,    new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.NAVSAT, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,     new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.GPGGA, 
                            QUADATIA.CommunicationLibrary.LogType.ASYNC_TIME, 1, false)
                    };
                    Document.Analyzer.MixLog(requests);


                    MessageBox.Show(Properties.Resources.Msg_SetSucceed);

                }
                else
                {
                    // The same four logs are requested when SetBase fails, then a warning is
                    // shown.
                    QUADATIA.CommunicationLibrary.RequestLog[] requests = new QUADATIA.CommunicationLibrary.RequestLog[] { 
                        new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.RTKSTATUS, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,   new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.GPGSV, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,    new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.NAVSAT, 
                            QUADATIA.CommunicationLibrary.LogType.RELATIVE_TIME, 1, false)
                        ,     new QUADATIA.CommunicationLibrary.RequestLog(QUADATIA.CommunicationLibrary.LogData.GPGGA, 
                            QUADATIA.CommunicationLibrary.LogType.ASYNC_TIME, 1, false)
                    };
                    Document.Analyzer.MixLog(requests);

                    MessageBox.Show(Properties.Resources.Msg_SetFailed, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion

        #region 切换界面
        //switch to base reference position 
        private void buttonPosition_Click(object sender, EventArgs e)
        {
            // The location view is reloaded from the project's base position and converted to
            // plane coordinates on each click, even when SwitchControl then finds the view already
            // shown.
            ctlLocation.blh84 = Document.ProjectData.basePosition;
            Document.BLH2XYh(ctlLocation.blh84, ref ctlLocation.xyh);

            SwitchControl(ctlLocation);

            buttonPosition.Checked = true;
            buttonDifference.Checked = false;
            buttonDataLink.Checked = false;
        }

        //switch to base differential settings 
        private void buttonDifference_Click(object sender, EventArgs e)
        {
            SwitchControl(ctlDifference);

            buttonDifference.Checked = true;
            buttonDataLink.Checked = false;
            buttonPosition.Checked = false;
        }

        //switch to base data link 
        private void buttonDataLink_Click(object sender, EventArgs e)
        {
            SwitchControl(ctlDatalink);

            buttonDataLink.Checked = true;
            buttonDifference.Checked = false;
            buttonPosition.Checked = false;
        }

        /// <summary>
        /// Keeps at most one setting view docked in the control at a time, with the button panel as
        /// a sibling.
        /// </summary>
        private void SwitchControl(Control currentControl)
        {
            if (this.Controls.Contains(currentControl))
            {
                //Current control was contain, no need remove and add this control.
                return;
            }
            // Only the first child that implements IGetViewData is removed; the break ends the
            // loop right after the collection changes.
            foreach (Control tempControl in this.Controls)
            {
                if (tempControl as IGetViewData != null)
                {
                    this.Controls.Remove(tempControl);
                    break;
                }
            }

            // The current color scheme is applied each time a view is added, so reused views
            // follow scheme changes.
            QUADATIA.UI.Controls.ColorSchemes.CurrentScheme.ApplyToControl(currentControl);

            currentControl.Visible = true;
            currentControl.Location = new Point(0, 0);
            currentControl.Dock = DockStyle.Fill;
            this.Controls.Add(currentControl);
        }

        /// <summary>
        /// Returns false as soon as any hosted view rejects its input and true when none does,
        /// including when no view is hosted.
        /// </summary>
        private bool GetCurrentControlData()
        {
            foreach (Control tempControl in this.Controls)
            {
                IGetViewData temp = tempControl as IGetViewData;

                if (temp != null)
                {
                    if (!temp.GetViewData())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Handles every position message from the receiver; messages with other solution types
        /// leave the flag and stored undulation unchanged.
        /// </summary>
        private void Position_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint m)
        {

            // Only these solution types, or the fixed position of a receiver already working as a
            // base, copy the undulation into both the base setting and the receiver command setting.
            if (m.PositionType == QUADATIA.GpsPositionType.Fixed ||
                    m.PositionType == QUADATIA.GpsPositionType.RTKFix ||
                    m.PositionType == QUADATIA.GpsPositionType.RTKFloat ||
                    m.PositionType == QUADATIA.GpsPositionType.PSRDIFF ||
                    m.PositionType == QUADATIA.GpsPositionType.SINGLE ||
                    m.PositionType == QUADATIA.GpsPositionType.NARROW_INT ||
                    m.PositionType == QUADATIA.GpsPositionType.WAAS ||
                    m.PositionType == QUADATIA.GpsPositionType.RTKFloat)
            {
                Document.EnvironmentSet.OemBaseSet.UndulationHeight = m.undulation;

                Document.Gps.QuadatiaCmd.Setting.GpsProperty.UndulationHeight = m.undulation;

                // Once true, the flag stays true until Initialize runs again.
                IsUndulationValid = true;
            }
        }
        //确认天线配置信息
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {


                // Walks up two Parent levels from the clicked button to reach the hosting frame.
                frmFrame frm = ((sender as Control).Parent).Parent as frmFrame;
                if (frm == null)
                {
                    return;
                }

                ctlAntennaManager orbaseStation = frm.InnerControl as ctlAntennaManager;
                if (orbaseStation == null)
                {
                    return;
                }

                // Reuses the antenna manager's save handler so saving works the same as pressing
                // its own save button; any exception thrown here is caught and ignored.
                orbaseStation.btSave_Click(orbaseStation.btSave, e);

            }
            catch
            { }
        }

        /// <summary>
        /// Maps P, D and E to the three view buttons and Return to the set-base button, each with
        /// its click handler.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(buttonPosition, Keys.P, new EventHandler(buttonPosition_Click));
            AddKey(buttonDataLink, Keys.D, new EventHandler(buttonDataLink_Click));
            AddKey(buttonDifference, Keys.E, new EventHandler(buttonDifference_Click));
            AddKey(buttonSetBase, Keys.Return, new EventHandler(buttonSetBase_Click));
        }

    }
}
