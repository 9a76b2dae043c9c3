using System;

namespace CoordinateGeometry
{
    /// <summary>
    /// Triangle solved from two angles and the side between them (radians, metres).
    /// </summary>
    public class Triangle
    {
        /// <summary>
        /// After AngleSideAngle: c is the side from the first angle's vertex to the third vertex,
        /// b the side from the second angle's vertex to it.
        /// </summary>
        public double b;
        public double c;

        public void AngleSideAngle(double angA, double side, double angB)
        {
            double sinP = Math.Sin(angA + angB);
            c = side * Math.Sin(angB) / sinP;
            b = side * Math.Sin(angA) / sinP;
        }
    }

    /// <summary>
    /// Distance intersection (two circles). Of the two crossings the one on the left of A→B, as
    /// seen on the north-up map, is returned: A, B and P run counter-clockwise, as in the
    /// textbook forward intersection.
    /// </summary>
    public static class Intersection
    {
        public static void GetIntersection(double xA, double yA, double xB, double yB, double dA, double dB, out double x, out double y)
        {
            double d = Geometry.Distance(xA, yA, xB, yB);
            double ux = (xB - xA) / d, uy = (yB - yA) / d;
            double along = (dA * dA - dB * dB + d * d) / (2 * d);
            double across = Math.Sqrt(Math.Max(dA * dA - along * along, 0));
            // The left normal of (ux, uy) on survey axes is (uy, -ux).
            x = xA + along * ux + across * uy;
            y = yA + along * uy - across * ux;
        }
    }

    /// <summary>
    /// Clips a guide line to the visible box.
    /// </summary>
    public static class PowerLine
    {
        /// <summary>
        /// Clips the segment 1→2 to the box (Liang-Barsky). Returns 1 and the visible part in
        /// o1/o2, or 0 when no part of it lies in the box.
        /// </summary>
        public static int GetP1P2(double x1, double y1, double x2, double y2, double minx, double miny, double maxx, double maxy, ref double ox1, ref double oy1, ref double ox2, ref double oy2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double t0 = 0, t1 = 1;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { x1 - minx, maxx - x1, y1 - miny, maxy - y1 };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                    {
                        return 0;
                    }
                    continue;
                }
                double t = q[i] / p[i];
                if (p[i] < 0)
                {
                    t0 = Math.Max(t0, t);
                }
                else
                {
                    t1 = Math.Min(t1, t);
                }
            }
            if (t0 > t1)
            {
                return 0;
            }
            ox1 = x1 + t0 * dx;
            oy1 = y1 + t0 * dy;
            ox2 = x1 + t1 * dx;
            oy2 = y1 + t1 * dy;
            return 1;
        }
    }

    /// <summary>
    /// Virtual intersection point: JD2 lies where the back tangent JD1→A meets the forward
    /// tangent B→JD3, with A and B the two points measured on the tangents.
    /// </summary>
    public static class XuJiaoGraphic
    {
        /// <summary>
        /// Gives JD2, |AB|, |A-JD2| (AP), |B-JD2| (BP), the turn angle at A (BP1) and at B
        /// (PEDistance) with their senses TurnA/TurnB (-1 clockwise, +1 counter-clockwise), and the
        /// foot E of the perpendicular from JD2 on AB: PE = |AE|, PE2 = |JD2-E|. Throws when the
        /// tangents are parallel or a point pair coincides.
        /// </summary>
        public static void Solve(MyPoint JD1, MyPoint A, MyPoint B, MyPoint JD3, ref MyPoint JD2, ref double AB, ref double AP, ref double BP, ref double BP1, ref double PEDistance, ref int TurnA, ref int TurnB, ref double PE2, ref double PE)
        {
            MyPoint p = new MyPoint();
            if (Geometry.Distance(JD1.X, JD1.Y, A.X, A.Y) == 0 || Geometry.Distance(B.X, B.Y, JD3.X, JD3.Y) == 0 || Geometry.Distance(A.X, A.Y, B.X, B.Y) == 0
                || !Geometry.LineIntersect(new MyLine(JD1.X, JD1.Y, A.X, A.Y), new MyLine(B.X, B.Y, JD3.X, JD3.Y), ref p))
            {
                throw new ArithmeticException("tangents do not intersect");
            }
            JD2.X = p.X;
            JD2.Y = p.Y;
            AB = Geometry.Distance(A.X, A.Y, B.X, B.Y);
            AP = Geometry.Distance(A.X, A.Y, p.X, p.Y);
            BP = Geometry.Distance(B.X, B.Y, p.X, p.Y);
            double azBack = Geometry.GetAzimuth(JD1.X, JD1.Y, A.X, A.Y);
            double azAB = Geometry.GetAzimuth(A.X, A.Y, B.X, B.Y);
            double azForward = Geometry.GetAzimuth(B.X, B.Y, JD3.X, JD3.Y);
            double turnA = Turn(azBack, azAB);
            double turnB = Turn(azAB, azForward);
            BP1 = Math.Abs(turnA);
            PEDistance = Math.Abs(turnB);
            TurnA = turnA > 0 ? -1 : 1;
            TurnB = turnB > 0 ? -1 : 1;
            // The angle at A inside the triangle A-B-JD2 equals the turn there.
            PE = AP * Math.Cos(BP1);
            PE2 = AP * Math.Sin(BP1);
        }

        /// <summary>
        /// Azimuth change from az1 to az2 in (-π, π]; positive is clockwise.
        /// </summary>
        internal static double Turn(double az1, double az2)
        {
            double turn = Math.IEEERemainder(az2 - az1, 2 * Math.PI);
            return turn <= -Math.PI ? turn + 2 * Math.PI : turn;
        }
    }
}
