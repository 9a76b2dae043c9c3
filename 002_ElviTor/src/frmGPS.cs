/*
 * Hosts the GPS receiver screen as one reusable form. A title bar shows battery, satellite and
 * solution indicators, and a menu button's context menu swaps pages into the body. MyShowDialog
 * creates the instance lazily and shows it modally under a boss form; Initialize hooks position
 * and power events, and Release or frmCloseMe unhooks them. Position events feed
 * UpdateCurrentStatus, which marshals onto the UI thread to refresh the indicators and
 * periodically polls the receiver's voltage. The connect, connect-last and demo items replace or
 * close Document's GPS object, removing the position handlers before adding them back, while
 * MenuClick picks each page by sender identity and caches most pages in fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib;
using Microsoft.Win32;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CoordLib;
using QUADATIA.Data;
using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;

namespace ElviTor
{
    /// <summary>
    /// Implements ICallBackParent through CallBack, which lets another screen toggle the GPS
    /// connection and learn whether it ended up connected.
    /// </summary>
    public class frmGPS : FormEx, ICallBackParent
    {
        static frmGPS()
        {
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() rather than from a
        /// finalizer, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the title panel holds the four indicators and both buttons, and
        /// contextMenu1 lists the page items in display order. Most items route to MenuClick, which
        /// tells them apart by reference, so a new page item needs its own branch there. menuItem1,
        /// menuItem2 and menuItemSplitLine2 get no click handler. The solution indicator starts at
        /// level 7, the same value UpdateCurrentStatus uses when there is no GPS.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(frmGPS));
            menuItemGpsInformation = new MenuItem();
            Title = new PanelEx(components);
            ctlReceiverBatteryStatusIndicator1 = new ctlReceiverBatteryStatusIndicator();
            ctlSatInViewIndicator1 = new ctlSatInViewIndicator();
            ctlSolutionTypeIndicator1 = new ctlSolutionTypeIndicator();
            ctlPPCBatteryStatusIndicator1 = new ctlPPCBatteryStatusIndicator();
            buttonClose = new QUADATIAButton(components);
            buttonMenu = new QUADATIAButton(components);
            contextMenu1 = new ContextMenu();
            miConnect = new MenuItem();
            miConnectLast = new MenuItem();
            miDemo = new MenuItem();
            menuItem2 = new MenuItem();
            miLocation = new MenuItem();
            miGPSInfo = new MenuItem();
            miBaseInfo = new MenuItem();
            miModInfo = new MenuItem();
            menuItemSplitLine2 = new MenuItem();
            menuItemGpsAntennaManager = new MenuItem();
            miSetBase = new MenuItem();
            miSetRover = new MenuItem();
            menuItem3 = new MenuItem();
            miSetBaseFarend = new MenuItem();
            miSetBaseAutomatic = new MenuItem();
            miSetStatic = new MenuItem();
            menuItem1 = new MenuItem();
            miCommTest = new MenuItem();
            Title.SuspendLayout();
            SuspendLayout();
            // 
            // menuItemGpsInformation
            // 
            resources.ApplyResources(menuItemGpsInformation, "menuItemGpsInformation");
            menuItemGpsInformation.Click += MenuClick;
            // 
            // Title
            // 
            Title.BoardColor = Color.Black;
            Title.BoardLine = true;
            Title.Controls.Add(ctlReceiverBatteryStatusIndicator1);
            Title.Controls.Add(ctlSatInViewIndicator1);
            Title.Controls.Add(ctlSolutionTypeIndicator1);
            Title.Controls.Add(ctlPPCBatteryStatusIndicator1);
            Title.Controls.Add(buttonClose);
            Title.Controls.Add(buttonMenu);
            resources.ApplyResources(Title, "Title");
            Title.Name = "Title";
            // 
            // ctlReceiverBatteryStatusIndicator1
            // 
            resources.ApplyResources(ctlReceiverBatteryStatusIndicator1, "ctlReceiverBatteryStatusIndicator1");
            ctlReceiverBatteryStatusIndicator1.Name = "ctlReceiverBatteryStatusIndicator1";
            ctlReceiverBatteryStatusIndicator1.Voltage = 0;
            // 
            // ctlSatInViewIndicator1
            // 
            resources.ApplyResources(ctlSatInViewIndicator1, "ctlSatInViewIndicator1");
            ctlSatInViewIndicator1.Name = "ctlSatInViewIndicator1";
            ctlSatInViewIndicator1.PDOP = 0;
            ctlSatInViewIndicator1.SatInCommon = 0;
            ctlSatInViewIndicator1.SatInView = 0;
            ctlSatInViewIndicator1.Click += ctlSatInViewIndicator1_Click;
            // 
            // ctlSolutionTypeIndicator1
            // 
            ctlSolutionTypeIndicator1.DifferentialAge = 0F;
            resources.ApplyResources(ctlSolutionTypeIndicator1, "ctlSolutionTypeIndicator1");
            ctlSolutionTypeIndicator1.Name = "ctlSolutionTypeIndicator1";
            ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;
            ctlSolutionTypeIndicator1.Click += ctlSolutionTypeIndicator1_Click;
            // 
            // ctlPPCBatteryStatusIndicator1
            // 
            resources.ApplyResources(ctlPPCBatteryStatusIndicator1, "ctlPPCBatteryStatusIndicator1");
            ctlPPCBatteryStatusIndicator1.Name = "ctlPPCBatteryStatusIndicator1";
            ctlPPCBatteryStatusIndicator1.Voltage = 0;
            // 
            // buttonClose
            // 
            buttonClose.AsSwitch = false;
            buttonClose.ButtonBackground =
                ((Image)(resources.GetObject("buttonClose.ButtonBackground")));
            buttonClose.ButtonBorder = true;
            buttonClose.ButtonBorderColor = Color.Black;
            buttonClose.ButtonBorderPressedColor = Color.DimGray;
            buttonClose.ButtonBorderWidth = 1;
            buttonClose.ButtonPressedColor = Color.LightBlue;
            buttonClose.ButtonTransparanceBackground = true;
            buttonClose.Checked = false;
            buttonClose.DialogResult = DialogResult.None;
            buttonClose.FlatApperance = false;
            resources.ApplyResources(buttonClose, "buttonClose");
            buttonClose.ForeColor = Color.White;
            buttonClose.Name = "buttonClose";
            buttonClose.Tag = "@CLOSE";
            buttonClose.Click += buttonClose_Click;
            // 
            // buttonMenu
            // 
            buttonMenu.AsSwitch = false;
            buttonMenu.ButtonBackground =
                ((Image)(resources.GetObject("buttonMenu.ButtonBackground")));
            buttonMenu.ButtonBorder = true;
            buttonMenu.ButtonBorderColor = Color.Black;
            buttonMenu.ButtonBorderPressedColor = Color.DimGray;
            buttonMenu.ButtonBorderWidth = 1;
            buttonMenu.ButtonPressedColor = Color.LightBlue;
            buttonMenu.ButtonTransparanceBackground = false;
            buttonMenu.Checked = false;
            buttonMenu.DialogResult = DialogResult.None;
            buttonMenu.FlatApperance = false;
            resources.ApplyResources(buttonMenu, "buttonMenu");
            buttonMenu.ForeColor = Color.Black;
            buttonMenu.Name = "buttonMenu";
            buttonMenu.Tag = "::";
            buttonMenu.Click += ButtonMenu_Click;
            // 
            // contextMenu1
            // 
            contextMenu1.MenuItems.Add(miConnect);
            contextMenu1.MenuItems.Add(miConnectLast);
            contextMenu1.MenuItems.Add(miDemo);
            contextMenu1.MenuItems.Add(menuItem2);
            contextMenu1.MenuItems.Add(miLocation);
            contextMenu1.MenuItems.Add(miGPSInfo);
            contextMenu1.MenuItems.Add(miBaseInfo);
            contextMenu1.MenuItems.Add(miModInfo);
            contextMenu1.MenuItems.Add(menuItemSplitLine2);
            contextMenu1.MenuItems.Add(menuItemGpsAntennaManager);
            contextMenu1.MenuItems.Add(miSetBase);
            contextMenu1.MenuItems.Add(miSetRover);
            contextMenu1.MenuItems.Add(menuItem3);
            contextMenu1.MenuItems.Add(menuItem1);
            contextMenu1.MenuItems.Add(menuItemGpsInformation);
            contextMenu1.MenuItems.Add(miCommTest);
            contextMenu1.Popup += contextMenu1_Popup;
            // 
            // miConnect
            // 
            resources.ApplyResources(miConnect, "miConnect");
            miConnect.Click += menuItemConnect_Click;
            // 
            // miConnectLast
            // 
            resources.ApplyResources(miConnectLast, "miConnectLast");
            miConnectLast.Click += miConnectLast_Click;
            // 
            // miDemo
            // 
            resources.ApplyResources(miDemo, "miDemo");
            miDemo.Click += menuItemDemo_Click;
            // 
            // menuItem2
            // 
            resources.ApplyResources(menuItem2, "menuItem2");
            // 
            // miLocation
            // 
            resources.ApplyResources(miLocation, "miLocation");
            miLocation.Click += MenuClick;
            // 
            // miGPSInfo
            // 
            resources.ApplyResources(miGPSInfo, "miGPSInfo");
            miGPSInfo.Click += MenuClick;
            // 
            // miBaseInfo
            // 
            resources.ApplyResources(miBaseInfo, "miBaseInfo");
            miBaseInfo.Click += MenuClick;
            // 
            // miModInfo
            // 
            resources.ApplyResources(miModInfo, "miModInfo");
            miModInfo.Click += MenuClick;
            // 
            // menuItemSplitLine2
            // 
            resources.ApplyResources(menuItemSplitLine2, "menuItemSplitLine2");
            // 
            // menuItemGpsAntennaManager
            // 
            resources.ApplyResources(menuItemGpsAntennaManager, "menuItemGpsAntennaManager");
            menuItemGpsAntennaManager.Click += MenuClick;
            // 
            // miSetBase
            // 
            resources.ApplyResources(miSetBase, "miSetBase");
            miSetBase.Click += MenuClick;
            // 
            // miSetRover
            // 
            resources.ApplyResources(miSetRover, "miSetRover");
            miSetRover.Click += MenuClick;
            // 
            // menuItem3
            // 
            menuItem3.MenuItems.Add(miSetBaseFarend);
            menuItem3.MenuItems.Add(miSetBaseAutomatic);
            menuItem3.MenuItems.Add(miSetStatic);
            resources.ApplyResources(menuItem3, "menuItem3");
            // 
            // miSetBaseFarend
            // 
            resources.ApplyResources(miSetBaseFarend, "miSetBaseFarend");
            miSetBaseFarend.Click += MenuClick;
            // 
            // miSetBaseAutomatic
            // 
            resources.ApplyResources(miSetBaseAutomatic, "miSetBaseAutomatic");
            miSetBaseAutomatic.Click += MenuClick;
            // 
            // miSetStatic
            // 
            resources.ApplyResources(miSetStatic, "miSetStatic");
            miSetStatic.Click += MenuClick;
            // 
            // menuItem1
            // 
            resources.ApplyResources(menuItem1, "menuItem1");
            // 
            // miCommTest
            // 
            resources.ApplyResources(miCommTest, "miCommTest");
            miCommTest.Click += MenuClick;
            // 
            // frmGPS
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(Title);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmGPS";
            Title.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Receiver-information page, created with the form and reused. Initialize wires its base
        /// and rover events to MenuClick, and it is the page buttonClose returns to before allowing
        /// a close.
        /// </summary>
        private ctl_gps_Information gpsinfor = new ctl_gps_Information();

        /// <summary>
        /// Private, so s_instance from MyShowDialog is the only way to get the form. Visible is
        /// cleared before the controls are built, and the FormEx property KeepWhenClosing is set
        /// once they exist.
        /// </summary>
        private frmGPS()
        {
            Visible = false;
            InitializeComponent();
            KeepWhenClosing = true;
        }

        /// <summary>
        /// Order matters here. The information page gets its menu items before its events point at
        /// MenuClick, and handlers are subscribed before UpdateCurrentStatus(null) draws the first
        /// state. The information page is shown last. With no boss other than itself, the form also
        /// posts message 1282 to its own handle, so GetNewMessage closes it once the message loop
        /// runs; Adjust keeps the form off screen meanwhile.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            gpsinfor.menuBase = miSetBase;
            gpsinfor.menuRover = miSetRover;
            gpsinfor.EsetBase += MenuClick;
            gpsinfor.EsetRover += MenuClick;
            // Program's position handler is attached here alongside this form's own, and Release
            // removes both.
            Document.GpsMsg.Position.GetNewData += Program.Position_GetNewData;
            Document.GpsMsg.Position.GetNewData += UpdateCurrentStatus;
            MainForm.PowerStatusUpdated += UpdatePowerStatus;
            UpdateCurrentStatus(null);
            MenuClick(menuItemGpsInformation, new EventArgs());
            if (Boss == this || Boss == null)
            {
                // Subscribes to the filter before posting, so the 1282 message is already being
                // watched for when it arrives.
                MessageFilterManager.MsgFilterMap[Handle].GetNewMessage +=
                    GetNewMessage;
                Win32API.PostMessage(Handle.ToInt32(), 1282, 0, 0);
            }
        }

        /// <summary>
        /// Message-filter callback. On 1282 it first unsubscribes itself, so a later 1282 is not
        /// handled again, then closes the form and returns 1; any other message returns 0.
        /// </summary>
        private int GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            if (msg == 1282u)
            {
                MessageFilterManager.MsgFilterMap[Handle].GetNewMessage -=
                    GetNewMessage;
                Close();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Unhooks everything Initialize subscribed. Removing a C# event handler that is no longer
        /// attached, for example after frmCloseMe, has no effect, so repeating removals here
        /// changes nothing.
        /// </summary>
        protected override void Release()
        {
            Document.GpsMsg.Position.GetNewData -= Program.Position_GetNewData;
            Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
            MainForm.PowerStatusUpdated -= UpdatePowerStatus;
            base.Release();
        }

        /// <summary>
        /// Hides any inherited MyShowDialog through new static. The single instance is built under
        /// a wait cursor on first use only, and later calls reuse it. Boss is reassigned on every
        /// call before the modal show.
        /// </summary>
        public new static DialogResult MyShowDialog(Form boss)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (s_instance == null)
            {
                s_instance = new frmGPS();
            }
            Cursor.Current = Cursors.Default;
            s_instance.Boss = boss;
            return s_instance.ShowDialog();
        }

        /// <summary>
        /// With no separate boss the form is parked off screen. For a 240×320 form, Location
        /// becomes (-340, -420), fully outside the visible area. Otherwise FormEx positions it.
        /// </summary>
        protected override void Adjust()
        {
            if (Boss == this || Boss == null)
            {
                Location = new Point(-Width - 100, -Height - 100);
                return;
            }
            base.Adjust();
        }

        /// <summary>
        /// Runs on each new position, and is called with null to force a refresh; m is never read,
        /// because all values come from Document. Invoke runs the work on the form's thread
        /// whatever thread raised the event. Any exception, such as a missing or disposed handle,
        /// is swallowed so it never reaches the event source.
        /// </summary>
        private void UpdateCurrentStatus(GpsPoint m)
        {
            EventHandler handler = (_, __) =>
            {
                // Neither connected nor in demo: the indicators drop to zero and level 7, matching
                // the designer's starting state.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    // No GPS
                    ctlSolutionTypeIndicator1.DifferentialAge = 0;
                    ctlSolutionTypeIndicator1.SolutionTypeLevel = 7;
                    ctlSolutionTypeIndicator1.Refresh();
                    ctlSatInViewIndicator1.PDOP = 0;
                    ctlSatInViewIndicator1.SatInView = 0;
                    ctlSatInViewIndicator1.SatInCommon = 0;
                    ctlSatInViewIndicator1.Refresh();
                }
                else
                {
                    // Got GPS
                    ctlSolutionTypeIndicator1.DifferentialAge = (float) Document.GpsMsg.Position.Data.log;
                    // The position type's numeric value becomes the indicator level directly.
                    ctlSolutionTypeIndicator1.SolutionTypeLevel = (int) Document.GpsMsg.Position.Data.PositionType;
                    ctlSolutionTypeIndicator1.Refresh();
                    ctlSatInViewIndicator1.PDOP = Document.GpsMsg.Pdop.Data;
                    // Only the first TrackNum entry is shown as satellites in view.
                    ctlSatInViewIndicator1.SatInView = Document.GpsMsg.Position.Data.TrackNum[0];
                    ctlSatInViewIndicator1.SatInCommon = Document.GpsMsg.Position.Data.SharedNum;
                    ctlSatInViewIndicator1.Refresh();
                }
                // The counter runs 1..119 then wraps. The call that would make it 120 resets it to
                // 0 and sends GetGpsVol, so the receiver is asked for its voltage once every 120
                // updates. The first request comes on the 120th call after the form is created.
                if (++RefreshReceiverCounter >= 120)
                {
                    RefreshReceiverCounter = 0;
                }
                if (RefreshReceiverCounter == 0)
                {
                    Document.Gps.QuadatiaCmd.GetGpsVol();
                }
                // Receive battery level
                var receiverVoltage = Document.EnvironmentSet.Gps.QuadatiaCmd.Setting.VoltagePresent;
                // Between polls, the cached VoltagePresent from the last reply is shown, truncated
                // to int.
                ctlReceiverBatteryStatusIndicator1.Voltage = (int) receiverVoltage;
                // PPC power
                ctlPPCBatteryStatusIndicator1.Voltage = (int) Document.EnvironmentSet.PPCBatteryFlag;
            };
            try
            {
                Invoke(handler);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// PowerStatusUpdated handler: refreshes only the handheld battery indicator on the UI
        /// thread, swallowing Invoke failures as UpdateCurrentStatus does.
        /// </summary>
        private void UpdatePowerStatus(object sender, EventArgs e)
        {
            EventHandler handler = (_, __) =>
            {
                // PPC power
                ctlPPCBatteryStatusIndicator1.Voltage = (int) Document.EnvironmentSet.PPCBatteryFlag;
            };
            try
            {
                Invoke(handler);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Two-step close. From any other page, the first press returns to the information page;
        /// only a press while that page is among Controls closes the form. The scan checks every
        /// control rather than stopping at the first match.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            var show = false;
            foreach (Control control in Controls)
            {
                if (control is ctl_gps_Information)
                {
                    show = true;
                }
            }
            if (!show)
            {
                MenuClick(menuItemGpsInformation, new EventArgs());
            }
            else
            {
                frmCloseMe();
            }
        }

        /// <summary>
        /// Unhooks the status and power handlers before closing; Program's position handler stays
        /// attached until Release.
        /// </summary>
        private void frmCloseMe()
        {
            Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
            MainForm.PowerStatusUpdated -= UpdatePowerStatus;
            Close();
        }

        /// <summary>
        /// Toggles a Bluetooth connection to the previously used receiver. When the port is open,
        /// it asks for confirmation, closes the receiver, redraws the indicators and the
        /// information page, and stops. Otherwise it needs data\stkConfig.dat under the application
        /// path and builds a Bluetooth device through DallaRiaFactory.
        /// </summary>
        private void miConnectLast_Click(object sender, EventArgs e)
        {
            if (Document.Comm.IsOpen)
            {
                if (!CheckIsDisConnect())
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                Document.Gps.Close();
                UpdateCurrentStatus(null);
                foreach (Control control in Controls)
                {
                    if (control is ctl_gps_Information informationUi)
                    {
                        informationUi.Invalidate();
                        break;
                    }
                }
                Cursor.Current = Cursors.Default;
                return;
            }
            {
                // A missing configuration file aborts before any handler or device is touched.
                if (!System.IO.File.Exists(Document.EnvironmentSet.ApplicationPath + "data\\stkConfig.dat"))
                {
                    MessageBox.Show(Properties.Resources.TXT_BTConfigLost);
                    return;
                }
                var form = this;
                {
                    var newGps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.NoType, GpsCfg.CommType.BlueToothType,
                        GpsCfg.OEM_Type.NoType);
                    if (newGps != null)
                    {
                        // Handlers come off before the device is swapped and go back on only after
                        // a successful Open, rather than stacking duplicates. A failed attempt
                        // leaves them detached.
                        Document.GpsMsg.Time.GetNewData -= Program.GetTime;
                        Document.GpsMsg.Position.GetNewData -= Program.Position_GetNewData;
                        Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
                        Document.EnvironmentSet.Gps = newGps;
                        Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                        Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                        Document.Gps.ConnectLastGPS = true;
                        {
                            // The wait form runs on its own thread with its own message loop, so
                            // it keeps painting while Open blocks this thread. Reading Handle
                            // forces its window to exist before formReady is signalled, which
                            // Invoke on form1 needs; WaitOne blocks until then.
                            frmWaitTimer form1 = null;
                            var formReady = new ManualResetEvent(false);
                            var t1 = new Thread(() =>
                            {
                                form1 = new frmWaitTimer();
                                form1.Msg = Properties.Resources.TXT_BTConnecting;
                                var formHandle = form1.Handle;
                                formReady.Set();
                                Application.Run(form1);
                            });
                            t1.Start();
                            formReady.WaitOne();
                            formReady.Close();
                            if (!Document.Gps.Open(form, Document.ApplyColor))
                            {
                                MessageBox.Show(Properties.Resources.TXT_BTConnectFailed);
                                // Close goes through Invoke onto the wait form's thread. Closing
                                // the form ends Application.Run there, and with it the thread.
                                form1.Invoke(new DoClose(form1.Close));
                                return;
                            }
                            form1.Invoke(new DoClose(form1.Close));
                            // The handlers are re-added only after TestDallaRia, and only on this
                            // successful-Open path.
                            Document.Gps.TestDallaRia(form, Document.ApplyColor, true);
                            Document.GpsMsg.Time.GetNewData += Program.GetTime;
                            Document.GpsMsg.Position.GetNewData += Program.Position_GetNewData;
                            Document.GpsMsg.Position.GetNewData += UpdateCurrentStatus;

                            // On success the connect-last item is disabled, the receiver id is
                            // stored for Coord, the configuration is saved and updated, and the
                            // log requests are sent in one MixLog call.
                            if (Document.Gps.IsConnected)
                            {
                                miConnectLast.Enabled = false;
                                Coord.ReceiverID = Document.Gps.QuadatiaCmd.Setting.Id;

                                Document.EnvironmentSet.SaveConfig();
                                Document.EnvironmentSet.UpdateGPSConfig();

                                // Version, time and RTK position are requested on change and
                                // tracked satellites on time; the remaining arguments are the same
                                // for all four.
                                var logs = new[]
                                {
                                    new RequestLog(LogData.Version, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.Time, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.RtkPosition, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.TrackSat, LogType.OnTime, 1, false)
                                };
                                Document.Analyzer.MixLog(logs);
                            }
                            if (!buttonMenu.Focused)
                            {
                                buttonMenu.Focus();
                            }
                        }
                    }
                    // Also reached when the factory returned null, so the information page is
                    // shown either way; only the failed-Open path returns before this line.
                    MenuClick(menuItemGpsInformation, e);
                }
            }
        }

        /// <summary>
        /// Single handler for the page items and for the information page's base and rover events;
        /// it compares sender by reference. The base and rover pages are rebuilt each time after
        /// their settings are seeded from Document, and pressing them again while shown does
        /// nothing. Every other page is created on first use and then reused from its field.
        /// </summary>
        private void MenuClick(object sender, EventArgs e)
        {
            if (sender == miSetBase)
            {
                // The button caption doubles as the current-page marker, so while the base page is
                // shown nothing is rebuilt.
                if (buttonMenu.Text == Properties.Resources.Gps_frm_MenuTxt_Base)
                {
                    return;
                }
                var QuadatiaBaseSet = Document.EnvironmentSet.QuadatiaBaseSet;
                var OemBaseSet = Document.EnvironmentSet.OemBaseSet;

                QuadatiaBaseSet.Channel = Document.GpsQuadatiaMsg.RadioChannel;
                QuadatiaBaseSet.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
                // The base settings get a copy from Clone rather than the shared Document wireless
                // instance.
                QuadatiaBaseSet.WirelessSetting = (WirelessSetting) Document.GpsQuadatiaWireless.Clone();

                // Only for hardware version 8 is the base position read from the receiver. The ref
                // local subtracts the antenna height in place inside ProjectData: H 105.30 with
                // AntH 1.80 gives 103.50. For other hardware, the stored project base position is
                // used as it is.
                if (Document.Gps.IsConnected && Document.Gps.QuadatiaCmd.Setting.HardwareVersion == 8)
                {
                    Document.ProjectData.basePosition = Document.Gps.QuadatiaCmd.Setting.GpsProperty.BasePosition;
                    ref var basePosition = ref Document.ProjectData.basePosition;
                    basePosition.H -= Document.Gps.QuadatiaCmd.Setting.GpsProperty.AntH;
                }
                OemBaseSet.BLH84 = Document.ProjectData.basePosition;
                OemBaseSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;
                OemBaseSet.RefCommBaudRate = (int) Document.GpsMsg.GpsInformation.Data.DiffBaudrate;
                OemBaseSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.OutType;
                OemBaseSet.UndulationHeight = 0;
                OemBaseSet.IsUsingGlonassRef = Document.GpsMsg.GpsInformation.Data.Glonass;
                Cursor.Current = Cursors.WaitCursor;
                DisplayControl(new ctlSetBase());
                Cursor.Current = Cursors.Default;
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_Base;
            }
            else if (sender == miSetRover)
            {
                if (buttonMenu.Text == Properties.Resources.Gps_frm_MenuTxt_Rover)
                {
                    return;
                }
                var QuadatiaRoverSet = Document.EnvironmentSet.QuadatiaRoverSet;
                var OemRoverSet = Document.EnvironmentSet.OemRoverSet;
                {
                    QuadatiaRoverSet.Channel = Document.GpsQuadatiaMsg.RadioChannel;
                    QuadatiaRoverSet.DataLinkMode = Document.GpsQuadatiaMsg.DateLink;
                    QuadatiaRoverSet.WirelessSetting = (WirelessSetting) Document.GpsQuadatiaWireless.Clone();
                    OemRoverSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.InType;
                    OemRoverSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff;
                    Cursor.Current = Cursors.WaitCursor;
                    DisplayControl(new ctlSetRover());
                    Cursor.Current = Cursors.Default;
                    buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_Rover;
                }
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // control stays null only for an unlisted sender, after the message box.
                Control control = null;
                if (sender == miBaseInfo)
                {
                    if (_ctlBaseInfo == null)
                    {
                        _ctlBaseInfo = new ctl_gps_BaseInfo();
                    }
                    control = _ctlBaseInfo;
                }
                else if (sender == miGPSInfo)
                {
                    if (_ctlGpsStatus == null)
                    {
                        _ctlGpsStatus = new ctlGpsStatus();
                    }
                    control = _ctlGpsStatus;
                }
                else if (sender == menuItemGpsInformation)
                {
                    // Never null, since this page is created with the form.
                    control = gpsinfor;
                }
                else if (sender == miLocation)
                {
                    if (_ctlNavigation == null)
                    {
                        _ctlNavigation = new ctl_gps_Navigation();
                    }
                    control = _ctlNavigation;
                }
                else if (sender == miModInfo)
                {
                    if (_ctlModuleInfo == null)
                    {
                        _ctlModuleInfo = new ctlModuleInfo();
                    }
                    control = _ctlModuleInfo;
                }
                else if (sender == miSetBaseAutomatic)
                {
                    if (_ctlSetBaseAutomatic == null)
                    {
                        _ctlSetBaseAutomatic = new ctlSetAutomatic();
                    }
                    control = _ctlSetBaseAutomatic;
                }
                else if (sender == miSetBaseFarend)
                {
                    if (_ctlSetRemoteBase == null)
                    {
                        _ctlSetRemoteBase = new ctlSetRemoteBase();
                    }
                    control = _ctlSetRemoteBase;
                }
                else if (sender == miSetStatic)
                {
                    if (_ctlSetStatic == null)
                    {
                        _ctlSetStatic = new ctlSetStatic();
                    }
                    control = _ctlSetStatic;
                }
                else if (sender == menuItemGpsAntennaManager)
                {
                    if (_ctlAntennaManager == null)
                    {
                        _ctlAntennaManager = new ctlAntennaManager();
                    }
                    control = _ctlAntennaManager;
                }
                else if (sender == miCommTest)
                {
                    if (_ctlConsole == null)
                    {
                        _ctlConsole = new ctl_gps_Console();
                    }
                    control = _ctlConsole;
                }
                else
                {
                    MessageBox.Show(@"Not supported.");
                }
                buttonMenu.Text = (sender as MenuItem).Text;
                DisplayControl(control);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Drops the menu just below the pressed button, using its height as the y offset in form
        /// coordinates.
        /// </summary>
        private void ButtonMenu_Click(object sender, EventArgs e)
        {
            contextMenu1.Show(this, new Point(0, (sender as Control).Height));
        }

        /// <summary>
        /// Connect/disconnect toggle for the normal connection path. Disconnecting asks first,
        /// detaches both position handlers, closes the receiver, resets the display and re-enables
        /// connect-last. Connecting asks Document.GetGps for a device; when one comes back it is
        /// swapped in, opened and tested. Success is judged afterwards by IsConnected rather than
        /// by Open's result.
        /// </summary>
        private void menuItemConnect_Click(object sender, EventArgs e)
        {
            if (Document.Comm.IsOpen)
            {
                if (!CheckIsDisConnect())
                {
                    return;
                }
                // Unlike the connect-last disconnect, this path removes both position handlers
                // before closing, so the indicators stay in the reset state until a new connection
                // re-adds them.
                Document.GpsMsg.Position.GetNewData -= Program.Position_GetNewData;
                Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
                Cursor.Current = Cursors.WaitCursor;
                Document.Gps.Close();
                UpdateCurrentStatus(null);
                foreach (Control control in Controls)
                {
                    if (control is ctl_gps_Information)
                    {
                        control.Invalidate();
                        break;
                    }
                }
                miConnectLast.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                {
                    var form = this;
                    {
                        // A null result leaves the current device and handlers untouched, but the
                        // information page is still shown below.
                        var newGps = Document.GetGps(this, Document.EnvironmentSet.IsShowHpcConfig);
                        if (newGps != null)
                        {
                            Document.GpsMsg.Time.GetNewData -= Program.GetTime;
                            Document.GpsMsg.Position.GetNewData -= Program.Position_GetNewData;
                            Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
                            Document.EnvironmentSet.Gps = newGps;
                            Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                            Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                            Document.Gps.Open(form, Document.ApplyColor);
                            Document.Gps.TestDallaRia(form, Document.ApplyColor, true);
                            Document.GpsMsg.Time.GetNewData += Program.GetTime;
                            Document.GpsMsg.Position.GetNewData += Program.Position_GetNewData;
                            Document.GpsMsg.Position.GetNewData += UpdateCurrentStatus;

                            // Same post-connect steps as connect-last: store the receiver id, save
                            // and update the configuration, and request the four logs.
                            if (Document.Gps.IsConnected)
                            {
                                miConnectLast.Enabled = false;
                                Coord.ReceiverID = Document.Gps.QuadatiaCmd.Setting.Id;

                                Document.EnvironmentSet.SaveConfig();
                                Document.EnvironmentSet.UpdateGPSConfig();

                                var logs = new[]
                                {
                                    new RequestLog(LogData.Version, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.Time, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.RtkPosition, LogType.OnChanged, 1, false),
                                    new RequestLog(LogData.TrackSat, LogType.OnTime, 1, false)
                                };
                                Document.Analyzer.MixLog(logs);
                            }
                            if (!buttonMenu.Focused)
                            {
                                buttonMenu.Focus();
                            }
                        }
                        MenuClick(menuItemGpsInformation, e);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the satellite details dialog owned by this form; key C is bound to it as well.
        /// </summary>
        private void ctlSatInViewIndicator1_Click(object sender, EventArgs e)
        {
            frmSatInfo.MyShowDialog(this);
        }

        /// <summary>
        /// Recomputed each time the menu opens, from the current device status and receiver
        /// settings. The six page items are enabled whenever the status is not UnConnect, which
        /// includes demo. The remote-base item is narrowed further only when the status is Connect,
        /// and later assignments depend on IsConnected, work mode and the module status mark.
        /// </summary>
        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            var gps = Document.EnvironmentSet.Gps;
            var setting = gps.QuadatiaCmd.Setting;
            MenuItem[] items =
            {
                miLocation,
                miGPSInfo,
                miSetBase,
                miSetRover,
                miSetBaseFarend,
                miSetBaseAutomatic
            };
            foreach (var item in items)
            {
                item.Enabled =
                    gps.Status != DallaRia.ConnectStatus.UnConnect;
            }
            // Remote base needs a Cooperation_1 or Base data link, Normal work mode and a
            // ProtocolNovatel analyzer.
            if (gps.Status == DallaRia.ConnectStatus.Connect)
            {
                DataLinKMode[] dataLinKModes =
                {
                    DataLinKMode.Cooperation_1,
                    DataLinKMode.Base
                };
                miSetBaseFarend.Enabled = dataLinKModes.Contains(setting.DateLink) &&
                                          setting.WorkMode ==
                                          WorkMode.Normal && gps.DataAnalyzer is ProtocolNovatel;
            }
            miCommTest.Enabled = gps.IsConnected;

            // Demo can be chosen only while no receiver is connected; its check mark and caption
            // follow the demo status.
            miDemo.Enabled = !gps.IsConnected;
            miDemo.Checked = gps.Status == DallaRia.ConnectStatus.Demo;
            miConnect.Enabled = !(gps.Status == DallaRia.ConnectStatus.Demo);
            miConnect.Text = gps.IsConnected ? Properties.Resources.Gps_frm_MenuTxt_DisConnectGps : Properties.Resources.Gps_frm_MenuTxt_ConnectGps;
            miDemo.Text = gps.Status == DallaRia.ConnectStatus.Demo
                ? Properties.Resources.Txt_Exit_Demo
                : Properties.Resources.Gps_Demo;
            miConnect.Enabled = !(Document.Gps.CTS.Mode == CommTransStatus.RunMode.BM);
            miBaseInfo.Enabled = gps.IsConnected && setting.WorkMode == WorkMode.Normal;
            miSetStatic.Enabled = gps.Status == DallaRia.ConnectStatus.Connect;
            miSetBaseAutomatic.Enabled = gps.IsConnected && setting.WorkMode == WorkMode.Normal;
            // The rover and base check marks mirror the receiver's work mode, so at most one is
            // checked.
            miSetRover.Checked = setting.WorkMode == WorkMode.Normal;
            miSetBase.Checked = setting.WorkMode == WorkMode.Base;

            // Module info needs a connection and a module status mark other than 0xFF.
            miModInfo.Enabled = gps.IsConnected && (int)Document.GpsQuadatiaMsg.V30CurrentModule.StatusMark != 0xFF;
        }

        /// <summary>
        /// Toggles demo mode. Leaving demo ends the demo feed, resets the indicators, redraws the
        /// information page and disables its base and rover buttons. Entering demo shows a new demo
        /// page and then detaches UpdateCurrentStatus from position events.
        /// </summary>
        private void menuItemDemo_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsDemo)
            {
                DemoMessage.End();
                UpdateCurrentStatus(null);
                foreach (Control control in Controls)
                {
                    if (control is ctl_gps_Information)
                    {
                        control.Invalidate();
                        break;
                    }
                }
                gpsinfor.Setbase.Enabled =
                    gpsinfor.Setrover.Enabled = false;
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            var demo = new ctl_Gps_Demo();
            Cursor.Current = Cursors.Default;
            DisplayControl(demo);
            buttonMenu.Text = (sender as MenuItem).Text;
            // Each -= removes one subscription, and extra removals do nothing, so up to ten
            // stacked copies are detached. The indicators then keep their last values until a
            // connect re-adds the handler.
            for (var i = 0; i < 10; i++)
            {
                Document.GpsMsg.Position.GetNewData -= UpdateCurrentStatus;
            }
        }

        /// <summary>
        /// Opens a fresh navigation page in a modal frame each time, separate from the cached
        /// _ctlNavigation the menu uses; key B is bound to it as well.
        /// </summary>
        private void ctlSolutionTypeIndicator1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            var content = new ctl_gps_Navigation();
            var frm = new frmFrame(content)
            {
                Caption = Properties.Resources.Gps_frm_MenuTxt_Navigation
            };
            Cursor.Current = Cursors.Default;
            frm.Boss = this;
            frm.ShowDialog();
        }

        /// <summary>
        /// Escape handler: the form closes only when the frmNinePatch dialog for the GPS slot
        /// returns OK.
        /// </summary>
        private void ShowNinePatch(object sender, EventArgs e)
        {
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.GPS) == DialogResult.OK)
            {
                frmCloseMe();
            }
        }

        /// <summary>
        /// Returns true only on Yes. No is the default button, so confirming the prompt without
        /// choosing keeps the connection.
        /// </summary>
        private bool CheckIsDisConnect()
        {
            var result = false;
            var value = MessageBox.Show(Properties.Resources.Gps_Txt_CheckDisConnect, @"HINT", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (value == DialogResult.Yes)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a new page for the given item and sets the menu caption from resources, under a
        /// wait cursor. It returns the shared information page rather than a new one, and null for
        /// items it does not list, such as base, rover and demo.
        /// </summary>
        private Control CreateControl(MenuItem mi)
        {
            Control ctl = null;
            Cursor.Current = Cursors.WaitCursor;
            if (mi == miLocation)
            {
                ctl = new ctl_gps_Navigation();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_Navigation;
            }
            else if (mi == miGPSInfo)
            {
                ctl = new ctlGpsStatus();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_SkyPlot;
            }
            else if (mi == miBaseInfo)
            {
                ctl = new ctl_gps_BaseInfo();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_ReferenceInfo;
            }
            else if (mi == menuItemGpsAntennaManager)
            {
                ctl = new ctlAntennaManager();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_Antenna;
            }
            else if (mi == miSetBaseFarend)
            {
                ctl = new ctlSetRemoteBase();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_RemoteBase;
            }
            else if (mi == miSetBaseAutomatic)
            {
                ctl = new ctlSetAutomatic();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_SetBaseAuto;
            }
            else if (mi == miSetStatic)
            {
                ctl = new ctlSetStatic();
                buttonMenu.Text = mi.Text;
            }
            else if (mi == menuItemGpsInformation)
            {
                ctl = gpsinfor;
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_ReceiverInformation;
            }
            else if (mi == miCommTest)
            {
                ctl = new ctl_gps_Console();
                buttonMenu.Text = Properties.Resources.Gps_frm_MenuTxt_Console;
            }
            else if (mi == miModInfo)
            {
                ctl = new ctlModuleInfo();
                buttonMenu.Text = Properties.Resources.TxtModualInfo;
            }
            Cursor.Current = Cursors.Default;
            return ctl;
        }

        /// <summary>
        /// ICallBackParent entry: leaves demo if it is running, then runs the connect toggle, which
        /// disconnects after confirmation if a port is already open. The return value reports the
        /// connection state afterwards.
        /// </summary>
        public bool CallBack()
        {
            if (Document.EnvironmentSet.Gps.IsDemo)
            {
                DemoMessage.End();
                UpdateCurrentStatus(null);
            }
            menuItemConnect_Click(this, new EventArgs());
            return Document.Gps.IsConnected;
        }

        /// <summary>
        /// Key bindings: Print opens the page menu, Escape the nine-patch dialog, B the navigation
        /// frame and C the satellite dialog; the last two carry resource descriptions.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(buttonMenu, Keys.Print, ButtonMenu_Click);
            AddKey(this, Keys.Escape, ShowNinePatch);
            AddKey(ctlSolutionTypeIndicator1, Keys.B, ctlSolutionTypeIndicator1_Click,
                Properties.Resources.TxtDescription_Navigation);
            AddKey(ctlSatInViewIndicator1, Keys.C, ctlSatInViewIndicator1_Click, Properties.Resources.TxtDescription_SatInfo);
        }

        private IContainer components;

        private PanelEx Title;

        private ContextMenu contextMenu1;

        private MenuItem miGPSInfo;

        private MenuItem menuItemGpsAntennaManager;

        private QUADATIAButton buttonMenu;

        private MenuItem menuItemSplitLine2;

        private QUADATIAButton buttonClose;

        private MenuItem miSetBase;

        private MenuItem miSetRover;

        private MenuItem miConnect;

        private MenuItem menuItem2;

        private MenuItem miLocation;

        private MenuItem menuItem1;

        private MenuItem miCommTest;

        private ctlSatInViewIndicator ctlSatInViewIndicator1;

        private ctlSolutionTypeIndicator ctlSolutionTypeIndicator1;

        private ctlPPCBatteryStatusIndicator ctlPPCBatteryStatusIndicator1;
        private ctlReceiverBatteryStatusIndicator ctlReceiverBatteryStatusIndicator1;
        private MenuItem menuItemGpsInformation;
        private MenuItem miDemo;
        private MenuItem miBaseInfo;
        private MenuItem miModInfo;
        private MenuItem miConnectLast;
        private MenuItem menuItem3;
        private MenuItem miSetBaseFarend;
        private MenuItem miSetBaseAutomatic;
        private MenuItem miSetStatic;

        /// <summary>
        /// The one reused form instance, created by MyShowDialog.
        /// </summary>
        private static frmGPS s_instance;
        /// <summary>
        /// Counts status updates between receiver voltage polls; kept in the range 0..119.
        /// </summary>
        private int RefreshReceiverCounter;
        /// <summary>
        /// Pages cached by MenuClick on first use and kept for the form's lifetime.
        /// </summary>
        private ctl_gps_BaseInfo _ctlBaseInfo;
        private ctl_gps_Console _ctlConsole;
        private ctl_gps_Navigation _ctlNavigation;
        private ctlAntennaManager _ctlAntennaManager;
        private ctlSetRemoteBase _ctlSetRemoteBase;
        private ctlGpsStatus _ctlGpsStatus;
        private ctlSetAutomatic _ctlSetBaseAutomatic;
        private ctlSetStatic _ctlSetStatic;
        private ctlStaticMode _ctlStaticMode;
        private ctlModuleInfo _ctlModuleInfo;
        private ctl_gps_IRTKSetting _ctlIRTKSetting;
        private ctl_gps_IRTKCfg _ctlIRTKCfg;

        /// <summary>
        /// Used to marshal the wait form's Close through Invoke onto that form's own thread.
        /// </summary>
        public delegate void DoClose();
    }
}
