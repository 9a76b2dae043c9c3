/*
 * Drives the program's screens and dialogs by reflection: it sets their private controls, calls
 * their private handlers, and then checks the static Document state or the labels those handlers
 * wrote. Get, Call, Click and Box reach private members. Answer queues a handler on
 * Application.Idle, so a modal dialog that the code under test opens later is found and answered
 * inside that dialog's own message loop. Answer must therefore be called before the call that
 * shows the dialog. The tests share static state such as Document.ProjectData,
 * Document.EnvironmentSet and Program.ShutDown, so several reset it first and some restore it in
 * finally blocks.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Screens
{
    /// <summary>
    /// Screens, each through the code that opens it or reads what it set.
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so designer fields and private event
        /// handlers are found; static members are not.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static T Get<T>(object o, string field)
        {
            // GetField does not return private fields that a base class declares, and an unknown
            // name gives null, so GetValue then throws NullReferenceException.
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        internal static void Call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            // DeclaredOnly checks one type at a time, because private methods of a base class are
            // invisible from the derived type; if no type in the chain declares the name, t
            // becomes null and the loop throws.
            while (t.GetMethod(method, Any | BindingFlags.DeclaredOnly) == null)
            {
                t = t.BaseType;
            }
            // Exceptions thrown by the invoked method come back wrapped in
            // TargetInvocationException, and several overloads of the name on one type make
            // GetMethod throw AmbiguousMatchException.
            t.GetMethod(method, Any | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        internal static void Click(object o, string handler)
        {
            // Fits the (object sender, EventArgs e) handler signature with a null sender.
            Call(o, handler, null, EventArgs.Empty);
        }

        internal static void Box(object o, string field, double value)
        {
            // Sets the value through the box's data member rather than its text.
            Get<QUADATIATextBox>(o, field).data = value;
        }

        /// <summary>
        /// Answers the next modal dialog of type T from inside its own message loop.
        /// </summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            // Declared null first so that the anonymous method can refer to itself to unsubscribe.
            EventHandler idle = null;
            idle = delegate
            {
                // Visible picks a dialog that is actually showing, not one that has only been
                // constructed.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // Unsubscribing before act means the handler answers exactly one dialog, even
                    // if act pumps further idle events.
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            // Until a matching dialog appears, the handler stays subscribed.
            Application.Idle += idle;
        }

        /// <summary>Types text into a box of the program's own kind, through its input checks as its keyboard does.</summary>
        internal static void Type(object form, string box, string text)
        {
            Get<QUADATIATextBox>(form, box).Text = text;
        }

        /// <summary>Picks the file in the program's file dialog when it comes, under the format filter given.</summary>
        internal static void Pick(string path, int filter = 0)
        {
            Answer<MyFileDialog>(dialog =>
            {
                Call(dialog, "Initialize");
                // Initialize runs first so the combo box has items; an index past the last item
                // throws ArgumentOutOfRangeException.
                Get<ComboBox>(dialog, "comboFilter").SelectedIndex = filter;
                // typeof(MyFileDialog) finds the private field even if the dialog's runtime type
                // derives from it.
                typeof(MyFileDialog).GetField("selectedFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
                Click(dialog, "btnOK_Click");
            });
        }

        [Fact]
        public void ClosingAsksAndPassesTheHandheldChoiceOn()
        {
            MainForm main = new MainForm();
            // Program.ShutDown is static and survives earlier tests, so it starts false here to
            // make the assertion meaningful.
            Program.ShutDown = false;
            // Registered before MainForm_Closing, because that handler blocks in the confirm
            // dialog's modal loop.
            Answer<frmCloseConfirm>(dialog =>
            {
                Get<CheckBox>(dialog, "cbShutHPC").Checked = true;
                Click(dialog, "buttonOK_Click");
            });
            CancelEventArgs closing = new CancelEventArgs();
            Call(main, "MainForm_Closing", main, closing);
            // OK lets the close go ahead (Cancel false) and carries the ticked box into
            // Program.ShutDown.
            Assert.False(closing.Cancel);
            Assert.True(Program.ShutDown);

            // Cancel keeps the program running and leaves the choice alone.
            Program.ShutDown = false;
            Answer<frmCloseConfirm>(dialog =>
            {
                Get<CheckBox>(dialog, "cbShutHPC").Checked = true;
                Click(dialog, "buttonCancel_Click");
            });
            // A fresh CancelEventArgs makes sure that Cancel reflects only this second close.
            closing = new CancelEventArgs();
            Call(main, "MainForm_Closing", main, closing);
            Assert.True(closing.Cancel);
            Assert.False(Program.ShutDown);
        }

        /// <summary>
        /// A pseudo-terminal pair stands for the cable, as in ReceiverTests: the receiver's
        /// shutdown command arrives at the far end.
        /// </summary>
        [Fact]
        public void ClosingCanShutTheReceiverDown()
        {
            // A unique temporary directory keeps the pty link names from clashing between runs.
            string dir = Path.Combine(Path.GetTempPath(), "elvitor-pty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string host = Path.Combine(dir, "host"), device = Path.Combine(dir, "device");
            // socat joins two raw pseudo-terminals, so bytes written to host are read at device.
            Process socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", host, device)) { UseShellExecute = false });
            // Gps is static, so the existing receiver is kept to be put back in finally.
            DallaRia old = Document.EnvironmentSet.Gps;
            DallaRia gps = DallaRiaFactory.CreateDallaRia(GpsCfg.QUADATIA_Type.V8, GpsCfg.CommType.Serial, GpsCfg.OEM_Type.NovAtel);
            try
            {
                // Waits at most 50 × 100 ms = 5 s for socat to create both links; if they never
                // appear, the Open assertion fails.
                for (int i = 0; i < 50 && !(File.Exists(host) && File.Exists(device)); i++) Thread.Sleep(100);
                gps.IsMessageMode = false;
                // The connection string is the port path, a comma, then the baud rate.
                Assert.True(gps.Open(null, null, host + ",115200", GpsCfg.CommType.Serial));
                Document.EnvironmentSet.Gps = gps;
                using (FileStream dev = new FileStream(device, FileMode.Open, FileAccess.ReadWrite))
                {
                    Answer<frmCloseConfirm>(dialog =>
                    {
                        Get<CheckBox>(dialog, "cbShutGps").Checked = true;
                        Click(dialog, "buttonOK_Click");
                    });
                    // The closing handler takes its receiver from Document.EnvironmentSet.Gps,
                    // which was set to the pty receiver above.
                    Call(new MainForm(), "MainForm_Closing", null, new CancelEventArgs());
                    byte[] sent = new byte[4096];
                    // Read blocks until bytes arrive, and the marker must be within what this
                    // single read returns.
                    int n = dev.Read(sent, 0, sent.Length);
                    Assert.Contains("##SS", Encoding.ASCII.GetString(sent, 0, n));
                }
            }
            finally
            {
                // The static receiver is restored first, then the port is closed and socat
                // stopped, so the directory holding the links can be deleted.
                Document.EnvironmentSet.Gps = old;
                gps.Comm.Close();
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CheckPointPageSetsTheCorrectionEveryRecordTakesOff()
        {
            // The project is saved and reopened across runs, so each run starts from no correction.
            Document.ProjectData.Regulate = new RegulatePoint();
            // Initialize fills the page before its controls are set.
            ctl_Setting_CheckPointParameter page = new ctl_Setting_CheckPointParameter();
            Call(page, "Initialize");
            Get<CheckBox>(page, "cbIsUsing").Checked = true;
            Box(page, "tbSB", 0.52);
            Box(page, "tbSL", 2.03);
            Box(page, "tbSH", 50.5);
            Box(page, "tbTB", 0.5199);
            Box(page, "tbTL", 2.0302);
            Box(page, "tbTH", 50.38);
            Click(page, "btApply_Click");

            RegulatePoint regulate = Document.ProjectData.Regulate;
            Assert.True(regulate.IsUsing);
            // Db is the first point's B minus the second's: 0.52 − 0.5199 = 0.0001; likewise Dl is
            // 2.03 − 2.0302 = −0.0002 and Dh is 50.5 − 50.38 = 0.12. Nine decimal places absorb
            // floating-point rounding.
            Assert.Equal(0.0001, regulate.Db, 9);
            Assert.Equal(-0.0002, regulate.Dl, 9);
            Assert.Equal(0.12, regulate.Dh, 9);

            // Unticked, the same point corrects nothing.
            Get<CheckBox>(page, "cbIsUsing").Checked = false;
            Click(page, "btApply_Click");
            Assert.Equal(0.0, Document.ProjectData.Regulate.Dh);
        }

        [Fact]
        public void CollectedPointPageShiftsWhatAPointReads()
        {
            // Both settings are reset so that a correction left by an earlier test does not shift
            // the expected numbers.
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            ctl_Setting_TruckPointParameter page = new ctl_Setting_TruckPointParameter();
            Call(page, "Initialize");
            Get<CheckBox>(page, "cbIsUsing").Checked = true;
            Box(page, "tbSx", 1000.0);
            Box(page, "tbSy", 2000.0);
            Box(page, "tbSh", 30.0);
            Box(page, "tbTx", 998.0);
            Box(page, "tbTy", 2001.5);
            Box(page, "tbTh", 29.9);
            Click(page, "btApply_Click");

            // The COGO coordinate display takes the current position the way a record does; the
            // program's own demo holds the receiver at one place.
            DallaRia gps = Document.EnvironmentSet.Gps;
            // The coordinates are read only after the demo has published a fix at B 0.52, so the
            // display does not see an older position.
            ManualResetEvent held = new ManualResetEvent(false);
            RealTimeData<GpsPoint>.GetNewDataHandler onFix = delegate(GpsPoint m) { if (m.Blh84.B == 0.52) held.Set(); };
            Document.GpsMsg.Position.GetNewData += onFix;
            // The demo holds the receiver at B 0.52, L 2.03, H 60.0, in the same units as the BLH
            // built below.
            gps.RunDemo(delegate { }, 0.52, 2.03, 60.0);
            try
            {
                // The demo's fix has up to 5 s to arrive.
                Assert.True(held.WaitOne(5000));
                BLH blh = new BLH { B = 0.52, L = 2.03, H = 60.0 };
                blh.B -= Document.ProjectData.Regulate.Db;
                blh.L -= Document.ProjectData.Regulate.Dl;
                // The expected position is built the same way a record is: the check-point
                // correction and the current antenna height are subtracted, then the point is
                // projected to plane coordinates.
                blh.H -= Document.ProjectData.Regulate.Dh + Document.EnvironmentSet.AntCurrent.AntH;
                XYH plain = new XYH();
                Document.BLH2XYh(blh, ref plain);
                ctlCoordShow show = new ctlCoordShow();
                Click(show, "buttonGps_Click");
                // The expected offsets are the second point minus the first: 998 − 1000 = −2,
                // 2001.5 − 2000 = +1.5 and 29.9 − 30 = −0.1. The labels show three decimals in the
                // current culture.
                Assert.Equal((plain.x - 2.0).ToString("F3"), Get<Label>(show, "lbX").Text);
                Assert.Equal((plain.y + 1.5).ToString("F3"), Get<Label>(show, "lbY").Text);
                Assert.Equal((plain.h - 0.1).ToString("F3"), Get<Label>(show, "lbH").Text);
            }
            finally
            {
                // Stopping the demo and removing the handler keep both out of later tests.
                gps.StopDemo();
                Document.GpsMsg.Position.GetNewData -= onFix;
            }
        }

        [Fact]
        public void TolerancesDecideWhetherAPointPassesTheCheck()
        {
            // Config.ini keeps the last run's values; the screen has to move them.
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.None;
            frmTolerances tolerances = frmTolerances.Instance;
            Call(tolerances, "Initialize");
            Box(tolerances, "tbHRMS", 0.02);
            Box(tolerances, "tbVRMS", 0.03);
            // The cast assumes that the combo items follow the enum's numeric order.
            Get<ComboBox>(tolerances, "cbSolution").SelectedIndex = (int)QUADATIA.GpsPositionType.RTKFix;
            Click(tolerances, "buttonOK_Click");

            GpsPoint fix = Document.GpsMsg.Position.Data;
            fix.XRms = fix.YRms = 0.015;
            fix.HRms = 0.025;
            fix.PositionType = QUADATIA.GpsPositionType.RTKFix;
            ctlStorePoint store = new ctlStorePoint();
            // With limits of 0.02 horizontal and 0.03 vertical and an RTK fixed solution required,
            // rms values of 0.015 and 0.025 pass. An XRms of 0.021 fails, and so does a float
            // solution.
            Assert.True(store.IsToleranceChecked());
            fix.XRms = 0.021;
            Assert.False(store.IsToleranceChecked());
            fix.XRms = 0.015;
            fix.PositionType = QUADATIA.GpsPositionType.RTKFloat;
            Assert.False(store.IsToleranceChecked());
        }

        [DllImport("libc")]
        static extern int setfsuid(int fsuid);

        /// <summary>
        /// Expanding folders the user may not read, or that hold one. The tests run as root, whom
        /// no mode denies, so the expands run as user nobody (this thread's file-system id, which
        /// takes root's file rights with it).
        /// </summary>
        [Fact]
        public void ExpandingFoldersTheUserMayNotReadKeepsTheDialog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tree-" + Guid.NewGuid().ToString("N"));
            // The layout is x, holding the folder denied and the file a.xml, and locked, holding
            // b.xml; both denied and locked get mode 000 below.
            Directory.CreateDirectory(Path.Combine(folder, "x", "denied"));
            Directory.CreateDirectory(Path.Combine(folder, "locked"));
            File.WriteAllText(Path.Combine(folder, "x", "a.xml"), "");
            File.WriteAllText(Path.Combine(folder, "locked", "b.xml"), "");
            Process.Start("chmod", "000 " + Path.Combine(folder, "x", "denied") + " " + Path.Combine(folder, "locked")).WaitForExit();
            string[] listed = null;
            int inLocked = -1;
            try
            {
                Answer<MyFileDialog>(dialog =>
                {
                    // The dialog opens on the given folder, so its selected node's children are
                    // that folder's entries; Single throws unless each name occurs once.
                    TreeNodeCollection shown = Get<TreeView>(dialog, "treeFolder").SelectedNode.Nodes;
                    TreeNode x = shown.Cast<TreeNode>().Single(n => n.Text == "x");
                    TreeNode locked = shown.Cast<TreeNode>().Single(n => n.Text == "locked");
                    setfsuid(65534);
                    try
                    {
                        x.Expand();
                        locked.Expand();
                    }
                    finally { setfsuid(0); }
                    listed = x.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    inLocked = locked.Nodes.Count;
                    Click(dialog, "btnCancel_Click");
                });
                FileDialogResult result = new FileDialogResult();
                // SelectFile shows the dialog modally and returns after the Answer handler cancels
                // it.
                Document.SelectFile(new Control(), true, "XML (*.xml)|*.xml", "", folder, ref result);

                // Listing x, which is readable, still shows denied by name, with folders listed
                // before files. Locked cannot be read, so its node stays empty and the dialog
                // keeps running.
                Assert.Equal(new[] { "denied", "a.xml" }, listed);
                Assert.Equal(0, inLocked);
            }
            finally
            {
                // As root, the recursive delete succeeds despite the mode 000 folders.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void IndirectEGivesTheFootOfThePerpendicular()
        {
            frmIndirectE form = new frmIndirectE();
            ComboBox slot = Get<ComboBox>(form, "comboBoxID");
            double[][] points = { new[] { 0.0, 0.0, 10.0 }, new[] { 0.0, 100.0, 20.0 }, new[] { 10.0, 30.0, 0.0 } };
            for (int i = 0; i < 3; i++)
            {
                // Choosing slot i first makes the X, Y and H boxes edit point i: two points on a
                // line, then the point to project onto it.
                slot.SelectedIndex = i;
                Box(form, "textBoxX", points[i][0]);
                Box(form, "textBoxY", points[i][1]);
                Box(form, "textBoxH", points[i][2]);
            }
            // The line runs from (0,0,10) to (0,100,20). Dropping a perpendicular from (10,30)
            // lands at (0,30), 30 along the line, so H = 10 + 30/100 × (20 − 10) = 13. The station
            // shows 30 and the offset −10, the perpendicular distance with its side sign.
            Click(form, "buttonCompute_Click");

            // What ctlIndirect takes on OK.
            Assert.Equal(0.0, form.StpP.Xyh.x, 9);
            Assert.Equal(30.0, form.StpP.Xyh.y, 9);
            Assert.Equal(13.0, form.StpP.Xyh.h, 9);
            Assert.Equal("30.000", Get<Label>(form, "lbStation").Text);
            Assert.Equal("-10.000", Get<Label>(form, "lbOffset").Text);
        }
    }
}
