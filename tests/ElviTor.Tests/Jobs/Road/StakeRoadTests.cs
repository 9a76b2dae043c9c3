using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Survey.SurveyTests;
using static ElviTor.Tests.Screens.ScreensTests;

namespace ElviTor.Tests.Jobs.Road
{
    /// <summary>
    /// The road screen's stakeout and cross-section pages on the program's GPS simulator, held
    /// beside a road that the test writes, their road-data and station dialogs, and the road
    /// screen's library menu. Message boxes are answered with OK.
    /// </summary>
    [Collection("Desktop")]
    public class StakeRoadTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-stakeroad-" + Guid.NewGuid().ToString("N"));
        readonly Desktop desktop;
        readonly bool northEast = Document.SurveySet.IsStakeStringByNorthEast;

        public StakeRoadTests(Desktop desktop)
        {
            this.desktop = desktop;
            Directory.CreateDirectory(dir);
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
        }

        public void Dispose()
        {
            foreach (Type dialog in new[] { typeof(frmStakeSamplePoint), typeof(frmRoadData), typeof(frmStorePointEditor), typeof(frmCrossSectionSurveyStation), typeof(frmCrossSectionPointInfo) })
                Forget(desktop, dialog);
            Document.SurveySet.IsStakeStringByNorthEast = northEast;
            Document.MySet.IsDoingCrossSurvey = false;
            Directory.Delete(dir, true);
        }

        /// <summary>Runs act on the desktop's thread; returns the texts of the message boxes it showed.</summary>
        List<string> Run(Action act)
        {
            return desktop.Invoke(() => Ui.Dialogs(act));
        }

