/*
 * Holds the geometry a subclass loads, draws it through a ScreenPointConvertor, and picks the
 * nearest visible entity within PickWindowLen pixels. Subclasses load through the protected
 * helpers Clear, GetLayer and InitBoundbox. ListLayer hands out the live layer list, so toggling a
 * layer's color sign directly changes what DrawEntities and the Pick methods see. Each Pick method
 * stores its result in a picked* field, and DrawEntities reads that field to paint the entity red.
 * With IsDrawBuffer on, Draw reuses a bitmap keyed only on the view and pen color, so a new pick
 * or layer toggle appears once the view changes or IsDrawBuffer is set again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GISExport;
using QUADATIA.Data;

namespace AutoDXF
{
    /// <summary>
    /// 背景图文件（DXF 或 SHP）：读入的图层和实体，绘制，以及按屏幕距离点选实体。
    /// 实体坐标为测量坐标（x 北，y 东）。fPath 在读入成功后才有值。
    /// </summary>
    public abstract class GraphicFile
    {
        public string fPath;
        /// <summary>
        /// Starts empty; InitBoundbox rebuilds it from every entity and Clear resets it.
        /// </summary>
        public BoundingBox Boundbox = new BoundingBox();
        /// <summary>点选容差，屏幕像素。</summary>
        public int PickWindowLen;

        /// <summary>
        /// Each entity kind has its own list, and polylines and lightweight polylines stay apart so
        /// each kind has its own pick method and highlight field.
        /// </summary>
        protected List<Layer> layers = new List<Layer>();
        protected List<Point> points = new List<Point>();
        protected List<Line> lines = new List<Line>();
        protected List<Polyline> polylines = new List<Polyline>();
        protected List<LwPolyline> lwpolylines = new List<LwPolyline>();

        /// <summary>
        /// Highlight state shared by the Pick methods and DrawEntities; at most one entity of each
        /// kind is marked, and both Clear and ClearPick reset all four.
        /// </summary>
        private Point pickedPoint;
        private Line pickedLine;
        private Polyline pickedPolyline;
        private LwPolyline pickedLwPolyline;
        private Pen pickPen = new Pen(Color.Red, 3);
        private Brush pickBrush = new SolidBrush(Color.Red);

        // 缓冲图：视图（中心、比例、旋转、大小、轴向）和画笔颜色不变时直接贴上次画好的图。
        private bool isDrawBuffer = false;
        /// <summary>
        /// bufferView is a clone of the convertor the buffer was drawn with; null means there is no
        /// valid buffer and forces a redraw on the next buffered Draw.
        /// </summary>
        private Bitmap buffer;
        private ScreenPointConvertor bufferView;
        private Color bufferColor;

        /// <summary>
        /// 为 true 时经缓冲图绘制；新读入的文件和选图对话框中为 false，图层开关和点选随即可见，
        /// 页面在对话框关闭后打开它。每次设置都丢弃缓冲图。
        /// </summary>
        public bool IsDrawBuffer
        {
            get { return isDrawBuffer; }
            set
            {
                isDrawBuffer = value;
                bufferView = null;
            }
        }

        /// <summary>读入文件；不能读的文件抛出 NotSupportedException。</summary>
        public abstract void Read(string path);

        /// <summary>
        /// Returns the field itself, not a copy, so a caller flipping a layer's color affects
        /// drawing and picking.
        /// </summary>
        public List<Layer> ListLayer()
        {
            return layers;
        }

        protected void Clear()
        {
            fPath = null;
            layers.Clear();
            points.Clear();
            lines.Clear();
            polylines.Clear();
            lwpolylines.Clear();
            ClearPick();
            Boundbox = new BoundingBox();
        }

        /// <summary>按名称取图层，没有则新建（颜色 7）。</summary>
        protected Layer GetLayer(string name)
        {
            foreach (Layer layer in layers)
            {
                if (layer.name == name)
                {
                    return layer;
                }
            }
            Layer added = new Layer(name, 7);
            layers.Add(added);
            return added;
        }

        /// <summary>
        /// Recomputes the extent from points, line ends and all polyline vertices; with no entities
        /// the box stays empty.
        /// </summary>
        protected void InitBoundbox()
        {
            Boundbox = new BoundingBox();
            foreach (Point p in points)
            {
                Boundbox.Expand(p.x, p.y);
            }
            foreach (Line l in lines)
            {
                Boundbox.Expand(l.x1, l.y1);
                Boundbox.Expand(l.x2, l.y2);
            }
            foreach (Polyline pl in AllPolylines())
            {
                foreach (Point v in pl.vertices)
                {
                    Boundbox.Expand(v.x, v.y);
                }
            }
        }

        /// <summary>
        /// Yields plain polylines before lightweight ones, which is also their drawing order.
        /// </summary>
        private IEnumerable<Polyline> AllPolylines()
        {
            foreach (Polyline pl in polylines)
            {
                yield return pl;
            }
            foreach (LwPolyline pl in lwpolylines)
            {
                yield return pl;
            }
        }

        /// <summary>
        /// Without buffering every call draws straight onto g; the font argument is not used by the
        /// shown drawing code.
        /// </summary>
        public void Draw(Graphics g, Pen pen, Brush brush, Font font, ScreenPointConvertor convertor)
        {
            if (!isDrawBuffer)
            {
                DrawEntities(g, pen, brush, convertor);
                return;
            }
            // Clamping to 1 keeps the Bitmap size valid when the parent has zero or negative size.
            int w = Math.Max(1, (int)convertor.ParentWidth);
            int h = Math.Max(1, (int)convertor.ParentHeight);
            // The buffer is redrawn when it is missing, the size or pen color changed, or any of
            // center, scale, rotation or axis flags differ from the saved view.
            if (bufferView == null || buffer.Width != w || buffer.Height != h || bufferColor != pen.Color
                || bufferView.CenterX != convertor.CenterX || bufferView.CenterY != convertor.CenterY
                || bufferView.Scale != convertor.Scale || bufferView.Rotate != convertor.Rotate
                || bufferView.IsNorthX != convertor.IsNorthX || bufferView.IsEastY != convertor.IsEastY)
            {
                if (buffer != null)
                {
                    buffer.Dispose();
                }
                buffer = new Bitmap(w, h);
                using (Graphics bg = Graphics.FromImage(buffer))
                {
                    DrawEntities(bg, pen, brush, convertor);
                }
                // A clone is saved so later changes to the caller's convertor cannot alter the
                // stored key.
                bufferView = (ScreenPointConvertor)convertor.Clone();
                bufferColor = pen.Color;
            }
            g.DrawImageUnscaled(buffer, 0, 0);
        }

        /// <summary>
        /// Lines are drawn first, then polylines, then points, so points end up on top.
        /// </summary>
        private void DrawEntities(Graphics g, Pen pen, Brush brush, ScreenPointConvertor c)
        {
            foreach (Line l in lines)
            {
                if (l.layer.IsLayerVisible)
                {
                    g.DrawLine(l == pickedLine ? pickPen : pen, ToScreen(c, l.x1, l.y1), ToScreen(c, l.x2, l.y2));
                }
            }
            foreach (Polyline pl in AllPolylines())
            {
                // Polylines with fewer than two vertices are skipped because DrawLines and
                // DrawPolygon need at least two points.
                if (!pl.layer.IsLayerVisible || pl.vertices.Count < 2)
                {
                    continue;
                }
                PointF[] pts = new PointF[pl.vertices.Count];
                for (int i = 0; i < pts.Length; i++)
                {
                    pts[i] = ToScreen(c, pl.vertices[i].x, pl.vertices[i].y);
                }
                Pen p = (pl == pickedPolyline || pl == pickedLwPolyline) ? pickPen : pen;
                if (pl.closed)
                {
                    g.DrawPolygon(p, pts);
                }
                else
                {
                    g.DrawLines(p, pts);
                }
            }
            foreach (Point pt in points)
            {
                if (pt.layer.IsLayerVisible)
                {
                    PointF s = ToScreen(c, pt.x, pt.y);
                    // Points are filled squares of side 2r+1: 3 pixels normally and 7 pixels when
                    // picked, centered on the screen position.
                    int r = pt == pickedPoint ? 3 : 1;
                    g.FillRectangle(pt == pickedPoint ? pickBrush : brush, s.X - r, s.Y - r, 2 * r + 1, 2 * r + 1);
                }
            }
        }

        private static PointF ToScreen(ScreenPointConvertor c, double x, double y)
        {
            double sx = 0, sy = 0;
            c.ToClientPoint(x, y, ref sx, ref sy);
            return new PointF((float)sx, (float)sy);
        }

        public void ClearPick()
        {
            pickedPoint = null;
            pickedLine = null;
            pickedPolyline = null;
            pickedLwPolyline = null;
        }

        /// <summary>离测量点 (X, Y) 屏幕距离不超过 PickWindowLen 的最近的点，没有则为 null。</summary>
        public Point PickPoint(double X, double Y, ScreenPointConvertor convertor)
        {
            PointF tap = ToScreen(convertor, X, Y);
            double best = PickWindowLen;
            pickedPoint = null;
            foreach (Point p in points)
            {
                PointF s = ToScreen(convertor, p.x, p.y);
                double d = Math.Sqrt((s.X - tap.X) * (s.X - tap.X) + (s.Y - tap.Y) * (s.Y - tap.Y));
                if (p.layer.IsLayerVisible && d <= best)
                {
                    best = d;
                    pickedPoint = p;
                }
            }
            return pickedPoint;
        }

        /// <summary>
        /// Same search as PickPoint, but it measures each line's pixel distance to the tap with
        /// SegmentDistance.
        /// </summary>
        public Line PickLine(double X, double Y, ScreenPointConvertor convertor)
        {
            PointF tap = ToScreen(convertor, X, Y);
            double best = PickWindowLen;
            pickedLine = null;
            foreach (Line l in lines)
            {
                double d = SegmentDistance(tap, ToScreen(convertor, l.x1, l.y1), ToScreen(convertor, l.x2, l.y2));
                if (l.layer.IsLayerVisible && d <= best)
                {
                    best = d;
                    pickedLine = l;
                }
            }
            return pickedLine;
        }

        /// <summary>
        /// Each polyline kind sets only its own field, so a plain and a lightweight polyline can be
        /// highlighted at the same time.
        /// </summary>
        public Polyline PickPolyLine(double X, double Y, ScreenPointConvertor convertor)
        {
            pickedPolyline = Pick(polylines, X, Y, convertor);
            return pickedPolyline;
        }

        public LwPolyline PickLwPolyline(double X, double Y, ScreenPointConvertor convertor)
        {
            pickedLwPolyline = Pick(lwpolylines, X, Y, convertor);
            return pickedLwPolyline;
        }

        /// <summary>
        /// Unlike PickPoint and PickLine, this leaves picked null only through the search result,
        /// and empty polylines are skipped.
        /// </summary>
        private T Pick<T>(List<T> list, double X, double Y, ScreenPointConvertor convertor) where T : Polyline
        {
            PointF tap = ToScreen(convertor, X, Y);
            double best = PickWindowLen;
            T picked = null;
            foreach (T pl in list)
            {
                if (!pl.layer.IsLayerVisible || pl.vertices.Count == 0)
                {
                    continue;
                }
                int n = pl.vertices.Count;
                // A closed polyline with n vertices tests n segments, including the closing one
                // back to vertex 0. An open one tests n-1 segments. A single vertex gives one
                // zero-length segment from the vertex to itself, so it is picked by its distance
                // to that vertex.
                int segments = pl.closed ? n : Math.Max(1, n - 1);
                for (int i = 0; i < segments; i++)
                {
                    Point a = pl.vertices[i];
                    Point b = pl.vertices[(i + 1) % n];
                    double d = SegmentDistance(tap, ToScreen(convertor, a.x, a.y), ToScreen(convertor, b.x, b.y));
                    if (d <= best)
                    {
                        best = d;
                        picked = pl;
                    }
                }
            }
            return picked;
        }

        /// <summary>屏幕点 p 到线段 ab 的距离。</summary>
        private static double SegmentDistance(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            double t = len2 > 0 ? ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2 : 0;
            t = Math.Max(0, Math.Min(1, t));
            double ex = a.X + t * dx - p.X;
            double ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }
}
