/*
 * Tests the text forms of angles in Dms, RegulatePoint and the AngleType formats: writing radians
 * as text, parsing them back, the hemisphere sign, rounding carry, NMEA forms and rejecting bad
 * text.
 */
using System;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Data
{
    public class DmsTests
    {
        private static double Rad(double d, double m, double s)
        {
            // Turns degrees, minutes and seconds into radians; for example Rad(30, 15, 30.114) =
            // 30.25836...° × π/180.
            return (d + m / 60.0 + s / 3600.0) * Math.PI / 180.0;
        }

        [Theory]
        [InlineData(Dms.StringType.DD_MM_SS, "30:15:30.11400N")]
        [InlineData(Dms.StringType.PointAndSpace, "30 15 30.11400N")]
        public void PointFileFormatsRoundTrip(Dms.StringType type, string text)
        {
            double b = Rad(30, 15, 30.114);
            // Seconds are written with five decimals, so 30.114 appears as 30.11400.
            Assert.Equal(text, Dms.ToString(b, type, true, true));
            double back;
            Assert.True(Dms.FromString(text, type, true, out back));
            Assert.Equal(b, back, 12);
        }

        [Fact]
        public void HemisphereLetterGivesTheSignWhateverIsLatSays()
        {
            double l = -Rad(116, 23, 5.5);
            // The last argument false asks for a longitude, so the negative value is written as
            // 116° W with no minus sign.
            string text = Dms.ToString(l, Dms.StringType.DD_MM_SS, true, false);
            Assert.Equal("116:23:05.50000W", text);
            double back;
            // StorePoint reads longitudes with isLat = true.
            Assert.True(Dms.FromString(text, Dms.StringType.DD_MM_SS, true, out back));
            Assert.Equal(l, back, 12);
        }

        [Fact]
        public void SecondsThatRoundTo60CarryIntoTheMinute()
        {
            // 59.999999 seconds rounds to 60.00000 at five decimals, so it must carry to 16
            // minutes rather than print as 15:60.
            Assert.Equal("30:16:00.00000N", Dms.ToString(Rad(30, 15, 59.999999), Dms.StringType.DD_MM_SS, true, true));
        }

        [Fact]
        public void NmeaDegreesAndMinutes()
        {
            double b;
            // "3015.5000" reads as 30° 15.5'; the two digits before the point are minutes.
            Assert.True(Dms.FromString("3015.5000", Dms.StringType.DMS, true, out b));
            Assert.Equal(Rad(30, 15.5, 0), b, 12);
            Assert.Equal(Rad(116, 23.25, 0), Dms.FromString("11623.2500", Dms.StringType.Nmea0183_DDDmm_mm), 12);
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("30:75:00N")]
        [InlineData("")]
        public void BadTextFails(string text)
        {
            double rad;
            // The minutes in "30:75:00N" are out of range, and like non-numeric or empty text they
            // make FromString return false.
            Assert.False(Dms.FromString(text, Dms.StringType.DD_MM_SS, true, out rad));
        }

        [Fact]
        public void RegulatePointRejectsABadAngle()
        {
            RegulatePoint p;
            // TB is the fifth field, 30:00:01 N, so it must equal Rad(30, 0, 1) to 12 decimals.
            Assert.True(RegulatePoint.TryParse("True,30:00:00.00000N,116:00:00.00000E,10,30:00:01.00000N,116:00:01.00000E,11,0:00:01.00000,0:00:01.00000,1,P1", out p));
            Assert.Equal(Rad(30, 0, 1), p.TB, 12);
            // A single unreadable angle, here the third field, makes the whole line fail.
            Assert.False(RegulatePoint.TryParse("True,30:00:00.00000N,abc,10,30:00:01.00000N,116:00:01.00000E,11,0:00:01.00000,0:00:01.00000,1,P1", out p));
        }

        [Theory]
        [InlineData(AngleType.DMS)]
        [InlineData(AngleType.dmm)]
        [InlineData(AngleType.Degree)]
        [InlineData(AngleType.Radian)]
        [InlineData(AngleType.DD_MM_SS)]
        [InlineData(AngleType.DDMMSS)]
        [InlineData(AngleType.Second)]
        public void ExportFormatsImportBack(AngleType type)
        {
            double b = -Rad(30, 15, 30.1234);
            double back = 0.0;
            Assert.True(Dms.TryParse(Dms.ToString(b, type, false, false), type, ref back));
            // Nine decimals of a radian is about 0.0002 arc-seconds, which allows for the coarsest
            // of these formats.
            Assert.Equal(b, back, 9);
        }
    }
}