        string Write(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Loads a file from the road-data dialog's button, read as the file dialog's format filter.</summary>
        static void Load(frmRoadData data, string button, string path, int filter = 0)
        {
            Pick(path, filter);
            Click(data, button);
        }

        /// <summary>
        /// The centre line (north 100 m, R 50 to the right, east 100 m) starts 30 m south and 2 m
        /// west of the demo's position; its height rises 2 % from 100 m; the template falls 2 %
        /// to both sides. The page's road-data button loads them.
        /// </summary>
        void LoadRoad(Control page)
        {
            XYH here = Here();
            double x = here.x - 30, y = here.y - 2;
            string line = Write("road.phi", "", $"JD0,{x},{y},0,0,0,0", $"JD1,{x + 100},{y},0,50,0,0", $"JD2,{x + 100},{y + 100},0,0,0,0");
            string profile = Write("road.pvi", "S,H,i1,i2,R", "0, 100, 2, 2, 0", "400, 108, 2, 2, 0");
            string template = Write("road.tpl", "Transections:", "3.75,-0.02", "3.75,-0.02");
            Answer<frmRoadData>(data =>
            {
                Load(data, "btCenterLine_Click", line, 1);
                Load(data, "btProfile_Click", profile);
                Load(data, "btTemplate_Click", template);
                Click(data, "btOK_Click");
            });
            Click(page, "btRoaddata_Click");
        }

        /// <summary>Runs a job on a page of the road screen on the demo, then lets the screen go.</summary>
        void OnRoad<T>(string menuItem, string field, Action<T> job) where T : Control
        {
            HoldDemo();
            frmRoad road = desktop.Invoke(() => new frmRoad());
            try
            {
                desktop.Invoke(() => Call(road, menuItem, null, EventArgs.Empty));
                job(Get<T>(road, field));
            }
            finally
            {
                Document.Gps.StopDemo();
                desktop.Invoke(() => Call(road, "Release"));
            }
        }

        /// <summary>
        /// Runs a job on the cross-section page on the demo, the road loaded and the section at
        /// station 30 chosen: it runs through the demo's position, 2 m right of the centre.
        /// </summary>
        void AtSection30(Action<ctlCrossSection> job)
        {
            OnRoad<ctlCrossSection>("menuItemCrossSection_Click", "_ctlCrossSection", page =>
            {
                Run(() =>
                {
                    LoadRoad(page);
                    Answer<frmCrossSectionSurveyStation>(station =>
                    {
                        Get<QUADATIATextBox>(station, "tbStation").Text = "30";
                        Click(station, "buttonOK_Click");
                    });
                    Click(page, "btNext_Click");
                });
                job(page);
            });
        }

        /// <summary>
        /// Station 33, 3.5 m right: 3 m north and 1.5 m east of the demo, at the profile's
        /// 100.66 m less the template's 2 % fall, saved as a stake point too. The way there is
        /// shown by north and east or along and across the road, as set. The record stores the
        /// demo's position.
        /// </summary>
        [Theory]
        [InlineData(true, "向北：3.000", "向东：1.500")]
        [InlineData(false, "向前3.000", "向右1.500")]
        public void RoadStakeShowsTheWayToTheStationAndOffsetPickedAndRecords(bool northEast, string along, string across)
        {
            Document.SurveySet.IsStakeStringByNorthEast = northEast;
            int stored = Document.ProjectData.ListStore.Count, staked = Document.ProjectData.ListStake.Count;
            XYH here = Here();
            OnRoad<ctlStakeRoad>("menuItemRoadStake_Click", "_ctlStakeRoad", page =>
            {
                Run(() =>
                {
                    LoadRoad(page);
                    Answer<frmStakeSamplePoint>(sample =>
                    {
                        Call(sample, "Initialize");
                        Get<QUADATIATextBox>(sample, "tbStation").Text = "33";
                        Get<QUADATIATextBox>(sample, "tbOffest").Text = "3.5";
                        Get<RadioButton>(sample, "rbRight").Checked = true;
                        Get<CheckBox>(sample, "cbIsStakePointDefined").Checked = true;
                        Get<CheckBox>(sample, "cbSavePoint").Checked = true;
                        Click(sample, "buttonOK_Click");
                    });
                    Click(page, "btNext_Click");
                    Assert.EndsWith((here.x + 3).ToString("f3"), Get<Label>(page, "label_StakePtX").Text);
                    Assert.EndsWith((here.y + 1.5).ToString("f3"), Get<Label>(page, "label_StakePtY").Text);
                    Assert.EndsWith("100.590", Get<Label>(page, "label_StakePtH").Text);
                });
                // A fix may come while the page sets the stake point's height after its plane position: wait for both.
                Assert.True(desktop.WaitFor(() => Get<Label>(page, "lbNavDY").Text.EndsWith("1.500") &&
                    Get<Label>(page, "lbNavDH").Text.EndsWith((here.h - 100.59).ToString("f3"))));
                Run(() =>
                {
                    Assert.Equal(along, Get<Label>(page, "lbNavDX").Text);
                    Assert.Equal(across, Get<Label>(page, "lbNavDY").Text);
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Click(editor, "btnOK_Click");
                    });
                    Click(page, "btRecord_Click");
                });
            });
            StakePoint stake = Document.ProjectData.ListStake[staked];
            Assert.Equal("333.5", stake.PointName);
            Assert.Equal(here.x + 3, stake.Xyh.x, 6);
            StorePoint p = Document.ProjectData.ListStore[stored];
            Assert.Equal(here.x, p.Xyh.x, 6);
            Assert.Equal(here.y, p.Xyh.y, 6);
            // The demo stands right of the centre line: its row, at the station staked, goes to the right side's file.
            string side = Path.Combine(Document.EnvironmentSet.PointLibraryPath, "road右幅0+原桩号.csv");
            string[] rows = File.ReadAllLines(side);
            File.Delete(side);
            Assert.StartsWith(p.ToString() + ",33.000,", rows[rows.Length - 1]);
        }

        /// <summary>
        /// The point recorded at the section lands in the cross-section library and its file,
        /// and the section view opens on it.
        /// </summary>
        [Fact]
        public void CrossSectionPointRecordedAtTheStationIsStoredAndViewed()
        {
            string file = Document.ProjectData.ListCrossSection.FileFullPath;
            Document.ProjectData.ListCrossSection.CreateFile(file);
            AtSection30(page =>
            {
                Assert.True(desktop.WaitFor(() => Get<Label>(page, "lbDeltaDistance").Text.EndsWith("0.000")));
                Run(() =>
                {
                    Answer<frmCrossSectionPointInfo>(info => Click(info, "btSave_Click"));
                    Click(page, "btRecord_Click");
                    // The view takes the point as the right side's one.
                    Answer<frmShowTransect1>(view =>
                    {
                        Assert.Equal(1, Get<int>(view, "rightLength"));
                        Click(view, "btOK_Click");
                    });
                    Click(page, "btView_Click");
                });
            });
            CrossSectionPoint p = Assert.Single(Document.ProjectData.ListCrossSection);
            Assert.Equal(30, p.Station);
            Assert.Equal(2, p.DistanceOfCenter, 6);
            // The file, as the project reads it when it is opened again.
            CrossSectionPointCollection again = new CrossSectionPointCollection { FileFullPath = file };
            Assert.True(again.LoadFile());
            Assert.Equal(p.ToString(), Assert.Single(again).ToString());
        }

        /// <summary>The road screen's menu opens the cross-section library on the project's points.</summary>
        [Fact]
        public void RoadMenuOpensTheCrossSectionLibrary()
        {
            Document.ProjectData.ListCrossSection.Clear();
            Document.ProjectData.ListCrossSection.Add(new CrossSectionPoint { PointName = "CS1", Station = 120, DistanceOfCenter = -3.5 });
            string[] row = null;
            Run(() =>
            {
                frmRoad road = new frmRoad();
                Answer<frmFrame>(frame =>
                {
                    CustomListView list = Get<CustomListView>(frame.InnerControl, "lvCS");
                    row = new[] { list[0, 0], list[0, 1], list[0, 2] };
                    frame.DialogResult = DialogResult.Cancel;
                });
                Click(road, "menuItemOpenCrossSectionPointLib_Click");
                road.Dispose();
            });
            Assert.Equal(new[] { "CS1", "120.000", "-3.500" }, row);
        }

        /// <summary>
        /// The road-data dialog's element (.sec), coordinate (.xy) and stake (.txt) formats: the
        /// road's first station becomes the station to stake and survey, at the road's start.
        /// </summary>
        [Theory]
        [InlineData("a.sec", 0, 10, new[] { "", "1000,2000,10,0", "", "Line,,,100,Right", "Curve,50,50,78.54,Right" })]
        [InlineData("a.xy", 2, 100, new[] { "100", "A,1000,2000", "B,1100,2000,50", "C,1100,2100" })]
        [InlineData("a.txt", 3, 5, new[] { "5,1000,2000", "15,1010,2000", "25,1020,2000" })]
        public void EachCentreLineFormatGivesTheRoadToStakeFromItsStart(string name, int filter, double start, string[] lines)
        {
            string file = Write(name, lines);
            List<string> boxes = Run(() =>
            {
                Answer<frmRoadData>(data =>
                {
                    Load(data, "btCenterLine_Click", file, filter);
                    Click(data, "btOK_Click");
                });
                frmRoadData.Instance.ShowDialog(new Control());
            });
            Assert.Equal(new[] { "读取文件成功" }, boxes);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            Assert.Equal(start, Document.SurveySet.RoadStakePtSamplingStation);
            Assert.Equal(start, Document.MySet.RoadCrossSectionSurveyStation);
            Assert.Equal(1000, Document.SurveySet.StakingPointRoad.Xyh.x, 6);
            Assert.Equal(2000, Document.SurveySet.StakingPointRoad.Xyh.y, 6);
        }

        /// <summary>A centre line that does not parse leaves the loaded one; clearing it withdraws the stakeout.</summary>
        [Fact]
        public void ACentreLineThatDoesNotParseKeepsTheRoadLoaded()
        {
            string good = Write("good.txt", "5,1000,2000", "15,1010,2000"), bad = Write("bad.phi", "", "JD0,a,b");
            string shown = null;
            List<string> boxes = Run(() =>
            {
                Answer<frmRoadData>(data =>
                {
                    Load(data, "btCenterLine_Click", good, 3);
                    Click(data, "btOK_Click");
                });
                frmRoadData.Instance.ShowDialog(new Control());
                Answer<frmRoadData>(data =>
                {
                    Load(data, "btCenterLine_Click", bad, 1);
                    shown = Get<Label>(data, "lbCenterLineFilePath").Text;
                    Click(data, "btclsCL_Click");
                    Click(data, "btOK_Click");
                });
                frmRoadData.Instance.ShowDialog(new Control());
            });
            Assert.Equal(new[] { "读取文件成功", "读取文件失败" }, boxes);
            Assert.Equal(good, shown);
            Assert.Equal("", Document.SurveySet.RoadAlignmentFilePath);
            Assert.False(Document.SurveySet.IsStakeRoadDefined);
        }

        /// <summary>Neither page picks a station before a road is loaded.</summary>
        [Fact]
        public void PickingAStationWithoutARoadSaysSo()
        {
            Document.SurveySet.RoadAlignment = new RoadAlgorithm.RoadAlignment();
            List<string> boxes = Run(() =>
            {
                Click(new ctlStakeRoad(), "btNext_Click");
                Click(new ctlCrossSection(), "btNext_Click");
            });
            Assert.Equal(new[] { "内存中没有数据", "内存中没有数据" }, boxes);
        }

        /// <summary>An empty width is refused and leaves the section as it was.</summary>
        [Fact]
        public void CrossSectionStationWithAnEmptyWidthIsRefused()
        {
            Document.MySet.RoadCrossSectionSurveyStation = 40;
            DialogResult result = DialogResult.None;
            List<string> boxes = Run(() =>
            {
                Answer<frmCrossSectionSurveyStation>(station =>
                {
                    Get<QUADATIATextBox>(station, "tbRoadCrossSectionWidthLeft").Text = "";
                    Click(station, "buttonOK_Click");
                });
                result = frmCrossSectionSurveyStation.Instance.ShowDialog(new Control());
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { "输入无效" }, boxes);
            Assert.Equal(40, Document.MySet.RoadCrossSectionSurveyStation);
        }

        /// <summary>The station's step buttons pass over an emptied box and step again once it is typed.</summary>
        [Fact]
        public void CrossSectionStationStepsPastAnEmptyBox()
        {
            string stepped = null;
            desktop.Invoke(() =>
            {
                frmCrossSectionSurveyStation station = frmCrossSectionSurveyStation.Instance;
                Get<QUADATIATextBox>(station, "tbStationInterval").Text = "20";
                Get<QUADATIATextBox>(station, "tbStation").Text = "";
                Click(station, "btStationPlus_Click");
                Click(station, "btStationMinus_Click");
                Get<QUADATIATextBox>(station, "tbStation").Text = "30";
                Click(station, "btStationPlus_Click");
                stepped = Get<QUADATIATextBox>(station, "tbStation").Text;
            });
            Assert.Equal("50", stepped);
        }

        /// <summary>A station's centre point is recorded once: a second one keeps the dialog open.</summary>
        [Fact]
        public void ASecondCentrePointAtTheStationIsRefused()
        {
            Document.ProjectData.ListCrossSection.Clear();
            Document.ProjectData.ListCrossSection.Add(new CrossSectionPoint { PointName = "C", Station = 40, DistanceOfCenter = 0 });
            Document.MySet.RoadCrossSectionSurveyStation = 40;
            Document.MySet.IsDoingCrossSurvey = true;
            DialogResult result = DialogResult.None;
            List<string> boxes = Run(() =>
            {
                Answer<frmCrossSectionPointInfo>(info =>
                {
                    Get<CheckBox>(info, "cbIsCenterPoint").Checked = true;
                    Click(info, "btSave_Click");
                    Click(info, "btCancel_Click");
                });
                result = frmCrossSectionPointInfo.Instance.ShowDialog(new Control(), "");
            });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { "该里程的中桩已存在" }, boxes);
        }
    }
}
