/*
 * Checks height lookups on a profile of grade points with a vertical curve, and on a road template
 * of left and right crossfall segments.
 */
using System.IO;
using RoadAlgorithm;
using Xunit;

namespace ElviTor.Tests.Road
{
    public class ProfileTemplateTests
    {
        // A crest at station 200 from +2 % to -1 % with R 10000: T = 150, E = 1.125.
        [Fact]
        public void ProfileHeightsOnAndOffTheVerticalCurve()
        {
            string path = Path.GetTempFileName();
            // Grades are in percent, and T = 10000 × 0.03 / 2 = 150 puts the curve between
            // stations 50 and 350.
            File.WriteAllLines(path, new[] { "S,H,i1,i2,R", "0, 100, 2, 2, 0", "200, 104, 2, -1, 10000", "400, 102, -1, -1, 0" });
            RoadProfile profile = new RoadProfile();
            Assert.True(profile.LoadFile(path));
            double h = 0;
            profile.GetHeightAtL(200, ref h);
            // At the vertex the height is 104 − E = 102.875.
            Assert.Equal(102.875, h, 9);
            profile.GetHeightAtL(30, ref h);
            // Before the curve the height follows the grade: 100 + 30 × 0.02.
            Assert.Equal(100.6, h, 9);
            profile.GetHeightAtL(380, ref h);
            // Beyond the curve's end at 350 the height is on the −1 % grade: 104 − 180 × 0.01 =
            // 102.2.
            Assert.Equal(102.2, h, 9);
            profile.GetHeightAtL(350, ref h);
            Assert.Equal(102.5, h, 9);
        }

        [Fact]
        public void TemplateHeightsBySide()
        {
            string path = Path.GetTempFileName();
            // The first row is the left side and the second the right, as width and slope pairs.
            File.WriteAllLines(path, new[] { "Transections:", "3.75,-0.02,2,0.04", "3.75,-0.02" });
            RoadTransect template = new RoadTransect();
            Assert.True(template.LoadFile(path));
            // LeftData keeps summed offsets as Y, negative on the left: −(3.75 + 2). X holds the
            // height from the centre: −0.075 + 0.08 = 0.005.
            Assert.Equal(-5.75, template.LeftData[1].Y, 9);
            Assert.Equal(0.005, template.LeftData[1].X, 9);
            template.MileStoneH = "100";
            double h = 0;
            // Left 5 m is −0.075 + 1.25 × 0.04 = −0.025 below the centre height of 100.
            template.GetSideHeighAtD(5, -1, ref h);
            Assert.Equal(99.975, h, 9);
            template.GetSideHeighAtD(2, 1, ref h);
            Assert.Equal(99.96, h, 9);
            // Past the right edge at 3.75 the height stays at that edge's −0.075.
            template.GetSideHeighAtD(10, 1, ref h);
            Assert.Equal(99.925, h, 9);
        }
    }
}
