/*
 * Round-trips store points and control points through their text lines. Each test fills a point,
 * writes it with ToString or ToCsvString, and parses the line back with TryParse. It then compares
 * the fields that came back. The last test reads entry 1 of the store point's export caption list.
 */
using System;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Data
{
    public class PointLineTests
    {
        [Fact]
        public void StorePointLineReadsBack()
        {
            StorePoint p = new StorePoint();
            p.PointName = "P1";
            // Coordinates with seven integer digits and four decimals check that the line keeps
            // enough digits for the exact Xyh comparison below.
            p.Xyh.x = 3345678.1234;
            p.Xyh.y = 512345.5678;
            p.Xyh.h = 45.6789;
            // The Blh84 angles are compared to 9 decimal places after the read, so the line must
            // carry at least that precision.
            p.Blh84.B = 0.5283;
            p.Blh84.L = -2.0313;
            p.Blh84.H = 50.1234;
            p.AntHeight = 1.8;
            p.Solution = 2;
            // Both StoreTime slots are filled, but neither is checked after the read.
            p.StoreTime[0] = "2024-05-01 10:00:00";
            p.StoreTime[1] = "2024-05-01 10:00:05";
            p.Description = "桩";
            p.Svs = 12;
            p.SvsShared = 9;
            p.AverageTimes = 5;
            p.OffSet = 0.25;

            StorePoint q;
            // TryParse must return true for a line this point wrote, and it hands the parsed point
            // back through q.
            Assert.True(StorePoint.TryParse(4, p.ToString(), out q));
            Assert.Equal("P1", q.PointName);
            // Xyh is compared with its own == operator, not per component with a precision.
            Assert.True(p.Xyh == q.Xyh);
            Assert.Equal(p.Blh84.B, q.Blh84.B, 9);
            Assert.Equal(p.Blh84.L, q.Blh84.L, 9);
            Assert.Equal(2, q.Solution);
            Assert.Equal("桩", q.Description);
            Assert.Equal(9, q.SvsShared);
            Assert.Equal(5, q.AverageTimes);
            Assert.Equal(0.25, q.OffSet);
        }

        /// <summary>A comma in the name or the description keeps the columns after it in their places.</summary>
        [Fact]
        public void StorePointLineWithCommasReadsBack()
        {
            // The name and the description hold commas, and the description also holds double
            // quotes. Station comes after them in the line, so its value shows whether the columns
            // shifted.
            StorePoint p = new StorePoint { PointName = "P,1", Description = "桩,左\"侧\"", Station = 12.5 };
            StorePoint q;
            Assert.True(StorePoint.TryParse(4, p.ToCsvString(), out q));
            // Comparing the three fields as one array reports every mismatch in a single failure.
            Assert.Equal(new object[] { "P,1", "桩,左\"侧\"", 12.5 }, new object[] { q.PointName, q.Description, q.Station });
        }

        [Fact]
        public void ControlPointLineReadsBack()
        {
            ControlPoint p = new ControlPoint();
            p.PointName = "K1";
            p.Xyh.x = 100.5;
            p.Xyh.y = 200.25;
            p.Xyh.h = 3.125;
            p.TrueType = 2;
            p.Blh.B = 0.5;
            p.Blh.L = 2.0;
            p.Blh.H = 8.5;

            ControlPoint q;
            Assert.True(ControlPoint.TryParse(1, p.ToString(), out q));
            Assert.Equal("K1", q.PointName);
            Assert.True(p.Xyh == q.Xyh);
            Assert.Equal(2, q.TrueType);
            Assert.Equal(0.5, q.Blh.B, 9);
            Assert.Equal(2.0, q.Blh.L, 9);
            // H has no precision argument, so 8.5 must come back exactly.
            Assert.Equal(8.5, q.Blh.H);
        }

        [Fact]
        public void ExportCaptionsComeFromTheResources()
        {
            // The expected caption prefixes the index to the resource text, so this depends on the
            // resources of the culture the test runs under.
            Assert.Equal("1:点名", new StorePoint().InitialInPutList()[1]);
        }
    }
}
