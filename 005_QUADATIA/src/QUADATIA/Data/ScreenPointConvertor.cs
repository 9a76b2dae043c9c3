/*
 * Converts survey coordinates to screen pixels and back using a center (dx, dy), a scale k in
 * pixels per survey unit and a rotation r. Drawing is thinned with a grid of cells, each 5·scale
 * pixels on a side. ToClientPoint and ToSurveyPoint undo each other, and the IsNeedDraw overloads
 * mark cells in IsDrawCondition so only the first point landing in a cell is drawn, optionally
 * reserving the area its label covers as well. The grid and its size are static, so all instances
 * share them. Changing Scale, the center or the parent size clears the grid through ArrayReset,
 * after which earlier calls win a cell.
 */
using System;

namespace QUADATIA.Data
{
    /// <summary>
    /// 屏幕坐标转换器
    /// </summary>
    public class ScreenPointConvertor : ICloneable
    {
        #region 方法
        public ScreenPointConvertor()
        {
            // scale is the screen width relative to 240 pixels on Windows CE and stays 1
            // elsewhere. For example, a 480-pixel-wide screen gives scale 2, so each grid cell
            // grows to 10 pixels.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                scale = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 240.0;
            }
        }

        public ScreenPointConvertor(double w, double h)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                scale = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 240.0;
            }
            width = w;
            height = h;
            // The grid has one cell per 5·scale pixels, with at least 1 in each direction. For
            // example, w = 240, h = 180 and scale 1 give 48 × 36, the same size as the static
            // defaults.
            int AW = (int)(w / (5 * scale));
            int AH = (int)(h / (5 * scale));
            ArrayWidth = AW > 0 ? AW : 1;
            ArrayHeight = AH > 0 ? AH : 1;
            // Replaces the shared static grid, so every existing instance now tests against this
            // new, cleared grid.
            IsDrawCondition = new bool[ScreenPointConvertor.ArrayWidth, ScreenPointConvertor.ArrayHeight];
            ArrayReset();
        }

        public double Rotate
        {
            get { return r; }
            set { r = value; }
        }
        public double Scale
        {
            get { return k; }
            set
            {
                // k is clamped to the range 0 to 93000. Any set clears the grid, even one with an
                // unchanged value.
                if (value < 0)
                {
                    k = 0;
                }
                else if (value > 93000)
                {
                    k = 93000;
                }
                else
                {
                    k = value;
                }

                ArrayReset();
            }
        }
        public double CenterX
        {
            get { return dx; }
            set
            {
                // Setting the same center again returns early, so the grid is not cleared.
                if (dx == value)
                {
                    return;
                }
                dx = value;
                ArrayReset();
            }
        }
        /// <summary>
        /// 坐标
        /// </summary>
        public double CenterY
        {
            get { return dy; }
            set
            {
                if (dy == value)
                {
                    return;
                }
                dy = value;
                ArrayReset();
            }
        }

        /// <summary>
        /// Used as the first dimension of IsDrawCondition. IsNeedDraw indexes it with the cell from
        /// survey y; IsNeedDrawByPixel indexes it with the cell from pixel x.
        /// </summary>
        private static int ArrayWidth = 48;
        private static int ArrayHeight = 36;
        public static bool[,] IsDrawCondition = new bool[ScreenPointConvertor.ArrayWidth, ScreenPointConvertor.ArrayHeight];
        public double ParentWidth
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
                int AW = (int)(width / (5 * scale));
                ArrayWidth = AW > 0 ? AW : 1;
                // Reallocates the shared grid using the current ArrayHeight together with the new
                // width.
                IsDrawCondition = new bool[ScreenPointConvertor.ArrayWidth, ScreenPointConvertor.ArrayHeight];
                ArrayReset();
            }
        }
        public double ParentHeight
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
                int AH = (int)(height / (5 * scale));
                ArrayHeight = AH > 0 ? AH : 1;
                IsDrawCondition = new bool[ScreenPointConvertor.ArrayWidth, ScreenPointConvertor.ArrayHeight];
                ArrayReset();
            }
        }

        /// <summary>
        /// 测量点转换为屏幕点
        /// </summary>
        public void ToClientPoint(double X, double Y, ref double outx, ref double outy)
        {
            // A false axis flag negates that input coordinate before the transform. ToSurveyPoint
            // negates its result last, so the two methods stay inverse.
            if (!IsNorthX)
            {
                X = -X;
            }
            if (!IsEastY)
            {
                Y = -Y;
            }
            try
            {
                // Survey Y runs along screen x, and survey X grows upward. For example, k = 2,
                // center (100, 200), a 240 × 180 screen and the point X = 110, Y = 205 give g = 10
                // and h = -20, so the point lands at (130, 70).
                double g = (Y - dy) * k;
                double h = (dx - X) * k;
                if (r == 0)
                {
                    outx = g + width / 2;
                    outy = h + height / 2;
                }
                else
                {
                    // cosT holds sin(-r) and sinT holds cos(-r). The two output lines combine them
                    // as written, so the names should not be relied on when changing this.
                    double cosT = Math.Sin(-r);
                    double sinT = Math.Cos(-r);
                    outx = h * cosT + g * sinT + width / 2;
                    outy = h * sinT - g * cosT + height / 2;
                }
            }
            catch
            {
                outx = outy = 0;
            }
        }
        public void ToClientPoint(double X, double Y, ref int outx, ref int outy)
        {
            double x = 0;
            double y = 0;
            ToClientPoint(X, Y, ref x, ref y);
            // The cast truncates toward zero, so 130.9 becomes 130 and -0.5 becomes 0.
            outx = (int)x;
            outy = (int)y;
        }
        /// <summary>
        /// 屏幕点转换为测量点
        /// </summary>
        public void ToSurveyPoint(int x0, int y0, ref double X, ref double Y)
        {
            try
            {
                // This undoes the unrotated branch of ToClientPoint. With the earlier numbers,
                // pixel (130, 70) gives g = 10 and h = 5, so X = 110 and Y = 205. If k is 0, the
                // division gives infinity or NaN rather than an exception.
                double g = (height / 2 - y0) / k;
                double h = (x0 - width / 2) / k;
                if (r == 0)
                {
                    X = g + dx;
                    Y = h + dy;
                }
                else
                {
                    double sinRad = Math.Sin(-r);
                    double cosRad = Math.Cos(-r);
                    X = g * cosRad - h * sinRad + dx;
                    Y = g * sinRad + h * cosRad + dy;
                }
            }
            catch
            {
                X = Y = 0;
            }
            if (!IsNorthX)
            {
                X = -X;
            }
            if (!IsEastY)
            {
                Y = -Y;
            }
        }
        public object Clone()
        {
            // scale is not copied. The parameterless constructor recomputes it from the screen,
            // and the clone uses the same static grid as this instance.
            return new ScreenPointConvertor()
            {
                dx = this.dx,
                dy = this.dy,
                k = this.k,
                r = this.r,
                width = this.width,
                height = this.height,
                IsEastY = this.IsEastY,
                IsNorthX = this.IsNorthX
            };
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDraw(double x, double y)
        {
            // sw is one cell's size in survey units, 5·scale pixels divided by k. The cell index
            // is measured from the center and shifted by half the grid. For example, with scale 1,
            // k = 1 and the 48 × 36 grid, a point 12 units above CenterX at CenterY falls in cell
            // [23, 20].
            double sw = 5 * scale / k;
            int xx = (int)Math.Ceiling((x - CenterX) / sw) + ArrayHeight / 2 - 1;
            int yy = (int)Math.Ceiling((y - CenterY) / sw) + ArrayWidth / 2 - 1;
            if (yy < 0 || yy >= ArrayWidth || xx < 0 || xx >= ArrayHeight)
            {
                return false;
            }
            // Only the first point that lands in a cell returns true. Later points in the same
            // cell return false until the grid is cleared.
            if (IsDrawCondition[yy, xx])
            {
                return false;
            }
            else
            {
                IsDrawCondition[yy, xx] = true;
                return true;
            }
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDraw(double x, double y, double minx, double miny)
        {
            double sw = 5 * scale / k;
            // Here the cells count from the corner (minx, miny) with no centering, so a point
            // below minx or miny falls outside the grid and returns false.
            int xx = (int)Math.Ceiling((x - minx) / sw);
            int yy = (int)Math.Ceiling((y - miny) / sw);
            if (yy < 0 || yy >= ArrayWidth || xx < 0 || xx >= ArrayHeight)
            {
                return false;
            }
            if (IsDrawCondition[yy, xx])
            {
                return false;
            }
            else
            {
                IsDrawCondition[yy, xx] = true;
                return true;
            }
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDraw(double x, double y, bool isdrawstring, string pointname)
        {
            // The clamp changes k itself, and so the Scale property, without clearing the grid. It
            // keeps sw finite when k is 0.
            if (k <= 1e-09)
            {
                k = 1e-09;
            }
            bool issurveypoint = IsNeedDraw(x, y);
            if (isdrawstring)
            {
                if (issurveypoint)
                {
                    // The label block runs from 2 to 15 pixels along x (soffsetX starts at 15,
                    // then drops by 13). Along y it runs from 2 to 2 + 7·length pixels. For
                    // example, the name "P1" reserves y offsets 2 to 16.
                    double sw = 5 * scale / k;
                    double soffsetX = 15 * scale / k;
                    double soffsetY = 2 * scale / k;
                    int txx = (int)Math.Ceiling((x + soffsetX - CenterX) / sw) + ArrayHeight / 2 - 1;
                    int tyy = (int)Math.Ceiling((y + soffsetY - CenterY) / sw) + ArrayWidth / 2 - 1;
                    soffsetX -= 13 * scale / k;
                    soffsetY += (7 * scale / k * pointname.Length);
                    int bxx = (int)Math.Ceiling((x + soffsetX - CenterX) / sw) + ArrayHeight / 2 - 1;
                    int byy = (int)Math.Ceiling((y + soffsetY - CenterY) / sw) + ArrayWidth / 2 - 1;
                    // The corners are clamped into the grid, so a label running past an edge still
                    // marks the edge cells.
                    if (tyy < 0) tyy = 0;
                    if (tyy >= ArrayWidth) tyy = ArrayWidth - 1;
                    if (byy < 0) byy = 0;
                    if (byy >= ArrayWidth) byy = ArrayWidth - 1;
                    if (bxx < 0) bxx = 0;
                    if (bxx >= ArrayHeight) bxx = ArrayHeight - 1;
                    if (txx < 0) txx = 0;
                    if (txx >= ArrayHeight) txx = ArrayHeight - 1;
                    // Rows of the first dimension follow survey y and columns follow survey x, the
                    // same order the point test uses.
                    for (int i = tyy; i <= byy; i++)
                    {
                        for (int j = bxx; j <= txx; j++)
                        {
                            IsDrawCondition[i, j] = true;
                        }
                    }
                }
            }
            return issurveypoint;
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDraw(double x, double y, double minx, double miny, bool isdrawstring, string pointname)
        {
            if (k <= 1e-09)
            {
                k = 1e-09;
            }
            bool issurveypoint = IsNeedDraw(x, y, minx, miny);
            if (isdrawstring)
            {
                if (issurveypoint)
                {
                    double sw = 5 * scale / k;
                    double soffsetX = 15 * scale / k;
                    double soffsetY = 2 * scale / k;
                    int txx = (int)Math.Ceiling((x + soffsetX - minx) / sw);
                    int tyy = (int)Math.Ceiling((y + soffsetY - miny) / sw);
                    soffsetX -= 13 * scale / k;
                    soffsetY += (7 * scale / k * pointname.Length);
                    int bxx = (int)Math.Ceiling((x + soffsetX - minx) / sw);
                    int byy = (int)Math.Ceiling((y + soffsetY - miny) / sw);
                    if (tyy < 0) tyy = 0;
                    if (tyy >= ArrayWidth) tyy = ArrayWidth - 1;
                    if (byy < 0) byy = 0;
                    if (byy >= ArrayWidth) byy = ArrayWidth - 1;
                    if (bxx < 0) bxx = 0;
                    if (bxx >= ArrayHeight) bxx = ArrayHeight - 1;
                    if (txx < 0) txx = 0;
                    if (txx >= ArrayHeight) txx = ArrayHeight - 1;
                    for (int i = tyy; i <= byy; i++)
                    {
                        for (int j = bxx; j <= txx; j++)
                        {
                            IsDrawCondition[i, j] = true;
                        }
                    }
                }
            }
            return issurveypoint;
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDrawByPixel(int px, int py)
        {
            // Works directly in screen pixels, so k plays no part. For example, px = 12 and py = 3
            // with scale 1 give cell [3, 1].
            double sw = 5 * scale;
            int xx = (int)Math.Ceiling(px / sw);
            int yy = (int)Math.Ceiling(py / sw);
            if (xx < 0 || xx >= ArrayWidth || yy < 0 || yy >= ArrayHeight)
            {
                return false;
            }
            if (IsDrawCondition[xx, yy])
            {
                return false;
            }
            else
            {
                IsDrawCondition[xx, yy] = true;
                return true;
            }
        }
        /// <summary>
        /// 判断指定测量点是否需要绘制
        /// </summary>
        public bool IsNeedDrawByPixel(int px, int py, bool isdrawstring, string pointname)
        {
            bool issurveypoint = IsNeedDrawByPixel(px, py);
            if (isdrawstring)
            {
                if (issurveypoint)
                {
                    // The label area starts 2·scale pixels right of the point and spans 7·scale
                    // pixels per character. Vertically it covers 15·scale to 2·scale pixels above
                    // the point.
                    int txx = (int)Math.Ceiling((px + 2 * scale) / (5 * scale));
                    int tyy = (int)Math.Ceiling((py - 15 * scale) / (5 * scale));
                    int bxx = (int)Math.Ceiling((px + 2 * scale + 7 * scale * pointname.Length) / (5 * scale));
                    int byy = (int)Math.Ceiling((py - 2 * scale) / (5 * scale));
                    if (txx < 0) txx = 0;
                    if (txx >= ArrayWidth) txx = ArrayWidth - 1;
                    if (bxx < 0) bxx = 0;
                    if (bxx >= ArrayWidth) bxx = ArrayWidth - 1;
                    if (byy < 0) byy = 0;
                    if (byy >= ArrayHeight) byy = ArrayHeight - 1;
                    if (tyy < 0) tyy = 0;
                    if (tyy >= ArrayHeight) tyy = ArrayHeight - 1;
                    for (int i = txx; i <= bxx; i++)
                    {
                        for (int j = tyy; j <= byy; j++)
                        {
                            IsDrawCondition[i, j] = true;
                        }
                    }
                }
            }
            return issurveypoint;
        }
        /// <summary>
        /// Clears every cell of the shared grid. All instances are affected, because they share it.
        /// </summary>
        public void ArrayReset()
        {
            Array.Clear(IsDrawCondition, 0, IsDrawCondition.Length);
        }
        #endregion
        /// <summary>
        /// dx and dy are the survey coordinates shown at the screen center, k is pixels per survey
        /// unit, and r is the rotation in radians.
        /// </summary>
        double dx, dy, k, r;
        double width, height, scale = 1;//缩放等级，非CE时为1
        public bool IsNorthX = true;
        public bool IsEastY = true;
    }
}
