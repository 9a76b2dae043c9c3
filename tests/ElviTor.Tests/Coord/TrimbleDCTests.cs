/*
 * Checks that loading a Trimble DC job into a Convertor gives the same grid coordinates as
 * rebuilding its transformation by hand with the coordinate library. A job file with fixed-width
 * records is written to a temporary path, loaded, and one geodetic point is converted through it.
 * The same point is then taken through a hand-filled datum parameter set and both adjustments, and
 * the two results must agree to six decimals.
 */
using System;
using System.Globalization;
using System.IO;
using QUADATIA.CoordLib;
using Xunit;

namespace ElviTor.Tests.Coords
{
    public class TrimbleDCTests
    {
        private const double Deg = Math.PI / 180;

        /// <summary>
        /// Uses the invariant culture so the decimal mark is always '.', then left-pads to 16
        /// characters, the field width every record below is built from.
        /// </summary>
        private static string F(double v, string format)
        {
            return v.ToString(format, CultureInfo.InvariantCulture).PadLeft(16);
        }

        private static string WriteDC(params string[] records)
        {
            string file = Path.Combine(Path.GetTempPath(), "job" + Guid.NewGuid().ToString("N") + ".dc");
            // Two fixed header records come first, and every record, the last one included, ends
            // in CRLF.
            File.WriteAllText(file, "00NMSC V10-70       000001-Jan-26 08:00 111111\r\n10NMSITE            121111\r\n"
                + string.Join("\r\n", records) + "\r\n");
            return file;
        }

        private static Convertor LoadedConvertor()
        {
            Convertor c = new Convertor();
            c.SysPath = AppDomain.CurrentDomain.BaseDirectory;
            return c;
        }

        [Fact]
        public void ImportedJobReproducesThePipelineAndTheCalibrationSetByHand()
        {
            const string a = "0.000000000", m = "0.00000";
            // Each field matches a hand value below: the rotations 0.0001, -0.0002 and 0.00015
            // become sWX, sWY and sWZ after multiplying by 3600 (0.0001 × 3600 = 0.36), and the
            // scale 2.5 becomes K = 1 + 2.5e-6.
            string file = WriteDC(
                "65KI" + F(6378245, m) + F(298.3, "0.0000000000"),
                "49KI3" + F(6378245, m) + F(298.3, "0.0000000000") + F(0.0001, a) + F(-0.0002, a) + F(0.00015, a)
                    + F(-15.5, m) + F(120.25, m) + F(60.75, m) + F(2.5, a),
                "64KI3" + F(1.5, a) + F(114, a) + new string(' ', 16) + F(100000, m) + F(500000, m) + new string(' ', 16) + F(1, a),
                "50KI" + F(3380000, m) + F(520000, m) + F(12.5, m) + F(-8.25, m) + F(0.01, a) + F(1.00002, a),
                "81KI1" + F(3381000, m) + F(521000, m) + F(3.25, m) + F(4, m) + F(-6, m));
            Convertor c = LoadedConvertor();
            Assert.True(c.LoadTrimbleDC(file));
            double x = 0, y = 0, h = 0;
            // The point goes in as radians, 30.5° and 114.2°, at a height of 50.
            c.BLH2xyh(30.5 * Deg, 114.2 * Deg, 50, ref x, ref y, ref h);

            // By hand: the 7-parameter step onto Krassovsky, TM with the origin latitude folded into North.
            QUADATIADatumPar hand = new QUADATIADatumPar();
            hand.LocalEllips = 2;
            hand.ConvertModel = 1;
            hand.SPs.sWX = 0.36;
            hand.SPs.sWY = -0.72;
            hand.SPs.sWZ = 0.54;
            hand.SPs.DX = -15.5;
            hand.SPs.DY = 120.25;
            hand.SPs.DZ = 60.75;
            hand.SPs.K = 1 + 2.5e-6;
            hand.PPs.Lo = 114 * Deg;
            double h0 = 0, n0 = 0, e0 = 0;
            // This is the northing of the origin latitude 1.5° on the central meridian 114°;
            // subtracting it from the false northing 100000 makes the projection give exactly
            // 100000 at that latitude.
            Coord.Btox(Coord.ProjectionEnum.Gauss, 6378245, 298.3, hand.PPs, 1.5 * Deg, 114 * Deg, ref h0, ref n0, ref e0, 0, 0);
            hand.PPs.North = 100000 - n0;
            double N = 0, E = 0, H = 0;
            Coord.BLHtoxyh(hand, c.PanTemPar, 30.5 * Deg, 114.2 * Deg, 50, ref N, ref E, ref H);
            // Horizontal adjustment about its origin (counterclockwise in the east-north plane), then the
            // inclined-plane vertical adjustment on the adjusted grid coordinates.
            double r = 0.01 * Deg, s = 1.00002, dn = N - 3380000, de = E - 520000;
            // r = 0.01° and s = 1.00002 come from the horizontal record, and dn and de are offsets
            // from its origin (3380000, 520000); the shifts 12.5 and -8.25 are added after
            // rotating and scaling.
            double n = 3380000 + 12.5 + s * (dn * Math.Cos(r) + de * Math.Sin(r));
            double e = 520000 - 8.25 + s * (de * Math.Cos(r) - dn * Math.Sin(r));
            // The vertical record's constant 3.25, plus its slopes in parts per million (4 and -6
            // become 4e-6 and -6e-6) times the adjusted point's distance from the origin (3381000,
            // 521000).
            double hh = H + 3.25 + 4e-6 * (n - 3381000) - 6e-6 * (e - 521000);

            Assert.Equal(n, x, 6);
            Assert.Equal(e, y, 6);
            Assert.Equal(hh, h, 6);
            File.Delete(file);
        }
    }
}
