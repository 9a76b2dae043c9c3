using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CoordLib;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    [Collection("Receiver")]
    public class ConnectTests : IClassFixture<StandIn>
    {
        readonly StandIn receiver;

        public ConnectTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// GPS setup's connect item: the connection dialog's serial port 17 (the file COM17 in the
        /// working folder, here the stand-in's pseudo-terminal) opens the receiver and reads its
        /// ID; the receiver's time then meets the registration check, which stops the reading.
        /// </summary>
        [Fact]
        public void ConnectReadsTheReceiverAndTheExpiredRegistrationStopsIt()
        {
            string cable = Path.Combine(Environment.CurrentDirectory, "COM17");
            Process.Start("ln", "-sfn " + receiver.Pty + " " + cable).WaitForExit();
            DallaRia old = Document.EnvironmentSet.Gps;
            bool messageMode = Document.EnvironmentSet.MessageMode, showConfig = Document.EnvironmentSet.IsShowHpcConfig;
            Document.EnvironmentSet.MessageMode = false;
            Document.EnvironmentSet.IsShowHpcConfig = true;
            CommLibGlobal.SerialPortType = SerialPortType.COMPlus;
            if (Program.MainFrame == null)
                Program.MainFrame = new MainForm();
            frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
            try
            {
                Dialogs(() => Click(form, "menuItemConnect_Click"), answer: f =>
                {
                    if (f is FrmConnectSet)
                    {
                        Get<ComboBox>(f, "cbHpc").SelectedIndex = 0;
                        Get<ComboBox>(f, "cbOEM").SelectedIndex = 0;
                        Get<ComboBox>(f, "cbPort").SelectedIndex = 16;
                        Click(f, "btnOK_Click");
                    }
                });
                DallaRia gps = Document.EnvironmentSet.Gps;
                Assert.NotSame(old, gps);
                Assert.True(gps.IsConnected);
                Assert.Equal("QD0001", Coord.ReceiverID);

                Assert.True(StandIn.Within(() => gps.blOverDay), "registration not checked");
                // The check's notice waits on the reading thread; once it is answered nothing
                // more is read.
                for (int i = 0; i < 40; i++)
                {
                    Form notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (notice != null)
                    {
                        notice.Invoke(new Action(() => notice.DialogResult = DialogResult.OK));
                        break;
                    }
                    Thread.Sleep(50);
                }
                int fixes = 0;
                Document.GpsMsg.Position.GetNewData += m => fixes++;
                Thread.Sleep(1500);
                Assert.Equal(0, fixes);
            }
            finally
            {
                Document.EnvironmentSet.Gps.Close();
                Document.GpsMsg.Time.GetNewData -= Program.GetTime;
                Document.EnvironmentSet.Gps = old;
                Document.EnvironmentSet.MessageMode = messageMode;
                Document.EnvironmentSet.IsShowHpcConfig = showConfig;
                File.Delete(cable);
            }
        }
    }
}
