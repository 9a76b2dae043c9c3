/*
 * Maps between a data coordinate space and a pixel canvas, and holds the rectangle and point types
 * used for that mapping. GetConvertParams fits an EdgeBox into the canvas and produces a
 * CoordConvertParams, made of a scale and two offsets; ClientToScreen and ScreenToClient use it in
 * both directions. The mapping swaps the axes: data Y runs along the screen's horizontal axis, and
 * data X runs down its vertical axis, inverted. GetPanParams and GetZoomParams take the current
 * params and visible box by ref and update both together, so callers must keep passing the same
 * pair they draw with.
 */
using System;
using System.Drawing;
namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// Static helpers only; every method receives the CoordConvertParams explicitly, so no state is
    /// held in the class itself.
    /// </summary>
    class Coord
    {
        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="cParams">坐标转换参数</param>
        /// <param name="currentEdgeBox">当前显示窗口范围</param>
        /// <param name="xPan">屏幕横向平移量</param>
        /// <param name="yPan">屏幕纵向平移量</param>
        /// <param name="screenBound">画布大小</param>
        public static void GetPanParams(ref Coord.CoordConvertParams cParams, ref EdgeBox currentEdgeBox, int xPan, int yPan, Rectangle screenBound)
        {
            // Maps screen pixels (0,0) and (1,1) back to data space to get the size of one pixel
            // in data units; with the inverse formula below this gives deltaX = -1/scale and
            // deltaY = +1/scale.
            PointD pdLeftTop = Coord.ScreenToClient(cParams, 0, 0);
            PointD pdRightBottom = Coord.ScreenToClient(cParams, 1, 1);
            double deltaX = pdRightBottom.X - pdLeftTop.X;
            double deltaY = pdRightBottom.Y - pdLeftTop.Y;
            // Because of the swapped axes, horizontal screen motion moves the DeltaY offset and
            // vertical motion moves DeltaX; the scale is unchanged.
            cParams.DeltaY = cParams.DeltaY + xPan;
            cParams.DeltaX = cParams.DeltaX + yPan;
            // The visible box moves against the content: with scale 2 and xPan 10, DeltaY grows by
            // 10 and Ymin/Ymax drop by 10 * 0.5 = 5, while yPan 10 raises Xmin/Xmax by 5 since
            // deltaX is negative. Shifting box and params together keeps a later zoom, which
            // rebuilds from the box, from jumping.
            currentEdgeBox.Xmin = currentEdgeBox.Xmin - deltaX * yPan;
            currentEdgeBox.Ymin = currentEdgeBox.Ymin - deltaY * xPan;
            currentEdgeBox.Xmax = currentEdgeBox.Xmax - deltaX * yPan;
            currentEdgeBox.Ymax = currentEdgeBox.Ymax - deltaY * xPan;
        }
        /// <summary>
        ///  缩放
        /// </summary>
        /// <param name="cParams">坐标转换参数</param>
        /// <param name="currentEdgeBox">当前显示窗口范围</param>
        /// <param name="scale">比例</param>
        /// <param name="screenBound">画布大小</param>
        public static void GetZoomParams(ref Coord.CoordConvertParams cParams, ref EdgeBox currentEdgeBox, double scale, Rectangle screenBound)
        {
            // Width and Height are half extents of the Y and X ranges, so each axis grows or
            // shrinks by half the relative change, symmetrically about the box midpoint.
            double xPan = 0.0;
            double yPan = 0.0;
            // A scale below 1 shrinks the box, which enlarges the content on screen: X extent 100
            // (Height 50) with scale 0.5 gives yPan = (50 - 25) / 2 = 12.5, leaving an X extent of
            // 75. A scale of exactly 1 takes the other branch with zero shifts.
            if ((scale - 1) < 0)  //放小
            {
                xPan = currentEdgeBox.Width * scale;
                yPan = currentEdgeBox.Height * scale;
                xPan = (currentEdgeBox.Width - xPan) / 2;
                yPan = (currentEdgeBox.Height - yPan) / 2;
                currentEdgeBox.Xmin = currentEdgeBox.Xmin + yPan;
                currentEdgeBox.Ymin = currentEdgeBox.Ymin + xPan;
                currentEdgeBox.Xmax = currentEdgeBox.Xmax - yPan;
                currentEdgeBox.Ymax = currentEdgeBox.Ymax - xPan;
            }
            else
            {
                // A scale of 1 or more grows the box: X extent 100 with scale 2 gives yPan = (100
                // - 50) / 2 = 25, so the extent becomes 150 and the content appears smaller.
                xPan = currentEdgeBox.Width * scale;
                yPan = currentEdgeBox.Height * scale;
                xPan = (xPan - currentEdgeBox.Width) / 2;
                yPan = (yPan - currentEdgeBox.Height) / 2;
                currentEdgeBox.Xmin = currentEdgeBox.Xmin - yPan;
                currentEdgeBox.Ymin = currentEdgeBox.Ymin - xPan;
                currentEdgeBox.Xmax = currentEdgeBox.Xmax + yPan;
                currentEdgeBox.Ymax = currentEdgeBox.Ymax + xPan;
            }
            // Unlike panning, zooming rebuilds the params from scratch by fitting the adjusted box
            // to a canvas at origin (0,0) of the given size.
            cParams = GetConvertParams(currentEdgeBox, new EdgeBox(0, 0, screenBound.Width, screenBound.Height));
        }
        /// <summary>
        /// 参数转化
        /// </summary>
        /// <param name="edgeBox">待显示范围</param>
        /// <param name="screenRect">屏幕范围</param>
        /// <returns>坐标转换参数</returns>
        public static CoordConvertParams GetConvertParams(EdgeBox edgeBox, EdgeBox screenRect)
        {
            // The canvas size is truncated to whole pixels; cw is matched against the data Y
            // extent and ch against the data X extent.
            CoordConvertParams cCParams = new CoordConvertParams();
            int cw = (int)(screenRect.Xmax - screenRect.Xmin);
            int ch = (int)(screenRect.Ymax - screenRect.Ymin);
            //检查是否有宽度为0的编辑框，如有则直接设置比例尺为1
            PointD pdCenter = new PointD((edgeBox.Xmax - edgeBox.Xmin) / 2 + edgeBox.Xmin, (edgeBox.Ymax - edgeBox.Ymin) / 2 + edgeBox.Ymin);
            PointD pdScreenCenter = new PointD(cw * 1.0 / 2, ch * 1.0 / 2);
            // A zero ch makes this ratio infinite or NaN through floating-point division rather
            // than throwing.
            double f1 = cw * 1.0 / ch;   //屏幕宽高比
            // Near-zero extents get their own branches to avoid dividing by them: a box flat in X
            // fits its Y extent to the canvas width, a box flat in Y fits its X extent to the
            // canvas height, and a box flat in both keeps scale 1.
            if (Math.Abs(edgeBox.Xmax - edgeBox.Xmin) <= 0.000000100)
            {
                if (Math.Abs(edgeBox.Ymax - edgeBox.Ymin) <= 0.000000001)
                {
                    cCParams.FileToCanvasScale = 1;
                }
                else
                {
                    cCParams.FileToCanvasScale = cw / (edgeBox.Ymax - edgeBox.Ymin);
                }
            }
            else if (Math.Abs(edgeBox.Ymax - edgeBox.Ymin) <= 0.000000010)
            {
                if (Math.Abs(edgeBox.Xmax - edgeBox.Xmin) <= 0.000000100)
                {
                    cCParams.FileToCanvasScale = 1;
                }
                else
                {
                    cCParams.FileToCanvasScale = ch / (edgeBox.Xmax - edgeBox.Xmin);
                }
            }
            else
            {
                // Keeps the aspect ratio while fitting the whole box: if the box is relatively
                // wider (Y over X) than the canvas (width over height), width limits the scale;
                // otherwise height does. E.g. canvas 400x200 (f1 = 2) and box X extent 10, Y
                // extent 40: 40/10 = 4 > 2, so scale = 400/40 = 10, and the X range uses 100 of
                // the 200 rows.
                if ((edgeBox.Ymax - edgeBox.Ymin) / (edgeBox.Xmax - edgeBox.Xmin) > f1)
                {
                    cCParams.FileToCanvasScale = cw / (edgeBox.Ymax - edgeBox.Ymin);
                }
                else
                {
                    cCParams.FileToCanvasScale = ch / (edgeBox.Xmax - edgeBox.Xmin);
                }
            }
            // The offsets send the box centre to the canvas centre through ClientToScreen: DeltaY
            // = cw/2 - centreY*scale, and DeltaX simplifies to centreX*scale + ch/2, so
            // -centreX*scale + DeltaX equals ch/2.
            pdCenter.X = pdCenter.X * cCParams.FileToCanvasScale;
            pdCenter.Y = pdCenter.Y * cCParams.FileToCanvasScale;
            cCParams.DeltaY = pdScreenCenter.X - pdCenter.Y;
            cCParams.DeltaX = -(pdScreenCenter.Y - pdCenter.X) + ch;
            return cCParams;
        }
        /// <summary>
        /// 客户的坐标转换成设备坐标
        /// </summary>
        /// <param name="cParams">坐标转换参数</param>
        /// <param name="x">客户坐标X</param>
        /// <param name="y">客户坐标Y</param>
        /// <returns>设备坐标</returns>
        public static Point ClientToScreen(CoordConvertParams cParams, double x, double y)
        {
            // Data Y becomes the pixel column and negated data X the pixel row, so larger X is
            // drawn higher up; the int casts truncate toward zero, and results may fall outside
            // the canvas.
            return new Point
            {
                X = (int)(y * cParams.FileToCanvasScale + cParams.DeltaY),
                Y = (int)(-x * cParams.FileToCanvasScale + cParams.DeltaX)
            };
        }
        /// <summary>
        /// 设备坐标转换成客户坐标
        /// </summary>
        /// <param name="cParams">坐标转换参数</param>
        /// <param name="screenCoordX">设备坐标X</param>
        /// <param name="screenCoordY">设备坐标Y</param>
        /// <returns>客户坐标</returns>
        public static PointD ScreenToClient(CoordConvertParams cParams, int screenCoordX, int screenCoordY)
        {
            // Inverse of ClientToScreen apart from its truncation; a FileToCanvasScale of 0 yields
            // infinite or NaN coordinates.
            return new PointD
            {
                X = (cParams.DeltaX - screenCoordY) / cParams.FileToCanvasScale,
                Y = (screenCoordX - cParams.DeltaY) / cParams.FileToCanvasScale,
            };
        }
        /// <summary>
        /// 边界盒
        /// </summary>
        public struct EdgeBox
        {
            /// <summary>
            /// Through ClientToScreen the X bounds run along the screen's vertical axis and the Y
            /// bounds along its horizontal axis; no method of this struct reads the height fields.
            /// </summary>
            public double Xmin;//最小纬度
            public double Ymin;//最小经度
            public double Xmax;//最大纬度
            public double Ymax;//最大经度
            public float Hmin;//最小高度
            public float Hmax;//最大高度
            public EdgeBox(double xmin, double ymin, double xmax, double ymax, float hmin, float hmax)
            {
                Xmin = xmin;
                Ymin = ymin;
                Xmax = xmax;
                Ymax = ymax;
                Hmin = hmin;
                Hmax = hmax;
            }
            public EdgeBox(double xmin, double ymin, double xmax, double ymax)
            {
                Xmin = xmin;
                Ymin = ymin;
                Xmax = xmax;
                Ymax = ymax;
                Hmax = Hmin = 0;
            }
            /// <summary>
            /// 面积
            /// </summary>
            public double Area
            {
                get
                {
                    return (Xmax - Xmin) * (Ymax - Ymin);
                }
            }
            /// <summary>
            /// 半宽度
            /// </summary>
            public double Width
            {
                get
                {
                    // Half the Y extent, i.e. half the horizontal screen span; Height is half the
                    // X extent, and GetZoomParams relies on both being halves.
                    return (Ymax - Ymin) / 2;
                }
            }
            /// <summary>
            /// 半高度
            /// </summary>
            public double Height
            {
                get
                {
                    return (Xmax - Xmin) / 2;
                }
            }
            /// <summary>
            /// 是否范围超出newEdge
            /// </summary>
            /// <param name="newEdge"></param>
            /// <returns></returns>
            public bool IsOverFlow(EdgeBox newEdge)
            {
                // True as soon as any side lies strictly beyond newEdge, so a box sitting exactly
                // on newEdge's border does not overflow.
                if (Xmin < newEdge.Xmin || Xmax > newEdge.Xmax || Ymin < newEdge.Ymin || Ymax > newEdge.Ymax)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 是否与newEdge不相交
            /// </summary>
            /// <param name="newEdge"></param>
            /// <returns></returns>
            public bool IsBeyond(EdgeBox newEdge)
            {
                // The comparisons are strict, so boxes that only touch along an edge count as
                // intersecting and give false.
                if (Xmax < newEdge.Xmin || Xmin > newEdge.Xmax || Ymin > newEdge.Ymax || Ymax < newEdge.Ymin)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 是否包含newEdge
            /// </summary>
            /// <param name="newEdge"></param>
            /// <returns></returns>
            public bool IsContain(EdgeBox newEdge)
            {
                // Shared borders count as contained, so a box contains itself.
                if (newEdge.Xmin - Xmin >= 0 && Xmax - newEdge.Xmax >= 0 && newEdge.Ymin - Ymin >= 0 && Ymax - newEdge.Ymax >= 0)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 异或判断
            /// </summary>
            /// <param name="newEdge"></param>
            /// <returns></returns>
            public bool IsXor(EdgeBox newEdge)
            {
                // Compares the summed areas with the area of the rectangle enclosing both boxes:
                // identical unit boxes give 1 + 1 > 1 (true), edge-adjacent unit boxes give 2 > 2
                // (false), and boxes spanning 0..2 and 1..3 on both axes give 8 > 9 (false).
                double aArea = (Xmax - Xmin) * (Ymax - Ymin);
                double bArea = (newEdge.Xmax - newEdge.Xmin) * (newEdge.Ymax - newEdge.Ymin);
                double cArea = ((Math.Max(Xmax, newEdge.Xmax)) - (Math.Min(Xmin, newEdge.Xmin))) * ((Math.Max(Ymax, newEdge.Ymax)) - (Math.Min(Ymin, newEdge.Ymin)));
                if ((aArea + bArea) > cArea)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            ///  指定坐标是否在Edgebox矩形内部或边上
            /// </summary>
            /// <param name="point"></param>
            /// <returns></returns>
            public bool IsInBox(XCoord point)
            {
                // Bounds are inclusive; a null point throws NullReferenceException, since XCoord
                // is a class.
                if ((point.X >= Xmin && point.X <= Xmax) && (point.Y >= Ymin && point.Y <= Ymax))
                {
                    return true;
                }
                return false;
            }
            public bool IsInBox(PointD point)
            {
                if ((point.X >= Xmin && point.X <= Xmax) && (point.Y >= Ymin && point.Y <= Ymax))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Integer coordinates are widened to double and compared with the bounds as they are,
            /// without any conversion through CoordConvertParams.
            /// </summary>
            public bool IsInBox(Point point)
            {
                if ((point.X >= Xmin && point.X <= Xmax) && (point.Y >= Ymin && point.Y <= Ymax))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 是否和dctBox相等
            /// </summary>
            /// <param name="dctBox"></param>
            /// <returns></returns>
            public bool Equals(EdgeBox dctBox)
            {
                // Uses a tolerance of 1e-8 per bound and ignores the heights. This overload does
                // not override object.Equals, so boxed comparisons still use the default exact
                // field-wise equality.
                if (Math.Abs(Xmin - dctBox.Xmin) <= 0.00000001 && Math.Abs(Ymin - dctBox.Ymin) <= 0.00000001 &&
                    Math.Abs(Xmax - dctBox.Xmax) <= 0.00000001 && Math.Abs(Ymax - dctBox.Ymax) <= 0.00000001)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 是否和空矩形相等
            /// </summary>
            /// <returns></returns>
            public bool IsEmpty()
            {
                // Only a box with all four bounds at zero, as from new EdgeBox(), counts as empty;
                // a degenerate box anywhere else does not.
                if (Math.Abs(Xmax - 0) <= 0.00000001 && Math.Abs(Xmin - 0) <= 0.00000001 &&
                   Math.Abs(Ymax - 0) <= 0.00000001 && Math.Abs(Ymin - 0) <= 0.00000001)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 合并后的外包矩形
            /// </summary>
            /// <param name="otherMBR"></param>
            public EdgeBox GetLargeMBR(EdgeBox otherMBR)
            {
                // Starts from a default box, so the result always has Hmin and Hmax at zero,
                // whatever the inputs.
                EdgeBox tempBox = new EdgeBox();
                tempBox.Xmin = Math.Min(Xmin, otherMBR.Xmin);
                tempBox.Ymin = Math.Min(Ymin, otherMBR.Ymin);
                tempBox.Xmax = Math.Max(Xmax, otherMBR.Xmax);
                tempBox.Ymax = Math.Max(Ymax, otherMBR.Ymax);
                return tempBox;
            }
            /// <summary>
            /// 合并后的外包矩形
            /// </summary>
            /// <param name="newCoord"></param>
            public EdgeBox GetLargeMBR(XCoord newCoord)
            {
                EdgeBox tempBox = new EdgeBox();
                // Grows the box just enough to include the point; if this box is the all-zero
                // default, the origin stays inside the result. A null newCoord throws
                // NullReferenceException.
                tempBox.Xmin = Math.Min(Xmin, newCoord.X);
                tempBox.Ymin = Math.Min(Ymin, newCoord.Y);
                tempBox.Xmax = Math.Max(Xmax, newCoord.X);
                tempBox.Ymax = Math.Max(Ymax, newCoord.Y);
                return tempBox;
            }
            /// <summary>
            /// 计算距离
            /// </summary>
            /// <param name="otherMBR"></param>
            /// <returns></returns>
            public double MessureDistance(EdgeBox otherMBR)
            {
                double dgXDis = 0.0, dgYDis = 0.0;
                // Each axis gap is positive when the boxes are apart on that axis and zero or
                // negative when their ranges overlap, and the smaller gap is returned. E.g. this
                // box 0..1 on both axes, other X 3..4 and Y 0.5..2: Y gap = 0 - 2 = -2, X gap = 3
                // - 1 = 2, result -2.
                if (otherMBR.Ymin > Ymax)
                {
                    dgYDis = otherMBR.Ymin - Ymax;
                }
                else
                {
                    dgYDis = Ymin - otherMBR.Ymax;
                }
                if (otherMBR.Xmin > Xmax)
                {
                    dgXDis = otherMBR.Xmin - Xmax;
                }
                else
                {
                    dgXDis = Xmin - otherMBR.Xmax;
                }
                return Math.Min(dgXDis, dgYDis);
            }
            /// <summary> 
            ///  计算于点theCoord距离最近的边的矩离。该函数用在相对定位的场合中计算节点时需要的参数，
            ///  在进行相对定位计算时，认为边界点和其距离最近的边上的相应点的移动趋势是相同的，因此用此函数求相应边界点和其相应的边之间的距离，
            ///  从而判断移动量大小。 
            /// </summary>
            /// <param name="theCoord"></param>
            /// <returns></returns>
            public double MessureXDistance(XCoord theCoord)
            {
                // Only a point below Xmin is measured to Xmin; every other point, including one
                // inside the range, is measured to Xmax. E.g. range 0..10: X = -2 gives 2, X = 3
                // gives 7.
                if (theCoord.X < Xmin) { return Math.Abs(Xmin - theCoord.X); }
                return Math.Abs(Xmax - theCoord.X);
            }
            /// <summary> 
            ///  计算于点theCoord距离最近的边的矩离。该函数用在相对定位的场合中计算节点时需要的参数，
            ///  在进行相对定位计算时，认为边界点和其距离最近的边上的相应点的移动趋势是相同的，因此用此函数求相应边界点和其相应的边之间的距离，
            ///  从而判断移动量大小。
            /// </summary>
            /// <param name="theCoord"></param>
            /// <returns></returns>
            public double MessureYDistance(XCoord theCoord)
            {
                // Same rule on the Y range: below Ymin measures to Ymin, otherwise to Ymax.
                if (theCoord.Y < Ymin) { return Math.Abs(Ymin - theCoord.Y); };
                return Math.Abs(Ymax - theCoord.Y);
            }

        }
        /// <summary>
        /// 坐标转换
        /// </summary>
        public struct CoordConvertParams
        {
            /// <summary>
            /// 画布左下角纬度
            /// </summary>
            public double DeltaX;
            /// <summary>
            /// 画布左下角经度
            /// </summary>
            public double DeltaY;
            /// <summary>
            /// 比例
            /// </summary>
            public double FileToCanvasScale;
        }
    }


    /// <summary>
    /// Mutable point with a height; as a reference type, variables share one instance unless a copy
    /// is built with the copy constructor.
    /// </summary>
    class XCoord
    {
        #region 数据成员，方法成员
        public double X;
        public double Y;
        public float H;
        //保留值
        public byte[] Reserve = new byte[8];
        public XCoord()
        {

        }
        /// <summary>
        /// Copies X, Y and H only; a null newPoint throws NullReferenceException.
        /// </summary>
        public XCoord(XCoord newPoint)
            : this()
        {
            X = newPoint.X;
            Y = newPoint.Y;
            H = newPoint.H;

        }
        public XCoord(double x, double y)
            : this()
        {
            X = x;
            Y = y;
            H = 0;
        }
        public XCoord(double x, double y, float h)
            : this()
        {
            X = x;
            Y = y;
            H = h;
        }
        #endregion

        #region 静态运算符

        /// <summary>
        /// Only X and Y are subtracted; the result's H is zero.
        /// </summary>
        public static XCoord operator -(XCoord p1, XCoord p2)
        {
            return new XCoord(p1.X - p2.X, p1.Y - p2.Y);
        }
        /// <summary>
        /// Returns the sign (-1, 0 or 1) of the 2D cross product, not a point: (1,0) * (0,1) gives
        /// 1, swapping the operands gives -1, and parallel vectors give 0.
        /// </summary>
        public static int operator *(XCoord p1, XCoord p2)
        {
            return Math.Sign(p1.X * p2.Y - p2.X * p1.Y);
        }
        #endregion
    }

    /// <summary>
    /// X、Y在公共桌面软件中应用,X为横坐标，Y为纵坐标。
    /// </summary>
    struct PointD
    {
        public double X;
        public double Y;
        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

}
