using System;
using System.Collections.Generic;

namespace QUADATIA.QuadatiaMath
{
    public enum ShapeType
    {
        PolyLine,
        Polygon
    }

    /// <summary>
    /// 边界盒. X is northing and Y easting, as XCoord.
    /// </summary>
    public struct EdgeBox
    {
        public double Xmin;
        public double Ymin;
        public double Xmax;
        public double Ymax;

        public EdgeBox(double xmin, double ymin, double xmax, double ymax)
        {
            Xmin = xmin;
            Ymin = ymin;
            Xmax = xmax;
            Ymax = ymax;
        }

        /// <summary>
        /// 是否包含newEdge; inclusive, so a box contains itself.
        /// </summary>
        public bool IsContain(EdgeBox newEdge)
        {
            return newEdge.Xmin - Xmin >= 0 && Xmax - newEdge.Xmax >= 0 && newEdge.Ymin - Ymin >= 0 && Ymax - newEdge.Ymax >= 0;
        }

        /// <summary>
        /// 是否与newEdge不相交; boxes touching along an edge are not beyond each other.
        /// </summary>
        public bool IsBeyond(EdgeBox newEdge)
        {
            return Xmax < newEdge.Xmin || Xmin > newEdge.Xmax || Ymin > newEdge.Ymax || Ymax < newEdge.Ymin;
        }
    }

    /// <summary>
    /// A plane coordinate with a height.
    /// </summary>
    public class XCoord
    {
        public double X;
        public double Y;
        public float H;

        public XCoord()
        {
        }

        public XCoord(double x, double y)
        {
            X = x;
            Y = y;
        }

        public XCoord(double x, double y, float h)
        {
            X = x;
            Y = y;
            H = h;
        }

        public static XCoord operator -(XCoord p1, XCoord p2)
        {
            return new XCoord(p1.X - p2.X, p1.Y - p2.Y);
        }

        /// <summary>
        /// Sign of the 2D cross product: 1, -1, or 0 for collinear or zero vectors.
        /// </summary>
        public static int operator *(XCoord p1, XCoord p2)
        {
            return Math.Sign(p1.X * p2.Y - p2.X * p1.Y);
        }

        /// <summary>
        /// Clips the shape to the view box (Sutherland-Hodgman against each side of the box). The
        /// points run as a ring, so a closed polyline (first point repeated at the end, as a work
        /// area is drawn) comes back closed; the added pieces lie on the box border. Nothing is
        /// left when the shape's own box, area, lies wholly outside the view.
        /// </summary>
        public static List<XCoord> CutPart(List<XCoord> poly, EdgeBox area, EdgeBox view, ShapeType type)
        {
            List<XCoord> result = new List<XCoord>(poly);
            if (poly.Count == 0 || area.IsBeyond(view))
            {
                return new List<XCoord>();
            }
            bool closed = poly.Count > 1 && poly[0].X == poly[poly.Count - 1].X && poly[0].Y == poly[poly.Count - 1].Y;
            if (closed)
            {
                result.RemoveAt(result.Count - 1);
            }
            for (int side = 0; side < 4 && result.Count > 0; side++)
            {
                List<XCoord> input = result;
                result = new List<XCoord>();
                XCoord prev = input[input.Count - 1];
                foreach (XCoord cur in input)
                {
                    bool curIn = Inside(cur, view, side), prevIn = Inside(prev, view, side);
                    if (curIn != prevIn)
                    {
                        result.Add(Cross(prev, cur, view, side));
                    }
                    if (curIn)
                    {
                        result.Add(cur);
                    }
                    prev = cur;
                }
            }
            if ((closed || type == ShapeType.Polygon) && result.Count > 0)
            {
                result.Add(result[0]);
            }
            return result;
        }

        private static bool Inside(XCoord p, EdgeBox box, int side)
        {
            switch (side)
            {
                case 0: return p.X >= box.Xmin;
                case 1: return p.X <= box.Xmax;
                case 2: return p.Y >= box.Ymin;
                default: return p.Y <= box.Ymax;
            }
        }

        private static XCoord Cross(XCoord a, XCoord b, EdgeBox box, int side)
        {
            double t;
            switch (side)
            {
                case 0: t = (box.Xmin - a.X) / (b.X - a.X); break;
                case 1: t = (box.Xmax - a.X) / (b.X - a.X); break;
                case 2: t = (box.Ymin - a.Y) / (b.Y - a.Y); break;
                default: t = (box.Ymax - a.Y) / (b.Y - a.Y); break;
            }
            return new XCoord(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), (float)(a.H + t * (b.H - a.H)));
        }

        /// <summary>
        /// Ray casting: 1 inside, 0 on an edge, -1 outside. The polygon may be closed or not.
        /// </summary>
        public static int PtInPolygon(XCoord pt, List<XCoord> polygon)
        {
            bool inside = false;
            int n = polygon.Count;
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                XCoord a = polygon[j], b = polygon[i];
                if ((b - a) * (pt - a) == 0 && Math.Min(a.X, b.X) <= pt.X && pt.X <= Math.Max(a.X, b.X)
                    && Math.Min(a.Y, b.Y) <= pt.Y && pt.Y <= Math.Max(a.Y, b.Y))
                {
                    return 0;
                }
                if ((b.Y > pt.Y) != (a.Y > pt.Y) && pt.X < a.X + (pt.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
                {
                    inside = !inside;
                }
            }
            return inside ? 1 : -1;
        }
    }
}
