using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Wizard
{
    [Collection("Receiver")]
    public class WizardTests : IClassFixture<StandIn>
    {
        readonly StandIn receiver;

        public WizardTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// Step 1 creates and opens the project; keeping the connected receiver, the wizard goes on
        /// to its information, expiry date included. Cancel reopens the old project and deletes
        /// the new one.
        /// </summary>
        [Fact]
        public void CreatesTheProjectShowsTheReceiverAndCancelTakesItBack()
        {
            using (Use(receiver))
            {
                string old = Document.EnvironmentSet.ProjectName;
                string name = "W" + DateTime.Now.Ticks % 1000000;
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                ctlCreateProject create = Get<ctlCreateProject>(wizard, "_ctlCreateProject");
                Get<QUADATIATextBox>(create, "New_ProjectName").Text = name;

                Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.No);
                Assert.Equal(name, Document.EnvironmentSet.ProjectName);
                string folder = Document.EnvironmentSet.ProjectPath;
                Assert.True(Directory.Exists(folder));
                ctlGpsInformation info = Get<ctlGpsInformation>(wizard, "_ctlGpsInfo");
                Assert.Same(info, wizard.CurrentControl);
                // The page reads the receiver when it paints.
                info.Refresh();
                Assert.Equal("2015-06-30", Get<Label>(info, "lb22").Text);
                Assert.Equal("3.900", Get<Label>(info, "lb55").Text);

                Dialogs(() => Click(wizard, "btCancel_Click"), DialogResult.Yes);
                Assert.Equal(old, Document.EnvironmentSet.ProjectName);
                Assert.False(Directory.Exists(folder));
                Assert.DoesNotContain(name, Document.EnvironmentSet.HistoryPrjList);
            }
        }

        /// <summary>
        /// Taps one of the wizard's own buttons where it is drawn: the tap reaches it only when
        /// no step's page lies over it. Returns the texts of the message boxes it shows.
        /// </summary>
        static List<string> Tap(frmFrameWizard wizard, string button, DialogResult box = DialogResult.OK)
        {
            ImageButton b = Get<ImageButton>(wizard, button);
            Assert.Same(b, wizard.GetChildAtPoint(new System.Drawing.Point(b.Left + b.Width / 2, b.Top + b.Height / 2)));
            return Dialogs(() => b.PerformClick(null, EventArgs.Empty), box);
        }

        /// <summary>Asserts that c is what a tap at its middle reaches in the wizard.</summary>
        static void Reaches(frmFrameWizard wizard, Control c)
        {
            System.Drawing.Point p = c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2));
            Control hit = wizard;
            for (Control next; (next = hit.GetChildAtPoint(hit.PointToClient(p), GetChildAtPointSkip.Invisible)) != null; )
                hit = next;
            Assert.Same(c, hit);
        }

        /// <summary>
        /// Step 1, 另存为: the name box shows beside the project list; the name typed into it is
        /// the new project's, and its folder's.
        /// </summary>
        [Fact]
        public void NewAsTakesTheTypedName()
        {
            using (Use(receiver))
            {
                string name = "WN" + DateTime.Now.Ticks % 1000000;
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                ctlCreateProject create = Get<ctlCreateProject>(wizard, "_ctlCreateProject");
                RadioButton newAs = Get<RadioButton>(create, "NewAs");
                Reaches(wizard, newAs);
                newAs.PerformClick();
                QUADATIATextBox box = Get<QUADATIATextBox>(create, "NewAs_ProjectName");
                Reaches(wizard, box);
                box.Focus();
                box.SelectAll();
                // The keys come as the window messages a keyboard sends (as InputFilterTests types).
                foreach (char c in name)
                    Call(box, "WndProc", Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero));
                Assert.Equal(name, box.Text);

                Tap(wizard, "buttonNext", DialogResult.No);
                try
                {
                    Assert.Equal(name, Document.EnvironmentSet.ProjectName);
                    Assert.True(File.Exists(Document.EnvironmentSet.ProjectRoot + "\\" + name + "\\Project.prj"));
                }
                finally
                {
                    Dialogs(() => Click(wizard, "btCancel_Click"), DialogResult.Yes);
                }
            }
        }

        /// <summary>
        /// Steps 3 and 4: choosing base on the receiver page, then the typed base position goes
        /// to the receiver and into the new project's control library, and the wizard goes on
        /// through the coordinate system to Finish, every step with the wizard's own buttons (the
        /// receiver's page, step 3, leaves them free).
        /// </summary>
        [Fact]
        public void BaseStepSetsTheReceiverAsBase()
        {
            using (Use(receiver))
            {
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                Get<QUADATIATextBox>(Get<ctlCreateProject>(wizard, "_ctlCreateProject"), "New_ProjectName").Text = "WB" + DateTime.Now.Ticks % 1000000;
                Tap(wizard, "buttonNext", DialogResult.No);
                Get<RadioButton>(wizard.CurrentControl, "radioSetBase").Checked = true;
                Tap(wizard, "buttonNext");
                ctlSetBaseWizard step = Get<ctlSetBaseWizard>(wizard, "_ctlBase");
                Assert.Same(step, wizard.CurrentControl);
                Assert.True(StandIn.Within(() => Get<bool>(step, "IsUndulationValid")), "no position");
                ctlBaseLocationWizard location = Get<ctlBaseLocationWizard>(step, "_ctlLocation");
                Get<QUADATIATextBox>(location, "tbName").Text = "BASE1";
                Box(location, "tbB", 31.3 * Math.PI / 180);
                Box(location, "tbL", 121.4 * Math.PI / 180);
                Box(location, "tbH", 12);
                Get<QUADATIATextBox>(location, "tbAntH").Text = "1.5";

                try
                {
                    Assert.Empty(Tap(wizard, "buttonNext"));
                    Assert.Equal("ctl_Setting_SurveyWizard", wizard.CurrentControl.Name);
                    Assert.True(Document.Gps.QuadatiaCmd.GetSetting());
                    Assert.Equal(WorkMode.BaseStation, Document.GpsQuadatiaMsg.WorkMode);
                    ControlPoint stored = Document.ProjectData.ListControl.Cast<ControlPoint>().Single(c => c.PointName == "BASE1");
                    Assert.Equal(12, stored.Blh.H, 9);
                    Assert.Equal(31.3, stored.Blh.B * 180 / Math.PI, 9);
                    Tap(wizard, "buttonNext");
                    Assert.Equal("ctlConnectSet", wizard.CurrentControl.Name);
                    Tap(wizard, "buttonFinish");
                    Assert.False(wizard.Visible);
                }
                finally
                {
                    Get<ctlCreateProject>(wizard, "_ctlCreateProject").ProjectRollBack();
                }
            }
        }

        /// <summary>
        /// Steps 3 and 7 for a rover: the rover's radio channel reaches the receiver with the rover
        /// mode; declining to go on closes the wizard and keeps the project.
        /// </summary>
        [Fact]
        public void RoverStepSetsTheReceiverAsRover()
        {
            using (Use(receiver))
            {
                Document.Gps.QuadatiaCmd.SetBase(new QuadatiaBaseProperty { Channel = 3 });
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                string name = "WR" + DateTime.Now.Ticks % 1000000;
                Get<QUADATIATextBox>(Get<ctlCreateProject>(wizard, "_ctlCreateProject"), "New_ProjectName").Text = name;
                Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.No);
                Get<RadioButton>(wizard.CurrentControl, "radioSetRover").Checked = true;
                Click(wizard, "buttonNext_Click");
                Assert.Equal("ctlSetRoverWizard", wizard.CurrentControl.Name);
                RoverDataLinkWizard link = Get<RoverDataLinkWizard>(wizard.CurrentControl, "_ctlDatalink");
                Get<ComboBox>(link, "cbDataLinkMode").SelectedIndex = 0;
                Box(link, "tbChannel", 9);

                Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.No);
                Assert.False(wizard.Visible);
                Assert.True(Document.Gps.QuadatiaCmd.GetSetting());
                Assert.Equal(WorkMode.RoverStation, Document.GpsQuadatiaMsg.WorkMode);
                Assert.Equal(9, Document.GpsQuadatiaMsg.RadioChannel);
                Assert.Equal(name, Document.EnvironmentSet.ProjectName);
                // Back to the project the tests had.
                Get<ctlCreateProject>(wizard, "_ctlCreateProject").ProjectRollBack();
            }
        }
    
        /// <summary>
        /// The connection page on a first start (no settings file, the default device): Finish
        /// saves the baud rate chosen there, and the page shows it on the next visit.
        /// </summary>
        [Fact]
        public void ConnectionPageSavesTheChosenBaudRate()
        {
            Assert.Equal("9600", Get<ComboBox>(SavedConnectionPage("9600", null), "cbBaudrate").SelectedItem);
        }

        /// <summary>
        /// The Bluetooth entry that ends the connection page's port list is saved with the baud
        /// rate chosen beside it, and the page shows both on the next visit.
        /// </summary>
        [Fact]
        public void ConnectionPageSavesTheBluetoothPort()
        {
            ctlConnectSet page = SavedConnectionPage("9600", "Bluetooth");
            Assert.Equal("9600", Get<ComboBox>(page, "cbBaudrate").SelectedItem);
            Assert.Equal("Bluetooth", Get<ComboBox>(page, "cbPort").SelectedItem);
        }

        /// <summary>
        /// The connection page on a first start, with baud and, unless null, port chosen and
        /// Finish pressed; then the page as it comes up again.
        /// </summary>
        private static ctlConnectSet SavedConnectionPage(string baud, string port)
        {
            string ini = QUADATIA.QUADATIA_IO.CurrentPath + "connectionset.ini";
            string old = File.Exists(ini) ? File.ReadAllText(ini) : null;
            File.Delete(ini);
            frmFrameWizard wizard = new frmFrameWizard();
            wizard.Show();
            try
            {
                wizard.SwitchControl(wizard.ctlConnectSet);
                wizard.CurrentControl = wizard.ctlConnectSet;
                Get<ComboBox>(wizard.ctlConnectSet, "cbBaudrate").SelectedItem = baud;
                if (port != null)
                    Get<ComboBox>(wizard.ctlConnectSet, "cbPort").SelectedItem = port;
                Tap(wizard, "buttonFinish");
                Assert.False(wizard.Visible);
                return new ctlConnectSet();
            }
            finally
            {
                if (old == null)
                    File.Delete(ini);
                else
                    File.WriteAllText(ini, old);
            }
        }

        /// <summary>
        /// Step 7, the rover's data link: with the first network entry stored, leaving the page
        /// keeps the stored VPN login.
        /// </summary>
        [Fact]
        public void RoverDataLinkKeepsTheStoredVpnLogin()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                WirelessSetting saved = (WirelessSetting)Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.Clone();
                WirelessSetting stored = Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting;
                stored.Server = WirelessSetting.ServerType.CORS;
                stored.VPNUserName = "vpnuser";
                stored.VPNPassword = "vpnpass";
                try
                {
                    RoverDataLinkWizard page = new RoverDataLinkWizard();
                    host.Controls.Add(page);
                    Assert.Equal(0, Get<ComboBox>(page, "cbNetWork").SelectedIndex);
                    Dialogs(() => host.Controls.Remove(page));
                    Assert.Equal("vpnuser", Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNUserName);
                    Assert.Equal("vpnpass", Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting.VPNPassword);
                }
                finally
                {
                    Document.EnvironmentSet.QuadatiaRoverSet.WirelessSetting = saved;
                }
            }
        }

        /// <summary>
        /// Step 7, the rover's difference page: leaving it with the cutoff box cleared keeps the
        /// stored cutoff and still saves the rest of the page.
        /// </summary>
        [Fact]
        public void RoverDifferenceLeftWithAnEmptyCutoffSavesTheRest()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                RoverProperty rover = Document.EnvironmentSet.OemRoverSet;
                int cutoff = rover.ecutoff;
                bool gga = rover.GgaNeed;
                RefType refType = rover.RefType_Out;
                try
                {
                    RoverDifferenceWizard page = new RoverDifferenceWizard();
                    host.Controls.Add(page);
                    Get<ComboBox>(page, "cbGPScutoff").Text = "";
                    Get<CheckBox>(page, "cbIsLogGGA").Checked = !gga;
                    host.Controls.Remove(page);
                    Assert.Equal(cutoff, rover.ecutoff);
                    Assert.Equal(!gga, rover.GgaNeed);
                }
                finally
                {
                    rover.ecutoff = cutoff;
                    rover.GgaNeed = gga;
                    rover.RefType_Out = refType;
                }
            }
        }

        /// <summary>
        /// Step 2: the user has the connected receiver opened anew; the wizard tests it, goes on to
        /// its information and subscribes the registration check, whose notice comes with the
        /// receiver's time (message mode: the main window's data message, dispatched here).
        /// </summary>
        [Fact]
        public void ConnectStepOpensTheReceiverAgainAndChecksItsRegistration()
        {
            bool mode = Document.EnvironmentSet.MessageMode;
            if (Program.MainFrame == null)
                Program.MainFrame = new MainForm();
            using (Use(receiver))
            {
                Document.EnvironmentSet.MessageMode = true;
                DallaRia gps = Document.Gps;
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                Get<QUADATIATextBox>(Get<ctlCreateProject>(wizard, "_ctlCreateProject"), "New_ProjectName").Text = "WC" + DateTime.Now.Ticks % 1000000;
                try
                {
                    Assert.Equal(new[] { ElviTor.Properties.Resources.TxtReConnect }, Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.Yes));
                    Assert.True(gps.IsConnected);
                    Assert.Same(Get<ctlGpsInformation>(wizard, "_ctlGpsInfo"), wizard.CurrentControl);
                    List<string> notices = Dialogs(() => Assert.True(StandIn.Within(() =>
                    {
                        gps.Dispatch();
                        return gps.blOverDay;
                    }), "registration not checked"));
                    Assert.StartsWith(ElviTor.Properties.Resources.MSG_REGISTER_OVERDUE, Assert.Single(notices));
                }
                finally
                {
                    Document.GpsMsg.Time.GetNewData -= Program.GetTime;
                    Dialogs(() => Click(wizard, "btCancel_Click"), DialogResult.Yes);
                    // The connect saved message mode to Config.ini.
                    Document.EnvironmentSet.MessageMode = mode;
                    Document.EnvironmentSet.SaveConfig();
                    // The dialogs this step made are finalized now, while nothing draws: without
                    // this the test host crashed (SIGSEGV in native code) about one run in three.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }
    
        /// <summary>
        /// Step 5: a new datum name, confirmed, saves the datum under that name in the new project
        /// and deletes the old name's .sys; Next goes on to the connection page.
        /// </summary>
        [Fact]
        public void CoordinateStepSavesTheDatumUnderItsNewName()
        {
            using (Use(receiver))
            {
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                Get<QUADATIATextBox>(Get<ctlCreateProject>(wizard, "_ctlCreateProject"), "New_ProjectName").Text = "WD" + DateTime.Now.Ticks % 1000000;
                Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.No);
                try
                {
                    string sys = Document.EnvironmentSet.ProjectPath + "\\" + Document.ProjectData.PosConvert.DatumName + ".sys";
                    File.WriteAllText(sys, "");
                    wizard.SwitchControl(wizard.ctlSettingSurveyWizard);
                    Get<QUADATIA.CoordSetCE.CoordSetCE>(wizard.ctlSettingSurveyWizard, "coordSetCE1").DatumName = "Local1";

                    Assert.Equal(new[] { ElviTor.Properties.Resources.TxtDatumChange }, Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.Yes));
                    Assert.Equal("Local1", Document.ProjectData.PosConvert.DatumName);
                    Assert.True(File.Exists(Path.Combine(Document.ProjectData.PosConvert.ProjectPath, "Local1.dam")));
                    Assert.False(File.Exists(sys));
                    Assert.Equal("ctlConnectSet", wizard.CurrentControl.Name);
                }
                finally
                {
                    Dialogs(() => Click(wizard, "btCancel_Click"), DialogResult.Yes);
                    // As in the connect step.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }
    }
}
