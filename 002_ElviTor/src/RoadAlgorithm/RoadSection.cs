using System;
using CoordinateGeometry;

namespace RoadAlgorithm
{
    /// <summary>
    /// One alignment element: a clothoid whose curvature runs linearly from KA at its start to KB
    /// at its end (K = 1/R, never negative; both 0 is a line, equal is an arc, otherwise a full or
    /// partial spiral). Direction +1 turns right (clockwise), -1 left. The heading at length s
    /// from the start is aA + Direction·(KA·s + (KB-KA)·s²/(2·Length)). L0 is the station of the
    /// start; GetPosAtL and GetAziAtL take the length from the start, not a station.
    /// </summary>
    public class RoadSection
    {
        public string Name = "";
        public double XA, YA, XB, YB;
        public double L0;
        public double Length;
        public double KA, KB;
        public double aA;
        public double Direction;
        public bool Is2PtCur;
        public double MinX, MaxX, MinY, MaxY;

        // Gauss-Legendre nodes and weights on [-1, 1], five points.
        private static readonly double[] GaussX = { -0.9061798459386640, -0.5384693101056831, 0.0, 0.5384693101056831, 0.9061798459386640 };
        private static readonly double[] GaussW = { 0.2369268850561891, 0.4786286704993665, 0.5688888888888889, 0.4786286704993665, 0.2369268850561891 };

        private double Heading(double l)
        {
            double dk = Length > 0 ? (KB - KA) / Length : 0;
            return aA + Direction * (KA * l + dk * l * l / 2);
        }

        /// <summary>
        /// Curvature with its sign (+ turning right) at length l.
        /// </summary>
        internal double SignedCurvature(double l)
        {
            return Direction * (KA + (Length > 0 ? (KB - KA) * l / Length : 0));
        }

        public double GetAziAtL(double l)
        {
            return Normalize(Heading(l));
        }

        public void GetPosAtL(double l, ref double x, ref double y)
        {
            if (KA == KB && (KA == 0 || Direction == 0))
            {
                x = XA + l * Math.Cos(aA);
                y = YA + l * Math.Sin(aA);
                return;
            }
            if (KA == KB)
            {
                double k = Direction * KA;
                x = XA + (Math.Sin(aA + k * l) - Math.Sin(aA)) / k;
                y = YA - (Math.Cos(aA + k * l) - Math.Cos(aA)) / k;
                return;
            }
            // Spiral: integrate cos and sin of the heading piece by piece.
            int pieces = Math.Max(1, (int)Math.Ceiling(Math.Abs(l) / 20.0));
            double h = l / pieces;
            double sx = 0, sy = 0;
            for (int p = 0; p < pieces; p++)
            {
                double mid = (p + 0.5) * h;
                for (int g = 0; g < GaussX.Length; g++)
                {
                    double theta = Heading(mid + GaussX[g] * h / 2);
                    sx += GaussW[g] * Math.Cos(theta);
                    sy += GaussW[g] * Math.Sin(theta);
                }
            }
            x = XA + sx * h / 2;
            y = YA + sy * h / 2;
        }

        /// <summary>
        /// For an element given by its start A and end B (two-point arc): takes Length and the
        /// start azimuth aA from the chord and KA, turning dir (+1 right, -1 left).
        /// </summary>
        public void Set1PtTo2Pt(int dir)
        {
            Length = KA == 0 ? Geometry.Distance(XA, YA, XB, YB) : CalArc(XA, YA, XB, YB, 1.0 / KA);
            aA = CalAzi(XA, YA, XB, YB, KA, dir);
        }

        /// <summary>
        /// Length of the arc of radius r on the chord A-B (the shorter arc).
        /// </summary>
        public static double CalArc(double xA, double yA, double xB, double yB, double r)
        {
            double d = Geometry.Distance(xA, yA, xB, yB);
            return 2 * r * Math.Asin(Math.Min(1.0, d / (2 * r)));
        }

        /// <summary>
        /// Start-tangent azimuth of the arc of curvature K from A to B turning f (+1 right, -1
        /// left): the chord azimuth less f times half the central angle.
        /// </summary>
        public static double CalAzi(double xA, double yA, double xB, double yB, double K, int f)
        {
            double d = Geometry.Distance(xA, yA, xB, yB);
            return Normalize(Geometry.GetAzimuth(xA, yA, xB, yB) - f * Math.Asin(Math.Min(1.0, d * K / 2)));
        }

        /// <summary>
        /// The angle brought into [0, 2π).
        /// </summary>
        private static double Normalize(double azimuth)
        {
            azimuth = Math.IEEERemainder(azimuth, 2 * Math.PI);
            if (azimuth < 0)
            {
                azimuth += 2 * Math.PI;
            }
            return azimuth >= 2 * Math.PI ? azimuth - 2 * Math.PI : azimuth;
        }
    }
}
