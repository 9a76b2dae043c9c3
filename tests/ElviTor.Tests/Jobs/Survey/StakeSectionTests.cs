using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Screens.ScreensTests;

namespace ElviTor.Tests.Jobs.Survey
{
    /// <summary>
    /// Line stakeout, DXF background and path recording of the survey screen, on positions from
    /// the program's own GPS simulator. The screens run on the desktop's UI thread.
    /// </summary>
    [Collection("Desktop")]
    public class StakeSectionTests
    {
        readonly Desktop desktop;

        public StakeSectionTests(Desktop desktop)
        {
            this.desktop = desktop;
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
            Document.SurveySet.StakingSection.Sections = null;
            Document.SurveySet.IsStakeLineDefined = false;
        }

        /// <summary>Runs a job on a work control of frmSurvey's menu, then lets the screen go.</summary>
        void Work<T>(string menuItem, string field, Action<T> job) where T : Control
        {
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
                foreach (Type t in new[] { typeof(frmStorePointEditor), typeof(frmSectionData), typeof(frmSectionLineEditor), typeof(frmStakeSamplePoint), typeof(frmDXF) })
                    SurveyTests.Forget(desktop, t);
            }
        }

        /// <summary>
        /// A line 100 m due east from where the simulator stands, typed as start point, azimuth and
        /// length; station 30 is chosen and the way there shown; the point recorded there takes
        /// that station.
        /// </summary>
        [Fact]
        public void LineTypedInIsStakedAtTheChosenStation()
        {
            SurveyTests.HoldDemo();
            XYH here = SurveyTests.Here();
            // Along and across the line, not north and east.
            Document.SurveySet.IsStakeStringByNorthEast = false;
            Document.SurveySet.IsUseCurrentMileAsPointStation = false;
            int count = Document.ProjectData.ListStore.Count;
            Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake =>
            {
                desktop.Invoke(() =>
                {
                    Answer<frmSectionData>(data =>
                    {
                        Call(data, "Initialize");
                        Answer<frmSectionLineEditor>(editor =>
                        {
                            Call(editor, "Initialize");
                            Get<RadioButton>(editor, "rbPtnAzi").Checked = true;
                            Type(editor, "tbPt1Name", "A");
                            Box(editor, "tbQDB", here.x);
                            Box(editor, "tbQDL", here.y);
                            Box(editor, "tbAzi", Math.PI / 2);
                            Type(editor, "tbLength", "100");
                            Type(editor, "textBoxL0", "0");
                            Click(editor, "buttonOK_Click");
                        });
                        Click(data, "btLine_Click");
                        Click(data, "btOK_Click");
                    });
                    Click(stake, "btRoaddata_Click");
                    Answer<frmStakeSamplePoint>(sample =>
                    {
                        Call(sample, "Initialize");
                        Type(sample, "tbStation", "30");
                        Type(sample, "tbOffest", "0");
                        Click(sample, "buttonOK_Click");
                    });
                    Click(stake, "btNext_Click");
                });
                Assert.Equal(here.x, Document.SurveySet.StakingPointLine.Xyh.x, 6);
                Assert.Equal(here.y + 30, Document.SurveySet.StakingPointLine.Xyh.y, 6);
                Assert.True(desktop.WaitFor(() => Get<Label>(stake, "lbNavDX").Text.EndsWith("30.000")));
                desktop.Invoke(() =>
                {
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Click(editor, "btnOK_Click");
                    });
                    Click(stake, "btRecord_Click");
                });
            });
            Document.SurveySet.IsStakeStringByNorthEast = true;
            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal(30, p.Station);
            Assert.Equal(here.y, p.Xyh.y, 6);
        }

        /// <summary>
        /// A DXF with one line 50 m north from where the simulator stands is loaded as background
        /// on the line stakeout screen; a tap on the line makes it the line to stake.
        /// </summary>
        [Fact]
        public void LineTappedInALoadedDxfBecomesTheLineToStake()
        {
            XYH here = SurveyTests.Here();
            string file = Path.Combine(Path.GetTempPath(), "survB-" + Guid.NewGuid().ToString("N") + ".dxf");
            // CAD X (code 10) is east, CAD Y (code 20) north.
            File.WriteAllText(file, string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "0\r\nSECTION\r\n2\r\nENTITIES\r\n0\r\nLINE\r\n8\r\nROAD\r\n10\r\n{0}\r\n20\r\n{1}\r\n11\r\n{0}\r\n21\r\n{2}\r\n0\r\nENDSEC\r\n0\r\nEOF\r\n",
                here.y, here.x, here.x + 50));
            try
            {
                Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake =>
                {
                    frmDXF dxf = desktop.Invoke(() => frmDXF.Instance);
                    desktop.Start(() => Click(stake, "btDXF_Click"));
                    // The form initializes on activation, which the desktop gives it.
                    Assert.True(desktop.WaitFor(() => dxf.Visible && Ui.Get<bool>(dxf, "_inited")));
                    MapCE map = Get<MapCE>(dxf, "mapCE1");
                    System.Drawing.Point tap = desktop.Invoke(() =>
                    {
                        Pick(file);
                        Click(dxf, "btLoadDxf_Click");
                        int px = 0, py = 0;
                        map.PosConvertor.ToClientPoint(here.x + 25, here.y, ref px, ref py);
                        return new System.Drawing.Point(px + 2, py);
                    });
                    desktop.Click(map, tap);
                    Assert.True(desktop.WaitFor(() => dxf.SelectedLine != null));
                    desktop.Invoke(() => Click(dxf, "btCancel_Click"));
                    Assert.True(desktop.WaitFor(() => !dxf.Visible && Document.SurveySet.IsStakeLineDefined));
                });
                RoadAlgorithm.RoadSection line = Document.SurveySet.StakingSection.Sections.Single();
                Assert.Equal(here.x, line.XA, 6);
                Assert.Equal(here.y, line.YA, 6);
                Assert.Equal(50, line.Length, 6);
                Assert.Equal(0, line.aA, 9);
                Assert.Equal(here.x, Document.SurveySet.StakingPointLine.Xyh.x, 6);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Records the path on the path screen, started with the typed walking speed, while the
        /// simulator walks north 4 m a second.
        /// </summary>
        void Walk(string walkingSpeed, Action job)
        {
            double speed = DemoMessage.Speed, range = DemoMessage.Range;
            DemoMessage.DirectionMode = DemoMessage.EmDirectionMode.Map;
            DemoMessage.DirectionMap = DemoMessage.EmDirectionMap.N;
            DemoMessage.Speed = 4;
            DemoMessage.Range = 0;
            Document.Gps.RunDemo(DemoMessage.GetNextPos, SurveyTests.B, SurveyTests.L, SurveyTests.H);
            Work<ctlStakePathWay>("miStakePathWay", "_ctlStakePathWay", path =>
            {
                desktop.Invoke(() =>
                {
                    Answer<frmPathRecord>(dialog =>
                    {
                        Type(dialog, "tbPointFamilyName", "PW");
                        Type(dialog, "tbPointID", "10");
                        Type(dialog, "tbpace", "20");
                        Type(dialog, "tbStorePace", "10");
                        Type(dialog, "tbSpeed", walkingSpeed);
                        Click(dialog, "btSave_Click");
                    });
                    Click(path, "btNext_Click");
                });
                job();
                desktop.Invoke(() => Click(path, "btNext_Click"));
            });
            DemoMessage.DirectionMode = DemoMessage.EmDirectionMode.Random;
            DemoMessage.Speed = speed;
            DemoMessage.Range = range;
        }

        /// <summary>
        /// The path screen stores the first fix and then the first one at least the store interval
        /// (10 m on the grid) on, named on from the typed name and ID.
        /// </summary>
        [Fact]
        public void WalkedPathIsRecordedAtTheStoreInterval()
        {
            int count = Document.ProjectData.ListStore.Count;
            Walk("5", () => Assert.True(desktop.WaitFor(() => Document.ProjectData.ListStore.Count >= count + 2)));
            StorePoint first = Document.ProjectData.ListStore[count], second = Document.ProjectData.ListStore[count + 1];
            Assert.Equal("PW11", first.PointName);
            Assert.Equal("PW12", second.PointName);
            Assert.InRange(Math.Sqrt(Math.Pow(second.Xyh.x - first.Xyh.x, 2) + Math.Pow(second.Xyh.y - first.Xyh.y, 2)), 10, 20);
        }

        /// <summary>Fixes farther apart than twice the typed walking speed are jumps: none is stored.</summary>
        [Fact]
        public void PathRecordSkipsFixesThatJumpFartherThanTwiceTheWalkingSpeed()
        {
            int count = Document.ProjectData.ListStore.Count;
            Walk("1", () =>
            {
                // Two fixes more (4 m north is 6.3e-7 rad): the first after the start is never stored.
                double b = Document.GpsMsg.Position.Data.Blh84.B;
                Assert.True(desktop.WaitFor(() => Document.GpsMsg.Position.Data.Blh84.B > b + 1.2e-6));
            });
            Assert.Equal(count, Document.ProjectData.ListStore.Count);
        }

        /// <summary>
        /// An arc of R 100 typed from (1000, 2000) heading north, its side chosen as the first of
        /// the editor's list (左偏, left): 50 m on, it has turned left, to the west.
        /// </summary>
        [Fact]
        public void ArcChosenToTheLeftTurnsLeft()
        {
            desktop.Invoke(() =>
            {
                Answer<frmSectionData>(data =>
                {
                    Answer<frmSectionCurveEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Type(editor, "tbPtName", "A");
                        Type(editor, "tbQDB", "1000");
                        Type(editor, "tbQDL", "2000");
                        Box(editor, "tbAzi", 0);
                        Type(editor, "tbR", "100");
                        Type(editor, "textBoxLS", "50");
                        Get<ComboBox>(editor, "comboBoxDirection").SelectedIndex = 0;
                        Click(editor, "buttonOK_Click");
                    });
                    Click(data, "btCurve_Click");
                    Click(data, "btOK_Click");
                });
                frmSectionData.Instance.ShowDialog(null);
            });
            SurveyTests.Forget(desktop, typeof(frmSectionData));
            SurveyTests.Forget(desktop, typeof(frmSectionCurveEditor));
            double x = 0, y = 0;
            Document.SurveySet.StakingSection.GetPosAtL(50, ref x, ref y);
            Assert.Equal(1000 + 100 * Math.Sin(0.5), x, 6);
            Assert.Equal(2000 - 100 * (1 - Math.Cos(0.5)), y, 6);
        }

        /// <summary>
        /// A spiral from the first stored point heading north, straight at its start (R1 0) and
        /// R 100 after 50 m, to the left: it ends heading 0.25 rad west of north.
        /// </summary>
        [Fact]
        public void SpiralFromAListedPointTurnsLeftIntoItsRadius()
        {
            if (Document.ProjectData.ListStore.Count == 0)
                Document.ProjectData.ListStore.Add(new StorePoint { PointName = "S1" });
            StorePoint start = Document.ProjectData.ListStore[0];
            desktop.Invoke(() =>
            {
                Answer<frmSectionData>(data =>
                {
                    Answer<frmSectionSpiralEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Answer<frmPointFromList>(list =>
                        {
                            Call(list, "Initialize");
                            Click(list, "buttonOK_Click");
                        });
                        Click(editor, "btPt_Click");
                        Box(editor, "tbAzi", 0);
                        Type(editor, "textBoxR1", "0");
                        Type(editor, "textBoxR2", "100");
                        Type(editor, "textBoxLS", "50");
                        Click(editor, "buttonOK_Click");
                    });
                    Click(data, "btSpiral_Click");
                    Click(data, "btOK_Click");
                });
                frmSectionData.Instance.ShowDialog(null);
            });
            foreach (Type t in new[] { typeof(frmSectionData), typeof(frmSectionSpiralEditor), typeof(frmPointFromList) })
                SurveyTests.Forget(desktop, t);
            RoadAlgorithm.RoadSection spiral = Document.SurveySet.StakingSection.Sections.Single();
            Assert.Equal(Math.Round(start.Xyh.x, 3), spiral.XA, 6);
            double azimuth = Document.SurveySet.StakingSection.GetAziAtL(50);
            Assert.Equal(Math.Cos(0.25), Math.Cos(azimuth), 9);
            Assert.Equal(-Math.Sin(0.25), Math.Sin(azimuth), 9);
        }

        /// <summary>Without a line, the next-station button only says there is no data.</summary>
        [Fact]
        public void NextStationWithoutALineOnlySaysThereIsNoData()
        {
            Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake =>
            {
                Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_NoDataInMemory }, desktop.Invoke(() => Ui.Dialogs(() => Click(stake, "btNext_Click"))));
                Assert.False(Document.SurveySet.IsStakeLineDefined);
            });
        }

        /// <summary>Stepping the station on a line 0 to 100 stops at its end, then goes past it.</summary>
        [Fact]
        public void StationStepStopsAtTheEndOfTheLine()
        {
            Assert.Equal(new[] { "100.000", "110.000" }, StationSteps("95", "btSationPlus_Click", "btSationPlus_Click"));
        }

        /// <summary>
        /// On a line 0 to 100, types the station and a step of 10 into the stake dialog, presses
        /// the step buttons one by one and gives the station shown after each.
        /// </summary>
        string[] StationSteps(string station, params string[] buttons)
        {
            Document.SurveySet.StakingSection.Sections = new[] { new RoadAlgorithm.RoadSection { XA = 1000, YA = 2000, Length = 100 } };
            string[] steps = new string[buttons.Length];
            Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake => desktop.Invoke(() =>
            {
                Answer<frmStakeSamplePoint>(sample =>
                {
                    Call(sample, "Initialize");
                    Type(sample, "tbStation", station);
                    Type(sample, "tbStationInterval", "10");
                    for (int i = 0; i < buttons.Length; i++)
                    {
                        Click(sample, buttons[i]);
                        steps[i] = Get<QUADATIATextBox>(sample, "tbStation").Text;
                    }
                    Click(sample, "btCancel_Click");
                });
                Click(stake, "btNext_Click");
            }));
            return steps;
        }

        /// <summary>
        /// Standing at the start of a line due east, a stake 2 m to its left at station 0 lies
        /// 2 m north, and the screen says to go left 2 m.
        /// </summary>
        [Fact]
        public void SideStakeToTheLeftIsShownToTheLeft()
        {
            SurveyTests.HoldDemo();
            XYH here = SurveyTests.Here();
            Document.SurveySet.StakingSection.Sections = new[] { new RoadAlgorithm.RoadSection { XA = here.x, YA = here.y, aA = Math.PI / 2, Length = 100 } };
            Document.SurveySet.IsStakeLineDefined = true;
            Document.SurveySet.IsStakeStringByNorthEast = false;
            Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake =>
            {
                desktop.Invoke(() =>
                {
                    Answer<frmStakeSamplePoint>(sample =>
                    {
                        Call(sample, "Initialize");
                        Type(sample, "tbStation", "0");
                        Type(sample, "tbOffest", "2");
                        Get<RadioButton>(sample, "rbLeft").Checked = true;
                        Click(sample, "buttonOK_Click");
                    });
                    Click(stake, "btNext_Click");
                });
                Assert.Equal(here.x + 2, Document.SurveySet.StakingPointLine.Xyh.x, 6);
                Assert.Equal(here.y, Document.SurveySet.StakingPointLine.Xyh.y, 6);
                Assert.True(desktop.WaitFor(() => Get<Label>(stake, "lbNavDY").Text == ElviTor.Properties.Resources.label_Text_Left + "2.000"));
            });
            Document.SurveySet.IsStakeStringByNorthEast = true;
        }

        /// <summary>A store interval of 0 is refused and leaves the settings as they were.</summary>
        [Fact]
        public void PathRecordRefusesAZeroStoreInterval()
        {
            double pace = Document.SurveySet.AutoRecordPace;
            desktop.Invoke(() =>
            {
                using (frmPathRecord dialog = new frmPathRecord())
                {
                    Type(dialog, "tbStorePace", "0");
                    Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_InvalidInput }, Ui.Dialogs(() => Click(dialog, "btSave_Click")));
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }
            });
            Assert.Equal(pace, Document.SurveySet.AutoRecordPace);
        }

        /// <summary>Loads a file of the given text on the background screen, then runs act there.</summary>
        void OnBackground(string text, Action<frmDXF> act)
        {
            string file = Path.Combine(Path.GetTempPath(), "survB-" + Guid.NewGuid().ToString("N") + ".dxf");
            File.WriteAllText(file, text);
            desktop.Invoke(() =>
            {
                Answer<frmDXF>(dxf =>
                {
                    Pick(file);
                    act(dxf);
                    Click(dxf, "btCancel_Click");
                });
                frmDXF.Instance.ShowDialog(null);
            });
            SurveyTests.Forget(desktop, typeof(frmDXF));
            File.Delete(file);
        }

        /// <summary>
        /// A file that is no ASCII DXF is refused with its reader's message; an empty background
        /// stays in place, which the map's drawing and tap still use.
        /// </summary>
        [Fact]
        public void BackgroundThatDoesNotReadLeavesAnEmptyOne()
        {
            System.Collections.Generic.List<string> boxes = null;
            OnBackground("AutoCAD Binary DXF\r\n\u001a\0", dxf => boxes = Ui.Dialogs(() => Click(dxf, "btLoadDxf_Click")));
            Assert.Single(boxes);
            Assert.IsType<AutoDXF.DXF>(Document.SurveySet.dxf);
            Assert.Null(Document.SurveySet.dxf.fPath);
        }

        /// <summary>Waits for the background's map to draw; true when the ROAD line's middle (north 0, east 5) shows on it.</summary>
        static bool RoadShown(frmDXF dxf)
        {
            MapCE map = Get<MapCE>(dxf, "mapCE1");
            for (int i = 0; i < 100 && (i < 10 || Get<bool>(map, "_drawing")); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            int px = 0, py = 0;
            map.PosConvertor.ToClientPoint(0, 5, ref px, ref py);
            return Get<System.Drawing.Bitmap>(map, "_bkImage").GetPixel(px, py).R < 128;
        }

        /// <summary>A layer unticked in the background's list goes from its map at once, and comes back when ticked.</summary>
        [Fact]
        public void UntickedLayerIsHidden()
        {
            bool[] shown = new bool[3];
            OnBackground("0\r\nSECTION\r\n2\r\nENTITIES\r\n0\r\nLINE\r\n8\r\nROAD\r\n10\r\n0\r\n20\r\n0\r\n11\r\n10\r\n21\r\n0\r\n0\r\nENDSEC\r\n0\r\nEOF\r\n", dxf =>
            {
                Click(dxf, "btLoadDxf_Click");
                shown[0] = RoadShown(dxf);
                ListViewItem road = Get<ListView>(dxf, "lvLayers").Items[0];
                road.Checked = false;
                shown[1] = RoadShown(dxf);
                road.Checked = true;
                shown[2] = RoadShown(dxf);
            });
            Assert.Equal(new[] { true, false, true }, shown);
        }

        /// <summary>Stepping the station back from the end of a line 0 to 100 leaves the end.</summary>
        [Fact]
        public void StationStepBackLeavesTheEndOfTheLine()
        {
            Assert.Equal(new[] { "90.000" }, StationSteps("100", "btSationMinus_Click"));
        }
    }
}
