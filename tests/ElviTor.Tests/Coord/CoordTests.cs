/*
 * Tests CoordLib against values built by its own forward transforms. Projections and ECEF
 * conversions are checked by round trips and a published UTM case. The seven- and four-parameter
 * and height solvers get points made with known parameters and must recover them or reproduce the
 * points, and must refuse too few points. BLHtoxyh is checked against its parts applied in order,
 * and datum and ellipsoid files are read back. Tp is shared and only read for its ellipsoid table.
 */
using System;
using System.IO;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;
using Xunit;

namespace ElviTor.Tests.Coords
{
    public class CoordTests
    {
        const double Deg = Math.PI / 180;
        static readonly QUADATIATempPar Tp = new QUADATIATempPar();

        static QUADATIAProjPar Gk117()
        {
            // Projection at central meridian 117°, no false northing, false easting 500000, scale
            // 1.
            return new QUADATIAProjPar { Lo = 117 * Deg, North = 0, Eath = 500000, K = 1, H0 = 0 };
        }

        [Fact]
        public void GaussProjectionRoundTripWithin1mm()
        {
            QUADATIAProjPar pp = new QUADATIAProjPar { Lo = 117 * Deg, North = 100, Eath = 500000, K = 0.9999, H0 = 300 };
            double B = 31.5 * Deg, L = 120.2 * Deg, H = 50, x = 0, y = 0, b = 0, l = 0, h = 0;
            Coord.Btox(Coord.ProjectionEnum.Gauss, 6378137.0, 298.257222101, pp, B, L, ref H, ref x, ref y, pp.North, pp.Eath);
            Coord.xtoB(Coord.ProjectionEnum.Gauss, 6378137.0, 298.257222101, pp, x, y, H, ref b, ref l, ref h, pp.North, pp.Eath);
            // Multiplying radians by 6.4e6 m gives an approximate ground distance, so the bound is
            // 1 mm.
            Assert.InRange(Math.Abs(b - B) * 6.4e6, 0, 0.001);
            Assert.InRange(Math.Abs(l - L) * 6.4e6, 0, 0.001);
        }

        /// <summary>
        /// The four-parameter solve projects the known points with Convertor.Btox; the conversion
        /// that then applies the parameters projects on the datum's source ellipsoid, so with no
        /// parameters yet both give the same grid position (here on Beijing 54).
        /// </summary>
        [Fact]
        public void ConvertorBtoxProjectsOnTheSourceEllipsoid()
        {
            Convertor c = new Convertor();
            c.PanDatumPar.SouceEllips = 2;
            c.PanDatumPar.PPs = Gk117();
            double H = 20, x = 0, y = 0, gx = 0, gy = 0, gh = 0;
            c.Btox(31.5 * Deg, 117.6 * Deg, ref H, ref x, ref y);
            c.BLH2xyh(31.5 * Deg, 117.6 * Deg, 20, ref gx, ref gy, ref gh);
            Assert.Equal(gx, x, 6);
            Assert.Equal(gy, y, 6);
        }

        [Fact]
        public void UtmReproducesPublishedExample()
        {
            // Snyder, Map Projections - A Working Manual, UTM example on Clarke 1866:
            // 40°30'N 73°30'W, central meridian 75°W: x = 127106.5 m (before false easting), y = 4484124.4 m.
            QUADATIAProjPar pp = new QUADATIAProjPar { Lo = -75 * Deg, North = 0, Eath = 500000 };
            double H = 0, x = 0, y = 0;
            // Btox returns x as northing and y as easting, so x is checked against the example's y
            // and y minus the false easting against its x, each within ±5 cm.
            Coord.Btox(Coord.ProjectionEnum.UTM, 6378206.4, 294.9786982, pp, 40.5 * Deg, -73.5 * Deg, ref H, ref x, ref y, pp.North, pp.Eath);
            Assert.InRange(x, 4484124.35, 4484124.45);
            Assert.InRange(y - 500000, 127106.45, 127106.55);
        }

