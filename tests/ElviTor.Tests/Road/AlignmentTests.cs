/*
 * Checks road centre-line geometry built five ways: from an intersection-point file, from a
 * hand-filled JDData array, from an element file, from a coordinate file and from a stake file.
 * The intersection-point paths need MakeJDData and then MakeAlignmentSections, in that order,
 * before any station query. The element path needs MakeSectionData and then InitSectionBoundBox.
 * Results are read back as key stations, coordinates at a station, azimuths, projections and side
 * points. X runs north and Y east, so azimuth 0 is north and π/2 is east.
 */
using System;
using System.IO;
using RoadAlgorithm;
using Xunit;

namespace ElviTor.Tests.Road
{
    public class AlignmentTests
    {
        /// <summary>
        /// Writes the lines to a fresh temporary file and returns its path, because the loaders
        /// read from disk.
        /// </summary>
        private static string TempFile(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        private static void AssertPos(RoadAlignment road, double station, double x, double y, double tolerance)
        {
            double px = 0, py = 0;
            // GetPosAtL fills both coordinates through ref parameters.
            road.GetPosAtL(station, ref px, ref py);
            Assert.Equal(x, px, tolerance);
            Assert.Equal(y, py, tolerance);
        }

        // North 100 m, a 90° right turn of R 50 without spirals, east 100 m: T = 50,
        // L = 25π = 78.5398, E = 50/cos45° - 50 = 20.7107.
        private static RoadAlignment StraightArcStraight()
        {
            RoadAlignment road = new RoadAlignment();
            // Rows hold a name, X, Y, another field, R and two spiral lengths. Only JD1 carries a
            // radius (50) and no row has spirals, so the bend is a plain arc.
            Assert.True(road.LoadFile(TempFile("", "JD0,0,0,0,0,0,0", "JD1,100,0,400,50,0,0", "JD2,100,100,400,0,0,0")));
            // MakeJDData derives the turn angle, tangents and key stations from the points;
            // MakeAlignmentSections cuts the sections from those values, so it has to come second.
            Assert.True(road.MakeJDData());
            Assert.True(road.MakeAlignmentSections());
            return road;
        }

        [Fact]
        public void StraightArcStraightFromTheJDFile()
        {
            RoadAlignment road = StraightArcStraight();
            JDData jd = road.JDdata[1];
            // A is the deflection in radians and Direction 1 a right turn, so T = R tan(A/2) = 50
            // tan 45° = 50.
            Assert.Equal(Math.PI / 2, jd.A, 9);
            Assert.Equal(1, jd.Direction);
            Assert.Equal(50, jd.T1, 6);
            Assert.Equal(78.5398, jd.L, 4);
            Assert.Equal(20.7107, jd.E, 4);
            // ZH = 0 + 100 − T = 50 and HZ = ZH + L = 128.5398; JD2 = HZ + (100 − T) = 178.5398
            // along the east leg.
            Assert.Equal(50, jd.ZH_S, 6);
            Assert.Equal(128.5398, jd.HZ_S, 4);
            Assert.Equal(178.5398, road.JDdata[2].S, 4);
            // Straight, arc, straight.
            Assert.Equal(3, road.Sections.Length);
            // Mid-arc: the centre is (50, 50), and 45° round from ZH at (50, 0) gives 50 + 50 sin
            // 45° = 85.3553 and 50 − 50 cos 45° = 14.6447.
            AssertPos(road, 50 + 78.5398 / 2, 85.3553, 14.6447, 4);
            // Halfway round the 90° arc the heading is π/4, between north and east.
            Assert.Equal(Math.PI / 4, road.GetAziAtL(50 + 25 * Math.PI / 2), 9);
            // Station 150 is 21.4602 past HZ, which sits at (100, 50) on the east leg.
            AssertPos(road, 150, 100, 71.4602, 4);
        }

        // North 300 m, a 90° right turn of R 100 with 40 m spirals, east: p = L²/24R - L⁴/2688R³
        // + L⁶/506880R⁵ = 0.665715, q = L/2 - L³/240R² + L⁵/34560R⁴ = 19.973363, T = 120.639078,
        // L3 = 117.079633, E = 42.362820; the spiral end by the clothoid series
        // x = l - l^5/40R²Ls², y = l³/6RLs - l^7/336R³Ls³.
        [Fact]
        public void SpiralCurveKeyStationsAndCoordinates()
        {
            RoadAlignment road = new RoadAlignment();
            // The array is filled directly with no file, and unset fields stay zero. So JD0 sits
            // at the origin and its S sets the start station to 1000.
            road.JDdata = new JDData[3];
            road.JDdata[0].S = 1000;
            road.JDdata[1].X = 300;
            road.JDdata[1].R = 100;
            road.JDdata[1].L1 = road.JDdata[1].L2 = 40;
            road.JDdata[2].X = road.JDdata[2].Y = 300;
            Assert.True(road.MakeJDData());
            Assert.True(road.MakeAlignmentSections());
            JDData jd = road.JDdata[1];
            Assert.Equal(120.639078, jd.T1, 1e-5);
            Assert.Equal(120.639078, jd.T2, 1e-5);
            // L3 is the circular part only: R(A − 2β) with β = Ls/2R = 0.2 gives 100(π/2 − 0.4) =
            // 117.079633.
            Assert.Equal(117.079633, jd.L3, 5);
            Assert.Equal(42.362820, jd.E, 1e-5);
            // ZH = 1000 + 300 − T. HY and HZ add the 40 m spirals around the arc L3, and JD2 = HZ
            // + 300 − T2.
            Assert.Equal(1179.360922, jd.ZH_S, 1e-5);
            Assert.Equal(1219.360922, jd.HY_S, 1e-5);
            Assert.Equal(1336.440555, jd.YH_S, 1e-5);
            Assert.Equal(1376.440555, jd.HZ_S, 1e-5);
            Assert.Equal(1555.801477, road.JDdata[2].S, 1e-5);
            // Straight, entry spiral, arc, exit spiral, straight.
            Assert.Equal(5, road.Sections.Length);
            // This is the spiral end HY, measured from ZH at X = 300 − T = 179.360922.
            AssertPos(road, 1219.360922, 219.201218, 2.659057, 5);
            // Mid-arc is HY + L3/2. It lies on the bisector X + Y = 300, at E·√0.5 = 29.955 from
            // the intersection point along each axis.
            AssertPos(road, 1277.900738, 270.044963, 29.955037, 5);
            // This point is 123.559445 past HZ, which sits at (300, T2) on the east leg.
            AssertPos(road, 1500, 300, 244.198523, 5);
            // Past HZ the heading is due east.
            Assert.Equal(Math.PI / 2, road.GetAziAtL(1400), 9);
        }

        // With unequal spirals the exit spiral, integrated from ZH, must end on the forward
        // tangent at T2 from the intersection point.
        [Fact]
        public void AsymmetricSpiralsMeetTheForwardTangent()
        {
            RoadAlignment road = new RoadAlignment();
            // JD1 has R 100 with a 40 m entry spiral and a 70 m exit spiral.
            Assert.True(road.LoadFile(TempFile("", "JD0,0,0,0,0,0,0", "JD1,300,0,0,100,40,70", "JD2,300,300,0,0,0,0")));
            Assert.True(road.MakeJDData());
            Assert.True(road.MakeAlignmentSections());
            // Sections run straight, entry spiral, arc, exit spiral, straight, so index 3 is the
            // exit spiral and XB, YB is its end.
            RoadSection exit = road.Sections[3];
            Assert.Equal(300, exit.XB, 1e-4);
            Assert.Equal(road.JDdata[1].T2, exit.YB, 1e-4);
            Assert.Equal(Math.PI / 2, exit.GetAziAtL(exit.Length), 9);
            // With precision 3, this checks that the two tangents differ once rounded to three
            // decimals.
            Assert.NotEqual(road.JDdata[1].T1, road.JDdata[1].T2, 3);
        }

        [Fact]
        public void TangentsLongerThanTheirLegAreRejected()
        {
            RoadAlignment road = new RoadAlignment();
            Assert.True(road.LoadFile(TempFile("", "JD0,0,0,0,0,0,0", "JD1,30,0,0,50,0,0", "JD2,30,100,0,0,0,0")));
            // JD1 lies 30 m from JD0, but R 50 on a 90° turn needs T = 50 on that leg, so
            // MakeJDData returns false.
            Assert.False(road.MakeJDData());
        }

        [Fact]
        public void ProjectionGivesStationAndSignedOffset()
        {
            RoadAlignment road = StraightArcStraight();
            double s = 0, px = 0, py = 0, outD = 0;
            bool isStraight = false, outOfRange = false;
            // (30, −5) is 5 m west of the first straight, which heads north. The long overload
            // also reports whether the foot lies on a straight and whether it falls off the
            // alignment.
            road.Projection(30, -5, 0.01, ref s, ref px, ref py, ref outD, ref isStraight, ref outOfRange);
            Assert.Equal(30, s, 6);
            Assert.True(isStraight);
            Assert.False(outOfRange);
            // GetPerDistanceByXYAzi gives the signed offset from the foot along the heading,
            // negative on the left.
            Assert.Equal(-5, CoordinateGeometry.Geometry.GetPerDistanceByXYAzi(px, py, road.GetAziAtL(s), 30, -5), 6);

            // 10 m outside the arc's middle, that is on its left.
            road.Projection(50 + 60 * Math.Sqrt(0.5), 50 - 60 * Math.Sqrt(0.5), 0.01, ref s, ref px, ref py);
            // The short overload returns only the station and the foot. A point 60 m from the
            // centre (50, 50) on the 45° line is 10 m beyond R 50, and its foot is the mid-arc
            // station.
            Assert.Equal(50 + 25 * Math.PI / 2, s, 4);
            Assert.Equal(-10, CoordinateGeometry.Geometry.GetPerDistanceByXYAzi(px, py, road.GetAziAtL(s), 50 + 60 * Math.Sqrt(0.5), 50 - 60 * Math.Sqrt(0.5)), 4);

            // (−10, 3) lies behind the start, so the station clamps to 0, outOfRange is set and
            // outD holds the 10 m overshoot.
            road.Projection(-10, 3, 0.01, ref s, ref px, ref py, ref outD, ref isStraight, ref outOfRange);
            Assert.Equal(0, s, 9);
            Assert.True(outOfRange);
            Assert.Equal(10, outD, 9);
        }

        [Fact]
        public void SidePointWithSkew()
        {
            RoadAlignment road = StraightArcStraight();
            double x = 0, y = 0;
            // At station 150 the heading is east, and side −1 puts the point 5 m north, on the
            // left, as with negative offsets.
            road.GetSidePosAtL(150, 5, -1, ref x, ref y);
            Assert.Equal(105, x, 9);
            Assert.Equal(71.4602, y, 4);
            // Side +1 with skew π/4 at station 20 turns the 10 m offset 45° from the right-hand
            // perpendicular towards the heading, giving 10√0.5 on both axes.
            road.GetSidePosAtL(20, 10, 1, Math.PI / 4, ref x, ref y);
            Assert.Equal(20 + 10 * Math.Sqrt(0.5), x, 9);
            Assert.Equal(10 * Math.Sqrt(0.5), y, 9);
        }

        // The element file as the centre-line editor writes it; "Left" turns the arc left.
        [Fact]
        public void ElementFileChainsFromTheStart()
        {
            RoadAlignment road = new RoadAlignment();
            // The start row's third field, 10, becomes the first station. After it each element
            // names its type, and Curve takes two radii of 50 and a length of 25π, a quarter
            // circle.
            Assert.True(road.LoadFileSec(TempFile("", "0,0,10,0", "", "Line,,,100,Right", "Curve,50,50," + (25 * Math.PI) + ",Left", "Line,,,50,Left")));
            // MakeSectionData chains each element from the end of the one before, and
            // InitSectionBoundBox fills MinY and the other bounds.
            road.MakeSectionData();
            road.InitSectionBoundBox();
            Assert.Equal(-1, road.Sections[1].Direction);
            // The arc starts after 100 m of straight, so L0 = 10 + 100.
            Assert.Equal(110, road.Sections[1].L0, 9);
            // Turning left from north at (100, 0) through a quarter circle ends at (150, −50),
            // heading west.
            Assert.Equal(150, road.Sections[1].XB, 6);
            Assert.Equal(-50, road.Sections[1].YB, 6);
            // The last 50 m run west from (150, −50).
            AssertPos(road, 10 + 100 + 25 * Math.PI + 50, 150, -100, 6);
            Assert.Equal(-50, road.Sections[1].MinY, 6);
        }

        [Fact]
        public void CoordinateFileStartsAtItsStation()
        {
            RoadAlignment road = new RoadAlignment();
            // The first line, 100, is the start station. B carries R 50, the same bend as the
            // first test, so JD2 = 100 + 178.5398.
            Assert.True(road.LoadFileXY(TempFile("100", "A,0,0", "B,100,0,50", "C,100,100")));
            Assert.True(road.MakeJDData());
            Assert.True(road.MakeAlignmentSections());
            Assert.Equal(278.5398, road.JDdata[2].S, 4);
        }

        // Stakes every 20 m on a right-hand circle of R 100 starting north from the origin:
        // (100 sin(s/100), 100 - 100 cos(s/100)).
        [Fact]
        public void StakeFileFollowsTheCurve()
        {
            // A header plus stakes at 0, 20, 40 and 60 m.
            string[] lines = new string[5];
            lines[0] = "S,X,Y";
            for (int i = 0; i < 4; i++)
            {
                double s = 20 * i;
                lines[i + 1] = s + "," + 100 * Math.Sin(s / 100) + "," + (100 - 100 * Math.Cos(s / 100));
            }
            RoadAlignment road = new RoadAlignment();
            Assert.True(road.LoadFilePolingData(TempFile(lines)));
            // The sections are fitted through the stakes. Station 30 lies between two of them and
            // must match the circle (100 sin 0.3, 100 − 100 cos 0.3).
            Assert.True(road.MakeAlignmentSectionsPolingData());
            AssertPos(road, 30, 29.552021, 4.466351, 6);
        }

        [Fact]
        public void TwoPointArcTakesLengthAndAzimuth()
        {
            RoadSection section = new RoadSection();
            // Only the end point and the curvature 0.02 (R 50) are set, turning right.
            section.XB = section.YB = 50;
            section.KA = section.KB = 0.02;
            section.Direction = 1;
            // Set1PtTo2Pt fills the length and start azimuth from the chord. 50√2 = 2·50·sin 45°
            // means a 90° arc, 25π long, leaving north.
            section.Set1PtTo2Pt(1);
            Assert.Equal(25 * Math.PI, section.Length, 9);
            Assert.Equal(0, section.aA, 9);
            double x = 0, y = 0;
            section.GetPosAtL(section.Length, ref x, ref y);
            Assert.Equal(50, x, 9);
            Assert.Equal(50, y, 9);
        }
    }
}
