/*
 * Shows a map that PaintMapCE handlers draw into a bitmap on a worker thread. The view (center,
 * scale, rotation) lives in a ScreenPointConvertor; zoom, pan, rotate, drag and view methods
 * change it and call BeginDraw. BeginDraw marks a render as running and queues AsyncRun. AsyncRun
 * clears the bitmap, passes its Graphics and a Clone() of the converter to the handlers, clears
 * the flag and invalidates the control on the UI thread. OnPaint does nothing while a render runs;
 * otherwise it draws a scale bar and a north arrow onto the bitmap and copies it to the screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.Data;

namespace QUADATIA.UI.Controls
{
    public partial class MapCE : UserControl
    {
        /// <summary>
        /// Ascending list of the scales the zoom steps move through: 54 entries with valid indexes
        /// 0 to 53, where the default index 28 is 1.3285714285714285. A larger value shows a
        /// smaller area, since AutoAdjustView takes the visible extent as the control size divided
        /// by the scale.
        /// </summary>
        public static readonly double[] SCALEDICTION = new double[54] { 
            0.0000093000009300000930000093  ,  0.000011112438762098219 ,   0.00001666965405986736   ,
            0.000025006722237160527  ,   0.000037515127067365875  ,  0.00005626134301270417   ,
            0.00008439201451905626  ,  0.00012670299727520436   ,  0.0001901840490797546   ,
            0.0002852760736196319  ,   0.00042857142857142855  ,  0.0008303571428571429  ,
            0.00124 ,  0.00186 ,   0.002792792792792793 ,  0.004189189189189189  ,
            0.006283783783783784 ,  0.009489795918367346 ,   0.014307692307692308  ,
            0.021627906976744184  ,  0.03206896551724138 ,  0.04894736842105263 ,   0.07153846153846154  ,
            0.10813953488372093  ,  0.1631578947368421 ,  0.24473684210526317 ,  0.58125 ,  0.8454545454545455  ,
            1.3285714285714285  ,  2.325 ,   3.1  ,  4.65 ,  9.3  ,  10.333333333333334 ,
            15.5  ,  23.25  ,  46.5  ,  93D  ,  103.33333333333333  ,  155D  ,  232.5 ,
            310D  ,  465D  ,  930D  ,  1162.5  ,  1860D  ,  2325D  ,  4650.0 , 9300D  ,
            13285.714285714286  ,   18600D ,  31000D   , 46500D  ,  93000D};

        /// <summary>
        /// Hides the inherited Paint event from callers; drawing is requested through PaintMapCE
        /// instead.
        /// </summary>
        private new event PaintEventHandler Paint;

        /// <summary>
        /// Raised on a worker thread with the bitmap's Graphics and a clone of the converter; with
        /// no handler, BeginDraw starts nothing and OnPaint paints only the plain background.
        /// </summary>
        public event DrawObjectHandler PaintMapCE;

        private bool isInitial = false;
        /// <summary>
        /// Set by the first OnPaint after it builds the bitmap and starts a render; setting it back
        /// to false makes the next paint rebuild the bitmap at the current size.
        /// </summary>
        public bool Isinitial
        {
            get
            {
                return this.isInitial;
            }

            set
            {
                this.isInitial = value;
            }

        }

        /// <summary>
        /// Set when the window handle is created; BeginDraw starts no render before that.
        /// </summary>
        private bool inited = false;
        /// <summary>
        /// 是否完成初始化
        /// </summary>
        public bool Inited
        {
            get
            {
                return this.inited;
            }
            set
            {
                this.inited = value;
            }
        }

        /// <summary>
        /// 比例尺浮点数数组
        /// </summary>
        public double[] ScaleDiction
        {
            get
            {
                // Returns the shared static array, so a change made through it affects every
                // instance.
                return SCALEDICTION;
            }
        }

        /// <summary>
        /// 屏幕坐标与实际坐标转换接口
        /// </summary>
        public ScreenPointConvertor PosConvertor
        {
            get
            {
                return _posConvertor;
            }
        }

        /// <summary>
        /// 比例尺字典当前下标
        /// </summary>
        public int ScaleIndex
        {
            get
            {
                return _scaleIndex;
            }
            // Goes through SetScaleIndex, so values are clamped to 0 to 53 and a changed scale
            // starts a render.
            set
            {
                SetScaleIndex(value);
            }
        }

        List<DrawObjectHandler> errList = new List<DrawObjectHandler>();
        ScreenPointConvertor _posConvertor = new ScreenPointConvertor();

        public MapCE()
            : this(28)
        { }


        /// <summary>
        /// 构造功能视图控件
        /// </summary>
        /// <param name="iScaleIndex">比例尺下标</param>
        public MapCE(int iScaleIndex)
        {
            InitializeComponent();
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // On Windows CE the vertical offsets of the scale bar grow with the screen width:
                // for example, a 480 pixel wide screen gives 2.0. The field is static, so this
                // holds for every instance.
                _scale = Screen.PrimaryScreen.Bounds.Width / 240d;
            }
            // Out-of-range indexes are clamped: for example, 60 becomes 53 and -3 becomes 0.
            iScaleIndex = Math.Min(53, iScaleIndex);
            iScaleIndex = Math.Max(0, iScaleIndex);
            // The scale is set on the converter directly rather than through SetScale, so
            // construction starts no render.
            _scaleIndex = iScaleIndex;
            //设置比例尺
            _posConvertor.Scale = ScaleDiction[_scaleIndex];
        }

        /// <summary>
        /// 初始化背景图
        /// </summary>
        public void Initial()
        {
            // The converter gets the control's current size, and the bitmap below is made at the
            // same size.
            _posConvertor.ParentWidth = this.Width;
            _posConvertor.ParentHeight = this.Height;
            // The old bitmap and its Graphics are disposed before they are replaced; in OnPaint
            // this runs only when no render is using them.
            if (_bkImage != null)
            {
                _bkImage.Dispose();
            }
            if (_graphic != null)
            {
                _graphic.Dispose();
            }
            _bkImage = new Bitmap(this.Width, this.Height);
            _graphic = Graphics.FromImage(_bkImage);
            //用白色覆盖背景
            _graphic.Clear(Color.White);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // The bitmap is rebuilt on every parent change, including removal.
            Initial();
            if (Parent == null)
            {
                controlHadbenAdd = false;
            }
            else
            {
                controlHadbenAdd = true;
            }
            base.OnParentChanged(e);
        }

        /// <summary>
        /// 调整控件视图到恰好全部绘制范围
        /// </summary>
        public void AutoAdjustView(double MinX, double MaxX, double MinY, double MaxY)
        {
            // A single point gives no extent to pick a scale from, so the view centers on it at
            // the default index 28.
            if (MaxX == MinX && MaxY == MinY)
            {
                _posConvertor.CenterX = MaxX;
                _posConvertor.CenterY = MaxY;
                SetScaleIndex(28);
                return;
            }
            _posConvertor.CenterX = (MaxX + MinX) / 2;
            _posConvertor.CenterY = (MaxY + MinY) / 2;
            // Searches from the largest scale (smallest visible area) downwards for the first one
            // whose visible extent exceeds the data; the X range is compared with the height and
            // the Y range with the width. Example: a 240x300 view with an X range of 100 and a Y
            // range of 50 stops at index 29 (2.325), since 300/2.325 is about 129 and 240/2.325
            // about 103, while index 30 (3.1) gives only about 97.
            int i = ScaleDiction.Length - 1;
            for (; i >= 0; --i)
            {
                double screenHeight = _posConvertor.ParentHeight / ScaleDiction[i];
                double screenWidth = _posConvertor.ParentWidth / ScaleDiction[i];
                if (screenHeight > (MaxX - MinX) && (screenWidth > MaxY - MinY))
                {
                    break;
                }
            }
            // The index is capped at 40, so small extents zoom in no further than 232.5; if no
            // scale fits, the loop ends at -1, which SetScaleIndex turns into 0.
            i = Math.Min(i, 40);
            SetScaleIndex(i);
        }
        /// <summary>
        /// 设置比例尺下标
        /// </summary>

        public void SetScaleIndex(int index)
        {
            index = Math.Min(53, index);
            _scaleIndex = Math.Max(0, index);
            // SetScale starts a render only when the value actually changes.
            SetScale(ScaleDiction[_scaleIndex]);
        }

        /// <summary>
        /// 绘画当前位置
        /// </summary>
        public void DrawCurrentPostion(double X, double Y, double azi, bool IsWalkingDirection, Graphics g, Pen pen, Brush brush)
        {
            int x = 0;
            int y = 0;
            // Converts the survey position to client pixels, where the marker is a 4 pixel circle.
            _posConvertor.ToClientPoint(X, Y, ref x, ref y);

            g.DrawEllipse(pen, x - 2, y - 2, 4, 4);
            g.FillEllipse(brush, x - 2, y - 2, 4, 4);
            // The arrow is defined pointing along +x: the tip is 20 pixels out, the wing ends are
            // at (-7, ±7) and a notch is at (-5, 0).
            double x0 = 20, y0 = 0;
            double x1 = -7, y1 = -7;
            double x2 = -7, y2 = 7;
            double x3 = -5, y3 = 0;
            double sinx = 0;
            double azi1 = 0;
            // In walking mode the azimuth is ignored and the arrow always points up; otherwise azi
            // is in radians, measured clockwise from up because screen y grows downward. For
            // example, azi = π/2 gives an angle of 0 and puts the tip 20 pixels right of the
            // position.
            if (IsWalkingDirection)
            {
                azi1 = -Math.PI / 2;
            }
            else
            {
                azi1 = azi - Math.PI / 2;
            }
            double b;

            double cosx = Math.Cos(azi1);

            sinx = Math.Sin(azi1);
            b = x0;
            // Each point is turned by the standard 2D rotation; b keeps the old x because x is
            // overwritten before y is computed from it.
            x0 = b * cosx - y0 * sinx;
            y0 = b * sinx + y0 * cosx;

            b = x1;
            x1 = b * cosx - y1 * sinx;
            y1 = b * sinx + y1 * cosx;

            b = x2;
            x2 = b * cosx - y2 * sinx;
            y2 = b * sinx + y2 * cosx;

            b = x3;
            x3 = b * cosx - y3 * sinx;
            y3 = b * sinx + y3 * cosx;

            x0 = x0 + x;
            y0 = y0 + y;
            x1 = x1 + x;
            y1 = y1 + y;
            x2 = x2 + x;
            y2 = y2 + y;
            x3 = x3 + x;
            y3 = y3 + y;
            // Only the outline is drawn: both wings to the tip and both wings back to the notch.
            g.DrawLine(pen, (int)x1, (int)y1, (int)x0, (int)y0);
            g.DrawLine(pen, (int)x2, (int)y2, (int)x0, (int)y0);
            g.DrawLine(pen, (int)x1, (int)y1, (int)x3, (int)y3);
            g.DrawLine(pen, (int)x2, (int)y2, (int)x3, (int)y3);

        }

        protected override void OnPaint(PaintEventArgs e)
        {

            // On the first paint the bitmap is made again at the control's laid-out size, not while
            // a render draws into the old one, and the view is rendered into the new one.
            if (!isInitial && !_drawing)
            {
                isInitial = true;
                Initial();
                BeginDraw();
            }
            if (PaintMapCE != null)
            {
                try
                {
                    // While a render runs the worker is drawing into the bitmap, so this paint
                    // draws nothing and, with OnPaintBackground empty, the screen keeps what it
                    // showed.
                    if (_drawing)
                    {
                        return;
                    }
                    using (Graphics g = Graphics.FromImage(_bkImage))
                    {
                        //画比例尺
                        {
                            Pen p = new Pen(Color.Black);
                            Brush brush = new SolidBrush(Color.Black);

                            // The bar runs from Width-103 to Width-10, 93 pixels long, with end
                            // ticks 2 scaled pixels above and below it.
                            g.DrawLine(p, Width - 103, (int)(Height - 10 * _scale), Width - 10, (int)(Height - 10 * _scale));
                            g.DrawLine(p, Width - 103, (int)(Height - 12 * _scale), Width - 103, (int)(Height - 8 * _scale));
                            g.DrawLine(p, Width - 10, (int)(Height - 12 * _scale), Width - 10, (int)(Height - 8 * _scale));
                            // a is the survey length of the 93 pixel bar. At the default scale
                            // 1.3285714285714285 it is 70, shown as "70.00 m"; at the smallest
                            // scale 0.0000093 it is 10,000,000, which is at least 100000 and shown
                            // as "10000 km".
                            double a = 93 / PosConvertor.Scale;
                            string s = "";
                            // A length below 0.001 matches no branch and leaves the label empty.
                            if (a >= 100000)
                            {
                                double k = a / 1000;
                                s = k.ToString() + " km";
                            }
                            else if (a >= 10000)
                            {
                                s = (a / 1000).ToString("F2") + " km";
                            }
                            else if (a >= 1)
                            {
                                s = a.ToString("F2") + " m";
                            }
                            else if (a < 1 && a >= 0.1)
                            {
                                s = a.ToString("F3") + " m";
                            }
                            else if (a < 0.1 && a >= 0.01)
                            {
                                s = a.ToString("F4") + " m";
                            }
                            else if (a < 0.01 && a >= 0.001)
                            {
                                s = a.ToString("F5") + " m";
                            }

                            g.DrawString(s, this.Font, brush, Width - 103, (int)(Height - 25 * _scale));


                            // The north arrow is anchored 20 pixels from the top-right corner. Its
                            // other points are offset in survey units (pixels divided by Scale)
                            // and mapped back through the converter, so the arrow goes through the
                            // same transform as the map and points along survey +X as the
                            // converter maps it.
                            int x = Width - 20;
                            int y = 20;
                            double x1 = 0, y1 = 0;
                            PosConvertor.ToSurveyPoint(x, y, ref x1, ref y1);
                            double x0 = 0, y0 = 0;
                            PosConvertor.ToClientPoint(x1 + 13 / PosConvertor.Scale, y1, ref x0, ref y0);
                            double x2 = 0, y2 = 0;
                            PosConvertor.ToClientPoint(x1 - 8 / PosConvertor.Scale, y1 - 8 / PosConvertor.Scale, ref x2, ref y2);
                            double x3 = 0, y3 = 0;
                            PosConvertor.ToClientPoint(x1 - 8 / PosConvertor.Scale, y1 + 8 / PosConvertor.Scale, ref x3, ref y3);
                            g.DrawLine(p, (int)x2, (int)y2, (int)x0, (int)y0);
                            g.DrawLine(p, (int)x3, (int)y3, (int)x0, (int)y0);
                            g.DrawLine(p, x, y, (int)x2, (int)y2);
                            g.DrawLine(p, x, y, (int)x3, (int)y3);
                            Point[] points = new Point[3];
                            points[0].X = (int)x0;
                            points[0].Y = (int)y0;
                            points[1].X = (int)x2;
                            points[1].Y = (int)y2;
                            points[2].X = x;
                            points[2].Y = y;
                            // The triangle of tip, one wing and the anchor is filled, so half the
                            // arrow appears solid.
                            g.FillPolygon(brush, points);


                            brush.Dispose();
                            p.Dispose();
                        }
                    }
                    // The bitmap, holding the map plus the overlay, is copied to the screen.
                    e.Graphics.DrawImage(_bkImage, 0, 0);
                }
                catch (InvalidOperationException)
                {
                }
                catch (ThreadAbortException)
                {
                    //直接吃掉。
                }
                catch (NullReferenceException)
                {
                }
            }
            else
            {
                // With no handler nothing is rendered, and the inherited background painting is
                // used because this class's OnPaintBackground does nothing.
                base.OnPaintBackground(e);
            }
        }

        /// <summary>
        /// Left empty so the screen is not erased before OnPaint copies the bitmap over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // From here on BeginDraw can start renders.
            inited = true;
        }

        private bool _MouseDown = false;
        private Point _pointMouseDown = new Point();
        private Point _pointMouseUp = new Point();
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _MouseDown = true;
            // The press point is read from the global cursor position, not from e, and kept for
            // OnMouseUp.
            _pointMouseDown = PointToClient(Control.MousePosition);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _pointMouseUp = PointToClient(Control.MousePosition);
            Position stPosition = new Position();
            // Both ends of the drag are converted to survey coordinates and the center moves by
            // the opposite of their difference, so the map follows the cursor. Example: a drag
            // from survey (100, 50) to (110, 50) lowers CenterX by 10.
            PosConvertor.ToSurveyPoint(_pointMouseDown.X, _pointMouseDown.Y, ref stPosition.X, ref stPosition.Y);
            Position endPosition = new Position();
            PosConvertor.ToSurveyPoint(_pointMouseUp.X, _pointMouseUp.Y, ref endPosition.X, ref endPosition.Y);
            PosConvertor.CenterX -= endPosition.X - stPosition.X;
            PosConvertor.CenterY -= endPosition.Y - stPosition.Y;
            // Click is raised here, and only for a release inside the control, because OnClick is
            // overridden to do nothing and base.OnClick is what raises it.
            if (ClientRectangle.Contains(e.X, e.Y))
            {
                base.OnClick(e);
            }
            //重绘
            BeginDraw();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Empty, so the Click event comes only from OnMouseUp.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
        }

        public bool BeginDraw()
        {
            // No render starts before the handle exists, while one is running, or with no
            // PaintMapCE handler; false tells the caller nothing was started.
            if (!inited)
            {
                return false;
            }
            if (_drawing || PaintMapCE == null)
            {
                return false;
            }
            // Set before queuing, so a second call made before the worker finishes returns false
            // instead of starting a second render alongside it.
            _drawing = true;
            WaitCallback waitCallback = new WaitCallback(Run);
            // If the pool refuses the item, a background thread runs the same work, so the render
            // still happens and _drawing is cleared.
            if (!ThreadPool.QueueUserWorkItem(waitCallback))
            {
                Thread thread = new Thread(new ThreadStart(AsyncRun));
                thread.IsBackground = true;
                thread.Start();
            }
            return true;
        }

        private void Run(object o)
        {
            AsyncRun();
        }

        public void SetScale(double newScale)
        {
            // An equal value does nothing, so repeating the current scale starts no render.
            if (_posConvertor.Scale != newScale)
            {
                _posConvertor.Scale = newScale;
                BeginDraw();
            }
        }

        public void UpdateConvert(double x, double y, double scale)
        {
            // Needs _bkImage, so Initial must have run. The scale below is set directly and
            // _scaleIndex stays as it was, so a later ZoomIn or ZoomOut steps from the old index.
            _ptBkImageCenter.X = _bkImage.Width / 2;
            _ptBkImageCenter.Y = _bkImage.Height / 2;
            _posConvertor.CenterX = x;
            _posConvertor.CenterY = y;
            _posConvertor.Scale = scale;
            BeginDraw();
        }

        public void ZoomIn()
        {
            // A higher index is a larger scale value, so the view shows a smaller area; at 53 it
            // stays at 53.
            _scaleIndex++;
            _scaleIndex = Math.Min(53, _scaleIndex);
            SetScale(ScaleDiction[_scaleIndex]);
        }

        public void ZoomOut()
        {
            _scaleIndex--;
            _scaleIndex = Math.Max(0, _scaleIndex);
            SetScale(ScaleDiction[_scaleIndex]);
        }

        public void Rotate(double angle)
        {
            // angle is in degrees and is added to the current rotation; 90 adds π/2.
            _posConvertor.Rotate += angle * Math.PI / 180.0;
            BeginDraw();
        }

        public void PanNorth(double d)
        {
            // North and south move CenterX, east and west move CenterY; d is in survey units.
            _posConvertor.CenterX = _posConvertor.CenterX + d;
            BeginDraw();
        }
        public void PanSouth(double d)
        {
            _posConvertor.CenterX = _posConvertor.CenterX - d;
            BeginDraw();
        }
        public void PanEast(double d)
        {
            _posConvertor.CenterY = _posConvertor.CenterY + d;
            BeginDraw();
        }
        public void PanWest(double d)
        {
            _posConvertor.CenterY = _posConvertor.CenterY - d;
            BeginDraw();
        }
        public void ViewUp(object sender, EventArgs e)
        {
            double x = 0; double y = 0;
            // Moves the center to the survey point one third of the height above the middle: for a
            // 300 pixel high control that is client y 150 - 100 = 50. ViewDown, ViewLeft and
            // ViewRight do the same downward, left and right.
            this.PosConvertor.ToSurveyPoint(Width / 2, Height / 2 - Height / 3, ref x, ref y);
            this.PosConvertor.CenterX = x;
            this.PosConvertor.CenterY = y;
            this.BeginDraw();
        }
        public void ViewDown(object sender, EventArgs e)
        {
            double x = 0; double y = 0;
            this.PosConvertor.ToSurveyPoint(Width / 2, Height / 2 + Height / 3, ref x, ref y);
            this.PosConvertor.CenterX = x;
            this.PosConvertor.CenterY = y;
            this.BeginDraw();
        }
        public void ViewLeft(object sender, EventArgs e)
        {
            double x = 0; double y = 0;
            this.PosConvertor.ToSurveyPoint(Width / 2 - Width / 3, Height / 2, ref x, ref y);
            this.PosConvertor.CenterX = x;
            this.PosConvertor.CenterY = y;
            this.BeginDraw();
        }
        public void ViewRight(object sender, EventArgs e)
        {
            double x = 0; double y = 0;
            this.PosConvertor.ToSurveyPoint(Width / 2 + Width / 3, Height / 2, ref x, ref y);
            this.PosConvertor.CenterX = x;
            this.PosConvertor.CenterY = y;
            this.BeginDraw();
        }

        /// <summary>
        /// 异步执行绘制。
        /// </summary>
        private void AsyncRun()
        {
            EventHandler invalidateHandler = null;
            // Returns only when the handle was never created and the control has no parent.
            if (!inited && !controlHadbenAdd)
            {
                return;
            }
            try
            {
                // The bitmap is cleared to white before the handlers draw over it.
                _graphic.Clear(Color.White);
                // Handlers get the converter's Clone() rather than the live instance that the UI
                // thread keeps changing.
                PaintMapCE(_graphic, (PosConvertor.Clone()) as ScreenPointConvertor);
            }
            catch (InvalidOperationException)
            {
            }
            catch (ThreadAbortException)
            {
                //直接吃掉。
            }
            catch (NullReferenceException)
            {
            }
            finally
            {
                // Cleared first, so the paint requested next draws the finished bitmap instead of
                // skipping.
                _drawing = false;
                if (invalidateHandler == null)
                {
                    invalidateHandler = delegate(object o, EventArgs e)
                        {
                            this.Invalidate();
                        };
                }
                EventHandler method = invalidateHandler;
                // Invalidate is called on the UI thread; from a worker, BeginInvoke followed by
                // EndInvoke makes the worker wait until it has run.
                if (InvokeRequired)
                {
                    IAsyncResult result = this.BeginInvoke(method);
                    EndInvoke(result);
                }
                else
                {
                    method(this, new EventArgs());
                }
            }
        }

        private delegate void voidDeleage();

        private void InvalidateControl(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #region Field

        /// <summary>
        /// True from BeginDraw until AsyncRun's finally block; read and written by both the UI
        /// thread and the render thread.
        /// </summary>
        private bool _drawing = false;
        private Bitmap _bkImage;
        private Point _ptBkImageCenter = new Point();
        private Graphics _graphic;
        private static double _scale = 1.0;
        private int _scaleIndex;
        /// <summary>
        /// True while the control has a parent; set in OnParentChanged and read by AsyncRun.
        /// </summary>
        private bool controlHadbenAdd = false;

        #endregion
    }
}
