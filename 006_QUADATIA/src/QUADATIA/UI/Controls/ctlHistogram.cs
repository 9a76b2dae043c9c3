/*
 * Plots ListData as small red boxes on a grid, and can join them with lines. The value ranges,
 * label counts and captions are set through properties. DrawDiagram does all the work: it renders
 * background, grid, labels and points into a bitmap sized to the control, then copies that bitmap
 * onto the control. It runs from OnPaintBackground, from OnResize and from every property setter
 * except LinkEachPoint; OnPaint is empty, so nothing else draws. The min, max and mark-count
 * setters also recompute the spacing between labels, so the intervals always follow the latest
 * range and count.
 */
namespace QUADATIA.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ctlHistogram : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Points are plotted in list order; adding items does not redraw by itself, so call
        /// DrawDiagram afterwards.
        /// </summary>
        public List<HistogramItem> ListData = new List<HistogramItem>();
        private string verticalName = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x2b6);
        private string horizontalName = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x2bc);

        private bool showRule;
        private bool showMarkNumber;
        private bool showVerticalName;
        private bool showHorizontalName;
        private bool linkEachPoint;
        private int horizontalMax = 100;
        private int horizontalMin;
        private int verticalMax = 100;
        private int verticalMin;
        private int horizontalMarkCount = 5;
        private int verticalMarkCount = 5;
        /// <summary>
        /// Value step between labels, kept equal to the range divided by the mark count by the
        /// setters: 100 / 5 = 20 by default.
        /// </summary>
        private int horizontalInterval = 20;
        private int verticalInterval = 20;
        /// <summary>
        /// Off-screen image the whole diagram is composed in before it is copied to the control.
        /// </summary>
        private Bitmap bufferImage;

        public ctlHistogram()
        {
            this.InitializeComponent();
        }

        public void DrawDiagram()
        {
            // A Bitmap cannot be made with a zero or negative size, so drawing is skipped while
            // the control has no area.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }
            this.EnsureBufferImageInSize();
            using (Graphics g = Graphics.FromImage(bufferImage))
            {
                g.Clear(BackColor);
                using (PaintEventArgs pge = new PaintEventArgs(g, new Rectangle(0, 0, Width, Height)))
                {
                    // Lets the base class paint its background color or image into the buffer
                    // rather than onto the screen.
                    base.OnPaintBackground(pge);
                }


                using (Pen pGray = new Pen(Color.Gray))
                using (Pen pBlack = new Pen(Color.Black))
                using (Pen pRed = new Pen(Color.Red))
                using (Brush bBlue = new SolidBrush(Color.Blue))
                using (Brush bBlack = new SolidBrush(Color.Black))
                {

                    //读取刻度标志中字符串的长度
                    SizeF markOffsetSize = g.MeasureString(this.verticalMax.ToString(), this.Font);
                    //横纵坐标名长度
                    SizeF horizontalNameSize = g.MeasureString(this.horizontalName, this.Font);
                    SizeF markHorizontalSize = g.MeasureString(this.horizontalName, this.Font);
                    SizeF markVerticalSize = g.MeasureString(this.verticalName, this.Font);

                    //计算给定参数在实际中刻度标志的长度
                    Point ptOffset = new Point((int)markOffsetSize.Width + 2, (int)markOffsetSize.Height + 2);

                    //计算坐标范围
                    Rectangle rectArea = new Rectangle(ptOffset.X, ptOffset.Y, this.Width - (ptOffset.X * 2), this.Height - (ptOffset.Y * 2));
                    // The plot's bottom edge moves up by one text line to leave room for the
                    // horizontal caption.
                    if (this.showHorizontalName)
                    {
                        rectArea.Height -= (int)(markHorizontalSize.Height);
                    }

                    //计算刻度标志0点的字符串
                    string zeroPointMarkHorizontal = String.Format(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x2c2), this.horizontalMin, this.verticalMin);
                    string zeroPointMarkMax = String.Format(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x2d8), this.horizontalMax, this.verticalMax);
                    SizeF markMaxSize = g.MeasureString(zeroPointMarkMax, this.Font);

                    //计算每单位纵横坐标的长度
                    double hScale = rectArea.Width / (double)(this.horizontalMax - this.horizontalMin);
                    double vScale = rectArea.Height / (double)(this.verticalMax - this.verticalMin);

                    double markHValue = this.horizontalInterval * hScale;
                    double markVValue = this.verticalInterval * vScale;
                    int i;
                    // Grid lines and the two corner labels are drawn only when ShowRule is set.
                    if (this.ShowRule)
                    {
                        g.DrawRectangle(pGray, rectArea);

                        // When the caption takes the bottom line, the minimum label is lifted by
                        // one text line so the two do not overlap.
                        if (showHorizontalName)
                        {
                            //计算坐标点原点的字符串
                            g.DrawString(zeroPointMarkHorizontal, this.Font, bBlue, 0, this.Height - ptOffset.Y - markVerticalSize.Height);
                            //绘制两个顶点的值
                            g.DrawString(zeroPointMarkMax, this.Font, bBlue, this.Width - markMaxSize.Width, 0);
                        }
                        else
                        {
                            //计算坐标点原点的字符串
                            g.DrawString(zeroPointMarkHorizontal, this.Font, bBlue, 0, this.Height - ptOffset.Y);
                            //绘制两个顶点的值
                            g.DrawString(zeroPointMarkMax, this.Font, bBlue, this.Width - markMaxSize.Width, 0);
                        }

                        //画纵线
                        for (i = 0; i < this.horizontalMarkCount; i++)
                        {
                            // Lines step right from the left edge; the loop stops one short of the
                            // mark count, so with the defaults it draws lines at 0, 20, 40, 60 and
                            // 80 and the border supplies 100.
                            g.DrawLine(pGray, (int)(i * markHValue) + ptOffset.X, ptOffset.Y, (int)(i * markHValue) + ptOffset.X, rectArea.Bottom);
                        }

                        //画横线
                        for (i = 0; i < this.verticalMarkCount; i++)
                        {
                            // Horizontal lines step down from the plot's top edge.
                            g.DrawLine(pGray, ptOffset.X, (int)(i * markVValue) + ptOffset.Y, rectArea.Right, (int)(i * markVValue) + ptOffset.Y);
                        }
                    }

                    //绘制横纵坐标名
                    if (this.showHorizontalName)
                    {
                        g.DrawString(this.horizontalName, this.Font, bBlue,
                                     this.Width - horizontalNameSize.Width, this.Height - ptOffset.Y);
                    }
                    if (this.showVerticalName)
                    {
                        g.DrawString(verticalName, Font, bBlue, 0, 0);
                    }

                    //绘制刻度值
                    if (this.ShowMarkNumber)
                    {
                        // Labels start one interval above the minimum: the defaults give 20, 40,
                        // 60, 80 and 100.
                        int markHValueZ = this.horizontalMin;
                        int markVValueZ = this.verticalMin;

                        int j;
                        SizeF markHValueSize;
                        for (j = 0; j < this.horizontalMarkCount; j++)
                        {
                            markHValueZ += this.horizontalInterval;
                            string markHValueStr = markHValueZ.ToString();
                            markHValueSize = g.MeasureString(markHValueStr, this.Font);
                            // Each label is centered on its grid position and lifted one text line
                            // when the horizontal caption is shown, like the minimum label.
                            if (this.showHorizontalName)
                            {
                                g.DrawString(markHValueStr, this.Font, bBlack, ((int)((j + 1) * markHValue) + ptOffset.X) - (markHValueSize.Width / 2), this.Height - ptOffset.Y - markVerticalSize.Height);
                            }
                            else
                            {
                                g.DrawString(markHValueStr, this.Font, bBlack, ((int)((j + 1) * markHValue) + ptOffset.X) - (markHValueSize.Width / 2), this.Height - ptOffset.Y);
                            }
                        }

                        for (j = 0; j < this.verticalMarkCount; j++)
                        {
                            markVValueZ += this.verticalInterval;
                            string markVValueStr = markVValueZ.ToString();
                            markHValueSize = g.MeasureString(markVValueStr, this.Font);
                            // Vertical labels are counted up from the bottom margin, centered on
                            // their step height, with their left edge at x 0.
                            g.DrawString(markVValueStr, this.Font, bBlack, 0, this.Height - ((int)((j + 1) * markVValue)) - ptOffset.Y - (int)(markHValueSize.Height / 2));
                        }
                    }

                    HistogramItem hitPre = null;

                    foreach (var hit in ListData)
                    {
                        // Points outside either range are skipped without updating hitPre, so a
                        // linking line runs from the last drawn point to the next drawn one.
                        if (hit.X > this.horizontalMax || hit.X < this.horizontalMin
                            || hit.Y > this.verticalMax || hit.Y < this.verticalMin)
                        {
                            continue;
                        }

                        double hLength = GetX(hit.X, hScale, rectArea.Left);
                        double vLength = GetY(hit.Y, vScale, rectArea.Bottom);

                        // A 3-pixel box centered on the point; DrawRectangle outlines it, so it
                        // covers 4 pixels each way.
                        Rectangle rectCurrent = new Rectangle((int)(hLength - 1), (int)(vLength - 1), 3, 3);

                        g.DrawRectangle(pRed, rectCurrent);
                        //画连线
                        if (hitPre != null && this.linkEachPoint)
                        {
                            g.DrawLine(pRed, (int)GetX(hitPre.X, hScale, rectArea.Left),
                            (int)GetY(hitPre.Y, vScale, rectArea.Bottom),
                            (int)hLength, (int)vLength);
                        }
                        hitPre = hit;
                    }
                }//using
            }//using

            //最后统一画标记到前台
            using (Graphics gForeground = this.CreateGraphics())
            {
                // Draws straight onto the control through CreateGraphics, not through a paint
                // event's Graphics.
                gForeground.DrawImage(bufferImage, 0, 0);
            }

        }

        private void EnsureBufferImageInSize()
        {
            if (this.bufferImage == null)
            {
                bufferImage = new Bitmap(this.Width, this.Height);
            }
            if (bufferImage.Width != this.Width || bufferImage.Height != this.Height)
            {
                bufferImage.Dispose();
                bufferImage = new Bitmap(this.Width, this.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private double GetX(double x, double hScale, double left)
        {
            // Value to pixel: the offset from horizontalMin times the scale, plus the plot's left
            // edge. With scale 3 and left 40, a value of 50 maps to 190.
            return (x - this.horizontalMin) * hScale + left;
        }

        private double GetY(double y, double vScale, double bottom)
        {
            // Screen y grows downward, so values are measured up from the plot's bottom edge;
            // verticalMin lands exactly on the bottom.
            return bottom - (y - this.verticalMin) * vScale;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Dpi;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            this.DrawDiagram();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.DrawDiagram();
        }

        public string VerticalName
        {
            get
            {
                return this.verticalName;
            }
            set
            {
                this.verticalName = value;
                this.DrawDiagram();
            }
        }

        public string HorizontalName
        {
            get
            {
                return this.horizontalName;
            }
            set
            {
                this.horizontalName = value;
                this.DrawDiagram();
            }
        }

        public bool ShowRule
        {
            get
            {
                return this.showRule;
            }
            set
            {
                this.showRule = value;
                this.DrawDiagram();
            }
        }

        public bool ShowMarkNumber
        {
            get
            {
                return this.showMarkNumber;
            }
            set
            {
                this.showMarkNumber = value;
                this.DrawDiagram();
            }
        }

        public bool ShowVerticalName
        {
            get
            {
                return this.showVerticalName;
            }
            set
            {
                this.showVerticalName = value;
                this.DrawDiagram();
            }
        }

        public bool ShowHorizontalName
        {
            get
            {
                return this.showHorizontalName;
            }
            set
            {
                this.showHorizontalName = value;
                this.DrawDiagram();
            }
        }

        public bool LinkEachPoint
        {
            get
            {
                return this.linkEachPoint;
            }
            set
            {
                // Does not redraw; the change shows on the next DrawDiagram call.
                this.linkEachPoint = value;
            }
        }

        public int HorizontalMax
        {
            get
            {
                return this.horizontalMax;
            }
            set
            {
                this.horizontalMax = value;
                // Integer division: a range of 100 over 3 marks gives 33, so the labels read 33,
                // 66 and 99; a mark count of 0 throws DivideByZeroException.
                this.horizontalInterval = (this.horizontalMax - this.horizontalMin) / this.horizontalMarkCount;
                this.DrawDiagram();
            }
        }

        public int HorizontalMin
        {
            get
            {
                return this.horizontalMin;
            }
            set
            {
                this.horizontalMin = value;
                this.horizontalInterval = (this.horizontalMax - this.horizontalMin) / this.horizontalMarkCount;
                this.DrawDiagram();
            }
        }

        public int VerticalMax
        {
            get
            {
                return this.verticalMax;
            }
            set
            {
                this.verticalMax = value;
                // Each setter recomputes the interval from the current min, max and count, so the
                // order in which the three are set does not matter.
                this.verticalInterval = (this.verticalMax - this.verticalMin) / this.verticalMarkCount;
                this.DrawDiagram();
            }
        }

        public int VerticalMin
        {
            get
            {
                return this.verticalMin;
            }
            set
            {
                this.verticalMin = value;
                this.verticalInterval = (this.verticalMax - this.verticalMin) / this.verticalMarkCount;
                this.DrawDiagram();
            }
        }

        public int HorizontalMarkCount
        {
            get
            {
                return this.horizontalMarkCount;
            }
            set
            {
                this.horizontalMarkCount = value;
                this.horizontalInterval = (this.horizontalMax - this.horizontalMin) / this.horizontalMarkCount;
                this.DrawDiagram();
            }
        }

        public int VerticalMarkCount
        {
            get
            {
                return this.verticalMarkCount;
            }
            set
            {
                this.verticalMarkCount = value;
                this.verticalInterval = (this.verticalMax - this.verticalMin) / this.verticalMarkCount;
                this.DrawDiagram();
            }
        }
    }
}
