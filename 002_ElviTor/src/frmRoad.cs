/*
 * Hosts a road stake-out screen as one shared modal form. The body swaps between five editing and
 * staking panels, the title bar shows receiver and handheld status, and the user can connect or
 * disconnect the GPS receiver. MyShowDialog creates the form on first use and shows that same
 * object on later calls. Initialize subscribes to position and power events, draws the indicators
 * once and opens the staking panel; Release removes those handlers and detaches the hosted panel.
 * ConnectGPS removes the position and time handlers before replacing the receiver and adds them
 * back afterward, so none is attached twice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ElviTor.Properties;
using UI = QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 放样主界面
    /// 在该界面中，不要开启其它线程来访问接收机。
    /// </summary>
    public class frmRoad : UI.FormEx
    {
        /// <summary>
        /// Created by MyShowDialog on its first call and reused by every later call, so fields
        /// below keep their values between showings.
        /// </summary>
        private static frmRoad s_instance;
        /// <summary>
        /// Each panel is created the first time its menu item is chosen and then kept, so switching
        /// back shows the same object rather than a fresh one.
        /// </summary>
        private ctlCenterLine _ctlCenterLine;
        private ctlProfile _ctlProfile;
        private ctlTransect _ctlTransect;
        private ctlStakeRoad _ctlStakeRoad;
        private ctlCrossSection _ctlCrossSection;

        private System.ComponentModel.IContainer components = null;
        private ContextMenu contextMenu1;
        private MenuItem menuItemAlignmentEditor;
        private MenuItem menuItemProfileEditor;
        private MenuItem menuItemTemplateEditor;
        private MenuItem menuItemRoadStake;
        private MenuItem menuItemCrossSection;
        private UI.PanelEx Title;
        private UI.ctlSatInViewIndicator ctlSatInViewIndicator1;
        public UI.ctlSolutionTypeIndicator ctlSolutionTypeIndicator1;
        private UI.ctlPPCBatteryStatusIndicator ctlPPCBatteryStatusIndicator1;
        private UI.ctlReceiverBatteryStatusIndicator ctlReceiverBatteryStatusIndicator1;
        private UI.QUADATIAButton buttonClose;
        private UI.QUADATIAButton buttonMenu;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem mnOpenControlPointsLib;
        private MenuItem mnOpenStakePointsLib;
        private MenuItem menuItemOpenStorePointsLib;
        private MenuItem menuItem11;
        private MenuItem mnGPS;
        private MenuItem menuItemOpenCrossSectionPointLib;

        public frmRoad()
        {
            InitializeComponent();
            this.KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            // Each handler added here has a matching removal in Release. The two lists must stay
            // in step, because adding a delegate again without removing it makes it run twice per
            // event.
            base.Initialize();
            Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Program.Position_GetNewData);
            Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(UpdateCurrentStatus);
            MainForm.PowerStatusUpdated += UpdatePowerStatus;

            bool connected = Document.Gps.IsConnected;

            // The argument is ignored by the handler, so null is enough to draw the indicators
            // from the current Document data before any position event arrives.
            UpdateCurrentStatus(null);

            // Calling the click handler directly makes the staking panel the first one shown and
            // sets the menu button caption to match it.
            menuItemRoadStake_Click(menuItemRoadStake, new EventArgs());
        }
        protected override void Release()
        {
            Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Program.Position_GetNewData);
            Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(UpdateCurrentStatus);
            MainForm.PowerStatusUpdated -= UpdatePowerStatus;
            UI.UserControlEx ctl;
            // Only the first UserControlEx child is removed before the loop stops; the panel
            // objects stay in their fields for the next showing.
            foreach (Control control in this.Controls)
            {
                ctl = control as UI.UserControlEx;
                if (ctl != null)
                {
                    this.Controls.Remove(ctl);
                    break;
                }
            }
            base.Release();
        }
        public static DialogResult MyShowDialog(Form boss)
        {
            // The wait cursor covers construction of the form, which only happens on the first
            // call.
            Cursor.Current = Cursors.WaitCursor;
            if (s_instance == null)
            {
                s_instance = new frmRoad();
            }
            Cursor.Current = Cursors.Default;
            s_instance.Boss = boss;
            return s_instance.ShowDialog();
        }

        #region Event Handlers
        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // The point is in form coordinates at x 0 and y equal to the sender's height, which
            // places the menu just below that control.
            contextMenu1.Show(this, new Point(0, (sender as Control).Height));
        }
        private void ShowNinePatch(object sender, EventArgs e)
        {
            // Bound to Escape; an OK result from the picker also closes this form.
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Profession) == DialogResult.OK)
                this.buttonClose_Click(this, new EventArgs());
        }

        /// <summary>
        /// Like the other panel handlers, the caption changes only when DisplayControl returns
        /// true, so it keeps naming the panel still on screen if the switch does not happen.
        /// </summary>
        private void menuItemAlignmentEditor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control ctl = null;
            if (_ctlCenterLine == null)
            {
                _ctlCenterLine = new ctlCenterLine();
            }
            ctl = _ctlCenterLine;
            if (DisplayControl(ctl))
            {
                buttonMenu.Text = Resources.Road_frm_MenuTxt_Centerline;
            }
            Cursor.Current = Cursors.Default;
        }

        private void menuItemProfileEditor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control ctl = null;
            if (_ctlProfile == null)
            {
                _ctlProfile = new ctlProfile();
            }
            ctl = _ctlProfile;
            if (DisplayControl(ctl))
            {
                buttonMenu.Text = Resources.Road_frm_MenuTxt_Profile;
            }
            Cursor.Current = Cursors.Default;
        }

        private void menuItemTemplateEditor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control ctl = null;
            if (_ctlTransect == null)
            {
                _ctlTransect = new ctlTransect();
            }
            ctl = _ctlTransect;
            if (DisplayControl(ctl))
            {
                buttonMenu.Text = Resources.Road_frm_MenuTxt_Template;
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// 菜单项[放样]被单击时进行响应。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemRoadStake_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control ctl = null;
            if (_ctlStakeRoad == null)
            {
                _ctlStakeRoad = new ctlStakeRoad();
            }
            ctl = _ctlStakeRoad;
            if (DisplayControl(ctl))
            {
                buttonMenu.Text = Resources.Road_frm_MenuTxt_Roadstake;
            }
            Cursor.Current = Cursors.Default;
        }
        private void menuItemCrossSection_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (_ctlCrossSection == null)
            {
                _ctlCrossSection = new ctlCrossSection();
            }
            if (DisplayControl(_ctlCrossSection))
            {
                buttonMenu.Text = Resources.Road_frm_MenuTxt_CrossSection;
            }
            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// 接收新信息，更新当前界面状态。
        /// </summary>
        /// <param name="m"></param>
        private void UpdateCurrentStatus(QUADATIA.CommunicationLibrary.GpsPoint m)
        {
            EventHandler eh = delegate
                {
                    // With no connection and no demo, the indicators return to the startup values
                    // that InitializeComponent sets: zeros and solution level 7.
                    if (!Document.EnvironmentSet.Gps.IsConnected
                        && !Document.EnvironmentSet.Gps.IsDemo)
                    {
                        this.ctlSolutionTypeIndicator1.DifferentialAge = 0;
                        this.ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;
                        this.ctlSolutionTypeIndicator1.Refresh();
                        this.ctlSatInViewIndicator1.PDOP = 0.0;
                        this.ctlSatInViewIndicator1.SatInView = 0;
                        this.ctlSatInViewIndicator1.SatInCommon = 0;
                        this.ctlSatInViewIndicator1.Refresh();
                    }
                    else
                    {
                        // Values come from Document.GpsMsg, not from the m parameter, which is why
                        // null calls from Initialize and ConnectGPS still draw real data.
                        this.ctlSolutionTypeIndicator1.DifferentialAge = (float)Document.GpsMsg.Position.Data.log;
                        this.ctlSolutionTypeIndicator1.SolutionTypeLevel = (int)Document.GpsMsg.Position.Data.PositionType;
                        this.ctlSolutionTypeIndicator1.Refresh();
                        this.ctlSatInViewIndicator1.PDOP = Document.GpsMsg.Pdop.Data;
                        // The count of satellites in view is taken from the first element of
                        // TrackNum.
                        this.ctlSatInViewIndicator1.SatInView = Document.GpsMsg.Position.Data.TrackNum[0];
                        this.ctlSatInViewIndicator1.SatInCommon = Document.GpsMsg.Position.Data.SharedNum;
                        this.ctlSatInViewIndicator1.Refresh();
                    }
                    // The counter advances on every status update and wraps at 120. The first call
                    // takes it from 0 to 1, and the 120th makes 120 % 120 = 0, which sends one
                    // voltage request per 120 updates.
                    RefreshReceiverCounter = RefreshReceiverCounter + 1;
                    RefreshReceiverCounter %= 120;
                    if (RefreshReceiverCounter == 0)
                    {
                        Document.Gps.QuadatiaCmd.GetGpsVol();
                    }
                    // The value shown is whatever the settings hold now, so a reply to the request
                    // above shows on a later update; the fraction is dropped by the int cast.
                    double dblVol = Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.VoltagePresent;
                    this.ctlReceiverBatteryStatusIndicator1.Voltage = (int)dblVol;
                };
            // Invoke runs the delegate on the form's thread and waits for it. Any exception from
            // Invoke or from the delegate is swallowed, leaving the indicators as they were.
            try
            {
                this.Invoke(eh);
            }
            catch // 用户强行中止。
            {
            }
        }
        /// <summary>
        /// Only read and written inside the Invoke delegate, so all access happens on the form's
        /// thread.
        /// </summary>
        private int RefreshReceiverCounter = 0;
        private void UpdatePowerStatus(object sender, EventArgs e)
        {
            try
            {
                // The handheld battery flag is cast to int for the indicator; any exception is
                // ignored and the old value stays on screen.
                this.ctlPPCBatteryStatusIndicator1.Voltage = (int)Document.EnvironmentSet.PPCBatteryFlag;
            }
            catch { }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void ctlSatInViewIndicator1_Click(object sender, EventArgs e)
        {
            frmSatInfo.MyShowDialog(this);
        }
        private void ctlSolutionTypeIndicator1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // A new navigation control and frame are built on every click, unlike the cached
            // panels.
            ctl_gps_Navigation ctlNav = new ctl_gps_Navigation();
            frmFrame frmNav = new frmFrame(ctlNav);
            frmNav.Caption = Resources.Gps_frm_MenuTxt_Navigation;
            Cursor.Current = Cursors.Default;
            frmNav.Boss = this;
            frmNav.ShowDialog();
        }
        private void ctlReceiverBatteryStatusIndicator1_Click(object sender, EventArgs e)
        {
            // This only requests a fresh voltage; the indicator changes when the next status
            // update reads VoltagePresent.
            Document.Gps.QuadatiaCmd.GetGpsVol();
        }
        #endregion

        #region Accelerators
        protected override void RegistAccelerator()
        {
            AddKey(buttonMenu, Keys.Print, this.buttonMenu_Click);
            AddKey(this, Keys.Escape, this.ShowNinePatch);
            AddKey(ctlSolutionTypeIndicator1, Keys.B, this.ctlSolutionTypeIndicator1_Click, Resources.TxtDescription_Navigation);
            AddKey(ctlSatInViewIndicator1, Keys.C, this.ctlSatInViewIndicator1_Click, Resources.TxtDescription_SatInfo);
            AddKey(this, Keys.F, this.menuItemOpenControlPointsLib_Click, Resources.TxtDescription_OpenControlPointsLib);
            AddKey(this, Keys.G, this.menuItemOpenStakePointsLib_Click, Resources.TxtDescription_OpenStakePointsLib);
            AddKey(this, Keys.H, this.menuItemOpenStorePointsLib_Click, Resources.TxtDescription_OpenStorePointsLib);
            AddKey(this, Keys.R, this.menuItemOpenCrossSectionPointLib_Click, Resources.TxtDescription_OpenStorePointsLib);
            // The description for Ctrl+0 is the mnGPS text at the moment of registration;
            // QuickLaunch_Popup later rewrites the menu text but not this string.
            AddKey(this, Keys.D0 | Keys.Control, this.ConnectGPS, mnGPS.Text);
        }
        private void menuItemOpenControlPointsLib_Click(object sender, EventArgs e)
        {
            PointsLibLauncher.OpenControlPointsLib(this);
        }
        private void menuItemOpenStakePointsLib_Click(object sender, EventArgs e)
        {
            PointsLibLauncher.OpenStakePointsLib(this);
        }
        private void menuItemOpenStorePointsLib_Click(object sender, EventArgs e)
        {
            PointsLibLauncher.OpenStorePointsLib(this);
        }
        private void menuItemOpenCrossSectionPointLib_Click(object sender, EventArgs e)
        {
            PointsLibLauncher.OpenCrossSectionPointsLib(this);
        }
        /// <summary>
        /// 快捷菜单弹出事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuickLaunch_Popup(object sender, EventArgs e)
        {
            // The text is picked in order: demo mode wins, then connected, otherwise connect. This
            // runs each time the menu opens, so it follows the current receiver state.
            mnGPS.Text = Document.EnvironmentSet.Gps.IsDemo ? Resources.Txt_Exit_Demo :
                    Document.EnvironmentSet.Gps.IsConnected ? Resources.Gps_frm_MenuTxt_DisConnectGps : Resources.Gps_frm_MenuTxt_ConnectGps;
            // The item is disabled while the communication status is in probing mode.
            mnGPS.Enabled = !(Document.Gps.CTS.Mode == QUADATIA.CommunicationLibrary.CommTransStatus.RunMode.Probing);
        }
        /// <summary>
        /// 连接 GPS 接收机。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectGPS(object sender, EventArgs e)
        {
            // Three branches: a connected receiver is closed after confirmation, demo mode is
            // ended, and otherwise a receiver is chosen and opened.
            if (Document.Gps.IsConnected == true)// GPS 已经连接，则进行断开连接操作。
            {
                // No is the default answer, and it leaves the connection open.
                if (!CheckIsDisConnect())
                    return;
                Cursor.Current = Cursors.WaitCursor;
                Document.Gps.Close();
                // Redrawn after Close so the indicators drop to their reset values once the
                // receiver reports it is no longer connected.
                UpdateCurrentStatus(null);
                Cursor.Current = Cursors.Default;
            }
            else if (Document.Gps.IsDemo)
            {
                // Ending the demo also detaches both position handlers; only the connect branch
                // below adds them back.
                DemoMessage.End();
                UpdateCurrentStatus(null);
                Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(UpdateCurrentStatus);
                Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Program.Position_GetNewData);
            }
            else // GPS 没有连接，则进行连接操作。
            {
                Form frm = this;
                // Nothing changes when GetGps returns null; the current receiver and handlers stay
                // as they are.
                QUADATIA.CommunicationLibrary.DallaRia gps = Document.GetGps(this, Document.EnvironmentSet.IsShowHpcConfig);
                if (gps != null)
                {
                    // 连接GPS
                    Document.GpsMsg.Time.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<DateTime>.GetNewDataHandler(Program.GetTime);
                    // Removing a delegate that is not subscribed does nothing, so this
                    // remove-then-add sequence leaves each handler attached once, whatever the
                    // state before.
                    Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Program.Position_GetNewData);
                    Document.GpsMsg.Position.GetNewData -= new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(UpdateCurrentStatus);
                    Document.EnvironmentSet.Gps = gps;
                    Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                    // Message mode and the main frame's window handle are copied onto the new
                    // receiver before Open is called.
                    Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                    Document.Gps.Open(frm, new EventHandler(Document.ApplyColor));
                    Document.Gps.TestDallaRia(frm, new EventHandler(Document.ApplyColor), true);
                    Document.GpsMsg.Time.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<DateTime>.GetNewDataHandler(Program.GetTime);
                    Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(Program.Position_GetNewData);
                    Document.GpsMsg.Position.GetNewData += new QUADATIA.CommunicationLibrary.RealTimeData<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(UpdateCurrentStatus);
                    // 通知界面，使该界面监听数据。
                    foreach (Control c in this.Controls)
                    {
                        // Only direct children of the form are checked; each one implementing
                        // IRegGps is told to register with the new receiver.
                        if (c is IRegGps)
                            (c as IRegGps).RegGps();
                    }
                    // 连接 GPS 成功后，保存一次配置文件。
                    if (Document.Gps.IsConnected)
                    {
                        Document.EnvironmentSet.SaveConfig();
                        Document.EnvironmentSet.UpdateGPSConfig();//同步基站设置到配置文件
                        // 连接 GPS 成功后，获取同步图的数据。
                        QUADATIA.CommunicationLibrary.RequestLog[] keys = new QUADATIA.CommunicationLibrary.RequestLog[] {
                            new QUADATIA.CommunicationLibrary.RequestLog( QUADATIA.CommunicationLibrary.LogData.None,  QUADATIA.CommunicationLibrary.LogType.OnChanged, 1, false ),
                            new QUADATIA.CommunicationLibrary.RequestLog( QUADATIA.CommunicationLibrary.LogData.SatVis,  QUADATIA.CommunicationLibrary.LogType.OnChanged, 1, false ),
                            new QUADATIA.CommunicationLibrary.RequestLog( QUADATIA.CommunicationLibrary.LogData.SatUsed,  QUADATIA.CommunicationLibrary.LogType.OnChanged, 1, false ),
                            new QUADATIA.CommunicationLibrary.RequestLog( QUADATIA.CommunicationLibrary.LogData.PVT,  QUADATIA.CommunicationLibrary.LogType.OnTime, 1, false )};
                        // Four logs are requested: None, SatVis and SatUsed on change, and PVT on
                        // time.
                        Document.Analyzer.MixLog(keys);
                    }
                    // 转换接收机连接后，重新获得焦点。
                    if (!this.buttonMenu.Focused)
                        this.buttonMenu.Focus();
                }
            }
        }
        /// <summary>
        /// 弹出对话框，确认是否断开连接。
        /// </summary>
        /// <returns>等于 True 时，断开连接。</returns>
        private bool CheckIsDisConnect()
        {
            // True only for Yes; because Button2 is the default, pressing Enter declines the
            // disconnect.
            bool rt = false;
            DialogResult dr = MessageBox.Show(Resources.Gps_Txt_CheckDisConnect, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
                rt = true;
            else
                rt = false;
            return rt;

        }
        #endregion // Accelerators

        protected override void Dispose(bool disposing)
        {
            // The components container owns the designer-created buttons and panel, so disposing
            // it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with localized text and images from the resource manager. The close
        /// and menu buttons and the four indicators all sit inside Title. The context menu's Popup
        /// event calls QuickLaunch_Popup each time it opens, and the three items with no Click
        /// handler are set up only from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRoad));
            this.contextMenu1 = new ContextMenu();
            this.menuItemAlignmentEditor = new MenuItem();
            this.menuItemProfileEditor = new MenuItem();
            this.menuItemTemplateEditor = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.menuItemRoadStake = new MenuItem();
            this.menuItemCrossSection = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.mnOpenControlPointsLib = new MenuItem();
            this.mnOpenStakePointsLib = new MenuItem();
            this.menuItemOpenStorePointsLib = new MenuItem();
            this.menuItemOpenCrossSectionPointLib = new MenuItem();
            this.menuItem11 = new MenuItem();
            this.mnGPS = new MenuItem();
            this.Title = new UI.PanelEx(this.components);
            this.buttonClose = new UI.QUADATIAButton(this.components);
            this.buttonMenu = new UI.QUADATIAButton(this.components);
            this.ctlSatInViewIndicator1 = new UI.ctlSatInViewIndicator();
            this.ctlSolutionTypeIndicator1 = new UI.ctlSolutionTypeIndicator();
            this.ctlPPCBatteryStatusIndicator1 = new UI.ctlPPCBatteryStatusIndicator();
            this.ctlReceiverBatteryStatusIndicator1 = new UI.ctlReceiverBatteryStatusIndicator();
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemAlignmentEditor);
            this.contextMenu1.MenuItems.Add(this.menuItemProfileEditor);
            this.contextMenu1.MenuItems.Add(this.menuItemTemplateEditor);
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItemRoadStake);
            this.contextMenu1.MenuItems.Add(this.menuItemCrossSection);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.mnOpenControlPointsLib);
            this.contextMenu1.MenuItems.Add(this.mnOpenStakePointsLib);
            this.contextMenu1.MenuItems.Add(this.menuItemOpenStorePointsLib);
            this.contextMenu1.MenuItems.Add(this.menuItemOpenCrossSectionPointLib);
            this.contextMenu1.MenuItems.Add(this.menuItem11);
            this.contextMenu1.MenuItems.Add(this.mnGPS);
            this.contextMenu1.Popup += new EventHandler(this.QuickLaunch_Popup);
            // 
            // menuItemAlignmentEditor
            // 
            resources.ApplyResources(this.menuItemAlignmentEditor, "menuItemAlignmentEditor");
            this.menuItemAlignmentEditor.Click += new EventHandler(this.menuItemAlignmentEditor_Click);
            // 
            // menuItemProfileEditor
            // 
            resources.ApplyResources(this.menuItemProfileEditor, "menuItemProfileEditor");
            this.menuItemProfileEditor.Click += new EventHandler(this.menuItemProfileEditor_Click);
            // 
            // menuItemTemplateEditor
            // 
            resources.ApplyResources(this.menuItemTemplateEditor, "menuItemTemplateEditor");
            this.menuItemTemplateEditor.Click += new EventHandler(this.menuItemTemplateEditor_Click);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItemRoadStake
            // 
            resources.ApplyResources(this.menuItemRoadStake, "menuItemRoadStake");
            this.menuItemRoadStake.Click += new EventHandler(this.menuItemRoadStake_Click);
            // 
            // menuItemCrossSection
            // 
            resources.ApplyResources(this.menuItemCrossSection, "menuItemCrossSection");
            this.menuItemCrossSection.Click += new EventHandler(this.menuItemCrossSection_Click);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // mnOpenControlPointsLib
            // 
            resources.ApplyResources(this.mnOpenControlPointsLib, "mnOpenControlPointsLib");
            this.mnOpenControlPointsLib.Click += new EventHandler(this.menuItemOpenControlPointsLib_Click);
            // 
            // mnOpenStakePointsLib
            // 
            resources.ApplyResources(this.mnOpenStakePointsLib, "mnOpenStakePointsLib");
            this.mnOpenStakePointsLib.Click += new EventHandler(this.menuItemOpenStakePointsLib_Click);
            // 
            // menuItemOpenStorePointsLib
            // 
            resources.ApplyResources(this.menuItemOpenStorePointsLib, "menuItemOpenStorePointsLib");
            this.menuItemOpenStorePointsLib.Click += new EventHandler(this.menuItemOpenStorePointsLib_Click);
            // 
            // menuItemOpenCrossSectionPointLib
            // 
            resources.ApplyResources(this.menuItemOpenCrossSectionPointLib, "menuItemOpenCrossSectionPointLib");
            this.menuItemOpenCrossSectionPointLib.Click += new EventHandler(this.menuItemOpenCrossSectionPointLib_Click);
            // 
            // menuItem11
            // 
            resources.ApplyResources(this.menuItem11, "menuItem11");
            // 
            // mnGPS
            // 
            resources.ApplyResources(this.mnGPS, "mnGPS");
            this.mnGPS.Click += new EventHandler(this.ConnectGPS);
            // 
            // Title
            // 
            this.Title.BoardColor = Color.Black;
            this.Title.BoardLine = true;
            this.Title.Controls.Add(this.buttonClose);
            this.Title.Controls.Add(this.buttonMenu);
            this.Title.Controls.Add(this.ctlSatInViewIndicator1);
            this.Title.Controls.Add(this.ctlSolutionTypeIndicator1);
            this.Title.Controls.Add(this.ctlPPCBatteryStatusIndicator1);
            this.Title.Controls.Add(this.ctlReceiverBatteryStatusIndicator1);
            resources.ApplyResources(this.Title, "Title");
            this.Title.Name = "Title";
            this.Title.Tag = "";
            // 
            // buttonClose
            // 
            this.buttonClose.AsSwitch = false;
            this.buttonClose.ButtonBackground = (Image)resources.GetObject("buttonClose.ButtonBackground");
            this.buttonClose.ButtonBorder = true;
            this.buttonClose.ButtonBorderColor = Color.Black;
            this.buttonClose.ButtonBorderPressedColor = Color.Black;
            this.buttonClose.ButtonBorderWidth = 1;
            this.buttonClose.ButtonPressedColor = Color.LightBlue;
            this.buttonClose.ButtonTransparanceBackground = true;
            this.buttonClose.Checked = false;
            this.buttonClose.DialogResult = DialogResult.None;
            this.buttonClose.FlatApperance = false;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ForeColor = Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // buttonMenu
            // 
            this.buttonMenu.AsSwitch = false;
            this.buttonMenu.ButtonBackground = (Image)resources.GetObject("buttonMenu.ButtonBackground");
            this.buttonMenu.ButtonBorder = true;
            this.buttonMenu.ButtonBorderColor = Color.Black;
            this.buttonMenu.ButtonBorderPressedColor = Color.Black;
            this.buttonMenu.ButtonBorderWidth = 1;
            this.buttonMenu.ButtonPressedColor = Color.LightBlue;
            this.buttonMenu.ButtonTransparanceBackground = true;
            this.buttonMenu.Checked = false;
            this.buttonMenu.DialogResult = DialogResult.None;
            this.buttonMenu.FlatApperance = false;
            this.buttonMenu.ForeColor = Color.Black;
            resources.ApplyResources(this.buttonMenu, "buttonMenu");
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Click += new EventHandler(this.buttonMenu_Click);
            // 
            // ctlSatInViewIndicator1
            // 
            resources.ApplyResources(this.ctlSatInViewIndicator1, "ctlSatInViewIndicator1");
            this.ctlSatInViewIndicator1.Name = "ctlSatInViewIndicator1";
            this.ctlSatInViewIndicator1.PDOP = 0.0;
            this.ctlSatInViewIndicator1.SatInCommon = 0;
            this.ctlSatInViewIndicator1.SatInView = 0;
            this.ctlSatInViewIndicator1.Click += new EventHandler(this.ctlSatInViewIndicator1_Click);
            // 
            // ctlSolutionTypeIndicator1
            // 
            this.ctlSolutionTypeIndicator1.DifferentialAge = 0F;
            resources.ApplyResources(this.ctlSolutionTypeIndicator1, "ctlSolutionTypeIndicator1");
            this.ctlSolutionTypeIndicator1.Name = "ctlSolutionTypeIndicator1";
            this.ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;
            this.ctlSolutionTypeIndicator1.Click += new EventHandler(this.ctlSolutionTypeIndicator1_Click);
            // 
            // ctlPPCBatteryStatusIndicator1
            // 
            resources.ApplyResources(this.ctlPPCBatteryStatusIndicator1, "ctlPPCBatteryStatusIndicator1");
            this.ctlPPCBatteryStatusIndicator1.Name = "ctlPPCBatteryStatusIndicator1";
            this.ctlPPCBatteryStatusIndicator1.Voltage = 0;
            // 
            // ctlReceiverBatteryStatusIndicator1
            // 
            resources.ApplyResources(this.ctlReceiverBatteryStatusIndicator1, "ctlReceiverBatteryStatusIndicator1");
            this.ctlReceiverBatteryStatusIndicator1.Name = "ctlReceiverBatteryStatusIndicator1";
            this.ctlReceiverBatteryStatusIndicator1.Voltage = 0;
            this.ctlReceiverBatteryStatusIndicator1.Click += new EventHandler(this.ctlReceiverBatteryStatusIndicator1_Click);
            // 
            // frmRoad
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Title);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmRoad";
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
