using System;

namespace CoordinateGeometry
{
    /// <summary>
    /// Plane geometry on survey axes: x is north, y is east, and an azimuth runs clockwise from
    /// north in radians, so a point at distance d lies at x + d·cos(az), y + d·sin(az).
    /// </summary>
    public static class Geometry
    {
        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>
        /// Azimuth from point 1 to point 2 in [0, 2π).
        /// </summary>
        public static double GetAzimuth(double x1, double y1, double x2, double y2)
        {
            double azimuth = Math.Atan2(y2 - y1, x2 - x1);
            if (azimuth < 0)
            {
                azimuth += 2 * Math.PI;
            }
            return azimuth;
        }

        /// <summary>
        /// Signed distance of (x, y) from the line through (x0, y0) with azimuth azi; positive on
        /// the right of the line's direction.
        /// </summary>
        public static double GetPerDistanceByXYAzi(double x0, double y0, double azi, double x, double y)
        {
            return -(x - x0) * Math.Sin(azi) + (y - y0) * Math.Cos(azi);
        }

        /// <summary>
        /// From (xp, yp) goes off along the azimuth of 1→2 turned by dir·ang (dir +1 clockwise,
        /// that is towards the right).
        /// </summary>
        public static void GetSidePoint(double x1, double y1, double x2, double y2, double xp, double yp, int dir, double ang, double off, ref double x, ref double y)
        {
            double azimuth = GetAzimuth(x1, y1, x2, y2) + dir * ang;
            x = xp + off * Math.Cos(azimuth);
            y = yp + off * Math.Sin(azimuth);
        }

        /// <summary>
        /// Crossing of the two infinite lines; false when they are parallel.
        /// </summary>
        public static bool LineIntersect(MyLine line1, MyLine line2, ref MyPoint pt)
        {
            double dx1 = line1.X2 - line1.X1, dy1 = line1.Y2 - line1.Y1;
            double dx2 = line2.X2 - line2.X1, dy2 = line2.Y2 - line2.Y1;
            double det = dx1 * dy2 - dy1 * dx2;
            if (Math.Abs(det) <= 1e-12 * Math.Sqrt((dx1 * dx1 + dy1 * dy1) * (dx2 * dx2 + dy2 * dy2)))
            {
                return false;
            }
            double t = ((line2.X1 - line1.X1) * dy2 - (line2.Y1 - line1.Y1) * dx2) / det;
            pt.X = line1.X1 + t * dx1;
            pt.Y = line1.Y1 + t * dy1;
            return true;
        }

        /// <summary>
        /// Signed distance of pt from the directed line: the cross product (2−1)×(pt−1) over the
        /// line length. On survey axes positive means right of the line.
        /// </summary>
        public static double Point2LineDistance(MyLine line, MyPoint pt)
        {
            double dx = line.X2 - line.X1, dy = line.Y2 - line.Y1;
            return (dx * (pt.Y - line.Y1) - dy * (pt.X - line.X1)) / Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class MyPoint
    {
        public double X;
        public double Y;

        public MyPoint()
        {
        }

        public MyPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class MyLine
    {
        public double X1, Y1, X2, Y2;

        public MyLine(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }
    }

    public class SelectPoint
    {
        public string pName;
        public double x;
        public double y;
    }
}
