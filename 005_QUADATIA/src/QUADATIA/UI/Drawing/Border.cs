/*
 * Draws bevelled, shaded borders around rectangles and closed polygons, deriving lighter and
 * darker pens from one base colour by changing only the L component of its LabColor. The rectangle
 * overload uses three fixed shades, lighter on top and left when drawOuterBorder is true and the
 * other way round otherwise; FillShadowBorder draws that border and fills the inside. The polygon
 * overload asks GetShadowColors for two shades per edge according to the edge's direction.
 */
using System;
using System.Drawing;

namespace QUADATIA.UI.Drawing
{
    public static class Border
    {
        public static void DrawShadowBorder(Graphics g, Point point, Size size, Color baseColor, bool drawOuterBorder)
        {
            int x1 = point.X, y1 = point.Y;
            // x2 and y2 are offsets from the origin, not end points, so the far edges lie at x1 +
            // Width - 1 and y1 + Height - 1.
            int x2 = size.Width - 1, y2 = size.Height - 1;

            LabColor c = LabColor.FromRGB(baseColor);
            // pen1 moves L 70.7% of the way to 100, while pen2 and pen3 cut L by 35.36% and 70.7%;
            // for L 60 they give about 88.3, 38.8 and 17.6.
            Pen pen1 = new Pen(LabColor.ToRGB(c.L + (100 - c.L) * 0.707, c.A, c.B));
            Pen pen2 = new Pen(LabColor.ToRGB(c.L - c.L * 0.3536, c.A, c.B));
            Pen pen3 = new Pen(LabColor.ToRGB(c.L - c.L * 0.707, c.A, c.B));

            if (drawOuterBorder)
            {
                g.DrawLine(pen1, x1, y1, x1, y2 + y1);
                g.DrawLine(pen1, x1, y1, x2 + x1, y1);
                // The middle shade runs one pixel inside the right and bottom edges, giving those
                // sides a two-pixel shadow.
                g.DrawLine(pen2, x2 + x1 - 1, y1 + 1, x2 + x1 - 1, y2 + y1);
                g.DrawLine(pen2, x1 + 1, y2 + y1 - 1, x2 + x1, y2 + y1 - 1);
                g.DrawLine(pen3, x2 + x1, y1, x2 + x1, y2 + y1);
                g.DrawLine(pen3, x1, y2 + y1, x2 + x1, y2 + y1);
            }
            else
            {
                g.DrawLine(pen3, x1, y1, x1, y2 + y1);
                g.DrawLine(pen3, x1, y1, x2 + x1, y1);
                // The middle shade sits one pixel inside the top and left edges, so the darker
                // side is two pixels wide there.
                g.DrawLine(pen2, x1 + 1, y1 + 1, x1 + 1, y2 + y1 - 1);
                g.DrawLine(pen2, x1 + 1, y1 + 1, x2 + x1 - 1, y1 + 1);
                g.DrawLine(pen1, x2 + x1, y1, x2 + x1, y2 + y1);
                g.DrawLine(pen1, x1, y2 + y1, x2 + x1, y2 + y1);
            }
        }

        public static void DrawShadowBorder(Graphics g, Point[] points, Color baseColor, bool drawOuterBorder)
        {
            LabColor c = LabColor.FromRGB(baseColor);

            if (points == null)
            {
                throw new ArgumentNullException();
            }
            if (points.Length < 3)
            {
                throw new ArgumentException();
            }

            Color cIn;
            Color cOut;
            int x1, y1;
            int x2, y2;
            for (int i = 0; i < points.Length; i++)
            {
                x1 = points[i].X;
                y1 = points[i].Y;
                // The last point joins back to the first, closing the polygon.
                int i2 = i + 1;
                if (i2 == points.Length)
                {
                    i2 = 0;
                }
                x2 = points[i2].X;
                y2 = points[i2].Y;

                double angle = GetShadowColors(x1, y1, x2, y2, drawOuterBorder, c, out cOut, out cIn);
                double cos = Math.Cos(angle);
                double sin = Math.Sin(angle);
                // Subtracting a quarter turn gives the unit normal (sin, -cos). For edge
                // (0,0)-(10,0) the inner line runs from (1,-1) to (10,-1) and the outer one from
                // (1,0) to (10,0).
                angle -= Math.PI / 2;
                double cos2 = Math.Cos(angle);
                double sin2 = Math.Sin(angle);

                using (Pen pen = new Pen(cIn))
                {
                    //画阴影内边界
                    g.DrawLine(pen, (int)Math.Round(x1 + cos2 + cos), (int)Math.Round(y1 + sin2 + sin), (int)Math.Round(x2 + cos2), (int)Math.Round(y2 + sin2));
                    pen.Color = cOut;
                    //画阴影外边界
                    g.DrawLine(pen, (int)Math.Round(x1 + cos), (int)Math.Round(y1 + sin), x2, y2);
                }
            }
        }

        public static void FillShadowBorder(Graphics g, Color bgColor, Point point, Size size, bool fillOuterborder)
        {
            using (SolidBrush brush = new SolidBrush(bgColor))
            {
                DrawShadowBorder(g, point, size, bgColor, fillOuterborder);
                // The fill is inset by 2 pixels on every side so it does not cover the border
                // lines.
                g.FillRectangle(brush, point.X + 2, point.Y + 2, size.Width - 4, size.Height - 4);
            }
        }

        private static double GetShadowColors(int x1, int y1, int x2, int y2, bool drawOuterBorder, LabColor baseColor,
            out Color cOut, out Color cIn)
        {
            double angle = Math.Atan2(y2 - y1, x2 - x1);
            // d is the sine of the edge angle less 45 degrees, sign-flipped for an inner border.
            // With y growing downward, an outer edge running right gives d of about -0.707 and
            // darkens, and one running left gives +0.707 and lightens.
            double d = Math.Sin(angle - Math.PI / 4) * (drawOuterBorder ? 1 : -1);
            int flag = Math.Sign(d);
            // For positive d the shift is (100 - L) * d, toward white, and for negative d it is L
            // * d, toward black. With L 60 and d -0.707, cOut gets L of about 17.6 and cIn, with
            // half the shift, about 38.8.
            double d_l = flag == 0 ? 0 : ((50 - baseColor.L) * flag + 50) * d;
            cIn = LabColor.ToRGB(baseColor.L + d_l / 2, baseColor.A, baseColor.B);
            cOut = LabColor.ToRGB(baseColor.L + d_l, baseColor.A, baseColor.B);
            return angle;
        }
    }
}
