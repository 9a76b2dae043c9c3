/*
 * Drives a stake-out screen on a GNSS field controller. Each new receiver position is corrected,
 * projected to local grid coordinates and shown two ways: as text, and on a map as a heading arrow
 * beside the chosen target point, guidance lines and tolerance rings. Position events reach
 * UpdatePostionInfo, which moves onto the UI thread, updates the fields X, Y and h and the labels,
 * then asks mapCE1 to repaint. The repaint runs Draw (after DrawDXF when a DXF background is
 * enabled), which reads those same fields. Buttons and shortcuts pick the target, set a reference
 * point, store or average the position, zoom, or switch panels. Shared state lives mostly in
 * Document.SurveySet: Initialize reads it to restore the view and Release writes it back, while
 * IsWorking pauses drawing and updates during setup and modal dialogs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CoordinateGeometry;
using QUADATIA.CoordLib;
using QUADATIA;
using QUADATIA.Win32;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;
using System.ComponentModel;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// 手簿放样面板。
    /// </summary>
    public partial class ctlStakePoint : UserControlEx,
        IRegGps
    {
        #region 成员变量
        /// <summary>
        /// Scratch point handed to the stake-point selection dialog as the current position; its
        /// fields are overwritten before every use.
        /// </summary>
        private XYH xyhPresent = new XYH();
        /// <summary>
        /// B, L and H hold the latest receiver position after the project corrections Regulate.Db,
        /// Dl and Dh are subtracted, with the antenna height also removed from H.
        /// </summary>
        private double B;        //纬度
        private double L;        //经度
        private double H;        //大地高
        /// <summary>
        /// X, Y and h are the grid coordinates of that position after BLH2XYh and after subtracting
        /// truckpt.Dx, Dy and Dh; X is northing and Y easting, and Draw, the guidance labels and
        /// the nearest-point search all read them.
        /// </summary>
        private double X;     //x坐标
        private double Y;     //y坐标
        private double h;        //高程
        /// <summary>
        /// Pixel position of the current point, rewritten by ToClientPoint on every Draw.
        /// </summary>
        private int x;
        private int y;
        /// <summary>
        /// Pen shared by Draw and DrawDXF; Draw changes its color, width and dash style for some
        /// shapes and sets them back, so each later shape starts from a solid black pen.
        /// </summary>
        private Pen blackPen;
        private Brush blackBrush;
        private Brush greenBrush;
        private Font font;
        /// <summary>
        /// Axis-aligned bounds, in grid units, of the rotated view; recomputed at the start of each
        /// Draw and used to skip points that are off screen.
        /// </summary>
        private double minx;
        private double miny;
        private double maxx;
        private double maxy;
        #endregion

        /// <summary>
        /// Index into ListStake.InnerList of the current target. It is -1 before any pick and after
        /// a pick from the map or the DXF drawing, so finishing such a stake-out marks no list
        /// entry.
        /// </summary>
        private int curStakePtIndex = -1;   // 记住放样坐标的点位，以判断该点是否放样过

        /// <summary>
        /// North or X coordinate
        /// </summary>
        private string NorX;
        /// <summary>
        /// East or Y coordinate
        /// </summary>
        private string EorY;
        /// <summary>
        /// Zenith or H coordinate
        /// </summary>
        private string ZorH;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ctlStakePoint()
        {
            // Only the designer-built controls exist after this; map state, GDI objects and event
            // subscriptions are set up in Initialize.
            InitializeComponent();
        }
        /// <summary>
        /// 一次性初始化过程。
        /// 在<see cref="UserControl"/>的构造函数中调用此过程，则在手簿上会引起.NET运行时异常，
        /// 所以不调用构造函数，而用单次初始化过程损失较大但为了安全不得不为之，需要考证原因。
        /// </summary>
        protected override void Initialize()
        {
            // Cleared first so that position events and paints arriving during setup are ignored
            // by UpdatePostionInfo, Draw and DrawDXF until IsWorking is set again below.
            IsWorking = false;
            // Pen, brushes and font are created here rather than in the constructor; blackPen,
            // blackBrush and font are later passed to DrawDXF on each paint.
            blackPen = new Pen(Color.Black);
            blackBrush = new SolidBrush(Color.Black);
            greenBrush = new SolidBrush(Color.Green);
            font = new Font("Tahoma", 10.0F, FontStyle.Regular);

            // 恢复当前视窗为进出放样界面前的状态
            // 并刷新显示
            mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
            // Center, scale factor and scale index are restored together from the values Release
            // or btDXF_Click last saved, so the map reopens where it was left.
            mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

            // The DXF handler is subscribed only when a DXF path is set and the background is
            // enabled.
            if (Document.SurveySet.dxf.fPath != null &&
                    Document.SurveySet.IsEnableDXFbg == true)
            {
                // Subscribed ahead of Draw; btDXF_Click keeps this same order when it
                // re-subscribes both handlers.
                mapCE1.PaintMapCE += new DrawObjectHandler(this.DrawDXF);
            }
            mapCE1.PaintMapCE += new DrawObjectHandler(this.Draw);

            // Subscribes UpdatePostionInfo to new position data; Release removes the same handler.
            RegGps();
            if (Document.EnvironmentSet.Gps.IsConnected == true)
            {
                // Requests measurement and position logs on every new epoch; sent only when a
                // receiver is connected, so demo mode sends no request.
                RequestLog[] rqLogs ={  
                    new RequestLog(LogData.MeasurementData, LogType.OnNew, 1, false), 
                    new RequestLog(LogData.PositionData, LogType.OnNew, 1, false)
                };
                Document.Analyzer.MixLog(rqLogs);
            }
            // Suggests the next stored point name as family name plus ID, e.g. family "P" and ID
            // 12 give "P12"; filled only when stored points already exist.
            if (Document.ProjectData.ListStore.Count > 0)
            {
                tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            }
            // Shows whatever target SurveySet still holds from earlier use of this panel.
            lbStakingPtName.Text = Resources.Label_Txt_StakingPtName + Document.SurveySet.StakingPointPoint.PointName;

            //默认定位界面
            panelEx1.Visible = btnLocation.Checked = false;
            // Chained assignments set visibility and check state together: the navigation panel
            // panelEx2 is the default view and the location panel panelEx1 starts hidden.
            panelEx2.Visible = btnNavigation.Checked = true;

            // Must come before the call below, because UpdatePostionInfo returns at once while
            // IsWorking is false.
            IsWorking = true;

            // Axis captions must be ready first, since UpdatePostionInfo prefixes the position
            // labels with NorX, EorY and ZorH.
            InitiaNEZ();
            // An empty GpsPoint refreshes every label once before any real data arrives.
            this.UpdatePostionInfo(new GpsPoint());
        }
        /// <summary>
        /// 释放资源。
        /// </summary>
        protected override void Release()
        {
            // Undoes Initialize: disposes GDI objects, stops sound, detaches handlers and saves
            // the view.
            blackPen.Dispose();
            blackBrush.Dispose();
            font.Dispose();

            // Stops any stake-out or reminder sound still playing from UpdatePostionInfo.
            MySoundPlayer.Stop();
            // A new delegate removes the earlier subscription because delegate equality compares
            // target and method, so it matches the one added in RegGps.
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(UpdatePostionInfo);

            // DrawDXF is removed here whether or not Initialize or btDXF_Click added it.
            mapCE1.PaintMapCE -= new DrawObjectHandler(this.Draw);
            mapCE1.PaintMapCE -= new DrawObjectHandler(this.DrawDXF);
            #region 记录系统参数
            // The saved center, scale factor and index are what Initialize and btDXF_Click restore
            // from.
            Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;

            Document.SurveySet.IsRefCurrent = false;   // 放样结束时, 将基准点定为默认
            #endregion
        }

        #region 快捷键处理
        /// <summary>
        /// 注册快捷键. 根部需指出是在那个Panel中有效
        /// 功能由按钮的<see cref="Button.Click"/>事件处理。
        /// <remarks>
        /// 在设计器生成的代码处理方法之后执行。
        /// </remarks>
        /// </summary>
        protected override void RegistAccelerator()
        {
            // 采集/平均/存点
            base.AddKey(btAverage, Keys.A, btAverage_Click, Resources.TxtDescription_Average);
            // Shortcuts call the same handlers as the buttons, and several keys share one handler:
            // A and 2 both average, while Space, 3, F2 and Return all store the current point.
            base.AddKey(btPickPoint, Keys.Tab | Keys.Control,
                btPickPoint_Click, Resources.TxtDescription_SelectStakePoint);
            base.AddKey(btRecord, Keys.Space, btRecord_Click, Resources.TxtDescription_StorePoint);
            // Zoom uses Ctrl with Up and Down, leaving the bare arrow keys free for the sound
            // shortcuts below.
            base.AddKey(btZoomin, Keys.Up | Keys.Control,
                btZoomin_Click, Resources.TxtDescription_ZoomIn);
            base.AddKey(btZoomout, Keys.Down | Keys.Control,
                btZoomout_Click, Resources.TxtDescription_ZoomOut);

            base.AddKey(btAverage, Keys.D2, btAverage_Click,
                Resources.TxtDescription_Average);
            // 存点
            base.AddKey(btRecord, Keys.D3, btRecord_Click,
                Resources.TxtDescription_StorePoint);
            base.AddKey(btRecord, Keys.F2, btRecord_Click,
                Resources.TxtDescription_StorePoint);
            base.AddKey(btRecord, Keys.Return, btRecord_Click,
                Resources.TxtDescription_StorePoint);

            // 138的手簿键盘只有方向键，没有D4和D6键
            base.AddKey(this, Keys.Left, Play, "Play goal sound");
            // All four bare arrow keys run Play.
            base.AddKey(this, Keys.Right, Play, "Play goal sound");
            base.AddKey(this, Keys.Up, Play, "Play goal sound");
            base.AddKey(this, Keys.Down, Play, "Play goal sound");
            // 138的手簿没有图片与文字按钮
            base.AddKey(btnLocation, Keys.D5, btn_Location_Click, "Show location panel");
            // D5 and D6 switch panels with the same result as clicking btnLocation or
            // btnNavigation.
            base.AddKey(btnNavigation, Keys.D6, btn_Navigation_Click, "Show navigation panel");
        }
        #region 作为camera面板响应的按键方法
        /// <summary>
        /// 放样播放声音。
        /// </summary>
        private void Play(object sender, EventArgs e)
        {
            // Navigation plays only with a target set and reference mode off; only the north/east
            // branch of UpdatePostionInfo updates Program.DirtA, DirtB, DistX and DistY.
            if (Document.SurveySet.IsStakePointDefined == true &&
                Document.SurveySet.IsRefCurrent == false)
            {
                Program.Navigate();
            }
        }
        #endregion
        #endregion
        #region 画图部分
        /// <summary>
        /// 指南针著名的负方向（逆时针方向旋转）画图.
        /// </summary>
        /// <param name="g">图形设备</param>
        /// <param name="convertor">从平面到屏幕设备的转换关系</param>
        public void Draw(Graphics g, ScreenPointConvertor convertor)
        {
            // Returns at once during setup and while modal dialogs are open.
            if (!IsWorking) return;
            #region 获得旋转角
            // 画小车
            double azimuth = 0;

            // 取得当前方向。
            if (Document.SurveySet.IsRobustAzimuth == true)    //判断是否计算航向粗差
            {
                // IsRobustAzimuth chooses the robust or the sensitive heading from
                // DirectionFilter; the chosen value both rotates the map and orients the arrow
                // below.
                azimuth = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
            }
            else
            {
                azimuth = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
            }

            // 正旋转
            if (Document.SurveySet.IsFixAzi == true)   // 固定方向
            {
                // Rotating by the negative azimuth turns that direction to the top of the screen;
                // head-direction mode keeps rotation 0, so north stays up.
                mapCE1.PosConvertor.Rotate = -Document.SurveySet.FixAzi;
            }
            else if (Document.SurveySet.IsWalkingDirection == true)   // 行走方向
            {
                mapCE1.PosConvertor.Rotate = -azimuth;
            }
            else   // 头方向
            {
                mapCE1.PosConvertor.Rotate = 0;
            }
            #endregion
            // 调整视野
            if (Document.SurveySet.IsAutoScale == true &&
                Document.SurveySet.IsStakePointDefined == true)
            {
                // AutoZoom runs on every paint while auto scale is on and a target exists, so the
                // view follows both points; AutoAdjustView skips its own recentering in that mode.
                AutoZoom(mapCE1.ScaleIndex);
            }
            #region 创建不旋转的方形窗口坐标系下的边界
            double xleft = 0, yleft = 0;
            double xright = 0, yright = 0;
            double xbottom = 0, ybottom = 0;
            double xtop = 0, ytop = 0;
            // Mapping the four window corners back to grid coordinates and taking min and max
            // gives an axis-aligned box that covers the whole rotated view; at 45° rotation the
            // box is wider than the window on both axes.
            convertor.ToSurveyPoint(0, 0, ref xleft, ref yleft);
            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, 0, ref xright, ref yright);
            convertor.ToSurveyPoint(0, (int)mapCE1.PosConvertor.ParentHeight, ref xbottom, ref ybottom);
            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, (int)mapCE1.PosConvertor.ParentHeight, ref xtop, ref ytop);

            minx = Math.Min(Math.Min(xleft, xright), Math.Min(xbottom, xtop));
            maxx = Math.Max(Math.Max(xleft, xright), Math.Max(xbottom, xtop));
            miny = Math.Min(Math.Min(yleft, yright), Math.Min(ybottom, ytop));
            maxy = Math.Max(Math.Max(yleft, yright), Math.Max(ybottom, ytop));
            #endregion
            #region 绘制图形对象
            // 必须同时满足【打印】、【GPS已连接】两个条件，才描绘放样点
            if (Document.SurveySet.IsPrintStakePtLib == true)
            {
                // When a library is shown but there is neither a connected receiver nor demo mode,
                // the method returns here, so nothing after it is drawn, including the arrow and
                // the target.
                if (Document.EnvironmentSet.Gps.IsConnected == false &&
                    Document.EnvironmentSet.Gps.IsDemo == false)
                    return;
                Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
                Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            // 必须同时满足【打印】、【GPS已连接】两个条件，才描绘其它点
            if (Document.SurveySet.IsPrintStorePtLib == true)
            {
                if (Document.EnvironmentSet.Gps.IsConnected == false &&
                    Document.EnvironmentSet.Gps.IsDemo == false)
                    return;
                Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;
                // Only stored points draw descriptions; all three lists share the IsPrintName
                // switch.
                Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;
                Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            // 必须同时满足【打印】、【GPS已连接】两个条件，才描绘控制点
            if (Document.SurveySet.IsPrintControlPtLib == true)
            {
                if (Document.EnvironmentSet.Gps.IsConnected == false &&
                    Document.EnvironmentSet.Gps.IsDemo == false)
                    return;
                Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
                Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
            }

            // 检测Gps连接状态
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                    Document.EnvironmentSet.Gps.IsDemo == false)
                return;

            // 将测点平面坐标转为屏幕(窗口)坐标
            convertor.ToClientPoint(X, Y, ref x, ref y);

            // 在窗口中绘制测量点图形
            if (IsInView(X, Y, minx, miny, maxx, maxy) == true)
            {
                // A 5-pixel cross marks the current position.
                g.DrawLine(blackPen, x - 2, y, x + 2, y);
                g.DrawLine(blackPen, x, y - 2, x, y + 2);

                // Arrow outline in pixels before rotation: tip at (17,0), back corners at (-6,-6)
                // and (-6,6), notch at (-4,0). Unrotated, it points right along screen x.
                double px = 17;
                double py = 0;
                double rx1 = -6;
                double ry1 = -6;
                double rx2 = -6;
                double ry2 = 6;
                double rx3 = -4;
                double ry3 = 0;
                double deltaAzi = 0;
                if (Document.SurveySet.IsFixAzi == true)   // 固定方向
                {
                    // Fixed mode turns the map by -FixAzi, so the arrow turns by heading minus
                    // FixAzi, less π/2 to move the right-pointing outline to screen up.
                    deltaAzi = azimuth - System.Math.PI / 2 - Document.SurveySet.FixAzi;
                }
                else if (Document.SurveySet.IsWalkingDirection == true)
                {
                    // Walking mode already turns the map with the heading, so the arrow stays
                    // fixed: with deltaAzi = -π/2, cos = 0 and sin = -1, so the tip (17,0) maps to
                    // (0,-17), 17 pixels straight up because screen y grows downward.
                    deltaAzi = -System.Math.PI / 2;
                }
                else
                {
                    // Head mode keeps north up and the arrow carries the heading: an azimuth of
                    // π/2 gives deltaAzi 0, and the tip points right, to the east.
                    deltaAzi = azimuth - System.Math.PI / 2;
                }
                double temp;
                double cosv = System.Math.Cos(deltaAzi);
                double sinv = System.Math.Sin(deltaAzi);
                temp = px;
                // Standard 2D rotation; temp keeps the old x because x is overwritten before y is
                // computed from it.
                px = temp * cosv - py * sinv;
                py = temp * sinv + py * cosv;
                temp = rx1;
                rx1 = temp * cosv - ry1 * sinv;
                ry1 = temp * sinv + ry1 * cosv;
                temp = rx2;
                rx2 = temp * cosv - ry2 * sinv;
                ry2 = temp * sinv + ry2 * cosv;
                temp = rx3;
                rx3 = temp * cosv - ry3 * sinv;
                ry3 = temp * sinv + ry3 * cosv;
                // The rotated offsets are then shifted to the current point's pixel position.
                px += x;
                py += y;
                rx1 += x;
                ry1 += y;
                rx2 += x;
                ry2 += y;
                rx3 += x;
                ry3 += y;
                // 绘制
                g.DrawLine(blackPen, (int)rx1, (int)ry1, (int)px, (int)py);
                // With the line above, two sides run to the tip; the next two run back to the
                // notch, forming an open arrowhead.
                g.DrawLine(blackPen, (int)rx2, (int)ry2, (int)px, (int)py);

                g.DrawLine(blackPen, (int)rx1, (int)ry1, (int)rx3, (int)ry3);
                g.DrawLine(blackPen, (int)rx2, (int)ry2, (int)rx3, (int)ry3);
            }

            // 必须输入放样点才能描绘放样限差设备
            if (Document.SurveySet.IsStakePointDefined == true)
            {
                // 将放样目标点坐标转为屏幕坐标
                int sx = 0;
                int sy = 0;
                // The target's pixel position is computed even when it is off screen, because the
                // rings and the guidance lines still use it.
                convertor.ToClientPoint(Document.SurveySet.StakingPointPoint.Xyh.x,
                    Document.SurveySet.StakingPointPoint.Xyh.y, ref sx, ref sy);

                // 当放样完毕的时候描绘红色的圆圈
                if (Document.SurveySet.IsStakeoutOk == true)
                {
                    // Three red rings of radius 20, 30 and 40 pixels show that the current point
                    // is within StakeTolerance; IsStakeoutOk itself is set in UpdatePostionInfo.
                    blackPen.Color = Color.Red;
                    g.DrawEllipse(blackPen, sx - 20, sy - 20, 40, 40);
                    g.DrawEllipse(blackPen, sx - 30, sy - 30, 60, 60);
                    g.DrawEllipse(blackPen, sx - 40, sy - 40, 80, 80);
                    // 记录放样坐标点已被放样
                    if (curStakePtIndex >= 0)
                    {
                        // Marks both the list entry and the active target as staked, then saves
                        // the stake list. This runs on every paint while the point stays inside
                        // tolerance and the target came from the stake list.
                        Document.ProjectData.ListStake.InnerList[curStakePtIndex].IsStaked = true;
                        Document.SurveySet.StakingPointPoint.IsStaked = true;
                        //将修改后的坐标保存到文件
                        Document.ProjectData.ListStake.SaveFile();
                    }
                }
                else if (Document.SurveySet.IsStakeReminderOn == true)
                {
                    // Green rings mark the reminder zone between StakeTolerance and
                    // StakeReminderTolerance.
                    blackPen.Color = Color.Green;
                    g.DrawEllipse(blackPen, sx - 20, sy - 20, 40, 40);
                    g.DrawEllipse(blackPen, sx - 30, sy - 30, 60, 60);
                    g.DrawEllipse(blackPen, sx - 40, sy - 40, 80, 80);
                }
                // Pen restored so the ring color does not carry over into the target symbol, the
                // guidance lines or DrawDXF on the next paint.
                blackPen.Color = Color.Black;
                blackPen.Width = 1;

                // 当可以看见的时候才将放样目标点取出
                if (this.IsInView(Document.SurveySet.StakingPointPoint.Xyh.x,
                    Document.SurveySet.StakingPointPoint.Xyh.y,
                    minx, miny, maxx, maxy) == true)
                {
                    // 将测设目标描绘出来
                    g.DrawEllipse(blackPen, sx - 10, sy - 10, 20, 20);
                    // The circle above plus these two lines form the target symbol, drawn only
                    // when the target lies inside the view.
                    g.DrawLine(blackPen, sx, sy - 10, sx, sy + 10);
                    g.DrawLine(blackPen, sx - 10, sy, sx + 10, sy);
                }

                // 确保有基准点才绘制放样引导线
                double x10 = 0, y10 = 0, x11 = 0, y11 = 0;  // 要画的两点坐标(大地坐标)
                int lineX1 = 0, lineY1 = 0;
                int lineX2 = 0, lineY2 = 0;   // 要画的两点屏幕坐标

                // PowerLine.GetP1P2 receives the current point, the target and the view box. A
                // non-zero result is taken to mean it filled x10, y10, x11 and y11 with the two
                // ends of the guidance line.
                if (PowerLine.GetP1P2(X, Y,
                    Document.SurveySet.StakingPointPoint.Xyh.x,
                    Document.SurveySet.StakingPointPoint.Xyh.y,
                    minx, miny, maxx, maxy,
                    ref x10, ref y10, ref x11, ref y11) != 0)
                {
                    convertor.ToClientPoint(x10, y10, ref lineX1, ref lineY1);
                    convertor.ToClientPoint(x11, y11, ref lineX2, ref lineY2);
                    // Dashed only for this line and set back to solid right after, so later lines
                    // stay solid.
                    blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(blackPen, lineX1, lineY1, lineX2, lineY2);
                    blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                }
                // 对比基准点和已选放样点之间的距离
                if (Document.SurveySet.IsRefCurrent == true)
                {
                    // In reference mode a solid line joins the stored reference point to the
                    // target; UpdatePostionInfo measures the perpendicular offset from that same
                    // line.
                    int sX = 0, sY = 0;
                    convertor.ToClientPoint(Document.SurveySet.RefCurrentX, Document.SurveySet.RefCurrentY,
                        ref sX, ref sY);
                    g.DrawLine(blackPen, sX, sY, sx, sy);
                }
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            #endregion
        }

        #endregion

        #region 用户操作
        #region 缩放地图
        private void btZoomin_Click(object sender, EventArgs e)
        {
            // Zoom steps are handled by the map control itself.
            mapCE1.ZoomIn();
        }
        /// <summary>
        /// 缩小地图.
        /// </summary>
        private void btZoomout_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomOut();
        }
        #endregion
        #region 放样设置
        /// <summary>
        /// 配置控件.
        /// </summary>
        private void btCfg_Click(object sender, EventArgs e)
        {
            // IsWorking is cleared while the modal config dialog is open, so position events and
            // paints do nothing meanwhile.
            IsWorking = false;
            frmConfig.Instance.ShowDialog(this);
            // Only alignments that have sections receive the new IsDrawJDs setting.
            if (Document.SurveySet.RoadAlignment.Sections != null)
                Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            if (Document.SurveySet.StakingSection.Sections != null)
                Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            IsWorking = true;

            // Config may have changed the axis naming, so captions are rebuilt and labels
            // refreshed before repainting.
            InitiaNEZ();
            UpdatePostionInfo(new GpsPoint());
            mapCE1.BeginDraw();
        }
        #endregion
        #region 聚焦到当前点
        private void btFocusCurrent_Click(object sender, EventArgs e)
        {
            // Needs a live or demo receiver because the position is read straight from
            // Document.GpsMsg.
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                Document.EnvironmentSet.Gps.IsDemo == false)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }
            // 取得当前GPS坐标的XYH格式
            double localB = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            // Same correction chain as UpdatePostionInfo: subtract the project corrections and the
            // antenna height, project to grid, then subtract the truckpt offset.
            double localL = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double localH = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            localH -= Document.EnvironmentSet.AntCurrent.AntH;
            double localX = 0, localY = 0, localHeight = 0;

            Document.BLH2XYh(localB, localL, localH, ref localX, ref localY, ref localHeight);

            // 转移到局部ZY坐标系，改变应用坐标缩小数值，避免画图数值溢出
            localX -= Document.ProjectData.truckpt.Dx;
            localY -= Document.ProjectData.truckpt.Dy;
            localHeight -= Document.ProjectData.truckpt.Dh;
            // 聚焦GPS坐标且刷新显示
            mapCE1.PosConvertor.CenterX = localX;
            mapCE1.PosConvertor.CenterY = localY;
            mapCE1.BeginDraw();
        }
        #endregion

        #region 放样的最近点
        private void btStakeNearestP_Click(object sender, EventArgs e)
        {
            // The search runs only with a non-empty stake list; otherwise the target stays
            // unchanged.
            if (Document.ProjectData.ListStake.Count > 0)
            {
                // nearestIndex stays -1 if no point qualifies.
                int nearestIndex = -1;
                double minDistanceSqure = 0;
                // 找出距离当前点最近的已知点
                int index = 0;
                // First pass finds the first eligible point and takes its squared distance as the
                // starting minimum; with IsReStakePt every point is eligible, otherwise only
                // unstaked ones. The do-while body runs at least once, which the Count check above
                // allows.
                do
                {
                    if ((Document.SurveySet.IsReStakePt == true ||
                       Document.ProjectData.ListStake.InnerList[index].IsStaked == false))
                    {
                        minDistanceSqure = CalculateDistanceSquare(this.X, this.Y,
                            Document.ProjectData.ListStake.InnerList[index].Xyh.x,
                            Document.ProjectData.ListStake.InnerList[index].Xyh.y);
                        nearestIndex = index;
                        break;
                    }
                    ++index;
                } while (index < Document.ProjectData.ListStake.InnerList.Count);
                double tempVal = 0;
                // Second pass scans the remaining points. A point replaces the best only if it is
                // closer by more than 0.00001 squared units, so near-ties keep the earlier index;
                // eligible points 1 and 3 at squared distances 25 and 9 give index 1, then 3.
                for (int i = index + 1; i < Document.ProjectData.ListStake.InnerList.Count; i++)
                {
                    if (Document.SurveySet.IsReStakePt == true ||
                        Document.ProjectData.ListStake.InnerList[i].IsStaked == false)
                    {
                        tempVal = CalculateDistanceSquare(this.X, this.Y,
                            Document.ProjectData.ListStake.InnerList[i].Xyh.x,
                            Document.ProjectData.ListStake.InnerList[i].Xyh.y);
                        if ((minDistanceSqure - tempVal) > 0.00001)
                        {
                            minDistanceSqure = tempVal;
                            nearestIndex = i;
                        }
                    }
                }
                // If the first pass ran off the end, no point qualified and nothing changes.
                // Otherwise the winner's name and coordinates are copied field by field into the
                // target.
                if (index < Document.ProjectData.ListStake.InnerList.Count)
                {
                    curStakePtIndex = nearestIndex;
                    Document.SurveySet.StakingPointPoint.PointName = Document.ProjectData.ListStake.InnerList[curStakePtIndex].PointName;
                    Document.SurveySet.StakingPointPoint.Xyh.x = Document.ProjectData.ListStake.InnerList[curStakePtIndex].Xyh.x;
                    Document.SurveySet.StakingPointPoint.Xyh.y = Document.ProjectData.ListStake.InnerList[curStakePtIndex].Xyh.y;
                    Document.SurveySet.StakingPointPoint.Xyh.h = Document.ProjectData.ListStake.InnerList[curStakePtIndex].Xyh.h;
                    lbStakingPtName.Text = Resources.Label_Txt_StakingPtName +
                                           Document.SurveySet.StakingPointPoint.PointName;
                    Document.SurveySet.IsStakePointDefined = true;
                }
            }

        }
        #endregion

        #region 计算两点的距离的平方
        private double CalculateDistanceSquare(double x1, double y1, double x2, double y2)
        {
            // Squared distance skips the square root because only the ordering matters; (0,0) to
            // (3,4) gives 25.
            return (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2);
        }
        #endregion

        #region 选择放样点
        private void btPickPoint_Click(object sender, EventArgs e)
        {
            // The selection dialog is given the current grid position.
            xyhPresent.x = this.X;
            xyhPresent.y = this.Y;
            xyhPresent.h = this.h;
            if (frmSelStakePoint.Instance.ShowDialog(this, xyhPresent)
                == DialogResult.OK)
            {
                Document.SurveySet.StakingPointPoint.PointName = frmSelStakePoint.Instance.PointName;
                Document.SurveySet.StakingPointPoint.Xyh.x = frmSelStakePoint.Instance.X;
                Document.SurveySet.StakingPointPoint.Xyh.y = frmSelStakePoint.Instance.Y;
                Document.SurveySet.StakingPointPoint.Xyh.h = frmSelStakePoint.Instance.H;
                // Keeps the dialog's list index so that a finished stake-out can mark that entry;
                // the value is used exactly as the dialog returns it.
                curStakePtIndex = frmSelStakePoint.Instance.ReturnPtIndex;
                lbStakingPtName.Text = Resources.Label_Txt_StakingPtName +
                                       Document.SurveySet.StakingPointPoint.PointName;
            }
        }
        #endregion
        #region 基准点控制
        /// <summary>
        /// 供计算已选放样点与实际GPS点之间距离的基准点.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btRefCurrent_Click(object sender, EventArgs e)
        {
            // Without a receiver or demo mode this returns silently, while the other GPS buttons
            // show a message.
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                Document.EnvironmentSet.Gps.IsDemo == false) return;

            // 标为“选择”基准点
            if (Document.SurveySet.IsRefCurrent == false)
            {
                #region GPS基线值不偏移
                // 取得当前GPS坐标的XYH格式
                double localB = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
                // The reference point is computed fresh from the latest receiver data, with the
                // same corrections as the current point, rather than copied from X and Y.
                double localL = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
                double localH = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
                localH -= Document.EnvironmentSet.AntCurrent.AntH;
                double localX = 0, localY = 0, localHeight = 0;

                Document.BLH2XYh(localB, localL, localH, ref localX, ref localY, ref localHeight);

                // 转移到局部坐标系统，改变应用坐标缩小数值，避免画图数值溢出
                localX -= Document.ProjectData.truckpt.Dx;
                localY -= Document.ProjectData.truckpt.Dy;
                localHeight -= Document.ProjectData.truckpt.Dh;

                Document.SurveySet.RefCurrentX = localX;
                Document.SurveySet.RefCurrentY = localY;
                Document.SurveySet.RefCurrentH = localHeight;
                #endregion

                Document.SurveySet.IsRefCurrent = true;
                // Each press toggles reference mode and swaps the button image: ref_off while
                // reference mode is on, ref_on while it is off.
                btRefCurrent.ButtonBackground = Resources.ref_off;
            }
            else  // 标为“禁止”选择基准点
            {
                Document.SurveySet.IsRefCurrent = false;
                btRefCurrent.ButtonBackground = Resources.ref_on;
            }
        }
        #endregion
        #region 存储点
        /// <summary>
        /// 保存当前点.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                Document.EnvironmentSet.Gps.IsDemo == false)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }
            // 检查是否符合精度限差
            DialogResult toleranceResult;
            // A failed quality check still allows storing after confirmation; Cancel, the default
            // button, aborts.
            if (IsToleranceChecked() == false)
            {
                toleranceResult = MessageBox.Show(Resources.Msg_SolutionQualityConfirm,
                    Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (toleranceResult == DialogResult.Cancel) return;
            }
            // The button is disabled and updates are paused while the editor dialog is open; both
            // are restored whatever the dialog returns.
            btRecord.Enabled = false;
            IsWorking = false;

            // Position data is read once into m, and most of the stored point's values come from
            // that snapshot.
            GpsPoint m = Document.GpsMsg.Position.Data;
            // 初始化存点面板需要的点，与<see cref="frmAverage"/>生成的点采用相同的处理方法
            StorePoint newPoint = new StorePoint();
            newPoint.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            newPoint.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
            newPoint.Blh84.B = m.Blh84.B - Document.ProjectData.Regulate.Db;
            newPoint.Blh84.L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
            // The ellipsoidal height drops both Dh and the antenna height, matching the chain used
            // for the on-screen position.
            newPoint.Blh84.H = m.Blh84.H - Document.ProjectData.Regulate.Dh - newPoint.AntHeight;
            Document.BLH2XYh(newPoint.Blh84, ref newPoint.Xyh);
            newPoint.Xyh.x -= Document.ProjectData.truckpt.Dx;
            newPoint.Xyh.y -= Document.ProjectData.truckpt.Dy;
            newPoint.Xyh.h -= Document.ProjectData.truckpt.Dh;
            // A single-epoch point uses the same time for both the start and end entries.
            newPoint.StoreTime[0] = newPoint.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy/M/d HH:mm:ss.fff");
            newPoint.Xrms = m.XRms;
            newPoint.Yrms = m.YRms;
            newPoint.Hrms = m.HRms;
            newPoint.Solution = (int)m.PositionType;
            newPoint.AverageTimes = 1;
            // 点位标识. 连续跑棒或者分段连续跑棒的时候，需要输入断面里程
            // 逐渐式跑棒的时候，需要输入桩号
            newPoint.Description = Document.SurveySet.IsUseCurrentMileAsPointStation == true ? Document.SurveySet.RoadStakePtSamplingStation.ToString()
                : Document.SurveySet.PointDescription;
            // DiffAge takes m.log, while the averaged path sets DiffAge to 0.
            newPoint.DiffAge = m.log;
            newPoint.Pdop = Document.GpsMsg.Pdop.Data;
            newPoint.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
            newPoint.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;

            // 如果按下【保存】按钮，就存储当前点，并统计。
            // 否则，什么也不做
            DialogResult result = frmStorePointEditor.Instance.ShowDialog(newPoint, this);
            btRecord.Enabled = true;
            IsWorking = true;
            if (result == DialogResult.OK)
            {
                // Only on OK is the point added to the in-memory list and appended to its file;
                // tbPointName then shows the stored name.
                Document.ProjectData.ListStore.Add(newPoint);
                Document.ProjectData.ListStore.AppendFile(newPoint);
                mapCE1.BeginDraw();
                tbPointName.Text = newPoint.PointName;
            }
        }
        #endregion
        #region 平均坐标
        /// <summary>
        /// 平均当前点.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAverage_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                Document.EnvironmentSet.Gps.IsDemo == false)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }
            // The averaging dialog produces the result; only its solution type is checked against
            // SolutionTolerance here, not its RMS values.
            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (frmAverage.Instance.PositionType > Document.SurveySet.SolutionTolerance)
                {
                    DialogResult toleranceResult = MessageBox.Show(Resources.Msg_SolutionQualityConfirm,
                        Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (toleranceResult == DialogResult.Cancel) return;
                }
                // 初始化存点面板需要的点，与不平均的点采用相同的处理方法
                StorePoint newPoint = new StorePoint();
                newPoint.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
                // The averaged BLH and XYH are used as the dialog returns them, with no further
                // correction or truckpt shift here.
                newPoint.Blh84 = frmAverage.Instance.AverageBLH;
                newPoint.Xyh = frmAverage.Instance.AverageXYH;
                newPoint.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
                // Start and end times of the averaging window, in the same format as single-epoch
                // points.
                newPoint.StoreTime[0] = frmAverage.Instance.DtBegin.ToString("yyyy/M/d HH:mm:ss.fff");
                newPoint.StoreTime[1] = frmAverage.Instance.DtEnd.ToString("yyyy/M/d HH:mm:ss.fff");
                // DeltaX, DeltaY and DeltaH from the averaging fill the RMS fields.
                newPoint.Xrms = frmAverage.Instance.DeltaX;
                newPoint.Yrms = frmAverage.Instance.DeltaY;
                newPoint.Hrms = frmAverage.Instance.DeltaH;
                newPoint.Solution = (int)frmAverage.Instance.PositionType;
                newPoint.AverageTimes = frmAverage.Instance.AverageTime;
                newPoint.Description = Document.SurveySet.IsUseCurrentMileAsPointStation == true ?
                    Document.SurveySet.RoadStakePtSamplingStation.ToString() :
                    Document.SurveySet.PointDescription;
                // Averaged points store a DiffAge of 0.
                newPoint.DiffAge = 0;
                newPoint.Pdop = Document.GpsMsg.Pdop.Data;
                newPoint.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
                newPoint.SvsShared = Document.GpsMsg.Position.Data.SharedNum;

                // 如果按下【保存】按钮，就存储当前点，并统计。
                // 否则，什么也不做
                if (frmStorePointEditor.Instance.ShowDialog(newPoint, this) == DialogResult.OK)
                {
                    Document.ProjectData.ListStore.Add(newPoint);
                    Document.ProjectData.ListStore.AppendFile(newPoint);
                    mapCE1.BeginDraw();
                    tbPointName.Text = newPoint.PointName;
                }
            }
        }
        #endregion
        #endregion
        #region 处理GPS图形更新事件
        /// <summary>
        /// Public gate read by UpdatePostionInfo, Draw and DrawDXF. It starts true and is cleared
        /// during setup and while modal dialogs are open.
        /// </summary>
        public bool IsWorking = true;
        /// <summary>
        /// Handles each new position. It may be called from the receiver's thread, so all work runs
        /// inside a delegate passed to Invoke on the UI thread.
        /// </summary>
        private void UpdatePostionInfo(GpsPoint m)
        {
            // IsWorking is checked on the calling thread only; the delegate does not test it
            // again.
            if (!IsWorking) return;
            // 多线程调用控件会产生异常。
            EventHandler invokeMethod = delegate(object sender, EventArgs e)
            {
                #region 当前位置与平均位置
                // The delegate captures m, so it works on this event's position even if later
                // events arrive first.
                B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                H = m.Blh84.H - Document.ProjectData.Regulate.Dh;
                H -= Document.EnvironmentSet.AntCurrent.AntH;

                // BLH2XYh writes straight into the X, Y and h fields that Draw reads on the
                // repaint below.
                Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);

                // 转移到局部坐标系统
                X -= Document.ProjectData.truckpt.Dx;
                Y -= Document.ProjectData.truckpt.Dy;
                h -= Document.ProjectData.truckpt.Dh;
                #endregion
                #region 数据加载
                // 调整视野
                #region 视野自动调整很重要
                AutoAdjustView(mapCE1.PosConvertor, X, Y);
                #endregion
                // 若不存在GPS连接或模拟，就初始化位置数据
                if (Document.EnvironmentSet.Gps.IsConnected == false &&
                     Document.EnvironmentSet.Gps.IsDemo == false)
                {

                    // With no receiver and no demo, the position labels get captions only:
                    // BLHorXYH 0 selects latitude, longitude and height captions, any other value
                    // the grid axis names.
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        // 地理系
                        lbPostionX.Text = Resources.Label_Txt_2Latitude;
                        lbPostionY.Text = Resources.Label_Txt_2Longitude;
                        lbPostionH.Text = Resources.Label_Txt_2Height;
                    }
                    else
                    {
                        // 平面系
                        lbPostionX.Text = NorX;
                        lbPostionY.Text = EorY;
                        lbPostionH.Text = ZorH;
                    }

                    lbRMSX.Text = Resources.Label_Txt_XErrorCapital;
                    lbRMSY.Text = Resources.Label_Txt_YErrorCapital;
                    lbRMSH.Text = Resources.Label_Txt_HErrorCapital;
                    lbRMSH2.Text = Resources.Label_Txt_HErrorCapital;

                    lbNavDX.Text = Resources.Label_Txt_2South;
                    lbNavDY.Text = Resources.Label_Txt_2West;
                    lbNavDH.Text = Resources.Label_Txt_2Height;
                    lbNavDis.Text = Resources.Txt_HorizontalDistance;
                    lbStakingPtName.Text = Resources.Label_Txt_SelectPointNull;
                }
                else if (Document.SurveySet.BLHorXYH == 0)
                {
                    // BLHorXYH 0 shows geographic values formatted by Dms; any other value shows
                    // grid coordinates to three decimals, e.g. 1234.5 as "1234.500".
                    lbPostionX.Text = Resources.Label_Txt_2Latitude + Dms.ToString(
                        this.B, Dms.StringType.CoordLib, true, true);
                    lbPostionY.Text = Resources.Label_Txt_2Longitude + Dms.ToString(
                        this.L, Dms.StringType.CoordLib, true, false);
                    lbPostionH.Text = Resources.Label_Txt_2Height + this.H.ToString("f3");
                }
                else
                {
                    lbPostionX.Text = NorX + this.X.ToString("f3");
                    lbPostionY.Text = EorY + this.Y.ToString("f3");
                    lbPostionH.Text = ZorH + this.h.ToString("f3");
                }
                // 接收机坐标改正数
                lbRMSX.Text = Resources.Label_Txt_XErrorCapital + m.XRms.ToString("f3");
                // RMS values are written here in every case; the block near the end overwrites
                // them with bare captions when neither a receiver nor demo mode is present.
                lbRMSY.Text = Resources.Label_Txt_YErrorCapital + m.YRms.ToString("f3");
                lbRMSH.Text = Resources.Label_Txt_HErrorCapital + m.HRms.ToString("f3");
                lbRMSH2.Text = Resources.Label_Txt_HErrorCapital + m.HRms.ToString("f3");

                // 放样距离
                CoordinateGeometry.MyLine ln;
                CoordinateGeometry.MyPoint pt;
                // Guidance has two modes: reference mode reports distance and perpendicular
                // offset, otherwise north/south and east/west components are reported.
                if (Document.SurveySet.IsStakePointDefined == true)
                {
                    if (Document.SurveySet.IsRefCurrent == true)
                    {
                        // MyLine, MyPoint and Distance are all called with easting before northing
                        // in this branch.
                        double deltaCrossByRef;
                        double deltaDistByRef;
                        double deltaHByRef;
                        // 两点形成直线
                        ln = new MyLine(Document.SurveySet.StakingPointPoint.Xyh.y,
                               Document.SurveySet.StakingPointPoint.Xyh.x,
                               Document.SurveySet.RefCurrentY,
                               Document.SurveySet.RefCurrentX);
                        // 第三点
                        pt = new MyPoint(this.Y, this.X);
                        // 判断第三点符合加减左右
                        deltaCrossByRef = CoordinateGeometry.Geometry.Point2LineDistance(ln, pt);
                        // 放样距离
                        deltaDistByRef = CoordinateGeometry.Geometry.Distance(
                            this.Y, this.X,
                            Document.SurveySet.StakingPointPoint.Xyh.y,
                            Document.SurveySet.StakingPointPoint.Xyh.x);
                        // 放样高差
                        deltaHByRef = this.h - Document.SurveySet.StakingPointPoint.Xyh.h;

                        // lbNavDis is emptied because the distance already appears in lbNavDX.
                        lbNavDX.Text = Resources.Txt_Distance + deltaDistByRef.ToString("f3");
                        lbNavDY.Text = Resources.Txt_PerpendicularDistance + deltaCrossByRef.ToString("f3");
                        lbNavDH.Text = Resources.Label_Txt_2Height + deltaHByRef.ToString("f3");
                        lbNavDis.Text = "";     // 清空
                    }
                    else
                    {
                        // Differences are current minus target, so a positive deltaX means the
                        // target lies south: current X 105.2 and target X 100.0 give 5.2, shown as
                        // south 5.200 with DirtA SOUTH.
                        double deltaX = this.X - Document.SurveySet.StakingPointPoint.Xyh.x;
                        double deltaY = this.Y - Document.SurveySet.StakingPointPoint.Xyh.y;
                        double deltaH = this.h - Document.SurveySet.StakingPointPoint.Xyh.h;

                        if (deltaX > 0)
                        {
                            lbNavDX.Text = Resources.Label_Txt_2South + deltaX.ToString("f3");
                            Program.DirtA = DIRECT.SOUTH;
                        }
                        else
                        {
                            deltaX = Math.Abs(deltaX);
                            lbNavDX.Text = Resources.Label_Txt_2North + deltaX.ToString("f3");
                            Program.DirtA = DIRECT.NORTH;
                        }
                        // DistX and DistY always hold non-negative magnitudes, with the direction
                        // kept separately in DirtA and DirtB.
                        Program.DistX = deltaX;
                        // Likewise, a positive deltaY means the target lies to the west.
                        if (deltaY > 0)
                        {
                            lbNavDY.Text = Resources.Label_Txt_2West + deltaY.ToString("f3");
                            Program.DirtB = DIRECT.WEST;
                        }
                        else
                        {
                            deltaY = Math.Abs(deltaY);
                            lbNavDY.Text = Resources.Label_Txt_2East + deltaY.ToString("f3");
                            Program.DirtB = DIRECT.EAST;
                        }
                        Program.DistY = deltaY;
                        lbNavDH.Text = Resources.Label_Txt_2Height + deltaH.ToString("f3");

                        // 显示放样距离
                        double dist = CoordinateGeometry.Geometry.Distance(this.X, this.Y,
                            Document.SurveySet.StakingPointPoint.Xyh.x,
                            Document.SurveySet.StakingPointPoint.Xyh.y);
                        // Straight-line horizontal distance; deltas of 3 and 4 display as 5.000.
                        lbNavDis.Text = Resources.Txt_HorizontalDistance + dist.ToString("f3");
                    }
                    // 判断放样是水平放样
                    double deltaNavDistX = this.X - Document.SurveySet.StakingPointPoint.Xyh.x;
                    // The horizontal distance is recomputed here for the tolerance test, so
                    // IsStakeoutOk behaves the same in both guidance modes.
                    double deltaNavDistY = this.Y - Document.SurveySet.StakingPointPoint.Xyh.y;
                    double deltaNavDist = Math.Sqrt(deltaNavDistX * deltaNavDistX + deltaNavDistY * deltaNavDistY);
                    // Three zones: inside StakeTolerance the point counts as staked out; between
                    // it and StakeReminderTolerance only the reminder is on; beyond both, both
                    // flags are false. With tolerances 0.05 and 0.5, a distance of 0.3 sets only
                    // the reminder.
                    if (deltaNavDist < Document.SurveySet.StakeTolerance)
                    {
                        // The sound plays only on entering the zone, because IsStakeoutOk is still
                        // false on the first epoch inside; playback errors are ignored.
                        if (Document.SurveySet.IsStakeoutOk == false &&
                            Document.SurveySet.IsSoundon == true)
                        {
                            string winpath = Document.EnvironmentSet.ApplicationPath + @"\Data\Sound\StakeOK.mp3";
                            try
                            {
                                MySoundPlayer.Play(winpath);
                            }
                            catch { }
                        }
                        Document.SurveySet.IsStakeoutOk = true;
                    }
                    else
                    {
                        // Leaving the inner zone clears IsStakeoutOk, so entering it again plays
                        // the sound again.
                        Document.SurveySet.IsStakeoutOk = false;
                        if (deltaNavDist < Document.SurveySet.StakeReminderTolerance)
                        {
                            // The reminder sound follows the same pattern, playing only when
                            // IsStakeReminderOn changes from false to true.
                            if (Document.SurveySet.IsStakeReminderOn == false &&
                                Document.SurveySet.IsSoundon == true)
                            {
                                string winpath = Document.EnvironmentSet.ApplicationPath + @"\Data\Sound\Reminder.mp3";
                                try
                                {
                                    MySoundPlayer.Play(winpath);
                                }
                                catch { }
                            }
                            Document.SurveySet.IsStakeReminderOn = true;
                        }
                        else
                        {
                            Document.SurveySet.IsStakeReminderOn = false;
                        }
                    }
                }
                else
                {
                    // With no target defined, the guidance labels revert to captions.
                    lbNavDX.Text = Resources.Label_Txt_2South;
                    lbNavDY.Text = Resources.Label_Txt_2West;
                    lbNavDH.Text = Resources.Label_Txt_2Height;
                    lbNavDis.Text = Resources.Txt_HorizontalDistance;
                    lbStakingPtName.Text = Resources.Label_Txt_SelectPointNull;
                    lbRMSH2.Text = Resources.Label_Txt_HErrorCapital;
                }
                // Final override: with no receiver and no demo, every guidance and RMS label is
                // reset to its caption, whatever was written above.
                if (Document.EnvironmentSet.Gps.IsConnected == false &&
                    Document.EnvironmentSet.Gps.IsDemo == false)
                {
                    lbNavDX.Text = Resources.Label_Txt_2South;
                    lbNavDY.Text = Resources.Label_Txt_2West;
                    lbNavDH.Text = Resources.Label_Txt_2Height;
                    lbNavDis.Text = Resources.Txt_HorizontalDistance;
                    lbStakingPtName.Text = Resources.Label_Txt_SelectPointNull;
                    lbRMSX.Text = Resources.Label_Txt_XErrorCapital;
                    lbRMSY.Text = Resources.Label_Txt_YErrorCapital;
                    lbRMSH.Text = Resources.Label_Txt_HErrorCapital;
                    lbRMSH2.Text = Resources.Label_Txt_HErrorCapital;
                }
                // Repaints so that Draw picks up the new X, Y and stake-out flags.
                mapCE1.BeginDraw();
                #endregion
            };
            try
            {
                // Invoke blocks until the UI thread has run the delegate; any exception, such as
                // one raised when the control has no handle, is swallowed.
                this.Invoke(invokeMethod);
            }
            catch { }
        }
        #endregion

        #region 自动缩放
        /// <summary>
        /// 将放样目标点和当前点显示在屏幕内.
        /// </summary>
        /// <param name="curIndex"></param>
        private void AutoZoom(int curIndex)
        {
            // beginZoom records whether either point lies outside the current view.
            bool beginZoom = false;
            int scaleIndex = -1;
            double centerX = 0; double centerY = 0;
            // 视窗矩形内的平面坐标边界
            double leftBX = mapCE1.PosConvertor.CenterX - 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double bottomBY = mapCE1.PosConvertor.CenterY - 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;
            double rightBX = mapCE1.PosConvertor.CenterX + 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double topBY = mapCE1.PosConvertor.CenterY + 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;
            if (this.IsInView(X, Y, leftBX, bottomBY, rightBX, topBY) == false ||
                this.IsInView(Document.SurveySet.StakingPointPoint.Xyh.x,
                Document.SurveySet.StakingPointPoint.Xyh.y,
                leftBX, bottomBY, rightBX, topBY) == false)
            {
                beginZoom = true;   // 开始自动缩放
            }
            // 矩形边界
            double maxX = 100; double maxY = 100;
            double minX = 0; double minY = 0;
            // 确保当前GPS坐标在视窗中心
            maxX = Math.Max(X, Document.SurveySet.StakingPointPoint.Xyh.x);
            // Bounding box of the current point and the target.
            minX = Math.Min(X, Document.SurveySet.StakingPointPoint.Xyh.x);
            maxY = Math.Max(Y, Document.SurveySet.StakingPointPoint.Xyh.y);
            minY = Math.Min(Y, Document.SurveySet.StakingPointPoint.Xyh.y);
            // When the two points coincide, the method returns without changing the view.
            if (maxX == minX && maxY == minY)
            {
                centerX = maxX; centerY = maxY;
                scaleIndex = 28;  // 设为1:1:3000，与起始启动时的缩放尺寸相同
                return;
            }
            // The box center becomes the new map center if the view is changed below.
            centerX = (maxX + minX) / 2;
            centerY = (maxY + minY) / 2;
            // 计算“内切”视窗矩形的比例尺
            scaleIndex = mapCE1.ScaleDiction.Length - 1;
            // Walks down from the last ScaleDiction entry and stops at the first whose visible
            // extent strictly exceeds the box on both axes. A 300×240 px view with spans of 50
            // north and 20 east needs a scale below 6 (300/50) and below 12 (240/20). If none
            // fits, the loop ends at -1.
            for (; scaleIndex >= 0; scaleIndex--)
            {
                double paraHeight = mapCE1.PosConvertor.ParentHeight / mapCE1.ScaleDiction[scaleIndex];
                double paraWidth = mapCE1.PosConvertor.ParentWidth / mapCE1.ScaleDiction[scaleIndex];
                if (paraHeight > (maxX - minX) && paraWidth > (maxY - minY))
                {
                    break;
                }
            }
            // The index is capped at 40 here, then at 53 and floored at 0 below, so a -1 from the
            // loop becomes 0.
            scaleIndex = Math.Min(scaleIndex, 40);
            // 当起始比例尺和当前比例尺不等时修改比例尺
            if (beginZoom == true || scaleIndex != curIndex)
            {
                // The view changes only if a point left the view or the chosen index differs from
                // curIndex; Scale is then looked up from ScaleDiction to match the stored index.
                mapCE1.PosConvertor.CenterX = centerX;
                mapCE1.PosConvertor.CenterY = centerY;
                scaleIndex = Math.Min(53, scaleIndex);
                mapCE1.ScaleIndex = Math.Max(0, scaleIndex);
                mapCE1.PosConvertor.Scale = mapCE1.ScaleDiction[mapCE1.ScaleIndex];
            }
        }
        #endregion
        #region 解的质量属性
        /// <summary>
        /// 接收机的计算成果是否通过解的质量检验.
        /// </summary>
        /// <returns></returns>
        public bool IsToleranceChecked()
        {
            // X and Y RMS are checked against HRMSTolerance and height RMS against VRMSTolerance;
            // any single value above its limit fails.
            if (Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance ||
               Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance ||
               Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance)
            {
                return false;
            }
            // PositionType is compared by its numeric order, and any value above SolutionTolerance
            // fails.
            if (Document.GpsMsg.Position.Data.PositionType > Document.SurveySet.SolutionTolerance)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 视窗中是否显示点
        /// <summary>
        /// 判断某点是否在当前窗口中.
        /// </summary>
        /// <param name="px">点的平面坐标x,Northing向北为正.</param>
        /// <param name="py">点的平面坐标y,Easting向东为正.</param>
        /// <param name="minx">当前窗口的x最小值,即视窗最左边的x值.</param>
        /// <param name="miny">当前窗口的y最小值,即视窗最下边的y值.</param>
        /// <param name="maxx">当前窗口的x最大值,即视窗最右边的x值.</param>
        /// <param name="maxy">当前窗口的y最大值,即视窗最上边的y值.</param>
        /// <returns></returns>
        public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            // Bounds are inclusive: a point exactly on an edge counts as in view.
            if (px > maxx || px < minx || py < miny || py > maxy)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 自动调整视野.
        /// <summary>
        /// 自动调整当前视野.
        /// </summary>
        /// <param name="convertor"></param>
        public void AutoAdjustView(ScreenPointConvertor convertor)
        {
            // This overload recomputes the position from Document.GpsMsg and recenters only when
            // the point has left the view; it also stores the message time counter in SurveySet.
            if (Document.EnvironmentSet.Gps.IsConnected == false &&
                Document.EnvironmentSet.Gps.IsDemo == false)
                return;
            double localB = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double localL = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double localH = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            // 记录点记录时间的毫秒计数
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            double localX = 0, localY = 0, localHeight = 0;

            Document.BLH2XYh(localB, localL, localH, ref localX, ref localY, ref localHeight);

            // 转移到局部坐标系统，改变应用坐标缩小数值，避免画图数值溢出
            localX -= Document.ProjectData.truckpt.Dx;
            localY -= Document.ProjectData.truckpt.Dy;
            localHeight -= Document.ProjectData.truckpt.Dh;
            // 视窗矩形内的平面坐标边界
            double leftBX = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            double bottomBY = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            double rightBX = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            double topBY = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;

            // 小车没有出窗口就不调整
            if (this.IsInView(localX, localY, leftBX, bottomBY, rightBX, topBY) == false)
            {
                mapCE1.PosConvertor.CenterX = localX;
                mapCE1.PosConvertor.CenterY = localY;
            }
        }
        /// <summary>
        /// 自动调整当前视野.
        /// </summary>
        /// <param name="convertor"></param>
        public void AutoAdjustView(ScreenPointConvertor convertor, double X, double Y)
        {
            // With auto scale on, Draw's AutoZoom owns the view, so this overload does nothing.
            if (Document.SurveySet.IsAutoScale == true) return;
            // 固定显示GPS中心点
            if (Document.SurveySet.IsKeepFocusCurrent == true)
            {
                // Keep-focus mode recenters on every update; the parameters X and Y hide the
                // fields of the same name.
                mapCE1.PosConvertor.CenterX = X;
                mapCE1.PosConvertor.CenterY = Y;
                return;
            }
            // 小车自动聚焦
            if (Document.SurveySet.IsAutoFocusCurrent == true)
            {
                // 视窗矩形内的平面坐标边界
                double leftBX = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
                double bottomBY = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
                double rightBX = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
                double topBY = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;

                // 小车没有出窗口就不调整
                if (this.IsInView(X, Y, leftBX, bottomBY, rightBX, topBY) == false)
                {
                    // Auto-focus recenters only after the point leaves the view, so the map jumps
                    // in steps rather than scrolling.
                    mapCE1.PosConvertor.CenterX = X;
                    mapCE1.PosConvertor.CenterY = Y;
                }
            }
        }
        #endregion
        #region 初始化东南西北的坐标轴名称
        private void InitiaNEZ()
        {
            // Captions depend on IsShowXYH; btCfg_Click reruns this after the config dialog.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }
        #endregion
        #region 从地图中选取放样点
        private void btPickPointFromGraph_Click(object sender, EventArgs e)
        {
            // A point picked on the map becomes the target with curStakePtIndex -1, so reaching it
            // marks no stake-list entry.
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                Document.SurveySet.IsStakePointDefined = true;
                curStakePtIndex = -1;
                Document.SurveySet.StakingPointPoint.PointName = frmPointFromGraph.Instance.SelectPt.PointName;
                Document.SurveySet.StakingPointPoint.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                Document.SurveySet.StakingPointPoint.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                Document.SurveySet.StakingPointPoint.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                lbStakingPtName.Text = Resources.Label_Txt_StakingPtName + Document.SurveySet.StakingPointPoint.PointName;
            }
        }
        #endregion

        #region 自动俯视
        /// <summary>
        /// 自动俯视。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoSize_Click(object sender, EventArgs e)
        {
            // Builds the union of several bounding boxes; initelized tells whether any source has
            // contributed yet, so the first source sets the box and later ones only widen it.
            double maxX = 0;
            double minX = 0;
            double maxY = 0;
            double minY = 0;
            bool initelized = false;
            #region 寻找所有对象的边界
            // Each point list counts only when it is shown and non-empty.
            if (Document.SurveySet.IsPrintStorePtLib == true && Document.ProjectData.ListStore.Count > 0)
            {
                maxX = Document.ProjectData.ListStore.Xmax;
                minX = Document.ProjectData.ListStore.Xmin;
                maxY = Document.ProjectData.ListStore.Ymax;
                minY = Document.ProjectData.ListStore.Ymin;
                initelized = true;
            }

            if (Document.SurveySet.IsPrintControlPtLib == true && Document.ProjectData.ListControl.Count > 0)
            {
                if (initelized == false)
                {
                    maxX = Document.ProjectData.ListControl.Xmax;
                    minX = Document.ProjectData.ListControl.Xmin;
                    maxY = Document.ProjectData.ListControl.Ymax;
                    minY = Document.ProjectData.ListControl.Ymin;
                    initelized = true;

                }
                else
                {
                    maxX = Math.Max(maxX, Document.ProjectData.ListControl.Xmax);
                    minX = Math.Min(minX, Document.ProjectData.ListControl.Xmin);
                    maxY = Math.Max(maxY, Document.ProjectData.ListControl.Ymax);
                    minY = Math.Min(minY, Document.ProjectData.ListControl.Ymin);
                }
            }

            if (Document.SurveySet.IsPrintStakePtLib == true && Document.ProjectData.ListStake.Count > 0)
            {
                if (initelized == false)
                {
                    maxX = Document.ProjectData.ListStake.Xmax;
                    minX = Document.ProjectData.ListStake.Xmin;
                    maxY = Document.ProjectData.ListStake.Ymax;
                    minY = Document.ProjectData.ListStake.Ymin;
                    initelized = true;

                }
                else
                {
                    maxX = Math.Max(maxX, Document.ProjectData.ListStake.Xmax);
                    minX = Math.Min(minX, Document.ProjectData.ListStake.Xmin);
                    maxY = Math.Max(maxY, Document.ProjectData.ListStake.Ymax);
                    minY = Math.Min(minY, Document.ProjectData.ListStake.Ymin);
                }
            }

            // && binds tighter than ||, so the GPS point is added either when a connected receiver
            // reports a type other than NOT_CONNECTED, or in demo mode.
            if (Document.EnvironmentSet.Gps.IsConnected == true &&
                Document.GpsMsg.Position.Data.PositionType != GpsPositionType.NOT_CONNECTED ||
                Document.EnvironmentSet.Gps.IsDemo == true)  // 若已连接GPS接收机，初始化完成，且移动坐标已获得，才添加GPS点
            {
                XYH gpsCoord = new XYH();
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref gpsCoord.x, ref gpsCoord.y, ref gpsCoord.h);
                // Only x and y get the truckpt shift, since height is not part of the box.
                gpsCoord.x -= Document.ProjectData.truckpt.Dx;
                gpsCoord.y -= Document.ProjectData.truckpt.Dy;
                if (initelized == false)
                {
                    maxX = minX = gpsCoord.x;
                    maxY = minY = gpsCoord.y;
                    initelized = true;
                }
                else
                {
                    maxX = Math.Max(maxX, gpsCoord.x);
                    minX = Math.Min(minX, gpsCoord.x);
                    maxY = Math.Max(maxY, gpsCoord.y);
                    minY = Math.Min(minY, gpsCoord.y);
                }
            }
            // The DXF bounding box joins the union when a DXF path is set and the background is
            // enabled.
            if (Document.SurveySet.dxf.fPath != null &&
                    Document.SurveySet.IsEnableDXFbg == true)
            {
                minX = initelized ? Math.Min(minX, Document.SurveySet.dxf.Boundbox.Xmin) : Document.SurveySet.dxf.Boundbox.Xmin;
                maxX = initelized ? Math.Max(maxX, Document.SurveySet.dxf.Boundbox.Xmax) : Document.SurveySet.dxf.Boundbox.Xmax;
                minY = initelized ? Math.Min(minY, Document.SurveySet.dxf.Boundbox.Ymin) : Document.SurveySet.dxf.Boundbox.Ymin;
                maxY = initelized ? Math.Max(maxY, Document.SurveySet.dxf.Boundbox.Ymax) : Document.SurveySet.dxf.Boundbox.Ymax;
            }
            #endregion
            // 调整显示
            mapCE1.AutoAdjustView(minX, maxX, minY, maxY);
            // If no source contributed, the box stays at zeros and is passed as is.
            mapCE1.BeginDraw();
        }
        #endregion
        #region 定位和放样界面切换处理事件
        /// <summary>
        /// 切换到导航界面。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Navigation_Click(object sender, EventArgs e)
        {
            // Chained assignments keep each panel's visibility equal to its button's check state.
            panelEx1.Visible = btnLocation.Checked = false;
            panelEx2.Visible = btnNavigation.Checked = true;
        }
        /// <summary>
        /// 切换到定位界面。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Location_Click(object sender, EventArgs e)
        {
            panelEx1.Visible = btnLocation.Checked = true;
            panelEx2.Visible = btnNavigation.Checked = false;
        }
        private void btn_LocOrNav(object sender, EventArgs e)
        {
            // Both image buttons share this handler and are told apart by sender; any sender other
            // than btnLocation shows the navigation panel.
            if (sender == btnLocation)
            {
                panelEx1.Visible = true;
                panelEx2.Visible = false;
                btnNavigation.Checked = false;
                btnLocation.Checked = true;
            }
            else
            {
                panelEx2.Visible = true;
                panelEx1.Visible = false;
                btnLocation.Checked = false;
                btnNavigation.Checked = true;
            }
        }
        #endregion
        #region RegGps
        public void RegGps()
        {
            // Paired with the removal in Release.
            Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(UpdatePostionInfo);
        }
        #endregion
        #region 处理DXF件
        /// <summary>
        /// 描绘<code>CAD</code>绘图文件对象。
        /// </summary>
        /// <param name="g"></param>
        /// <param name="convertor"></param>
        public void DrawDXF(Graphics g, ScreenPointConvertor convertor)
        {
            // Skipped while IsWorking is false; otherwise the DXF object draws itself with the
            // shared pen, brush and font.
            if (IsWorking == false) return;
            Document.SurveySet.dxf.Draw(g, blackPen, blackBrush, font, convertor);
        }
        #endregion
        #region 加载DXF文件
        /// <summary>
        /// 加载DXF文件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDXF_Click(object sender, EventArgs e)
        {
            // The view is saved into SurveySet so it can be restored after the dialog.
            IsWorking = false;
            Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;
            // DrawDXF is detached and the DXF buffer switched off while the dialog is open.
            this.mapCE1.PaintMapCE -= new DrawObjectHandler(this.DrawDXF);
            Document.SurveySet.dxf.IsDrawBuffer = false;      // 将平面文件《图框》的作图和显示暂时关掉
            frmDXF.Instance.ShowDialog(this);

            // If a DXF is now enabled, Draw is removed and both handlers are re-added so DrawDXF
            // comes before Draw, as in Initialize; otherwise DrawDXF stays detached.
            if (Document.SurveySet.dxf.fPath != null &&
                Document.SurveySet.IsEnableDXFbg == true)
            {
                // 恢复视界
                mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
                mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
                this.mapCE1.PaintMapCE -= new DrawObjectHandler(this.Draw);
                this.mapCE1.PaintMapCE += new DrawObjectHandler(this.DrawDXF);
                this.mapCE1.PaintMapCE += new DrawObjectHandler(this.Draw);
            }
            // 选中点位赋值给测设点
            if (frmDXF.Instance.SelectedPoint != null)
            {
                // A point picked in the drawing becomes the target, with a fixed design-point name
                // and index -1.
                curStakePtIndex = -1;
                Document.SurveySet.StakingPointPoint.PointName = Resources.Label_Txt_DesignPoint;
                Document.SurveySet.StakingPointPoint.Xyh.x = frmDXF.Instance.SelectedPoint.x;
                Document.SurveySet.StakingPointPoint.Xyh.y = frmDXF.Instance.SelectedPoint.y;
                Document.SurveySet.StakingPointPoint.Xyh.h = frmDXF.Instance.SelectedPoint.z;
                lbStakingPtName.Text = Resources.Label_Txt_StakingPointPoint;
                Document.SurveySet.IsStakePointDefined = true;   // 放样点已经设置
            }
            // Buffer drawing and updates resume after the dialog whether or not a point was
            // chosen.
            Document.SurveySet.dxf.IsDrawBuffer = true;
            IsWorking = true;
            mapCE1.BeginDraw();
        }
        #endregion
        #region 释放资源
        /// <summary>
        /// 释放基础资源。
        /// </summary>
        /// <param name="disposing">对于托管资源为true，对于非托管资源为false</param>
        protected override void Dispose(bool disposing)
        {
            // Release runs only when disposing with a non-null components container, so GDI
            // objects and subscriptions are freed on that path only.
            if (disposing && (components != null))
            {
                Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
