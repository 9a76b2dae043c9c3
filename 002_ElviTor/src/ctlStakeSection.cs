/*
 * Runs a stake-out screen that guides the user from the live GPS position to a stake point on a
 * design line held in Document.SurveySet.StakingSection. GPS data reaches UpdatePostionInfo
 * through the event that RegGps subscribes to. That method converts each position to local X/Y/h,
 * refreshes the label panels, and works out ahead/back and left/right (or north/south and
 * east/west) offsets to the stake point. It then writes them into Program's direction fields, sets
 * the stake-out and reminder flags, plays sounds and asks the map to repaint. Draw, hooked onto
 * the map's PaintMapCE event, reads the same fields and flags to rotate and auto-zoom the map and
 * to draw point libraries, the heading arrow, the projection marker and the stake target.
 * IsWorking gates the update and paint paths while dialogs run; Initialize sets up the hooks and
 * state, and Release undoes them and writes the map view back into SurveySet for the next opening.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Win32;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using CoordinateGeometry;
using RoadAlgorithm;

using AutoDXF;
using System.Drawing;

namespace ElviTor
{
	public partial class ctlStakeSection : QUADATIA.UI.Controls.UserControlEx, IRegGps
    {
        #region Variables
        /// <summary>
        /// When false, Draw, DrawDXF and UpdatePostionInfo return at once. Handlers that open
        /// dialogs or rebuild the design line clear it first and set it again afterwards, so a GPS
        /// event or repaint cannot run against half-changed settings. Initialize clears it on entry
        /// and sets it only after the pens, hooks and labels are ready.
        /// </summary>
        public bool IsWorking = true;//点沿存储坐标等动作不能突然中断，否则出现数据存储错误

        //当前位置
        double B = 0;
        /// <summary>
        /// With B, these hold the latest position in geodetic form after the project Regulate
        /// offsets are subtracted, and H also has the antenna height removed. X, Y and h below are
        /// the plane coordinates from Document.BLH2XYh minus the truckpt offsets; Draw, AutoZoom
        /// and the navigation math all read these, never the raw GPS data.
        /// </summary>
        double L = 0;
        double H = 0;
        double X = 0;
        double Y = 0;
        double h = 0;

        /// <summary>
        /// Written by convertor.ToClientPoint on every Draw; they are the pixel centre for the
        /// small cross and the heading arrow, so they are stale between paints.
        /// </summary>
        int x;
        int y;//当前位置的屏幕坐标

        /// <summary>
        /// Refreshed at the start of every Draw from the direction filter, choosing the robust or
        /// the sensitive value by IsRobustAzimuth. It sets the map rotation in walking-direction
        /// mode when no design line exists, and it orients the heading arrow unless
        /// walking-direction mode pins the arrow upward.
        /// </summary>
        double azi;

        /// <summary>
        /// Created in Initialize and released in Release. blackPen is shared by Draw and DrawDXF,
        /// and Draw briefly changes its colour and dash style; each change is put back to black,
        /// solid and width 1 before the next drawing step uses the pen.
        /// </summary>
        System.Drawing.Pen blackPen;
        System.Drawing.Brush blackBrush;
        System.Drawing.Brush greenBrush;
        System.Drawing.Brush redBrush;
        System.Drawing.Font font;

        //当前地图视野范围
        double minx;
        /// <summary>
        /// View bounds in survey coordinates, recomputed by Draw from the four screen corners.
        /// Because the map may be rotated, they form the axis-aligned box around the rotated view,
        /// so points just outside the screen can still count as visible to IsInView.
        /// </summary>
        double miny;
        double maxx;
        double maxy;

        /// <summary>
        /// Signed perpendicular distance from the position to the design line. Draw sets it from
        /// the projection for the on-screen bias text, and UpdatePostionInfo recomputes it and then
        /// subtracts the stake's side offset. btRecord_Click copies whichever value was written
        /// last into record.OffSet.
        /// </summary>
        double Dist;//当前位置到设计线的垂距

        /// <summary>
        /// Label prefixes for the plane coordinates, produced by InitiaNEZ from IsShowXYH.
        /// Initialize and btCfg_Click call InitiaNEZ before UpdatePostionInfo so the labels get the
        /// current prefixes.
        /// </summary>
        string NorX;
        string EorY;
        string ZorH;

        /// <summary>
        /// Filled by reference from StakingSection.Projection. Draw reads IsOutOfRange to show
        /// either the out-of-range message or the projected station. When IsLine is true,
        /// SimpleSection.Projection is used instead, and both flags keep whatever values they last
        /// had.
        /// </summary>
        bool IsOutOfRange;
        bool isStraight;

        #endregion

        #region Construction
        /// <summary>
        /// Only builds the designer controls; pens, paint hooks, GPS registration and label state
        /// are all set up later in Initialize.
        /// </summary>
        public ctlStakeSection()
        {
            InitializeComponent();

        }
        #endregion

        #region Initialization
        /// <summary>
        /// Prepares the screen each time it is shown. It creates drawing resources, restores the
        /// saved map view, and hooks paint handlers in a fixed order: section, then DXF, then Draw,
        /// so later layers paint over earlier ones. It then subscribes to GPS data, shows the
        /// navigation panel and fills the labels once.
        /// </summary>
        protected override void Initialize()
        {
            // Keeps the paint and GPS handlers idle while the hooks below are being attached,
            // since a paint or GPS event may arrive before setup finishes.
            IsWorking = false;
            blackPen = new System.Drawing.Pen(System.Drawing.Color.Black);
            blackBrush = new System.Drawing.SolidBrush(Color.Black);
            greenBrush = new System.Drawing.SolidBrush(Color.Green);
            redBrush = new System.Drawing.SolidBrush(Color.Red);
            font = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Regular);

            // Restores the centre, scale factor and scale index that Release or btDXF_Click saved,
            // so the view survives leaving and reopening this screen.
            this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
            this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

            // Section drawing is hooked only when section data exists and a receiver is connected
            // or in demo mode. Removing a handler that was never added is a no-op for a C# event,
            // so the removal branch is harmless on a first opening.
            if (Document.SurveySet.StakingSection.Sections != null)//如果已经导入剖面数据
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo) //如果没有连接gps
                {
                    this.mapCE1.PaintMapCE -= Document.SurveySet.StakingSection.Draw;//则去掉绘制剖面的委托，不绘制剖面
                }
                else
                {
                    // Added before DrawDXF and Draw, so the design line paints beneath them;
                    // multicast handlers run in subscription order.
                    this.mapCE1.PaintMapCE += Document.SurveySet.StakingSection.Draw;
                }
            }

            // The DXF background is drawn only when a file path is set and the DXF background
            // option is on. It is hooked before Draw so positions and markers appear on top of it.
            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)//如果之前选中的dxf文件存在，则绘制dxf
            {
                this.mapCE1.PaintMapCE += this.DrawDXF;
            }

            this.mapCE1.PaintMapCE += Draw;

            #region 初始化东北表达方式和自然东北方式
            // Subscribes UpdatePostionInfo to new position data; Release removes the same handler.
            RegGps();
            if (Document.EnvironmentSet.Gps.IsConnected)
            {
                // When a real receiver is connected (not in demo), two hold-type log requests are
                // merged into the analyzer: GPS position and tracking info, each built with the
                // arguments 1 and false.
                RequestLog[] logInfoRequest = new RequestLog[2];
                logInfoRequest[0] = new RequestLog(LogData.GpsPosition, LogType.Hold, 1, false);
                logInfoRequest[1] = new RequestLog(LogData.TrackInfo, LogType.Hold, 1, false);
                Document.Analyzer.MixLog(logInfoRequest);
            }
            //填写各输入框的初始值
            if (Document.ProjectData.ListStore.Count > 0)
            {
                // The next point name is the family prefix plus the current ID. For example,
                // family "P" and ID 12 give "P12". It is filled only once stored points exist.
                this.tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            }
            // Shows the current stake station in K format through L2K; for example, 1250.5 shows
            // as K1+250.500.
            lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);//桩号
            #endregion
            // Opens in navigation mode: panelEx2 (guidance) is shown and panelEx1 (coordinates and
            // RMS) is hidden, the same state btn_Navigation_Click sets.
            panelEx1.Visible = false;
            btnLocation.Checked = false;
            panelEx2.Visible = true;
            btnNavigation.Checked = true;
            // IsWorking must be true before this call, because UpdatePostionInfo returns at once
            // while it is false. The empty GpsPoint fills every label once before real data
            // arrives.
            this.IsWorking = true;
            InitiaNEZ();
            UpdatePostionInfo(new GpsPoint());
        }
        #endregion

        #region 释放托管资源
        /// <summary>
        /// Reverses Initialize. It disposes the drawing resources, stops any sound, unhooks the
        /// section, DXF and Draw handlers and the GPS event, and saves the map centre, scale factor
        /// and scale index into SurveySet. The designer Dispose calls it only when disposing with a
        /// component container present.
        /// </summary>
        protected override void Release()
        {
            this.blackPen.Dispose();
            this.blackBrush.Dispose();
            this.greenBrush.Dispose();
            this.font.Dispose();
            // Stops a stake or reminder sound that UpdatePostionInfo may have started, so it does
            // not keep playing after the screen closes.
            MySoundPlayer.Stop();

            if (Document.SurveySet.StakingSection.Sections != null)
            {
                this.mapCE1.PaintMapCE -= Document.SurveySet.StakingSection.Draw;
            }

            // Unsubscribing here stops later GPS events from calling into this control after it is
            // released.
            Document.GpsMsg.Position.GetNewData -= UpdatePostionInfo;
            this.mapCE1.PaintMapCE -= this.Draw;
            this.mapCE1.PaintMapCE -= this.DrawDXF;
            // Saved so the next Initialize, or another screen that reads these settings, can
            // restore this exact view.
            Document.SurveySet.CurrentX = this.mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = this.mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = this.mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = this.mapCE1.ScaleIndex;
        }
        #endregion

        #region Register Accelerator

        /// <summary>
        /// Binds keys to the same handlers the buttons use, often several keys per action. A and D2
        /// average; Ctrl+Tab and D1 pick a stake point; Space, D3, F2 and Return store a point;
        /// Ctrl+Up and Ctrl+Down zoom; D5 and D6 switch panels. The last argument is the help text
        /// for each key.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(this.btAverage, Keys.A, this.btAverage_Click, Properties.Resources.TxtDescription_Average);
            base.AddKey(this.btPickPoint, Keys.Tab | Keys.Control, this.btNext_Click, Properties.Resources.TxtDescription_SelectStakePoint);
            base.AddKey(this.btRecord, Keys.Space, this.btRecord_Click, Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(this.btZoomin, Keys.Up | Keys.Control, this.btZoomin_Click, Properties.Resources.TxtDescription_ZoomIn);
            base.AddKey(this.btZoomout, Keys.Down | Keys.Control, this.btZoomout_Click, Properties.Resources.TxtDescription_ZoomOut);
            base.AddKey(this.btAverage, Keys.D2, this.btAverage_Click, Properties.Resources.TxtDescription_Average);
            base.AddKey(this.btPickPoint, Keys.D1, this.btNext_Click, Properties.Resources.TxtDescription_SelectStakePoint);
            base.AddKey(this.btRecord, Keys.D3, this.btRecord_Click, Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(this.btRecord, Keys.F2, this.btRecord_Click, Properties.Resources.TxtDescription_StorePoint);
            base.AddKey(this.btRecord, Keys.Return, this.btRecord_Click, Properties.Resources.TxtDescription_StorePoint);
            // All four arrow keys call the same Play handler. Only their help texts differ; the
            // handler itself does not read which key was pressed.
            base.AddKey(this, Keys.Left, Play, "按下<←>键向测量者指出前方向");
            base.AddKey(this, Keys.Right, Play, "按下<→>键向测量者指出后方向");
            base.AddKey(this, Keys.Up, Play, "按下<↑>键向测量者指出左手方向");
            base.AddKey(this, Keys.Down, Play, "按下<↓>键向测量者指出右手方向");
            base.AddKey(this.btnLocation, Keys.D5, this.btn_Location_Click, "按下<5>键切换成定位模式");
            base.AddKey(this.btnNavigation, Keys.D6, this.btn_Navigation_Click, "按下<6>键切换成导航模式");
        }
        #endregion

        #region Play
        /// <summary>
        /// Does nothing until a stake line is defined; otherwise it calls Program.Navigate.
        /// UpdatePostionInfo keeps Program.DirtA, DirtB, DistX and DistY updated on each GPS event
        /// while a stake line is defined.
        /// </summary>
        private void Play(object sender, EventArgs e)
        {
            if (Document.SurveySet.IsStakeLineDefined)
            {
                Program.Navigate();
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Paint handler for the map. In order, it gets the heading, projects the position onto the
        /// design line, sets rotation and auto-zoom, finds the view bounds, draws the point
        /// libraries, then the heading arrow, the projection and bias, the stake target and the
        /// work area. Several early returns when no receiver is connected or in demo mode skip
        /// every later layer, including the work area.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, ScreenPointConvertor convertor)
        {
            // Skips painting while a dialog or rebuild is in progress, because fields such as X, Y
            // and the section data may be half updated.
            if (!IsWorking)
            {
                return;
            }

            // The robust and sensitive azimuths come from the same direction filter; the setting
            // chooses which one drives the arrow and the walking-direction rotation.
            if (Document.SurveySet.IsRobustAzimuth)
            {
                this.azi = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
            }
            else
            {
                this.azi = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
            }

            // Outputs of the projection. When no section data is loaded they stay 0, and so does
            // azidym, which the walking-direction rotation then uses only if sections exist.
            double projbx = 0;//投影点x
            double projby = 0;//投影点y
            double projbm = 0;//投影点桩号
            double plx = 0;//直线绘制原点屏幕坐标
            double ply = 0;
            double azidym = 0;
            if (Document.SurveySet.StakingSection.Sections != null)
            {
                // A single straight section is projected through a SimpleSection built from its
                // start point and its midpoint, taken at L0 + Length/2. For example, L0 = 100 and
                // Length = 40 give the point at station 120.
                if (IsLine())//当默认开始n=n1=n2，即设计线所有分量都为0时
                {
                    double xx = 0;
                    double yy = 0;
                    Document.SurveySet.StakingSection.GetPosAtL(Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length / 2.0, ref xx, ref yy);
                    SimpleSection section = new SimpleSection(Document.SurveySet.StakingSection.Sections[0].L0, Document.SurveySet.StakingSection.Sections[0].XA, Document.SurveySet.StakingSection.Sections[0].YA, xx, yy);
                    section.Projection(X, Y, ref projbm, ref projbx, ref projby);
                }
                else
                {
                    // General case: projects onto the full section chain toward RoadProjectionGoal
                    // and returns the station, the foot point, and whether that foot lies on a
                    // straight part or outside the range.
                    Document.SurveySet.StakingSection.Projection(X, Y, Document.SurveySet.RoadProjectionGoal, ref projbm, ref projbx, ref projby, ref isStraight, ref IsOutOfRange);
                }
                // Publishes the projected station into SurveySet so other code sees the value this
                // paint computed.
                Document.SurveySet.RoadProjectionStation = projbm;
                // Design azimuth at the projected station; it feeds both the walking-direction
                // rotation and the perpendicular bias distance below.
                azidym = Document.SurveySet.StakingSection.GetAziAtL(projbm);//projbm桩号处的设计方位角
            }
            #region 设置地图旋转角
            // Rotation priority: a fixed azimuth, then walking direction (design azimuth at the
            // projection, or the device heading when no design line exists), otherwise 0 so the
            // map is unrotated. Rotate always takes the negated azimuth.
            if (Document.SurveySet.IsFixAzi)
            {
                this.mapCE1.PosConvertor.Rotate = -Document.SurveySet.FixAzi;
            }
            else if (Document.SurveySet.IsWalkingDirection)
            {
                if (Document.SurveySet.StakingSection.Sections != null)
                {
                    this.mapCE1.PosConvertor.Rotate = -azidym;
                }
                else
                {
                    this.mapCE1.PosConvertor.Rotate = -azi;
                }
            }
            else
            {
                this.mapCE1.PosConvertor.Rotate = 0;
            }
            #endregion
            #region 自动缩放到合适大小
            // Auto-zoom needs both a design line and a defined stake point, because AutoZoom
            // frames the current position together with StakingPointLine.
            if (Document.SurveySet.IsAutoScale && Document.SurveySet.StakingSection.Sections != null && Document.SurveySet.IsStakeLineDefined)
            {
                this.AutoZoom(this.mapCE1.ScaleIndex);
            }
            #endregion
            #region 寻找设计点或数据点光标中心点所对应地图上的最小最大坐标，以通过找出地图边界以画出地图上没有的东西
            // The four screen corners are converted back to survey coordinates. With a rotated
            // map, the corners' min and max give a box that fully covers the visible area.
            double px11 = 0, py11 = 0;
            double px22 = 0, py22 = 0;
            double px33 = 0, py33 = 0;
            double px44 = 0, py44 = 0;
            convertor.ToSurveyPoint(0, 0, ref px11, ref py11);//从左上角转换成地图对应的测量坐标
            convertor.ToSurveyPoint((int)this.mapCE1.PosConvertor.ParentWidth, 0, ref px22, ref py22);//从右上角转换
            convertor.ToSurveyPoint(0, (int)this.mapCE1.PosConvertor.ParentHeight, ref px33, ref py33);//从左下角转换
            convertor.ToSurveyPoint((int)this.mapCE1.PosConvertor.ParentWidth, (int)this.mapCE1.PosConvertor.ParentHeight, ref px44, ref py44);//从右下角转换
            // Axis-aligned bounds of the rotated view. Library drawing, IsInView checks and line
            // clipping below all test against this box.
            minx = System.Math.Min(System.Math.Min(px11, px22), System.Math.Min(px33, px44));
            maxx = System.Math.Max(System.Math.Max(px11, px22), System.Math.Max(px33, px44));
            miny = System.Math.Min(System.Math.Min(py11, py22), System.Math.Min(py33, py44));
            maxy = System.Math.Max(System.Math.Max(py11, py22), System.Math.Max(py33, py44));
            #endregion
            #region 绘制存储点
            // Each library layer is drawn only when its display switch is on. The return inside
            // ends the whole Draw, not just this layer, when no receiver is connected or in demo
            // mode.
            if (Document.SurveySet.IsPrintStorePtLib)//若显示存储点开关开着
            {
                //在跑线界面中若Gps不处于连接状态或则demo状态，存储点，控制点和桩点将不显示在地图上,
                //依据是之前的测试结果和跑线界面中gps不处于这两个状态中的一个，导致qtd文件不能标记，故必然导致存储点等不能显示
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    return;
                }
                // Library visibility and label options are copied from SurveySet just before
                // drawing, so changes made in the settings dialog take effect on the next paint.
                Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;//存储点可见性
                Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;//存储点的描述可见性
                Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;//存储点的名称可见性
                Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            #endregion
            #region 绘制控制点
            // Same pattern as stored points: the switch gates drawing, and the connection check
            // returns from the whole Draw.
            if (Document.SurveySet.IsPrintControlPtLib)
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    return;
                }
                Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
                Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            #endregion
            #region 绘制桩点
            if (Document.SurveySet.IsPrintStakePtLib) {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo) {
                    return;
                }
                Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
                Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
            }
            #endregion
            #region 若当前gps不处于连接状态则退出
            // Everything after this point depends on a live position in X and Y, so without a
            // connected or demo receiver nothing more is drawn.
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {//接收机不处于连接状态或Demo状态（shifting等可能处于))
                return;
            }
            #endregion

            // Maps the plane position to pixels in x and y, which the cross and the arrow below
            // are centred on.
            convertor.ToClientPoint(X, Y, ref x, ref y);//（x，y）为该点屏幕画图坐标,转成客户端屏幕上的坐标

            #region 若测量点在地图范围之内则绘制屏幕锥尖
            // The cross and arrow are drawn only when the position lies inside the view box;
            // otherwise the pixel values could fall far off screen.
            if (IsInView(X, Y, minx, miny, maxx, maxy))
            {
                g.DrawLine(blackPen, x - 2, y, x + 2, y);
                g.DrawLine(blackPen, x, y - 2, x, y + 2);

                // Arrow outline in pixels with its nose along +x: tip at (17,0), back corners at
                // (-6,-6) and (-6,6), notch at (-4,0). The points are rotated by angle and moved
                // to (x,y).
                double px0 = 17;
                double py0 = 0;
                double px1 = -6;
                double py1 = -6;
                double px2 = -6;
                double py2 = 6;
                double px3 = -4;
                double py3 = 0;
                double angle = 0;
                // With a fixed map azimuth, the arrow angle is the heading minus that azimuth and
                // minus π/2. In walking-direction mode the map already turns with travel, so the
                // arrow is pinned to -π/2 (straight up on screen). Otherwise the heading minus π/2
                // is used on the unrotated map.
                if (Document.SurveySet.IsFixAzi)
                {
                    angle = azi - Math.PI / 2 - Document.SurveySet.FixAzi;
                }
                else if (Document.SurveySet.IsWalkingDirection)
                {
                    angle = -Math.PI / 2;
                }
                else
                {
                    angle = azi - Math.PI / 2;
                }
                //按angle 角度选装px0--px3这些点，以画出一个屏幕图标代表一个方位的箭头。
                double tempx;
                // Standard 2-D rotation. Worked case, angle = -π/2: cos = 0 and sin = -1, so the
                // tip (17,0) becomes (0,-17), which is 17 pixels above the position since screen y
                // grows downward.
                double coa = System.Math.Cos(angle);
                double sia = System.Math.Sin(angle);
                tempx = px0;
                px0 = tempx * coa - py0 * sia;
                py0 = tempx * sia + py0 * coa;
                tempx = px1;
                px1 = tempx * coa - py1 * sia;
                py1 = tempx * sia + py1 * coa;
                tempx = px2;
                px2 = tempx * coa - py2 * sia;
                py2 = tempx * sia + py2 * coa;
                tempx = px3;
                px3 = tempx * coa - py3 * sia;
                py3 = tempx * sia + py3 * coa;
                px0 += x;
                py0 += y;
                px1 += x;
                py1 += y;
                px2 += x;
                py2 += y;
                px3 += x;
                py3 += y;
                //因为当地面地图积比较大，数值较大，超出绘图部件所能绘出的数字范围时，可能出现画不出来的情况
                //所以先转成int
                g.DrawLine(blackPen, (int)px1, (int)py1, (int)px0, (int)py0);
                g.DrawLine(blackPen, (int)px2, (int)py2, (int)px0, (int)py0);
                g.DrawLine(blackPen, (int)px1, (int)py1, (int)px3, (int)py3);
                g.DrawLine(blackPen, (int)px2, (int)py2, (int)px3, (int)py3);
            }
            #endregion

            #region 绘制投影符号和桩号与设计位置偏离距离
            /*在导航界面中，如果没有指明桩点跑线，且选择了投影到桩线按钮，
             * 则当位置点处于测量缓和曲线上时，从位置点向测量线画垂线，绘制出测量缓和曲线上设计桩号与投影点的偏离值，
             *当位置点若处于设计缓和曲线内，则显示该值，反之则不显示
             */
            if (Document.SurveySet.IsRoadProjection && Document.SurveySet.StakingSection.Sections != null && Document.SurveySet.IsStakeLineDefined)
            {
                // Perpendicular distance from the position to the line through the projected foot
                // point with the design azimuth; it is shown as the bias text with four decimals.
                Dist = Geometry.GetPerDistanceByXYAzi(projbx, projby, azidym, X, Y);
                //如果投影点不处于测量那段缓和曲线之间
                if (this.IsOutOfRange)
                {
                    // Text rows sit 40 and 20 scaled pixels above the bottom edge of the map,
                    // using Program.scale. The station row shows either the out-of-range message
                    // or the projected station in K format.
                    g.DrawString(Properties.Resources.Out_of_StakeRange, font, redBrush, 0, (float)(int)(this.mapCE1.PosConvertor.ParentHeight - 40 * Program.scale));
                }
                else//如果投影点处于测量那段缓和曲线之间
                {
                    g.DrawString(L2K(projbm), font, blackBrush, 0, (float)(int)(this.mapCE1.PosConvertor.ParentHeight - 40 * Program.scale));
                }
                g.DrawString(Properties.Resources.Label_Text_Bias + Dist.ToString("f4"), font, blackBrush, 0, (float)(int)(this.mapCE1.PosConvertor.ParentHeight - 20 * Program.scale));
                // Marks the foot of the perpendicular with a circle of radius 3 and a cross, only
                // when that foot is inside the view box.
                if (IsInView(projbx, projby, minx, miny, maxx, maxy))
                {
                    convertor.ToClientPoint(projbx, projby, ref plx, ref ply);
                    g.DrawEllipse(blackPen, (int)plx - 3, (int)ply - 3, 6, 6);
                    g.DrawLine(blackPen, (int)plx, (int)ply - 3, (int)plx, (int)ply + 3);
                    g.DrawLine(blackPen, (int)plx - 3, (int)ply, (int)plx + 3, (int)ply);
                }

                double xx1 = 0;
                double yy1 = 0;
                double xx2 = 0;
                double yy2 = 0;
                int px1 = 0;
                int py1 = 0;
                int px2 = 0;
                int py2 = 0;
                // PowerLine.GetP1P2 is called with the position, the foot point and the view
                // bounds, and returns two endpoints. The dashed connecting line is drawn only when
                // it returns a nonzero value.
                if (PowerLine.GetP1P2(X, Y, projbx, projby, minx, miny, maxx, maxy, ref xx1, ref yy1, ref xx2, ref yy2) != 0)
                {
                    convertor.ToClientPoint(xx1, yy1, ref px1, ref py1);
                    convertor.ToClientPoint(xx2, yy2, ref px2, ref py2);
                    // The shared pen is switched to dashes for this one line and set back to solid
                    // at once, because later circles and crosses and DrawDXF also use it.
                    this.blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(blackPen, px1, py1, px2, py2);
                    this.blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                }
            }
            #endregion

            #region 绘制桩点位置
            // Stake target section: it needs a defined stake point and a design line, and it
            // repeats the connection check, which ends the whole Draw when no receiver is
            // connected or in demo mode.
            if (Document.SurveySet.IsStakeLineDefined && Document.SurveySet.StakingSection.Sections != null)//若桩点跑线已定义且设计线存在
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    return;
                }
                int ssx = 0;
                int ssy = 0;
                // StakingPointLine is cast to HDPoint here and elsewhere to read its Xyh
                // coordinates; btNext_Click and btDXF_Click write the same fields.
                convertor.ToClientPoint(((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y, ref ssx, ref ssy);//转到屏幕上的客户坐标
                //若桩点在当前地图上可见
                if (this.IsInView(((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y, minx, miny, maxx, maxy))
                {
                    // UpdatePostionInfo sets IsStakeoutOk and IsStakeReminderOn from distance
                    // thresholds. Red rings mean within the stake-out tolerance and green rings
                    // within the reminder tolerance. Both use radii 20, 30 and 40 pixels around
                    // the stake.
                    if (Document.SurveySet.IsStakeoutOk)//桩满足精度点收阈值内
                    {
                        blackPen.Color = Color.Red;//画个宏观的桩表示当前位置离桩点很近了
                        g.DrawEllipse(blackPen, ssx - 20, ssy - 20, 40, 40);
                        g.DrawEllipse(blackPen, ssx - 30, ssy - 30, 60, 60);
                        g.DrawEllipse(blackPen, ssx - 40, ssy - 40, 80, 80);
                    }
                    else if (Document.SurveySet.IsStakeReminderOn)//若满足提醒阈值内，则画个绿色的圈代表警示，离桩点还比较近了
                    {
                        blackPen.Color = Color.Green;
                        g.DrawEllipse(blackPen, ssx - 20, ssy - 20, 40, 40);
                        g.DrawEllipse(blackPen, ssx - 30, ssy - 30, 60, 60);
                        g.DrawEllipse(blackPen, ssx - 40, ssy - 40, 80, 80);
                    }
                }
                // The colour and width are reset even when no rings were drawn, so the pen leaves
                // this section black and 1 pixel wide whichever branch ran.
                blackPen.Color = Color.Black;//改回来
                blackPen.Width = 1;
                // The plain stake symbol, a radius-10 circle with a cross, is drawn on top of any
                // rings.
                if (this.IsInView(((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y, minx, miny, maxx, maxy))
                {
                    g.DrawEllipse(blackPen, ssx - 10, ssy - 10, 20, 20);
                    g.DrawLine(blackPen, ssx, ssy - 10, ssx, ssy + 10);
                    g.DrawLine(blackPen, ssx - 10, ssy, ssx + 10, ssy);
                }

                //绘制当前位置与桩点的连线，便于发现位置变动信息，方便用户更快更容易找到设计点
                double x1 = 0;
                double y1 = 0;
                double x2 = 0;
                double y2 = 0;
                int p1x = 0;
                int p1y = 0;
                int p2x = 0;
                int p2y = 0;
                // A dashed line from the current position to the stake, clipped to the view by
                // GetP1P2 in the same way as the projection line.
                if (PowerLine.GetP1P2(X, Y, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y, minx, miny, maxx, maxy, ref x1, ref y1, ref x2, ref y2) != 0)
                {
                    convertor.ToClientPoint(x1, y1, ref p1x, ref p1y);
                    convertor.ToClientPoint(x2, y2, ref p2x, ref p2y);
                    this.blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLine(blackPen, p1x, p1y, p2x, p2y);
                    this.blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                }
            }
            #endregion

            #region 绘制工作区
            // Reached only when no early return fired, so the work area disappears whenever the
            // receiver is neither connected nor in demo mode.
            Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);//绘制工作区
            #endregion
        }
        #endregion

        #region 事件处理

        #region 选择定位点
        /// <summary>
        /// 选择下一定位桩点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btNext_Click(object sender, EventArgs e)
        {
            // Needs section data; without it a message is shown and the stake point is left
            // unchanged.
            if (Document.SurveySet.StakingSection.Sections != null)
            {
                // The dialog sets the station, side offset and side direction in SurveySet; only
                // OK applies them to StakingPointLine.
                if (frmStakeSamplePoint.Instance.ShowDialog(this) == DialogResult.OK)
                {
                    //桩点是在输入的里程或桩号处的点
                    Document.SurveySet.IsStakeLineDefined = frmStakeSamplePoint.Instance.IsStakeDefined;
                    double xx = 0;
                    double yy = 0;
                    // Straight case: builds the same start-to-midpoint SimpleSection as Draw,
                    // takes the point at the chosen station, then GetSidePoint moves it sideways
                    // at π/2 to the line by the offset, on the side given by the direction.
                    if (IsLine())//当默认开始n=n1=n2，即设计线所有分量都为0时
                    {
                        double xs = 0;
                        double ys = 0;
                        Document.SurveySet.StakingSection.GetPosAtL(Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length / 2.0, ref xs, ref ys);//测量线中点坐标
                        SimpleSection section = new SimpleSection(Document.SurveySet.StakingSection.Sections[0].L0, Document.SurveySet.StakingSection.Sections[0].XA, Document.SurveySet.StakingSection.Sections[0].YA, xs, ys);//测量线中点与设计相同时的桩点
                        CoordinateGeometry.MyPoint record = section.GetPosAtL(Document.SurveySet.RoadStakePtSamplingStation);//输入的里程或桩号
                        Geometry.GetSidePoint(Document.SurveySet.StakingSection.Sections[0].XA, Document.SurveySet.StakingSection.Sections[0].YA, xs, ys, record.X, record.Y, (int)Document.SurveySet.RoadStakePtSamplingDirection, Math.PI / 2, Document.SurveySet.RoadStakePtSamplingOffset, ref xx, ref yy);
                    }
                    else//非夹直线测量线
                    {
                        //按照偏移方向和偏移距离求出该桩号处的边桩坐标
                        Document.SurveySet.StakingSection.GetSidePosAtL(Document.SurveySet.RoadStakePtSamplingStation, Document.SurveySet.RoadStakePtSamplingOffset, Document.SurveySet.RoadStakePtSamplingDirection, ref xx, ref yy);
                    }
                    ((StakePoint)Document.SurveySet.StakingPointLine).Milestone = Document.SurveySet.RoadStakePtSamplingStation;
                    ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x = xx;
                    ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y = yy;
                    // The stake point's milestone and X/Y have just been set from the chosen
                    // station. The label shows the station in K format, for example 250 becomes
                    // K0+250.000.
                    lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);
                    // Height of the stake point. With zero offset it is the profile height at the
                    // station. With an offset, it is also adjusted by the cross-section at that
                    // side distance. With no profile data, h keeps its previous value.
                    if (Document.SurveySet.RoadStakePtSamplingOffset == 0)//没有偏移距离
                    {
                        if (Document.SurveySet.RoadProfile.ProfData != null && Document.SurveySet.RoadProfile.ProfData.Length > 0)//有纵断面数据
                        {
                            Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation,ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.h);//求该里程处的Z坐标
                        }
                    }
                    else
                    {
                        // The side height needs both profile and left cross-section data. The
                        // centre height is computed first, and MileStoneH receives it as text
                        // before GetSideHeighAtD adjusts h for the offset and direction.
                        if (Document.SurveySet.RoadProfile.ProfData != null && Document.SurveySet.RoadProfile.ProfData.Length > 0 && Document.SurveySet.RoadTransect.LeftData.Length > 0)
                        {
                            //当桩点在左右侧且横断面，纵断面文件都正常的情况下
                            Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.h);//求该里程处的Z坐标
                            Document.SurveySet.RoadTransect.MileStoneH = ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.h.ToString();
                            Document.SurveySet.RoadTransect.GetSideHeighAtD(Document.SurveySet.RoadStakePtSamplingOffset, Document.SurveySet.RoadStakePtSamplingDirection, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.h);
                        }
                    }
                    // Repaints so the new stake target and dashed guide line appear at once.
                    this.mapCE1.BeginDraw();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoDataInMemory);
            }
        }
        #endregion

        #region 放大缩小按钮
        /// <summary>
        /// The map's zoom steps move through its scale table, so the designer-set ScaleIndex and
        /// the value saved in Release stay in step with these buttons.
        /// </summary>
        private void btZoomin_Click(object sender, EventArgs e)
        {
            this.mapCE1.ZoomIn();
        }

        private void btZoomout_Click(object sender, EventArgs e)
        {
            this.mapCE1.ZoomOut();
        }
        #endregion

        #region 打开【模式设置】选项窗口，并在关闭后处理
        /// <summary>
        /// Pauses painting and GPS updates while the settings dialog is open. Afterwards it copies
        /// the JD-drawing option to both the alignment and staking section, rebuilds the coordinate
        /// prefixes, refreshes the labels and repaints.
        /// </summary>
        private void btCfg_Click(object sender, EventArgs e)
        {
            IsWorking = false;
            frmConfig.Instance.ShowDialog(this);
            if (Document.SurveySet.RoadAlignment.Sections != null)//若平面曲线存在
            {
                Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;//根据configuration的JD设置选项决定，是否绘制JD点
            }
            if (Document.SurveySet.StakingSection.Sections != null)//若桩横断面（设计线横断面）存在
            {
                Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }
            IsWorking = true;
            // Settings may have switched between B/L/H and plane display or the axis naming, so
            // the prefixes are rebuilt before UpdatePostionInfo uses them.
            InitiaNEZ();//改变了BLHorXYH后，判断是采用东北表达方式，还是NEZ为前缀的自然东北方式表达方式
            UpdatePostionInfo(new GpsPoint());
            this.mapCE1.BeginDraw();
        }
        #endregion

        #region 以当前位置为地图中心
        /// <summary>
        /// Centres the map on the current position. The position is converted the same way as in
        /// UpdatePostionInfo: Regulate offsets, antenna height, BLH2XYh, then truckpt offsets. Only
        /// X and Y are used.
        /// </summary>
        private void btFocusCurrent_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);//工具栏未连接GPS
                return;
            }

            double db, dl, dh, XX, YY, Hh;//XY为当前位置的设计坐标
            db = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            dl = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            dh = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            dh -= Document.EnvironmentSet.AntCurrent.AntH;//减去天线高
            XX = 0;
            YY = 0;
            Hh = 0;
            Document.BLH2XYh(db,dl,dh, ref XX, ref YY, ref Hh);
            XX -= Document.ProjectData.truckpt.Dx;
            YY -= Document.ProjectData.truckpt.Dy;
            Hh -= Document.ProjectData.truckpt.Dh;
            this.mapCE1.PosConvertor.CenterX = XX;
            this.mapCE1.PosConvertor.CenterY = YY;
            this.mapCE1.BeginDraw();
        }
        #endregion

        #region 存储点
        /// <summary>
        /// Stores one position sample. It checks the connection and tolerance, builds a StorePoint
        /// from the current GPS data, lets the editor dialog change it, and on OK adds it to the
        /// store list and appends it to the file.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            // When IsToleranceChecked fails, the user must confirm. Cancel is the default button,
            // so simply pressing Enter discards the point.
            if (!this.IsToleranceChecked())    //若gps解算精度低于设置的手簿精度阈值时
            {
                DialogResult result = MessageBox.Show(Properties.Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    return;  //则不保存该点，直接返回
                }
            }   //否则说明参与这些解记录之间的gps信号最差也比阈值高，那么继续下面的操作直到实际采点
            // The button is disabled and IsWorking cleared while the editor is open, so a second
            // press or GPS-driven updates of X, Y and the labels do not happen during the edit.
            this.btRecord.Enabled = false;
            IsWorking = false;            //idle
            //按钮按下后的的工作状态
            //(1) 暂停解算，锁住数据
            GpsPoint gpspoint = Document.GpsMsg.Position.Data;
            //(2) 根据测量模式得到测量点对象
            StorePoint record = new StorePoint();
            // The name comes from family plus ID. Blh84 is corrected by the Regulate offsets and
            // the antenna height, and the plane coordinates come from BLH2XYh minus the truckpt
            // offsets, the same chain that UpdatePostionInfo applies.
            record.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            record.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
            record.Blh84.B = gpspoint.Blh84.B - Document.ProjectData.Regulate.Db;
            record.Blh84.L = gpspoint.Blh84.L - Document.ProjectData.Regulate.Dl;
            record.Blh84.H = gpspoint.Blh84.H - Document.ProjectData.Regulate.Dh - record.AntHeight;
            Document.BLH2XYh(record.Blh84, ref record.Xyh);
            record.Xyh.x -= Document.ProjectData.truckpt.Dx;
            record.Xyh.y -= Document.ProjectData.truckpt.Dy;
            record.Xyh.h -= Document.ProjectData.truckpt.Dh;
            //(3) 记录点开始结束时间。由于没有平滑，故开始与结束一样
            record.StoreTime[0] = record.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // The quality figures come from the same GpsPoint read above, so they match the stored
            // coordinates.
            record.Xrms = gpspoint.XRms;
            record.Yrms = gpspoint.YRms;
            record.Hrms = gpspoint.HRms;
            // The solution type is stored as its integer value, the same value IsToleranceChecked
            // compares against SolutionTolerance.
            record.Solution = (int)gpspoint.PositionType;
            record.AverageTimes = 1;//默认为1
            // The description is either the current stake station as a plain number or the default
            // point description from settings.
            if (Document.SurveySet.IsUseCurrentMileAsPointStation)//描述使用当前桩号
            {
                record.Description = Document.SurveySet.RoadStakePtSamplingStation.ToString();
            }
            else
            {
                record.Description = Document.SurveySet.PointDescription; //描述用默认
            }
            record.DiffAge = gpspoint.log;  //新的延时
            record.Pdop = Document.GpsMsg.Pdop.Data;//最近记录的pdop
            // The satellite count comes from the first entry of TrackNum; the shared count is
            // taken as it is.
            record.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
            record.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
            // Stores the bias last written to Dist by Draw or UpdatePostionInfo; it is 0 until one
            // of them has set it.
            record.OffSet = Dist;
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            // The editor may change the record in place before the user accepts it; the point is
            // saved only on OK.
            DialogResult dr = frmStorePointEditor.Instance.ShowDialog(record, this);
            // The button and updates are restored whatever the dialog result, so cancelling leaves
            // the screen live again.
            this.btRecord.Enabled = true;
            IsWorking = true;            //idle
            // On OK the point is added to the in-memory list, appended to the file, shown on the
            // map, and its name written back to the name box.
            if (dr == DialogResult.OK)
            {
                Document.ProjectData.ListStore.Add(record);
                Document.ProjectData.ListStore.AppendFile(record);
                this.mapCE1.BeginDraw();
                this.tbPointName.Text = record.PointName;
            }
        }
        #endregion

        #region 取平均值存储点
        /// <summary>
        /// Stores an averaged point. frmAverage collects the samples and supplies the mean BLH and
        /// XYH, the start and end times, the spreads, the solution type and the sample count.
        /// </summary>
        private void btAverage_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                // A PositionType value numerically larger than SolutionTolerance fails, the same
                // rule IsToleranceChecked uses; the user may still keep the point.
                if ((int)frmAverage.Instance.PositionType > (int)Document.SurveySet.SolutionTolerance)
                {
                    DialogResult result = MessageBox.Show(Properties.Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Cancel)
                    {
                        return;  //则不保存该点，直接返回
                    }
                }
                // Unlike btRecord_Click, the coordinates are taken directly from frmAverage, and
                // no Regulate, antenna or truckpt correction is applied here.
                StorePoint record = new StorePoint();
                //名称， 大地，平面，高程，描述，时间，标准差，精度指标
                record.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
                record.Blh84 = frmAverage.Instance.AverageBLH;
                record.Xyh = frmAverage.Instance.AverageXYH;
                record.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
                // Start and end times differ here, unlike a single-sample record where both are
                // the same instant.
                record.StoreTime[0] = frmAverage.Instance.DtBegin.ToString("yyyy-MM-dd HH:mm:ss.fff");
                record.StoreTime[1] = frmAverage.Instance.DtEnd.ToString("yyyy-MM-dd HH:mm:ss.fff");
                record.Xrms = frmAverage.Instance.DeltaX;
                record.Yrms = frmAverage.Instance.DeltaY;
                record.Hrms = frmAverage.Instance.DeltaH;
                record.Solution = (int)frmAverage.Instance.PositionType;
                record.AverageTimes = frmAverage.Instance.AverageTime;
                if (Document.SurveySet.IsUseCurrentMileAsPointStation)//描述使用当前桩号
                {
                    record.Description = Document.SurveySet.RoadStakePtSamplingStation.ToString();
                }
                else
                {
                    record.Description = Document.SurveySet.PointDescription; //描述用默认
                }
                // The differential age is set to 0 for averaged points, and no OffSet is recorded.
                record.DiffAge = 0;//不可用，估值小数
                record.Pdop = Document.GpsMsg.Pdop.Data;
                record.Svs = Document.GpsMsg.Position.Data.TrackNum[0];
                record.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
                // As with single points, only OK adds the record to the list, appends it to the
                // file and advances the name box.
                DialogResult dr = frmStorePointEditor.Instance.ShowDialog(record, this);
                if (dr == DialogResult.OK)
                {
                    Document.ProjectData.ListStore.Add(record);
                    Document.ProjectData.ListStore.AppendFile(record);
                    this.mapCE1.BeginDraw();
                    this.tbPointName.Text = record.PointName;
                }
            }
        }
        #endregion

        #region 当ReceiveBuilder有数据更新时，响应处理
        /// <summary>
        /// Handler for new position data. It runs its work on the UI thread through Invoke,
        /// recomputes the position fields, adjusts the view, fills the coordinate and RMS labels,
        /// computes the navigation deltas and stake flags, and repaints. Initialize, btCfg_Click
        /// and the GPS event all call it.
        /// </summary>
        internal void UpdatePostionInfo(GpsPoint m)
        {
            if (!IsWorking)
            {
                return;
            }
            // Any exception inside, including an Invoke failure once the window handle is gone, is
            // caught and dropped, so a single bad update leaves the labels as they were.
            try
            {
                this.Invoke(new EventHandler(delegate(object b, EventArgs c){
                #region 更新东北标
                // Same correction chain as btRecord_Click: Regulate offsets, antenna height,
                // BLH2XYh, then truckpt offsets. The results land in the fields that Draw reads.
                this.B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                this.L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                this.H = m.Blh84.H - Document.ProjectData.Regulate.Dh;
                this.H = this.H - Document.EnvironmentSet.AntCurrent.AntH;//减去天线高
                Document.BLH2XYh(this.B, this.L, this.H, ref this.X, ref this.Y, ref this.h);
                this.X -= Document.ProjectData.truckpt.Dx;
                this.Y -= Document.ProjectData.truckpt.Dy;
                this.h -= Document.ProjectData.truckpt.Dh;
                #endregion
                // Follows the position according to the focus settings; it does nothing in
                // auto-scale mode, where Draw's AutoZoom frames the view instead.
                this.AutoAdjustView(this.mapCE1.PosConvertor, X, Y);

                #region 坐标显示当前位置的位置坐标和标准差
                // Without a connected or demo receiver, the labels show only their titles.
                // BLHorXYH 0 selects B/L/H titles, and any other value uses the plane prefixes.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {//说明没有打开,在界面没有打开时，位置标界面没有相关的设计和坐标数据显示
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        this.lbPostionX.Text = "  X：";
                        this.lbPostionY.Text = "  Y：";
                        this.lbPostionH.Text = "  H：";
                    }
                    else
                    {
                        this.lbPostionX.Text = NorX;
                        this.lbPostionY.Text = EorY;
                        this.lbPostionH.Text = ZorH;
                    }
                    this.lbRMSX.Text = ElviTor.Properties.Resources.Label_Text_RMSN;
                    this.lbRMSY.Text = ElviTor.Properties.Resources.Label_Text_RMSE;
                    this.lbRMSH.Text = ElviTor.Properties.Resources.Label_Text_RMSH;
                    this.lbRMSH2.Text = ElviTor.Properties.Resources.Label_Text_RMSH;
                    this.lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                    this.lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                    this.lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                    this.lbStakingPtName.Text = "";
                }
                else
                {
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        // B and L are formatted as degrees-minutes-seconds with symbols; the two
                        // booleans are the only difference between the latitude and longitude
                        // calls.
                        this.lbPostionX.Text = "  B：" + QUADATIA.Data.Dms.ToString(this.B, QUADATIA.Data.Dms.StringType.DmsWithSymbol, true, true);
                        this.lbPostionY.Text = "  L：" + QUADATIA.Data.Dms.ToString(this.L, QUADATIA.Data.Dms.StringType.DmsWithSymbol, true, false);
                        this.lbPostionH.Text = "  H：" + this.H.ToString("f3");
                    }
                    else
                    {
                        this.lbPostionX.Text = this.NorX + this.X.ToString("f3");
                        this.lbPostionY.Text = this.EorY + this.Y.ToString("f3");
                        this.lbPostionH.Text = this.ZorH + this.h.ToString("f3");
                    }
                    this.lbRMSX.Text = ElviTor.Properties.Resources.Label_Text_RMSN + m.XRms.ToString("f3");
                    this.lbRMSY.Text = ElviTor.Properties.Resources.Label_Text_RMSE + m.YRms.ToString("f3");
                    this.lbRMSH.Text = ElviTor.Properties.Resources.Label_Text_RMSH + m.HRms.ToString("f3");
                    this.lbRMSH2.Text = ElviTor.Properties.Resources.Label_Text_RMSH + m.HRms.ToString("f3");
                }
                #endregion

                #region 导航点
                // Navigation deltas exist only when a stake point is defined; otherwise the
                // guidance labels are reset further down.
                if (Document.SurveySet.IsStakeLineDefined)
                {
                    // Along-line guidance is used when projection to the design line is on,
                    // sections exist, and the north/east mode is off. Otherwise the plain
                    // coordinate differences to the stake are used.
                    if (Document.SurveySet.IsRoadProjection && Document.SurveySet.StakingSection.Sections != null && !Document.SurveySet.IsStakeStringByNorthEast)//若投影到设计线导航开关开着，且桩横断面存在而且没有用东北决定跑线的方向，则用沿线走的方式结合左右求合桩点方式求坐标差
                    {
                        double projbx = 0;//投影点x
                        double projby = 0;//投影点y
                        double projbm = 0;//投影点桩号
                        double azmd;
                        double isRight = 0;
                        //投影里程，绘制时get到的已经是投影里程
                        if (IsLine())//当默认开始n=n1=n2，即设计线所有分量都为0时
                        {
                            // Straight-line projection, the same start-to-midpoint construction as
                            // in Draw. This path leaves isRight at 0.
                            double xx = 0;
                            double yy = 0;
                            Document.SurveySet.StakingSection.GetPosAtL(Document.SurveySet.StakingSection.Sections[0].L0 + Document.SurveySet.StakingSection.Sections[0].Length / 2.0, ref xx, ref yy);
                            SimpleSection section = new SimpleSection(Document.SurveySet.StakingSection.Sections[0].L0, Document.SurveySet.StakingSection.Sections[0].XA, Document.SurveySet.StakingSection.Sections[0].YA, xx, yy);
                            section.Projection(X, Y, ref projbm, ref projbx, ref projby);
                        }
                        else
                        {
                            //projbm是该点到设计线投影点的桩号
                            Document.SurveySet.StakingSection.Projection(this.X, this.Y, Document.SurveySet.RoadProjectionGoal, ref projbm, ref projbx, ref projby, ref isRight, ref isStraight, ref IsOutOfRange);
                        }
                        // The design azimuth is taken at the projected station before that value
                        // is turned into a difference below.
                        azmd = Document.SurveySet.StakingSection.GetAziAtL(projbm);//projbm桩号处的设计方位角
                        // Worked case: a projected station of 1250.0 with the stake at 1260.0
                        // gives -10.0, so the position is still short of the stake station.
                        projbm -= Document.SurveySet.RoadStakePtSamplingStation;//若这项值为负，则当前位置还未到桩点所在桩号处
                        // Perpendicular distance from the position to the line through the foot
                        // point along the design azimuth; the stake's own side offset is removed
                        // next.
                        Dist = Geometry.GetPerDistanceByXYAzi(projbx, projby, azmd, X, Y);//当前位置到该投影点与桩点垂直方向距离差(桩点到设计线的垂直距离)
                        double distx;
                        distx = Document.SurveySet.RoadStakePtSamplingOffset;
                        // Direction -1 flips the offset sign into the same sense as Dist. For a
                        // stake 5 m out on that side, distx = -5; a position with Dist = -5 then
                        // gives -5 - (-5) = 0, meaning on the stake's offset line.
                        if (Document.SurveySet.RoadStakePtSamplingDirection == -1) { distx = -1 * distx; }//转去右手坐标系
                        Dist -= distx;//扣除桩点的偏移距离
                        // isRight widens the along-line difference away from zero on either side.
                        // For example, projbm = -3 with isRight = 0.5 gives -3.5, and projbm = 2
                        // gives 2.5.
                        if (projbm > 0)//若这项值为正，则当前位置已经过了桩点所在的桩号处
                        {
                            projbm += isRight;//isRight的方向始终是向右的，所以这里不用判断是投影在左临时桩是，还是投影在右临时桩
                        }
                        else
                        {
                            projbm -= isRight;//isRight的方向始终是向右的，所以这里不用判断是投影在左临时桩是，还是投影在右临时桩
                        }
                        #region 区分了是顺着还是逆着设计路线，从而决定桩点跑线相对于路线前进方向的前后偏离量
                        // The sign of the station interval flips how the difference reads. For 0
                        // or above, a positive difference means BACK and a negative Dist means
                        // RIGHT. For a negative interval, both pairs swap. Program.DistX and DistY
                        // always get the absolute values.
                        if (Document.SurveySet.RoadStakePtSamplingStationInterval >= 0)//在路线相对于Z轴正向顺行时
                        {
                            if (projbm > 0)
                            {//说明已经过了桩点所在的桩号处，那么我们就应当要求后退才能到达桩点
                                this.lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Down + projbm.ToString("f3");//与这个桩号的距离差为负
                                Program.DirtA = DIRECT.BACK;
                                Program.DistX = projbm;
                            }
                            else
                            {
                                this.lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Up + Math.Abs(projbm).ToString("f3");
                                Program.DirtA = DIRECT.AHEAD;
                                Program.DistX = Math.Abs(projbm);
                            }
                            if (Dist < 0)
                            {
                                this.lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Right + Math.Abs(Dist).ToString("f3");
                                Program.DirtB = DIRECT.RIGHT;
                                Program.DistY = Math.Abs(Dist);
                            }
                            else
                            {
                                this.lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Left + Dist.ToString("f3");
                                Program.DirtB = DIRECT.LEFT;
                                Program.DistY = Dist;
                            }
                        }
                        else//路线相对于Z轴反向行
                        {
                            // Reverse travel: a positive difference now reads as AHEAD and a
                            // negative one as BACK, the mirror of the branch above.
                            if (projbm > 0)
                            {
                                this.lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Up + projbm.ToString("f3");//为正更容易判断用户该点在当前位置的前方
                                Program.DirtA = DIRECT.AHEAD;
                                Program.DistX = projbm;
                            }
                            else
                            {
                                this.lbNavDX.Text = ElviTor.Properties.Resources.label_Text_Down + Math.Abs(projbm).ToString("f3");
                                Program.DirtA = DIRECT.BACK;
                                Program.DistX = Math.Abs(projbm);
                            }
                            // Left and right are also mirrored here, so a negative Dist reads LEFT
                            // instead of RIGHT.
                            if (Dist < 0)
                            {
                                this.lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Left + Math.Abs(Dist).ToString("f3");
                                Program.DirtB = DIRECT.LEFT;
                                Program.DistY = Math.Abs(Dist);
                            }
                            else
                            {
                                this.lbNavDY.Text = ElviTor.Properties.Resources.label_Text_Right + Dist.ToString("f3");
                                Program.DirtB = DIRECT.RIGHT;
                                Program.DistY = Dist;
                            }
                        }
                        #endregion
                    }
                    else//按照东北坐标差的计算方式
                    {
                        // North/east mode. XDX is X minus the stake's x. For example, X = 105 and
                        // stake x = 100 give 5, shown as 5.000 to the south, since a positive XDX
                        // means the position is north of the stake.
                        double XDX = 0;
                        double YDY = 0;
                        XDX = this.X - ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x;
                        YDY = this.Y - ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y;
                        if (XDX > 0)//如果该点处于桩点北方，则方向为SOUTH
                        {
                            this.lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South + XDX.ToString("f3");
                            Program.DirtA = DIRECT.SOUTH;
                        }
                        else
                        {
                            XDX = Math.Abs(XDX);
                            this.lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2North + XDX.ToString("f3");
                            Program.DirtA = DIRECT.NORTH;
                        }
                        // XDX is already made positive in the north branch, so Program.DistX
                        // always holds a magnitude; DistY below is treated the same way.
                        Program.DistX = XDX;
                        if (YDY > 0)
                        {
                            this.lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West + YDY.ToString("f3");
                            Program.DirtB = DIRECT.WEST;
                        }
                        else
                        {
                            YDY = Math.Abs(YDY);
                            this.lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2East + YDY.ToString("f3");
                            Program.DirtB = DIRECT.EAST;
                        }
                        Program.DistY = YDY;
                    }
                    // The height difference is the current h minus the stake height; a positive
                    // value means the position is above the design height.
                    double ZDZ = h - ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.h;
                    this.lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height + ZDZ.ToString("f3");

                    // Plain horizontal distance to the stake, used for both thresholds. For
                    // example, dx = 0.003 and dy = 0.004 give ds = 0.005.
                    double dx = this.X - ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x;
                    double dy = this.Y - ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y;
                    double ds = Math.Sqrt(dx * dx + dy * dy);//单纯投影距离，并没有区分左右侧的绝对值

                    // The sound plays only on the change into the tolerance, because IsStakeoutOk
                    // is checked before it is set. Staying inside does not replay the sound, and
                    // leaving clears the flag so the next entry plays it again.
                    if (ds < Document.SurveySet.StakeTolerance)//当该项值小于精度阈值时
                    {
                        if (!Document.SurveySet.IsStakeoutOk)
                        {
                            if (Document.SurveySet.IsSoundon)
                            {
                                // The wave file sits under the application path; any error while
                                // playing is ignored so guidance keeps updating.
                                string sPath = Document.EnvironmentSet.ApplicationPath + @"/data/sound/StakedWithin5mmOfDesignPoint.wav";//定义声音文件
                                try
                                {
                                    MySoundPlayer.Play(sPath);//播放声音
                                }
                                catch { }
                            }
                        }
                        Document.SurveySet.IsStakeoutOk = true;
                    }
                    else
                    {
                        // Outside the stake-out tolerance, the reminder threshold applies with the
                        // same play-once-on-entry rule. Draw shows these two flags as red or green
                        // rings.
                        Document.SurveySet.IsStakeoutOk = false;
                        if (ds < Document.SurveySet.StakeReminderTolerance)//若出在警示阈值内
                        {
                            if (!Document.SurveySet.IsStakeReminderOn)
                            {
                                if (Document.SurveySet.IsSoundon)
                                {
                                    string sPath = Document.EnvironmentSet.ApplicationPath + @"/data/sound/StakeReminder.wav";//定义声音文件
                                    try
                                    {
                                        MySoundPlayer.Play(sPath);//播放声音
                                    }
                                    catch { }
                                }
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
                    // With no stake point defined, the guidance labels fall back to bare titles
                    // and the stake name is cleared.
                    this.lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                    this.lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                    this.lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                    this.lbStakingPtName.Text = "";
                    this.lbRMSH2.Text = ElviTor.Properties.Resources.Label_Text_RMSH;
                }
                // This runs last, so when there is no connected or demo receiver it overrides any
                // navigation text written above with bare titles.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    this.lbNavDX.Text = ElviTor.Properties.Resources.Label_Txt_2South;
                    this.lbNavDY.Text = ElviTor.Properties.Resources.Label_Txt_2West;
                    this.lbNavDH.Text = ElviTor.Properties.Resources.Label_Txt_2Height;
                    this.lbStakingPtName.Text = "";
                    this.lbRMSX.Text = ElviTor.Properties.Resources.Label_Text_RMSN;
                    this.lbRMSY.Text = ElviTor.Properties.Resources.Label_Text_RMSE;
                    this.lbRMSH.Text = ElviTor.Properties.Resources.Label_Text_RMSH;
                    this.lbRMSH2.Text = ElviTor.Properties.Resources.Label_Text_RMSH;
                }
                #endregion
                // Queues a repaint so Draw uses the X, Y and flags just computed.
                this.mapCE1.BeginDraw();
                }));
            }
            catch
            {
            }
        }
        #endregion

        #region 自动缩放到合适大小
        /// <summary>各界面共有的方法
        /// 自动比例缩放，根据当前工作状态确定缩放比例，以显示设计的图形坐标
        /// </summary>
        /// <param name="curIndex"></param>
        private void AutoZoom(int curIndex)
        {
            // Chooses a scale index and centre that frame both the position and the stake point.
            // Draw calls it only in auto-scale mode with a stake line defined, passing the current
            // ScaleIndex.
            bool curposInView;
            int suitIndex = -1;
            double l1 = 0;
            double l2 = 0;
            // Unrotated view box from the centre plus or minus half the screen divided by Scale
            // (pixels per unit). The X extent uses ParentHeight and the Y extent uses ParentWidth.
            double tempminx = mapCE1.PosConvertor.CenterX - 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double tempminy = mapCE1.PosConvertor.CenterY - 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;
            double tempmaxx = mapCE1.PosConvertor.CenterX + 0.5 * mapCE1.PosConvertor.ParentHeight / mapCE1.PosConvertor.Scale;
            double tempmaxy = mapCE1.PosConvertor.CenterY + 0.5 * mapCE1.PosConvertor.ParentWidth / mapCE1.PosConvertor.Scale;
            #region 判断逻辑是首先如果当前位置或则导航点处于视野之外
            // curposInView becomes true when either the position or the stake point lies outside
            // that box; that forces re-centring below.
            if (!IsInView(X, Y, tempminx, tempminy, tempmaxx, tempmaxy) || !IsInView(((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y, tempminx, tempminy, tempmaxx, tempmaxy))
            {
                curposInView = true;
            }
            else
            {
                curposInView = false;
            }
            #endregion
            tempmaxx = 100;
            tempmaxy = 100;
            tempminx = 0;
            tempminy = 0;
            // The box spanned by the two points; its size decides which scale can hold both.
            tempmaxx = Math.Max(X, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x);//各个维度上的极值
            tempminx = Math.Min(X, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x);
            tempmaxy = Math.Max(Y, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y);
            tempminy = Math.Min(Y, ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y);
            #region 若测量点和桩点重合
            // If the position and the stake share both coordinates, the method returns without
            // changing the map centre or scale.
            if (tempmaxx == tempminx && tempmaxy == tempminy)//点、点模式时
            {
                l1 = tempmaxx;
                l2 = tempmaxy;
                suitIndex = 28;
                return;
            }
            #endregion
            #region 若测量点和桩点不是同一个点
            //点的中央部分，为地图的中心。
            l1 = (tempmaxx + tempminx) / 2;
            // Centre of the two points. For example, points at (100,200) and (110,240) give the
            // centre (105,220).
            l2 = (tempmaxy + tempminy) / 2;
            // The scan runs from the last table index downward and stops at the first, that is the
            // largest, index whose view extent exceeds the point span on both axes. If none fits,
            // the loop ends at -1, which the clamp below raises to 0.
            suitIndex = this.mapCE1.ScaleDiction.Length - 1;
            //在一大堆比例中，找到一个比例，使得，该比例下的地图范围比测量点和桩点所组成的最小四边形的维度都大，以求得最理想的地图比例
            for (; suitIndex >= 0; suitIndex--)
            {
                double delta_x = this.mapCE1.PosConvertor.ParentHeight / this.mapCE1.ScaleDiction[suitIndex];
                double delta_y = this.mapCE1.PosConvertor.ParentWidth / this.mapCE1.ScaleDiction[suitIndex];
                // Worked case: ParentHeight 300 and a table value of 10 give 30 units of X extent,
                // which fits the span of 10 in the centre example above.
                if (delta_x > tempmaxx - tempminx && delta_y > tempmaxy - tempminy)
                    break;
            }
            // The chosen index is capped at 40, so even two very close points never zoom further
            // in than that entry.
            suitIndex = Math.Min(suitIndex, 40);
            #endregion
            #region 只有存在下列情况时这个判断才为valid
            // The map is changed only when a point was outside the old view or a different index
            // was chosen. The index is clamped between 0 and 53 before the matching Scale is read
            // from ScaleDiction.
            if (curposInView || suitIndex != curIndex)
            {
                this.mapCE1.PosConvertor.CenterX = l1;
                this.mapCE1.PosConvertor.CenterY = l2;
                suitIndex = Math.Min(53, suitIndex);
                //确保获得一个真正的比例值
                this.mapCE1.ScaleIndex = Math.Max(0, suitIndex);
                this.mapCE1.PosConvertor.Scale = this.mapCE1.ScaleDiction[this.mapCE1.ScaleIndex];
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// 通过镜象里程转换成桩号，镜象里程的差更能反应两断面的实际差距
        /// </summary>
        /// <param name="L"></param>
        /// <returns></returns>
        private string L2K(double L)
        {
            // Formats a station as kilometres plus metres. For example, 12345.678 gives K = 12
            // with 345.678 left, so "K12+345.678". A negative value keeps its sign after the K:
            // -1500.5 gives "K-1+500.500".
            bool isNegtive = false;
            if (L<0)
            {
                L = -L;
                isNegtive = true;
            }
            // The int cast truncates toward zero on the value already made positive, so the
            // remainder is always from 0 up to, but not including, 1000.
            int K = (int)(L / 1000);
            L = L - 1000 * K;
            if (isNegtive)
            {
                return "K-"+K.ToString() + "+" + L.ToString("f3");
            }
            return "K"+K.ToString() +"+"+ L.ToString("f3");
        }
        #endregion

        #region 各界面都放在此界面中的方法
        /// <summary>
        /// 当前位置是否通过gps工具栏简易设置的门限值
        /// </summary>
        /// <returns></returns>
        public bool IsToleranceChecked()
        {
            // Fails when the height RMS exceeds the vertical tolerance or either plane RMS exceeds
            // the horizontal tolerance. It also fails when the solution type's integer value is
            // larger than SolutionTolerance; equal values pass.
            if (Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance || Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance || Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance)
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
        /// 设计点px，py是否处于size为视野范围大小的minx，miny，maxx，maxy范围内，既屏幕上可见
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <param name="minx"></param>
        /// <param name="miny"></param>
        /// <param name="maxx"></param>
        /// <param name="maxy"></param>
        /// <returns></returns>
        public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            // The bounds are inclusive, so a point lying exactly on an edge counts as visible.
            if (px > maxx || px < minx || py < miny || py > maxy)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 当前位置超出视野时，将视野中心移到当前位置
        /// </summary>
        /// <param name="convertor"></param>
        public void AutoAdjustView(ScreenPointConvertor convertor)
        {
            //当未连接GPS或无定位解时不用刷新
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                return;
            }

            // Recomputes the position from the latest GPS data with the Regulate and truckpt
            // offsets, records the elapsed milliseconds in SurveySet, and re-centres the map only
            // if that point lies outside the unrotated view box.
            double db, dl, dh, XX, YY, Hh;//XY为当前位置的设计坐标
            db = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            dl = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            dh = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            Document.SurveySet.RecordMsgPassedMillSeconds = Document.GpsMsg.Position.PassMiliSecond;
            XX = 0;
            YY = 0;
            Hh = 0;
            Document.BLH2XYh(db, dl, dh, ref XX, ref YY, ref Hh);
            XX -= Document.ProjectData.truckpt.Dx;
            YY -= Document.ProjectData.truckpt.Dy;
            Hh -= Document.ProjectData.truckpt.Dh;
            //窗口大小，或缩放改变时,其实scale不和pixel成正比，统一缩放系数
            double minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            double miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            double maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            double maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
            if (!IsInView(XX, YY, minx, miny, maxx, maxy))
            {//当前点超出视野，移动视野中心到当前点,
                this.mapCE1.PosConvertor.CenterX = XX;
                this.mapCE1.PosConvertor.CenterY = YY;
            }
        }

        /// <summary>
        /// 桩点跑线
        /// </summary>
        /// <param name="convertor"></param>
        public void AutoAdjustView(ScreenPointConvertor convertor, double X, double Y)
        {
            //地图界面在自动比例等模式下不走这种调整
            if (Document.SurveySet.IsAutoScale)
            {
                // Auto-scale mode leaves framing to AutoZoom in Draw. With keep-focus on, the map
                // is re-centred on every update. With auto-focus on, it is re-centred only once
                // the position leaves the view; with neither, the view stays put.
                return;
            }
            if (Document.SurveySet.IsKeepFocusCurrent)
            {
                this.mapCE1.PosConvertor.CenterX = X;
                this.mapCE1.PosConvertor.CenterY = Y;
                return;
            }
            if (Document.SurveySet.IsAutoFocusCurrent)
            {
                // The same unrotated view box as AutoZoom: X extent from ParentHeight, Y extent
                // from ParentWidth, both divided by Scale.
                double minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
                double miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
                double maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
                double maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;
                if (!IsInView(X, Y, minx, miny, maxx, maxy))
                {//当前点超出视野，移动视野中心到当前点,
                    this.mapCE1.PosConvertor.CenterX = X;
                    this.mapCE1.PosConvertor.CenterY = Y;
                }
            }
            return;
        }
        #endregion

        /// <summary>
        /// 选择横纵断面文件,选择好文件后系统自动获得桩点的正常高信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btRoaddata_Click(object sender, EventArgs e)
        {
            // After new section data is accepted, the section and Draw handlers are removed and
            // added again. This avoids duplicates and keeps the section painted under Draw, though
            // the DXF handler may now paint after the section.
            if (frmSectionData.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (Document.SurveySet.StakingSection.Sections != null)//用户选择导入当地横断面
                {
                    this.mapCE1.PaintMapCE -= Document.SurveySet.StakingSection.Draw;
                    this.mapCE1.PaintMapCE += Document.SurveySet.StakingSection.Draw;
                    this.mapCE1.PaintMapCE -= Draw;
                    this.mapCE1.PaintMapCE += Draw;
                    // The stake station resets to the start of the first section and the label is
                    // refreshed; the stake point's coordinates are left as they were.
                    Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                    lbStakingPtName.Text = L2K(Document.SurveySet.RoadStakePtSamplingStation);
                    this.mapCE1.BeginDraw();
                }
            }
        }

        /// <summary>
        /// 坐标系统的显示格式发生变化时 NIEZ,ZNIE,NEHZ,ZNEH
        /// </summary>
        private void InitiaNEZ()
        {
            // The three prefixes depend only on IsShowXYH; they are rebuilt in Initialize and
            // after the settings dialog.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }

        #region 方向指示
        /// <summary>
        /// 切换成导航模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Navigation_Click(object sender, EventArgs e)
        {
            // Keyboard path for D6; it sets the same state as the click handler, showing guidance
            // and hiding coordinates.
            panelEx1.Visible = false;
            btnLocation.Checked = false;
            panelEx2.Visible = true;
            btnNavigation.Checked = true;
        }

        private void btn_Location_Click(object sender, EventArgs e)
        {
            // Keyboard path for D5; it shows coordinates and RMS and hides guidance.
            panelEx2.Visible = false;
            btnNavigation.Checked = false;
            panelEx1.Visible = true;
            btnLocation.Checked = true;
        }

        /// <summary>
        /// Both image buttons share this click handler; the sender decides which panel is shown,
        /// and the other button is unchecked so only one stays checked.
        /// </summary>
        private void btn_LocOrNav(object sender, EventArgs e)
        {
            if (sender == btnLocation)
            {
                this.panelEx1.Visible = true;
                this.panelEx2.Visible = false;
                btnNavigation.Checked = false;
                btnLocation.Checked = true;
            }
            else
            {
                this.panelEx2.Visible = true;
                this.panelEx1.Visible = false;
                btnLocation.Checked = false;
                btnNavigation.Checked = true;
            }
        }
        #endregion

        /// <summary>
        /// Fits the map to everything shown. It joins the bounds of the visible, non-empty point
        /// libraries, the current position and the enabled DXF drawing. haspt records whether the
        /// first box has seeded the bounds, and if nothing contributes, all four bounds stay 0.
        /// </summary>
        private void btnAutoSize_Click(object sender, EventArgs e)
        {
            double xmax = 0;
            double xmin = 0;
            double ymax = 0;
            double ymin = 0;
            bool haspt = false;

            if (Document.SurveySet.IsPrintStorePtLib && Document.ProjectData.ListStore.Count > 0)
            {
                xmax = Document.ProjectData.ListStore.Xmax;
                xmin = Document.ProjectData.ListStore.Xmin;
                ymax = Document.ProjectData.ListStore.Ymax;
                ymin = Document.ProjectData.ListStore.Ymin;
                haspt = true;
            }
            if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListControl.Count > 0)
            {
                if (!haspt)
                {
                    xmax = Document.ProjectData.ListControl.Xmax;
                    xmin = Document.ProjectData.ListControl.Xmin;
                    ymax = Document.ProjectData.ListControl.Ymax;
                    ymin = Document.ProjectData.ListControl.Ymin;
                    haspt = true;
                }
                else
                {
                    xmax = Math.Max(xmax, Document.ProjectData.ListControl.Xmax);
                    xmin = Math.Min(xmin, Document.ProjectData.ListControl.Xmin);
                    ymax = Math.Max(ymax, Document.ProjectData.ListControl.Ymax);
                    ymin = Math.Min(ymin, Document.ProjectData.ListControl.Ymin);
                }
            }
            if (Document.SurveySet.IsPrintStakePtLib && Document.ProjectData.ListStake.Count > 0)
            {
                if (!haspt)
                {
                    xmax = Document.ProjectData.ListStake.Xmax;
                    xmin = Document.ProjectData.ListStake.Xmin;
                    ymax = Document.ProjectData.ListStake.Ymax;
                    ymin = Document.ProjectData.ListStake.Ymin;
                    haspt = true;
                }
                else
                {
                    xmax = Math.Max(xmax, Document.ProjectData.ListStake.Xmax);
                    xmin = Math.Min(xmin, Document.ProjectData.ListStake.Xmin);
                    ymax = Math.Max(ymax, Document.ProjectData.ListStake.Ymax);
                    ymin = Math.Min(ymin, Document.ProjectData.ListStake.Ymin);
                }
            }
            // The current position counts when a connected receiver has a solution type other than
            // None, or in demo mode; its plane coordinates get the same correction chain as
            // elsewhere.
            if ((Document.EnvironmentSet.Gps.IsConnected && Document.GpsMsg.Position.Data.PositionType != QUADATIA.GpsPositionType.None) || Document.EnvironmentSet.Gps.IsDemo)
            {
                XYH XYcurrent = new XYH();
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref XYcurrent.x, ref XYcurrent.y, ref XYcurrent.h);
                XYcurrent.x -= Document.ProjectData.truckpt.Dx;
                XYcurrent.y -= Document.ProjectData.truckpt.Dy;
                if (!haspt)
                {
                    xmax = xmin = XYcurrent.x;
                    ymax = ymin = XYcurrent.y;
                    haspt = true;
                }
                else
                {
                    xmax = Math.Max(xmax, XYcurrent.x);
                    xmin = Math.Min(xmin, XYcurrent.x);
                    ymax = Math.Max(ymax, XYcurrent.y);
                    ymin = Math.Min(ymin, XYcurrent.y);
                }
            }

            // The DXF bounding box either widens the existing bounds or, when nothing came before,
            // sets them outright.
            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
            {
                xmin = haspt ? Math.Min(xmin, Document.SurveySet.dxf.Boundbox.Xmin) : Document.SurveySet.dxf.Boundbox.Xmin;
                xmax = haspt ? Math.Max(xmax, Document.SurveySet.dxf.Boundbox.Xmax) : Document.SurveySet.dxf.Boundbox.Xmax;
                ymin = haspt ? Math.Min(ymin, Document.SurveySet.dxf.Boundbox.Ymin) : Document.SurveySet.dxf.Boundbox.Ymin;
                ymax = haspt ? Math.Max(ymax, Document.SurveySet.dxf.Boundbox.Ymax) : Document.SurveySet.dxf.Boundbox.Ymax;
            }
            // The final box goes to the map's own fitting routine, followed by a repaint.
            this.mapCE1.AutoAdjustView(xmin, xmax, ymin, ymax);
            this.mapCE1.BeginDraw();
        }

        /// <summary>
        /// In this code, a straight line means exactly one section whose KA and KB are both 0,
        /// which is the shape btDXF_Click builds. Sections is read without a null check, so callers
        /// test it first.
        /// </summary>
        private bool IsLine()//因为创建的时候测量线为1,且n=n1=n2
        {
            //必须是构成直线的全部条件具备，否则落入缓和曲线，花瓣线或圆弧中
            //长度为0已经在创建时作为条件被拒绝了,只有当长度大于0的情况下，n，n1，n2都为0才行
            if (Document.SurveySet.StakingSection.Sections.Length == 1 && Document.SurveySet.StakingSection.Sections[0].KA == Document.SurveySet.StakingSection.Sections[0].KB && Document.SurveySet.StakingSection.Sections[0].KA == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void RegGps()
        {
            // Pairs with the removal in Release; calling this twice would subscribe the handler
            // twice.
            Document.GpsMsg.Position.GetNewData += this.UpdatePostionInfo;//注册GPS实时显示入口
        }

        public void DrawDXF(System.Drawing.Graphics g, QUADATIA.Data.ScreenPointConvertor convertor)
        {
            // Same IsWorking gate as Draw; it delegates to the DXF object with the shared pen,
            // brush and font.
            if (!IsWorking)
            {
                return;
            }
            Document.SurveySet.dxf.Draw(g, blackPen, blackBrush, font, convertor);
        }

        /// <summary>
        /// 从dxf中选择一条直线/polyline/lwpolyline作为桩点方向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDXF_Click(object sender, EventArgs e)
        {
            // Lets the user pick a DXF entity as the stake line. The view is saved and DXF
            // painting unhooked while the picker is open. Afterwards the view is restored and DXF
            // is re-hooked before Draw, and the chosen entity becomes a one-section straight line
            // with the stake point at its start.
            IsWorking = false;
            Document.SurveySet.CurrentX = this.mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = this.mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = this.mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = this.mapCE1.ScaleIndex;
            this.mapCE1.PaintMapCE -= DrawDXF;
            // Full DXF drawing is turned off during selection and restored after the dialog
            // closes.
            Document.SurveySet.dxf.IsDrawBuffer = false;//选择dxf时不绘制所有dxf,如果没有定义
            frmDXF.Instance.ShowDialog(this);
            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)//只有当dxf文件存在时才刷新地图窗口
            {
                // Restores the saved view and removes Draw before adding DXF then Draw, so Draw
                // stays on top.
                this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
                this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
                this.mapCE1.PaintMapCE -= Draw;
                this.mapCE1.PaintMapCE += DrawDXF;
                this.mapCE1.PaintMapCE += Draw;
            }

            // Selection priority is line, then polyline, then lightweight polyline. Each builds
            // the same straight section from its first two points: L0 0, Length as their distance,
            // KA = KB = 0, azimuth from first to second, and Direction -1. Only the first segment
            // of a polyline is used. For example, (0,0) to (3,4) gives Length 5.
            if (frmDXF.Instance.SelectedLine != null)
            {
                RoadSection section = new RoadSection();
                section.XA = frmDXF.Instance.SelectedLine.x1;
                section.YA = frmDXF.Instance.SelectedLine.y1;
                section.L0 = 0;
                section.Length = Geometry.Distance(frmDXF.Instance.SelectedLine.x1, frmDXF.Instance.SelectedLine.y1, frmDXF.Instance.SelectedLine.x2, frmDXF.Instance.SelectedLine.y2);
                section.KA = section.KB = 0;
                section.aA = Geometry.GetAzimuth(frmDXF.Instance.SelectedLine.x1, frmDXF.Instance.SelectedLine.y1, frmDXF.Instance.SelectedLine.x2, frmDXF.Instance.SelectedLine.y2);
                section.Direction = -1;
                // The previous section array is replaced outright, and its bounding box is rebuilt
                // before the new line is used.
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                // The stake station is set to 0 and the stake x/y to the line's start, so guidance
                // starts from the first vertex.
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y);
            }
            else if(frmDXF.Instance.SelectedPolyline != null)
            {
                RoadSection section = new RoadSection();
                section.XA = ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).x;
                section.YA = ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).y;
                section.L0 = 0;
                section.Length = Geometry.Distance(((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).y, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[1]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[1]).y);
                section.KA = section.KB = 0;
                section.aA = Geometry.GetAzimuth(((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[0]).y, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[1]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedPolyline.vertices[1]).y);
                section.Direction = -1;
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y);
            }
            else if (frmDXF.Instance.SelectedLwPolyline != null)
            {
                RoadSection section = new RoadSection();
                section.XA = ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).x;
                section.YA = ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).y;
                section.L0 = 0;
                section.Length = Geometry.Distance(((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).y, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[1]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[1]).y);
                section.KA = section.KB = 0;
                section.aA = Geometry.GetAzimuth(((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[0]).y, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[1]).x, ((AutoDXF.Point)frmDXF.Instance.SelectedLwPolyline.vertices[1]).y);
                section.Direction = -1;
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointLine).Xyh.y);
            }
            // The DXF buffer is re-enabled even when nothing was picked, and IsWorking resumes
            // before the repaint.
            Document.SurveySet.dxf.IsDrawBuffer = true;//恢复map上的显示
            IsWorking = true;
            this.mapCE1.BeginDraw();
        }
    }
}
