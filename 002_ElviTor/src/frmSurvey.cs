/*
 * Runs the survey screen. A title bar holds status indicators and a menu that swaps work panels,
 * opens the point libraries, and connects, disconnects or ends a demo GPS session. Position
 * updates from Document.GpsMsg.Position reach UpdateCurrentStatus, which moves onto the UI thread
 * to refresh the indicators and to ask for the receiver voltage now and then. Initialize
 * subscribes the handlers and selects the store panel, and Release removes the same handlers, so
 * the two must stay paired. All callers share one lazily created instance through MyShowDialog.
 * When the form has no separate boss, it is placed off-screen and closes itself once a message it
 * posts to itself comes back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using ElviTor.Properties;

using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmSurvey : QUADATIA.UI.Controls.FormEx
    {

        #region Winform Controls Event Handles

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the menu at the form's left edge, one sender-height down; it assumes the sender is
        /// a Control.
        /// </summary>
        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            contextMenu1.Show(this, new Point(0, (sender as Control).Height));
        }

        private void ctlSatInViewIndicator1_Click(object sender, EventArgs e)
        {
            frmSatInfo.MyShowDialog(this);
        }

        /// <summary>
        /// Wraps the navigation control in a frmFrame and shows it modally with this form as its
        /// boss; the wait cursor covers only the construction.
        /// </summary>
        private void ctlSolutionTypeIndicator1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            var ctl = new ctl_gps_Navigation();
            var frm = new frmFrame(ctl);
            frm.Caption = Resources.Gps_frm_MenuTxt_Navigation;
            Cursor.Current = Cursors.Default;
            frm.Boss = this;
            frm.ShowDialog();
        }

        /// <summary>
        /// Each work control is built on its first selection, kept in its field and reused
        /// afterwards, so its state survives switching between panels. The menu button's text is
        /// changed to show the active work mode before the control is displayed.
        /// </summary>
        private void MenuItemWorkClicked(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Control ctlWork = null;

            if (sender == miStore)
            {
                if (_ctlStorePoint == null)
                {
                    _ctlStorePoint = new ctlStorePoint();
                }
                ctlWork = _ctlStorePoint;
                buttonMenu.Text = Resources.Survey_frm_MenuTxt_StorePoints;
            }
            else if (sender == miStakePoint)
            {
                if (_ctlStakePoint == null)
                {
                    _ctlStakePoint = new ctlStakePoint();
                }
                ctlWork = _ctlStakePoint;
                buttonMenu.Text = Resources.Survey_frm_MenuTxt_StakePoint;
            }
            else if (sender == miStakeSection)
            {
                if (_ctlStakeSection == null)
                {
                    _ctlStakeSection = new ctlStakeSection();
                }
                ctlWork = _ctlStakeSection;
                buttonMenu.Text = Resources.Survey_frm_MenuTxt_StakeSection;
            }
            else if (sender == miStakePathWay)
            {
                if (_ctlStakePathWay == null)
                {
                    _ctlStakePathWay = new ctlStakePathWay();
                }
                ctlWork = _ctlStakePathWay;
                buttonMenu.Text = Resources.SurVey_frm_MenuTex_StakePathWay;
            }
            DisplayControl(ctlWork);
            Cursor.Current = Cursors.Default;
        }

        private void MenuItemLibClicked(object sender, EventArgs e)
        {
            if (sender == miStoreLib)
            {
                PointsLibLauncher.OpenStorePointsLib(this);
            }
            else if (sender == miControlLib)
            {
                PointsLibLauncher.OpenControlPointsLib(this);
            }
            else if (sender == miStakeLib)
            {
                PointsLibLauncher.OpenStakePointsLib(this);
            }
        }

        /// <summary>
        /// Runs before the menu is shown, so the GPS item's label matches the current state. Demo
        /// is tested first, so a demo session shows the exit text even if it also reports
        /// connected.
        /// </summary>
        private void QuickLaunch_Popup(object sender, EventArgs e)
        {
            //GPS/demo/主板内置
            if (Document.EnvironmentSet.Gps.IsDemo)
            {
                mnGPS.Text = Resources.Txt_Exit_Demo;
            }
            else if (Document.EnvironmentSet.Gps.IsConnected)
            {
                mnGPS.Text = Resources.Gps_frm_MenuTxt_DisConnectGps;
            }
            else
            {
                mnGPS.Text = Resources.Gps_frm_MenuTxt_ConnectGps;
            }
            // Whatever the connection state, the item is greyed out while the transfer mode is
            // ZCom.
            mnGPS.Enabled = !(Document.Gps.CTS.Mode == CommTransStatus.RunMode.ZCom);
        }

        /// <summary>
        /// Takes one of three paths: disconnect after confirmation, end the demo, or choose and
        /// open a new receiver.
        /// </summary>
        private void MenuItemGps_Clicked(object sender, EventArgs e)
        {
            if (Document.Gps.IsConnected)
            {
                if (!CheckIsDisConnect())
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                Document.Gps.Close();
                // Passing null is fine because the status update reads Document data and ignores
                // its argument; with the link closed it shows the no-GPS state.
                UpdateCurrentStatus(null);
                Cursor.Current = Cursors.Default;
            }
            else if (Document.Gps.IsDemo)
            {
                DemoMessage.End();
                UpdateCurrentStatus(null);
                // The demo path drops both position handlers, so status updates stop until a new
                // connection subscribes them again.
                Document.GpsMsg.Position.GetNewData -=
                    new RealTimeData<GpsPoint>.GetNewDataHandler(
                    UpdateCurrentStatus);
                Document.GpsMsg.Position.GetNewData -=
                    new RealTimeData<GpsPoint>.GetNewDataHandler(
                    Program.Position_GetNewData);
            }
            else
            {
                Form frm = this;
                var gps = Document.GetGps(this, Document.EnvironmentSet.IsShowHpcConfig);
                // A null result leaves all current subscriptions and settings as they were.
                if (gps != null)
                {
                    // Handlers are removed before they are added below, so repeated connects leave
                    // exactly one subscription of each rather than stacking duplicates.
                    Document.GpsMsg.Time.GetNewData -=
                        new RealTimeData<DateTime>.GetNewDataHandler(
                        Program.GetTime);
                    Document.GpsMsg.Position.GetNewData -=
                        new RealTimeData<GpsPoint>.GetNewDataHandler(
                        Program.Position_GetNewData);
                    Document.GpsMsg.Position.GetNewData -=
                        new RealTimeData<GpsPoint>.GetNewDataHandler(
                        UpdateCurrentStatus);

                    Document.EnvironmentSet.Gps = gps;
                    Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                    Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                    Document.Gps.Open(frm, new EventHandler(Document.ApplyColor));
                    Document.Gps.TestDallaRia(frm, new EventHandler(Document.ApplyColor), true);

                    Document.GpsMsg.Time.GetNewData +=
                        new RealTimeData<DateTime>.GetNewDataHandler(
                        Program.GetTime);
                    Document.GpsMsg.Position.GetNewData +=
                        new RealTimeData<GpsPoint>.GetNewDataHandler(
                        Program.Position_GetNewData);
                    Document.GpsMsg.Position.GetNewData +=
                        new RealTimeData<GpsPoint>.GetNewDataHandler(
                        UpdateCurrentStatus);

                    // Only direct children of the form are checked, so controls nested inside the
                    // title panel are not re-registered.
                    foreach (Control ctl in Controls)
                    {
                        if (ctl is IRegGps)
                        {
                            (ctl as IRegGps).RegGps();
                        }
                    }
                    // Config is saved and logs are requested only when the open succeeded. Four
                    // logs are asked for at rate 1, three with fore-and-aft positions and the
                    // reference one with ForeReference.
                    if (Document.Gps.IsConnected)
                    {
                        Document.EnvironmentSet.SaveConfig();
                        Document.EnvironmentSet.UpdateGPSConfig();
                        RequestLog[] requestLogs = 
                        {
                            new RequestLog(LogData.Position, LogType.ForeAndAftPosition, 1, false),
                            new RequestLog(LogData.Ephemeris, LogType.ForeAndAftPosition, 1, false),
                            new RequestLog(LogData.Observation, LogType.ForeAndAftPosition, 1, false),
                            new RequestLog(LogData.Reference, LogType.ForeReference, 1, false)
                        };
                        Document.Analyzer.MixLog(requestLogs);
                    }
                    if (!buttonMenu.Focused)
                    {
                        buttonMenu.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// This only sends the query. The indicator picks up the new value on the next status
        /// update, which reads VoltagePresent.
        /// </summary>
        private void ctlReceiverBatteryStatusIndicator1_Click(object sender, EventArgs e)
        {
            Document.Gps.QuadatiaCmd.GetGpsVol();
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Escape opens the nine-patch dialog; an OK result closes the survey form through the
        /// close button's handler.
        /// </summary>
        private void ShowNinePatch(object sender, EventArgs e)
        {
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Survey) == DialogResult.OK)
            {
                buttonClose_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Yes is the only answer that returns true. Button2 (No) is the default, so pressing Enter
        /// keeps the connection.
        /// </summary>
        private bool CheckIsDisConnect()
        {
            bool bl = false;
            DialogResult ret = MessageBox.Show(Resources.Gps_Txt_CheckDisConnect,
                              "ElviTor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (ret == DialogResult.Yes)
            {
                bl = true;
            }
            else
            {
                bl = false;
            }
            return bl;
        }
        /// <summary>
        /// Events may arrive off the UI thread, so the work is marshalled through Invoke. Any
        /// exception, for example before the handle exists or after the form is gone, is swallowed
        /// and that update is dropped.
        /// </summary>
        private void UpdateCurrentStatus(GpsPoint m)
        {
            EventHandler action = (object sender, EventArgs e) =>
                {

                    if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                    {
                        ctlSolutionTypeIndicator1.DifferentialAge = 0;
                        ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;//无GPS状态
                        ctlSolutionTypeIndicator1.Refresh();
                        ctlSatInViewIndicator1.PDOP = 0.0;
                        ctlSatInViewIndicator1.SatInView = 0;
                        ctlSatInViewIndicator1.SatInCommon = 0;
                        ctlSatInViewIndicator1.Refresh();
                    }
                    else
                    {

                        // The first entry of TrackNum is shown as the number of satellites in
                        // view.
                        ctlSolutionTypeIndicator1.DifferentialAge = (float)Document.GpsMsg.Position.Data.log;
                        ctlSolutionTypeIndicator1.SolutionTypeLevel =
                            (int)Document.GpsMsg.Position.Data.PositionType;
                        ctlSolutionTypeIndicator1.Refresh();
                        ctlSatInViewIndicator1.PDOP = Document.GpsMsg.Pdop.Data;
                        ctlSatInViewIndicator1.SatInView = Document.GpsMsg.Position.Data.TrackNum[0];
                        ctlSatInViewIndicator1.SatInCommon = Document.GpsMsg.Position.Data.SharedNum;
                        ctlSatInViewIndicator1.Refresh();
                    }

                    // The counter wraps at 120, so the voltage query goes out on every 120th
                    // update: from 0, calls 1 to 119 skip it and call 120 brings the counter back
                    // to 0 and sends it.
                    RefreshReceiverCounter++;
                    RefreshReceiverCounter %= 120;
                    if (RefreshReceiverCounter == 0)
                    {
                        Document.Gps.QuadatiaCmd.GetGpsVol();
                    }
                    // The stored voltage is read on every update and truncated to int, so the
                    // shown value lags until a query reply changes the setting.
                    var voltage = Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.VoltagePresent;
                    ctlReceiverBatteryStatusIndicator1.Voltage = (int)voltage;
                };
            try
            {
                Invoke(action);
            }
            catch
            { }
        }
        private void UpdatePowerStatus(object sender, EventArgs e)
        {
            try
            {
                ctlPPCBatteryStatusIndicator1.Voltage = (int)Document.EnvironmentSet.PPCBatteryFlag;
            }
            catch
            {
                //Invoke来源于Window Handle创建前，UI线程已经结束.
                return;
            }
        }
        #endregion

        #region 系统函数

        /// <summary>
        /// Cached work panels, null until their menu item is first chosen.
        /// </summary>
        private ctlStakePoint _ctlStakePoint;
        private ctlStakeSection _ctlStakeSection;
        private ctlStorePoint _ctlStorePoint;
        private ctlStakePathWay _ctlStakePathWay;

        /// <summary>
        /// Counts status updates modulo 120 to pace the receiver voltage query.
        /// </summary>
        private int RefreshReceiverCounter;


        /// <summary>
        /// The constructor is private, so the only way to get an instance is through MyShowDialog.
        /// </summary>
        private frmSurvey()
        {
            Visible = false;
            InitializeComponent();

            KeepWhenClosing = true;
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Simulates choosing the store item so the form opens with the store-point panel.
            MenuItemWorkClicked(miStore, new EventArgs());

            Document.GpsMsg.Position.GetNewData += Program.Position_GetNewData;
            Document.GpsMsg.Position.GetNewData += UpdateCurrentStatus;
            MainForm.PowerStatusUpdated += UpdatePowerStatus;
            UpdateCurrentStatus(null);

            // In self-boss or bossless mode, the form listens for its own posted message.
            // GetNewMessage then closes it, and Adjust keeps it off-screen in the same case.
            if (this == Boss || Boss == null)
            {
                MessageFilterManager.MsgFilterMap[Handle].
                    GetNewMessage += this.GetNewMessage;
                // The message number posted here must match the one GetNewMessage checks.
                QUADATIA.Win32.Win32API.PostMessage(Handle.ToInt32(), 1282, 0, 0);
            }
        }

        /// <summary>
        /// Returns 1 to mark the message as handled. It unsubscribes before closing, so the close
        /// runs at most once per subscription.
        /// </summary>
        private int GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            if (msg == 1282)
            {
                MessageFilterManager.MsgFilterMap[Handle].GetNewMessage -= this.GetNewMessage;
                Close();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Mirrors the subscriptions made in Initialize; a handler left attached would keep
        /// updating a form that is no longer shown.
        /// </summary>
        protected override void Release()
        {
            Document.GpsMsg.Position.GetNewData -= Program.Position_GetNewData;
            Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
            MainForm.PowerStatusUpdated -= UpdatePowerStatus;
            foreach (var control in Controls)
            {
                if (control is UserControlEx)
                {
                    Controls.Remove(control as UserControlEx);
                    // Only the first UserControlEx child is removed. The break also stops the loop
                    // before it continues over a collection it just changed.
                    break;
                }
            }
            base.Release();
        }

        static private frmSurvey s_instance = null;

        /// <summary>
        /// Reuses the shared instance and reassigns Boss on every call, so the same form can be
        /// shown modally under different owners.
        /// </summary>
        public static DialogResult MyShowDialog(Form boss)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (s_instance == null)
            {
                s_instance = new frmSurvey();
            }
            Cursor.Current = Cursors.Default;
            s_instance.Boss = boss;

            return s_instance.ShowDialog();
        }


        /// <summary>
        /// Uses the same boss test as Initialize to choose the off-screen position instead of the
        /// base layout.
        /// </summary>
        protected override void Adjust()
        {
            if (this == Boss || Boss == null)
            {
                //把title放在了屏幕外面
                Location = new Point(-Width - 100, -Height - 100);
            }
            else
            {
                base.Adjust();
            }
        }

        protected override void RegistAccelerator()
        {
            AddKey(buttonMenu, Keys.Print, ButtonMenu_Click);
            AddKey(this, Keys.Escape, ShowNinePatch);
            AddKey(ctlSolutionTypeIndicator1, Keys.B, ctlSolutionTypeIndicator1_Click, Resources.TxtDescription_Navigation);
            AddKey(ctlSatInViewIndicator1, Keys.C, ctlSatInViewIndicator1_Click, Resources.TxtDescription_SatInfo);
            // The description passed here is the menu text at registration time; later label
            // changes in QuickLaunch_Popup do not update it.
            AddKey(this, Keys.D0 | Keys.Control, MenuItemGps_Clicked, mnGPS.Text);
        }
        #endregion

        #region 设计器生成代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        /// <summary>
        /// The four work items go to MenuItemWorkClicked, the three library items to
        /// MenuItemLibClicked, and mnGPS to MenuItemGps_Clicked, all wired in InitializeComponent.
        /// </summary>
        private MenuItem miStore;
        private MenuItem miStakePoint;
        private MenuItem miStakeSection;
        private QUADATIA.UI.Controls.PanelEx Title;
        private QUADATIA.UI.Controls.ctlSatInViewIndicator ctlSatInViewIndicator1;
        private QUADATIA.UI.Controls.ctlSolutionTypeIndicator ctlSolutionTypeIndicator1;
        private QUADATIA.UI.Controls.ctlPPCBatteryStatusIndicator ctlPPCBatteryStatusIndicator1;
        private QUADATIA.UI.Controls.ctlReceiverBatteryStatusIndicator ctlReceiverBatteryStatusIndicator1;
        private QUADATIA.UI.Controls.QUADATIAButton buttonClose;
        private QUADATIA.UI.Controls.QUADATIAButton buttonMenu;
        private MenuItem menuItem6;
        private MenuItem miControlLib;
        private MenuItem miStakeLib;
        private MenuItem miStoreLib;
        private MenuItem menuItem10;
        private MenuItem mnGPS;
        private MenuItem miStakePathWay;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the title panel and buttons created with
            // it, before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurvey));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.miStore = new System.Windows.Forms.MenuItem();
            this.miStakePoint = new System.Windows.Forms.MenuItem();
            this.miStakeSection = new System.Windows.Forms.MenuItem();
            this.miStakePathWay = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.miControlLib = new System.Windows.Forms.MenuItem();
            this.miStakeLib = new System.Windows.Forms.MenuItem();
            this.miStoreLib = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.mnGPS = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.Title = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.buttonMenu = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.ctlSatInViewIndicator1 = new QUADATIA.UI.Controls.ctlSatInViewIndicator();
            this.ctlSolutionTypeIndicator1 = new QUADATIA.UI.Controls.ctlSolutionTypeIndicator();
            this.ctlPPCBatteryStatusIndicator1 = new QUADATIA.UI.Controls.ctlPPCBatteryStatusIndicator();
            this.ctlReceiverBatteryStatusIndicator1 = new QUADATIA.UI.Controls.ctlReceiverBatteryStatusIndicator();
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.miStore);
            this.contextMenu1.MenuItems.Add(this.miStakePoint);
            this.contextMenu1.MenuItems.Add(this.miStakeSection);
            this.contextMenu1.MenuItems.Add(this.miStakePathWay);
            this.contextMenu1.MenuItems.Add(this.menuItem6);
            this.contextMenu1.MenuItems.Add(this.miControlLib);
            this.contextMenu1.MenuItems.Add(this.miStakeLib);
            this.contextMenu1.MenuItems.Add(this.miStoreLib);
            this.contextMenu1.MenuItems.Add(this.menuItem10);
            this.contextMenu1.MenuItems.Add(this.mnGPS);
            this.contextMenu1.Popup += new System.EventHandler(this.QuickLaunch_Popup);
            // 
            // miStore
            // 
            resources.ApplyResources(this.miStore, "miStore");
            this.miStore.Click += new System.EventHandler(this.MenuItemWorkClicked);
            // 
            // miStakePoint
            // 
            resources.ApplyResources(this.miStakePoint, "miStakePoint");
            this.miStakePoint.Click += new System.EventHandler(this.MenuItemWorkClicked);
            // 
            // miStakeSection
            // 
            resources.ApplyResources(this.miStakeSection, "miStakeSection");
            this.miStakeSection.Click += new System.EventHandler(this.MenuItemWorkClicked);
            // 
            // miStakePathWay
            // 
            resources.ApplyResources(this.miStakePathWay, "miStakePathWay");
            this.miStakePathWay.Click += new System.EventHandler(this.MenuItemWorkClicked);
            // 
            // menuItem6
            // 
            resources.ApplyResources(this.menuItem6, "menuItem6");
            // 
            // miControlLib
            // 
            resources.ApplyResources(this.miControlLib, "miControlLib");
            this.miControlLib.Click += new System.EventHandler(this.MenuItemLibClicked);
            // 
            // miStakeLib
            // 
            resources.ApplyResources(this.miStakeLib, "miStakeLib");
            this.miStakeLib.Click += new System.EventHandler(this.MenuItemLibClicked);
            // 
            // miStoreLib
            // 
            resources.ApplyResources(this.miStoreLib, "miStoreLib");
            this.miStoreLib.Click += new System.EventHandler(this.MenuItemLibClicked);
            // 
            // menuItem10
            // 
            resources.ApplyResources(this.menuItem10, "menuItem10");
            // 
            // mnGPS
            // 
            resources.ApplyResources(this.mnGPS, "mnGPS");
            this.mnGPS.Click += new System.EventHandler(this.MenuItemGps_Clicked);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // Title
            // 
            resources.ApplyResources(this.Title, "Title");
            this.Title.BoardColor = System.Drawing.Color.Black;
            this.Title.BoardLine = true;
            this.Title.Controls.Add(this.buttonMenu);
            this.Title.Controls.Add(this.buttonClose);
            this.Title.Controls.Add(this.ctlSatInViewIndicator1);
            this.Title.Controls.Add(this.ctlSolutionTypeIndicator1);
            this.Title.Controls.Add(this.ctlPPCBatteryStatusIndicator1);
            this.Title.Controls.Add(this.ctlReceiverBatteryStatusIndicator1);
            this.Title.Name = "Title";
            this.Title.Tag = "";
            // 
            // buttonMenu
            // 
            resources.ApplyResources(this.buttonMenu, "buttonMenu");
            this.buttonMenu.AsSwitch = false;
            this.buttonMenu.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonMenu.ButtonBackground")));
            this.buttonMenu.ButtonBorder = true;
            this.buttonMenu.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonMenu.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonMenu.ButtonBorderWidth = 1;
            this.buttonMenu.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonMenu.ButtonTransparanceBackground = false;
            this.buttonMenu.Checked = false;
            this.buttonMenu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMenu.FlatApperance = false;
            this.buttonMenu.ForeColor = System.Drawing.Color.Black;
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Tag = "";
            this.buttonMenu.Click += new System.EventHandler(this.ButtonMenu_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.AsSwitch = false;
            this.buttonClose.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonClose.ButtonBackground")));
            this.buttonClose.ButtonBorder = true;
            this.buttonClose.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderWidth = 1;
            this.buttonClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonClose.ButtonTransparanceBackground = true;
            this.buttonClose.Checked = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.FlatApperance = false;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Tag = "";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ctlSatInViewIndicator1
            // 
            resources.ApplyResources(this.ctlSatInViewIndicator1, "ctlSatInViewIndicator1");
            this.ctlSatInViewIndicator1.Name = "ctlSatInViewIndicator1";
            this.ctlSatInViewIndicator1.PDOP = 0;
            this.ctlSatInViewIndicator1.SatInCommon = 0;
            this.ctlSatInViewIndicator1.SatInView = 0;
            this.ctlSatInViewIndicator1.Click += new System.EventHandler(this.ctlSatInViewIndicator1_Click);
            // 
            // ctlSolutionTypeIndicator1
            // 
            resources.ApplyResources(this.ctlSolutionTypeIndicator1, "ctlSolutionTypeIndicator1");
            this.ctlSolutionTypeIndicator1.DifferentialAge = 0F;
            this.ctlSolutionTypeIndicator1.Name = "ctlSolutionTypeIndicator1";
            this.ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;
            this.ctlSolutionTypeIndicator1.Click += new System.EventHandler(this.ctlSolutionTypeIndicator1_Click);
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
            this.ctlReceiverBatteryStatusIndicator1.Click += new System.EventHandler(this.ctlReceiverBatteryStatusIndicator1_Click);
            // 
            // frmSurvey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSurvey";
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