        [Fact]
        public void EcefRoundTrip()
        {
            double X = 0, Y = 0, Z = 0, B = 0, L = 0, H = 0;
            // Semi-major axis 6378245 and 1/f 298.3, with height 1234.5 m; the round trip must
            // hold to 0.1 mm.
            Coord.BtoX(6378245.0, 298.3, 39.9 * Deg, 116.4 * Deg, 1234.5, ref X, ref Y, ref Z);
            Coord.XtoB(6378245.0, 298.3, X, Y, Z, ref B, ref L, ref H);
            Assert.InRange(Math.Abs(B - 39.9 * Deg) * 6.4e6, 0, 1e-4);
            Assert.InRange(Math.Abs(L - 116.4 * Deg) * 6.4e6, 0, 1e-4);
            Assert.InRange(Math.Abs(H - 1234.5), 0, 1e-4);
        }

        /// <summary>
        /// Makes n points stepping 0.05° in latitude, with longitude cycling over 117°, 117.07° and
        /// 117.14° so they are not collinear, and heights 20 + 3i. Their local x, y, h come from
        /// BLHtoxyh with the datum, so a solver's input is exactly consistent with that datum's
        /// parameters.
        /// </summary>
        static QUADATIACalusSeven[] MakePairs(QUADATIADatumPar dp, int n)
        {
            QUADATIACalusSeven[] pts = new QUADATIACalusSeven[n];
            for (int i = 0; i < n; i++)
            {
                pts[i].B = (31.0 + 0.05 * i) * Deg;
                pts[i].L = (117.0 + 0.07 * (i % 3)) * Deg;
                pts[i].H = 20 + 3 * i;
                Coord.BLHtoxyh(dp, Tp, pts[i].B, pts[i].L, pts[i].H, ref pts[i].x, ref pts[i].y, ref pts[i].h);
            }
            return pts;
        }

        static QUADATIADatumPar SevenDatum()
        {
            QUADATIADatumPar dp = new QUADATIADatumPar { SouceEllips = 0, LocalEllips = 2, ConvertModel = 1, PPs = Gk117() };
            dp.SPs = new QUADATIASevenPar { DX = -12.3, DY = 130.4, DZ = 85.1, sWX = 1.5, sWY = -2.25, sWZ = 3.1, K = 1 + 4.2e-6 };
            return dp;
        }

        [Fact]
        public void GetSevenParRecoversParametersUsedByBLHtoxyh()
        {
            QUADATIADatumPar dp = SevenDatum();
            QUADATIACalusSeven[] pts = MakePairs(dp, 5);
            QUADATIASevenPar s = new QUADATIASevenPar();
            QUADATIAEllipsoid w = Tp.pEllipser[0], k = Tp.pEllipser[2];
            // The ellipsoids 0 and 2 match SevenDatum's source and local ellipsoids. Translations
            // must come back within 1 cm summed, the Z and X rotations within 1e-3, and the scale
            // within 1e-9.
            Assert.True(Coord.GetSevenPar(pts, Coord.ConvertEnum.地心与站心, Coord.ProjectionEnum.Gauss, dp.PPs, w.A, w.F, k.A, k.F, ref s));
            Assert.InRange(Math.Abs(s.DX - dp.SPs.DX) + Math.Abs(s.DY - dp.SPs.DY) + Math.Abs(s.DZ - dp.SPs.DZ), 0, 0.01);
            Assert.InRange(Math.Abs(s.sWZ - dp.SPs.sWZ) + Math.Abs(s.sWX - dp.SPs.sWX), 0, 1e-3);
            Assert.InRange(Math.Abs(s.K - dp.SPs.K), 0, 1e-9);

            // The centroid form (ConvertModel 3) reproduces the same points.
            QUADATIASevenPar c = new QUADATIASevenPar();
            Assert.True(Coord.GetSevenPar(pts, Coord.ConvertEnum.站心与坐标, Coord.ProjectionEnum.Gauss, dp.PPs, w.A, w.F, k.A, k.F, ref c));
            // The clone keeps dp unchanged while d3 takes the other model and parameters.
            QUADATIADatumPar d3 = (QUADATIADatumPar)dp.Clone();
            d3.ConvertModel = 3;
            d3.SPs = c;
            double x = 0, y = 0, h = 0;
            Coord.BLHtoxyh(d3, Tp, pts[4].B, pts[4].L, pts[4].H, ref x, ref y, ref h);
            Assert.InRange(Math.Abs(x - pts[4].x) + Math.Abs(y - pts[4].y) + Math.Abs(h - pts[4].h), 0, 0.001);
        }

