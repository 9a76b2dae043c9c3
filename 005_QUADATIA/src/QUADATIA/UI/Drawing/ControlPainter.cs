/*
 * Draws raised or sunken borders onto a Graphics by shading a base colour in Lab space, where only
 * lightness L changes and A and B keep the hue. The standard border turns a rectangle into four
 * corners and walks each edge to the next corner. For each edge, GetShadowColors picks two shades
 * from the edge's angle. Each edge is then drawn twice: once on the outline, and once one pixel
 * inside it. The thin border takes fixed-contrast shades from GetColors, and the single-line
 * border draws a plain rectangle inset by half the pen width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Drawing
{
    public sealed class ControlPainter
    {
        /// <summary>
        /// 1/√2; GetColors uses it as the fraction of the remaining lightness range to move.
        /// </summary>
        private const double sqr2 = 0.70710678;

        #region 公用绘制边框方法

        /// <summary>
        /// 绘制一个标准的边框
        /// </summary>
        /// <param name="g">图形对象</param>
        /// <param name="point">要绘制的边框的左上角坐标</param>
        /// <param name="size">要绘制的边框的尺寸</param>
        /// <param name="drawOuterBorder">true为凸起，false为凹陷</param>
        /// <param name="baseColor">背景色</param>
        public static void DrawStandardBorder(Graphics g, Point point, Size size, bool drawOuterBorder, Color baseColor)
        {
            int x = point.X;
            int y = point.Y;
            // Width-1 and height-1 put the far edges on the last pixel inside size; point (0,0)
            // with size 10×5 gives corners (0,4), (9,4), (9,0), (0,0).
            int x1 = size.Width - 1;
            int y1 = size.Height - 1;
            // Corners go bottom-left, bottom-right, top-right, top-left. That gives edge angles 0,
            // -π/2, π and π/2, which GetShadowColors turns into the light and dark sides.
            DrawStandardBorder(g, new Point[] { new Point(x, y + y1), new Point(x + x1, y + y1), new Point(x + x1, y), new Point(x, y) }, drawOuterBorder, baseColor);
        }

        /// <summary>
        /// 绘制标准边框
        /// </summary>
        /// <param name="g">图形对象</param>
        /// <param name="points">边框角点</param>
        /// <param name="drawOuterBorder">true为凸起，false为凹陷</param>
        /// <param name="baseColor">背景色</param>
        private static void DrawStandardBorder(Graphics g, Point[] points, bool drawOuterBorder, Color baseColor)
        {
            // Converted once and reused for every edge.
            LabColor labColor = LabColor.FromRGB(baseColor);
            if (points == null)
            {
                throw new ArgumentNullException();
            }
            // At least three corners are needed to close an outline.
            if (points.Length < 3)
            {
                throw new ArgumentException();
            }
            Color cIn;
            Color cOut;
            for (int i = 0; i < points.Length; i++)
            {
                int x1 = points[i].X;
                int y1 = points[i].Y;
                // Wraps to 0 so the last corner joins back to the first.
                int index = i + 1;
                if (index == points.Length)
                {
                    index = 0;
                }
                int x2 = points[index].X;
                int y2 = points[index].Y;

                double angle = GetShadowColors(x1, y1, x2, y2, labColor, out cIn, out cOut, drawOuterBorder);

                double sin = Math.Sin(angle);
                double cos = Math.Cos(angle);

                // Subtracting π/2 gives the perpendicular. For the bottom edge (angle 0) this is
                // -π/2, so sin2 = -1 moves the line one pixel up. Every edge is moved toward the
                // inside of the rectangle in the same way.
                angle -= Math.PI * 0.5;
                double sin2 = Math.Sin(angle);
                double cos2 = Math.Cos(angle);
                using (Pen p = new Pen(cOut))
                {
                    // The start point also moves one pixel along the edge (cos, sin), so the
                    // corner pixel is left to the edge that ends there.
                    g.DrawLine(p, (int)Math.Round(x1 + cos2 + cos), (int)Math.Round(y1 + sin2 + sin), (int)Math.Round(x2 + cos2), (int)Math.Round(y2 + sin2));
                    p.Color = cIn;
                    // Drawn on the outline itself, again starting one pixel past the corner.
                    g.DrawLine(p, (int)Math.Round(x1 + cos), (int)Math.Round(y1 + sin), x2, y2);
                }
            }
        }

        /// <summary>
        /// 绘制一个瘦边框
        /// </summary>
        /// <param name="g">图形对象</param>
        /// <param name="point">要绘制的边框的左上角坐标</param>
        /// <param name="size">要绘制的边框的尺寸</param>
        /// <param name="drawOuterBorder">true为凸起，false为凹陷</param>
        /// <param name="baseColor">背景色</param>
        public static void DrawThinBorder(Graphics g, Point point, Size size, bool drawOuterBorder, Color baseColor)
        {
            Color cBright, cDark;
            GetColors(baseColor, BorderColorStyle.Contrast, out cBright, out cDark);
            Pen topLeftPen = new Pen(drawOuterBorder ? cBright : cDark);
            Pen bottomRightPen = new Pen(drawOuterBorder ? cDark : cBright);
            // Top and left lines sit one pixel inside the box, while bottom and right sit on the
            // last pixel. For (0,0) and size 10×5, the top runs from (1,1) to (8,1) and the right
            // edge is at x = 9.
            g.DrawLine(topLeftPen, point.X + 1, point.Y + 1, point.X + size.Width - 2, point.Y + 1);
            g.DrawLine(topLeftPen, point.X + 1, point.Y + 1, point.X + 1, point.Y + size.Height - 2);
            g.DrawLine(bottomRightPen, point.X + size.Width - 1, point.Y + 1, point.X + size.Width - 1, point.Y + size.Height - 1);
            g.DrawLine(bottomRightPen, point.X + 1, point.Y + size.Height - 1, point.X + size.Width - 1, point.Y + size.Height - 1);
        }

        /// <summary>
        /// 绘制一个单线边框
        /// </summary>
        /// <param name="g">图形对象</param>
        /// <param name="point">要绘制的边框的左上角坐标</param>
        /// <param name="size">要绘制的边框的尺寸</param>
        /// <param name="borderWidth">边框线条的宽度</param>
        /// <param name="baseColor">背景色</param>
        public static void DrawSingleLineBorder(Graphics g, Point point, Size size, int borderWidth, Color baseColor)
        {
            using (Pen p = new Pen(baseColor, borderWidth))
            {
                // The pen stroke is centred on the path, so insetting by half the width keeps the
                // stroke inside size. Width 4 gives an inset of 2 and a rectangle 4 smaller;
                // integer division makes width 3 inset by 1. (int)p.Width still holds the original
                // width.
                borderWidth /= 2;
                g.DrawRectangle(p, point.X + borderWidth, point.Y + borderWidth, size.Width - (int)p.Width, size.Height - (int)p.Width);
            }
        }

        #endregion

        #region 绘制标准边框计算颜色

        /// <summary>
        /// 计算标准边框的阴影颜色
        /// </summary>
        /// <param name="x1">直线起始点x坐标</param>
        /// <param name="y1">直线起始点y坐标</param>
        /// <param name="x2">直线终止点x坐标</param>
        /// <param name="y2">直线终止点y坐标</param>
        /// <param name="baseColor"></param>
        /// <param name="cOut">外边框颜色</param>
        /// <param name="cIn">内边框颜色</param>
        /// <param name="drawOuterBorder">true为凸起，false为凹陷</param>
        /// <returns></returns>
        private static double GetShadowColors(int x1, int y1, int x2, int y2, LabColor baseColor, out Color cOut, out Color cIn, bool drawOuterBorder)
        {
            double angle = Math.Atan2(y2 - y1, x2 - x1);
            // sin(angle − π/4) is −0.707 for the bottom and right edges and +0.707 for the top and
            // left. Raised borders keep that sign, which lightens top and left; sunken borders
            // flip it.
            double ls = Math.Sin(angle - Math.PI * 0.25) * (drawOuterBorder ? 1 : -1);
            int sgn = Math.Sign(ls);
            // A positive sign gives (100−L)·ls, moving toward white; a negative one gives L·ls,
            // moving toward black. With L = 60 and a raised border, the top gets 88.3 and 74.1,
            // and the bottom gets 17.6 and 38.8. An edge with ls of 0 keeps L.
            double n1 = sgn == 0 ? 0 : ((50 - baseColor.L) * sgn + 50) * ls;
            cIn = LabColor.ToRGB(baseColor.L + n1 * 0.5, baseColor.A, baseColor.B);
            cOut = LabColor.ToRGB(baseColor.L + n1, baseColor.A, baseColor.B);
            return angle;
        }

        /// <summary>
        /// 计算标准边框的亮部和暗部
        /// </summary>
        /// <param name="baseColor"></param>
        /// <param name="style"></param>
        /// <param name="cBright"></param>
        /// <param name="cDark"></param>
        private static void GetColors(Color baseColor, BorderColorStyle style, out Color cBright, out Color cDark)
        {
            LabColor labColor = LabColor.FromRGB(baseColor);
            double o = 0;
            double n = 0;
            switch (style)
            {
                case BorderColorStyle.Normal:
                    // Moves 0.707 of the way toward 100 and toward 0; L = 50 gives 85.4 and 14.6.
                    o = labColor.L + (100 - labColor.L) * sqr2;
                    n = labColor.L - labColor.L * sqr2;
                    break;
                case BorderColorStyle.Dim:
                    o = labColor.L * sqr2;
                    // The dark shade is half the bright one; L = 50 gives 35.4 and 17.7.
                    n = o * 0.5;
                    break;
                case BorderColorStyle.Bright:
                    // Both shades sit above L; L = 50 gives 60.6 and 79.3.
                    n = (100 - labColor.L) * (1 - sqr2);
                    o = n * 2;
                    n += labColor.L;
                    o += labColor.L;
                    break;
                case BorderColorStyle.Contrast:
                    // Fixed lightness whatever the base colour, so only the hue carries over.
                    n = 10;
                    o = 90;
                    break;
            }
            cBright = LabColor.ToRGB(LabColor.FromLAB(o, labColor.A, labColor.B));
            cDark = LabColor.ToRGB(LabColor.FromLAB(n, labColor.A, labColor.B));
        }

        /// <summary>
        /// 边框适用的颜色样式
        /// </summary>
        private enum BorderColorStyle
        {
            /// <summary>
            /// 一般
            /// </summary>
            Normal,
            /// <summary>
            /// 暗
            /// </summary>
            Dim,
            /// <summary>
            /// 浅色
            /// </summary>
            Bright,
            /// <summary>
            /// 对比色
            /// </summary>
            Contrast
        }

        #endregion
    }
}
