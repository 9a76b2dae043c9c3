/*
 * Drives frmSurvey's store page and the dialogs it opens, all on the desktop's UI thread, against
 * the shared Document settings and project lists. OnStorePage creates the screen through its
 * non-public constructor and switches to the store page as the menu does. It then runs the job
 * and, whatever happens, stops the demo, releases the screen and forgets the single-instance
 * dialogs. A click that opens a modal dialog goes through desktop.Start so the test thread can
 * wait for it with Opened. A dialog opened inside an Invoke is answered by a handler registered
 * beforehand. Most tests pin the demo with HoldDemo, then compare the stored points against Here()
 * or against known geometry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using ElviTor.Tests.UIControls;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.QuadatiaMath;
using QUADATIA.StaticMethod;
using QUADATIA.Win32;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;
using static ElviTor.Tests.Jobs.Survey.SurveyTests;

namespace ElviTor.Tests.Jobs.Survey
{
    /// <summary>
    /// The survey screen's other jobs: averaged and static points, the indirect point, its
    /// settings, the work area and the point libraries of its menu.
    /// </summary>
    [Collection("Desktop")]
    public class SurveyMoreTests
    {
        readonly Desktop desktop;

        public SurveyMoreTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>Opens the survey screen on its store page, runs the job there, then lets the screen go.</summary>
        void OnStorePage(Action<frmSurvey, ctlStorePoint> job)
        {
            // The constructor is not public, hence CreateInstance with nonPublic set to true.
            frmSurvey survey = desktop.Invoke(() => (frmSurvey)Activator.CreateInstance(typeof(frmSurvey), true));
            try
            {
                // Calls the menu's own handler with the store menu item, so the screen shows the
                // store page exactly as a tap would.
                desktop.Invoke(() => Call(survey, "MenuItemWorkClicked", Get<MenuItem>(survey, "miStore"), EventArgs.Empty));
                job(survey, Get<ctlStorePoint>(survey, "_ctlStorePoint"));
            }
            finally
            {
                // Called even when the test never started the demo, so no simulated positions run
                // on into the next test.
                Document.Gps.StopDemo();
                desktop.Invoke(() => Call(survey, "Release"));
                // Forget disposes only the instances the desktop thread made, so the next test
                // gets fresh dialogs.
                foreach (Type dialog in new[] { typeof(frmStorePointEditor), typeof(frmAverage), typeof(frmAverage2), typeof(frmConfig) })
                    Forget(desktop, dialog);
            }
        }

        /// <summary>Waits for the modal dialog T that a handler started on the desktop opened, and initializes it.</summary>
        T Opened<T>() where T : Form
        {
            T dialog = Start.WindowLayerTests.Shown<T>(desktop);
            // Tests read fields that activation fills, so it is called on the desktop thread once
            // the dialog is up.
            desktop.Invoke(() => Call(dialog, "OnActivated", EventArgs.Empty));
            return dialog;
        }

        /// <summary>
        /// Opens the work area screen the way the store page's settings do, runs the job there
        /// and closes both.
        /// </summary>
        void OnWorkArea(Action<frmWorkArea> job)
        {
            OnStorePage((survey, store) =>
            {
                // Start, not Invoke: the click opens a modal dialog and does not return until that
                // closes, so Invoke would block the test.
                desktop.Start(() => Click(store, "btCfg_Click"));
                frmConfig config = Opened<frmConfig>();
                desktop.Start(() => Click(config, "btnWorkArea_Click"));
                frmWorkArea screen = Opened<frmWorkArea>();
                // The job runs on the desktop thread, so it may touch the screen's controls
                // directly.
                desktop.Invoke(() => job(screen));
                desktop.Invoke(() =>
                {
                    // The inner screen closes first, then the settings dialog is cancelled, which
                    // ends both modal loops in the order they were opened.
                    screen.Close();
                    Click(config, "btCancel_Click");
                });
            });
        }

        [Fact]
        public void AveragedPointIsStoredAtTheMeanOfItsEpochs()
        {
            // Averaging ends after two epochs by time alone, with no checks on RMS or on the
            // solution type.
            AverageCondition limit = Document.SurveySet.AverageLimit;
            limit.IsReachTime = true;
            limit.TimeCount = 2;
            limit.IsEachPosType = limit.IsReachRMS = false;
            // RTKFix as the tolerance lets the demo's solution through without a confirmation.
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
            // Fresh instances, so earlier tests leave nothing behind in these project objects
            // before the grid coordinates are compared with Here().
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            int count = Document.ProjectData.ListStore.Count;
            HoldDemo();
            OnStorePage((survey, store) =>
            {
                desktop.Start(() =>
                {
                    // Registered before the click, because storing the averaged point opens the
                    // editor inside the same call.
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Click(editor, "btnOK_Click");
                    });
                    Click(store, "btAverage_Click");
                });
                frmAverage average = Opened<frmAverage>();
                // Done once two epochs are counted and the averaging flag has dropped.
                Assert.True(desktop.WaitFor(() => average.AverageTime == 2 && !Get<bool>(average, "averaging")));
                desktop.Invoke(() => Click(average, "btOK_Click"));
                Assert.True(desktop.WaitFor(() => Document.ProjectData.ListStore.Count == count + 1));
            });

            // The new point is appended, so it sits at index count.
            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal(2, p.AverageTimes);
            // Both epochs are at the held B, and (0.52 + 0.52) / 2 gives 0.52 exactly, so the
            // comparison is exact.
            Assert.Equal(B, p.Blh84.B);
            Assert.Equal(Here().x, p.Xyh.x, 6);
            Assert.Equal(Here().h, p.Xyh.h, 6);
            // Identical epochs leave no spread, so the RMS is zero.
            Assert.Equal(0.0, p.Xrms);
        }

        [Fact]
        public void AveragedPointWorseThanTheToleranceIsDroppedUnlessConfirmed()
        {
            Document.SurveySet.AverageLimit.IsReachTime = true;
            // One epoch is enough to reach the OK step.
            Document.SurveySet.AverageLimit.TimeCount = 1;
            // The demo's RTK fixed solution is worse than a fixed base point.
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.Fixed;
            int count = Document.ProjectData.ListStore.Count;
            string shown = null;
            HoldDemo();
            OnStorePage((survey, store) =>
            {
                desktop.Start(() => Click(store, "btAverage_Click"));
                frmAverage average = Opened<frmAverage>();
                Assert.True(desktop.WaitFor(() => !Get<bool>(average, "averaging")));
                desktop.Invoke(() =>
                {
                    // Records the confirmation text and answers Cancel, so the point is refused.
                    AnswerMessage(text => shown = text, DialogResult.Cancel);
                    Click(average, "btOK_Click");
                });
                // Both must hold: the question was asked, and the averaging dialog has closed.
                Assert.True(desktop.WaitFor(() => shown != null && !average.Visible));
            });
            // Puts back the tolerance the other tests expect.
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;

            Assert.Equal(ElviTor.Properties.Resources.Msg_SolutionQualityConfirm, shown);
            // Nothing was appended after the cancel.
            Assert.Equal(count, Document.ProjectData.ListStore.Count);
        }

        [Fact]
        public void AveragingWithoutAReceiverIsRefused()
        {
            List<string> boxes = null;
            // No demo is held and no receiver is connected. Ui.Dialogs collects the texts of the
            // message boxes raised during the click.
            OnStorePage((survey, store) => desktop.Invoke(() => boxes = Ui.Dialogs(() => Click(store, "btAverage_Click"))));
            Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_GpsNotConnected }, boxes);
        }

        [Fact]
        public void StaticAveragingNeedsAFileNameThenStoresEachRoundAndClosesTheReceiversFile()
        {
            Document.SurveySet.AverageLimit.IsEachPosType = Document.SurveySet.AverageLimit.IsReachRMS = false;
            Document.ProjectData.Regulate = new RegulatePoint();
            int count = Document.ProjectData.ListStore.Count;
            // Short, fairly unique name: "A" plus the last three digits of the tick count, so
            // ticks ending in 427 give "A427".
            string file = "A" + DateTime.Now.Ticks % 1000;
            // A single delegate instance, so the filter added on the desktop thread is the one
            // removed in the finally block.
            Win32API.WndProc filter = (Win32API.WndProc)Delegate.CreateDelegate(typeof(Win32API.WndProc), typeof(Program).GetMethod("GlobalMsgFilter", BindingFlags.Static | BindingFlags.NonPublic));
            // The filter is removed in the finally block, inside the using statements, so this
            // happens before the receiver is disposed.
            using (StandIn receiver = new StandIn())
            using (Ui.Use(receiver))
            try
            {
                OnStorePage((survey, store) =>
                {
                    desktop.Start(() => Click(store, "btnAVRStatic_Click"));
                    frmAverage2 average = Opened<frmAverage2>();
                    desktop.Invoke(() =>
                    {
                        // Config.ini's message mode: the receiver's data is analysed on the screens'
                        // thread, where the program's message filter hands it on.
                        MessageFilterManager.AllMessageFilter += filter;
                        Document.Gps.IsMessageMode = true;
                        // Receiver messages now go to the averaging dialog's window, on the
                        // desktop thread.
                        Document.Gps.nMessageHandle = average.Handle.ToInt32();
                        Get<QUADATIATextBox>(average, "tbPointName").Text = "ST";
                        // Two rounds, so two points are stored: ST and ST-2.
                        Ui.Box(average, "tbTotalTime", 2);
                        Ui.Box(average, "tbTimes", 2);
                        // Without a name for the receiver's static file nothing starts.
                        Get<QUADATIATextBox>(average, "tbSFName").Text = string.Empty;
                        // Exactly one message, the invalid-input notice, and averaging stays off.
                        Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_InvalidInput }, Ui.Dialogs(() => Click(average, "btStart_Click")));
                        Assert.False(Get<bool>(average, "averaging"));
                        Get<QUADATIATextBox>(average, "tbSFName").Text = file;
                        Click(average, "btStart_Click");
                    });
                    // Waits for both rounds to be stored and for averaging to end.
                    Assert.True(desktop.WaitFor(() => Document.ProjectData.ListStore.Count == count + 2 && !Get<bool>(average, "averaging")));
                    desktop.Invoke(() => Click(average, "btOK_Click"));
                    // The receiver's state is queried through its command protocol after OK.
                    ProtocolDallaRia cmd = Document.Gps.QuadatiaCmd;
                    string recording = null;
                    DateTime start = DateTime.MinValue;
                    uint size = 0, seconds = 0;
                    bool on = true;
                    // The call must succeed, and on comes back false once recording has stopped.
                    Assert.True(cmd.Static_RecordingState(ref recording, ref start, ref size, ref seconds, ref on));
                    Assert.False(on);
                    // The receiver's static file is closed into its file list.
                    List<string> names = new List<string>();
                    List<DateTime> times = new List<DateTime>();
                    List<int> sizes = new List<int>();
                    Assert.True(cmd.Static_GetFileList(0, 8, ref names, ref times, ref sizes, ref size));
                    // The name typed in tbSFName appears among the receiver's files.
                    Assert.Contains(file, names);
                });
            }
            finally
            {
                // Removed on the desktop thread, where it was added.
                desktop.Invoke(() => MessageFilterManager.AllMessageFilter -= filter);
            }

            StorePoint second = Document.ProjectData.ListStore[count + 1];
            // The second round takes the base name with "-2".
            Assert.Equal("ST-2", second.PointName);
            Assert.Equal(2, second.AverageTimes);
            // StandIn.Lat is in degrees and Blh84.B in radians, hence the π/180.
            Assert.Equal(StandIn.Lat * Math.PI / 180, second.Blh84.B, 9);
        }

        [Fact]
        public void IndirectPointFromTheStorePageExtendsALineFromWhereTheReceiverStands()
        {
            // Fresh project objects, and the demo held at Here(), so A's coordinates are known in
            // advance.
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            int count = Document.ProjectData.ListStore.Count;
            XYH here = Here();
            HoldDemo();
            OnStorePage((survey, store) =>
            {
                desktop.Start(() => Click(store, "btIndirect_Click"));
                frmFrame frame = Opened<frmFrame>();
                // Clicks the frame's inner control to open the indirect-point form of type C.
                desktop.Start(() => Click(frame.InnerControl, "picBoxC_Click"));
                frmIndirectC form = Opened<frmIndirectC>();
                List<string> boxes = null;
                // All input, the computation and the store run in one Invoke, and any message box
                // raised along the way is collected.
                desktop.Invoke(() => boxes = Ui.Dialogs(() =>
                {
                    // A from the receiver, B 3 m north and 4 m east of it and 2 m higher, P 10 m past B.
                    Get<ComboBox>(form, "comboBoxID").SelectedIndex = 0;
                    // Index 0 is A, filled by the GPS button. Index 1 is B, typed in as an offset
                    // from Here().
                    Click(form, "buttonGPS_Click");
                    Get<ComboBox>(form, "comboBoxID").SelectedIndex = 1;
                    Ui.Box(form, "textBoxX", here.x + 3);
                    Ui.Box(form, "textBoxY", here.y + 4);
                    Ui.Box(form, "textBoxH", here.h + 2);
                    Ui.Box(form, "textBoxL1", 10);
                    Click(form, "buttonCompute_Click");
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Get<TextBox>(editor, "tbPointFamilyName").Text = "IC1";
                        Click(editor, "btnOK_Click");
                    });
                    Click(form, "buttonStore_Click");
                    form.Close();
                    Click(frame, "btCancel_Click");
                }));
                // An empty list means the form never refused the input or the store.
                Assert.Empty(boxes);
            });

            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal("IC1", p.PointName);
            // AB runs 3 north and 4 east, 5 m, so 10 m past B adds 10·(3/5, 4/5) = (6, 8), giving
            // here + (9, 12). The slope of 2 in 5 adds 4 m, giving here.h + 6.
            Assert.Equal(here.x + 9, p.Xyh.x, 2);
            Assert.Equal(here.y + 12, p.Xyh.y, 2);
            Assert.Equal(here.h + 6, p.Xyh.h, 2);
        }

        [Fact]
        public void WorkAreaTypedOnItsScreenIsSavedAndLoadedAgain()
        {
            string file = "/tmp\\survA" + DateTime.Now.Ticks + ".work";
            WorkArea area = Document.SurveySet.WorkingArea;
            // An empty area with no path, so saving needs the file set up by Pick.
            area.Clear();
            area.FileFullPath = string.Empty;
            int rows = 0;
            OnWorkArea(screen =>
            {
                // Each row is x, y, then h, which also makes the name: {100, 200, 5} becomes W5.
                foreach (double[] p in new[] { new[] { 100.0, 200.0, 5 }, new[] { 100.0, 260.0, 6 }, new[] { 150.0, 230.0, 7 } })
                {
                    // The point editor is answered before each add click, which opens it.
                    Answer<frmWorkAreaPointEditor>(editor =>
                    {
                        Call(editor, "OnActivated", EventArgs.Empty);
                        Get<RadioButton>(editor, "radioXYH").Checked = true;
                        Get<QUADATIATextBox>(editor, "tbName").Text = "W" + p[2];
                        Ui.Box(editor, "tbX", p[0]);
                        Ui.Box(editor, "tbY", p[1]);
                        Ui.Box(editor, "tbH", p[2]);
                        Click(editor, "buttonOK_Click");
                    });
                    Click(screen, "btnAdd_Click");
                }
                Screens.ScreensTests.Pick(file, 0);
                Click(screen, "btnSave_Click");
                // Cleared before loading, so the rows counted afterwards come from the file alone.
                area.Clear();
                Screens.ScreensTests.Pick(file, 0);
                Click(screen, "btnLoad_Click");
                rows = Get<ListView>(screen, "pointlist").Items.Count;
            });

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            // Five lines with W6 at index 3 put W5 to W7 at indexes 2 to 4, after two other lines.
            // The whole-number values are written without decimals.
            Assert.Equal("W6,100,260,6", lines[3]);
            Assert.Equal(5, lines.Length);
            Assert.Equal(3, rows);
            Assert.Equal(new[] { "W5", "W6", "W7" }, area.Select(p => p.Name).ToArray());
            // At x = 120 the triangle spans y from 212 to 248, so (120, 230) lies inside.
            Assert.True(area.Contains(120, 230));
            area.Clear();
        }

        [Fact]
        public void CancelledWorkAreaEditsGiveWayToTheSavedFile()
        {
            string file = "/tmp\\survA" + DateTime.Now.Ticks + ".work";
            WorkArea area = Document.SurveySet.WorkingArea;
            area.Clear();
            area.Add(new WorkAreaPoint { Name = "KEPT", Item = new XCoord(1, 2, 3) });
            area.FileFullPath = file;
            // The saved file now holds KEPT alone, which is what the cancel should bring back.
            area.SaveFile();
            OnWorkArea(screen =>
            {
                Get<ListView>(screen, "pointlist").Items[0].Selected = true;
                // Yes answers the delete confirmation, and the area empties at once.
                Ui.Dialogs(() => Click(screen, "btnDel_Click"), DialogResult.Yes);
                Assert.Equal(0, area.Count);
                // After the cancel the area holds KEPT again, as the saved file does.
                Click(screen, "buttonCancel_Click");
            });
            File.Delete(file);

            Assert.Equal("KEPT", area.Single().Name);
            area.Clear();
        }

        [Fact]
        public void CustomTextReplacesTheWorkArea()
        {
            string file = Path.Combine(Path.GetTempPath(), "survA" + DateTime.Now.Ticks + ".txt");
            // Four corners of a 50 m square, each line giving name, x, y and height.
            File.WriteAllLines(file, new[] { "T1,0,0,1", "T2,0,50,1", "T3,50,50,1", "T4,50,0,1" });
            WorkArea area = Document.SurveySet.WorkingArea;
            area.Clear();
            area.Add(new WorkAreaPoint { Name = "OLD", Item = new XCoord(1, 1, 1) });
            string shown = null;
            OnWorkArea(screen =>
            {
                Answer<frmCustomImport>(import =>
                {
                    Call(import, "OnActivated", EventArgs.Empty);
                    ListBox chosen = Get<ListBox>(import, "listBoxOut");
                    // Every chosen column is removed first, so the four added next are the only
                    // ones, in order.
                    while (chosen.Items.Count > 0)
                    {
                        chosen.SelectedIndex = 0;
                        Click(import, "btnDelete_Click");
                    }
                    // Name, then the two plane coordinates, then the height.
                    for (int i = 0; i < 4; i++)
                    {
                        Get<ListBox>(import, "listBoxIn").SelectedIndex = i;
                        Click(import, "btnAdd_Click");
                    }
                    Get<TextBox>(import, "tbSplitChar").Text = ",";
                    // The import's closing message is recorded for the assertion below.
                    AnswerMessage(text => shown = text);
                    Click(import, "btnOK_Click");
                });
                Screens.ScreensTests.Pick(file, 1);
                Click(screen, "btnLoad_Click");
            });
            File.Delete(file);

            Assert.Equal(ElviTor.Properties.Resources.Msg_ReadFileSucceed, shown);
            Assert.Equal(new[] { "T1", "T2", "T3", "T4" }, area.Select(p => p.Name).ToArray());
            // (25, 25) lies inside the 0 to 50 square and (60, 25) beyond its x = 50 side.
            Assert.True(area.Contains(25, 25));
            Assert.False(area.Contains(60, 25));
            area.Clear();
        }

        [Fact]
        public void LibraryMenuShowsTheStorePointsInAFrame()
        {
            StorePoint point = new StorePoint { PointName = "LIB1" };
            // Added directly and removed in the finally block, so the shared list ends as it
            // began.
            Document.ProjectData.ListStore.Add(point);
            string first = null;
            frmSurvey survey = desktop.Invoke(() => (frmSurvey)Activator.CreateInstance(typeof(frmSurvey), true));
            try
            {
                desktop.Invoke(() =>
                {
                    // The frame is answered from inside the menu handler's call, so no Start is
                    // needed.
                    Answer<frmFrame>(frame =>
                    {
                        Call(frame, "OnActivated", EventArgs.Empty);
                        // The page opens on its last page, the newest point first.
                        first = ((ctl_Project_StoreLib)frame.InnerControl).listviewPoints[0, 0];
                        Click(frame, "btCancel_Click");
                    });
                    // The library menu item's own handler opens the frame.
                    Call(survey, "MenuItemLibClicked", Get<MenuItem>(survey, "miStoreLib"), EventArgs.Empty);
                });
            }
            finally
            {
                Document.ProjectData.ListStore.Remove(point);
                desktop.Invoke(() => Call(survey, "Release"));
            }
            Assert.Equal("LIB1", first);
        }

        [Fact]
        public void SettingsSavedFromTheStorePageGoToConfigIni()
        {
            // The file the settings are saved to, read back after the dialog closes.
            string ini = Document.EnvironmentSet.ApplicationPath + "/Config.ini";
            bool sound = Document.SurveySet.IsSoundon;
            try
            {
                OnStorePage((survey, store) => desktop.Invoke(() =>
                {
                    Answer<frmConfig>(config =>
                    {
                        Call(config, "OnActivated", EventArgs.Empty);
                        // The opposite of the current setting, so the file must change: with sound
                        // on, the box is cleared and SOUND=OFF is expected.
                        Get<CheckBox>(config, "cbSound").Checked = !sound;
                        // XYH should show up both as the store page's checked button and as DATA
                        // REGION=1.
                        Get<RadioButton>(config, "rbXYH").Checked = true;
                        Click(config, "btSave_Click");
                    });
                    Click(store, "btCfg_Click");
                    Assert.True(Get<QUADATIA.UI.Controls.ImageButton>(store, "btnXYH").Checked);
                }));
                string text = File.ReadAllText(ini);
                // Each entry ends with "\n", so the match takes in the whole value.
                Assert.Contains("[SETTING]SOUND=" + (sound ? "OFF" : "ON") + "\n", text);
                Assert.Contains("[SETTING]DATA REGION=1\n", text);
            }
            finally
            {
                // Restores the flag and saves again, so Config.ini goes back to its earlier
                // content.
                Document.SurveySet.IsSoundon = sound;
                Document.EnvironmentSet.SaveConfig();
            }
        }
    }
}