        [Fact]
        public void GetSevenParRefusesTooFewPoints()
        {
            QUADATIADatumPar dp = SevenDatum();
            QUADATIASevenPar s = new QUADATIASevenPar();
            // Two points and an empty array must both be refused.
            Assert.False(Coord.GetSevenPar(MakePairs(dp, 2), Coord.ConvertEnum.地心与站心, Coord.ProjectionEnum.Gauss, dp.PPs, 6378137.0, 298.257223563, 6378245.0, 298.3, ref s));
            Assert.False(Coord.GetSevenPar(new QUADATIACalusSeven[0], Coord.ConvertEnum.BLandXYH, Coord.ProjectionEnum.Gauss, dp.PPs, 6378137.0, 298.257223563, 6378245.0, 298.3, ref s));
        }

        [Fact]
        public void OnePointShiftMakesModel2HitThePoint()
        {
            QUADATIADatumPar dp = SevenDatum();
            QUADATIACalusSeven[] pts = MakePairs(dp, 1);
            QUADATIADatumPar d2 = (QUADATIADatumPar)dp.Clone();
            d2.ConvertModel = 2;
            QUADATIAEllipsoid w = Tp.pEllipser[0], k = Tp.pEllipser[2];
            // The solve writes straight into d2.SPs; from one point with BLandXYH, model 2 must
            // then map that point onto its own x, y, h within 1 mm summed.
            Assert.True(Coord.GetSevenPar(pts, Coord.ConvertEnum.BLandXYH, Coord.ProjectionEnum.Gauss, dp.PPs, w.A, w.F, k.A, k.F, ref d2.SPs));
            double x = 0, y = 0, h = 0;
            Coord.BLHtoxyh(d2, Tp, pts[0].B, pts[0].L, pts[0].H, ref x, ref y, ref h);
            Assert.InRange(Math.Abs(x - pts[0].x) + Math.Abs(y - pts[0].y) + Math.Abs(h - pts[0].h), 0, 0.001);
        }

        [Fact]
        public void GetFourParRecoversParametersAndRefusesOnePoint()
        {
            QUADATIAFourPar truth = new QUADATIAFourPar { DX = 1200.5, DY = -340.25, K = 1.0000123, T = 0.0021 };
            QUADATIACalusFour[] pts = new QUADATIACalusFour[3];
            for (int i = 0; i < 3; i++)
            {
                // SX is 3480000, 3480700 and 3481400, and SY alternates 500000, 500900, 500000, so
                // the three points are not collinear; DX and DY are those points moved by xtox
                // with the true parameters.
                pts[i].SX = 3480000 + 700 * i;
                pts[i].SY = 500000 + 900 * (i % 2);
                double x = pts[i].SX, y = pts[i].SY;
                Coord.xtox(truth, ref x, ref y);
                pts[i].DX = x;
                pts[i].DY = y;
            }
            QUADATIAFourPar f = new QUADATIAFourPar();
            // The count argument limits the points used: 1 is refused, 3 solves.
            Assert.False(Coord.GetFourPar(pts, 1, ref f));
            Assert.True(Coord.GetFourPar(pts, 3, ref f));
            Assert.InRange(Math.Abs(f.DX - truth.DX) + Math.Abs(f.DY - truth.DY), 0, 1e-3);
            Assert.InRange(Math.Abs(f.K - truth.K), 0, 1e-10);
            Assert.InRange(Math.Abs(f.T - truth.T), 0, 1e-10);
        }

