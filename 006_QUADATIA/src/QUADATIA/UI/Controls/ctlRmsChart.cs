/*
 * Shows a collection of survey points either as a 10-bin histogram of one coordinate (x, y or h)
 * or as a plane plot of their positions that can be panned and zoomed. Callers fill Points through
 * SetPoints or AddPoint and then call GetScale, which sets the world-to-screen mapping that the
 * plane view, panning, zooming and click lookup all read. Each paint draws the chart into a small
 * bitmap, copies it 3 pixels in from the corner of a full-size bitmap carrying the control's own
 * background, and puts that on screen. The arrow buttons cycle Appearance through the four modes
 * and repaint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
    public partial class ctlRmsChart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Histogram values are 0 to 2 and Plane is 3; the arrow buttons rely on this order when
        /// they wrap. Pillar and All are only aliases for Histogram_X and Plane.
        /// </summary>
        public enum ChartType //表示渲染模式的枚举
        {
            Histogram_X,
            Histogram_Y,
            Histogram_H,
            Plane,
            // 柱状图从X开始;全部点的平面图
            Pillar = Histogram_X, All = Plane
        }
        public Color PillarColor
        {
            get
            {
                return clPillar;
            }
            set
            {
                clPillar = value;
            }
        }
        public Color ItemCountColor
        {
            get
            {
                return clItemCount;
            }
            set
            {
                clItemCount = value;
            }
        }
        public Color AverageColor
        {
            get
            {
                return clAverage;
            }
            set
            {
                clAverage = value;
            }
        }
        public RCPointCollection Points = new RCPointCollection();
        /// <summary>
        /// Chart frame in bmp pixels; left and top stay 0, so width equals right and height equals
        /// bottom, and all four are reset to bmp's size whenever bmp is recreated.
        /// </summary>
        private int rl, rt, rw = 200, rh = 200, rr = 200, rb = 200; //地图范围的左上右下
        private ChartType _Appearance = ChartType.Plane;

        /// <summary>
        /// World-to-screen mapping; only GetScale sets it, after which panning and zooming change
        /// it in place.
        /// </summary>
        private Coord.CoordConvertParams ConvertParam;
        private Coord.EdgeBox surveyED;
        /// <summary>
        /// Both stay 200 by 200 whatever the control's size: GetScale maps the points' extent onto
        /// this box, and panning and zooming are given this rectangle.
        /// </summary>
        private Coord.EdgeBox screenED = new Coord.EdgeBox(0, 0, 200, 200);
        private Rectangle rectMap = new Rectangle(0, 0, 200, 200);
        private Color clItemCount = Color.Blue;
        private Color clAverage = Color.Black;
        private Color clPillar = Color.LightGreen;
        /// <summary>
        /// Picks between two sets of histogram titles; it is only read when Appearance is set, so
        /// changing it alone leaves the title as it is.
        /// </summary>
        private bool isxyh = true;

        public ChartType Appearance
        {
            get { return _Appearance; }
            // Sets the title and shows the zoom buttons only in Plane mode; it does not repaint,
            // so callers invalidate afterwards as the arrow buttons do.
            set
            {
                _Appearance = value;
                switch (_Appearance)
                {
                    case ChartType.Histogram_X:
                        lbTitle.Text = isxyh ? Properties.Resources.TXT_HISTOGRAM_X : Properties.Resources.TXT_HISTOGRAM_N;
                        btnZoomIn.Visible = btnZoomOut.Visible = false;
                        break;
                    case ChartType.Histogram_Y:
                        lbTitle.Text = isxyh ? Properties.Resources.TXT_HISTOGRAM_Y : Properties.Resources.TXT_HISTOGRAM_E;
                        btnZoomIn.Visible = btnZoomOut.Visible = false;
                        break;
                    case ChartType.Histogram_H:
                        lbTitle.Text = isxyh ? Properties.Resources.TXT_HISTOGRAM_H : Properties.Resources.TXT_HISTOGRAM_Z;
                        btnZoomIn.Visible = btnZoomOut.Visible = false;
                        break;
                    case ChartType.Plane:
                        lbTitle.Text = Properties.Resources.TXT_PLANE;
                        btnZoomIn.Visible = btnZoomOut.Visible = true;
                        break;
                }
            }
        }

        public bool IsXyh
        {
            get
            {
                return isxyh;
            }
            set
            {
                isxyh = value;
            }
        }

        private System.Drawing.Bitmap bmp, bmpAll;

        public ctlRmsChart()
        {
            InitializeComponent();
            // A 1-by-1 placeholder so the size check in the first paint has a bitmap to compare
            // and replaces it at the real size.
            bmp = new Bitmap(1, 1);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (bmpAll == null)
            {
                bmpAll = new Bitmap(this.Width, this.Height);
            }
            if (bmpAll.Width != this.Width || bmpAll.Height != this.Height)
            {
                bmpAll.Dispose();
                bmpAll = new Bitmap(this.Width, this.Height);
            }
            // The chart bitmap loses 6 pixels of width and ends 3 pixels above the bottom button
            // row. At the designer size of 206 by 234 with the buttons at top 206, it becomes 200
            // by 203, and the frame fields follow.
            if (bmp.Width != (this.Width - 6) || bmp.Height != (btnPrevous.Top - 3))
            {
                bmp.Dispose();
                bmp = new Bitmap(this.Width - 6, btnPrevous.Top - 3);
                rw = rr = bmp.Width;
                rh = rb = bmp.Height;
            }
            Graphics g2 = Graphics.FromImage(bmpAll);
            // The base class paints the control's background into the full-size bitmap rather than
            // the screen, so the finished image goes out in one copy.
            PaintEventArgs e2 = new PaintEventArgs(g2, ClientRectangle);
            base.OnPaintBackground(e2);

            Graphics g = Graphics.FromImage(bmp);
            g.Clear(this.BackColor);
            Pen pen = new Pen(Color.Blue);
            Brush brush = new SolidBrush(Color.Blue);
            Font font = new Font("Arial", 8, FontStyle.Regular);

            // Each histogram mode copies one coordinate of every point into a fresh array, so the
            // sort inside DrawChart never reorders Points.
            double[] data = null;
            switch (Appearance)
            {
                case ChartType.Histogram_X:
                    {
                        DrawHistogramBorder(g);
                        data = new double[Points.Count];
                        for (int i = 0; i < Points.Count; i++)
                        {
                            data[i] = Points[i].x;
                        }
                        DrawChart(g, data);
                    }
                    break;
                case ChartType.Histogram_Y:
                    {
                        DrawHistogramBorder(g);
                        data = new double[Points.Count];
                        for (int i = 0; i < Points.Count; i++)
                        {
                            data[i] = Points[i].y;
                        }
                        DrawChart(g, data);
                    }
                    break;
                case ChartType.Histogram_H:
                    {
                        DrawHistogramBorder(g);
                        data = new double[Points.Count];
                        for (int i = 0; i < Points.Count; i++)
                        {
                            data[i] = Points[i].h;
                        }
                        DrawChart(g, data);
                    }
                    break;
                case ChartType.Plane:
                    {
                        DrawPlaneGrid(g);
                        double xmin, xmax, ymin, ymax;
                        // Converts the control's two corners to world coordinates; taking the
                        // minimum and maximum per axis gives the visible window whichever corner
                        // maps higher, and only points inside it are drawn, as a 5-pixel cross
                        // with the ID to the right.
                        PointD src = Coord.ScreenToClient(ConvertParam, 0, 0);
                        PointD dest = Coord.ScreenToClient(ConvertParam, this.Width, this.Height);
                        xmin = Math.Min(src.X, dest.X);
                        xmax = Math.Max(src.X, dest.X);
                        ymin = Math.Min(src.Y, dest.Y);
                        ymax = Math.Max(src.Y, dest.Y);
                        foreach (RCPoint point in Points)
                        {
                            if (point.x >= xmin && point.x <= xmax && point.y >= ymin && point.y <= ymax)
                            {
                                Point pt = Coord.ClientToScreen(ConvertParam, point.x, point.y);
                                g.DrawLine(pen, pt.X - 2, pt.Y, pt.X + 2, pt.Y);
                                g.DrawLine(pen, pt.X, pt.Y - 2, pt.X, pt.Y + 2);
                                g.DrawString(point.ID, font, brush, pt.X + 4, pt.Y - 5);
                            }
                        }
                    }
                    break;
            }
            font.Dispose();
            brush.Dispose();
            pen.Dispose();
            g.Dispose();
            g2.DrawImage(bmp, 3, 3);
            g2.Dispose();
            e.Graphics.DrawImage(bmpAll, 0, 0);

        }

        private void DrawPlaneGrid(Graphics g)
        {
            Pen pen1 = new Pen(System.Drawing.Color.LightGray);
            Pen pen2 = new Pen(System.Drawing.Color.Black);
            SolidBrush brush1 = new SolidBrush(Color.Black);
            // Grid cells are one tenth of the chart bitmap by integer division, so 200 by 203
            // gives 20 by 20 cells.
            int size_x = bmp.Width / 10;
            int size_y = bmp.Height / 10;
            g.DrawRectangle(pen1, rl, rt, rw, rh);
            for (int i = 0; i < 10; i++)
            {
                g.DrawLine(pen1, rl, i * size_y + rt, rr, i * size_y + rt);
                g.DrawLine(pen1, i * size_x + rl, rt, i * size_x + rl, rb);
            }

            // A scale bar spans grid column 8 to 9 on row 9 with 5-pixel end ticks; with 20-pixel
            // cells it runs from x = 160 to 180 at y = 180, its length label 2 pixels below.
            g.DrawLine(pen2, size_x * 8, 9 * size_y, size_x * 8, 9 * size_y - 5);
            g.DrawLine(pen2, size_x * 8, 9 * size_y, size_x * 9, 9 * size_y);
            g.DrawLine(pen2, size_x * 9, 9 * size_y, size_x * 9, 9 * size_y - 5);
            PointD src = Coord.ScreenToClient(ConvertParam, 0, 0);
            // The label is the world distance between two screen points one grid cell apart on one
            // row. If they convert 12.34 apart, it reads "12.3m".
            PointD dest = Coord.ScreenToClient(ConvertParam, size_x, 0);

            double len = Math.Sqrt(Math.Pow(src.X - dest.X, 2) + Math.Pow(src.Y - dest.Y, 2));
            g.DrawString(len.ToString("0.0") + "m", this.Font, brush1, size_x * 8, 9 * size_y + 2);
            pen1.Dispose();
            pen2.Dispose();
            brush1.Dispose();
        }

        private void DrawHistogramBorder(Graphics g)
        {
            Pen pen = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(Color.Black);
            // Ticks are 2 pixels long and a fixed 20 pixels apart on all four sides, whatever the
            // bitmap's size.
            g.DrawRectangle(pen, rl, rt, rw, rh);
            for (int i = 0; i < 10; i++)
            {
                g.DrawLine(pen, rl, i * 20 + rt, rl + 2, i * 20 + rt);
                g.DrawLine(pen, rr - 2, i * 20 + rt, rr, i * 20 + rt);
                g.DrawLine(pen, i * 20 + rl, rb, i * 20 + rl, rb - 2);
                g.DrawLine(pen, i * 20 + rl, rt, i * 20 + rl, rt + 2);
            }
            pen.Dispose();
            brush.Dispose();
        }

        private void DrawChart(Graphics g, double[] data)
        {
            int[] arrValue = new int[10];
            int[] arrCopy = new int[10];
            // Sorting puts the range at both ends and lets the binning loop walk the bins in one
            // pass; with no data a centred message is drawn instead.
            if (data.Length > 0)
                Array.Sort(data);
            else
            {
                SolidBrush brush1 = new SolidBrush(Color.Black);
                SizeF size = g.MeasureString(Properties.Resources.TXT_LESS, this.Font);
                g.DrawString(Properties.Resources.TXT_LESS, Font, brush1, (200 - size.Width) / 2, (200 - size.Height) / 2);
                brush1.Dispose();
                return;
            }
            // Ten bins of width range/9: bin 0 takes values up to min + interval, bin k those
            // above min + k*interval up to the next boundary, and the loop stops advancing at bin
            // 9. For values from 0 to 18 the interval is 2, and 5 moves the boundary from 2 to 4
            // to 6, landing in bin 2. If all values are equal the interval is 0 and every value
            // lands in bin 0.
            double interval = (data[data.Length - 1] - data[0]) / 9;
            double segment = data[0] + interval;
            // Binning needs more than 10 points; with fewer the same centred message as for empty
            // data is drawn.
            if (Points.Count > 10)
            {
                int k = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (data[i] <= segment)
                    {
                        arrValue[k]++;
                    }
                    else
                    {
                        while (data[i] > segment && k < 9)
                        {
                            segment += interval;
                            ++k;
                        }
                        arrValue[k]++;
                    }
                }
            }
            else
            {
                SolidBrush brush1 = new SolidBrush(Color.Black);
                SizeF size = g.MeasureString(Properties.Resources.TXT_LESS, this.Font);
                g.DrawString(Properties.Resources.TXT_LESS, Font, brush1, (200 - size.Width) / 2, (200 - size.Height) / 2);
                brush1.Dispose();
                return;
            }
            Array.Copy(arrValue, arrCopy, arrValue.Length);
            Array.Sort(arrCopy);
            // max, the largest bin count, scales every bar; ptrmax is the first bin with that
            // count and ptrsecmax the first with the second-largest count, the same bin when two
            // bins tie for the top.
            double max = arrCopy[arrCopy.Length - 1];
            double min = arrCopy[0];
            int ptrmax = Array.IndexOf(arrValue, arrCopy[arrCopy.Length - 1]);
            int ptrsecmax = Array.IndexOf(arrValue, arrCopy[arrCopy.Length - 2]);
            int i2 = 0;
            int[] arrPtr = new int[4];
            // arrPtr[0] and [2] end up one past the first sorted index of their bin, or at it when
            // the bin holds one value; [1] and [3] are the last index. For counts 2,5,3,1…, the
            // peak bin gives 3 and 6, the second gives 8 and 9.
            for (; i2 < ptrmax; i2++)
            {
                arrPtr[0] += arrValue[i2];
            }
            arrPtr[1] = arrValue[ptrmax] + arrPtr[0] - 1;
            arrPtr[0]++;
            i2 = 0;
            for (; i2 < ptrsecmax; i2++)
            {
                arrPtr[2] += arrValue[i2];
            }
            arrPtr[3] = arrValue[ptrsecmax] + arrPtr[2] - 1;
            if (arrPtr[2] < arrPtr[3])
                arrPtr[2]++;
            // The printed figure is the mean of the four sorted values picked from the two fullest
            // bins, and 0 when every value is equal.
            double dAverage = interval == 0 ? 0 : ((data[arrPtr[0]] + data[arrPtr[1]] + data[arrPtr[2]] + data[arrPtr[3]]) / 4);
            SolidBrush brushPillar = new SolidBrush(clPillar);
            SolidBrush brushAverage = new SolidBrush(clAverage);
            Pen pen = new Pen(Color.Black);
            int step = bmp.Width / 10;
            for (int i = 0; i < arrValue.Length; i++)
            {
                if (arrValue[i] != 0)
                {
                    // Each bar is one tenth of the width and rises to at most 80% of the height in
                    // proportion to its count: in a 203-pixel bitmap, a count of 4 against a
                    // maximum of 8 gives an 81-pixel bar. Empty bins get no bar.
                    Rectangle rect = new Rectangle(i * step, bmp.Height - (int)((arrValue[i] / max) * bmp.Height * 0.8), step, (int)((arrValue[i] / max) * bmp.Height * 0.8));
                    g.FillRectangle(brushPillar, rect);
                    g.DrawRectangle(pen, rect);
                }
            }
            SolidBrush itemCountBrush = new SolidBrush(clItemCount);
            for (int i = 0; i < arrValue.Length; i++)
            {
                // Count labels sit 15 pixels above each bar's top; empty bins get one too, 15
                // pixels above the bottom edge.
                g.DrawString(arrValue[i].ToString(), this.Font, itemCountBrush, i * step, bmp.Height - (int)((arrValue[i] / max) * bmp.Height * 0.8) - 15);
            }
            g.DrawString(dAverage.ToString("0.000"), this.Font, brushAverage, 3, 5);
            brushAverage.Dispose();
            brushPillar.Dispose();
            pen.Dispose();
            itemCountBrush.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The next background paint rebuilds both bitmaps at the new size.
            this.Invalidate();
        }

        Point ptDown;
        Point ptLast;
        /// <summary>
        /// In Plane mode the press point is stored twice: ptDown tells a click from a drag on
        /// release, ptLast is the base for each step of panning.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_Appearance == ChartType.Plane)
            {
                ptLast.X = ptDown.X = e.X;
                ptLast.Y = ptDown.Y = e.Y;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Appearance == ChartType.Plane)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Pans by the movement since the last event, then moves the base, so
                    // successive moves add up to the whole drag.
                    Coord.GetPanParams(ref ConvertParam, ref surveyED, e.X - ptLast.X, e.Y - ptLast.Y, rectMap);
                    ptLast.X = e.X;
                    ptLast.Y = e.Y;
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_Appearance == ChartType.Plane)
            {
                // A release at the press point counts as a click and shows the world coordinates
                // under the cursor to three decimals; otherwise the movement left since the last
                // move is applied as a final pan.
                if (e.X == ptDown.X && e.Y == ptDown.Y)
                {
                    PointD pt = Coord.ScreenToClient(ConvertParam, e.X, e.Y);
                    MessageBox.Show(pt.X.ToString("0.000") + "," + pt.Y.ToString("0.000"));
                }
                else
                {
                    Coord.GetPanParams(ref ConvertParam, ref surveyED, e.X - ptLast.X, e.Y - ptLast.Y, rectMap);
                    this.Invalidate();
                }
            }
            base.OnMouseUp(e);
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Passes a factor of 0.5; the zoom-out button passes 2.0.
            Coord.GetZoomParams(ref ConvertParam, ref surveyED, 0.5, rectMap);
            this.Invalidate();
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            Coord.GetZoomParams(ref ConvertParam, ref surveyED, 2.0, rectMap);
            this.Invalidate();
        }

        /// <summary>
        /// 添加点列
        /// </summary>
        /// <param name="pts"></param>
        public void SetPoints(RCPoint[] pts)
        {
            // Appends without clearing, rescaling or repainting; GetScale must follow for the
            // plane view to cover the new points.
            Points.AddRange(pts);
        }
        /// <summary>
        /// 添加点列
        /// </summary>
        /// <param name="pts"></param>
        public void SetPoints(List<RCPoint> pts)
        {
            Points.AddRange(pts);
        }

        public void AddPoint(RCPoint pt)
        {
            Points.Add(pt);
        }

        //初始化绘图比例尺
        public void GetScale()
        {
            // Takes the points' bounding box as the world extent and maps it onto the fixed 200 by
            // 200 screen box, which also discards any earlier panning and zooming.
            surveyED = new Coord.EdgeBox(Points.Xmin, Points.Ymin,
                Points.Xmax, Points.Ymax);
            ConvertParam = Coord.GetConvertParams(surveyED, screenED);
            this.Invalidate();
        }

        private void btnPrevous_Click(object sender, EventArgs e)
        {
            // Steps back one mode, wrapping from Histogram_X to Plane; the next button wraps from
            // Plane to Histogram_X.
            int value = (int)Appearance - 1;
            if (value < 0)
            {
                Appearance = ChartType.Plane;
            }
            else
            {
                Appearance = (ChartType)value;
            }
            this.Invalidate();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int value = (int)Appearance + 1;
            if (value > 3)
            {
                Appearance = ChartType.Histogram_X;
            }
            else
            {
                Appearance = (ChartType)value;
            }
            this.Invalidate();
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevous;
        private System.Windows.Forms.Button btnZoomIn;
        private System.Windows.Forms.Button btnZoomOut;

    }
}
