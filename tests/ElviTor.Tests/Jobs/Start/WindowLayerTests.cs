using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElviTor.Tests.Jobs.Gps;
using ElviTor.Tests.Receiver;
using ElviTor.Tests.UIControls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Start
{
    /// <summary>
    /// Screens opened as a user opens them, through the window layer under Mono (the Win32
    /// stand-in, MessageFilterManager, FormEx and UserControlEx).
    /// </summary>
    [Collection("Desktop")]
    public class WindowLayerTests
    {
        readonly Desktop desktop;

        public WindowLayerTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        internal static T Shown<T>(Desktop desktop) where T : Form
        {
            T form = null;
            Assert.True(desktop.WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null));
            return form;
        }

        /// <summary>
        /// Closing Setting puts its survey page back, whose tab pages Mono gives new windows:
        /// Setting closes from its check-point page however often it is opened.
        /// </summary>
        [Fact]
        public void SettingClosesFromItsCheckPointPageEachTime()
        {
            MainForm main = desktop.Show(() => new MainForm());
            for (int i = 0; i < 4; i++)
            {
                bool ended = false;
                desktop.Start(() => { frmSetting.MyShowDialog(main); ended = true; });
                frmSetting setting = Shown<frmSetting>(desktop);
                // Mono shows an error from closing in a dialog of its own: cancelled, the form stays.
                desktop.Invoke(() =>
                {
                    Get<MenuItem>(setting, "menuItemCheckPoint").PerformClick();
                    Dialogs(() => Click(setting, "buttonClose_Click"), answer: f => f.DialogResult = DialogResult.Cancel);
                });
                // The dialog's own loop ends as well: the next show would meet it still modal.
                Assert.True(desktop.WaitFor(() => ended && main.Visible && !setting.Visible));
            }
            desktop.Invoke(() => main.Dispose());
        }


        /// <summary>
        /// Parameter, colour scheme, custom: the editor, hidden until then, shows in its panel and
        /// takes a click on its list of elements.
        /// </summary>
        [Fact]
        public void CustomColourSchemeEditorShowsAndTakesClicks()
        {
            MainForm main = desktop.Show(() => new MainForm());
            desktop.Invoke(() => main.ShowSubForm<frmParameter>());
            frmParameter parameter = Shown<frmParameter>(desktop);
            desktop.Invoke(() => Get<MenuItem>(parameter, "menuItemColorScheme").PerformClick());
            ctlColorSchemeViewer viewer = desktop.Invoke(() => parameter.Controls.OfType<ctlColorSchemeViewer>().Single());
            RadioButton custom = Get<RadioButton>(viewer, "optCustom");
            desktop.Click(custom, new System.Drawing.Point(8, custom.Height / 2));
            ListBox elements = Get<ListBox>(Get<ctlCustomScheme>(viewer, "ctlCustomScheme"), "lstCustomElements");
            Assert.True(desktop.Invoke(() => custom.Checked && elements.Visible));

            desktop.Click(elements, new System.Drawing.Point(20, elements.ItemHeight * 3 / 2));
            Assert.Equal(1, desktop.Invoke(() => elements.SelectedIndex));
            desktop.Invoke(() => { parameter.Close(); main.Dispose(); });
        }
    }

    /// <summary>
    /// Key 2 opens GPS setup from inside the window procedure that took the key; its connect
    /// still ends (the receiver test's thread pumps messages) and meets the registration check.
    /// </summary>
    [Collection("Desktop")]
    public class HotKeyConnectTests : IClassFixture<StandIn>
    {
        const ulong XK_2 = 0x32;
        readonly Desktop desktop;
        readonly StandIn receiver;

        public HotKeyConnectTests(Desktop desktop, StandIn receiver)
        {
            this.desktop = desktop;
            this.receiver = receiver;
        }

        [Fact]
        public void ConnectInGpsSetupOpenedByItsKeyReachesTheRegistrationCheck()
        {
            MainForm oldMain = Program.MainFrame;
            MainForm main = desktop.Show(() => new MainForm());
            using (new ConnectTests(receiver))
            {
                Program.MainFrame = main;
                Document.EnvironmentSet.MessageMode = true;
                Document.EnvironmentSet.IsShowHpcConfig = true;
                desktop.Press(main, XK_2);
                frmGPS gps = WindowLayerTests.Shown<frmGPS>(desktop);
                bool connected = false;
                desktop.Start(() => { ConnectTests.Connect(receiver.Pty, null, gps); connected = true; });
                for (int i = 0; i < 300 && !connected; i++)
                    Thread.Sleep(100);
                Assert.True(connected, "the receiver test hangs");

                List<string> notices = desktop.Invoke(() => Dialogs(() => StandIn.Within(() =>
                {
                    Document.Gps.Dispatch();
                    return Document.Gps.blOverDay;
                })));
                Assert.StartsWith(ElviTor.Properties.Resources.MSG_REGISTER_OVERDUE, Assert.Single(notices));
                desktop.Invoke(() => gps.Close());
            }
            desktop.Invoke(() => main.Dispose());
            Program.MainFrame = oldMain;
        }
    }
}