        [Fact]
        public void HeightFitRecoversPlaneAndRefusesTooFewPoints()
        {
            QUADATIACalusH[] pts = new QUADATIACalusH[4];
            for (int i = 0; i < 4; i++)
            {
                pts[i].X = 3480000 + 500 * (i % 2);
                pts[i].Y = 500000 + 400 * (i / 2);
                pts[i].Z = 60;
                // The points are the corners of a 500 × 400 m rectangle, with H = Z − (10 +
                // 1e-4·dX − 2e-4·dY), a plane in the offsets from 3480000, 500000.
                pts[i].H = 60 - (10 + 1e-4 * (pts[i].X - 3480000) - 2e-4 * (pts[i].Y - 500000));
            }
            ZHDHFixPar p = new ZHDHFixPar();
            Assert.False(Coord.GetHFixPar(pts, 2, Coord.HFixEnum.平面, ref p));
            // Two points are too few for the plane, and four are too few for the curved surface.
            Assert.False(Coord.GetHFixPar(pts, 4, Coord.HFixEnum.曲面, ref p));
            Assert.True(Coord.GetHFixPar(pts, 4, Coord.HFixEnum.平面, ref p));
            // At dX = 1000 and dY = −1000 the plane gives 10 + 0.1 + 0.2 = 10.3, so HFixCalus
            // takes absolute coordinates and returns Z − H.
            double z = Coord.HFixCalus(Coord.HFixEnum.平面, p, 3481000, 499000);
            Assert.InRange(z, 10 + 0.1 + 0.2 - 1e-9, 10 + 0.1 + 0.2 + 1e-9);
        }

        [Fact]
        public void HeightFitRecoversQuadraticSurfaceOver10km()
        {
            Func<double, double, double> zeta = (x, y) => 12 + 2e-4 * x - 1e-4 * y + 3e-9 * x * x - 2e-9 * y * y + 1e-9 * x * y;
            QUADATIACalusH[] pts = new QUADATIACalusH[8];
            for (int i = 0; i < 8; i++)
            {
                // For i = 0..7, dx is 0, 4000, 8000, 1000, 5000, 9000, 2000, 6000 m and dy runs
                // over sevenths of 7 at 10000/6 m steps (0, 6666.7, 1666.7, …, 0). That gives
                // eight distinct points over about 10 km for the six-term quadratic.
                double dx = 10000 * ((i * 37) % 11) / 10.0, dy = 10000 * ((i * 53) % 7) / 6.0;
                pts[i].X = 3480000 + dx;
                pts[i].Y = 500000 + dy;
                pts[i].Z = 80;
                pts[i].H = 80 - zeta(dx, dy);
            }
            ZHDHFixPar p = new ZHDHFixPar();
            Assert.True(Coord.GetHFixPar(pts, 8, Coord.HFixEnum.曲面, ref p));
            // The fit is evaluated at absolute coordinates 3485000, 503000, which are offsets
            // 5000, 3000 in zeta.
            Assert.InRange(Coord.HFixCalus(Coord.HFixEnum.曲面, p, 3485000, 503000) - zeta(5000, 3000), -1e-6, 1e-6);
        }

