/*
 * Displays a map view that is painted from off-screen bitmaps and changed by mouse drags. A
 * ScreenPointConvertor holds the centre and scale that map between client pixels and survey
 * coordinates. Each change to them is followed by SyncRect, which republishes the visible survey
 * rectangle through the DScreenSurvey properties, and usually by InvalidBackground. Painting
 * happens in OnPaintBackground: DrawBuffer layers a cached background (grid, scale bar and
 * DrawBackground handlers), then the DrawCurrentCursor handlers, the drag overlay and the border
 * into one bitmap, which is copied to the screen. Mouse down, move and up drive the drag overlay;
 * on release the control pans, zooms or raises DragSelect according to CurrentDragMode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QUADATIA.UI.Drawing;
using QUADATIA.UI.Properties;
using QUADATIA.Data;
using CustomBorderStyle1 = QUADATIA.UI.Controls.ImageButton.BorderStyleType;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 地图显示控件，支持拖动平移、框选放缩与拖动框选
    /// </summary>
    [DefaultEvent("DrawBackground")]
    public partial class QUADATIAMapCE : Control
    {
        /// <summary>
        /// 自定义的拖动选择处理函数类型
        /// </summary>
        /// <param name="L">选择区域的左边界</param>
        /// <param name="T">选择区域的上边界</param>
        /// <param name="R">选择区域的右边界</param>
        /// <param name="B">选择区域的下边界</param>
        /// <param name="W">选择区域的宽度</param>
        /// <param name="H">选择区域的高度</param>
        public delegate void DragSelectHandler(double L, double T, double R, double B, double W, double H);

        /// <summary>
        /// 鼠标拖动的作用方式
        /// </summary>
        public enum DragMode
        {
            /// <summary>
            /// Move pans the view, ZoomIn and ZoomOut rescale it around the dragged box, and Select
            /// reports the box in survey coordinates through DragSelect; OnMouseUp applies each.
            /// </summary>
            Move,
            ZoomIn,
            ZoomOut,
            Select
        }

        /// <summary>
        /// 平面坐标点
        /// </summary>
        private struct PosXY
        {
            public double X;
            public double Y;

            public PosXY(double x, double y)
            {
                X = x;
                Y = y;
            }
        }

        // 自定义的边框样式，缺省设为单线边框
        private CustomBorderStyle1 cbs = CustomBorderStyle1.Single;
        /// <summary>
        /// Shared converter whose centre and scale define the view; drawing code, SyncRect and the
        /// mouse handlers all read or change it.
        /// </summary>
        private ScreenPointConvertor spc = new ScreenPointConvertor();
        /// <summary>
        /// buffer is the composed frame, background the cached map layer and bufferDrag scratch
        /// space for the select overlay; DrawBuffer creates all three at client size and recreates
        /// them together on resize.
        /// </summary>
        private Bitmap buffer = null;
        private Bitmap background = null;
        private Bitmap bufferDrag = null;
        /// <summary>
        /// ptDown is the press point in client coordinates, used for drag geometry; ptDownForClick
        /// is in screen coordinates and serves only for click detection.
        /// </summary>
        private Point ptDown = new Point();
        private Point ptDownForClick = new Point();
        private Color dragColor = Color.White;
        private Color gridColor = Color.LightGray;
        /// <summary>
        /// True only while the left button alone is held; DrawDrag draws nothing otherwise.
        /// </summary>
        private bool isDown = false;
        private Font rulerFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
        /// <summary>
        /// When false, the next DrawBuffer redraws the background bitmap; InvalidBackground and
        /// bitmap recreation clear it.
        /// </summary>
        private bool isBackgroundValid = false;
        private DragMode curDragMode = DragMode.Move;
        /// <summary>
        /// Set on first handle creation; until then DrawBuffer does nothing.
        /// </summary>
        private bool blInited = false;

        /// <summary>
        /// 背景绘制事件处理函数类型
        /// </summary>
        public event DrawObjectHandler DrawBackground;

        /// <summary>
        /// 绘制光标的事件处理函数类型
        /// </summary>
        public event DrawObjectHandler DrawCurrentCursor;

        /// <summary>
        /// 拖动框选时的响应处理函数类型
        /// </summary>
        public event DragSelectHandler DragSelect;

        /// <summary>
        /// 获取或设置控件的边框样式
        /// </summary>
        [DefaultValue(CustomBorderStyle1.Single)]
        public CustomBorderStyle1 BorderStyle
        {
            get { return cbs; }
            set { cbs = value; }
        }

        /// <summary>
        /// 获取或设置控件的屏幕坐标转换器
        /// </summary>
        [Browsable(false)]
        public ScreenPointConvertor Converter
        {
            get { return spc; }
            private set { spc = value; }
        }

        /// <summary>
        /// 获取或设置控件的拖动方式
        /// </summary>
        [Browsable(false)]
        public DragMode CurrentDragMode
        {
            get { return curDragMode; }
            set { curDragMode = value; }
        }



        // 备用光标的背景色，缺省为橙色(最不常用颜色)
        private static Color cMove16 = Color.Orange;
        // 备用光标(灰)的背景色，缺省为橙色(最不常用颜色)
        private static Color cMove16Gray = Color.Orange;
        // 图像位置特效对象，主要用于抠图时的图像比对对象
        private static ImageAttributes ia = new ImageAttributes();

        // 备用光标的背景色，代表白色光标图像背景
        private static Color Move16BackColor
        {
            // Orange serves as a not-yet-read marker: the first access reads the top-left pixel of
            // the Move16 image, which DrawDrag keys out as transparent; if that pixel is itself
            // orange the read repeats on every access.
            get
            {
                if (cMove16 == Color.Orange)
                {
                    cMove16 = Properties.Resources.Move16.GetPixel(0, 0);
                }
                return cMove16;
            }
        }

        // 备用光标(灰)的背景色，代表灰色光标图像背景
        private static Color Move16GrayBackColor
        {
            // Same lazy lookup for the Move16Gray image.
            get
            {
                if (cMove16Gray == Color.Orange)
                {
                    cMove16Gray = Properties.Resources.Move16Gray.GetPixel(0, 0);
                }
                return cMove16Gray;
            }
        }

        /// <summary>
        /// 获取或设置控件的背景色
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Because this property hides rather than overrides the base one, only assignments
                // made through this type refresh the drag and grid colours.
                base.BackColor = value;
                UpdateDragColor(value);
            }
        }


        /// <summary>
        /// 试验文件范围坐标（大地左）
        /// </summary>
        private double _dScreenSurveyLeft = 0f;

        /// <summary>
        /// 试验文件范围坐标（大地左）
        /// </summary>
        public double DScreenSurveyLeft
        {
            get { return _dScreenSurveyLeft; }
            set { _dScreenSurveyLeft = value; }
        }

        /// <summary>
        /// 试验文件范围坐标（大地上）
        /// </summary>
        private double _dScreenSurveyTop = 0f;

        /// <summary>
        /// 试验文件范围坐标（大地上）
        /// </summary>
        public double DScreenSurveyTop
        {
            get { return _dScreenSurveyTop; }
            set { _dScreenSurveyTop = value; }
        }

        /// <summary>
        /// 试验文件范围坐标（大地右）
        /// </summary>
        private double _dScreenSurveyRight = 0f;

        /// <summary>
        /// 试验文件范围坐标（大地右）
        /// </summary>
        public double DScreenSurveyRight
        {
            get { return _dScreenSurveyRight; }
            set { _dScreenSurveyRight = value; }
        }

        /// <summary>
        /// 试验文件范围坐标（大地下）
        /// </summary>
        private double _dScreenSurveyBottom = 0f;

        /// <summary>
        /// 试验文件范围坐标（大地下）
        /// </summary>
        public double DScreenSurveyBottom
        {
            get { return _dScreenSurveyBottom; }
            set { _dScreenSurveyBottom = value; }
        }

        public QUADATIAMapCE()
        {
            InitializeComponent();
            // Drag and grid colours are derived from the initial background colour.
            UpdateDragColor(this.BackColor);
        }

        public QUADATIAMapCE(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            UpdateDragColor(this.BackColor);
        }

        ~QUADATIAMapCE()
        {
            rulerFont.Dispose();
        }


        /// <summary>
        /// 重绘背景
        /// </summary>
        /// <param name="e">Paint事件参数</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Keeps the converter's client size equal to the control's before any conversion done
            // while drawing.
            if (spc.ParentWidth != this.Width)
            {
                spc.ParentWidth = this.Width;
            }
            if (spc.ParentHeight != this.Height)
            {
                spc.ParentHeight = this.Height;
            }
            DrawBuffer();
            // The whole frame is composed in buffer and reaches the screen in one DrawImage.
            e.Graphics.DrawImage(buffer, 0, 0);
        }

        /// <summary>
        /// 鼠标按下时的响应
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ptDownForClick = Control.MousePosition;
            
            // Exact equality means a press with any other button also down does not start a drag.
            isDown = (Control.MouseButtons == MouseButtons.Left);
            ptDown.X = e.X;
            ptDown.Y = e.Y;
            base.OnMouseDown(e);
            // Repaint so the drag overlay starts from the press point.
            Invalidate();
        }

        /// <summary>
        /// 鼠标移动时的响应
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Each move with the left button repaints; DrawDrag reads the current pointer position
            // itself rather than from e.
            if (e.Button == MouseButtons.Left)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// 鼠标放开时的响应处理
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            isDown = false;
            base.OnMouseUp(e);

            PosXY ptDownPosition = new PosXY();
            PosXY ptCurPosition = new PosXY();

            // A left release away from the press point counts as a drag; otherwise a repaint just
            // clears the overlay.
            if (e.Button == MouseButtons.Left && (ptDown.X != e.X || ptDown.Y != e.Y))
            {
                // A purely horizontal or vertical drag is ignored except in Move mode, since the
                // zoom ratios below would divide by zero; returning also skips the click check.
                if (ptDown.X == e.X || ptDown.Y == e.Y)
                {
                    if (this.curDragMode != DragMode.Move)
                    {
                        return;
                    }
                }
                // Both ends are converted to survey coordinates before the mode-specific step.
                spc.ToSurveyPoint(ptDown.X, ptDown.Y, ref ptDownPosition.X, ref ptDownPosition.Y);
                spc.ToSurveyPoint(e.X, e.Y, ref ptCurPosition.X, ref ptCurPosition.Y);
                switch (curDragMode)
                {
                    // The centre moves opposite to the drag, so the survey point under the press
                    // ends up under the release point.
                    case DragMode.Move:
                        spc.CenterX -= ptCurPosition.X - ptDownPosition.X;
                        spc.CenterY -= ptCurPosition.Y - ptDownPosition.Y;
                        SyncRect();
                        break;
                    case DragMode.ZoomIn:
                        // Integer ratio of client size to box size, the smaller of the two axes,
                        // at least 1: a 100 × 200 box in a 600 × 400 control gives min(6, 2) = 2,
                        // doubling the scale; the centre then moves to the box midpoint.
                        spc.Scale *= Math.Max(1, Math.Min(this.Width / Math.Abs(ptDown.X - e.X), this.Height / Math.Abs(ptDown.Y - e.Y)));
                        spc.CenterX = (ptCurPosition.X + ptDownPosition.X) / 2;
                        spc.CenterY = (ptCurPosition.Y + ptDownPosition.Y) / 2;
                        SyncRect();
                        break;
                    case DragMode.ZoomOut:
                        // Zoom out divides by the larger ratio instead: the same box gives max(6,
                        // 2) = 6.
                        spc.Scale /= Math.Max(1, Math.Max(this.Width / Math.Abs(ptDown.X - e.X), this.Height / Math.Abs(ptDown.Y - e.Y)));
                        spc.CenterX = (ptCurPosition.X + ptDownPosition.X) / 2;
                        spc.CenterY = (ptCurPosition.Y + ptDownPosition.Y) / 2;
                        SyncRect();
                        break;
                    case DragMode.Select:
                        if (this.DragSelect != null)
                        {
                            // Corners are sorted so L ≤ R and T ≤ B whatever the drag direction;
                            // width and height are their differences.
                            double L = Math.Min(ptDownPosition.X, ptCurPosition.X);
                            double R = Math.Max(ptDownPosition.X, ptCurPosition.X);
                            double T = Math.Min(ptDownPosition.Y, ptCurPosition.Y);
                            double B = Math.Max(ptDownPosition.Y, ptCurPosition.Y);
                            DragSelect(L, T, R, B, Math.Abs(R - L), Math.Abs(B - T));
                        }
                        break;
                }
                // Any completed drag rebuilds the cached background.
                InvalidBackground();
            }
            else
            {
                Invalidate();
            }

            //判断是否发生了鼠标点击事件
            if (ptDownForClick.X == Control.MousePosition.X)
            {
                if (ptDownForClick.Y == Control.MousePosition.Y)
                {
                    base.OnClick(e);
                }
            }
        }

        /// <summary>
        /// 鼠标点击响应函数
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnClick(EventArgs e)
        {
        }

        /// <summary>
        /// 控件句柄创建的响应处理函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The initial visible rectangle is computed once, when a handle first exists.
            if (!blInited)
            {
                blInited = true;
                SyncRect();
            }
        }

        /// <summary>
        /// 绘图代码主入口
        /// </summary>
        private void DrawBuffer()
        {
            if (!blInited)
            {
                return;
            }
            if (buffer == null)
            {
                buffer = new Bitmap(Width, Height);
                background = new Bitmap(Width, Height);
                bufferDrag = new Bitmap(Width, Height);
                isBackgroundValid = false;
            }
            // On resize all three bitmaps are replaced together, forcing a background redraw.
            if (buffer.Width != Width || buffer.Height != Height)
            {
                buffer.Dispose(); background.Dispose(); bufferDrag.Dispose();
                buffer = new Bitmap(Width, Height);
                background = new Bitmap(Width, Height);
                bufferDrag = new Bitmap(Width, Height);
                isBackgroundValid = false;
            }

            Graphics g = Graphics.FromImage(buffer);
            g.Clear(this.BackColor);
            // The background layer is rebuilt only when invalidated; otherwise the cached bitmap
            // is reused for pointer moves and cursor updates.
            if (!isBackgroundValid)
            {
                DrawBackgroundProc();
            }
            g.DrawImage(background, 0, 0);

            if (DrawCurrentCursor != null)
            {
                // Cursor handlers draw straight into the frame with the live converter, after the
                // background and before the overlay and border.
                DrawCurrentCursor(g, spc);
            }

            // Overlay and border go last so they stay on top.
            DrawDrag(g);

            DrawBorder(g);

            g.Dispose();
        }

        /// <summary>
        /// 绘制控件边框
        /// </summary>
        /// <param name="g">绘图图面的Graphics对象</param>
        private void DrawBorder(Graphics g)
        {
            Pen penBlack = new Pen(Color.Black);
            Pen penGray = new Pen(Color.Gray);
            Pen penWhite = new Pen(Color.White);

            // Thin draws white on top and left and black on right and bottom; Standard delegates
            // to Border.DrawShadowBorder.
            switch (this.BorderStyle)
            {
                case CustomBorderStyle1.Single:
                    g.DrawRectangle(penBlack, 0, 0, Width - 1, Height - 1);
                    break;
                case CustomBorderStyle1.Flat:
                    g.DrawRectangle(penGray, 1, 1, Width - 2, Height - 2);
                    g.DrawRectangle(penWhite, 2, 2, Width - 4, Height - 4);
                    break;
                case CustomBorderStyle1.Standard:
                    Border.DrawShadowBorder(g, new Point(0, 0), this.Size, this.BackColor, true);
                    break;
                case CustomBorderStyle1.Thin:
                    g.DrawLine(penWhite, 1, 1, Width - 2, 1);
                    g.DrawLine(penWhite, 1, 1, 1, Height - 2);
                    g.DrawLine(penBlack, Width - 1, 1, Width - 1, Height - 1);
                    g.DrawLine(penBlack, 1, Height - 1, Width - 1, Height - 1);
                    break;
                case CustomBorderStyle1.None:
                    break;
            }

            penBlack.Dispose();
            penGray.Dispose();
            penWhite.Dispose();
        }

        /// <summary>
        /// 绘制控件的主体图像
        /// </summary>
        private void DrawBackgroundProc()
        {
            Graphics g = Graphics.FromImage(background);
            g.Clear(this.BackColor);
            
            Pen pen = new Pen(gridColor);
            pen.DashStyle = DashStyle.Dash;
            Brush brush = new SolidBrush(Color.Blue);
            int w = Width;
            int h = Height;
            // The client area is split into a 6 × 6 grid; lines are drawn for i = 0..5, so the
            // right and bottom edges get none.
            int cw = w / 6;
            int ch = h / 6;

            for (int i = 0; i < 6; i++)
            {
                g.DrawLine(pen, cw * i, 0, cw * i, h);
                g.DrawLine(pen, 0, ch * i, w, ch * i);
            }
            pen.Dispose();
            pen = new Pen(Color.Black);
            // The scale bar spans the last two grid columns, from cw*4 to cw*6, at 5.8 cells down,
            // with short end ticks.
            g.DrawLine(pen, cw * 4, (int)(ch * 5.8 - 2), cw * 4, (int)(ch * 5.8));
            g.DrawLine(pen, cw * 6, (int)(ch * 5.8 - 2), cw * 6, (int)(ch * 5.8));
            g.DrawLine(pen, cw * 4, (int)(ch * 5.8 - 1), cw * 6, (int)(ch * 5.8 - 1));
            g.DrawLine(pen, cw * 4, (int)(ch * 5.8), cw * 6, (int)(ch * 5.8));
            string label = string.Empty;
            SizeF size;

            //解决缩放比例过小时坐标显示过长的情况
            string sUnitH = "m"; //默认情况下使用米作为计量单位
            // Survey length of the two-cell bar is cw / Scale * 2: with cw = 100 and Scale = 0.05
            // this is 4000, shown as 4 km; 0.005 becomes 0.5 cm; values in between stay in metres.
            double dWidth = cw / spc.Scale * 2; //生成适合测站数据长度的比例尺
            if (dWidth > 1000)
            {
                dWidth = dWidth / 1000;
                sUnitH = "km";
            }
            else if (dWidth < 0.01)
            {
                dWidth = dWidth * 100;
                sUnitH = "cm";
            }
            label = string.Format("1:{0}", dWidth) + sUnitH;

            size = g.MeasureString(label, rulerFont);
            g.DrawString(label, this.rulerFont, brush, cw * 4, (int)(ch * 5.8 - size.Height));

            pen.Dispose();
            brush.Dispose();
            if (this.DrawBackground != null)
            {
                // Handlers receive the object returned by spc.Clone() instead of spc, the same one
                // for all of them, each invoked in turn through the invocation list.
                ScreenPointConvertor spcClone = (ScreenPointConvertor)this.spc.Clone();
                foreach (DrawObjectHandler func in this.DrawBackground.GetInvocationList())
                {
                    func(g, spcClone);
                }
            }
            g.Dispose();
        }

        /// <summary>
        /// 使背景失效并重绘控件
        /// </summary>
        public void InvalidBackground()
        {
            // Public entry for callers whose map data changed: the next paint rebuilds the
            // background.
            this.isBackgroundValid = false;
            Invalidate();
        }

        /// <summary>
        /// 为拖动框选色与网格颜色赋值
        /// </summary>
        /// <param name="c">背景颜色</param>
        private void UpdateDragColor(Color c)
        {
            // Lightness is scaled in Lab space: L = 90 gives 85.5 for the drag tint and 72 for the
            // grid.
            LabColor lc = LabColor.FromRGB(c);
            lc.L *= 0.95;
            dragColor = LabColor.ToRGB(lc);
            lc = LabColor.FromRGB(c);
            lc.L *= 0.8;
            gridColor = LabColor.ToRGB(lc);
        }

        /// <summary>
        /// 默认光标绘制
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <param name="azi">航向角</param>
        /// <param name="c">颜色</param>
        /// <param name="g">绘图图面Graphics对象</param>
        /// <param name="spc">屏幕坐标转换器类对象</param>
        /// <param name="cs">光标样式（箭头/三角形）</param>
        /// <param name="zmc">光标所在的地图控件</param>
        public static void DefaultDrawCurrentCursor(double x, double y, double azi,
            Color c, Graphics g, ScreenPointConvertor spc, CursorStyles cs, QUADATIAMapCE zmc)
        {
            Pen pen = new Pen(c);
            double cosAzi = 0, sinAzi = 0;
            PosXY[] p = null;
            //测站数据，代入大地坐标请求屏幕坐标
            spc.ToClientPoint(x, y, ref x, ref y);

            //数据为空、光标绘制异常  的屏蔽  情况发生在选定测站后罗盘的工作状态
            if (double.IsNaN(x) || double.IsNaN(y)) { return; }

            // cosAzi and sinAzi stay 0 when azi is 0, so the unrotated branch below is used
            // instead.
            if (azi != 0)
            {
                cosAzi = Math.Cos(azi);
                sinAzi = Math.Sin(azi);
            }
            switch (cs)
            {
                // Shape outlines lie in a 20 × 20 local box with the tip at (10, 0).
                case CursorStyles.Arrow:
                    p = new PosXY[4] {
                        new PosXY(2.8,17.2), 
                        new PosXY(10,0),
                        new PosXY(16.8,17.2),
                        new PosXY(10,12.4)
                    };
                    break;
                case CursorStyles.Triangle:
                    p = new PosXY[3] {
                        new PosXY(2,17.2),
                        new PosXY(10,0),
                        new PosXY(17.6,17.2)
                    };
                    break;
            }
            Point[] pNew = new Point[p.Length];
            // The origin is chosen so that rotating local (10, 10) lands exactly on (x, y), so the
            // cursor turns about that point by azi radians.
            double dOrginX = x - (10 * cosAzi - 10 * sinAzi);
            double dOrginY = y - (10 * sinAzi + 10 * cosAzi);
            for (int j = 0; j < p.Length; j++)
            {
                if (azi != 0)
                {
                    double tmp = p[j].X;
                    p[j].X = tmp * cosAzi - p[j].Y * sinAzi + dOrginX;
                    p[j].Y = tmp * sinAzi + p[j].Y * cosAzi + dOrginY;
                }
                else
                {
                    // Unrotated, both factors are 0, so the origin equals (x, y) and the shape is
                    // shifted so local (9.8, 8.6) lands on the point; the tip (10, 0) goes to (x +
                    // 0.2, y − 8.6).
                    p[j].X -= 9.8 - dOrginX;
                    p[j].Y -= 8.6 - dOrginY;
                }
                pNew[j] = new Point((int)p[j].X, (int)p[j].Y);
            }
            Brush brush = new SolidBrush(Color.LightBlue);
            Brush brush2 = new SolidBrush(Color.Red);

            g.FillPolygon(brush, pNew);

            
            // The shared ImageAttributes makes the map's background colour transparent, so only
            // drawn map content in the 20 × 20 square around the point is copied back over the
            // filled cursor, followed by a red 2 × 2 marker and the outline.
            ia.SetColorKey(zmc.BackColor, zmc.BackColor);
            Rectangle rect0 = new Rectangle((int)(x - 10), (int)(y - 10), 20, 20);
            g.DrawImage(zmc.background, rect0, (int)(x - 10), (int)(y - 10), 20, 20, GraphicsUnit.Pixel, ia);
            g.FillRectangle(brush2, new Rectangle((int)(x - 1), (int)(y - 1), 2, 2));

            g.DrawPolygon(pen, pNew);
            brush.Dispose(); brush2.Dispose(); pen.Dispose();
        }

        /// <summary>
        /// 绘制拖动区域（地图的移动与放缩）
        /// </summary>
        /// <param name="g">绘图图面Graphics对象</param>
        private void DrawDrag(Graphics g)
        {
            if (isDown)
            {
                // The pointer position is read here, not passed in, so each repaint tracks the
                // pointer.
                Point pt = this.PointToClient(Control.MousePosition);
                if (pt.X == ptDown.X && pt.Y == ptDown.Y) return;

                Pen p = new Pen(Color.FromArgb(64,64,64));
                double L = Math.Min(ptDown.X, pt.X);
                double R = Math.Max(ptDown.X, pt.X);
                double T = Math.Min(ptDown.Y, pt.Y);
                double B = Math.Max(ptDown.Y, pt.Y);

                // Normalised box used by the zoom and select overlays.
                Rectangle r = new Rectangle((int)L, (int)T, (int)(R - L), (int)(B - T));
                switch (curDragMode)
                {
                    case DragMode.Move:
                        // Move mode shows the grey move icon at the press point, a dashed line and
                        // the normal icon at the pointer; each icon's own top-left pixel colour is
                        // keyed out first.
                        ia.SetColorKey(Move16GrayBackColor, Move16GrayBackColor);
                        //拖放条件下的图像包括显示“+字样”的初始光标。
                        g.DrawImage(Properties.Resources.Move16Gray, new Rectangle(ptDown.X - 8, ptDown.Y - 8, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel, ia);
                        ia.SetColorKey(Move16BackColor, Move16BackColor);
                        p.DashStyle = DashStyle.Dash;
                        //“+字样”的长度  即  拽画范围
                        g.DrawLine(p, ptDown.X, ptDown.Y, pt.X, pt.Y);
                        g.DrawImage(Properties.Resources.Move16, new Rectangle(pt.X - 8, pt.Y - 8, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel, ia);
                        break;
                    case DragMode.ZoomIn:
                    case DragMode.ZoomOut:
                        p.DashStyle = DashStyle.Dash;
                        g.DrawRectangle(p, r);
                        break;
                    case DragMode.Select:
                        // Select fills the box in bufferDrag with the drag tint, then copies the
                        // current frame over it with the background colour keyed out, so only
                        // empty background takes the tint; the result is copied back and outlined.
                        Brush b = new SolidBrush(this.dragColor);
                        Graphics gDrag = Graphics.FromImage(bufferDrag);
                        gDrag.FillRectangle(b, r);
                        ia.SetColorKey(BackColor, BackColor);
                        gDrag.DrawImage(buffer, r, r.Left, r.Top, r.Width, r.Height, GraphicsUnit.Pixel, ia);
                        g.DrawImage(bufferDrag, r, r, GraphicsUnit.Pixel);
                        p.DashStyle = DashStyle.Solid;
                        g.DrawRectangle(p, r);
                        b.Dispose();
                        gDrag.Dispose();
                        break;
                }
                p.Dispose();
            }
        }

        /// <summary>
        /// 放大
        /// </summary>
        public void ZoomIn()
        {
            // Fixed factor of 1.5; ZoomOut divides by the same factor, so one call of each
            // restores the scale.
            spc.Scale *= 1.5;
            SyncRect();
            InvalidBackground();
        }

        /// <summary>
        /// 缩小
        /// </summary>
        public void ZoomOut()
        {
            spc.Scale /= 1.5;
            SyncRect();
            InvalidBackground();
        }

        /// <summary>
        /// 根据坐标范围自动调整显示中心与比例
        /// </summary>
        /// <param name="MaxX">X坐标最大值</param>
        /// <param name="MinX">X坐标最小值</param>
        /// <param name="MaxY">Y坐标最大值</param>
        /// <param name="MinY">Y坐标最小值</param>
        public void AutoFit(double MaxX, double MinX, double MaxY, double MinY)
        {
            // A zero-width or zero-height range would divide by zero below, so such a call leaves
            // the view unchanged.
            if (MaxX == MinX || MaxY == MinY)
            {
                return;
            }


            spc.CenterX = (MaxX + MinX) / 2;
            spc.CenterY = (MaxY + MinY) / 2;

            // Scale is the smaller of the two axis fits so the whole range is visible: 600 × 400
            // pixels over a 300 × 100 range gives min(2, 4) = 2.
            spc.Scale = (double)Math.Min(Width / Math.Abs(MaxX - MinX), Height / Math.Abs(MaxY - MinY));

            SyncRect();
            InvalidBackground();
        }

        /// <summary>
        /// 大地坐标的试验数据范围赋值   默认值为0
        /// </summary>
        private void SyncRect()
        {
            //_dScreenSurveyLeft  存储  大地坐标   左边界
            spc.ToSurveyPoint(0, 0, ref this._dScreenSurveyLeft, ref this._dScreenSurveyTop);
            //_dScreenSurveyRight  存储  大地坐标    右边界
            spc.ToSurveyPoint(this.Width, this.Height, ref this._dScreenSurveyRight, ref this._dScreenSurveyBottom);
        }

        /// <summary>
        /// 主传感器、数据文件改变等情况下地图的刷新操作
        /// </summary>
        public void BeginDraw()
        {
            // Republish the visible rectangle, then redraw the background.
            SyncRect();
            InvalidBackground();
        }
    }
}
