/*
 * Drives the GPS demo simulator through its settings panel and the base info page, each hosted in
 * a bare Form. Controls and handlers are reached by name through the Ui helpers Get, Box, Click
 * and Dialogs, and results are read back from shared static state in Document, DemoMessage and the
 * receiver object. Every test that starts the simulator stops it again, with DemoMessage.End or
 * StopDemo, often in a finally block. Road sections and the baseline vector are put back
 * afterwards too, because that state is shared with later tests.
 */
using System;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Gps
{
    public class DemoTests
    {
        /// <summary>
        /// The simulator starts at the typed point and walks the typed azimuth: due east, the
        /// latitude stays and the longitude grows.
        /// </summary>
        [Fact]
        public void DemoWalksFromTheStartPointAlongTheAzimuth()
        {
            // Taken before the start, so IsDemo can be checked both while the demo runs and after
            // it ends.
            DallaRia gps = Document.EnvironmentSet.Gps;
            using (Form host = new Form())
            {
                ctl_Gps_Demo demo = new ctl_Gps_Demo();
                host.Controls.Add(demo);
                // User mode makes the typed angle the heading; π/2 is due east.
                Get<ComboBox>(demo, "comboBoxAzi").SelectedIndex = (int)DemoMessage.EmDirectionMode.User;
                Box(demo, "tbAngle", Math.PI / 2);
                Box(demo, "tbSpeed", 5);
                Box(demo, "tbRange", 0);
                // With random speed and range off, the walk follows only the typed values.
                Get<CheckBox>(demo, "checkRandSpeed").Checked = Get<CheckBox>(demo, "checkRandRange").Checked = false;
                // The point is typed in radians: B 0.5 and L 2.0, the same values the assertions
                // below check.
                Box(demo, "tbXorL", 0.5);
                Box(demo, "tbY", 2.0);
                Box(demo, "tbH", 40);
                try
                {
                    // Starting must raise exactly one dialog.
                    Assert.Single(Dialogs(() => Click(demo, "buttonStart_Click")));
                    Assert.True(gps.IsDemo);
                    GpsPoint p = Document.GpsMsg.Position.Data;
                    // Within polls until the longitude has moved past its start of 2.0 but by less
                    // than 0.001 rad, which means the demo is moving east.
                    Assert.True(StandIn.Within(() => p.Blh84.L > 2.0 && p.Blh84.L < 2.001), "no demo position");
                    Assert.Equal(0.5, p.Blh84.B, 6);
                    // The simulated position is at the antenna, so its height is the typed 40 plus
                    // the current antenna height.
                    Assert.Equal(40 + Document.EnvironmentSet.AntCurrent.AntH, p.Blh84.H, 6);
                }
                finally
                {
                    // Ended even when an assertion fails, so the demo does not keep running into
                    // later tests.
                    DemoMessage.End();
                }
                Assert.False(gps.IsDemo);
            }
        }

        /// <summary>
        /// The rover's baseline vector points to a base 100 m grid-east of it: the base info page
        /// shows the azimuth 90°, the grid bearing that the base position path shows.
        /// </summary>
        [Fact]
        public void BaseInfoShowsTheGridAzimuthOfTheBaselineVector()
        {
            DallaRia gps = Document.EnvironmentSet.Gps;
            using (Form host = new Form())
            {
                ctl_gps_BaseInfo page = new ctl_gps_BaseInfo();
                host.Controls.Add(page);
                host.Show();
                // The step callback changes nothing, so the rover stays at B 0.5, L 2.0, H 40 and
                // the geometry below holds still.
                gps.RunDemo((ref double B, ref double L, ref double H) => { }, 0.5, 2.0, 40);
                try
                {
                    GpsPoint p = Document.GpsMsg.Position.Data;
                    Assert.True(StandIn.Within(() => p.Blh84.B == 0.5), "no demo position");
                    XYH east = new XYH();
                    // The base is made on the grid: the rover is projected to the plane, y (east
                    // here) is raised by 100 m, and the result is projected back.
                    Document.BLH2XYh(p.Blh84, ref east);
                    east.y += 100;
                    BLH base84 = new BLH();
                    Document.xyh2BLH(east, ref base84);
                    XYZ rover = new XYZ(), baseXYZ = new XYZ();
                    Document.ProjectData.PosConvert.BtoX(p.Blh84, ref rover);
                    Document.ProjectData.PosConvert.BtoX(base84, ref baseXYZ);
                    // Baseline vector = base XYZ minus rover XYZ, which points grid-east.
                    Document.GpsMsg.BaseDistance.Data = new XYZ { X = baseXYZ.X - rover.X, Y = baseXYZ.Y - rover.Y, Z = baseXYZ.Z - rover.Z };
                    // Flags a new position so the page recomputes its rows.
                    Document.GpsMsg.Position.GetNew = true;

                    // Row 4, column 1 holds the azimuth text, which is parsed as DdmSss; 90° is
                    // π/2 rad.
                    string az = Get<CustomListView>(page, "listviewDetials")[4, 1];
                    Assert.Equal(Math.PI / 2, Dms.FromString(az, Dms.StringType.DdmSss), 5);
                }
                finally
                {
                    // Reset to a zero vector so later tests see no baseline.
                    Document.GpsMsg.BaseDistance.Data = new XYZ();
                    gps.StopDemo();
                }
            }
        }

        /// <summary>Each mode the user picks by its caption is the walk the simulator runs (a road is loaded).</summary>
        [Theory]
        [InlineData("沿道路", DemoMessage.EmDirectionMode.Road)]
        [InlineData("固定方向", DemoMessage.EmDirectionMode.Map)]
        [InlineData("自定义角度", DemoMessage.EmDirectionMode.User)]
        [InlineData("随机方向", DemoMessage.EmDirectionMode.Random)]
        public void EachModeRunsTheWalkItsCaptionNames(string caption, DemoMessage.EmDirectionMode mode)
        {
            // Saved and put back in finally; the single 100 m section gives Road mode a road to
            // follow.
            RoadAlgorithm.RoadSection[] road = Document.SurveySet.RoadAlignment.Sections;
            Document.SurveySet.RoadAlignment.Sections = new[] { new RoadAlgorithm.RoadSection { XA = 1000, YA = 2000, Length = 100 } };
            using (Form host = new Form())
            {
                ctl_Gps_Demo demo = new ctl_Gps_Demo();
                host.Controls.Add(demo);
                try
                {
                    // Chosen by caption text, so each caption must map to its enum mode.
                    Get<ComboBox>(demo, "comboBoxAzi").SelectedItem = caption;
                    Dialogs(() => Click(demo, "buttonStart_Click"));
                    Assert.Equal(mode, DemoMessage.DirectionMode);
                }
                finally
                {
                    DemoMessage.End();
                    Document.SurveySet.RoadAlignment.Sections = road;
                }
            }
        }

        /// <summary>
        /// Started from a typed B/L/H, then the panel is opened again and started as it shows:
        /// the simulator starts one antenna height above the typed point, as the first time.
        /// </summary>
        [Fact]
        public void RestartFromTheReopenedPanelStartsAtTheSameHeight()
        {
            using (Form host = new Form())
            {
                ctl_Gps_Demo demo = new ctl_Gps_Demo();
                host.Controls.Add(demo);
                Get<ComboBox>(demo, "comboBoxAzi").SelectedIndex = (int)DemoMessage.EmDirectionMode.User;
                Box(demo, "tbXorL", 0.5);
                Box(demo, "tbY", 2.0);
                Box(demo, "tbH", 40);
                Dialogs(() => Click(demo, "buttonStart_Click"));
                // The second panel below is created fresh and started without any typing, so it
                // starts from whatever the first run left.
                DemoMessage.End();
            }
            using (Form host = new Form())
            {
                ctl_Gps_Demo demo = new ctl_Gps_Demo();
                host.Controls.Add(demo);
                Dialogs(() => Click(demo, "buttonStart_Click"));
                DemoMessage.End();
            }
            // If the reopened panel added AntH on top of a height that already includes it, H
            // would be 40 + 2·AntH and this check would fail.
            Assert.Equal(40 + Document.EnvironmentSet.AntCurrent.AntH, DemoMessage.Blh.H, 6);
        }

        /// <summary>
        /// Started from a typed x/y/h, the simulator starts one antenna height above the typed
        /// point, as from a typed B/L/H.
        /// </summary>
        [Fact]
        public void StartFromPlaneCoordinatesIsOneAntennaHeightAboveThePoint()
        {
            XYH typed = new XYH { x = 3400000, y = 500000, h = 40 };
            BLH point = new BLH();
            // The expected height comes from the same plane-to-BLH conversion the panel uses.
            Document.xyh2BLH(typed, ref point);
            using (Form host = new Form())
            {
                ctl_Gps_Demo demo = new ctl_Gps_Demo();
                host.Controls.Add(demo);
                Get<ComboBox>(demo, "comboBoxAzi").SelectedIndex = (int)DemoMessage.EmDirectionMode.User;
                // Switches the boxes to x/y/h entry before the values are typed.
                Click(demo, "borderedPanelPos_Click");
                Box(demo, "tbXorL", typed.x);
                Box(demo, "tbY", typed.y);
                Box(demo, "tbH", typed.h);
                Dialogs(() => Click(demo, "buttonStart_Click"));
                DemoMessage.End();
            }
            // Three decimals leave room for rounding in the conversion.
            Assert.Equal(point.H + Document.EnvironmentSet.AntCurrent.AntH, DemoMessage.Blh.H, 3);
        }
    }
}
