using System;
using System.IO;
using System.Reflection;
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
    /// beside a road that the test writes, and the road screen's library menu.
    /// </summary>
    [Collection("Desktop")]
    public class StakeRoadTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-stakeroad-" + Guid.NewGuid().ToString("N"));
        readonly Desktop desktop;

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
            Directory.Delete(dir, true);
        }

        /// <summary>Answers the program's file dialog with the path, read as the filter's format.</summary>
        static void Pick(string path, int filter)
        {
            Answer<MyFileDialog>(dialog =>
            {
                Call(dialog, "Initialize");
                Get<ComboBox>(dialog, "comboFilter").SelectedIndex = filter;
                dialog.GetType().GetField("selectedFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, path);
                Click(dialog, "btnOK_Click");
                RoadTests.CloseMessage();
            });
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
            string line = Path.Combine(dir, "road.phi"), profile = Path.Combine(dir, "road.pvi"), template = Path.Combine(dir, "road.tpl");
            File.WriteAllLines(line, new[] { "", $"JD0,{x},{y},0,0,0,0", $"JD1,{x + 100},{y},0,50,0,0", $"JD2,{x + 100},{y + 100},0,0,0,0" });
            File.WriteAllLines(profile, new[] { "S,H,i1,i2,R", "0, 100, 2, 2, 0", "400, 108, 2, 2, 0" });
            File.WriteAllLines(template, new[] { "Transections:", "3.75,-0.02", "3.75,-0.02" });
            Answer<frmRoadData>(data =>
            {
                Pick(line, 1);
                Click(data, "btCenterLine_Click");
                Pick(profile, 0);
                Click(data, "btProfile_Click");
                Pick(template, 0);
                Click(data, "btTemplate_Click");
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
                foreach (Type dialog in new[] { typeof(frmStakeSamplePoint), typeof(frmRoadData), typeof(frmStorePointEditor), typeof(frmCrossSectionSurveyStation), typeof(frmCrossSectionPointInfo) })
                    Forget(desktop, dialog);
            }
        }

        /// <summary>
        /// Station 33, 3.5 m right: 3 m north and 1.5 m east of the demo, at the profile's
        /// 100.66 m less the template's 2 % fall. The record stores the demo's position.
        /// </summary>
        [Fact]
        public void RoadStakeShowsTheWayToTheStationAndOffsetPickedAndRecords()
        {
            Document.SurveySet.IsStakeStringByNorthEast = true;
            int count = Document.ProjectData.ListStore.Count;
            XYH here = Here();
            OnRoad<ctlStakeRoad>("menuItemRoadStake_Click", "_ctlStakeRoad", page =>
            {
                desktop.Invoke(() =>
                {
                    LoadRoad(page);
                    Answer<frmStakeSamplePoint>(sample =>
                    {
                        Call(sample, "Initialize");
                        Get<QUADATIATextBox>(sample, "tbStation").Text = "33";
                        Get<QUADATIATextBox>(sample, "tbOffest").Text = "3.5";
                        Get<RadioButton>(sample, "rbRight").Checked = true;
                        Get<CheckBox>(sample, "cbIsStakePointDefined").Checked = true;
                        Click(sample, "buttonOK_Click");
                    });
                    Click(page, "btNext_Click");
                    Assert.EndsWith((here.x + 3).ToString("f3"), Get<Label>(page, "label_StakePtX").Text);
                    Assert.EndsWith((here.y + 1.5).ToString("f3"), Get<Label>(page, "label_StakePtY").Text);
                    Assert.EndsWith("100.590", Get<Label>(page, "label_StakePtH").Text);
                });
                Assert.True(desktop.WaitFor(() => Get<Label>(page, "lbNavDY").Text.EndsWith("1.500")));
                desktop.Invoke(() =>
                {
                    Assert.Equal("向北：3.000", Get<Label>(page, "lbNavDX").Text);
                    Assert.Equal("向东：1.500", Get<Label>(page, "lbNavDY").Text);
                    Assert.EndsWith((here.h - 100.59).ToString("f3"), Get<Label>(page, "lbNavDH").Text);
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Click(editor, "btnOK_Click");
                    });
                    Click(page, "btRecord_Click");
                });
            });
            Assert.Equal(count + 1, Document.ProjectData.ListStore.Count);
            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal(here.x, p.Xyh.x, 6);
            Assert.Equal(here.y, p.Xyh.y, 6);
        }

        /// <summary>
        /// The section at station 30 runs through the demo's position, 2 m right of the centre:
        /// the point recorded there lands in the cross-section library and its file, and the
        /// section view opens on it.
        /// </summary>
        [Fact]
        public void CrossSectionPointRecordedAtTheStationIsStoredAndViewed()
        {
            string file = Document.ProjectData.ListCrossSection.FileFullPath;
            Document.ProjectData.ListCrossSection.CreateFile(file);
            OnRoad<ctlCrossSection>("menuItemCrossSection_Click", "_ctlCrossSection", page =>
            {
                desktop.Invoke(() =>
                {
                    LoadRoad(page);
                    Answer<frmCrossSectionSurveyStation>(station =>
                    {
                        Get<QUADATIATextBox>(station, "tbStation").Text = "30";
                        Click(station, "buttonOK_Click");
                    });
                    Click(page, "btNext_Click");
                });
                Assert.True(desktop.WaitFor(() => Get<Label>(page, "lbDeltaDistance").Text.EndsWith("0.000")));
                desktop.Invoke(() =>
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
            string[] row = desktop.Invoke(() =>
            {
                frmRoad road = new frmRoad();
                string[] shown = null;
                Answer<frmFrame>(frame =>
                {
                    ctl_Project_CrossSectionTable table = (ctl_Project_CrossSectionTable)frame.InnerControl;
                    CustomListView list = Get<CustomListView>(table, "lvCS");
                    shown = new[] { list[0, 0], list[0, 1], list[0, 2] };
                    frame.DialogResult = DialogResult.Cancel;
                });
                Click(road, "menuItemOpenCrossSectionPointLib_Click");
                road.Dispose();
                return shown;
            });
            Assert.Equal(new[] { "CS1", "120.000", "-3.500" }, row);
        }
    }
}
