/*
 * Drives the antenna manager that the base position page opens and checks where the base antenna
 * ends up. The first test confirms a new vertical height and reads it back from Config.ini, from
 * the page's slant box and from the shared environment settings. The second sets the base antenna
 * in the settings first, changes the antenna in slant mode, and checks that the vertical height is
 * kept.
 */
using System;
using System.IO;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    public class AntennaTests
    {
        /// <summary>
        /// The antenna manager, from the base position page, keeps the base antenna's vertical
        /// height in Config.ini.
        /// </summary>
        [Fact]
        public void AntennaManagerSavesTheBaseAntenna()
        {
            using (Form host = new Form())
            {
                ctlBaseLocation page = new ctlBaseLocation();
                host.Controls.Add(page);
                // Between 1.2 and 1.2999, changing from run to run so the saved value cannot pass
                // just by being left over: 437 ms gives 1.2437.
                double height = 1.2 + DateTime.Now.Millisecond / 10000.0;

                // The manager opens in a frmFrame; the answer callback fills the frame's inner
                // control and presses OK.
                Assert.Empty(Dialogs(() => Click(page, "btnAnt_Click"), answer: f =>
                {
                    ctlAntennaManager antenna = (ctlAntennaManager)((frmFrame)f).InnerControl;
                    Get<ComboBox>(antenna, "cbAntennaName").SelectedIndex = 0;
                    Get<ComboBox>(antenna, "cbTakePosition").SelectedIndex = 0;
                    Get<RadioButton>(antenna, "radioButton1").Checked = true;
                    Box(antenna, "tbAntennaHeight", height);
                    ((frmFrame)f).btOK.PerformClick(null, EventArgs.Empty);
                }));

                // Config.ini is read straight from the application path, and the "[Base]Antenna"
                // field is parsed as an antenna.
                string config = File.ReadAllText(Path.Combine(Document.EnvironmentSet.ApplicationPath, "Config.ini"));
                GpsAntenna saved;
                Assert.True(GpsAntenna.TryParse(Document.GetField(config, "[Base]Antenna"), out saved));
                Assert.Equal(height, saved.PoleVerticalHeight, 9);
                // The saved antenna's Isbase is false.
                Assert.False(saved.Isbase);
                // The page takes the slant height back, to its three decimals, and the base antenna from it.
                Assert.Equal(saved.PoleSlantHeight.ToString("F3"), Get<QUADATIATextBox>(page, "tbAntH").Text);
                // Compared only to 0.001, because the page keeps the slant height at three
                // decimals and the base antenna is worked out from it.
                Assert.Equal(height, Document.EnvironmentSet.AntBase.PoleVerticalHeight, 0.001);
            }
        }

        /// <summary>
        /// In slant mode, picking another antenna shows the base antenna's slant height for it,
        /// and OK keeps the base antenna's vertical height.
        /// </summary>
        [Fact]
        public void AntennaManagerInSlantModeKeepsTheBaseHeight()
        {
            using (Form host = new Form())
            {
                ctlBaseLocation page = new ctlBaseLocation();
                host.Controls.Add(page);
                double height = 1.2 + DateTime.Now.Millisecond / 10000.0;
                // The first antenna, a base antenna with Isbase false, and the vertical height are
                // set before the manager opens, so the dialog starts from them.
                Document.EnvironmentSet.AntBase.AntSet = AntennaSetting.AntennaSettingList[0];
                Document.EnvironmentSet.AntBase.Isbase = false;
                Document.EnvironmentSet.AntBase.PoleVerticalHeight = height;
                try
                {
                    Dialogs(() => Click(page, "btnAnt_Click"), answer: f =>
                    {
                        ctlAntennaManager antenna = (ctlAntennaManager)((frmFrame)f).InnerControl;
                        Get<ComboBox>(antenna, "cbTakePosition").SelectedIndex = 0;
                        // Slant mode is chosen before the antenna changes, so the switch shows the
                        // slant height for the new antenna.
                        Get<RadioButton>(antenna, "rbAntHeight").Checked = true;
                        Get<ComboBox>(antenna, "cbAntennaName").SelectedIndex = 1;
                        ((frmFrame)f).btOK.PerformClick(null, EventArgs.Empty);
                    });

                    // The vertical height must come back unchanged, within the page's three
                    // decimals.
                    Assert.Equal(height, Document.EnvironmentSet.AntBase.PoleVerticalHeight, 0.001);
                }
                finally
                {
                    // Puts the first antenna back and saves the config, so later tests read a
                    // known base antenna.
                    Document.EnvironmentSet.AntBase.AntSet = AntennaSetting.AntennaSettingList[0];
                    Document.EnvironmentSet.SaveConfig();
                }
            }
        }
    }
}
