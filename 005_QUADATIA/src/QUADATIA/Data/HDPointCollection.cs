/*
 * HDPointCollection<T> keeps points with map x/y coordinates, tracks their bounding extent as
 * items are added or removed, and renders them into an off-screen bitmap through the DrawPoint
 * handlers. Draw compares the convertor's center, scale and rotation with the last painted view.
 * If they differ, or the buffer is resized, it clears and repaints every visible point. Otherwise
 * it paints only the points queued in listAppendDraw since the last call. The list overrides feed
 * that queue and the NeedRedraw flag, and removals force a full repaint by setting m_dOld_K to
 * NaN. A handler must be attached before points are added, or those points are not queued.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace QUADATIA.Data
{
    /// <summary>
    /// 针对具有XY地图坐标值的点集的显示基类
    /// </summary>
    public abstract class HDPointCollection<T> : DataCollection<T>
        where T:HDPoint
    {
        #region 点绘制事件定义
        public delegate void DrawPointHandler(T pt, Graphics g, Pen p, SolidBrush nameBrush, int x, int y);
        /// <summary>
        /// Backing delegate for DrawPoint, which Draw invokes directly. While it is null, Draw does
        /// nothing and additions are not queued.
        /// </summary>
        private DrawPointHandler z;
        public event DrawPointHandler DrawPoint
        {
            // Adding and removing handlers is serialized by the Synchronized attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
            {
                z += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
            {
                z -= value;
            }
        }

        /// <summary>
        /// Points added since the last Draw. They are painted over the existing bitmap without
        /// clearing it.
        /// </summary>
        protected List<T> listAppendDraw = new List<T>();
        #endregion

        public HDPointCollection(string FileID, int ver) : base(FileID, ver)
        {
            m_FontText = new Font("宋体", 10, FontStyle.Regular);
            m_ptColor = Color.Black;
            m_blVisable = true;
            // White is keyed to transparent, so the buffer's white background is not copied over
            // the target surface at the end of Draw.
            m_ia = new ImageAttributes();
            m_ia.SetColorKey(Color.White, Color.White);
        }

        #region  边界属性
        /// <summary>
        /// The extent is all zero while the collection is empty, after Clear, after RemoveAll
        /// leaves nothing, or after RemoveAt removes the last point.
        /// </summary>
        private double xmax;
        private double xmin;
        private double ymax;
        private double ymin;

        public double Xmax
        {
            get
            {
                return xmax;
            }
        }
        public double Xmin
        {
            get
            {
                return xmin;
            }
        }
        public double Ymax
        {
            get
            {
                return ymax;
            }
        }
        public double Ymin
        {
            get
            {
                return ymin;
            }
        }
        #endregion 边界属性

        public override T this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value;
                // This only widens the extent with the new value. The coordinates of the replaced
                // point are not taken out, and no redraw is flagged.
                GetBound(value);
            }
        }

        #region 调用频率极低的私有变量
        private bool m_blDrawPointName;
        private bool m_blNeedRedraw;

        /// <summary>
        /// Snapshot of the convertor's CenterX, CenterY, Scale and Rotate at the last paint. Draw
        /// repaints everything when any of them differs.
        /// </summary>
        protected double m_dOld_DX;
        protected double m_dOld_DY;
        protected double m_dOld_K;
        protected double m_dOld_R;
        #endregion
        #region 实现Drawable接口
        private bool m_blVisable;
        private Color m_ptColor;
        private Font m_FontText;
        private Bitmap m_buffer;
        private ImageAttributes m_ia;

        public bool DrawPointName
        {
            get
            {
                return m_blDrawPointName;
            }
            set
            {
                m_blDrawPointName = value;
            }
        }

        public virtual bool NeedRedraw
        {
            get
            {
                return m_blNeedRedraw;
            }

            set
            {
                m_blNeedRedraw = value;
            }
        }

        public bool Visable
        {
            get
            {
                return m_blVisable;
            }

            set
            {
                m_blVisable = value;
            }
        }

        public virtual Color PointColor
        {
            get
            {
                return m_ptColor;
            }

            set
            {
                m_ptColor = value;
            }
        }

        public virtual Font FontText
        {
            get
            {
                return m_FontText;
            }

            set
            {
                m_FontText = value;
            }
        }
        #endregion

        #region 集合方法改写，用于多线程操作的限制及绘制相关状态标识管理
        public override void Add(T item)
        {
            // The extent is updated before the visibility and handler checks. A point added while
            // hidden or unsubscribed is therefore counted in the bounds, but it appears only after
            // the next full repaint.
            base.Add(item);
            GetBound(item);
            if (!Visable) return;
            if (z == null) return;
            listAppendDraw.Add(item);
            NeedRedraw = true;
        }

        public override void AddRange(IEnumerable<T> collection)
        {
            base.AddRange(collection);
            // Walks the whole list, not only the added range, seeding the extent from the first point.
            GetBound();
            if (!Visable) return;
            if (z == null) return;
            listAppendDraw.AddRange(collection);
            NeedRedraw = true;
        }

        public override void Insert(int index, T item)
        {
            base.Insert(index, item);
            GetBound(item);
            if (!Visable) return;
            if (z == null) return;
            NeedRedraw = true;
            listAppendDraw.Add(item);
        }

        public override void Remove(T item)
        {
            base.Remove(item);
            // Forces the next Draw to treat the view as changed and repaint every point.
            m_dOld_K = double.NaN;
            // A full rescan runs only when the removed point lay on an edge of the extent, because
            // an interior point cannot shrink it.
            if (item.Xyh.x == Xmax
                || item.Xyh.x == Xmin
                || item.Xyh.y == Ymax
                || item.Xyh.y == Ymin)
                GetBound();
            NeedRedraw = true;
        }

        public override void RemoveAt(int index)
        {
            // The item is read before removal because its coordinates are needed afterwards for
            // the edge test.
            T item = this[index];
            base.RemoveAt(index);
            // Forces the next Draw to treat the view as changed and repaint every point.
            m_dOld_K = double.NaN;
            // No NeedRedraw is set here, yet the buffer still ends up blank: m_dOld_K is NaN, so
            // Draw sees a view change and clears the bitmap when Count is 0.
            if (Count == 0)
            {
                xmax = xmin = ymax = ymin = 0.0;
                return;
            }
            if (item.Xyh.x == Xmax
                || item.Xyh.x == Xmin
                || item.Xyh.y == Ymax
                || item.Xyh.y == Ymin)
                GetBound();
            NeedRedraw = true;
        }

        public override void Clear()
        {
            base.Clear();
            xmax = xmin = ymax = ymin = 0.0;
            // Wipes the existing bitmap at once, so stale points do not show even if the next Draw
            // has nothing to paint.
            if (m_buffer != null) using (Graphics g = Graphics.FromImage(m_buffer)) g.Clear(Color.White);
            NeedRedraw = true;
        }

        public override void RemoveAll(Predicate<T> match)
        {
            base.RemoveAll(match);
            // Forces the next Draw to treat the view as changed and repaint every point.
            m_dOld_K = double.NaN;
            // The extent is rebuilt from the remaining points, or reads zero when none remain.
            xmax = xmin = ymax = ymin = 0.0;
            GetBound();
            NeedRedraw = true;
        }
        #endregion

        #region 辅助属性及方法处理
        /// <summary>
        /// The first point seeds all four values. For example, points (1,5) and (3,2) give xmin 1,
        /// xmax 3, ymin 2 and ymax 5. An empty collection leaves the fields unchanged.
        /// </summary>
        public void GetBound()
        {
            bool blInited = false;
            foreach (T pt in this)
            {
                xmax = blInited ? Math.Max(xmax, pt.Xyh.x) : pt.Xyh.x;
                xmin = blInited ? Math.Min(xmin, pt.Xyh.x) : pt.Xyh.x;
                ymax = blInited ? Math.Max(ymax, pt.Xyh.y) : pt.Xyh.y;
                ymin = blInited ? Math.Min(ymin, pt.Xyh.y) : pt.Xyh.y;
                blInited = true;
            }
        }

        /// <summary>
        /// Must run after the item is already in the list: a Count of 1 then means this item alone
        /// defines the extent. Any later item only widens it.
        /// </summary>
        public void GetBound(T item)
        {
            if (Count == 1)
            {
                xmax = xmin = item.Xyh.x;
                ymax = ymin = item.Xyh.y;
                return;
            }
            xmax = Math.Max(xmax, item.Xyh.x);
            xmin = Math.Min(xmin, item.Xyh.x);
            ymax = Math.Max(ymax, item.Xyh.y);
            ymin = Math.Min(ymin, item.Xyh.y);
        }
        #endregion 辅助属性及方法处理
        #region 显示相关
        /// <summary>
        /// Set while Draw is running. A call made during that time returns without painting or
        /// copying the buffer.
        /// </summary>
        protected bool m_blDrawing;

        /// <summary>
        /// x1, y1, x2 and y2 are the map-coordinate box passed to IsInView as its min x, min y, max
        /// x and max y. The bitmap size follows the convertor's ParentWidth and ParentHeight,
        /// truncated to integers.
        /// </summary>
        public virtual void Draw(Graphics g, ScreenPointConvertor convertor, double x1, double y1, double x2, double y2)
        {
            if (!Visable) return;
            if (z == null) return;
            if (m_blDrawing) return;
            m_blDrawing = true;
            Rectangle rc = new Rectangle(0, 0, (int)convertor.ParentWidth, (int)convertor.ParentHeight);
            bool crossView = false;
            // A NaN in m_dOld_K always compares unequal, so a removal forces this branch.
            if (m_dOld_DX != convertor.CenterX
                || m_dOld_DY != convertor.CenterY
                || m_dOld_K != convertor.Scale
                ||m_dOld_R!=convertor.Rotate)
                crossView = true;                                                                       //判断是否视图改变

            // A new or resized buffer starts empty, so every point has to be painted again.
            if (m_buffer == null || m_buffer.Width != rc.Width || m_buffer.Height != rc.Height)         //判断是否重新生成缓冲区
            {
                m_buffer = new Bitmap(rc.Width, rc.Height);
                NeedRedraw = true;
                crossView = true;
            }
            bool drawPoints;
            if (crossView)
            {
                if (Count == 0)
                {
                    using (Graphics bg = Graphics.FromImage(m_buffer))
                        bg.Clear(Color.White);
                    drawPoints = false;
                }
                else drawPoints = true;
            }
            else drawPoints = listAppendDraw.Count > 0;
            if (drawPoints && (NeedRedraw || crossView))                              //判断是否需要重绘
            {
                // The snapshot is saved only when painting happens. A view change with an empty
                // collection therefore stays pending until a point exists.
                m_dOld_DX = convertor.CenterX;
                m_dOld_DY = convertor.CenterY;
                m_dOld_K = convertor.Scale;
                m_dOld_R = convertor.Rotate;
                double cx = 0.0;
                double cy = 0.0;
                Graphics bufferGraph = Graphics.FromImage(m_buffer);
                Pen pen = new Pen(PointColor);
                SolidBrush sb = new SolidBrush(PointColor);
                List<T> queue = new List<T>();
                if (crossView)
                {
                    bufferGraph.Clear(Color.White);
                    queue.AddRange(this);
                }
                else if (listAppendDraw.Count > 0)
                {
                    queue.AddRange(this.listAppendDraw);                //仅绘制新增点
                    listAppendDraw.Clear();
                }
                foreach (T pt in queue)
                {
                    if (IsInView(pt.Xyh.x, pt.Xyh.y, x1, y1, x2, y2))   //在视图范围内
                    {
                        // With rotation at most 1e-6, the convertor's IsNeedDraw test takes map
                        // coordinates and runs before projection. With rotation, the point is
                        // projected first and the pixel-based test runs on the truncated client
                        // position.
                        if(Math.Abs(convertor.Rotate)<=0.000001)
                        {
                            if(!convertor.IsNeedDraw(pt.Xyh.x, pt.Xyh.y,DrawPointName,pt.PointName))continue;  //判断是否必须绘制
                             convertor.ToClientPoint(pt.Xyh.x, pt.Xyh.y, ref cx, ref cy);                       
                        }
                        else
                        {
                            convertor.ToClientPoint(pt.Xyh.x, pt.Xyh.y, ref cx, ref cy);
                            if (!convertor.IsNeedDrawByPixel((int)cx, (int)cy, DrawPointName, pt.PointName)) continue; 
                        }
                        // Client coordinates are truncated to whole pixels before being handed to
                        // the handlers.
                        z(pt, bufferGraph, pen, sb, (int)cx, (int)cy);            
                    }
                }
                pen.Dispose();
                bufferGraph.Dispose();
                sb.Dispose();
                NeedRedraw = false;
            }

            // The buffer is copied on every call, even when nothing was repainted.
            g.DrawImage(m_buffer, new Rectangle(0, 0, m_buffer.Width, m_buffer.Height), 0, 0, m_buffer.Width, m_buffer.Height, GraphicsUnit.Pixel, m_ia);
            m_blDrawing = false;
        }
        /// <summary>
        /// The box edges count as inside: with the box (0,0)-(5,5), the point (5,5) is in view and
        /// (5.1,5) is not.
        /// </summary>
        public static bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            if (px > maxx || px < minx || py < miny || py > maxy) return false;
            return true;
        }
        #endregion
    }
}
