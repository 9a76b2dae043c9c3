using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    /// <summary>
    /// GPS setup's base and rover screens, as frmGPS shows them, against the receiver stand-in.
    /// </summary>
    [Collection("Receiver")]
    public class SetupTests : IClassFixture<StandIn>
    {
        readonly StandIn receiver;

        public SetupTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// The typed position goes to the receiver, which holds it as a base, and the base point
        /// (at the ground mark, below the antenna) lands in the control library.
        /// </summary>
        [Fact]
        public void SetBaseSendsTheTypedPositionAndAddsTheBasePoint()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.ProjectData.Regulate.IsUsing = false;
                ctlSetBase.IsConfimedAnt = false;
                ctlSetBase page = new ctlSetBase();
                host.Controls.Add(page);
                Assert.True(StandIn.Within(() => Get<bool>(page, "IsUndulationValid")), "no position");
                ctlBaseLocation location = Get<ctlBaseLocation>(page, "_ctlLocation");
                string name = "B" + DateTime.Now.Ticks % 100000;
                Get<QUADATIATextBox>(location, "tbName").Text = name;
                Box(location, "tbB", 31.25 * Math.PI / 180);
                Box(location, "tbL", 121.45 * Math.PI / 180);
                Box(location, "tbH", 30);

                // A typed antenna height confirms the antenna, so no antenna dialog comes up.
                Get<QUADATIATextBox>(location, "tbAntH").Text = "1.5";

                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_SetSucceed }, Dialogs(() => Click(page, "buttonSetBase_Click")));
                Assert.Equal(1.5, Document.EnvironmentSet.AntBase.PoleSlantHeight, 9);
                Assert.True(Document.Gps.QuadatiaCmd.GetSetting());
                Assert.Equal(WorkMode.BaseStation, Document.GpsQuadatiaMsg.WorkMode);
                GpsPoint p = Document.GpsMsg.Position.Data;
                Assert.True(StandIn.Within(() => Math.Abs(p.Blh84.B * 180 / Math.PI - 31.25) < 1e-9), "not fixed");
                Assert.Equal(GpsPositionType.Manual, p.PositionType);
                ControlPoint stored = Document.ProjectData.ListControl.Cast<ControlPoint>().Single(c => c.PointName == name);
                Assert.Equal(30, stored.Blh.H, 9);
            }
        }

        /// <summary>
        /// The rover's radio channel from the data-link page reaches the receiver with the rover
        /// mode.
        /// </summary>
        [Fact]
        public void SetRoverSendsTheRadioChannel()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.Gps.QuadatiaCmd.SetBase(new QuadatiaBaseProperty { Channel = 3 });
                ctlSetRover page = new ctlSetRover();
                host.Controls.Add(page);
                RoverDataLink link = Get<RoverDataLink>(page, "_ctlDatalink");
                Get<ComboBox>(link, "cbDataLinkMode").SelectedIndex = 0;
                Box(link, "tbChannel", 7);

                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_SetSucceed }, Dialogs(() => page.buttonSetRover_Click(page, EventArgs.Empty)));
                Assert.True(Document.Gps.QuadatiaCmd.GetSetting());
                Assert.Equal(WorkMode.RoverStation, Document.GpsQuadatiaMsg.WorkMode);
                Assert.Equal(7, Document.GpsQuadatiaMsg.RadioChannel);
            }
        }

        /// <summary>
        /// The satellites page's elevation mask reaches the receiver's board.
        /// </summary>
        [Fact]
        public void SatellitesPageSetsTheElevationMask()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctlGpsStatus page = new ctlGpsStatus();
                host.Controls.Add(page);
                Get<TrackBar>(page, "trackBarLimitedEle").Value = 25;

                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_ecutoffchanged }, Dialogs(() => Click(page, "btSetEcutoff_Click")));
                Assert.Equal(25, Ask(() => Document.Analyzer.GetElevMask()));
                Assert.Equal(25, Document.EnvironmentSet.OemRoverSet.ecutoff);
            }
        }

        /// <summary>
        /// A satellite south of the station is drawn inside the sky plot, whose sky is a square as
        /// wide as the plot.
        /// </summary>
        [Fact]
        public void SkyPlotShowsTheSouthernSky()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctlGpsStatus page = new ctlGpsStatus();
                host.Controls.Add(page);
                host.Show();
                Click(page, "btSkyview_Click");
                ctlSkyPloter plot = Get<ctlSkyPloter>(page, "ctlSkyPloter1");
                satellite south = null;
                Assert.True(StandIn.Within(() => (south = plot.Ephemeris.Find(s => s.Elevation >= plot.LimitedElevation && s.Azimuth > 135 && s.Azimuth < 225)) != null), "no satellite in the south");

                double x = 0, y = 0;
                plot.AzinEle2XY(south.Azimuth, south.Elevation, plot.Width, ref x, ref y);
                Assert.True(plot.ClientRectangle.Contains((int)x, (int)y) && plot.Parent.ClientRectangle.Contains(plot.Bounds),
                    "satellite " + south.Prn + " at " + (int)x + "," + (int)y + " outside the plot " + plot.Bounds);
            }
        }

        /// <summary>
        /// A command typed in the console reaches the board, and the console shows what the
        /// receiver sends.
        /// </summary>
        [Fact]
        public void ConsoleSendsTheTypedCommandAndShowsTheStream()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctl_gps_Console page = new ctl_gps_Console();
                host.Controls.Add(page);
                host.Show();
                Get<TextBox>(page, "tbSend").Text = "ELEVATIONSECUTOFF 12";
                Get<CheckBox>(page, "cbNewline").Checked = true;

                Click(page, "btnSend_Click");
                Assert.True(StandIn.Within(() => Get<TextBox>(page, "tbGet").Text.Length > 0), "nothing shown");
                Assert.Equal(12, Ask(() => Document.Analyzer.GetElevMask()));
            }
        }

        /// <summary>
        /// Static recording starts on the receiver under the typed file name and stops into its
        /// file list; a missing antenna height starts nothing.
        /// </summary>
        [Fact]
        public void StaticPageRecordsUnderTheTypedName()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctlSetStatic page = new ctlSetStatic();
                host.Controls.Add(page);
                string name = (100 + DateTime.Now.Ticks % 900).ToString();
                Box(page, "tbInterval", 5);
                Box(page, "tbCutOff", 15);
                Get<QUADATIATextBox>(page, "tbFileName").Text = name;
                Get<QUADATIATextBox>(page, "tbAntH").Text = "";
                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_InvalidInput }, Dialogs(() => Click(page, "btnSetStatic_Click")));

                Box(page, "tbAntH", 1.5);
                Assert.Empty(Dialogs(() => Click(page, "btnSetStatic_Click")));
                ProtocolDallaRia cmd = Document.Gps.QuadatiaCmd;
                string recording = string.Empty;
                DateTime start = DateTime.MinValue;
                uint size = 0, seconds = 0;
                bool on = false;
                Assert.True(cmd.Static_RecordingState(ref recording, ref start, ref size, ref seconds, ref on));
                Assert.True(on);
                Assert.Equal(name, recording);
                int interval = 0, cutoff = 0;
                Assert.True(cmd.Static_GetStatic(ref interval, ref cutoff));
                Assert.Equal(5, interval);
                Assert.Equal(15, cutoff);

                Click(page, "btnSetStatic_Click");
                Assert.True(cmd.Static_RecordingState(ref recording, ref start, ref size, ref seconds, ref on));
                Assert.False(on);
            }
        }

        /// <summary>
        /// Set base automatic: the known point, less the base position the receiver reports (at
        /// the ground mark), becomes the project's correction.
        /// </summary>
        [Fact]
        public void SetBaseAutomaticTurnsTheKnownPointIntoTheCorrection()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.ProjectData.Regulate = new RegulatePoint();
                Document.Analyzer.FixNone();
                ctlSetAutomatic page = SetAutomaticShowingTheBase(host);
                BLH base84 = Get<BLH>(page, "_blh");
                Get<CheckBox>(page, "checkBoxXYH").Checked = false;
                Box(page, "tbDstX", base84.B - 1e-7);
                Box(page, "tbDstY", base84.L + 2e-7);
                Box(page, "tbDstH", base84.H - 1.8);
                Box(page, "tbAntennaHeight", 1.5);

                try
                {
                    Assert.Single(Dialogs(() => Call(page, "btSetBaseAutomatic_Click", page, EventArgs.Empty)));
                    RegulatePoint correction = Document.ProjectData.Regulate;
                    Assert.True(correction.IsUsing);
                    Assert.Equal(1e-7, correction.Db, 12);
                    Assert.Equal(-2e-7, correction.Dl, 12);
                    Assert.Equal(0.3, correction.Dh, 6);
                }
                finally
                {
                    // The project is saved with it: later tests start from no correction.
                    Document.ProjectData.Regulate = new RegulatePoint();
                    Document.ProjectData.SaveProject();
                }
            }
        }

        /// <summary>
        /// The set-base-automatic page in the host, once it shows the base the receiver reports
        /// (in XYZ; the page shows it as BLH).
        /// </summary>
        static ctlSetAutomatic SetAutomaticShowingTheBase(Form host)
        {
            ctlSetAutomatic page = new ctlSetAutomatic();
            host.Controls.Add(page);
            host.Show();
            Assert.True(StandIn.Within(() => Math.Abs(Get<BLH>(page, "_blh").B * 180 / Math.PI - StandIn.Lat) < 1e-6), "no base position");
            return page;
        }

        /// <summary>
        /// Set base automatic pressed without opening the antenna dialog takes the base antenna's
        /// pole height off the base position the receiver reports.
        /// </summary>
        [Fact]
        public void SetBaseAutomaticTakesTheBaseAntennaHeightWithoutItsDialog()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.ProjectData.Regulate = new RegulatePoint();
                Document.Analyzer.FixNone();
                double pole = Document.EnvironmentSet.AntBase.PoleVerticalHeight;
                Document.EnvironmentSet.AntBase.PoleVerticalHeight = 1.5;
                ctlSetAutomatic page = SetAutomaticShowingTheBase(host);
                BLH base84 = Get<BLH>(page, "_blh");
                Get<CheckBox>(page, "checkBoxXYH").Checked = false;
                Box(page, "tbDstX", base84.B);
                Box(page, "tbDstY", base84.L);
                Box(page, "tbDstH", base84.H - 1.8);

                try
                {
                    Assert.Single(Dialogs(() => Call(page, "btSetBaseAutomatic_Click", page, EventArgs.Empty)));
                    Assert.Equal(0.3, Document.ProjectData.Regulate.Dh, 6);
                }
                finally
                {
                    Document.EnvironmentSet.AntBase.PoleVerticalHeight = pole;
                    Document.ProjectData.Regulate = new RegulatePoint();
                    Document.ProjectData.SaveProject();
                }
            }
        }

        /// <summary>
        /// The base the receiver reports is stored, through the point editor, in the store
        /// library and its file.
        /// </summary>
        [Fact]
        public void BaseInfoStoresTheBasePosition()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.Analyzer.FixNone();
                ctl_gps_BaseInfo page = new ctl_gps_BaseInfo();
                host.Controls.Add(page);
                host.Show();
                Assert.True(StandIn.Within(() => Math.Abs(Get<BLH>(page, "baseBLH").B * 180 / Math.PI - StandIn.Lat) < 1e-6), "no base position");
                // Longer than the 3 s the program keeps a receiver's data: the base stays shown,
                // a few metres from the rover.
                Ask(() => { System.Threading.Thread.Sleep(4000); return true; });
                CustomListView rows = Get<CustomListView>(page, "listviewDetials");
                Assert.StartsWith("31°12′00", rows[0, 1]);
                Assert.InRange(double.Parse(rows[3, 1].TrimEnd('m')), 0, 5);
                string name = "BI" + DateTime.Now.Ticks % 100000;

                Dialogs(() => Click(page, "btnSave_Click"), answer: f =>
                {
                    Get<QUADATIATextBox>(f, "tbPointFamilyName").Text = name;
                    Get<QUADATIATextBox>(f, "tbAntennaHeight").Text = "0";
                    Click(f, "btnOK_Click");
                });
                StorePoint stored = Document.ProjectData.ListStore.Cast<StorePoint>().Last();
                Assert.Equal(name, stored.PointName);
                Assert.Equal(StandIn.Lat, stored.Blh84.B * 180 / Math.PI, 6);
                Assert.Contains(name, File.ReadAllText(Document.ProjectData.ListStore.FileFullPath));
                Document.ProjectData.ListStore.Remove(stored);
                Document.ProjectData.ListStore.SaveFile();
            }
        }

        /// <summary>
        /// The base's network data link: a server added in the server address editor (which keeps
        /// its list in a file) goes to the receiver; a wrong city number sends nothing.
        /// </summary>
        [Fact]
        public void BaseDataLinkSendsTheServerFromTheEditor()
        {
            string list = Document.EnvironmentSet.ApplicationPath + "Servers.dat";
            File.Delete(list);
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctlBaseDataLink page = new ctlBaseDataLink();
                host.Controls.Add(page);
                Get<ComboBox>(page, "cbDataLinkMode").SelectedIndex = 1;
                Get<ComboBox>(page, "cbWirelessType").SelectedIndex = 0;
                Get<ComboBox>(page, "cbNetWork").SelectedIndex = 0;
                Dialogs(() => Click(page, "btServerAddress_Click"), answer: f =>
                {
                    Get<QUADATIATextBox>(f, "tbServerName").Text = "Site";
                    Get<QUADATIATextBox>(f, "tbAPN").Text = "CMNET";
                    Get<QUADATIATextBox>(f, "tbServerIP").Text = "127.0.0.1";
                    Get<QUADATIATextBox>(f, "tbServerPort").Text = "2102";
                    Click(f, "btAdd_Click");
                    Click(f, "btSave_Click");
                });

                // The city number takes seven digits: with six nothing is sent.
                Get<QUADATIATextBox>(page, "tbWorkGroup").Text = "1";
                Get<QUADATIATextBox>(page, "tbCityNumer").Text = "123456";
                Assert.Empty(Dialogs(() => Click(page, "btSetDataLink_Click")));
                ProtocolDallaRia cmd = Document.Gps.QuadatiaCmd;
                Assert.True(cmd.GetDataLink());
                Assert.NotEqual(2102, cmd.Msg.Wireless.Port);

                Get<QUADATIATextBox>(page, "tbCityNumer").Text = "1234567";
                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_DateLink_SetSucess }, Dialogs(() => Click(page, "btSetDataLink_Click")));
                Assert.True(cmd.GetDataLink());
                Assert.Equal("127.0.0.1", cmd.Msg.Wireless.IPString);
                Assert.Equal(2102, cmd.Msg.Wireless.Port);
                Assert.Equal("CMNET", cmd.Msg.Wireless.ISP);
                ListView servers = Get<ListView>(new frmServerAddressEditor("", "", ""), "lvServers");
                Assert.Equal("Site", servers.Items.Cast<ListViewItem>().Single().Text);
            }
        }

        /// <summary>
        /// A blank line in the server address file: the editor lists the servers after it and
        /// saves them back.
        /// </summary>
        [Fact]
        public void ServerEditorKeepsTheServersAfterABlankLine()
        {
            string list = Document.EnvironmentSet.ApplicationPath + "Servers.dat";
            File.WriteAllLines(list, new[] { "A:A:CMNET:127.0.0.1:2101", "", "B:B:CMNET:127.0.0.2:2102" }, System.Text.Encoding.Unicode);
            try
            {
                Dialogs(() => Click(new frmServerAddressEditor("CMNET", "127.0.0.1", "2101"), "btSave_Click"));
                ListView servers = Get<ListView>(new frmServerAddressEditor("", "", ""), "lvServers");
                Assert.Equal(new[] { "A", "B" }, servers.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            finally
            {
                File.Delete(list);
            }
        }

        /// <summary>
        /// The CORS page lists the caster's source table through the receiver and keeps the
        /// chosen node and login; while the receiver's network link is down it says so.
        /// </summary>
        [Fact]
        public void CorsPageListsTheSourceTableAndKeepsTheChosenNode()
        {
            using (Use(receiver))
            using (frmSetCORS form = new frmSetCORS())
            {
                form.Show();
                Call(form, "Initialize");
                ListView nodes = Get<ListView>(form, "lvNodes");
                Document.Gps.QuadatiaCmd.SetDirect(false);
                Click(form, "btGetNodesList_Click");
                Assert.True(StandIn.Within(() => Get<Label>(form, "lbStatus").Text == ElviTor.Properties.Resources.Txt_GPRSConnectFailed));
                Assert.Empty(nodes.Items);

                // The receiver's modem link up.
                Document.Gps.QuadatiaCmd.SetDirect(true);
                Click(form, "btGetNodesList_Click");
                Assert.True(StandIn.Within(() => nodes.Items.Count == 3), "no source table");
                nodes.Items[2].Selected = true;
                Get<QUADATIATextBox>(form, "tbUserName").Text = "user";
                Get<QUADATIATextBox>(form, "tbPassWord").Text = "pass";
                Click(form, "btSave_Click");
                Assert.Equal("CMR", form.wirelesssettings.CorsNodeString);
                Assert.Equal("user:pass", form.wirelesssettings.UserAndPassword);
                Document.Gps.QuadatiaCmd.SetDirect(false);
            }
        }

        /// <summary>
        /// The remote base: the typed position and elevation mask go to the board, which holds
        /// the position fixed.
        /// </summary>
        [Fact]
        public void RemoteBaseFixesTheTypedPosition()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctlSetRemoteBase page = new ctlSetRemoteBase();
                host.Controls.Add(page);
                Box(page, "tb_BLH_B", 31.21 * Math.PI / 180);
                Box(page, "tb_BLH_L", 121.51 * Math.PI / 180);
                Box(page, "tb_BLH_H", 18);
                Get<ComboBox>(page, "ComboBoxBaseType").SelectedIndex = 0;
                Get<ComboBox>(page, "ComboBoxRefType").SelectedIndex = 3;
                Get<ComboBox>(page, "ComboBoxGPScutoff").Text = "15";

                Assert.Single(Dialogs(() => page.buttonSetRemoteBase_Click(page, EventArgs.Empty)));
                Assert.Equal(15, Ask(() => Document.Analyzer.GetElevMask()));
                Document.Analyzer.LogPos(LogType.interval, 1);
                GpsPoint p = Document.GpsMsg.Position.Data;
                Assert.True(StandIn.Within(() => p.PositionType == GpsPositionType.Manual && Math.Abs(p.Blh84.B * 180 / Math.PI - 31.21) < 1e-9), "not fixed");
                Assert.Equal(121.51, p.Blh84.L * 180 / Math.PI, 9);
            }
        }
    }
}
