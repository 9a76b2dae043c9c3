/*
 * Road cross-section survey screen for a GNSS rover: it shows the rover, the road centre line,
 * stored point libraries and the chosen section on a map canvas, and records surveyed points
 * against that section. Each GPS position event reaches UpdatePostionInfo, which converts the
 * geodetic position to plane coordinates, refreshes the labels, checks the offset from the section
 * line and requests a redraw; the map's paint event then calls Draw, which reads the same X, Y
 * fields. btNext_Click defines the section from a station on the alignment and stores its centre,
 * azimuth and end points in Document.MySet, which Draw, UpdatePostionInfo and both record handlers
 * read. IsWorking gates drawing and position updates and is cleared while setup, modal dialogs or
 * a record run. Initialize attaches the GPS and paint handlers; Release removes them and saves the
 * view into Document.SurveySet for the next opening.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;
using CoordinateGeometry;

namespace ElviTor
{
    /// <summary>
    /// 道路横断测量Control类
    /// </summary>
    public class ctlCrossSection : UserControlEx, IRegGps
    {
        #region        /* 成员变量 */

        /// <summary>
        /// 接收机上天线中心的大地纬度
        /// </summary>
        private double B ;

        /// <summary>
        /// 接收机上天线中心的大地经度
        /// </summary>
        private double L ;

        /// <summary>
        /// 接收机上天线中心的大地高
        /// </summary>
        private double H;

        /// <summary>
        /// 接收机上天线中心的X坐标(平面坐标系)
        /// </summary>
        private double X;

        /// <summary>
        /// 接收机上天线中心的Y坐标(平面坐标系)
        /// </summary>
        private double Y;

        /// <summary>
        /// 接收机上天线中心的H坐标(高程坐标系)
        /// </summary>
        private double h;

        /// <summary>
        /// 当前天线中心在设备屏幕上对应的X坐标
        /// </summary>
        private int x;

        /// <summary>
        /// 当前天线中心在设备屏幕上对应的Y坐标
        /// </summary>
        private int y;

        /// <summary>
        /// 当前行进方向
        /// </summary>
        private double azi = 0.0;

        /// <summary>
        /// 绘GPS流动站点黑色画笔
        /// </summary>
        private Pen blackPen;

        /// <summary>
        /// 绘文本时采用的黑色画刷
        /// </summary>
        private Brush blackBrush;

        /// <summary>
        /// 绘距离是否合格时采用的绿色画刷
        /// </summary>
        private Brush greenBrush;

        /// <summary>
        /// 描述文本信息时的字体
        /// </summary>
        private Font font;

        /// <summary>
        /// 当前显示区域范围的最小X坐标
        /// </summary>
        private double minx;

        /// <summary>
        /// 当前显示区域范围的最小Y坐标
        /// </summary>
        private double miny;

        /// <summary>
        /// 当前显示区域范围的最大X坐标
        /// </summary>
        private double maxx;

        /// <summary>
        /// 当前显示区域范围的最大Y坐标
        /// </summary>
        private double maxy;

        /// <summary>
        /// 平面画面上下显示X坐标还是N坐标
        /// </summary>
        private string NorX;

        /// <summary>
        /// 平面画面上下显示Y坐标还是E坐标
        /// </summary>
        private string EorY;

        /// <summary>
        /// 平面画面上下显示H坐标还是Z坐标
        /// </summary>
        private string ZorH;

        /// <summary>
        /// 平面画面左右显示三维坐标还是X差值均方根
        /// </summary>
        private string dNorX;

        /// <summary>
        /// 平面画面左右显示三维坐标还是Y差值均方根
        /// </summary>
        private string dEorY;

        /// <summary>
        /// 平面画面左右显示三维坐标还是H差值均方根
        /// </summary>
        private string dZorH;
        #endregion

        #region        /* 界面控件 */
        /// <summary>
        /// Designer container; Dispose calls Release and disposes it only when it is non-null, so
        /// the event cleanup depends on this field being set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbRMSH;
        private System.Windows.Forms.Label lbRMSX;
        private System.Windows.Forms.Label lbPostionH;
        private System.Windows.Forms.Label lbPostionX;
        private System.Windows.Forms.Label lbRMSY;
        private System.Windows.Forms.Label lbPostionY;
        /// <summary>
        /// Map canvas: its PaintMapCE event drives Draw and the alignment drawing, and its
        /// PosConvertor holds the centre, scale and rotation that the handlers read and change.
        /// </summary>
        private QUADATIA.UI.Controls.MapCE mapCE1;
        private System.Windows.Forms.TextBox tbPointName;
        private System.Windows.Forms.Label lbRoadCrossSectionSurveyStation;
        private System.Windows.Forms.Label lbDeltaDistance;
        private QUADATIA.UI.Controls.QUADATIAButton btRecord;
        private QUADATIA.UI.Controls.QUADATIAButton btAverage;
        private QUADATIA.UI.Controls.QUADATIAButton btCfg;
        private QUADATIA.UI.Controls.QUADATIAButton btFocusCurrent;
        private QUADATIA.UI.Controls.QUADATIAButton btZoomout;
        private QUADATIA.UI.Controls.QUADATIAButton btZoomin;
        private QUADATIA.UI.Controls.QUADATIAButton btPickPoint;
        private QUADATIA.UI.Controls.QUADATIAButton btRoaddata;
        private QUADATIA.UI.Controls.PanelEx panelLoc;
        private QUADATIA.UI.Controls.PanelEx panelNav;
        private QUADATIA.UI.Controls.ImageButton btnAutoSize;
        private QUADATIA.UI.Controls.ImageButton btnLocation;
        private QUADATIA.UI.Controls.ImageButton btnNavigation;
        private System.Windows.Forms.Label lbRMSH2;
        private QUADATIA.UI.Controls.QUADATIAButton btView;
        #endregion

        /// <summary>
        /// 标记控件正在绘制过程中
        /// </summary>
        public bool IsWorking = true;

        #region /* 构造函数、初始化函数，控件释放函数，加速键注册函数 */

        /// <summary>
        /// 构造函数
        /// </summary>
        public ctlCrossSection()
        {
            // Controls must exist before the station label below is written.
            InitializeComponent();
            // Shows the station of the section kept in Document.MySet, so a section defined
            // earlier is shown again when this control is reopened.
            lbRoadCrossSectionSurveyStation.Text = Properties.Resources.Txt_CurrentCrosssectionStation
                          + Document.MySet.RoadCrossSectionSurveyStation.ToString();
        }

        /// <summary>
        /// 控件设计器生产的代码在此处调用
        /// </summary>
        protected override void Initialize()
        {
            // Pens, brushes and font used by Draw are created here, before Draw is attached to the
            // paint event further down.
            blackPen = new Pen(Color.Black);
            blackBrush = new SolidBrush(Color.Black);
            greenBrush = new SolidBrush(Color.Green);
            font = new Font("宋体", 10f, FontStyle.Regular);
            // Keeps Draw and UpdatePostionInfo idle while the map view and the event subscriptions
            // are being set up.
            IsWorking = false;
            // Restores the view centre, scale and zoom step that Release saved from the previous
            // session.
            mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
            mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
            // The alignment drawing is attached only when centre-line sections are loaded;
            // otherwise btRoaddata_Click attaches it later. Adding it before Draw makes the road
            // paint first, so the rover marks sit on top of it.
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                mapCE1.PaintMapCE += Document.SurveySet.RoadAlignment.Draw;
            }
            mapCE1.PaintMapCE += Draw;
            // From here on every new GPS position calls UpdatePostionInfo.
            RegGps();
            // A next point name is suggested only when the store library already has points.
            if (Document.ProjectData.ListStore.Count > 0)
            {
                tbPointName.Text = Document.SurveySet.PointFamilyName
                          + Document.SurveySet.PointID.ToString();
            }
            // Starts on the navigation panel, which shows the section station, the offset from the
            // section and height RMS.
            panelNav.Visible = btnNavigation.Checked = true;
            panelLoc.Visible = btnLocation.Checked = false;
            IsWorking = true;
            // InitiaNEZ must run before the first label update so the coordinate prefixes are set;
            // the empty GpsPoint then fills the labels once before real data arrives.
            InitiaNEZ();
            UpdatePostionInfo(new GpsPoint());

            //标识正在进行横断测量
            Document.MySet.IsDoingCrossSurvey = true;

        }

        /// <summary>
        /// POpenArea.Controls清空时可在此处释放控件资源
        /// </summary>
        protected override void Release()
        {
            //... 消除绘制委托事件 ...
            Document.GpsMsg.Position.GetNewData -= UpdatePostionInfo;
            // Removing a handler that was never added, as when no alignment was loaded, has no
            // effect on a delegate list.
            mapCE1.PaintMapCE -= Document.SurveySet.RoadAlignment.Draw;
            mapCE1.PaintMapCE -= Draw;

            // Saves the current view so the next Initialize restores the same centre, scale and
            // zoom step.
            Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;

            //标识结束横断测量功能
            Document.MySet.IsDoingCrossSurvey = false;
        }

        /// <summary>
        /// 控件加速键方法
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Several keys map to one action: A and D2 average, Ctrl+Tab and D1 pick the section
            // station, and Space, D3, F2 and Return all record a single point.
            AddKey(btAverage, Keys.A
                , new EventHandler(btAverage_Click), Properties.Resources.TxtDescription_Average);

            AddKey(btPickPoint, Keys.Control | Keys.Tab
                , new EventHandler(btNext_Click), Properties.Resources.TxtDescription_SelectStakePoint);

            AddKey(btRecord, Keys.Space
              , new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);

            // Arrow keys pan the map through MapCE's view methods, while Ctrl+Up and Ctrl+Down
            // zoom through the zoom buttons' handlers.
            AddKey(mapCE1, Keys.Left
             , new EventHandler(mapCE1.ViewLeft), Properties.Resources.TxtDescription_Left);

            AddKey(mapCE1, Keys.Right
                      , new EventHandler(mapCE1.ViewRight), Properties.Resources.TxtDescription_Right);

            AddKey(mapCE1, Keys.Up
                    , new EventHandler(mapCE1.ViewUp), Properties.Resources.TxtDescription_Up);

            AddKey(mapCE1, Keys.Down
                    , new EventHandler(mapCE1.ViewDown), Properties.Resources.TxtDescription_Down);

            AddKey(btZoomin, Keys.Control | Keys.Up
                           , new EventHandler(btZoomin_Click), Properties.Resources.TxtDescription_ZoomIn);

            AddKey(btZoomout, Keys.Control | Keys.Down
                           , new EventHandler(btZoomout_Click), Properties.Resources.TxtDescription_ZoomOut);
            AddKey(btAverage, Keys.D2
                , new EventHandler(btAverage_Click), Properties.Resources.TxtDescription_Average);

            AddKey(btPickPoint, Keys.D1
                , new EventHandler(btNext_Click), Properties.Resources.TxtDescription_SelectStakePoint);

            AddKey(btRecord, Keys.D3
              , new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);
 
            AddKey(btRecord, Keys.F2
              , new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);

            AddKey(btRecord, Keys.Return
              , new EventHandler(btRecord_Click), Properties.Resources.TxtDescription_StorePoint);
            

            // D5 and D6 switch between the coordinate panel and the navigation panel, like the two
            // image buttons.
            AddKey(btnLocation, Keys.D5
                        , new EventHandler(btn_Location_Click), "笔绘画显示坐标");

            AddKey(btnNavigation, Keys.D6
                        , new EventHandler(btn_Navigation_Click), "笔绘画显示城镇距离");

            // V opens the cross-section view; this registration passes no description text.
            AddKey(btView, Keys.V
                , new EventHandler(this.btView_Click));
        }

        #endregion

        #region /* 缺省画屏图形绘制方法(道路放样) */

        /// <summary>
        /// Paint handler attached to mapCE1.PaintMapCE, run on each map redraw with the map's
        /// graphics and screen converter. It sets the map rotation, derives the visible
        /// survey-coordinate box, draws the enabled point libraries and then, only when a receiver
        /// is connected or demo mode is on, the rover mark and heading arrow, the projection onto
        /// the centre line, the tolerance circle, the section line and finally the working area.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, ScreenPointConvertor convertor)
        {
            // Skips the whole paint while setup, a dialog or a record is in progress.
            if (IsWorking == false)//无效转行
            {
                return;
            }
            //判断需要采用稳健方位角还是灵敏方位角
            if (Document.SurveySet.IsRobustAzimuth)
            {
                // azi is kept in a field because the arrow further down uses it; both choices come
                // from the shared direction filter.
                this.azi = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
            }
            else
            {
                this.azi = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
            }
            // Projection results stay 0.0 when no alignment is loaded; the projection drawing
            // below checks for sections again, so these defaults are never drawn.
            double station = 0.0;
            double rX = 0.0;
            double rY = 0.0;
            double azm = 0.0;
            if (Document.SurveySet.RoadAlignment.Sections != null)//中线数据已准备
            {
                // Projects the rover's plane position X, Y onto the centre line, giving the
                // station and the foot point rX, rY; the station is published in SurveySet, and
                // azm is the line direction at that station.
                Document.SurveySet.RoadAlignment.Projection(X, Y, Document.SurveySet.RoadProjectionGoal,
                        ref station, ref rX, ref rY);
                Document.SurveySet.RoadProjectionStation = station;
                azm = Document.SurveySet.RoadAlignment.GetAziAtL(station);
                
            }
            //将窗口中心对准前进方向
            if (Document.SurveySet.IsFixAzi) 
            {
                // Rotation is the negative of the chosen heading so that heading points up: a
                // fixed azimuth, the centre-line direction at the rover's station, or the walking
                // direction when no alignment is loaded; otherwise north stays up.
                mapCE1.PosConvertor.Rotate = -Document.SurveySet.FixAzi;
            }
            else if (Document.SurveySet.IsWalkingDirection) 
            {
                if (Document.SurveySet.RoadAlignment.Sections != null)//对准中线
                {
                    mapCE1.PosConvertor.Rotate = -azm;
                }
                else//对准行进方向
                {
                    mapCE1.PosConvertor.Rotate = -this.azi;
                }
            }
            else
            {
                mapCE1.PosConvertor.Rotate = 0.0;//保持上北 
            }

            //计算当前屏幕可视范围的坐标范围
            double x1 = 0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0, x3 = 0.0, y3 = 0.0, x4 = 0.0, y4 = 0.0;
            // All four screen corners are converted because a rotated view covers a tilted
            // rectangle in survey coordinates; the min and max over the corners give the
            // axis-aligned box containing it, which the libraries and the in-view tests use to
            // skip points off screen. With zero rotation the box matches the screen area.
            convertor.ToSurveyPoint(0, 0, ref x1, ref y1);

            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, 0, ref x2, ref y2);

            convertor.ToSurveyPoint(0, (int)mapCE1.PosConvertor.ParentHeight, ref x3, ref y3);

            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, (int)mapCE1.PosConvertor.ParentHeight, ref x4, ref y4);
            minx = Math.Min(Math.Min(x1, x2), Math.Min(x3, x4));
            maxx = Math.Max(Math.Max(x1, x2), Math.Max(x3, x4));
            miny = Math.Min(Math.Min(y1, y2), Math.Min(y3, y4));
            maxy = Math.Max(Math.Max(y1, y2), Math.Max(y3, y4));

            // Each library is drawn only when its print flag is set, and that flag is copied into
            // Visable first, so Visable is true whenever Draw draws it.
            if (Document.SurveySet.IsPrintStorePtLib)
            {
                Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;
                Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;
                Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
                // Cross-section points share the store library's print, description and name
                // flags.
                Document.ProjectData.ListCrossSection.Visable = Document.SurveySet.IsPrintStorePtLib;
                Document.ProjectData.ListCrossSection.DrawDescription = Document.SurveySet.IsPringDescription;
                Document.ProjectData.ListCrossSection.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListCrossSection.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            if (Document.SurveySet.IsPrintControlPtLib)
            {
                Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
                Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            if (Document.SurveySet.IsPrintStakePtLib)
            {
                Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
                Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
            }

            //-- 如果GPS没有连接且没有启用演示状态,直接退出绘制函数 --
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                // Without a receiver or demo mode, nothing after this point is drawn, including
                // the working area.
                return;
            }

            // x and y hold the rover's screen position; the tolerance circle further down uses
            // them too, so they are set even when the rover is off screen.
            convertor.ToClientPoint(X, Y, ref x, ref y);
            if (true == IsInView(X, Y, minx, miny, maxx, maxy))
            {

                // A small cross, 4 pixels wide and high, marks the rover position.
                g.DrawLine(blackPen, x - 2, y, x + 2, y);
                g.DrawLine(blackPen, x, y - 2, x, y + 2);
                //绘制箭头
                double x1_ = 17, y1_ = 0, x2_ = -6, y2_ = -6, x3_ = -6, y3_ = +6, x4_ = -4, y4_ = 0;
                // Arrow outline in pixels pointing along +x: tip at (17,0), wings at (-6,-6) and
                // (-6,6), notch at (-4,0). newAngle turns it to the heading in screen space, where
                // y grows downward: with azi = 0 and no fixed azimuth, newAngle = -π/2 and the tip
                // (17,0) becomes (0,-17), straight up.
                double newAngle;

                if (Document.SurveySet.IsFixAzi)
                {
                    // With a fixed azimuth the map is rotated by -FixAzi, so the heading is shown
                    // relative to it; in walking-direction mode the map already turns with the
                    // heading, so the arrow points straight up.
                    newAngle = azi - Math.PI / 2.0 - Document.SurveySet.FixAzi;
                }
                else
                {
                    if (Document.SurveySet.IsWalkingDirection)
                        newAngle = -Math.PI / 2.0;
                    else
                        newAngle = azi - Math.PI / 2.0;
                }
                // Standard 2-D rotation of each vertex by newAngle, followed by translation to the
                // rover's screen point.
                double Cs = Math.Cos(newAngle);
                double Sn = Math.Sin(newAngle);
                double xx = x1_;
                x1_ = xx * Cs - y1_ * Sn;
                y1_ = xx * Sn + y1_ * Cs;

                xx = x2_;
                x2_ = xx * Cs - y2_ * Sn;
                y2_ = xx * Sn + y2_ * Cs;

                xx = x3_;
                x3_ = xx * Cs - y3_ * Sn;
                y3_ = xx * Sn + y3_ * Cs;

                xx = x4_;
                x4_ = xx * Cs - y4_ * Sn;
                y4_ = xx * Sn + y4_ * Cs;

                x1_ = x1_ + x;
                y1_ = y1_ + y;
                x2_ = x2_ + x;
                y2_ = y2_ + y;
                x3_ = x3_ + x;
                y3_ = y3_ + y;
                x4_ = x4_ + x;
                y4_ = y4_ + y;

                // Four lines: tip to each wing, then each wing back to the notch, giving the
                // arrowhead shape.
                g.DrawLine(blackPen, (int)x2_, (int)y2_, (int)x1_, (int)y1_);
                g.DrawLine(blackPen, (int)x3_, (int)y3_, (int)x1_, (int)y1_);
                g.DrawLine(blackPen, (int)x2_, (int)y2_, (int)x4_, (int)y4_);
                g.DrawLine(blackPen, (int)x3_, (int)y3_, (int)x4_, (int)y4_);

            }
            if (Document.SurveySet.IsRoadProjection)//道路投影且已装入道路数据
            {
                // Station and offset text sit at the bottom-left, 40 and 20 pixels times
                // Program.scale above the lower edge.
                if (Document.SurveySet.RoadAlignment.Sections != null)
                {
                    //计算投影点到流动站点的距离
                    double distance = Geometry.GetPerDistanceByXYAzi(rX, rY, azm, X, Y);
                    //显示里程和偏离距离
                    g.DrawString(L2K(station), font, blackBrush, 0f, (float)(int)((double)mapCE1.PosConvertor.ParentHeight - 40.0 * Program.scale));
                    // R is the perpendicular distance from the rover to the centre-line direction
                    // azm through the foot point, shown with three decimals; the station above it
                    // is formatted by L2K.
                    g.DrawString("R:" + distance.ToString("#0.000"), font, blackBrush
                            , 0f, (float)(int)((double)mapCE1.PosConvertor.ParentHeight - 20.0 * Program.scale));

                    // A circled cross marks the foot point when it is inside the visible box; x1
                    // and y1 are reused here to hold its screen coordinates.
                    if (true == IsInView(rX, rY, minx, miny, maxx, maxy))
                    {
                        //画小十字
                        convertor.ToClientPoint(rX, rY, ref x1, ref y1);
                        g.DrawEllipse(blackPen, (int)x1 - 3, (int)y1 - 3, 6, 6);
                        g.DrawLine(blackPen, (int)x1, (int)y1 - 3, (int)x1, (int)y1 + 3);
                        g.DrawLine(blackPen, (int)x1 - 3, (int)y1, (int)x1 + 3, (int)y1);
                    }
                    //画垂线
                    double x11 = 0, y11 = 0, x22 = 0, y22 = 0;
                    int xx = 0, yy = 0, x33 = 0, y33 = 0;
                    
                    // The dashed line is drawn between the two points GetP1P2 fills from the
                    // rover, the foot point and the visible box, and only when it returns a
                    // non-zero result.
                    int result = CoordinateGeometry.PowerLine.GetP1P2(X, Y, rX, rY, minx, miny, maxx, maxy, ref x11, ref y11, ref x22, ref y22);

                    if (result != 0)
                    {
                        convertor.ToClientPoint(x11, y11, ref xx, ref yy);
                        convertor.ToClientPoint(x22, y22, ref x33, ref y33);
                        // The dash style is put back to solid right after, because the same pen
                        // draws later solid marks.
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawLine(blackPen, xx, yy, x33, y33);
                        blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }

                }
            }
            // When UpdatePostionInfo has found the rover within the section tolerance, a green
            // circle of radius 10 pixels is drawn around it; this assigns a new green pen to
            // blackPen, and the section-line branch below sets its colour back to black.
            if (Document.MySet.IsCrossSurveyAllowed)
            {
                blackPen = new Pen(Color.Green);
                blackPen.Width = 1.0f;
                g.DrawEllipse(blackPen, x - 10, y - 10, 20, 20);
            }
            // The section line runs between the left and right end points computed in
            // btNext_Click, drawn dashed like the perpendicular.
            if (Document.MySet.IsCrossSectionDefined)
            {
                double x1_ = 0;
                double y1_ = 0;
                double x2_ = 0;
                double y2_ = 0;
                convertor.ToClientPoint(Document.MySet.RoadCrossSectionX1, Document.MySet.RoadCrossSectionY1, ref x1_, ref y1_);
                convertor.ToClientPoint(Document.MySet.RoadCrossSectionX2, Document.MySet.RoadCrossSectionY2, ref x2_, ref y2_);
                blackPen.Color = System.Drawing.Color.Black;
                blackPen.Width = 1.0f;
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawLine(blackPen, (int)x1_, (int)y1_, (int)x2_, (int)y2_);
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }



            // Drawn last, over everything else on the map.
            Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);
        }


        #endregion

        #region /* 三个控制位置变化的按钮函数;缩放按钮 */

        /// <summary>
        /// 设定横断面测量里程
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            // A section can only be defined on a loaded alignment; otherwise a no-data message is
            // shown.
            if (Document.SurveySet.RoadAlignment.Sections!=null)
            {
                // Set before the dialog, so it stays true even when the dialog is cancelled, and
                // Draw and UpdatePostionInfo then use whatever section values are already stored.
                Document.MySet.IsCrossSectionDefined = true;
                if (frmCrossSectionSurveyStation.Instance.ShowDialog(this) == DialogResult.OK)
                {
                    Document.MySet.IsDoingCrossPreview = true;
                    
                    // Stores the centre stake position for the chosen station, read from
                    // GetSidePosAtL; the distance checks and the recorded DistanceOfCenter measure
                    // from this point.
                    Document.SurveySet.RoadAlignment.GetSidePosAtL(Document.MySet.RoadCrossSectionSurveyStation, 0, -1.0,
                        ref Document.MySet.RoadCrossSectionX, ref Document.MySet.RoadCrossSectionY);
                    // Section azimuth is the road direction at the station plus the skew angle
                    // converted from degrees to radians; the tangent-line azimuth is a quarter
                    // turn less. Example: road azimuth 0.5 rad and angle 90° give about 2.071 rad
                    // for the section and 0.5 rad for the tangent line.
                    Document.MySet.RoadCrossSectionAzimuth =
                        Document.SurveySet.RoadAlignment.GetAziAtL(Document.MySet.RoadCrossSectionSurveyStation)
                        + Document.MySet.RoadCrossSectionAngle / 180.0 * Math.PI;
                    Document.MySet.RoadCrossSectionTangentLineAzimuth =
                        Document.MySet.RoadCrossSectionAzimuth - Math.PI * 0.5;
                    // 计算断面宽度
                    double x=0.0,y=0.0;
                    // End points lie WidthLeft and WidthRight from the centre-line point, on
                    // opposite sides along the direction perpendicular to the tangent-line
                    // azimuth. Example: angle 0 with widths 10 and 15 gives (x, y-10) and (x,
                    // y+15).
                    Document.SurveySet.RoadAlignment.GetPosAtL(Document.MySet.RoadCrossSectionSurveyStation, ref x, ref y);
                    double angle= Document.MySet.RoadCrossSectionTangentLineAzimuth;
                    Document.MySet.RoadCrossSectionX1 =
                        x + Document.MySet.RoadCrossSectionWidthLeft * Math.Sin(angle);
                    Document.MySet.RoadCrossSectionY1 =
                        y - Document.MySet.RoadCrossSectionWidthLeft * Math.Cos(angle);
                    Document.MySet.RoadCrossSectionX2 =
                        x - Document.MySet.RoadCrossSectionWidthRight * Math.Sin(angle);
                    Document.MySet.RoadCrossSectionY2 =
                        y + Document.MySet.RoadCrossSectionWidthRight * Math.Cos(angle);

                    lbRoadCrossSectionSurveyStation.Text =Properties.Resources.Txt_CurrentCrosssectionStation
                          + Document.MySet.RoadCrossSectionSurveyStation.ToString();
                    // Redraw so the new section line appears at once.
                    mapCE1.BeginDraw();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoDataInMemory);
            }

        }

        /// <summary>
        /// 放大显示操作
        /// </summary>
        private void btZoomin_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomIn();
        }

        /// <summary>
        /// 缩小显示操作
        /// </summary>
        private void btZoomout_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomOut();
        }

        /// <summary>
        /// 环境设定对话框调用
        /// </summary>
        private void btCfg_Click(object sender, EventArgs e)
        {
            // Pauses drawing and position updates while the settings dialog is open; afterwards
            // the vertex drawing flag is copied to both alignments, the label prefixes are
            // rebuilt, and the labels and map are refreshed with the new settings.
            IsWorking = false;
            frmConfig.Instance.ShowDialog(this);
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }
            if (Document.SurveySet.StakingSection.Sections != null)
            {
                Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }
            IsWorking = true;
            InitiaNEZ();
            UpdatePostionInfo(new GpsPoint());
            mapCE1.BeginDraw();
        }

        /// <summary>
        /// 将测量部位移动到屏幕的中心
        /// </summary>
        private void btFocusCurrent_Click(object sender, EventArgs e)
        {
            // Centres the map on the rover's current plane position, computed as in
            // UpdatePostionInfo except that antenna height is not subtracted; only the plane x and
            // y are used.
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            //----------------------------------------
            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            double x = 0.0, y = 0.0, h = 0.0;

            Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
            x -= Document.ProjectData.truckpt.Dx;
            y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;
            mapCE1.PosConvertor.CenterX = x;
            mapCE1.PosConvertor.CenterY = y;
            mapCE1.BeginDraw();
        }

        #endregion
         
        #region /* 测量记录函数实现  */
        /// <summary>
        /// 单点测量实现函数，如果设有设计中线时，投影处理
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            // A record needs a receiver or demo mode, a GPS epoch newer than the last one
            // recorded, and either passing tolerances or the user's confirmation, where Cancel is
            // the default button.
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            // PassMiliSecond equal to the value saved at the last record means no new position has
            // arrived since, so the same epoch would be stored twice.
            if (Document.GpsMsg.Position.PassMiliSecond == Document.SurveySet.RecordMsgPassedMillSeconds)
            {

                MessageBox.Show("更新数据后,再进行测量操作!");
                return;
            }
            if (IsToleranceChecked() == false)
            {
                DialogResult dlg = MessageBox.Show(Properties.Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dlg == DialogResult.Cancel)
                {
                    return;
                }
            }
            // Disables the button and pauses drawing and position updates while the point is
            // taken; both are restored after the dialog whether or not a point is stored.
            btRecord.Enabled = false;
            IsWorking = false;
            //---------------------------------------- 提取测量所需的各种数据 --
            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            // Hantenna keeps the height after the datum shift; H then becomes the ground height by
            // removing the antenna height.
            double Hantenna = H;
            H -= Document.EnvironmentSet.AntCurrent.AntH;
            int solutionStatus = (int)Document.GpsMsg.Position.Data.PositionType;
            double rXrms = Document.GpsMsg.Position.Data.XRms;
            double rYrms = Document.GpsMsg.Position.Data.YRms;
            double rHrms = Document.GpsMsg.Position.Data.HRms;
            DateTime dateTime = Document.GpsMsg.Time.Data;
            // Marks this epoch as used, even if the user later cancels the point dialog.
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;

            // Plane coordinates for the confirmation text, shifted by truckpt like the live
            // display.
            double x = 0.0, y = 0.0, h = 0.0;
            Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
            x -= Document.ProjectData.truckpt.Dx;
            y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;

            // Dms values format latitude and longitude in the information string.
            Dms dmsB = new Dms();
            dmsB.Radian = B;
            Dms dmsL = new Dms();
            dmsL.Radian = L;

            //基本信息
            string infomation = NorX + x.ToString("F3") + "   "
                                + EorY + y.ToString("F3") + "   "
                                + ZorH + h.ToString("F4") + "   "
                                + dNorX + rXrms.ToString("F4") + "   "
                                + dEorY + rYrms.ToString("F4") + "   "
                                + dZorH + rHrms.ToString("F4") + "   "
                                + dmsB.ToString(Dms.StringType.SecondOnly, true, true) + "   "
                                + dmsL.ToString(Dms.StringType.SecondOnly, true, false) + "   "
                                + "Hpole" + H.ToString("F3") + "m"
                                + Properties.Resources.Txt_AntennaHeight
                                + Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("F3")
                                + "m"
                                + Properties.Resources.Txt_SolutionStatus
                                + Info.TypeToExplaination(solutionStatus) + "   "
                                + Properties.Resources.Txt_Time + dateTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Only when the point dialog returns OK is a point built and stored; the dialog
            // supplies the name, the station and the centre-point flag.
            if (frmCrossSectionPointInfo.Instance.ShowDialog(this, infomation) == DialogResult.OK)
            {
                // Recomputes x, y, h without the truckpt shift, so the shift is applied exactly
                // once for the stored coordinates further down.
                H = Hantenna - Document.EnvironmentSet.AntCurrent.AntH;
                Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
                CrossSectionPoint pt = new CrossSectionPoint();
                pt.PointName = frmCrossSectionPointInfo.Instance.PointName; //点名
                pt.Station = frmCrossSectionPointInfo.Instance.Station;
                // The projection and the centre offset below use x, y with the truckpt shift
                // applied, as the displayed position does.
                if (Document.SurveySet.RoadAlignment.Sections != null)
                {
                    double station = 0.0, rX = 0.0, rY = 0.0;
                    Document.SurveySet.RoadAlignment.Projection(x - Document.ProjectData.truckpt.Dx, y - Document.ProjectData.truckpt.Dy, Document.SurveySet.RoadProjectionGoal,
                          ref station, ref rX, ref rY);
                    // xyhToStation is the alignment station of the point's projection, filled only
                    // when an alignment is loaded.
                    pt.xyhToStation = station;
                }
                //到横断面中桩的距离
                pt.DistanceOfCenter = Geometry.GetPerDistanceByXYAzi(Document.MySet.RoadCrossSectionX, Document.MySet.RoadCrossSectionY,
                    Document.MySet.RoadCrossSectionTangentLineAzimuth, x - Document.ProjectData.truckpt.Dx, y - Document.ProjectData.truckpt.Dy);
                // A point flagged as the centre stake gets distance 0 regardless of its measured
                // offset.
                if (frmCrossSectionPointInfo.Instance.IsCenterPoint)
                {
                    pt.DistanceOfCenter = 0.0;
                }
                pt.Blh84.B = B;
                pt.Blh84.L = L;
                pt.Blh84.H = H;

                x -= Document.ProjectData.truckpt.Dx;
                y -= Document.ProjectData.truckpt.Dy;
                h -= Document.ProjectData.truckpt.Dh;
                pt.Xyh.x = x; pt.Xyh.y = y; pt.Xyh.h = h;

                pt.AntHeight = Document.EnvironmentSet.AntCurrent.AntH; //天线高
                pt.Solution = solutionStatus;//卫星数目 先用解状态替换
                pt.Xrms = rXrms;
                pt.Yrms = rYrms;
                pt.Hrms = rHrms;
                // A single measurement has one time, used as both start and end time.
                pt.StoreTime[0] = pt.StoreTime[1] = dateTime.ToString("yyyy-MM-dd HH:mm:ss");

                // Added to the in-memory list that Draw paints, then passed to AppendFile.
                Document.ProjectData.ListCrossSection.Add(pt);
                Document.ProjectData.ListCrossSection.AppendFile(pt);
            }
            btRecord.Enabled = true;
            IsWorking = true;
            mapCE1.BeginDraw();
            // The suggested name is refreshed from PointFamilyName and PointID, only when the
            // store library has points.
            if (Document.ProjectData.ListStore.Count > 0)
            {
                tbPointName.Text = Document.SurveySet.PointFamilyName
                          + Document.SurveySet.PointID.ToString();
            }
            // Set whether or not a point was stored; this flag lets btView_Click open the section
            // view.
            Document.MySet.IsDoingCrossPreview = true;
        }

        /// <summary>
        /// 平均测量函数实现.
        /// </summary>
        private void btAverage_Click(object sender, System.EventArgs e)
        {

            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            // frmAverage supplies averaged BLH and XYH, DeltaX, DeltaY, DeltaH, AverageTime and
            // the begin and end times; only the solution type is checked against SolutionTolerance
            // here, with the same confirmation prompt as a single record.
            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                //-- 平均成果质量判断 --
                if ((int)frmAverage.Instance.PositionType > (int)Document.SurveySet.SolutionTolerance)
                {
                    DialogResult dlg = MessageBox.Show(Properties.Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (dlg == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                //----------------------------------------
                Dms dmsB = new Dms();
                dmsB.Radian = frmAverage.Instance.AverageBLH.B;
                Dms dmsL = new Dms();
                dmsL.Radian = frmAverage.Instance.AverageBLH.L;
                string infomation = NorX + frmAverage.Instance.AverageXYH.x.ToString("F3") + "   " +
                        EorY + frmAverage.Instance.AverageXYH.y.ToString("F3") + "   " +
                        ZorH + frmAverage.Instance.AverageXYH.h.ToString("F4") + "   " +
                        dNorX + frmAverage.Instance.DeltaX.ToString("F4") + "   " +
                        dEorY + frmAverage.Instance.DeltaY.ToString("F4") + "   " +
                        dZorH + frmAverage.Instance.DeltaH.ToString("F4") + "   " +
                        dmsB.ToString(Dms.StringType.SecondOnly, true, true) + "   " +
                        dmsL.ToString(Dms.StringType.SecondOnly, true, false) + "   " +
                        "H" + frmAverage.Instance.AverageBLH.H.ToString("F3") + "m   " +
                        Properties.Resources.Txt_SolutionStatus + Properties.Resources.Txt_SolutionType_Averaged + "   " +
                        Properties.Resources.Txt_AverageTimes + frmAverage.Instance.AverageTime.ToString() +"   "+
                        Properties.Resources.Txt_BeginTime + frmAverage.Instance.DtBegin.ToString() + "   " +
                        Properties.Resources.Txt_EndTime + frmAverage.Instance.DtEnd.ToString() + "   " +
                        Properties.Resources.Txt_AntennaHeight + Document.EnvironmentSet.AntCurrent.PoleVerticalHeight.ToString("F3");
                if (frmCrossSectionPointInfo.Instance.ShowDialog(this, infomation) == DialogResult.OK)
                {
                    CrossSectionPoint pt = new CrossSectionPoint();
                    pt.PointName = frmCrossSectionPointInfo.Instance.PointName; //点名
                    pt.Station = frmCrossSectionPointInfo.Instance.Station;
                    //到横断面中桩的距离
                    pt.DistanceOfCenter = Geometry.GetPerDistanceByXYAzi(Document.MySet.RoadCrossSectionX, Document.MySet.RoadCrossSectionY,
                        Document.MySet.RoadCrossSectionTangentLineAzimuth, frmAverage.Instance.AverageXYH.x, frmAverage.Instance.AverageXYH.y);
                    // Same centre-point rule as a single record; the averaged XYH is stored as
                    // frmAverage returns it, with no truckpt shift or alignment projection applied
                    // here.
                    if (frmCrossSectionPointInfo.Instance.IsCenterPoint)
                    {
                        pt.DistanceOfCenter = 0.0;
                    }
                    pt.Blh84.B = frmAverage.Instance.AverageBLH.B;
                    pt.Blh84.L = frmAverage.Instance.AverageBLH.L;
                    pt.Blh84.H = frmAverage.Instance.AverageBLH.H;
                    pt.Xyh = frmAverage.Instance.AverageXYH;

                    pt.AntHeight = Document.EnvironmentSet.AntCurrent.AntH; //天线高
                    pt.Solution = (int)frmAverage.Instance.PositionType;//卫星数目 先用解状态替换
                    pt.Xrms = frmAverage.Instance.DeltaX;
                    pt.Yrms = frmAverage.Instance.DeltaY;
                    pt.Hrms = frmAverage.Instance.DeltaH;
                    // Begin and end times of the averaging window fill the two StoreTime slots.
                    pt.StoreTime[0] = frmAverage.Instance.DtBegin.ToString("yyyy-MM-dd HH:mm:ss");
                    pt.StoreTime[1] = frmAverage.Instance.DtEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    pt.AverageTimes = frmAverage.Instance.AverageTime;


                    Document.ProjectData.ListCrossSection.Add(pt);
                    Document.ProjectData.ListCrossSection.AppendFile(pt);

                    mapCE1.BeginDraw();
                    if (Document.ProjectData.ListStore.Count > 0)
                    {
                        tbPointName.Text = Document.SurveySet.PointFamilyName
                                  + Document.SurveySet.PointID.ToString();
                    }
                    // Unlike btRecord_Click, the preview flag is set here only after a point is
                    // stored.
                    Document.MySet.IsDoingCrossPreview = true;
                }
            }
        }
        #endregion
         
        #region /*View横断 */
        /// <summary>
        /// Opens frmShowTransect1 with this control as Boss, only when an alignment is loaded and a
        /// record attempt has set IsDoingCrossPreview; otherwise a message tells which is missing.
        /// </summary>
        private void btView_Click(object sender, EventArgs e)
        {
            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                if (Document.MySet.IsDoingCrossPreview) 
                {
                    frmShowTransect1 frm = new frmShowTransect1();
                    frm.Boss = this;
                    frm.ShowDialog();
                }
                else 
                {
                    MessageBox.Show(Properties.Resources.Msg_NoDataGathered, Properties.Resources.Msg_Title_Warning, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoDataInMemory);
            }
        }
        #endregion
         
        /// <summary>
        /// 相应GPS实时信息更新事件
        /// </summary>
        private void UpdatePostionInfo(GpsPoint msg)
        {
            // GPS events are ignored while drawing and updates are paused.
            if (this.IsWorking == false)
                return;

            // The body runs through Invoke so the labels and the map are changed on the control's
            // UI thread, whichever thread raises the position event.
            EventHandler eh = delegate
            {
                // Same conversion chain as the record handlers: subtract the Regulate datum shift,
                // subtract antenna height, project to plane coordinates, then subtract the truckpt
                // offset. Results go to the X, Y, h fields that Draw reads.
                B = msg.Blh84.B - Document.ProjectData.Regulate.Db;
                L = msg.Blh84.L - Document.ProjectData.Regulate.Dl;
                H = msg.Blh84.H - Document.ProjectData.Regulate.Dh;


                H -= Document.EnvironmentSet.AntCurrent.AntH;

                Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
                X -= Document.ProjectData.truckpt.Dx;
                Y -= Document.ProjectData.truckpt.Dy;
                h -= Document.ProjectData.truckpt.Dh;
                // May recentre the map before the redraw at the end of this update.
                AutoAdjustView(mapCE1.PosConvertor, X, Y);

                // Without receiver or demo mode the position labels show NaN in BLH mode or bare
                // prefixes in plane mode.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        lbPostionX.Text = "NaN";
                        lbPostionY.Text = "NaN";
                        lbPostionH.Text = "NaN";
                    }
                    else
                    {
                        lbPostionX.Text = NorX;
                        lbPostionY.Text = EorY;
                        lbPostionH.Text = ZorH;
                    }
                    
                    lbRMSX.Text = "NaN";
                    lbRMSY.Text = "NaN";
                    lbRMSH.Text = "NaN";
                    lbRMSH2.Text = "NaN";
                }
                else
                {
                    // BLHorXYH 0 selects latitude, longitude and height; any other value selects
                    // plane coordinates with the N/E/Z or X/Y/H prefixes.
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        lbPostionX.Text = "B:" + QUADATIA.Data.Dms.ToString(B, Dms.StringType.SecondOnly, true, true);
                        lbPostionY.Text = "L:" + QUADATIA.Data.Dms.ToString(L, Dms.StringType.SecondOnly, true, false);
                        lbPostionH.Text = "H:" + H.ToString("F3");
                    }
                    else
                    {
                        lbPostionX.Text = NorX + X.ToString("F3");
                        lbPostionY.Text = EorY + Y.ToString("F3");
                        lbPostionH.Text = ZorH + h.ToString("F4");
                    }
                }
                    
                // The RMS labels are written from msg after either branch; lbRMSH2 repeats dH on
                // the navigation panel.
                lbRMSX.Text = "dX:" + msg.XRms.ToString("F3");
                lbRMSY.Text = "dY:" + msg.YRms.ToString("F3");
                lbRMSH.Text = "dH:" + msg.HRms.ToString("F4");
                lbRMSH2.Text = "dH:" + msg.HRms.ToString("F4");

                // 横断测量提示是否距离检查范围内
                if (Document.MySet.IsCrossSectionDefined)
                {
                    // Signed distance of the rover from the line through the centre stake at
                    // RoadCrossSectionAzimuth, the cross product of the offset with the direction
                    // (cos az, sin az) in (X, Y). Example: azimuth 0 and an offset of 5 in X and
                    // 0.2 in Y give 0.2.
                    double y_dist = (Y - Document.MySet.RoadCrossSectionY) * Math.Cos(Document.MySet.RoadCrossSectionAzimuth) -
                              (X - Document.MySet.RoadCrossSectionX) * Math.Sin(Document.MySet.RoadCrossSectionAzimuth);

                    // Inclusive tolerance test; IsCrossSurveyAllowed turns on the green circle in
                    // Draw.
                    if (Math.Abs(y_dist) <= Document.SurveySet.CrossSectionSurveyTolerance)
                    {
                        Document.MySet.IsCrossSurveyAllowed = true;
                    }
                    else
                    {
                        Document.MySet.IsCrossSurveyAllowed = false;
                    }
                    this.lbDeltaDistance.Text = Properties.Resources.Txt_CurrentCrosssectionDistance
                       + y_dist.ToString("F3");
                }

                // Requests a repaint, which calls Draw with the new X and Y.
                mapCE1.BeginDraw();
            };
            // Exceptions from Invoke, such as when the control's window handle no longer exists,
            // are caught and dropped, so that one update is skipped.
            try
            {
                this.Invoke(eh);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Formats a station in metres as K, kilometres, plus sign, metres with three decimals.
        /// Example: 12345.678 gives K12+345.678, and -1500.5 gives K-1+500.500, the sign placed
        /// before the kilometres of the absolute value.
        /// </summary>
        private string L2K(double L)
        {
            bool negative = false;
            if (L < 0.0)
            {
                L = -L;
                negative = true;
            }
            // The integer cast truncates, so the metre remainder stays below 1000.
            int km = (int)(L / 1000.0);
            L -= km * 1000;
            if (negative == true)
            {
            return "K-" + km.ToString() + "+" + L.ToString("F3");
            }
            else
            {
            return "K" + km.ToString() + "+" + L.ToString("F3");
            }

        }

        #region /* 多种环境变换判断方法 */
        /// <summary>
        /// True when the current position meets all quality limits: height RMS against
        /// VRMSTolerance, X and Y RMS against HRMSTolerance, and a PositionType value no greater
        /// than SolutionTolerance; a value equal to its limit passes.
        /// </summary>
        public bool IsToleranceChecked()
        {
            if (Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance
                || Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance
                || Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance)
            {
                return false;
            }
            if ((int)Document.GpsMsg.Position.Data.PositionType > (int)Document.SurveySet.SolutionTolerance)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inclusive box test: a point lying on an edge counts as visible.
        /// </summary>
        public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            if (px > maxx || px < minx || py < miny || py > maxy)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recentres the map on the position read straight from Document.GpsMsg when it is outside
        /// the view box; it also stores that epoch in RecordMsgPassedMillSeconds, so btRecord_Click
        /// then waits for a newer epoch.
        /// </summary>
        public void AutoAdjustView(ScreenPointConvertor convertor)
        {

            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                return;
            }
            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;


            double x = 0.0, y = 0.0, h = 0.0;
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            Document.BLH2XYh(B, L, H, ref x, ref y, ref h);
            x -= Document.ProjectData.truckpt.Dx;
            y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;
            double minx, miny, maxx, maxy;
            // The view box spans half the parent size divided by scale on each side of the centre,
            // height along X and width along Y. Example: centre (1000, 2000), parent 300 high and
            // 200 wide, scale 2 give X 925 to 1075 and Y 1950 to 2050.
            minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
            if (!IsInView(x, y, minx, miny, maxx, maxy))
            {
                mapCE1.PosConvertor.CenterX = x;
                mapCE1.PosConvertor.CenterY = y;
            }
        }

        /// <summary>
        /// Called on each GPS update with the rover's plane position: IsKeepFocusCurrent puts the
        /// rover at the centre every time, while IsAutoFocusCurrent recentres only when the rover
        /// leaves the box computed as in the other overload.
        /// </summary>
        public void AutoAdjustView(ScreenPointConvertor convertor, double X, double Y)
        {
            if (Document.SurveySet.IsKeepFocusCurrent)
            {
                mapCE1.PosConvertor.CenterX = X;
                mapCE1.PosConvertor.CenterY = Y;
            }
            else if (Document.SurveySet.IsAutoFocusCurrent)
            {
                double minx, miny, maxx, maxy;
                minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
                miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
                maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
                maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
                if (!IsInView(X, Y, minx, miny, maxx, maxy))
                {
                    mapCE1.PosConvertor.CenterX = X;
                    mapCE1.PosConvertor.CenterY = Y;
                }
            }
        }
        #endregion

        private void btRoaddata_Click(object sender, EventArgs e)
        {
            // Pauses drawing and updates while the road data dialog is open.
            IsWorking = false;
            if (frmRoadData.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (Document.SurveySet.RoadAlignment.Sections!=null)
                {
                    // Each handler is removed before it is added so it is attached once and the
                    // alignment drawing runs before Draw, including when Initialize ran with no
                    // alignment and attached only Draw.
                    mapCE1.PaintMapCE -= Document.SurveySet.RoadAlignment.Draw;
                    mapCE1.PaintMapCE += Document.SurveySet.RoadAlignment.Draw;
                    mapCE1.PaintMapCE -= Draw;
                    mapCE1.PaintMapCE += Draw;
                    // A new alignment resets the section and stake sampling stations to the start
                    // station L0 of its first section; the section label is cleared until a new
                    // section is picked.
                    Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
                    frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
                    lbRoadCrossSectionSurveyStation.Text = "";
                    mapCE1.BeginDraw();
                }
            }
            IsWorking = true;
        }


        #region  按钮切换
        /// <summary>
        /// Same panel switch as btn_InformationChange, reached through the D6 key.
        /// </summary>
        private void btn_Navigation_Click(object sender, EventArgs e) 
        {
            panelLoc.Visible = btnLocation.Checked = false;
            panelNav.Visible = btnNavigation.Checked = true;
        }

        /// <summary>
        /// Same panel switch as btn_InformationChange, reached through the D5 key.
        /// </summary>
        private void btn_Location_Click(object sender, EventArgs e)
        {
            panelLoc.Visible = btnLocation.Checked =true;
            panelNav.Visible = btnNavigation.Checked = false;
        }

        /// <summary>
        /// Wired to both image buttons' Click: the sender's panel is shown and checked, the other
        /// hidden and unchecked.
        /// </summary>
        private void btn_InformationChange(object sender, EventArgs e)
        {
            panelLoc.Visible = btnLocation.Checked = (sender == btnLocation);
            panelNav.Visible = btnNavigation.Checked = (sender == btnNavigation);
        }
        #endregion

        #region - btnAutoSize_Click 视图缩放，扩大到显示整个工程 -
        /// <summary>
        /// 视图缩放，扩大到显示整个工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoSize_Click(object sender, EventArgs e)
        {
            // Builds the union of the extents of the enabled, non-empty point libraries and the
            // rover position; boolflag records whether the box has been seeded, so the first
            // source sets it and later ones widen it. If nothing contributes, all bounds stay 0.0.
            double maxx = 0.0;
            double minx = 0.0;
            double maxy = 0.0;
            double miny = 0.0;
            bool boolflag = false;
            if (Document.SurveySet.IsPrintStorePtLib && Document.ProjectData.ListStore.Count > 0)
            {
                if (!boolflag)
                {
                    maxx = Document.ProjectData.ListStore.Xmax;
                    minx = Document.ProjectData.ListStore.Xmin;
                    maxy = Document.ProjectData.ListStore.Ymax;
                    miny = Document.ProjectData.ListStore.Ymin;
                    boolflag = true;
                }
                else
                {
                    maxx = Math.Max(maxx, Document.ProjectData.ListStore.Xmax);
                    minx = Math.Min(minx, Document.ProjectData.ListStore.Xmin);
                    maxy = Math.Max(maxy, Document.ProjectData.ListStore.Ymax);
                    miny = Math.Min(miny, Document.ProjectData.ListStore.Ymin);
                }
            }
            // The cross-section list is gated by IsPrintControlPtLib and its own count.
            if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListCrossSection.Count > 0)
            {
                if (!boolflag)
                {
                    maxx = Document.ProjectData.ListCrossSection.Xmax;
                    minx = Document.ProjectData.ListCrossSection.Xmin;
                    maxy = Document.ProjectData.ListCrossSection.Ymax;
                    miny = Document.ProjectData.ListCrossSection.Ymin;
                    boolflag = true;
                }
                else
                {
                    maxx = Math.Max(maxx, Document.ProjectData.ListCrossSection.Xmax);
                    minx = Math.Min(minx, Document.ProjectData.ListCrossSection.Xmin);
                    maxy = Math.Max(maxy, Document.ProjectData.ListCrossSection.Ymax);
                    miny = Math.Min(miny, Document.ProjectData.ListCrossSection.Ymin);
                }
            }
            if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListControl.Count > 0)
            {
                if (!boolflag)
                {
                    maxx = Document.ProjectData.ListControl.Xmax;
                    minx = Document.ProjectData.ListControl.Xmin;
                    maxy = Document.ProjectData.ListControl.Ymax;
                    miny = Document.ProjectData.ListControl.Ymin;
                    boolflag = true;
                }
                else
                {
                    maxx = Math.Max(maxx, Document.ProjectData.ListControl.Xmax);
                    minx = Math.Min(minx, Document.ProjectData.ListControl.Xmin);
                    maxy = Math.Max(maxy, Document.ProjectData.ListControl.Ymax);
                    miny = Math.Min(miny, Document.ProjectData.ListControl.Ymin);
                }
            }
            if (Document.SurveySet.IsPrintStakePtLib && Document.ProjectData.ListStake.Count > 0)
            {
                if (!boolflag)
                {
                    maxx = Document.ProjectData.ListStake.Xmax;
                    minx = Document.ProjectData.ListStake.Xmin;
                    maxy = Document.ProjectData.ListStake.Ymax;
                    miny = Document.ProjectData.ListStake.Ymin;
                    boolflag = true;
                }
                else
                {
                    maxx = Math.Max(maxx, Document.ProjectData.ListStake.Xmax);
                    minx = Math.Min(minx, Document.ProjectData.ListStake.Xmin);
                    maxy = Math.Max(maxy, Document.ProjectData.ListStake.Ymax);
                    miny = Math.Min(miny, Document.ProjectData.ListStake.Ymin);
                }
            }

            // The rover counts only when connected with a position type other than NoPosition, or
            // in demo mode; its position is converted like the live display, with antenna height
            // subtracted.
            if ((Document.EnvironmentSet.Gps.IsConnected
                && Document.GpsMsg.Position.Data.PositionType
                    != QUADATIA.GpsPositionType.NoPosition)
                || Document.EnvironmentSet.Gps.IsDemo == true)
            {
                XYH XYHRover = new XYH();
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref XYHRover.x, ref XYHRover.y, ref XYHRover.h);
                XYHRover.x -= Document.ProjectData.truckpt.Dx;
                XYHRover.y -= Document.ProjectData.truckpt.Dy;
                if (boolflag == false)
                {
                    maxx = minx = XYHRover.x;
                    maxy = miny = XYHRover.y;
                    boolflag = true;
                }
                else
                {
                    maxx = Math.Max(maxx, XYHRover.x);
                    minx = Math.Min(minx, XYHRover.x);
                    maxy = Math.Max(maxy, XYHRover.y);
                    miny = Math.Min(miny, XYHRover.y);
                }
            }
            // The resulting box goes to MapCE.AutoAdjustView, then the map is repainted.
            mapCE1.AutoAdjustView(minx, maxx, miny, maxy);
            mapCE1.BeginDraw();
        }
        #endregion - btnAutoSize_Click 视图缩放，扩大到显示整个工程 -

        #region        /* Gps注册及显示标记初始化 */
        /// <summary>
        /// 注册Gps更新事件
        /// </summary>
        public void RegGps()
        {
            // Paired with the removal in Release; each extra call adds another subscription, so
            // UpdatePostionInfo would then run more than once per event.
            Document.GpsMsg.Position.GetNewData += UpdatePostionInfo;
        }

        /// <summary>
        /// 初始化显示标记
        /// </summary>
        private void InitiaNEZ()
        {
            // Prefixes follow IsShowXYH: the NEZcoordinate helpers give the coordinate prefixes,
            // and the RMS prefixes are dX, dY, dH for XYH display or dN, dE, dZ otherwise. These
            // fields feed the position labels and both record information strings.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);

            if (Document.SurveySet.IsShowXYH)
            {
                dNorX = "dX:";
                dEorY = "dY:";
                dZorH = "dH:";
            }
            else
            {
                dNorX = "dN:";
                dEorY = "dE:";
                dZorH = "dZ:";
            }
        }

        #endregion

        #region        /* 组件设计器生成的代码 */

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Release runs only on explicit disposal with the designer container present, so the
            // GPS and paint subscriptions are removed and the view saved before the components are
            // disposed.
            if (disposing && (components != null))
            {
                Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panelLoc holds the position and RMS labels, panelNav the station, the
        /// section distance and the second height RMS label, and each button's Click is wired to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCrossSection));
            this.lbRMSH = new System.Windows.Forms.Label();
            this.lbRMSX = new System.Windows.Forms.Label();
            this.lbPostionH = new System.Windows.Forms.Label();
            this.lbPostionX = new System.Windows.Forms.Label();
            this.lbRMSY = new System.Windows.Forms.Label();
            this.lbPostionY = new System.Windows.Forms.Label();
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.tbPointName = new System.Windows.Forms.TextBox();
            this.lbRoadCrossSectionSurveyStation = new System.Windows.Forms.Label();
            this.lbDeltaDistance = new System.Windows.Forms.Label();
            this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPickPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRoaddata = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelLoc = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.panelNav = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lbRMSH2 = new System.Windows.Forms.Label();
            this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
            this.btnLocation = new QUADATIA.UI.Controls.ImageButton();
            this.btnNavigation = new QUADATIA.UI.Controls.ImageButton();
            this.btView = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelLoc.SuspendLayout();
            this.panelNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRMSH
            // 
            resources.ApplyResources(this.lbRMSH, "lbRMSH");
            this.lbRMSH.Name = "lbRMSH";
            // 
            // lbRMSX
            // 
            resources.ApplyResources(this.lbRMSX, "lbRMSX");
            this.lbRMSX.Name = "lbRMSX";
            // 
            // lbPostionH
            // 
            resources.ApplyResources(this.lbPostionH, "lbPostionH");
            this.lbPostionH.Name = "lbPostionH";
            // 
            // lbPostionX
            // 
            resources.ApplyResources(this.lbPostionX, "lbPostionX");
            this.lbPostionX.Name = "lbPostionX";
            // 
            // lbRMSY
            // 
            resources.ApplyResources(this.lbRMSY, "lbRMSY");
            this.lbRMSY.Name = "lbRMSY";
            // 
            // lbPostionY
            // 
            resources.ApplyResources(this.lbPostionY, "lbPostionY");
            this.lbPostionY.Name = "lbPostionY";
            // 
            // mapCE1
            // 
            this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mapCE1, "mapCE1");
            this.mapCE1.Name = "mapCE1";
            this.mapCE1.ScaleIndex = 28;
            // 
            // tbPointName
            // 
            resources.ApplyResources(this.tbPointName, "tbPointName");
            this.tbPointName.Name = "tbPointName";
            // 
            // lbRoadCrossSectionSurveyStation
            // 
            resources.ApplyResources(this.lbRoadCrossSectionSurveyStation, "lbRoadCrossSectionSurveyStation");
            this.lbRoadCrossSectionSurveyStation.Name = "lbRoadCrossSectionSurveyStation";
            // 
            // lbDeltaDistance
            // 
            resources.ApplyResources(this.lbDeltaDistance, "lbDeltaDistance");
            this.lbDeltaDistance.Name = "lbDeltaDistance";
            // 
            // btRecord
            // 
            this.btRecord.AsSwitch = false;
            this.btRecord.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btRecord.ButtonBackground")));
            this.btRecord.ButtonBorder = true;
            this.btRecord.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btRecord.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btRecord.ButtonBorderWidth = 1;
            this.btRecord.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btRecord.ButtonTransparanceBackground = false;
            this.btRecord.Checked = false;
            this.btRecord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btRecord.FlatApperance = false;
            this.btRecord.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btRecord, "btRecord");
            this.btRecord.Name = "btRecord";
            this.btRecord.Click += new System.EventHandler(this.btRecord_Click);
            // 
            // btAverage
            // 
            this.btAverage.AsSwitch = false;
            this.btAverage.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btAverage.ButtonBackground")));
            this.btAverage.ButtonBorder = true;
            this.btAverage.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btAverage.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btAverage.ButtonBorderWidth = 1;
            this.btAverage.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btAverage.ButtonTransparanceBackground = false;
            this.btAverage.Checked = false;
            this.btAverage.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btAverage.FlatApperance = false;
            this.btAverage.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btAverage, "btAverage");
            this.btAverage.Name = "btAverage";
            this.btAverage.Click += new System.EventHandler(this.btAverage_Click);
            // 
            // btCfg
            // 
            this.btCfg.AsSwitch = false;
            this.btCfg.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCfg.ButtonBackground")));
            this.btCfg.ButtonBorder = true;
            this.btCfg.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btCfg.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCfg.ButtonBorderWidth = 1;
            this.btCfg.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCfg.ButtonTransparanceBackground = false;
            this.btCfg.Checked = false;
            this.btCfg.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCfg.FlatApperance = false;
            this.btCfg.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btCfg, "btCfg");
            this.btCfg.Name = "btCfg";
            this.btCfg.Click += new System.EventHandler(this.btCfg_Click);
            // 
            // btFocusCurrent
            // 
            this.btFocusCurrent.AsSwitch = false;
            this.btFocusCurrent.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btFocusCurrent.ButtonBackground")));
            this.btFocusCurrent.ButtonBorder = true;
            this.btFocusCurrent.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btFocusCurrent.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btFocusCurrent.ButtonBorderWidth = 1;
            this.btFocusCurrent.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btFocusCurrent.ButtonTransparanceBackground = false;
            this.btFocusCurrent.Checked = false;
            this.btFocusCurrent.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btFocusCurrent.FlatApperance = false;
            this.btFocusCurrent.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btFocusCurrent, "btFocusCurrent");
            this.btFocusCurrent.Name = "btFocusCurrent";
            this.btFocusCurrent.Click += new System.EventHandler(this.btFocusCurrent_Click);
            // 
            // btZoomout
            // 
            this.btZoomout.AsSwitch = false;
            this.btZoomout.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btZoomout.ButtonBackground")));
            this.btZoomout.ButtonBorder = true;
            this.btZoomout.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btZoomout.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btZoomout.ButtonBorderWidth = 1;
            this.btZoomout.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btZoomout.ButtonTransparanceBackground = false;
            this.btZoomout.Checked = false;
            this.btZoomout.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btZoomout.FlatApperance = false;
            resources.ApplyResources(this.btZoomout, "btZoomout");
            this.btZoomout.ForeColor = System.Drawing.Color.Black;
            this.btZoomout.Name = "btZoomout";
            this.btZoomout.Click += new System.EventHandler(this.btZoomout_Click);
            // 
            // btZoomin
            // 
            this.btZoomin.AsSwitch = false;
            this.btZoomin.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btZoomin.ButtonBackground")));
            this.btZoomin.ButtonBorder = true;
            this.btZoomin.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btZoomin.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btZoomin.ButtonBorderWidth = 1;
            this.btZoomin.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btZoomin.ButtonTransparanceBackground = false;
            this.btZoomin.Checked = false;
            this.btZoomin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btZoomin.FlatApperance = false;
            resources.ApplyResources(this.btZoomin, "btZoomin");
            this.btZoomin.ForeColor = System.Drawing.Color.Black;
            this.btZoomin.Name = "btZoomin";
            this.btZoomin.Click += new System.EventHandler(this.btZoomin_Click);
            // 
            // btPickPoint
            // 
            this.btPickPoint.AsSwitch = false;
            this.btPickPoint.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPickPoint.ButtonBackground")));
            this.btPickPoint.ButtonBorder = true;
            this.btPickPoint.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btPickPoint.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPickPoint.ButtonBorderWidth = 1;
            this.btPickPoint.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPickPoint.ButtonTransparanceBackground = false;
            this.btPickPoint.Checked = false;
            this.btPickPoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPickPoint.FlatApperance = false;
            resources.ApplyResources(this.btPickPoint, "btPickPoint");
            this.btPickPoint.ForeColor = System.Drawing.Color.Black;
            this.btPickPoint.Name = "btPickPoint";
            this.btPickPoint.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btRoaddata
            // 
            this.btRoaddata.AsSwitch = false;
            this.btRoaddata.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btRoaddata.ButtonBackground")));
            this.btRoaddata.ButtonBorder = true;
            this.btRoaddata.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btRoaddata.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btRoaddata.ButtonBorderWidth = 1;
            this.btRoaddata.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btRoaddata.ButtonTransparanceBackground = false;
            this.btRoaddata.Checked = false;
            this.btRoaddata.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btRoaddata.FlatApperance = false;
            this.btRoaddata.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btRoaddata, "btRoaddata");
            this.btRoaddata.Name = "btRoaddata";
            this.btRoaddata.Click += new System.EventHandler(this.btRoaddata_Click);
            // 
            // panelLoc
            // 
            this.panelLoc.BoardColor = System.Drawing.Color.Black;
            this.panelLoc.BoardLine = true;
            this.panelLoc.Controls.Add(this.lbPostionX);
            this.panelLoc.Controls.Add(this.lbPostionY);
            this.panelLoc.Controls.Add(this.lbRMSY);
            this.panelLoc.Controls.Add(this.lbPostionH);
            this.panelLoc.Controls.Add(this.lbRMSX);
            this.panelLoc.Controls.Add(this.lbRMSH);
            resources.ApplyResources(this.panelLoc, "panelLoc");
            this.panelLoc.Name = "panelLoc";
            // 
            // panelNav
            // 
            this.panelNav.BoardColor = System.Drawing.Color.Black;
            this.panelNav.BoardLine = true;
            this.panelNav.Controls.Add(this.lbRMSH2);
            this.panelNav.Controls.Add(this.lbDeltaDistance);
            this.panelNav.Controls.Add(this.lbRoadCrossSectionSurveyStation);
            resources.ApplyResources(this.panelNav, "panelNav");
            this.panelNav.Name = "panelNav";
            // 
            // lbRMSH2
            // 
            resources.ApplyResources(this.lbRMSH2, "lbRMSH2");
            this.lbRMSH2.Name = "lbRMSH2";
            // 
            // btnAutoSize
            // 
            this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
            this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnAutoSize.ChangeCheckWhenClick = true;
            this.btnAutoSize.Checked = false;
            this.btnAutoSize.DrawFocusLine = true;
            this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnAutoSize.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageDisabled")));
            this.btnAutoSize.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnAutoSize.ImageEnabled")));
            this.btnAutoSize.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAutoSize.IsCheckButton = false;
            resources.ApplyResources(this.btnAutoSize, "btnAutoSize");
            this.btnAutoSize.MoveText = true;
            this.btnAutoSize.Name = "btnAutoSize";
            this.btnAutoSize.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnAutoSize.Space = 2;
            this.btnAutoSize.TransparenceImage = false;
            this.btnAutoSize.Click += new System.EventHandler(this.btnAutoSize_Click);
            // 
            // btnLocation
            // 
            this.btnLocation.BorderColor = System.Drawing.Color.Black;
            this.btnLocation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLocation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnLocation.ChangeCheckWhenClick = false;
            this.btnLocation.Checked = false;
            this.btnLocation.DrawFocusLine = false;
            this.btnLocation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnLocation.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLocation.ImageDisabled")));
            this.btnLocation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLocation.ImageEnabled")));
            this.btnLocation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLocation.IsCheckButton = true;
            resources.ApplyResources(this.btnLocation, "btnLocation");
            this.btnLocation.MoveText = true;
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLocation.Space = 2;
            this.btnLocation.TransparenceImage = false;
            this.btnLocation.Click += new System.EventHandler(this.btn_InformationChange);
            // 
            // btnNavigation
            // 
            this.btnNavigation.BorderColor = System.Drawing.Color.Black;
            this.btnNavigation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnNavigation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnNavigation.ChangeCheckWhenClick = false;
            this.btnNavigation.Checked = false;
            this.btnNavigation.DrawFocusLine = false;
            this.btnNavigation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnNavigation.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnNavigation.ImageDisabled")));
            this.btnNavigation.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnNavigation.ImageEnabled")));
            this.btnNavigation.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNavigation.IsCheckButton = true;
            resources.ApplyResources(this.btnNavigation, "btnNavigation");
            this.btnNavigation.MoveText = true;
            this.btnNavigation.Name = "btnNavigation";
            this.btnNavigation.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnNavigation.Space = 2;
            this.btnNavigation.TransparenceImage = false;
            this.btnNavigation.Click += new System.EventHandler(this.btn_InformationChange);
            // 
            // btView
            // 
            this.btView.AsSwitch = false;
            this.btView.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btView.ButtonBackground")));
            this.btView.ButtonBorder = true;
            this.btView.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btView.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btView.ButtonBorderWidth = 1;
            this.btView.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btView.ButtonTransparanceBackground = false;
            this.btView.Checked = false;
            this.btView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btView.FlatApperance = false;
            this.btView.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btView, "btView");
            this.btView.Name = "btView";
            this.btView.Click += new System.EventHandler(this.btView_Click);
            // 
            // ctlCrossSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btView);
            this.Controls.Add(this.btnNavigation);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btnAutoSize);
            this.Controls.Add(this.btRoaddata);
            this.Controls.Add(this.btPickPoint);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.btAverage);
            this.Controls.Add(this.btCfg);
            this.Controls.Add(this.btFocusCurrent);
            this.Controls.Add(this.btZoomout);
            this.Controls.Add(this.btZoomin);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.tbPointName);
            this.Controls.Add(this.panelNav);
            this.Controls.Add(this.panelLoc);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlCrossSection";
            this.panelLoc.ResumeLayout(false);
            this.panelNav.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