        [Fact]
        public void BLHtoxyhFitsHeightAtPlaneBeforeFourParameters()
        {
            // As the solvers assume: projection first, the height anomaly at those projected
            // coordinates, the 4 parameters applied to the plane only.
            QUADATIADatumPar dp = new QUADATIADatumPar { PPs = Gk117(), PaneModel = 1, HeightModel = 1, HFixModel = 2 };
            dp.FPs = new QUADATIAFourPar { DX = 5000, DY = -8000, K = 1.00001, T = 0.001 };
            dp.HPs = new ZHDHFixPar { A = 10, B = 1e-3, C = 2e-3, X0 = 3480000, Y0 = 500000 };
            double B = 31.4 * Deg, L = 117.1 * Deg, H = 42, x0 = 0, y0 = 0, x = 0, y = 0, h = 0;
            double H1 = H;
            // The reference projects with the WGS 84 constants and false easting 500000; the
            // datum's result must equal this projection moved by xtox with FPs.
            Coord.Btox(Coord.ProjectionEnum.Gauss, 6378137.0, 298.257223563, dp.PPs, B, L, ref H1, ref x0, ref y0, 0, 500000);
            Coord.BLHtoxyh(dp, Tp, B, L, H, ref x, ref y, ref h);
            double xs = x0, ys = y0;
            Coord.xtox(dp.FPs, ref xs, ref ys);
            Assert.InRange(Math.Abs(x - xs) + Math.Abs(y - ys), 0, 1e-6);
            // The anomaly is taken at the projected x0, y0, before the four parameters move them.
            Assert.InRange(h, H - Coord.HFixCalus(Coord.HFixEnum.平面, dp.HPs, x0, y0) - 1e-6, H - Coord.HFixCalus(Coord.HFixEnum.平面, dp.HPs, x0, y0) + 1e-6);

            // and the inverse undoes the whole chain, with a 7-parameter step as well.
            dp.ConvertModel = 1;
            dp.LocalEllips = 2;
            dp.SPs = SevenDatum().SPs;
            double b = 0, l = 0, hh = 0;
            // The forward result is recomputed with the seven-parameter step added; the inverse
            // must restore B, L and H within 1 mm summed.
            Coord.BLHtoxyh(dp, Tp, B, L, H, ref x, ref y, ref h);
            Coord.xyhtoBLH(dp, Tp, x, y, h, ref b, ref l, ref hh);
            Assert.InRange(Math.Abs(b - B) * 6.4e6 + Math.Abs(l - L) * 6.4e6 + Math.Abs(hh - H), 0, 0.001);
        }

        [Fact]
        public void DatumFileRoundTripAndShippedEllipsoids()
        {
            string dir = Path.Combine(Path.GetTempPath(), "coordtest" + Guid.NewGuid().ToString("N"));
            QUADATIADatumPar d = SevenDatum();
            // These models and the nonzero HPs.F make the file carry values that differ from the
            // defaults, so a dropped field would show in the read-back.
            d.ProjModel = 1;
            d.HeightModel = 1;
            d.HPs.F = 3.5e-9;
            Assert.True(DatumReader.SaveProjectDatumPar(dir, "Site", d));
            bool ok = false;
            // The datum is saved as "Site" and read back as "Site.dam"; the CoordSetCE test reads
            // it without the extension, so both forms must be found.
            QUADATIADatumPar r = DatumReader.ReadProjectDatumPar(dir, dir, "Site.dam", ref ok);
            Assert.True(ok);
            Assert.Equal(d.SPs.sWY, r.SPs.sWY);
            Assert.Equal(d.PPs.Lo, r.PPs.Lo);
            Assert.Equal(d.HPs.F, r.HPs.F);
            Assert.Equal(1, r.ProjModel);
            // A missing datum must set ok back to false.
            DatumReader.ReadProjectDatumPar(dir, dir, "Missing", ref ok);
            Assert.False(ok);
            Directory.Delete(dir, true);

            // The ellipsoid table is read from the build output directory; entry 2 must hold
            // semi-major axis 6378245.
            QUADATIAEllipsoid[] e = DatumReader.ReadEllipses(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CountrysnEllipsoids.sys"));
            Assert.True(e.Length > 4);
            Assert.Equal(6378245.0, e[2].A);
        }
    }
}
