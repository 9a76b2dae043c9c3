/*
 * Runs the receiver library against the stub receiver that StandIn starts, over a TCP link and a
 * serial pseudo-terminal. The tests read settings and positions, reconnect, record static data,
 * set a base and use the Bluetooth paths. The three test classes share the "Receiver" collection,
 * so none of them runs alongside another, and each class gets its own StandIn fixture with its own
 * port and terminal. Each test closes its link in finally, even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using QUADATIA;
using QUADATIA.Data;
using System.Windows.Forms;
using Xunit;

namespace ElviTor.Tests.Receiver
{
    /// <summary>
    /// Tests here change static CommLibGlobal settings, so this collection is kept from running in
    /// parallel with others.
    /// </summary>
    [CollectionDefinition("Receiver", DisableParallelization = true)]
    public class ReceiverCollection
    {
    }

    [Collection("Receiver")]
    public class ReceiverTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// Built by xUnit once for this class and disposed after its last test.
        /// </summary>
        private readonly StandIn receiver;

        public ReceiverTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        [Fact]
        public void ConnectsOverTheNetworkAndReadsTheExpiredRegistration()
        {
            DallaRia gps = receiver.Connect(true);
            try
            {
                Assert.Equal("QD0001", gps.QuadatiaCmd.Setting.Id);
                Assert.Equal(6.0, gps.QuadatiaCmd.Setting.HardwareVersion);
                Assert.Equal(new DateTime(2015, 6, 30), gps.QuadatiaCmd.Setting.RegistedDate);
                Assert.True(gps.QuadatiaCmd.Setting.RegistedDate < DateTime.Today);
                Assert.Equal(GPSBordType.NovAtel, gps.QuadatiaCmd.Setting.GpsBordType);
                Assert.Equal("3.900", gps.DataAnalyzer.Msg.GpsInformation.Data.Firmware);
                Assert.Equal(2101, gps.QuadatiaCmd.Msg.Wireless.Port);
            }
            finally
            {
                gps.Close();
            }
        }

        [Fact]
        public void ConnectsOverASerialPortAndItsPositionsReachGpsData()
        {
            DallaRia gps = receiver.Connect(false);
            try
            {
                Assert.Equal(6.0, gps.QuadatiaCmd.Setting.HardwareVersion);
                // p is read once and then watched, so the wait below succeeds only if the analyser
                // updates this same object in place.
                gps.DataAnalyzer.LogPos(LogType.interval, 1);
                GpsPoint p = gps.DataAnalyzer.Msg.Position.Data;
                // A demo run earlier in this process leaves one demo position: wait for the stand-in's own.
                Assert.True(StandIn.Within(() => Math.Abs(p.Blh84.B * 180 / Math.PI - StandIn.Lat) < 0.01), "no BESTPOS");
                // Latitude and longitude arrive in radians; multiplying by 180/π gives degrees,
                // which are compared to nine decimals.
                Assert.Equal(StandIn.Lat, p.Blh84.B * 180 / Math.PI, 9);
                Assert.Equal(StandIn.Lon, p.Blh84.L * 180 / Math.PI, 9);
                Assert.Equal(StandIn.Height, p.Blh84.H, 3);
                Assert.NotEqual(0, p.SolutionUsedNum[0]);
            }
            finally
            {
                gps.Close();
            }
        }

        [Fact]
        public void AQueryWhileDisconnectedLeavesPositionsComingAfterReconnecting()
        {
            DallaRia gps = receiver.Connect(false);
            try
            {
                // The link is closed and queried while closed, then reopened; Within keeps
                // retrying Open for up to 5 s until it returns true.
                gps.Close();
                gps.DataAnalyzer.GetElevMask();
                Assert.True(StandIn.Within(() => gps.Open(null, null, receiver.Pty + ",115200", GpsCfg.CommType.Serial)));
                bool got = false;
                // The handler is attached after reopening, so only a position arriving on the new
                // link sets the flag.
                gps.DataAnalyzer.Msg.Position.GetNewData += delegate(GpsPoint m) { got = true; };
                gps.DataAnalyzer.LogPos(LogType.interval, 1);
                Assert.True(StandIn.Within(() => got), "no position after reconnecting");
            }
            finally
            {
                gps.Close();
            }
        }

        [Fact]
        public void RecordsStaticDataAndListsTheFile()
        {
            DallaRia gps = receiver.Connect(true);
            try
            {
                ProtocolDallaRia cmd = gps.QuadatiaCmd;
                // Interval 5 and cutoff 15 are written, then read back through ref parameters.
                Assert.True(cmd.Static_SetStatic(5, 15));
                int interval = 0, cutoff = 0, code;
                Assert.True(cmd.Static_GetStatic(ref interval, ref cutoff));
                Assert.Equal(5, interval);
                Assert.Equal(15, cutoff);

                // Static_Start returns true whether the receiver accepts or refuses; its answer
                // comes through code, and 0 is the accepted start.
                Assert.True(cmd.Static_Start(1500, "T001", out code));
                Assert.Equal(0, code);
                // A second start while recording is answered with the receiver's refusal code.
                Assert.True(cmd.Static_Start(1500, "T002", out code));
                Assert.Equal(1, code);
                string name = string.Empty;
                DateTime start = DateTime.MinValue;
                uint size = 0, seconds = 0;
                bool recording = false;
                // Fills in the name, start time, size, seconds and flag through ref; the name must
                // be the first start's T001, not the refused T002.
                Assert.True(cmd.Static_RecordingState(ref name, ref start, ref size, ref seconds, ref recording));
                Assert.True(recording);
                Assert.Equal("T001", name);

                Assert.True(cmd.Static_Stop());
                List<string> names = new List<string>();
                List<DateTime> times = new List<DateTime>();
                List<int> sizes = new List<int>();
                uint total = 0;
                // Asks for up to 8 files from index 0, and the stopped recording must be among
                // them.
                Assert.True(cmd.Static_GetFileList(0, 8, ref names, ref times, ref sizes, ref total));
                Assert.Contains("T001", names);
                Assert.True(cmd.Static_RecordingState(ref name, ref start, ref size, ref seconds, ref recording));
                Assert.False(recording);
            }
            finally
            {
                gps.Close();
            }
        }
    }

    [Collection("Receiver")]
    public class ReceiverBaseTests : IClassFixture<StandIn>
    {
        private readonly StandIn receiver;

        public ReceiverBaseTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        [Fact]
        public void SetsABaseAndReadsItsPositionBack()
        {
            DallaRia gps = receiver.Connect(false);
            try
            {
                BaseProperty bp = new BaseProperty();
                // Latitude and longitude are given in radians, for 31.25 and 121.45 degrees.
                bp.BLH84 = new BLH { B = 31.25 * Math.PI / 180, L = 121.45 * Math.PI / 180, H = 30 };
                bp.UndulationHeight = 9.5;
                string error = string.Empty;
                // A failed SetBase leaves its reason in error, which becomes the assertion
                // message.
                Assert.True(gps.SetBase(bp, new QuadatiaBaseProperty { Channel = 3 }, ref error), error);

                // GetSetting reads the settings afresh from the receiver, so mode and channel
                // reflect what SetBase wrote.
                Assert.True(gps.QuadatiaCmd.GetSetting());
                Assert.Equal(WorkMode.BaseStation, gps.QuadatiaCmd.Setting.WorkMode);
                Assert.Equal(3, gps.QuadatiaCmd.Setting.RadioChannel);
                gps.DataAnalyzer.LogPos(LogType.interval, 1);
                GpsPoint p = gps.DataAnalyzer.Msg.Position.Data;
                Assert.True(StandIn.Within(() => Math.Abs(p.Blh84.B * 180 / Math.PI - 31.25) < 1e-9), "no fixed position");
                Assert.Equal(GpsPositionType.Manual, p.PositionType);
                Assert.Equal(121.45, p.Blh84.L * 180 / Math.PI, 9);
                Assert.Equal(30, p.Blh84.H, 3);
            }
            finally
            {
                gps.Close();
            }
        }
    }

    [Collection("Receiver")]
    public class ReceiverBluetoothTests : IClassFixture<StandIn>
    {
        private readonly StandIn receiver;

        public ReceiverBluetoothTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// A Bluetooth link goes by the controller's ID and registration (ZCore) and the board's
        /// answer to log fixb, not by the receiver's vendor commands.
        /// </summary>
        [Fact]
        public void BluetoothLinkTakesTheControllersExpiredRegistration()
        {
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            gps.IsMessageMode = false;
            // The link is created and opened as serial over the pseudo-terminal, but _commType is
            // set to BlueTooth so that TestDallaRia takes the Bluetooth path.
            gps._commType = GpsCfg.CommType.BlueTooth;
            // AutoDetect is static and shared, so it is restored in finally.
            CommLibGlobal.AutoDetect = false;
            try
            {
                Assert.True(gps.Open(null, null, receiver.Pty + ",115200", GpsCfg.CommType.Serial));
                Assert.True(gps.TestDallaRia(null, true));
                // The Id must equal the controller's ZCore ID and also be non-empty, so two empty
                // IDs cannot pass.
                Assert.Equal(ZCore.Instance.ID, gps.QuadatiaCmd.Setting.Id);
                Assert.NotEqual(string.Empty, gps.QuadatiaCmd.Setting.Id);
                Assert.Equal(new DateTime(2014, 12, 31), gps.QuadatiaCmd.Setting.RegistedDate);
            }
            finally
            {
                CommLibGlobal.AutoDetect = true;
                gps.Close();
            }
        }

        [Fact]
        public void BluetoothSearchFindsTheReceiverAndConnects()
        {
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            ICommunication comm = CommLibGlobal.CreateSerialPortInstance();
            comm.DeviceSetting = receiver.Pty + ",115200";
            Assert.True(comm.Open());
            try
            {
                frmBTSearch search = new frmBTSearch(comm);
                ListBox found = (ListBox)search.Controls.Find("listBtItems", true)[0];
                Button connect = (Button)search.Controls.Find("btnConnect", true)[0];
                // A Windows Forms timer ticks on the UI thread every 200 ms while ShowDialog runs
                // its modal loop.
                Timer step = new Timer { Interval = 200 };
                int ticks = 0;
                step.Tick += (s, e) =>
                {
                    // The first tick clicks Search. Later ticks wait until an item is listed and
                    // Connect is enabled, then select the first item and connect. After 100 ticks,
                    // about 20 s, the dialog is cancelled and the OK assertion fails.
                    if (ticks++ == 0)
                        ((Button)search.Controls.Find("btnSearch", true)[0]).PerformClick();
                    else if (found.Items.Count > 0 && connect.Enabled)
                    {
                        found.SelectedIndex = 0;
                        connect.PerformClick();
                    }
                    else if (ticks > 100)
                        search.DialogResult = DialogResult.Cancel;
                };
                // Starting the timer on Shown makes the first click land on a dialog that is
                // already on screen.
                search.Shown += (s, e) => step.Start();
                Assert.Equal(DialogResult.OK, search.ShowDialog());
                step.Dispose();
                Assert.Equal("QD0001", ((string)found.Items[0]).Trim());
            }
            finally
            {
                comm.Close();
            }
        }
    }
}
