/*
 * Converts between source-ellipsoid geodetic BLH and local plane xyh. The chain covers geodetic
 * and ECEF conversion, series transverse Mercator, seven-, three- and four-parameter or grid plane
 * corrections, and height-anomaly fitting. BLHtoxyh and xyhtoBLH run the chain from a
 * QUADATIADatumPar plus the ellipsoid table in QUADATIATempPar, and the second undoes each step of
 * the first in reverse order. The Get*Par methods estimate parameters from common points by least
 * squares through the shared Solve. RadianStrOut formats angles for display.
 */
using System;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 坐标转换库：大地坐标与空间直角坐标、高斯/UTM 投影、七参数、四参数和高程拟合。
    /// 角度一律为弧度，椭球以 (长半轴 A, 扁率倒数 F) 给出。
    /// 平面坐标 x 为北坐标，y 为东坐标。
    /// </summary>
    public static class Coord
    {
        /// <summary>投影方式（PanDatumPar.ProjModel 的取值）</summary>
        public enum ProjectionEnum
        {
            /// <summary>高斯-克吕格（横轴墨卡托），比例因子取 PPs.K</summary>
            Gauss = 0,
            /// <summary>UTM，比例因子固定 0.9996</summary>
            UTM = 1,
        }

        /// <summary>求转换参数的方式</summary>
        public enum ConvertEnum
        {
            LL2LL,
            BLandXYH,
            地心与站心,
            站心与坐标,
            空间七参数,
        }

        /// <summary>高程拟合方式：1 个、3 个或 6 个系数</summary>
        public enum HFixEnum
        {
            常数 = 1,
            平面 = 2,
            曲面 = 3,
        }

        /// <summary>手簿记录的日期与接收机号。</summary>
        public static int Now_Year;
        public static int Now_Month;
        public static int Now_Day;
        public static string ReceiverID = string.Empty;

        #region 大地坐标与空间直角坐标

        /// <summary>
        /// N is the prime-vertical radius at latitude B, and Z uses N(1-e2) because the ellipsoid
        /// normal meets the polar axis off-center. Check: B = L = H = 0 gives X = A and Y = Z = 0.
        /// </summary>
        public static void BtoX(double A, double F, double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            double e2 = E2(F);
            double sinB = Math.Sin(B);
            double N = A / Math.Sqrt(1 - e2 * sinB * sinB);
            X = (N + H) * Math.Cos(B) * Math.Cos(L);
            Y = (N + H) * Math.Cos(B) * Math.Sin(L);
            Z = (N * (1 - e2) + H) * sinB;
        }

        /// <summary>
        /// Inverts BtoX; atan2 gives L in all four quadrants, and latitude is found by fixed-point
        /// iteration before height is derived.
        /// </summary>
        public static void XtoB(double A, double F, double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            double e2 = E2(F);
            double p = Math.Sqrt(X * X + Y * Y);
            L = Math.Atan2(Y, X);
            // 迭代求纬度，收敛后再算大地高。
            double b = Math.Atan2(Z, p * (1 - e2));
            double N = A;
            for (int i = 0; i < 10; i++)
            {
                double sinB = Math.Sin(b);
                N = A / Math.Sqrt(1 - e2 * sinB * sinB);
                double next = Math.Atan2(Z + N * e2 * sinB, p);
                if (Math.Abs(next - b) < 1e-14)
                {
                    b = next;
                    break;
                }
                b = next;
            }
            B = b;
            double s = Math.Sin(b);
            N = A / Math.Sqrt(1 - e2 * s * s);
            // Near the poles cos B tends to zero, so height is taken from Z rather than from p /
            // cos B.
            if (Math.Abs(Math.Cos(b)) > 1e-9)
                H = p / Math.Cos(b) - N;
            else
                H = Math.Abs(Z) - N * (1 - e2);
        }

        /// <summary>
        /// First eccentricity squared from the inverse flattening: F = 300 gives f = 0.0033333 and
        /// e2 = 0.0066556.
        /// </summary>
        private static double E2(double F)
        {
            double f = 1.0 / F;
            return f * (2 - f);
        }

        #endregion

        #region 投影

        /// <summary>
        /// 投影正算。north/east 为北、东加常数；PPs 给出中央子午线、比例因子和投影面高程。
        /// H 不变。
        /// </summary>
        public static void Btox(ProjectionEnum p, double A, double F, QUADATIAProjPar PPs, double B, double L, ref double H, ref double x, ref double y, double north, double east)
        {
            double k0, a;
            ProjConst(p, A, PPs, out k0, out a);
            double[] al, be;
            double n, AA;
            Series(a, F, out n, out AA, out al, out be);
            // e is the first eccentricity rebuilt from the third flattening n; with n = f/(2-f),
            // 2√n/(1+n) equals √(f(2-f)).
            double e = 2 * Math.Sqrt(n) / (1 + n);
            double l = L - PPs.Lo;
            double sinB = Math.Sin(B);
            // t is the tangent of the conformal latitude. xi1 and eta1 are then the spherical
            // transverse Mercator coordinates, with longitude measured from PPs.Lo.
            double t = Math.Sinh(Atanh(sinB) - e * Atanh(e * sinB));
            double xi1 = Math.Atan2(t, Math.Cos(l));
            double eta1 = Atanh(Math.Sin(l) / Math.Sqrt(1 + t * t));
            double xi = xi1, eta = eta1;
            for (int j = 1; j <= 6; j++)
            {
                xi += al[j] * Math.Sin(2 * j * xi1) * Math.Cosh(2 * j * eta1);
                eta += al[j] * Math.Cos(2 * j * xi1) * Math.Sinh(2 * j * eta1);
            }
            // k0·AA turns (xi, eta) into metres. At B = 0 on the central meridian, xi and eta are
            // both 0, so x = north and y = east.
            x = k0 * AA * xi + north;
            y = k0 * AA * eta + east;
        }

        /// <summary>投影反算，参数同 Btox；H 取入参 h。</summary>
        public static void xtoB(ProjectionEnum p, double A, double F, QUADATIAProjPar PPs, double x, double y, double h, ref double B, ref double L, ref double H, double north, double east)
        {
            // Undoes Btox in reverse. It removes the constants and scale, subtracts the inverse
            // series be to get the spherical coordinates, turns them into conformal latitude chi,
            // and then iterates to geodetic latitude.
            double k0, a;
            ProjConst(p, A, PPs, out k0, out a);
            double[] al, be;
            double n, AA;
            Series(a, F, out n, out AA, out al, out be);
            double e = 2 * Math.Sqrt(n) / (1 + n);
            double xi = (x - north) / (k0 * AA);
            double eta = (y - east) / (k0 * AA);
            double xi1 = xi, eta1 = eta;
            for (int j = 1; j <= 6; j++)
            {
                xi1 -= be[j] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                eta1 -= be[j] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
            }
            // 共形纬度 chi，再迭代求大地纬度。
            double chi = Math.Asin(Math.Sin(xi1) / Math.Cosh(eta1));
            double b = chi;
            // Fixed-point iteration of the conformal-latitude relation, at most 20 passes,
            // stopping once the change is below 1e-14 rad.
            for (int i = 0; i < 20; i++)
            {
                double es = e * Math.Sin(b);
                double next = 2 * Math.Atan(Math.Tan(Math.PI / 4 + chi / 2) * Math.Pow((1 + es) / (1 - es), e / 2)) - Math.PI / 2;
                if (Math.Abs(next - b) < 1e-14)
                {
                    b = next;
                    break;
                }
                b = next;
            }
            B = b;
            // Longitude comes directly from the spherical coordinates, so it needs no iteration.
            L = PPs.Lo + Math.Atan2(Math.Sinh(eta1), Math.Cos(xi1));
            H = h;
        }

        /// <summary>
        /// For Gauss, k0 comes from PPs.K, and a zero K is read as 1; UTM ignores PPs.K. Adding H0
        /// to the semi-major axis moves the projection onto that surface, so A = 6378137 with H0 =
        /// 500 gives a = 6378637.
        /// </summary>
        private static void ProjConst(ProjectionEnum p, double A, QUADATIAProjPar PPs, out double k0, out double a)
        {
            k0 = p == ProjectionEnum.UTM ? 0.9996 : (PPs.K == 0 ? 1.0 : PPs.K);
            // 投影面高程：椭球长半轴放大到投影面，扁率不变。
            a = A + PPs.H0;
        }

        /// <summary>Krüger 级数（至 n^6）的系数。</summary>
        private static void Series(double a, double F, out double n, out double AA, out double[] al, out double[] be)
        {
            // n is the third flattening, and AA is the rectifying radius for the enlarged axis a.
            // al holds the forward coefficients and be the inverse ones; only indices 1 to 6 are
            // used and index 0 stays 0.
            double f = 1.0 / F;
            n = f / (2 - f);
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            AA = a / (1 + n) * (1 + n2 / 4 + n4 / 64 + n6 / 256);
            al = new double[7];
            be = new double[7];
            al[1] = n / 2 - 2.0 / 3 * n2 + 5.0 / 16 * n3 + 41.0 / 180 * n4 - 127.0 / 288 * n5 + 7891.0 / 37800 * n6;
            al[2] = 13.0 / 48 * n2 - 3.0 / 5 * n3 + 557.0 / 1440 * n4 + 281.0 / 630 * n5 - 1983433.0 / 1935360 * n6;
            al[3] = 61.0 / 240 * n3 - 103.0 / 140 * n4 + 15061.0 / 26880 * n5 + 167603.0 / 181440 * n6;
            al[4] = 49561.0 / 161280 * n4 - 179.0 / 168 * n5 + 6601661.0 / 7257600 * n6;
            al[5] = 34729.0 / 80640 * n5 - 3418889.0 / 1995840 * n6;
            al[6] = 212378941.0 / 319334400 * n6;
            be[1] = n / 2 - 2.0 / 3 * n2 + 37.0 / 96 * n3 - 1.0 / 360 * n4 - 81.0 / 512 * n5 + 96199.0 / 604800 * n6;
            be[2] = 1.0 / 48 * n2 + 1.0 / 15 * n3 - 437.0 / 1440 * n4 + 46.0 / 105 * n5 - 1118711.0 / 3870720 * n6;
            be[3] = 17.0 / 480 * n3 - 37.0 / 840 * n4 - 209.0 / 4480 * n5 + 5569.0 / 90720 * n6;
            be[4] = 4397.0 / 161280 * n4 - 11.0 / 504 * n5 - 830251.0 / 7257600 * n6;
            be[5] = 4583.0 / 161280 * n5 - 108847.0 / 3991680 * n6;
            be[6] = 20648693.0 / 638668800 * n6;
        }

        /// <summary>
        /// Valid only for |v| &lt; 1; for example, v = 0.5 gives 0.5 · ln 3 ≈ 0.5493.
        /// </summary>
        private static double Atanh(double v)
        {
            return 0.5 * Math.Log((1 + v) / (1 - v));
        }

        #endregion

        #region 转换流程

        /// <summary>
        /// WGS-84（源椭球）BLH 到当地 xyh：
        /// 1. ConvertModel：0 无；1、3 七参数；2 三参数（仅平移），在空间直角坐标上由源椭球换到当地椭球；
        /// 2. 按 ProjModel 和 PPs 投影（ConvertModel 为 0 时用源椭球）；
        /// 3. PaneModel：1 四参数 FPs；2 TFPs；4 FFPs；3 平面格网 pXYGrid；
        /// 4. HeightModel：1 高程拟合 h = H - HFixCalus(HFixModel, HPs, x0, y0)；2 高程格网 pHFixGrid。
        ///    x0、y0 为平面改正之前的投影坐标。
        /// </summary>
        public static void BLHtoxyh(QUADATIADatumPar dp, QUADATIATempPar tp, double B, double L, double H, ref double x, ref double y, ref double h)
        {
            // prj switches to the local ellipsoid only when a datum shift is applied, so with
            // ConvertModel 0 the projection runs on the source ellipsoid.
            QUADATIAEllipsoid src = tp.pEllipser[dp.SouceEllips];
            QUADATIAEllipsoid prj = src;
            if (dp.ConvertModel != 0)
            {
                prj = tp.pEllipser[dp.LocalEllips];
                double X = 0, Y = 0, Z = 0;
                BtoX(src.A, src.F, B, L, H, ref X, ref Y, ref Z);
                // The shift acts on ECEF coordinates. BLH goes to XYZ on the source ellipsoid, is
                // shifted, and comes back as BLH on the local ellipsoid before projection.
                ApplySeven(dp.ConvertModel, dp.SPs, ref X, ref Y, ref Z);
                XtoB(prj.A, prj.F, X, Y, Z, ref B, ref L, ref H);
            }
            // x0 and y0 keep the uncorrected projection coordinates because the grid offsets and
            // both height corrections are looked up there; xyhtoBLH relies on this to undo them.
            double x0 = 0, y0 = 0;
            Btox((ProjectionEnum)dp.ProjModel, prj.A, prj.F, dp.PPs, B, L, ref H, ref x0, ref y0, dp.PPs.North, dp.PPs.Eath);
            x = x0;
            y = y0;
            // PaneModel values other than 1 to 4 leave the projection coordinates unchanged.
            switch (dp.PaneModel)
            {
                case 1:
                    xtox(dp.FPs, ref x, ref y);
                    break;
                case 2:
                    dp.TFPs.Apply(ref x, ref y);
                    break;
                case 3:
                    // A null grid leaves the coordinates uncorrected. The third argument of
                    // Interpolate selects the x (0) or y (1) offset.
                    if (dp.pXYGrid != null)
                    {
                        x += dp.pXYGrid.Interpolate(x0, y0, 0);
                        y += dp.pXYGrid.Interpolate(x0, y0, 1);
                    }
                    break;
                case 4:
                    dp.FFPs.Apply(ref x, ref y);
                    break;
            }
            // Both height models subtract the anomaly: H = 50.0 with an anomaly of 12.3 gives h =
            // 37.7. A null height grid keeps h = H.
            h = H;
            if (dp.HeightModel == 1)
                h = H - HFixCalus((HFixEnum)dp.HFixModel, dp.HPs, x0, y0);
            else if (dp.HeightModel == 2 && dp.pHFixGrid != null)
                h = H - dp.pHFixGrid.Interpolate(x0, y0, 0);
        }

        /// <summary>BLHtoxyh 的逆过程。</summary>
        public static void xyhtoBLH(QUADATIADatumPar dp, QUADATIATempPar tp, double x, double y, double h, ref double B, ref double L, ref double H)
        {
            // prj is chosen exactly as in BLHtoxyh, so both directions project on the same
            // ellipsoid.
            QUADATIAEllipsoid src = tp.pEllipser[dp.SouceEllips];
            QUADATIAEllipsoid prj = dp.ConvertModel != 0 ? tp.pEllipser[dp.LocalEllips] : src;
            double x0 = x, y0 = y;
            switch (dp.PaneModel)
            {
                case 1:
                    dp.FPs.Inverse(ref x0, ref y0);
                    break;
                case 2:
                    dp.TFPs.Inverse(ref x0, ref y0);
                    break;
                case 3:
                    if (dp.pXYGrid != null)
                    {
                        // 格网改正量很小，用改正后坐标迭代两次取得改正前坐标。
                        for (int i = 0; i < 3; i++)
                        {
                            double gx = dp.pXYGrid.Interpolate(x0, y0, 0), gy = dp.pXYGrid.Interpolate(x0, y0, 1);
                            x0 = x - gx;
                            y0 = y - gy;
                        }
                    }
                    break;
                case 4:
                    dp.FFPs.Inverse(ref x0, ref y0);
                    break;
            }
            // The anomaly is added back at the recovered x0, y0, the same place BLHtoxyh
            // subtracted it.
            double h0 = h;
            if (dp.HeightModel == 1)
                h0 = h + HFixCalus((HFixEnum)dp.HFixModel, dp.HPs, x0, y0);
            else if (dp.HeightModel == 2 && dp.pHFixGrid != null)
                h0 = h + dp.pHFixGrid.Interpolate(x0, y0, 0);
            // xtoB copies h0 into H, so the ellipsoidal height passed on is the height after the
            // anomaly is restored.
            xtoB((ProjectionEnum)dp.ProjModel, prj.A, prj.F, dp.PPs, x0, y0, h0, ref B, ref L, ref H, dp.PPs.North, dp.PPs.Eath);
            if (dp.ConvertModel != 0)
            {
                double X = 0, Y = 0, Z = 0;
                BtoX(prj.A, prj.F, B, L, H, ref X, ref Y, ref Z);
                // Local ECEF goes back to source ECEF before the last conversion on the source
                // ellipsoid.
                InverseSeven(dp.ConvertModel, dp.SPs, ref X, ref Y, ref Z);
                XtoB(src.A, src.F, X, Y, Z, ref B, ref L, ref H);
            }
        }

        /// <summary>
        /// 布尔沙模型（小角度）：X' = C + T + K·R·(X - C)，C 为 SPs 中的重心（模型 1 为 0）。
        /// R = [1, wz, -wy; -wz, 1, wx; wy, -wx, 1]，旋转以秒存放。模型 2 只平移。
        /// </summary>
        private static void ApplySeven(int model, QUADATIASevenPar s, ref double X, ref double Y, ref double Z)
        {
            // Model 2 is a pure translation that ignores scale, rotation and center.
            if (model == 2)
            {
                X += s.DX;
                Y += s.DY;
                Z += s.DZ;
                return;
            }
            double[,] R = Rot(s);
            // Rotation and scale act relative to the center (X0, Y0, Z0). A zero center gives the
            // earth-centered form that GetSevenPar returns for 地心与站心.
            double u = X - s.X0, v = Y - s.Y0, w = Z - s.Z0;
            X = s.X0 + s.DX + s.K * (R[0, 0] * u + R[0, 1] * v + R[0, 2] * w);
            Y = s.Y0 + s.DY + s.K * (R[1, 0] * u + R[1, 1] * v + R[1, 2] * w);
            Z = s.Z0 + s.DZ + s.K * (R[2, 0] * u + R[2, 1] * v + R[2, 2] * w);
        }

        /// <summary>
        /// Exactly undoes ApplySeven. After removing center, shift and scale, it solves R·u = r as
        /// a 3×4 augmented system instead of multiplying by the transpose, because the small-angle
        /// R is not exactly orthogonal.
        /// </summary>
        private static void InverseSeven(int model, QUADATIASevenPar s, ref double X, ref double Y, ref double Z)
        {
            if (model == 2)
            {
                X -= s.DX;
                Y -= s.DY;
                Z -= s.DZ;
                return;
            }
            double[,] M = Rot(s);
            double[] r = { (X - s.X0 - s.DX) / s.K, (Y - s.Y0 - s.DY) / s.K, (Z - s.Z0 - s.DZ) / s.K };
            double[,] N = new double[3, 4];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++) N[i, j] = M[i, j];
                N[i, 3] = r[i];
            }
            double[] u = Solve(N, 3);
            X = s.X0 + u[0];
            Y = s.Y0 + u[1];
            Z = s.Z0 + u[2];
        }

        /// <summary>
        /// Arc-seconds to radians: 1″ = π/648000 ≈ 4.848e-6 rad.
        /// </summary>
        private const double SecToRad = Math.PI / 180.0 / 3600.0;

        /// <summary>
        /// The same linearized matrix serves ApplySeven, InverseSeven and the estimation in
        /// GetSevenPar, so all three agree on sign conventions.
        /// </summary>
        private static double[,] Rot(QUADATIASevenPar s)
        {
            double wx = s.sWX * SecToRad, wy = s.sWY * SecToRad, wz = s.sWZ * SecToRad;
            return new double[,] { { 1, wz, -wy }, { -wz, 1, wx }, { wy, -wx, 1 } };
        }

        #endregion

        #region 参数求解

        /// <summary>
        /// 由公共点求转换参数。pts 的 B、L、H 为源椭球大地坐标，x、y、h 为当地平面坐标与高程
        /// （在当地椭球上按 p、PPs 反算）。地心与站心、站心与坐标需至少 3 个点，求七参数
        /// （站心与坐标以公共点重心为旋转中心）；其余方式只求平移 DX、DY、DZ。
        /// </summary>
        public static bool GetSevenPar(QUADATIACalusSeven[] pts, ConvertEnum mode, ProjectionEnum p, QUADATIAProjPar PPs, double Asrc, double Fsrc, double Aloc, double Floc, ref QUADATIASevenPar sps)
        {
            // Only 地心与站心 and 站心与坐标 estimate all seven parameters and need 3 points; the other
            // modes need 1. A null pts counts as zero points.
            bool full = mode == ConvertEnum.地心与站心 || mode == ConvertEnum.站心与坐标;
            int n = pts == null ? 0 : pts.Length;
            if (n < (full ? 3 : 1))
                return false;
            // S holds source ECEF coordinates. T holds local ECEF coordinates, obtained by
            // back-projecting each local x, y, h on the local ellipsoid, so both sets are compared
            // in one Cartesian frame.
            double[,] S = new double[n, 3], T = new double[n, 3];
            for (int i = 0; i < n; i++)
            {
                double B = 0, L = 0, H = 0;
                BtoX(Asrc, Fsrc, pts[i].B, pts[i].L, pts[i].H, ref S[i, 0], ref S[i, 1], ref S[i, 2]);
                xtoB(p, Aloc, Floc, PPs, pts[i].x, pts[i].y, pts[i].h, ref B, ref L, ref H, PPs.North, PPs.Eath);
                BtoX(Aloc, Floc, B, L, H, ref T[i, 0], ref T[i, 1], ref T[i, 2]);
            }
            QUADATIASevenPar r = new QUADATIASevenPar();
            // The translation is the mean of T - S; for example, X differences of 10 and 12 metres
            // give DX = 11.
            if (!full)
            {
                for (int i = 0; i < n; i++)
                {
                    r.DX += (T[i, 0] - S[i, 0]) / n;
                    r.DY += (T[i, 1] - S[i, 1]) / n;
                    r.DZ += (T[i, 2] - S[i, 2]) / n;
                }
                sps = r;
                return true;
            }
            // 以源坐标重心为中心（条件好），高斯-牛顿迭代求 T、K、旋转。
            double[] c = new double[3], ct = new double[3];
            for (int i = 0; i < n; i++)
                for (int k = 0; k < 3; k++)
                {
                    c[k] += S[i, k] / n;
                    ct[k] += T[i, k] / n;
                }
            // scale is the RMS distance of the source points from their centroid. Below 1e-6 m the
            // points coincide and rotation and scale are undefined, so the method fails.
            double scale = 0;
            for (int i = 0; i < n; i++)
                for (int k = 0; k < 3; k++)
                    scale += (S[i, k] - c[k]) * (S[i, k] - c[k]);
            scale = Math.Sqrt(scale / n);
            if (scale < 1e-6)
                return false;
            r.X0 = c[0];
            r.Y0 = c[1];
            r.Z0 = c[2];
            // The translation starts at the difference of the centroids, so the iterations only
            // have to refine it.
            r.DX = ct[0] - c[0];
            r.DY = ct[1] - c[1];
            r.DZ = ct[2] - c[2];
            // Gauss-Newton: each pass linearizes about the current parameters, fills the 7×7
            // normal equations with the residual in column 7, and adds the solved step. It stops
            // after 5 passes or when the summed absolute step falls below 1e-9.
            for (int iter = 0; iter < 5; iter++)
            {
                double[,] N = new double[7, 8];
                double[,] R = Rot(r);
                for (int i = 0; i < n; i++)
                {
                    double u = S[i, 0] - c[0], v = S[i, 1] - c[1], w = S[i, 2] - c[2];
                    double[] Ru = { R[0, 0] * u + R[0, 1] * v + R[0, 2] * w, R[1, 0] * u + R[1, 1] * v + R[1, 2] * w, R[2, 0] * u + R[2, 1] * v + R[2, 2] * w };
                    // 旋转（弧度）与尺度的未知数乘 scale，与米同量级。
                    double q = r.K / scale;
                    double[][] J =
                    {
                        new double[] { 1, 0, 0, 0, -q * w, q * v, Ru[0] / scale },
                        new double[] { 0, 1, 0, q * w, 0, -q * u, Ru[1] / scale },
                        new double[] { 0, 0, 1, -q * v, q * u, 0, Ru[2] / scale },
                    };
                    for (int k = 0; k < 3; k++)
                    {
                        // Residual is observed local coordinate minus the value the current
                        // parameters predict.
                        double res = T[i, k] - (c[k] + (k == 0 ? r.DX : k == 1 ? r.DY : r.DZ) + r.K * Ru[k]);
                        for (int a = 0; a < 7; a++)
                        {
                            for (int b = 0; b < 7; b++)
                                N[a, b] += J[k][a] * J[k][b];
                            N[a, 7] += J[k][a] * res;
                        }
                    }
                }
                double[] d = Solve(N, 7);
                // A singular normal matrix, for example from points lying on one line, makes the
                // estimation fail.
                if (d == null)
                    return false;
                r.DX += d[0];
                r.DY += d[1];
                r.DZ += d[2];
                // Steps are unscaled back: d[3] = 0.01 with scale = 1000 is 1e-5 rad, which is
                // about 2.06 arc-seconds added to sWX.
                r.sWX += d[3] / scale / SecToRad;
                r.sWY += d[4] / scale / SecToRad;
                r.sWZ += d[5] / scale / SecToRad;
                r.K += d[6] / scale;
                double change = 0;
                foreach (double v in d)
                    change += Math.Abs(v);
                if (change < 1e-9)
                    break;
            }
            // Only 地心与站心 is converted to a zero center. 站心与坐标 returns with the centroid in X0, Y0,
            // Z0, which ApplySeven then uses as the rotation center.
            if (mode == ConvertEnum.地心与站心)
            {
                // 换成以地心为中心：T = C + T' - K·R·C
                double[,] R = Rot(r);
                for (int k = 0; k < 3; k++)
                {
                    double rc = R[k, 0] * c[0] + R[k, 1] * c[1] + R[k, 2] * c[2];
                    double t = c[k] + (k == 0 ? r.DX : k == 1 ? r.DY : r.DZ) - r.K * rc;
                    if (k == 0) r.DX = t; else if (k == 1) r.DY = t; else r.DZ = t;
                }
                r.X0 = r.Y0 = r.Z0 = 0;
            }
            sps = r;
            return true;
        }

        /// <summary>平面四参数：x' = DX + K(x·cosT - y·sinT)，y' = DY + K(x·sinT + y·cosT)，至少 2 点。</summary>
        public static bool GetFourPar(QUADATIACalusFour[] pts, int n, ref QUADATIAFourPar fps)
        {
            // Closed-form least-squares similarity fit on centered coordinates: a = K cos T and b
            // = K sin T come from the cross sums, so no iteration is needed. Only the first n
            // entries of pts are used.
            if (pts == null || n < 2 || n > pts.Length)
                return false;
            double sx = 0, sy = 0, dx = 0, dy = 0;
            for (int i = 0; i < n; i++)
            {
                sx += pts[i].SX / n;
                sy += pts[i].SY / n;
                dx += pts[i].DX / n;
                dy += pts[i].DY / n;
            }
            double saa = 0, sab = 0, sba = 0;
            for (int i = 0; i < n; i++)
            {
                double u = pts[i].SX - sx, v = pts[i].SY - sy, U = pts[i].DX - dx, V = pts[i].DY - dy;
                saa += u * u + v * v;
                sab += u * U + v * V;
                sba += u * V - v * U;
            }
            // A near-zero saa means all source points coincide, leaving rotation and scale
            // undefined.
            if (saa < 1e-12)
                return false;
            double a = sab / saa, b = sba / saa;
            QUADATIAFourPar r = new QUADATIAFourPar();
            r.K = Math.Sqrt(a * a + b * b);
            r.T = Math.Atan2(b, a);
            // Example: (0,0)→(10,10) and (1,0)→(10,12) give a = 0 and b = 2, so K = 2, T = π/2, DX
            // = 10 and DY = 10. xtox then maps (1,0) to (10,12).
            r.DX = dx - a * sx + b * sy;
            r.DY = dy - b * sx - a * sy;
            fps = r;
            return true;
        }

        /// <summary>就地施加四参数。</summary>
        public static void xtox(QUADATIAFourPar fps, ref double x, ref double y)
        {
            // Both results are computed before assignment, so y is transformed from the original x
            // rather than the new one.
            double c = fps.K * Math.Cos(fps.T), s = fps.K * Math.Sin(fps.T);
            double nx = fps.DX + c * x - s * y;
            double ny = fps.DY + s * x + c * y;
            x = nx;
            y = ny;
        }

        /// <summary>
        /// 高程异常拟合 ζ = Z - H（Z 为 GNSS 高，H 为已知高）：
        /// 常数 ζ = A；平面 A + B·dx + C·dy；曲面再加 D·dx² + E·dy² + F·dx·dy。dx、dy 相对重心。
        /// 至少 1、3、6 点。
        /// </summary>
        public static bool GetHFixPar(QUADATIACalusH[] pts, int n, HFixEnum t, ref ZHDHFixPar hps)
        {
            // m is both the number of coefficients for the chosen surface and the minimum point
            // count.
            int m = t == HFixEnum.常数 ? 1 : t == HFixEnum.平面 ? 3 : 6;
            if (pts == null || n < m || n > pts.Length)
                return false;
            ZHDHFixPar r = new ZHDHFixPar();
            // The centroid is stored in r.X0 and r.Y0 so that HFixCalus uses the same offsets.
            // Centering also keeps the squared terms small for large plane coordinates.
            for (int i = 0; i < n; i++)
            {
                r.X0 += pts[i].X / n;
                r.Y0 += pts[i].Y / n;
            }
            double[,] N = new double[m, m + 1];
            for (int i = 0; i < n; i++)
            {
                double[] f = Terms(m, pts[i].X - r.X0, pts[i].Y - r.Y0);
                double z = pts[i].Z - pts[i].H;
                for (int a = 0; a < m; a++)
                {
                    for (int b = 0; b < m; b++)
                        N[a, b] += f[a] * f[b];
                    N[a, m] += f[a] * z;
                }
            }
            double[] c = Solve(N, m);
            if (c == null)
                return false;
            // Coefficients beyond m stay zero, so a plane fit has D = E = F = 0 and a constant fit
            // also has B = C = 0. Example: a constant fit with anomalies 2.0 and 2.2 gives A =
            // 2.1.
            double[] all = new double[6];
            Array.Copy(c, all, m);
            r.A = all[0];
            r.B = all[1];
            r.C = all[2];
            r.D = all[3];
            r.E = all[4];
            r.F = all[5];
            hps = r;
            return true;
        }

        /// <summary>(x, y) 处的高程异常 ζ；已知高 h = H - ζ。</summary>
        public static double HFixCalus(HFixEnum t, ZHDHFixPar hps, double x, double y)
        {
            // Terms are added according to the fit type, measured from the same centroid the fit
            // used.
            double dx = x - hps.X0, dy = y - hps.Y0;
            double z = hps.A;
            if (t != HFixEnum.常数)
                z += hps.B * dx + hps.C * dy;
            if (t == HFixEnum.曲面)
                z += hps.D * dx * dx + hps.E * dy * dy + hps.F * dx * dy;
            return z;
        }

        /// <summary>
        /// The basis order 1, dx, dy, dx², dy², dx·dy matches coefficients A to F and is cut to the
        /// first m.
        /// </summary>
        private static double[] Terms(int m, double dx, double dy)
        {
            double[] f = { 1, dx, dy, dx * dx, dy * dy, dx * dy };
            double[] r = new double[m];
            Array.Copy(f, r, m);
            return r;
        }

        /// <summary>列主元高斯消元解 n 阶增广矩阵，奇异时返回 null。</summary>
        private static double[] Solve(double[,] M, int n)
        {
            // The singularity threshold is 1e-13 of the largest original diagonal entry, measured
            // before elimination. A pivot at or below it, or exactly zero, returns null. M is
            // changed in place.
            double max = 0;
            for (int i = 0; i < n; i++)
                max = Math.Max(max, Math.Abs(M[i, i]));
            for (int col = 0; col < n; col++)
            {
                // Partial pivoting picks the row with the largest magnitude in the current column.
                int piv = col;
                for (int r = col + 1; r < n; r++)
                    if (Math.Abs(M[r, col]) > Math.Abs(M[piv, col]))
                        piv = r;
                if (Math.Abs(M[piv, col]) <= max * 1e-13 || M[piv, col] == 0)
                    return null;
                if (piv != col)
                    for (int k = 0; k <= n; k++)
                    {
                        double tmp = M[col, k];
                        M[col, k] = M[piv, k];
                        M[piv, k] = tmp;
                    }
                for (int r = col + 1; r < n; r++)
                {
                    double f = M[r, col] / M[col, col];
                    for (int k = col; k <= n; k++)
                        M[r, k] -= f * M[col, k];
                }
            }
            double[] x = new double[n];
            // Back substitution on the upper-triangular result, from the last unknown upward.
            for (int i = n - 1; i >= 0; i--)
            {
                double s = M[i, n];
                for (int k = i + 1; k < n; k++)
                    s -= M[i, k] * x[k];
                x[i] = s / M[i, i];
            }
            return x;
        }

        #endregion

        /// <summary>
        /// 弧度转文本：1 为度（6 位小数），2 为度分（4 位小数），3 为度分秒（2 位小数）。
        /// ext 为 true 时以 E/W 表示符号，否则负值前加 "-"。
        /// </summary>
        public static string RadianStrOut(int type, double rad, bool ext)
        {
            // With ext, the sign is shown as a W or E suffix instead of a minus sign; the digits
            // always come from the absolute value.
            string sign = "", suffix = "";
            if (ext)
                suffix = rad < 0 ? " W" : " E";
            else if (rad < 0)
                sign = "-";
            double deg = Math.Abs(rad) * 180.0 / Math.PI;
            switch (type)
            {
                case 1:
                    return string.Format("{0}{1:0.000000}°{2}", sign, deg, suffix);
                case 2:
                    {
                        long t = (long)Math.Round(deg * 60 * 10000);
                        // Rounding to 1e-4 minute happens before splitting, so a carry reaches the
                        // degrees. For example, 30.5° gives t = 18300000 and prints 30°30.0000′.
                        return string.Format("{0}{1}°{2:00.0000}′{3}", sign, t / 600000, (t % 600000) / 10000.0, suffix);
                    }
                case 3:
                    {
                        // Seconds are rounded once in hundredths and then split, so minutes and
                        // seconds always stay below 60. For example, 10.99999999° gives t =
                        // 3960000 and prints 11°00′00.00″.
                        long t = (long)Math.Round(deg * 3600 * 100);
                        long d = t / 360000, m = (t % 360000) / 6000;
                        return string.Format("{0}{1}°{2:00}′{3:00.00}″{4}", sign, d, m, (t % 6000) / 100.0, suffix);
                    }
            }
            // Any other type returns an empty string.
            return "";
        }
    }
}
