using System;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    [Collection("Receiver")]
    public class GpsFormTests : IClassFixture<StandIn>
    {
        readonly StandIn receiver;

        public GpsFormTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// GPS setup opens on the receiver information, which names the receiver; its set-base
        /// button brings up the set-base screen.
        /// </summary>
        [Fact]
        public void InformationPageShowsTheReceiverAndLeadsToSetBase()
        {
            using (Use(receiver))
            using (Form boss = new Form())
            {
                frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
                form.Boss = boss;
                form.Show();
                Call(form, "Initialize");
                ctl_gps_Information info = Get<ctl_gps_Information>(form, "gpsinfor");
                Assert.Contains(info, form.Controls.Cast<Control>());
                info.Refresh();
                Assert.Equal("QD0001", Get<Label>(info, "lbStatus").Text);
                // The receiver's voltage, in volts (its battery between 6.8 and 8.2 V).
                Assert.InRange(double.Parse(Get<Label>(info, "lb33").Text.Split(' ')[1]), 6.8, 8.2);
                Assert.True(info.Setbase.Enabled);

                Click(info, "Setbase_Click");
                Assert.Single(form.Controls.OfType<ctlSetBase>());
                Assert.DoesNotContain(info, form.Controls.Cast<Control>());
                form.Close();
            }
        }

        /// <summary>
        /// The base and rover differential pages open on the formats the board reports for its
        /// port: what it sends as a base, what it takes as a rover.
        /// </summary>
        [Fact]
        public void DifferencePagesShowTheBoardsFormats()
        {
            using (Use(receiver))
            using (Form boss = new Form())
            {
                Document.Analyzer.WriteLine("INTERFACEMODE COM1 RTCM3 RTCM ON");
                GpsInformation board = new GpsInformation();
                Assert.True(Ask(() => Document.Analyzer.GetBoardInformation(ref board)));
                frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
                form.Boss = boss;
                form.Show();
                Call(form, "Initialize");

                Call(form, "MenuClick", Get<MenuItem>(form, "miSetBase"), EventArgs.Empty);
                ctlSetBase setBase = form.Controls.OfType<ctlSetBase>().Single();
                Click(setBase, "buttonDifference_Click");
                Assert.Equal("RTCM23", Get<ctlBaseDifference>(setBase, "_ctlDifference").cbRefType.Text);
                Call(form, "MenuClick", Get<MenuItem>(form, "miSetRover"), EventArgs.Empty);
                ctlSetRover setRover = form.Controls.OfType<ctlSetRover>().Single();
                Click(setRover, "buttonDifference_Click");
                Assert.Equal("RTCM30", Get<RoverDifference>(setRover, "_ctlDifference").cbRefType.Text);
                form.Close();
                Document.Analyzer.WriteLine("INTERFACEMODE COM1 RTCM3 NONE ON");
            }
        }

        /// <summary>
        /// Reconnecting the last Bluetooth receiver needs the saved link file: without it the
        /// user is told and the receiver stays as it was.
        /// </summary>
        [Fact]
        public void ConnectLastWithoutTheSavedLinkSaysSo()
        {
            string saved = Document.EnvironmentSet.ApplicationPath + "data\\stkConfig.dat";
            Assert.False(System.IO.File.Exists(saved));
            DallaRia gps = Document.EnvironmentSet.Gps;
            frmGPS form = (frmGPS)Activator.CreateInstance(typeof(frmGPS), true);
            Assert.Equal(new[] { ElviTor.Properties.Resources.TXT_BTConfigLost }, Dialogs(() => Click(form, "miConnectLast_Click")));
            Assert.Same(gps, Document.EnvironmentSet.Gps);
        }

        /// <summary>
        /// The navigation page shows where the receiver is, at the ground mark below the antenna.
        /// </summary>
        [Fact]
        public void NavigationShowsTheReceiversPosition()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                Document.ProjectData.Regulate = new RegulatePoint();
                ctl_gps_Navigation page = new ctl_gps_Navigation();
                host.Controls.Add(page);
                host.Show();
                string latitude = Dms.ToString(StandIn.Lat * Math.PI / 180, Dms.StringType.ShowLatLong, true, true);
                Assert.True(StandIn.Within(() => Get<Label>(page, "lbX").Text == latitude), "no position shown");
                Assert.Equal((StandIn.Height - Document.EnvironmentSet.AntCurrent.AntH).ToString("#0.0000"), Get<Label>(page, "lbH").Text);
            }
        }

        /// <summary>
        /// The navigation page's UTC line shows the date and the time whole.
        /// </summary>
        [Fact]
        public void NavigationShowsTheWholeUtcLine()
        {
            using (Use(receiver))
            using (Form host = new Form())
            {
                ctl_gps_Navigation page = new ctl_gps_Navigation();
                host.Controls.Add(page);
                host.Show();
                Label utc = Get<Label>(page, "labelUTC");
                Assert.True(StandIn.Within(() => utc.Text.StartsWith("UTC: ")), "no time shown");

                Assert.True(TextRenderer.MeasureText(utc.Text, utc.Font).Width <= utc.Width && page.ClientRectangle.Contains(utc.Bounds),
                    "\"" + utc.Text + "\" is wider than " + utc.Bounds);
            }
        }

        /// <summary>
        /// The satellite screen records each satellite's signal to noise under the project, and
        /// will not write over a record of the same name.
        /// </summary>
        [Fact]
        public void SatelliteScreenRecordsSignalToNoise()
        {
            using (Use(receiver))
            using (Form boss = new Form())
            {
                frmSatInfo form = (frmSatInfo)Activator.CreateInstance(typeof(frmSatInfo), true);
                form.Boss = boss;
                form.Show();
                Call(form, "Initialize");
                string name = "snr" + DateTime.Now.Ticks % 1000000;
                string file = Document.EnvironmentSet.ProjectPath + "\\.SNRStat\\" + name + ".txt";
                Get<TextBox>(form, "txtFile").Text = name;
                try
                {
                    Assert.Empty(Dialogs(() => Click(form, "btnStart_Click")));
                    int epochs = 0;
                    Document.GpsMsg.Ephemeris.GetNewData += m => epochs++;
                    Assert.True(StandIn.Within(() => epochs >= 2), "no satellites");
                    Click(form, "btnStart_Click");
                    string[] lines = System.IO.File.ReadAllLines(file);
                    Assert.Contains(lines, l => l.StartsWith("GPS Time=") && l.Contains(",PRN="));

                    Assert.Equal(new[] { ElviTor.Properties.Resources.strFileExist }, Dialogs(() => Click(form, "btnStart_Click")));
                    Assert.Equal(lines, System.IO.File.ReadAllLines(file));
                }
                finally
                {
                    form.Close();
                    System.IO.File.Delete(file);
                }
            }
        }
    }
}
