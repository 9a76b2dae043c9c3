using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CoordLib;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    [Collection("Receiver")]
    public class ConnectTests : IClassFixture<StandIn>, IDisposable
    {
        readonly StandIn receiver;
        readonly string cable = Path.GetTempFileName();
        readonly DallaRia old = Document.EnvironmentSet.Gps;
        readonly bool messageMode = Document.EnvironmentSet.MessageMode, showConfig = Document.EnvironmentSet.IsShowHpcConfig;

        public ConnectTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// The receiver and the settings (which a connect saves to Config.ini) as they were. The
        /// registration check goes first: closing resets the receiver's data, which raises its
        /// time again (after an earlier demo, a time past the registration: a notice nobody answers).
        /// </summary>
        public void Dispose()
        {
            Document.GpsMsg.Time.GetNewData -= Program.GetTime;
            Document.EnvironmentSet.Gps.Close();
            Document.EnvironmentSet.Gps = old;
            Document.EnvironmentSet.MessageMode = messageMode;
            Document.EnvironmentSet.IsShowHpcConfig = showConfig;
            Document.EnvironmentSet.SaveConfig();
            File.Delete(cable);
            File.Delete("COM17");
        }

        /// <summary>
        /// Connects through GPS setup's connect item: the connection dialog's serial port 17 is the
        /// file COM17 in the working folder, here a link to cable; answer takes the other dialogs.
        /// form is the GPS setup screen that connects (a new one when none is given).
        /// </summary>
        internal static frmGPS Connect(string cable, Action<Form> answer, frmGPS form = null)
        {
            Process.Start("ln", "-sfn " + cable + " " + Path.Combine(Environment.CurrentDirectory, "COM17")).WaitForExit();
            if (Program.MainFrame == null)
                Program.MainFrame = new MainForm();
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            form = form ?? (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
            Dialogs(() => Click(form, "menuItemConnect_Click"), answer: f =>
            {
                if (f is FrmConnectSet)
                {
                    Get<ComboBox>(f, "cbHpc").SelectedIndex = 0;
                    Get<ComboBox>(f, "cbOEM").SelectedIndex = 0;
                    Get<ComboBox>(f, "cbPort").SelectedIndex = 16;
                    Click(f, "btnOK_Click");
                }
                else if (answer != null)
                    answer(f);
            });
            return form;
        }

        /// <summary>
        /// The receiver's time, analysed where the main window takes its data message, meets the
        /// registration check, which tells the user once and stops the reading.
        /// </summary>
        static void MeetsTheExpiredRegistration(DallaRia gps)
        {
            List<string> notices = Dialogs(() => Assert.True(StandIn.Within(() =>
            {
                gps.Dispatch();
                return gps.blOverDay;
            }), "registration not checked"));
            Assert.StartsWith(ElviTor.Properties.Resources.MSG_REGISTER_OVERDUE, Assert.Single(notices));
        }

        /// <summary>
        /// The connect item opens the receiver and reads its ID; the receiver's time then meets
        /// the registration check, which tells the user and stops the reading. The same item,
        /// once confirmed, disconnects; with the handheld's dialog off it connects again.
        /// In normal mode the notice would wait on the port's reading thread with the reading
        /// marked busy, and Close waits for that to end: a test that misses the notice hangs.
        /// </summary>
        [Fact]
        public void ConnectReadsTheReceiverTheExpiredRegistrationStopsItAndDisconnectCloses()
        {
            // Soft settings' message mode: the receiver's data is analysed where the main window
            // takes its data message (Program.GlobalMsgFilter), on the screens' thread.
            Document.EnvironmentSet.MessageMode = true;
            Document.EnvironmentSet.IsShowHpcConfig = true;
            frmGPS form = Connect(receiver.Pty, null);
            DallaRia gps = Document.EnvironmentSet.Gps;
            Assert.NotSame(old, gps);
            Assert.True(gps.IsConnected);
            Assert.Equal("QD0001", Coord.ReceiverID);

            MeetsTheExpiredRegistration(gps);

            // Disconnecting asks first, in the words of the menu's 断开接收机; No keeps the receiver.
            Assert.Equal(new[] { ElviTor.Properties.Resources.Gps_Txt_CheckDisConnect },
                Dialogs(() => Click(form, "menuItemConnect_Click"), DialogResult.No));
            Assert.Contains(ElviTor.Properties.Resources.Gps_frm_MenuTxt_DisConnectGps, ElviTor.Properties.Resources.Gps_Txt_CheckDisConnect);
            Assert.True(gps.IsConnected);
            Dialogs(() => Click(form, "menuItemConnect_Click"), DialogResult.Yes);
            Assert.False(gps.IsConnected);
            Assert.False(Document.Comm.IsOpen);

            // With the handheld's dialog turned off, the next connect takes the saved choice.
            Document.EnvironmentSet.IsShowHpcConfig = false;
            bool asked = false;
            Dialogs(() => Click(form, "menuItemConnect_Click"), answer: f => asked |= f is FrmConnectSet);
            Assert.False(asked);
            Assert.True(Document.Gps.IsConnected);
            form.Close();
        }

        /// <summary>
        /// GPS setup keeps its remote base page; after a disconnect and a new connect the page's
        /// 设置 reaches the receiver connected now.
        /// </summary>
        [Fact]
        public void RemoteBaseSetsTheReceiverConnectedAgain()
        {
            Document.EnvironmentSet.MessageMode = true;
            Document.EnvironmentSet.IsShowHpcConfig = true;
            frmGPS form = Connect(receiver.Pty, null);
            MenuItem remoteBase = Get<MenuItem>(form, "miSetBaseFarend");
            Call(form, "MenuClick", remoteBase, EventArgs.Empty);
            Dialogs(() => Click(form, "menuItemConnect_Click"), DialogResult.Yes);
            Connect(receiver.Pty, null, form);
            Call(form, "MenuClick", remoteBase, EventArgs.Empty);
            ctlSetRemoteBase page = form.Controls.OfType<ctlSetRemoteBase>().Single();
            Get<ComboBox>(page, "ComboBoxGPScutoff").Text = "15";

            Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_SetSucceed }, Dialogs(() => page.buttonSetRemoteBase_Click(page, EventArgs.Empty)));
            Assert.Equal(15, Ask(() => Document.Analyzer.GetElevMask()));
            form.Close();
        }

        /// <summary>
        /// Reconnecting the last Bluetooth receiver, with the handheld's saved link and the
        /// Bluetooth module's choice (the receiver's address and the port it came on), opens the
        /// link through the module without a window, tests the receiver and meets the registration
        /// check.
        /// </summary>
        [Fact]
        public void ConnectLastReachesTheReceiverOverBluetoothAndItsExpiredRegistration()
        {
            string saved = Document.EnvironmentSet.ApplicationPath + "data/stkConfig.dat", choice = Document.EnvironmentSet.ApplicationPath + "BluetoothConfig";
            Directory.CreateDirectory(Path.GetDirectoryName(saved));
            File.WriteAllText(saved, "");
            File.WriteAllLines(choice, new[] { "IC", "0017E9303031", receiver.Pty + ",115200" });
            Document.EnvironmentSet.MessageMode = true;
            if (Program.MainFrame == null)
                Program.MainFrame = new MainForm();
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            try
            {
                frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
                Assert.Empty(Dialogs(() => Click(form, "miConnectLast_Click")));
                DallaRia gps = Document.EnvironmentSet.Gps;
                Assert.True(gps.IsConnected);
                Assert.Equal("QD0001", Coord.ReceiverID);
                MeetsTheExpiredRegistration(gps);
                form.Close();
            }
            finally
            {
                File.Delete(saved);
                File.Delete(choice);
            }
        }

        /// <summary>
        /// Behind the port nothing answers: the user cancels the receiver test, the port is
        /// closed and the receiver stays disconnected.
        /// </summary>
        [Fact]
        public void CancellingTheTestOfAReceiverThatDoesNotAnswerLeavesItDisconnected()
        {
            Document.EnvironmentSet.IsShowHpcConfig = true;
            Connect(cable, f =>
            {
                // Once the version has been asked for.
                StandIn.Within(() => File.ReadAllText(cable).Contains("##GV"));
                Click(f, "picCancel_Click");
            }).Close();
            Assert.NotSame(old, Document.EnvironmentSet.Gps);
            Assert.False(Document.EnvironmentSet.Gps.IsConnected);
        }

        /// <summary>
        /// The module page of a rover shows the receiver's radio module and asks the receiver for
        /// its settings every second (a stale work mode comes back as the receiver's); a reported
        /// module turns the menu's module item on.
        /// </summary>
        [Fact]
        public void ModulePageOfARoverAsksTheReceiverEachSecond()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Assert.Equal(WorkMode.Move, Document.GpsQuadatiaMsg.WorkMode);
                ctlModuleInfo page = new ctlModuleInfo();
                host.Controls.Add(page);
                host.Show();
                Assert.Equal("GL330E-400M", Get<Label>(page, "lab_Type").Text);
                Assert.Equal(ElviTor.Properties.Resources.TxtModualErrorMark_Normal, Get<Label>(page, "lab_ErrMark").Text);
                Assert.Equal(Document.GpsQuadatiaMsg.RadioChannel.ToString(), Get<Label>(page, "lab_Channel").Text);
                Assert.Equal("1.2", Get<Label>(page, "lab_FW").Text);
                Assert.InRange(int.Parse(Get<Label>(page, "lab_Power").Text), 42, 44);
                Document.GpsQuadatiaMsg.WorkMode = WorkMode.Static;
                Assert.True(StandIn.Within(() => Document.GpsQuadatiaMsg.WorkMode == WorkMode.Move), "not asked");
                host.Controls.Remove(page);

                frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
                Call(form, "contextMenu1_Popup", null, EventArgs.Empty);
                Assert.True(Get<MenuItem>(form, "miModInfo").Enabled);
                Assert.True(Get<MenuItem>(form, "miCommTest").Enabled);
            }
        }

        /// <summary>
        /// The module page of a rover closed while its refresh waits for the receiver (the link
        /// busy reading, so the query takes half a second): the refresh ends through its handler.
        /// An exception escaping it would end the program; this test host swallows it, and the
        /// refresh's flag, left set, shows it.
        /// </summary>
        [Fact]
        public void ModulePageClosedWhileItAsksTheReceiverEndsItsRefresh()
        {
            using (Use(receiver))
            {
                Form host = new Form();
                ctlModuleInfo page = new ctlModuleInfo();
                host.Controls.Add(page);
                host.Show();
                CommTransStatus link = Document.Gps.QuadatiaCmd.CTS;
                link.Status = CommTransStatus.RunStatus.Reading;
                try
                {
                    Assert.True(StandIn.Within(() => Get<bool>(page, "IsUpdating")));
                    host.Dispose();
                    System.Threading.Thread.Sleep(1000);
                    Assert.False(Get<bool>(page, "IsUpdating"));
                }
                finally
                {
                    link.Status = CommTransStatus.RunStatus.Idle;
                    // Disposed with its form, the page was never detached, so its timer still runs.
                    Get<Timer>(page, "myTimer").Dispose();
                }
            }
        }

        /// <summary>
        /// The 10-second keep-alive (Program.LightTimerProc): an older receiver gets $PZHDDR, one
        /// from hardware version 8 the survey voice packet over a serial link, a closed link
        /// nothing. The link is a file here, so that what went over it can be read.
        /// </summary>
        [Fact]
        public void KeepAliveWritesTheCommandOrTheVoicePacketWhileConnected()
        {
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            Action tick = () => typeof(Program).GetMethod("LightTimerProc", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null });
            Assert.True(gps.Open(null, null, cable + ",115200", GpsCfg.CommType.Serial));
            Document.EnvironmentSet.Gps = gps;
            long start = new FileInfo(cable).Length;
            tick();
            gps.QuadatiaCmd.Setting.HardwareVersion = 8;
            tick();
            Assert.Equal("$PZHDDR\r\n$$IH\x01\x00\x02\x02\r\n", Encoding.ASCII.GetString(File.ReadAllBytes(cable).Skip((int)start).ToArray()));
            gps.Close();
            start = new FileInfo(cable).Length;
            tick();
            Assert.Equal(start, new FileInfo(cable).Length);
        }
    }
}
