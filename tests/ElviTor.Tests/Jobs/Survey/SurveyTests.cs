/*
 * Drives the survey screen and the stake point editor on the desktop's UI thread, and checks what
 * ends up in the project's store and stake lists. Each test starts the demo receiver at one fixed
 * place, and HoldDemo blocks until a position from it has arrived. Work opens frmSurvey, clicks
 * one menu entry and hands the named work control to a test's job. When the job ends, Work stops
 * the demo, releases the screen and drops the store point editor's single instance. Expected
 * coordinates come from Here, which projects the demo place to the grid.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using Xunit;
using static ElviTor.Tests.Screens.ScreensTests;

namespace ElviTor.Tests.Jobs.Survey
{
    /// <summary>
    /// The survey screen's jobs on positions from the program's own GPS simulator, held at one
    /// place. The screens live on the desktop's UI thread, as the simulator's positions reach them
    /// from its timer.
    /// </summary>
    [Collection("Desktop")]
    public class SurveyTests
    {
        /// <summary>
        /// The demo place given to RunDemo; HoldDemo recognises its positions by an exact match on
        /// B.
        /// </summary>
        internal const double B = 0.52, L = 2.03, H = 60.0;
        readonly Desktop desktop;

        public SurveyTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>Holds the demo receiver at B, L, H until the first position there has come in.</summary>
        internal static void HoldDemo()
        {
            // The handler is attached before RunDemo starts, so a first position that arrives at
            // once is not missed; the wait gives up after 5000 ms and fails the test.
            ManualResetEvent held = new ManualResetEvent(false);
            RealTimeData<GpsPoint>.GetNewDataHandler onFix = delegate(GpsPoint m) { if (m.Blh84.B == B) held.Set(); };
            Document.GpsMsg.Position.GetNewData += onFix;
            Document.Gps.RunDemo(delegate { }, B, L, H);
            Assert.True(held.WaitOne(5000));
            Document.GpsMsg.Position.GetNewData -= onFix;
        }

        /// <summary>
        /// Lets a single-instance dialog that the desktop's thread made go, so that tests on other
        /// threads get one of their own.
        /// </summary>
        internal static void Forget(Desktop desktop, Type dialog)
        {
            // Reads the static s_Instance field by reflection; the instance is disposed only when
            // the desktop thread itself sees no InvokeRequired, that is, when its handle belongs
            // to the desktop thread.
            FieldInfo field = dialog.GetField("s_Instance", BindingFlags.Static | BindingFlags.NonPublic);
            Form instance = (Form)field.GetValue(null);
            if (instance != null && instance.IsHandleCreated && desktop.Invoke(() => !instance.InvokeRequired))
            {
                desktop.Invoke(() => instance.Dispose());
                // Clearing the field lets the next use of the dialog build a new instance on the
                // caller's thread.
                field.SetValue(null, null);
            }
        }

        /// <summary>Where the demo's position lies on the grid, the antenna height taken off.</summary>
        internal static XYH Here()
        {
            XYH here = new XYH();
            // The antenna height is taken off H before projecting, so the result is the ground
            // point that recorded points are expected to carry.
            Document.BLH2XYh(new BLH { B = B, L = L, H = H - Document.EnvironmentSet.AntCurrent.AntH }, ref here);
            return here;
        }

        /// <summary>Runs a job on a work control of frmSurvey's menu on the demo, then lets the screen go.</summary>
        void Work<T>(string menuItem, string field, Action<T> job) where T : Control
        {
            // The demo is already delivering positions before the screen opens, so the job sees a
            // live fix from the start.
            HoldDemo();
            // Passing true lets Activator use a non-public constructor; the screen is built on the
            // desktop thread, which then owns its handle.
            frmSurvey survey = desktop.Invoke(() => (frmSurvey)Activator.CreateInstance(typeof(frmSurvey), true));
            try
            {
                desktop.Invoke(() => Call(survey, "MenuItemWorkClicked", Get<MenuItem>(survey, menuItem), EventArgs.Empty));
                job(Get<T>(survey, field));
            }
            finally
            {
                Document.Gps.StopDemo();
                desktop.Invoke(() => Call(survey, "Release"));
                // The store point editor may have been created on the desktop thread during the
                // job, so its single instance is dropped for later tests.
                Forget(desktop, typeof(frmStorePointEditor));
            }
        }

        [Fact]
        public void RecordedPointLandsInTheStoreLibraryWithItsGridCoordinates()
        {
            // Fresh RegulatePoint and TruckPoint objects replace whatever an earlier test left in
            // the project data.
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
            // The new point is expected at index count, directly after the entries that were
            // already in the list.
            int count = Document.ProjectData.ListStore.Count;
            Work<ctlStorePoint>("miStore", "_ctlStorePoint", store => desktop.Invoke(() =>
            {
                // The editor's answer is set up before the record click that brings the editor up.
                Answer<frmStorePointEditor>(editor =>
                {
                    Call(editor, "Initialize");
                    Click(editor, "btnOK_Click");
                });
                Click(store, "btRecord_Click");
            }));

            Assert.Equal(count + 1, Document.ProjectData.ListStore.Count);
            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal(B, p.Blh84.B);
            Assert.Equal(L, p.Blh84.L);
            XYH grid = new XYH();
            // The expected grid is projected from the stored Blh84 itself and compared to six
            // decimals, which checks that Xyh and Blh84 agree.
            Document.BLH2XYh(p.Blh84, ref grid);
            Assert.Equal(grid.x, p.Xyh.x, 6);
            Assert.Equal(grid.y, p.Xyh.y, 6);
            Assert.Equal(grid.h, p.Xyh.h, 6);
        }
    
        [Fact]
        public void StakingShowsTheWayToTheNearestStakePoint()
        {
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            // Setting grid display with no reference point keeps the navigation labels in plain
            // grid differences.
            Document.SurveySet.BLHorXYH = BLHorXYHSelect.XYH;
            Document.SurveySet.IsRefCurrent = false;
            XYH here = Here();
            StakePoint target = new StakePoint { PointName = "S3-4" };
            // Offsets of 3 and 4 give a straight distance of sqrt(9 + 16) = 5, so the labels
            // should end in 3.000, 4.000 and 5.000.
            target.Xyh.x = here.x + 3;
            target.Xyh.y = here.y + 4;
            target.Xyh.h = here.h;
            // With the list cleared, the target is the only stake point, so it is also the
            // nearest.
            Document.ProjectData.ListStake.Clear();
            Document.ProjectData.ListStake.Add(target);
            Work<ctlStakePoint>("miStakePoint", "_ctlStakePoint", stake =>
            {
                desktop.Invoke(() => Click(stake, "btStakeNearestP_Click"));
                // The labels update as demo positions arrive, so the test polls until the distance
                // appears instead of reading it once.
                Assert.True(desktop.WaitFor(() => Get<Label>(stake, "lbNavDis").Text.EndsWith("5.000")));
                desktop.Invoke(() =>
                {
                    Assert.EndsWith("3.000", Get<Label>(stake, "lbNavDX").Text);
                    Assert.EndsWith("4.000", Get<Label>(stake, "lbNavDY").Text);
                    // Going +3 in x shows as NORTH and +4 in y as EAST, so x runs north and y runs
                    // east here.
                    Assert.Equal(DIRECT.NORTH, Program.DirtA);
                    Assert.Equal(DIRECT.EAST, Program.DirtB);
                });
            });
        }
    
        /// <summary>
        /// A stake point taken from the receiver in grid mode keeps that place when the editor is
        /// switched to latitude/longitude before it is saved.
        /// </summary>
        [Fact]
        public void AStakePointTakenFromTheReceiverKeepsItsPlaceInLatitudeMode()
        {
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            StakePoint point = new StakePoint { PointName = "S1" };
            HoldDemo();
            try
            {
                desktop.Invoke(() =>
                {
                    Answer<frmStakePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        // The Gps button takes the demo position while the editor is in grid mode;
                        // rbBLH is switched on only afterwards, and OK then saves the point.
                        Click(editor, "btnGps_Click");
                        Get<RadioButton>(editor, "rbBLH").Checked = true;
                        Click(editor, "btOK_Click");
                    });
                    frmStakePointEditor.Instance.ShowDialog(point, "", null);
                });
            }
            finally
            {
                Document.Gps.StopDemo();
            }

            // The expected value is Here(), the ground point, so the switch to latitude mode must
            // not move the point.
            Assert.Equal(Here().x, point.Xyh.x, 6);
            Assert.Equal(Here().y, point.Xyh.y, 6);
            Assert.Equal(Here().h, point.Xyh.h, 6);
        }
    
        [Fact]
        public void AutoRecordByTimeStoresNumberedPointsUntilStopped()
        {
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
            int count = Document.ProjectData.ListStore.Count;
            Work<ctlStorePoint>("miStore", "_ctlStorePoint", store =>
            {
                desktop.Invoke(() =>
                {
                    Answer<frmAutoRecord>(dialog =>
                    {
                        Get<Control>(dialog, "tbPointFamilyName").Text = "AR";
                        Get<Control>(dialog, "tbPointID").Text = "7";
                        // Point ID 7 with pace 1 in time mode; the first point this stores is
                        // expected under the name AR8.
                        Get<Control>(dialog, "tbpace").Text = "1";
                        Get<RadioButton>(dialog, "radioTime").Checked = true;
                        Click(dialog, "btSave_Click");
                    });
                    Click(store, "buttonAuto_Click");
                });
                // The second buttonAuto click stops the recording, but only once at least one
                // point has come in.
                Assert.True(desktop.WaitFor(() => Document.ProjectData.ListStore.Count > count));
                desktop.Invoke(() => Click(store, "buttonAuto_Click"));
            });

            StorePoint first = Document.ProjectData.ListStore[count];
            Assert.Equal("AR8", first.PointName);
            Assert.Equal(Here().x, first.Xyh.x, 6);
            Assert.Equal(Here().y, first.Xyh.y, 6);
            // Stopped: no point more comes in.
            int stopped = Document.ProjectData.ListStore.Count;
            // The list count taken after the stop must still be the same after 1.5 s.
            Thread.Sleep(1500);
            Assert.Equal(stopped, Document.ProjectData.ListStore.Count);
        }
    }
}
