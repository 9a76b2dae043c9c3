/*
 * Checks that receiver data given as window messages reaches the program's analysis when the main
 * window is set up as at start-up. Run saves the receiver, message mode and main frame, then shows
 * a new MainForm on the desktop's UI thread and connects a StandIn receiver. It runs InitProgram
 * on that thread, points the receiver's messages at the form and hands the job the receiver. Its
 * finally block removes the program's handlers, closes the receiver and puts the saved state back.
 * The tests wait on the shared position data, or on the notice that a time reading brings.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using ElviTor.Tests.UIControls;
using QUADATIA.CommunicationLibrary;
using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;
using Xunit;

namespace ElviTor.Tests.Jobs.Start
{
    /// <summary>
    /// The receiver joined as a connect does it (frmSurvey.MenuItemGps_Clicked) to a main window
    /// that Program.InitProgram has set up, in message mode: its data comes as message 0x500
    /// through Program.GlobalMsgFilter.
    /// </summary>
    [Collection("Desktop")]
    public class ReceiverMessageTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// Private and static members alike, so reflection reaches GlobalMsgFilter,
        /// FormEx_GlobalInitialize, InitProgram and private fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Desktop desktop;
        readonly StandIn receiver;

        public ReceiverMessageTests(Desktop desktop, StandIn receiver)
        {
            this.desktop = desktop;
            this.receiver = receiver;
        }

        void Run(Action<DallaRia> job)
        {
            // Saved before anything changes, because these statics are shared with every other
            // test in the Desktop collection and the finally block restores them.
            DallaRia old = Document.EnvironmentSet.Gps;
            bool mode = Document.EnvironmentSet.MessageMode;
            MainForm oldMain = Program.MainFrame;
            // Built from the same static methods the program registers, so a later -= removes
            // those registrations: delegates on one static method compare equal.
            Win32API.WndProc filter = (Win32API.WndProc)Delegate.CreateDelegate(typeof(Win32API.WndProc), typeof(Program).GetMethod("GlobalMsgFilter", Any));
            EventHandler initialize = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), typeof(Program).GetMethod("FormEx_GlobalInitialize", Any));
            // Made on the desktop thread, so its handle belongs to the thread that pumps the
            // messages the receiver sends.
            MainForm main = desktop.Show(() => new MainForm());
            DallaRia gps = receiver.Connect(false);
            try
            {
                desktop.Invoke(() =>
                {
                    Program.MainFrame = main;
                    // Must run with MainFrame already set to the new form, and on the UI thread,
                    // like the program's own start-up.
                    typeof(Program).GetMethod("InitProgram", Any).Invoke(null, null);
                    Document.EnvironmentSet.Gps = gps;
                    // Soft settings' message mode, as Config.ini gives it after the user chose it.
                    Document.EnvironmentSet.MessageMode = true;
                    // Receiver and settings are kept in step, both in message mode.
                    Document.EnvironmentSet.Gps.IsMessageMode = Document.EnvironmentSet.MessageMode;
                    // The receiver's messages go to the new form's handle, which only the desktop
                    // thread's loop delivers.
                    Document.EnvironmentSet.Gps.nMessageHandle = Program.MainFrame.Handle.ToInt32();
                });
                // The job runs on the test thread, so its waits leave the UI thread free to
                // process messages.
                job(gps);
            }
            finally
            {
                // Handlers go before the receiver is closed and the state is restored, so nothing
                // stray reaches the next test.
                MessageFilterManager.AllMessageFilter -= filter;
                FormEx.GlobalInitialize -= initialize;
                Document.GpsMsg.Time.GetNewData -= Program.GetTime;
                gps.Close();
                Document.EnvironmentSet.Gps = old;
                Document.EnvironmentSet.MessageMode = mode;
                Program.MainFrame = oldMain;
                // A form is disposed on the thread that made its handle.
                desktop.Invoke(() => main.Dispose());
            }
        }

        [Fact]
        public void PositionsComeThroughTheDataMessage()
        {
            Run(gps =>
            {
                // p is the shared position object that later fixes are written into, so resetting
                // B to 0 makes the wait see only a fresh fix.
                GpsPoint p = Document.GpsMsg.Position.Data;
                p.Blh84.B = 0;
                gps.DataAnalyzer.LogPos(LogType.interval, 1);
                // B is in radians: B·180/π must come within 1e-9 degrees of StandIn.Lat.
                Assert.True(desktop.WaitFor(() => Math.Abs(p.Blh84.B * 180 / Math.PI - StandIn.Lat) < 1e-9));
                // Longitude is compared to nine decimal places once the latitude has arrived.
                Assert.Equal(StandIn.Lon, p.Blh84.L * 180 / Math.PI, 9);
            });
        }

        /// <summary>
        /// The stand-in's registration ran out in 2015: its first time reading brings the
        /// program's notice, and nothing more is read from it.
        /// </summary>
        [Fact]
        public void AnExpiredRegistrationStopsTheReceiver()
        {
            Run(gps =>
            {
                // Time readings now reach Program.GetTime, which brings up the notice. Run's
                // finally block removes this handler again.
                Document.GpsMsg.Time.GetNewData += Program.GetTime;
                gps.DataAnalyzer.LogPos(LogType.interval, 1);
                Form notice = null;
                // WaitFor polls until a form of that type name is open, and the lambda keeps it in
                // notice.
                Assert.True(desktop.WaitFor(() => (notice = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                // The private text field is read on the desktop thread, which owns the form.
                string text = desktop.Invoke(() => (string)notice.GetType().GetField("msgbox_text", Any).GetValue(notice));
                Assert.StartsWith(Resource("MSG_REGISTER_OVERDUE"), text);
                Assert.Contains("到期：2015年06月30日", text);
                desktop.Invoke(() => notice.Close());
                Assert.True(gps.blOverDay);

                // The frames read before the notice are still analysed once it is closed.
                Thread.Sleep(1000);
                GpsPoint p = Document.GpsMsg.Position.Data;
                p.Blh84.B = 0;
                // After 2.5 s with no new fix, B still holds the 0 written here.
                Thread.Sleep(2500);
                Assert.Equal(0, p.Blh84.B);
            });
        }

        /// <summary>
        /// Looks up the generated resources class by name in the program's assembly and reads its
        /// static property, so the text matches what the program shows.
        /// </summary>
        static string Resource(string name)
        {
            return (string)typeof(Program).Assembly.GetType("ElviTor.Properties.Resources").GetProperty(name, Any).GetValue(null);
        }
    }
}
