/*
 * Records points along a walked path on a map screen. GPS position events drive UpdatePostionInfo,
 * which converts each fix to plane coordinates, refreshes the labels and repaints the map, where
 * Draw renders the point libraries, a heading arrow and the work area. Manual storing goes through
 * btRecord_Click or btAverage_Click and the store-point editor, while btNext_Click attaches
 * AutoRecord to the same GPS event so points are stored automatically at a set spacing. Each path
 * converts a fix the same way: subtract the Regulate offsets and antenna height, call BLH2XYh,
 * then subtract the truckpt offsets. The IsWorking flag pauses painting and label updates while
 * dialogs are open, and Initialize must run before any painting because it creates the pens,
 * brushes and font that Release later disposes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QUADATIA;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;

using CoordinateGeometry;
using RoadAlgorithm;
using QUADATIA.CoordLib;

using ElviTor.Properties;


namespace ElviTor
{
    /// <summary>
    /// User control that holds the map, the position and navigation panels and the record buttons;
    /// it implements IRegGps through RegGps, which attaches UpdatePostionInfo to the GPS position
    /// event.
    /// </summary>
    public class ctlStakePathWay : UserControlEx, IRegGps
    {
        /// <summary>
        /// Latest fix in geodetic form after the Regulate offsets and antenna height are removed;
        /// written inside UpdatePostionInfo's UI-thread delegate and shown in the latitude and
        /// longitude labels.
        /// </summary>
        double B;
        double L;
        double H;

        /// <summary>
        /// Plane coordinates of the latest fix after BLH2XYh and the truckpt offsets; Draw uses X
        /// and Y to place the position arrow.
        /// </summary>
        double X;
        double Y;
        double h;

        /// <summary>
        /// Screen pixel position of X, Y, filled by ToClientPoint in Draw, and the heading in
        /// radians, read from the direction filter on each paint.
        /// </summary>
        int x;
        int y;
        double azi;

        Pen blackPen;
        Brush blackBrush;

        Brush greenBrush;
        Brush redBrush;
        Font font;
        /// <summary>
        /// Survey-coordinate bounds of the visible map, recomputed on every paint and passed to
        /// each point library so it draws only what is in view.
        /// </summary>
        double minx, miny, maxx, maxy;

        double Dist;

        /// <summary>
        /// Label prefixes for the plane coordinates, chosen by InitiaNEZ from the IsShowXYH setting
        /// and placed before the formatted X, Y and h.
        /// </summary>
        string NorX;
        string EorY;
        string  ZorH;

        bool IsOutOfRange;
        bool isStraight;
        /// <summary>
        /// Gate checked by Draw, DrawDXF and UpdatePostionInfo; it is cleared during initialization
        /// and while a modal dialog is open, so GPS events and repaints do nothing until it is set
        /// again.
        /// </summary>
        public bool IsWorking = true;

        /// <summary>
        /// Automatic recording state: the summed length of the stored path, the number of GPS
        /// callbacks since recording began, whether a first point has been stored, and the previous
        /// fix used to measure jumps. btNext_Click resets all four each time recording starts.
        /// </summary>
        double currentStation;
        int pathStakeLastTime;
        bool isStoreAtPathStake;
        XYH lastPosition;

        /// <summary>
        /// True while AutoRecord is attached to the GPS event; btNext_Click toggles it, and Release
        /// detaches AutoRecord if it is still set.
        /// </summary>
        bool isStakePathWay;

        public ctlStakePathWay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the drawing resources, restores the saved map centre and scale, wires the paint
        /// handlers and the GPS subscription, asks the receiver for position logs, and fills the
        /// first labels. IsWorking stays false until the end so events that arrive during setup are
        /// ignored.
        /// </summary>
        protected override void Initialize()
        {
            IsWorking = false;

            currentStation = 0;
            pathStakeLastTime = 0;
            isStoreAtPathStake = false;
            lastPosition = new XYH();

            btPickPoint.ButtonBackground = Resources.auto_record;

            blackPen = new Pen(Color.Black);
            blackBrush = new SolidBrush(Color.Black);

            greenBrush = new SolidBrush(Color.Green);
            redBrush = new SolidBrush(Color.Red);
            font = new Font("宋体", 10, FontStyle.Regular);

            // Restores the centre, scale and scale index that Release or btDXF_Click saved into
            // SurveySet.
            this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
            this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

            // DrawDXF is attached before Draw, and a multicast delegate calls its handlers in
            // subscription order, so the DXF background is painted first and the points and arrow
            // appear on top of it.
            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
            {
                this.mapCE1.PaintMapCE += new DrawObjectHandler(DrawDXF);
            }
            this.mapCE1.PaintMapCE += new DrawObjectHandler(Draw);
            this.RegGps();

            // Requests GGA and BESTPOS logs at a rate of one so position events keep arriving
            // while this screen is open; skipped when no receiver is connected.
            if (Document.EnvironmentSet.Gps.IsConnected)
            {
                RequestLog[] logs = new RequestLog[]
                {
                    new RequestLog(LogData.GGA, LogType.ONTIME, 1, false),
                    new RequestLog(LogData.BESTPOS, LogType.ONTIME, 1, false),
                };
                Document.Analyzer.MixLog(logs);
            }

            // The name box is filled only when stored points already exist, joining the family
            // name and the current PointID.
            if (Document.ProjectData.ListStore.Count > 0)
            {
                this.tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            }

            // The screen starts with the navigation panel shown and the location panel hidden, the
            // same state btn_Navigation_Click sets.
            panelEx1.Visible = btnLocation.Checked = false;
            panelEx2.Visible = btnNavigation.Checked = true;

            this.IsWorking = true;
            // The label prefixes must exist before the first update uses them; the empty GpsPoint
            // fills the labels at once instead of waiting for the first GPS event.
            this.InitiaNEZ();
            this.UpdatePostionInfo(new GpsPoint());
        }



        /// <summary>
        /// Frees the drawing resources, stops sound, detaches every handler this control added, and
        /// saves the map centre, scale and scale index so the next Initialize restores the same
        /// view.
        /// </summary>
        protected override void Release()
        {
            blackPen.Dispose();
            blackBrush.Dispose();
            greenBrush.Dispose();
            redBrush.Dispose();
            font.Dispose();

            MySoundPlayer.Stop();
            // A new delegate instance removes the subscription because delegates compare equal by
            // target and method; without this the GPS event would keep calling into the released
            // control.
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);


            this.mapCE1.PaintMapCE -= this.Draw;
            this.mapCE1.PaintMapCE -= this.DrawDXF;

            // Stops automatic recording if it is still running so AutoRecord does not stay
            // attached to the GPS event.
            if (isStakePathWay)
            {
                Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
                btPickPoint.ButtonBackground = Resources.auto_record;
                isStakePathWay = false;
            }

            Document.SurveySet.CurrentX = this.mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = this.mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = this.mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = this.mapCE1.ScaleIndex;
        }

        /// <summary>
        /// Several keys share one handler: Space, D3, F2 and Return all store a point, Ctrl+Tab and
        /// D1 toggle automatic recording, and the four arrow keys all start navigation through
        /// Play.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(this.btAverage, Keys.A, this.btAverage_Click, Resources.TxtDescription_Average);
            AddKey(this.btPickPoint, Keys.Tab | Keys.Control, this.btNext_Click, Resources.TxtDescription_SelectStakePoint);
            AddKey(this.btRecord, Keys.Space, this.btRecord_Click, Resources.TxtDescription_StorePoint);
            AddKey(this.btZoomin, Keys.Up | Keys.Control, this.btZoomin_Click, Resources.TxtDescription_ZoomIn);
            AddKey(this.btZoomout, Keys.Down | Keys.Control, this.btZoomout_Click, Resources.TxtDescription_ZoomOut);

            AddKey(btAverage, Keys.D2, this.btAverage_Click, Resources.TxtDescription_Average);
            AddKey(btPickPoint, Keys.D1, this.btNext_Click, Resources.TxtDescription_SelectStakePoint);
            AddKey(btRecord, Keys.D3, this.btRecord_Click, Resources.TxtDescription_StorePoint);
            AddKey(this.btRecord, Keys.F2, this.btRecord_Click, Resources.TxtDescription_StorePoint);
            AddKey(btRecord, Keys.Return, this.btRecord_Click, Resources.TxtDescription_StorePoint);

            AddKey(this, Keys.Left, Play, "导航");
            AddKey(this, Keys.Right, Play, "导航");
            AddKey(this, Keys.Up, Play, "导航");
            AddKey(this, Keys.Down, Play, "导航");

            AddKey(this.btnLocation, Keys.D5, this.btn_Location_Click, "定位信息");
            AddKey(this.btnNavigation, Keys.D6, this.btn_Navigation_Click, "简易导航");
        }

        /// <summary>
        /// Starts navigation only when a stake line has been defined, for example by picking a line
        /// in btDXF_Click; otherwise the key press does nothing.
        /// </summary>
        private void Play(object sender, EventArgs e)
        {
            if (Document.SurveySet.IsStakeLineDefined == true)
            {
                Program.Navigate();
            }
        }

        /// <summary>
        /// Paint handler for the map. It refreshes the heading, finds the visible survey bounds,
        /// draws each enabled point library inside them, then draws the position arrow and the work
        /// area. It returns at the first check where the receiver is neither connected nor in demo
        /// mode, so nothing after that check is drawn.
        /// </summary>
        public void Draw(Graphics g, ScreenPointConvertor convertor)
        {
            if (!this.IsWorking)
            {
                return;
            }

            if (Document.SurveySet.IsRobustAzimuth)
            {
                azi = Document.EnvironmentSet.DirectionFilter.GetRobustAzimuth();
            }
            else
            {
                azi = Document.EnvironmentSet.DirectionFilter.GetSensitiveAzimuth();
            }


            // Each screen corner is converted to survey coordinates, and the bounds take the
            // minimum and maximum over all four corners, so the box holds even when screen axes
            // and survey axes do not line up.
            double left0 = 0, up0 = 0, right0 = 0, bottom0 = 0, left = 0, up = 0, right = 0, bottom = 0;
            convertor.ToSurveyPoint(0, 0, ref left0, ref up0);
            convertor.ToSurveyPoint((int)this.mapCE1.PosConvertor.ParentWidth, 0, ref right0, ref bottom0);
            convertor.ToSurveyPoint(0, (int)this.mapCE1.PosConvertor.ParentHeight, ref left, ref up);
            convertor.ToSurveyPoint((int)this.mapCE1.PosConvertor.ParentWidth, (int)this.mapCE1.PosConvertor.ParentHeight, ref right, ref bottom);

            minx = Math.Min(Math.Min(left0, right0), Math.Min(left, right));
            maxx = Math.Max(Math.Max(left0, right0), Math.Max(left, right));
            miny = Math.Min(Math.Min(up0, bottom0), Math.Min(up, bottom));
            maxy = Math.Max(Math.Max(up0, bottom0), Math.Max(up, bottom));

            // Each library's visibility and label options are copied from the settings just before
            // it draws, so changes made in the configuration dialog show on the next paint.
            if (Document.SurveySet.IsPrintStorePtLib)
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                { return; }
                Document.ProjectData.ListStore.Visable = Document.SurveySet.IsPrintStorePtLib;
                Document.ProjectData.ListStore.DrawDescription = Document.SurveySet.IsPringDescription;
                Document.ProjectData.ListStore.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStore.Draw(g, convertor, minx, miny, maxx, maxy);
            }

            if (Document.SurveySet.IsPrintControlPtLib)
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                { return; }
                Document.ProjectData.ListControl.Visable = Document.SurveySet.IsPrintControlPtLib;
                Document.ProjectData.ListControl.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListControl.Draw(g, convertor, minx, miny, maxx, maxy);
            }

            if (Document.SurveySet.IsPrintStakePtLib)
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                { return; }
                Document.ProjectData.ListStake.Visable = Document.SurveySet.IsPrintStakePtLib;
                Document.ProjectData.ListStake.DrawPointName = Document.SurveySet.IsPrintName;
                Document.ProjectData.ListStake.Draw(g, convertor, minx, miny, maxx, maxy);
            }


            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            { return; }

            // x and y are filled before the view check, but the cross and arrow are drawn only
            // when the current position lies inside the visible bounds.
            convertor.ToClientPoint(X, Y, ref x, ref y);
            if (IsInView(X, Y, minx, miny, maxx, maxy))
            {
                g.DrawLine(blackPen, x - 2, y, x + 2, y);
                g.DrawLine(blackPen, x, y - 2, x, y + 2);

                // Arrow outline in pixels, pointing along +x: tip p1 is 17 ahead, rear corners p2
                // and p3 are 6 back and 6 to each side, and p4 is a notch 4 back on the axis. The
                // lines drawn below join the rear corners to the tip and to the notch.
                double p1x = 17, p1y = 0,
                    p2x = -6, p2y = -6,
                    p3x = -6, p3y = 6,
                    p4x = -4, p4y = 0;
                // 旋转+平移
                double sin1r, cos1r, temp;

                // sin1r first holds the rotation angle and becomes the sine only after cos1r is
                // taken. With IsWalkingDirection the angle is -π/2, so the tip (17, 0) rotates to
                // (0, -17), straight up the screen whatever the heading; with IsFixAzi the fixed
                // azimuth is taken off the heading.
                if (Document.SurveySet.IsFixAzi)
                {
                    sin1r = (azi - Math.PI / 2 - Document.SurveySet.FixAzi);
                }
                else if (Document.SurveySet.IsWalkingDirection)
                {
                    sin1r = (-Math.PI / 2);
                }
                else
                {
                    sin1r = (azi - Math.PI / 2);
                }
                cos1r = Math.Cos(sin1r);
                sin1r = Math.Sin(sin1r);

                // Each point is rotated about the origin and then moved to the screen position x,
                // y; temp keeps the old x because the new y is computed from it.
                temp = p1x;
                p1x = temp * cos1r - p1y * sin1r;
                p1y = temp * sin1r + p1y * cos1r;

                temp = p2x;
                p2x = temp * cos1r - p2y * sin1r;
                p2y = temp * sin1r + p2y * cos1r;

                temp = p3x;
                p3x = temp * cos1r - p3y * sin1r;
                p3y = temp * sin1r + p3y * cos1r;

                temp = p4x;
                p4x = temp * cos1r - p4y * sin1r;
                p4y = temp * sin1r + p4y * cos1r;

                p1x += x;
                p1y += y;
                p2x += x;
                p2y += y;
                p3x += x;
                p3y += y;
                p4x += x;
                p4y += y;

                g.DrawLine(blackPen, (int)p2x, (int)p2y, (int)p1x, (int)p1y);
                g.DrawLine(blackPen, (int)p3x, (int)p3y, (int)p1x, (int)p1y);
                g.DrawLine(blackPen, (int)p2x, (int)p2y, (int)p4x, (int)p4y);
                g.DrawLine(blackPen, (int)p3x, (int)p3y, (int)p4x, (int)p4y);
            }

            Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);
        }


        /// <summary>
        /// Toggles automatic path recording. Starting needs a connected or demo receiver and an OK
        /// from frmPathRecord; it then resets the station, callback count, first-point flag and
        /// last position, and attaches AutoRecord next to UpdatePostionInfo on the same GPS event.
        /// Stopping detaches AutoRecord and restores the button image.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            if (!isStakePathWay)
            {
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    MessageBox.Show(Resources.Msg_GpsNotConnected);
                    return;
                }

                // The wait cursor covers only the building of the dialog and is reset before the
                // dialog is shown.
                Cursor.Current = Cursors.WaitCursor;
                frmPathRecord frm = new frmPathRecord();
                Cursor.Current = Cursors.Default;
                frm.Boss = this;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    btPickPoint.ButtonBackground = Resources.auto_stop;
                    isStakePathWay = true;
                    currentStation = 0;
                    lastPosition = new XYH();
                    pathStakeLastTime = 0;
                    isStoreAtPathStake = false;
                    Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
                }
            }
            else
            {
                Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.AutoRecord);
                btPickPoint.ButtonBackground = Resources.auto_record;
                isStakePathWay = false;
            }
        }

        private void btZoomin_Click(object sender, EventArgs e)
        {
            this.mapCE1.ZoomIn();
        }

        private void btZoomout_Click(object sender, EventArgs e)
        {
            this.mapCE1.ZoomOut();
        }

        /// <summary>
        /// Pauses updates while the configuration dialog is open, then copies the JD drawing
        /// setting into each road alignment that has sections, rebuilds the label prefixes,
        /// refreshes the labels with an empty fix and repaints.
        /// </summary>
        private void btCfg_Click(object sender, EventArgs e)
        {
            this.IsWorking = false;
            frmConfig.Instance.ShowDialog(this);

            if (Document.SurveySet.RoadAlignment.Sections != null)
            {
                Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }
            if (Document.SurveySet.StakingSection.Sections != null)
            {
                Document.SurveySet.StakingSection.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }

            this.IsWorking = true;
            this.InitiaNEZ();
            this.UpdatePostionInfo(new GpsPoint());
            this.mapCE1.BeginDraw();
        }

        /// <summary>
        /// Centres the map on the current fix. The locals hide the fields of the same names, and
        /// the fix goes through the same conversion as in UpdatePostionInfo. Only the centre moves;
        /// the scale is kept.
        /// </summary>
        private void btFocusCurrent_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }
            // Show current mobile xy at view center;
            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            H -= Document.EnvironmentSet.AntCurrent.AntH;
            double X = 0;
            double Y = 0;
            double h = 0;
            Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
            X -= Document.ProjectData.truckpt.Dx;
            Y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;

            this.mapCE1.PosConvertor.CenterX = X;
            this.mapCE1.PosConvertor.CenterY = Y;
            this.mapCE1.BeginDraw();
        }

        /// <summary>
        /// Stores one point from the latest fix once the user confirms it in the store-point
        /// editor. A fix that fails IsToleranceChecked needs confirmation first, and Cancel is the
        /// default button. The button and IsWorking are off while the editor is open; only an OK
        /// result adds the point to the store list, appends it to the file and shows its name.
        /// </summary>
        private void btRecord_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }
            DialogResult dr;
            if (!IsToleranceChecked())
            {
                dr = MessageBox.Show(Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Cancel)
                    return;
            }

            btRecord.Enabled = false;
            this.IsWorking = false;

            GpsPoint gpspoint = Document.GpsMsg.Position.Data;

            StorePoint storePoint = new StorePoint();
            storePoint.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();

            storePoint.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;

            storePoint.Blh84.B = gpspoint.Blh84.B - Document.ProjectData.Regulate.Db;
            storePoint.Blh84.L = gpspoint.Blh84.L - Document.ProjectData.Regulate.Dl;
            // The stored ellipsoidal height is the antenna height subtracted from the corrected
            // fix height, so the point refers to the ground mark.
            storePoint.Blh84.H = gpspoint.Blh84.H - Document.ProjectData.Regulate.Dh - storePoint.AntHeight;

            Document.BLH2XYh(storePoint.Blh84, ref storePoint.Xyh);
            storePoint.Xyh.x -= Document.ProjectData.truckpt.Dx;
            storePoint.Xyh.y -= Document.ProjectData.truckpt.Dy;
            storePoint.Xyh.h -= Document.ProjectData.truckpt.Dh;

            // Begin and end times are equal because a single fix is stored; AutoRecord writes its
            // times with a fixed format that includes milliseconds.
            storePoint.StoreTime[0] = storePoint.StoreTime[1] = Document.GpsMsg.Time.Data.ToString(Resources.String1);

            storePoint.Xrms = gpspoint.XRms;
            storePoint.Yrms = gpspoint.YRms;
            storePoint.Hrms = gpspoint.HRms;
            storePoint.Solution = (int)gpspoint.PositionType;
            storePoint.AverageTimes = 1;
            // The description is either the current sampling station as text or the configured
            // description, chosen by IsUseCurrentMileAsPointStation.
            storePoint.Description = Document.SurveySet.IsUseCurrentMileAsPointStation ? Document.SurveySet.RoadStakePtSamplingStation.ToString() : Document.SurveySet.PointDescription;
            storePoint.DiffAge = gpspoint.log;
            storePoint.Pdop = Document.GpsMsg.Pdop.Data;
            storePoint.Svs = (int)Document.GpsMsg.Position.Data.TrackNum[0];
            storePoint.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
            storePoint.OffSet = Dist;

            // Marks the epoch of the stored fix; AutoRecord compares PassMiliSecond with this
            // value and skips a fix whose epoch matches.
            Document.SurveySet.RecordMsgPassedMillSeconds = (int)Document.GpsMsg.Position.PassMiliSecond;

            DialogResult result = frmStorePointEditor.Instance.ShowDialog(storePoint, this);
            btRecord.Enabled = true;
            this.IsWorking = true;

            if (result != DialogResult.OK)
                return;

            Document.ProjectData.ListStore.Add(storePoint);
            Document.ProjectData.ListStore.AppendFile(storePoint);
            this.mapCE1.BeginDraw();
            this.tbPointName.Text = storePoint.PointName;
        }

        /// <summary>
        /// Stores a point averaged by frmAverage. The averaged solution type is compared as an
        /// integer with SolutionTolerance, a higher value counting as worse, and a worse result
        /// needs confirmation. Coordinates, RMS values and begin and end times come from the
        /// averaging dialog, while PDOP and satellite counts are read from the live receiver at
        /// storing time.
        /// </summary>
        private void btAverage_Click(object sender, EventArgs e)
        {
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Resources.Msg_GpsNotConnected);
                return;
            }


            if (frmAverage.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if ((int)frmAverage.Instance.PositionType > (int)Document.SurveySet.SolutionTolerance)
                {
                    DialogResult dr = MessageBox.Show(Resources.Msg_SolutionQualityConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (dr == DialogResult.Cancel)
                        return;
                }

                StorePoint station = new StorePoint();
                station.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
                station.Blh84 = frmAverage.Instance.AverageBLH;
                station.Xyh = frmAverage.Instance.AverageXYH;
                station.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
                station.StoreTime[0] = frmAverage.Instance.DtBegin.ToString(Resources.String1);
                station.StoreTime[1] = frmAverage.Instance.DtEnd.ToString(Resources.String1);
                station.Xrms = frmAverage.Instance.DeltaX;
                station.Yrms = frmAverage.Instance.DeltaY;
                station.Hrms = frmAverage.Instance.DeltaH;
                station.Solution = (int)frmAverage.Instance.PositionType;
                station.AverageTimes = frmAverage.Instance.AverageTime;
                station.Description = Document.SurveySet.IsUseCurrentMileAsPointStation ? Document.SurveySet.RoadStakePtSamplingStation.ToString() : Document.SurveySet.PointDescription;
                station.DiffAge = 0;
                station.Pdop = Document.GpsMsg.Pdop.Data;
                station.Svs = (int)Document.GpsMsg.Position.Data.TrackNum[0];
                station.SvsShared = Document.GpsMsg.Position.Data.SharedNum;

                DialogResult result = frmStorePointEditor.Instance.ShowDialog(station, this);

                if (result != DialogResult.OK)
                    return;
                Document.ProjectData.ListStore.Add(station);
                Document.ProjectData.ListStore.AppendFile(station);
                this.mapCE1.BeginDraw();
                this.tbPointName.Text = station.PointName;
            }
        }


        /// <summary>
        /// GPS event handler. All its work runs in a delegate passed to Invoke, which runs it on
        /// the control's UI thread, because it writes labels and the position fields that Draw
        /// reads. It updates B, L, H, X, Y and h, lets AutoAdjustView move the view, fills the
        /// labels and asks for a repaint.
        /// </summary>
        internal void UpdatePostionInfo(GpsPoint m)
        {
            if (!this.IsWorking) return;

            EventHandler eh = delegate
            {
                B = m.Blh84.B - Document.ProjectData.Regulate.Db;
                L = m.Blh84.L - Document.ProjectData.Regulate.Dl;
                H = m.Blh84.H - Document.ProjectData.Regulate.Dh;
                H -= Document.EnvironmentSet.AntCurrent.AntH;
                Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
                X -= Document.ProjectData.truckpt.Dx;
                Y -= Document.ProjectData.truckpt.Dy;
                h -= Document.ProjectData.truckpt.Dh;
                this.AutoAdjustView(this.mapCE1.PosConvertor, X, Y);

                // Without a connected or demo receiver the coordinate labels show placeholders or
                // bare prefixes. The RMS labels set here are overwritten below, and the dashed RMS
                // text set last is what stays on screen.
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    if (Document.SurveySet.BLHorXYH == 0)
                    {
                        lbPostionX.Text = "Lat.: ---------";
                        lbPostionY.Text = "Lon.: ----------";
                        lbPostionH.Text = "H.: --";
                    }
                    else
                    {
                        lbPostionX.Text = NorX;
                        lbPostionY.Text = EorY;
                        lbPostionH.Text = ZorH;
                    }
                    lbRMSX.Text = "东." + m.XRms.ToString("f2");
                    lbRMSY.Text = "北." + m.YRms.ToString("f2");
                    lbRMSH.Text = "高." + m.HRms.ToString("f2");
                    lbNavDX.Text = Resources.Txt_PathStake_Station;
                    lbNavDY.Text = Resources.Txt_PathStake_AwayFrom;
                }
                else if (Document.SurveySet.BLHorXYH == 0)
                {
                    // BLHorXYH equal to 0 selects latitude, longitude and ellipsoidal height; any
                    // other value selects plane coordinates with the NEZ prefixes, each to two
                    // decimals.
                    lbPostionX.Text = "Lat: " + Dms.ToString(B, Dms.StringType.LAT, true, true);
                    lbPostionY.Text = "Lon: " + Dms.ToString(L, Dms.StringType.LAT, true, false);
                    lbPostionH.Text = "H.: " + H.ToString("f2");
                }
                else
                {
                    lbPostionX.Text = NorX + X.ToString("f2");
                    lbPostionY.Text = EorY + Y.ToString("f2");
                    lbPostionH.Text = ZorH + h.ToString("f2");
                }

                // The format 0.0### keeps at least one and at most four decimals, so 0.01234 is
                // shown as 0.0123 and 2 as 2.0.
                lbRMSX.Text = "东." + m.XRms.ToString("0.0###");
                lbRMSY.Text = "北." + m.YRms.ToString("0.0###");
                lbRMSH.Text = "高." + m.HRms.ToString("0.0###");
                if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
                {
                    lbNavDX.Text = Resources.Txt_PathStake_Station;
                    lbNavDY.Text = Resources.Txt_PathStake_AwayFrom;

                    lbRMSX.Text = "东.------";
                    lbRMSY.Text = "北.------";
                    lbRMSH.Text = "高.------";
                }

                this.mapCE1.BeginDraw();
            };

            // Any exception from Invoke, such as one raised after the control handle is destroyed,
            // is discarded so the GPS event source keeps running.
            try
            {
                this.Invoke(eh);
            }
            catch { }
        }


        /// <summary>
        /// Chooses a view that shows both the current position and the staking point. It checks
        /// whether either point lies outside the current view, takes their bounding box, then scans
        /// ScaleDiction from the highest index down for the first scale at which the box fits both
        /// screen directions. The index is capped at 40, and the view changes only when a point was
        /// outside or the index differs from curIndex. If the two points coincide it returns
        /// without changing the view.
        /// </summary>
        void AutoZoom(int curIndex)
        {
            bool IsBaseVec2MobileOut = false;
            int ZoomIndex = -1;
            double cx, cy;

            // Survey X is paired with the screen height and Y with the width, as in
            // AutoAdjustView, so the half-extent in X is 0.5 × ParentHeight / Scale; 320 pixels at
            // scale 8 gives 20 units on each side of the centre.
            double minx = this.mapCE1.PosConvertor.CenterX - 0.5 * this.mapCE1.PosConvertor.ParentHeight / this.mapCE1.PosConvertor.Scale;
            double miny = this.mapCE1.PosConvertor.CenterY - 0.5 * this.mapCE1.PosConvertor.ParentWidth / this.mapCE1.PosConvertor.Scale;
            double maxx = this.mapCE1.PosConvertor.CenterX + 0.5 * this.mapCE1.PosConvertor.ParentHeight / this.mapCE1.PosConvertor.Scale;
            double maxy = this.mapCE1.PosConvertor.CenterY + 0.5 * this.mapCE1.PosConvertor.ParentWidth / this.mapCE1.PosConvertor.Scale;

            if (!IsInView(X, Y, minx, miny, maxx, maxy) || !IsInView(Document.SurveySet.StakingPointLine.Xyh.x, Document.SurveySet.StakingPointLine.Xyh.y, minx, miny, maxx, maxy))
                IsBaseVec2MobileOut = true;

            maxx = 100;
            maxy = 100;
            minx = 0;
            miny = 0;

            maxx = Math.Max(X, Document.SurveySet.StakingPointLine.Xyh.x);
            minx = Math.Min(X, Document.SurveySet.StakingPointLine.Xyh.x);
            maxy = Math.Max(Y, Document.SurveySet.StakingPointLine.Xyh.y);
            miny = Math.Min(Y, Document.SurveySet.StakingPointLine.Xyh.y);

            if (maxx == minx && maxy == miny)
            {
                cx = maxx;
                cy = maxy;
                ZoomIndex = 28;
                return;
            }
            else
            {
                cx = (maxx + minx) / 2;
                cy = (maxy + miny) / 2;
            }

            // If no scale fits, the loop ends with ZoomIndex at -1, which the Math.Max below turns
            // into index 0.
            for (ZoomIndex = this.mapCE1.ScaleDiction.Length - 1; ZoomIndex >= 0; ZoomIndex--)
            {
                double w = this.mapCE1.PosConvertor.ParentHeight / this.mapCE1.ScaleDiction[ZoomIndex];
                double h = this.mapCE1.PosConvertor.ParentWidth / this.mapCE1.ScaleDiction[ZoomIndex];

                if ((w > (maxx - minx)) && (h > (maxy - miny)))
                    break;
            }

            ZoomIndex = Math.Min(ZoomIndex, 40);

            if (IsBaseVec2MobileOut || ZoomIndex != curIndex)
            {
                this.mapCE1.PosConvertor.CenterX = cx;
                this.mapCE1.PosConvertor.CenterY = cy;
                ZoomIndex = Math.Min(53, ZoomIndex);
                this.mapCE1.ScaleIndex = Math.Max(0, ZoomIndex);
                this.mapCE1.PosConvertor.Scale = this.mapCE1.ScaleDiction[this.mapCE1.ScaleIndex];
            }
        }

        /// <summary>
        /// Formats a distance as a station: whole kilometres after K and the remaining metres to
        /// three decimals after the plus sign. For example 12345.6789 gives K12+345.679, and -1500
        /// is split on its absolute value and gives K-1+500.000.
        /// </summary>
        string L2K(double L)
        {
            bool IsNegative = false;

            if (L < 0)
            {
                L = -L;
                IsNegative = true;
            }

            int K = (int)(L / 1000);
            L = L - 1000 * K;

            if (IsNegative)
            {
                return "K-" + K.ToString() + "+" + L.ToString("f3");
            }
            else
            {
                return "K" + K.ToString() + "+" + L.ToString("f3");
            }
        }

        /// <summary>
        /// Checks the latest fix against the settings: height RMS against the vertical tolerance, X
        /// and Y RMS against the horizontal tolerance, and the solution type, as an integer where
        /// larger means worse, against SolutionTolerance. Any single failure returns false;
        /// btRecord_Click then asks for confirmation and AutoRecord skips the fix.
        /// </summary>
        public bool IsToleranceChecked()
        {
            if (Document.GpsMsg.Position.Data.HRms > Document.SurveySet.VRMSTolerance ||
                Document.GpsMsg.Position.Data.XRms > Document.SurveySet.HRMSTolerance ||
                Document.GpsMsg.Position.Data.YRms > Document.SurveySet.HRMSTolerance)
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
        /// The bounds are inclusive, so a point exactly on an edge counts as in view.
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
        /// Recentres the map on the latest fix once it has left the visible box. It also sets
        /// RecordMsgPassedMillSeconds, so AutoRecord treats that epoch as already handled. The
        /// height is computed but only X and Y decide the view.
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
            Document.SurveySet.RecordMsgPassedMillSeconds = (int)Document.GpsMsg.Position.PassMiliSecond;
            double X = 0;
            double Y = 0;
            double h = 0;
            Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
            X -= Document.ProjectData.truckpt.Dx;
            Y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;

            double minx, miny, maxx, maxy;
            minx = convertor.CenterX - 0.5 * convertor.ParentHeight / convertor.Scale;
            miny = convertor.CenterY - 0.5 * convertor.ParentWidth / convertor.Scale;
            maxx = convertor.CenterX + 0.5 * convertor.ParentHeight / convertor.Scale;
            maxy = convertor.CenterY + 0.5 * convertor.ParentWidth / convertor.Scale;

            if (!IsInView(X, Y, minx, miny, maxx, maxy))
            {
                this.mapCE1.PosConvertor.CenterX = X;
                this.mapCE1.PosConvertor.CenterY = Y;
            }
        }

        /// <summary>
        /// Called on every fix from UpdatePostionInfo. With IsAutoScale set it does nothing;
        /// IsKeepFocusCurrent keeps the position at the centre on every fix; IsAutoFocusCurrent
        /// recentres only when the position leaves the visible box, so the map jumps a screen at a
        /// time instead of following continuously.
        /// </summary>
        public void AutoAdjustView(ScreenPointConvertor convertor, double X, double Y)
        {
            if (Document.SurveySet.IsAutoScale)
            {
                return;
            }

            if (Document.SurveySet.IsKeepFocusCurrent)
            {
                this.mapCE1.PosConvertor.CenterX = X;
                this.mapCE1.PosConvertor.CenterY = Y;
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
                    this.mapCE1.PosConvertor.CenterX = X;
                    this.mapCE1.PosConvertor.CenterY = Y;
                }
            }
        }


        /// <summary>
        /// Builds the three coordinate label prefixes from IsShowXYH; Initialize and btCfg_Click
        /// call it before the label refresh that uses them.
        /// </summary>
        private void InitiaNEZ()
        {
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }

        private void btn_Navigation_Click(object sender, EventArgs e)
        {
            this.panelEx1.Visible = this.btnLocation.Checked = false;
            this.panelEx2.Visible = this.btnNavigation.Checked = true;
        }

        private void btn_Location_Click(object sender, EventArgs e)
        {
            this.panelEx1.Visible = this.btnLocation.Checked = true;
            this.panelEx2.Visible = this.btnNavigation.Checked = false;
        }

        /// <summary>
        /// Click handler shared by both panel buttons. Any sender other than btnLocation counts as
        /// the navigation button, and exactly one panel and one button end up active.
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

        /// <summary>
        /// Zooms to fit everything on the map: the union of the bounding boxes of each enabled
        /// point library that holds at least one point, the current position, and the DXF bounds
        /// when that background is enabled. IsValidData records whether a box has been started, so
        /// the first source sets the bounds and later ones widen them. If no source applies, all
        /// bounds stay zero.
        /// </summary>
        private void btnAutoSize_Click(object sender, EventArgs e)
        {
            double maxx = 0, minx = 0, maxy = 0, miny = 0;
            bool IsValidData = false;

            if (Document.SurveySet.IsPrintStorePtLib && Document.ProjectData.ListStore.Count > 0)
            {
                maxx = Document.ProjectData.ListStore.Xmax;
                minx = Document.ProjectData.ListStore.Xmin;
                maxy = Document.ProjectData.ListStore.Ymax;
                miny = Document.ProjectData.ListStore.Ymin;
                IsValidData = true;
            }
            if (Document.SurveySet.IsPrintControlPtLib && Document.ProjectData.ListControl.Count > 0)
            {
                if (!IsValidData)
                {
                    maxx = Document.ProjectData.ListControl.Xmax;
                    minx = Document.ProjectData.ListControl.Xmin;
                    maxy = Document.ProjectData.ListControl.Ymax;
                    miny = Document.ProjectData.ListControl.Ymin;
                    IsValidData = true;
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
                if (!IsValidData)
                {
                    maxx = Document.ProjectData.ListStake.Xmax;
                    minx = Document.ProjectData.ListStake.Xmin;
                    maxy = Document.ProjectData.ListStake.Ymax;
                    miny = Document.ProjectData.ListStake.Ymin;
                    IsValidData = true;
                }
                else
                {
                    maxx = Math.Max(maxx, Document.ProjectData.ListStake.Xmax);
                    minx = Math.Min(minx, Document.ProjectData.ListStake.Xmin);
                    maxy = Math.Max(maxy, Document.ProjectData.ListStake.Ymax);
                    miny = Math.Min(miny, Document.ProjectData.ListStake.Ymin);
                }
            }
            // Precedence groups this as (connected and the fix has a position type) or demo mode,
            // so in demo mode the position is used whatever its type. Only X and Y are offset
            // because the height plays no part in the view.
            if (Document.EnvironmentSet.Gps.IsConnected && (Document.GpsMsg.Position.Data.PositionType != GpsPositionType.None) || Document.EnvironmentSet.Gps.IsDemo)
            {
                XYH xyh = new XYH();
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db,
                    Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl,
                    Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh - Document.EnvironmentSet.AntCurrent.AntH, ref xyh.x, ref xyh.y, ref xyh.h);
                xyh.x -= Document.ProjectData.truckpt.Dx;
                xyh.y -= Document.ProjectData.truckpt.Dy;
                if (!IsValidData)
                {
                    maxx = minx = xyh.x;
                    maxy = miny = xyh.y;
                    IsValidData = true;
                }
                else
                {
                    maxx = Math.Max(maxx, xyh.x);
                    minx = Math.Min(minx, xyh.x);
                    maxy = Math.Max(maxy, xyh.y);
                    miny = Math.Min(miny, xyh.y);
                }
            }
            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
            {
                minx = IsValidData ? Math.Min(minx, Document.SurveySet.dxf.Boundbox.Xmin) : Document.SurveySet.dxf.Boundbox.Xmin;
                maxx = IsValidData ? Math.Max(maxx, Document.SurveySet.dxf.Boundbox.Xmax) : Document.SurveySet.dxf.Boundbox.Xmax;
                miny = IsValidData ? Math.Min(miny, Document.SurveySet.dxf.Boundbox.Ymin) : Document.SurveySet.dxf.Boundbox.Ymin;
                maxy = IsValidData ? Math.Max(maxy, Document.SurveySet.dxf.Boundbox.Ymax) : Document.SurveySet.dxf.Boundbox.Ymax;
            }

            this.mapCE1.AutoAdjustView(minx, maxx, miny, maxy);
            this.mapCE1.BeginDraw();
        }


        /// <summary>
        /// True when the staking alignment is one section with KA and KB both zero, which is the
        /// form btDXF_Click builds from a DXF entity. Sections must be non-null before this is
        /// called.
        /// </summary>
        bool IsLine()
        {
            if (Document.SurveySet.StakingSection.Sections.Length == 1 &&
                Document.SurveySet.StakingSection.Sections[0].KA == Document.SurveySet.StakingSection.Sections[0].KB &&
                Document.SurveySet.StakingSection.Sections[0].KA == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Automatic path recording, called on each GPS event while isStakePathWay is set. A fix is
        /// dropped if its epoch was already handled, if it fails tolerance, or if it jumped more
        /// than twice the expected distance per fix. Otherwise it shows the station and the
        /// distance to the next pace mark, plays a sound near that mark, and stores a point when it
        /// is the first one or lies at least AutoRecordPace from the last stored point.
        /// </summary>
        private void AutoRecord(GpsPoint m)
        {
            // Every callback is counted, including fixes rejected below, so the average speed
            // below is distance per callback, not per accepted fix.
            ++pathStakeLastTime;

            // Skips an epoch already marked as handled, either here or by btRecord_Click or
            // AutoAdjustView(convertor).
            if (Document.GpsMsg.Position.PassMiliSecond == Document.SurveySet.RecordMsgPassedMillSeconds)
            {
                return;
            }

            //采点
            double B = Document.GpsMsg.Position.Data.Blh84.B - Document.ProjectData.Regulate.Db;
            double L = Document.GpsMsg.Position.Data.Blh84.L - Document.ProjectData.Regulate.Dl;
            double H = Document.GpsMsg.Position.Data.Blh84.H - Document.ProjectData.Regulate.Dh;
            H -= Document.EnvironmentSet.AntCurrent.AntH;
            GpsPositionType positionType = Document.GpsMsg.Position.Data.PositionType;
            double rmsx = Document.GpsMsg.Position.Data.XRms;
            double rmsy = Document.GpsMsg.Position.Data.YRms;
            double rmsh = Document.GpsMsg.Position.Data.HRms;
            DateTime dt = Document.GpsMsg.Time.Data;

            Document.SurveySet.RecordMsgPassedMillSeconds = (int)Document.GpsMsg.Position.PassMiliSecond;

            double X = 0;
            double Y = 0;
            double h = 0;
            Document.BLH2XYh(B, L, H, ref X, ref Y, ref h);
            X -= Document.ProjectData.truckpt.Dx;
            Y -= Document.ProjectData.truckpt.Dy;
            h -= Document.ProjectData.truckpt.Dh;

            // deltaS is the jump from the previous fix. lastPosition is updated before the
            // tolerance check, so a fix that fails tolerance still becomes the reference for the
            // next jump.
            double deltaS = 0;
            deltaS = Math.Sqrt(Math.Pow((X - lastPosition.x), 2) + Math.Pow((Y - lastPosition.y), 2));
            lastPosition.x = X;
            lastPosition.y = Y;
            lastPosition.h = h;

            if (!IsToleranceChecked())
            {
                return;
            }

            // dd is the horizontal distance from the last point in the store list, measured only
            // after the first automatic point has been stored.
            double dd = 0;
            if (isStoreAtPathStake)
            {
                dd = Math.Sqrt(Math.Pow((Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.x - X), 2) + Math.Pow((Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1].Xyh.y - Y), 2));
            }

            // Jump filter: for the first 300 callbacks the limit is twice InitialSpeed; after that
            // it is twice the path length divided by the callbacks. For example, a station of 120
            // plus a dd of 3 after 301 callbacks gives 123 / 300 = 0.41, so any jump over 0.82 is
            // rejected.
            double averageSpeed = Document.SurveySet.InitialSpeed;
            if (pathStakeLastTime > 300)
            {
                averageSpeed = (currentStation + dd) / (pathStakeLastTime - 1);

                if (deltaS > averageSpeed * 2)
                {
                    return;
                }
            }
            else
            {
                if (deltaS > Document.SurveySet.InitialSpeed * 2)
                {
                    return;
                }
            }

            // currentStation grows by dd only when a point is stored below.

            double distance = Document.SurveySet.PathRecordPace - (currentStation + dd) % (Document.SurveySet.PathRecordPace);
            // distance is what remains to the next multiple of PathRecordPace along the path: with
            // a pace of 10, a station of 23 and a dd of 4, 27 leaves a remainder of 7, so 3
            // remains. That value and the provisional station go to the navigation labels.
            this.ShowPathStakeInfo(currentStation + dd, distance);

            // Inside StakeTolerance one sound file plays, and inside the wider reminder tolerance
            // another; playback errors are discarded so recording goes on.
            if (distance < Document.SurveySet.StakeTolerance)
            {
                if (Document.SurveySet.IsSoundon)
                {
                    string fileName;
                    fileName = Document.EnvironmentSet.ApplicationPath + @"Sound\\3.wav";
                    try
                    {
                        MySoundPlayer.Play(fileName);
                    }
                    catch { }
                }
            }
            else if (distance < Document.SurveySet.StakeReminderTolerance && Document.SurveySet.IsSoundon)
            {
                string fileName;
                fileName = Document.EnvironmentSet.ApplicationPath + @"Sound\\2.wav";
                try
                {
                    MySoundPlayer.Play(fileName);
                }
                catch { }
            }

            // The first accepted fix is always stored, with dd still zero; after that a point is
            // stored only once the fix is at least AutoRecordPace from the last stored point.
            if (!isStoreAtPathStake)
            {
                isStoreAtPathStake = true;
            }
            else if (dd < Document.SurveySet.AutoRecordPace)
            {
                return;
            }

            // PointID is advanced before the name is built, so the automatic point takes the next
            // number, and ShowPointName then shows that same name.
            currentStation += dd;

            ++Document.SurveySet.PointID;

            StorePoint storePoint = new StorePoint();
            storePoint.PointName = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            storePoint.Description = Document.SurveySet.PointDescription;
            storePoint.Blh84.B = B;
            storePoint.Blh84.L = L;
            storePoint.Blh84.H = H;
            storePoint.Xyh.x = X;
            storePoint.Xyh.y = Y;
            storePoint.Xyh.h = h;

            storePoint.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
            storePoint.Solution = (int)positionType;
            storePoint.Hrms = rmsh;
            storePoint.Xrms = rmsx;
            storePoint.Yrms = rmsy;
            storePoint.Pdop = Document.GpsMsg.Pdop.Data;
            storePoint.Svs = (int)Document.GpsMsg.Position.Data.TrackNum[0];
            storePoint.SvsShared = Document.GpsMsg.Position.Data.SharedNum;
            storePoint.DiffAge = Document.GpsMsg.Position.Data.log;
            storePoint.StoreTime[0] = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            storePoint.StoreTime[1] = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");

            Document.ProjectData.ListStore.Add(storePoint);
            Document.ProjectData.ListStore.AppendFile(storePoint);
            this.ShowPointName();
        }

        /// <summary>
        /// Writes the station and remaining distance to the navigation labels through Invoke
        /// because it is called from the GPS event in AutoRecord; exceptions from Invoke are
        /// discarded.
        /// </summary>
        private void ShowPathStakeInfo(double station, double d)
        {
            EventHandler eh = delegate
            {
                this.lbNavDX.Text = Resources.Txt_PathStake_Station + station.ToString("0.000");
                this.lbNavDY.Text = Resources.Txt_PathStake_AwayFrom + d.ToString("0.000");
            };

            try
            {
                this.Invoke(eh);
            }
            catch { }
        }

        /// <summary>
        /// Shows the name of the point AutoRecord just stored, built from the already advanced
        /// PointID, through Invoke for the same reason as ShowPathStakeInfo.
        /// </summary>
        private void ShowPointName()
        {
            EventHandler eh = delegate
            {
                this.tbPointName.Text = Document.SurveySet.PointFamilyName + Document.SurveySet.PointID.ToString();
            };

            try
            {
                this.Invoke(eh);
            }
            catch { }
        }

        /// <summary>
        /// Attaches UpdatePostionInfo to the GPS position event; Release detaches it.
        /// </summary>
        public void RegGps()
        {
            Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.UpdatePostionInfo);
        }


        /// <summary>
        /// Paints the DXF background with the shared black pen, brush and font; skipped while
        /// IsWorking is false.
        /// </summary>
        public void DrawDXF(Graphics g, ScreenPointConvertor convertor)
        {
            if (!this.IsWorking) return;

            Document.SurveySet.dxf.Draw(g, blackPen, blackBrush, font, convertor);
        }

        /// <summary>
        /// Opens the DXF dialog and, if the user picked an entity, turns it into the staking line.
        /// The view is saved and the DXF handler detached while the dialog runs; afterwards, when a
        /// DXF background is enabled, the view is restored and both handlers are reattached with
        /// DrawDXF first.
        /// </summary>
        private void btDXF_Click(object sender, EventArgs e)
        {
            this.IsWorking = false;

            Document.SurveySet.CurrentX = mapCE1.PosConvertor.CenterX;
            Document.SurveySet.CurrentY = mapCE1.PosConvertor.CenterY;
            Document.SurveySet.CurrentScaleFactor = mapCE1.PosConvertor.Scale;
            Document.SurveySet.CurrentScaleIndex = mapCE1.ScaleIndex;

            // IsDrawBuffer is off for the duration of the dialog and is set again at the end of
            // this method.
            this.mapCE1.PaintMapCE -= DrawDXF;
            Document.SurveySet.dxf.IsDrawBuffer = false;
            frmDXF.Instance.ShowDialog(this);

            if (Document.SurveySet.dxf.fPath != null && Document.SurveySet.IsEnableDXFbg)
            {
                this.mapCE1.UpdateConvert(Document.SurveySet.CurrentX, Document.SurveySet.CurrentY, Document.SurveySet.CurrentScaleFactor);
                this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;

                // Draw is removed and added back after DrawDXF so the background is painted first.
                this.mapCE1.PaintMapCE -= Draw;
                this.mapCE1.PaintMapCE += DrawDXF;
                this.mapCE1.PaintMapCE += Draw;
            }

            // Each entity type builds one straight RoadSection from its first point, with station
            // L0 zero, KA and KB zero (the form IsLine recognises), length and azimuth from the
            // first point to the second, and Direction -1. Polylines use only their first two
            // vertices, so they need at least two. The sampling station is set to 0 and the
            // staking point is placed at that station.
            if (frmDXF.Instance.SelectedLine != null)
            {
                RoadSection road = new RoadSection();
                road.XA = frmDXF.Instance.SelectedLine.x1;
                road.YA = frmDXF.Instance.SelectedLine.y1;
                road.L0 = 0;
                road.Length = Geometry.Distance(frmDXF.Instance.SelectedLine.x1, frmDXF.Instance.SelectedLine.y1, frmDXF.Instance.SelectedLine.x2, frmDXF.Instance.SelectedLine.y2);
                road.KA = 0;
                road.KB = 0;
                road.aA = Geometry.GetAzimuth(frmDXF.Instance.SelectedLine.x1, frmDXF.Instance.SelectedLine.y1, frmDXF.Instance.SelectedLine.x2, frmDXF.Instance.SelectedLine.y2);
                road.Direction = -1;
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = road; Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(road.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
            }
            else if (frmDXF.Instance.SelectedPolyline != null)
            {
                RoadSection road = new RoadSection();
                road.XA = frmDXF.Instance.SelectedPolyline.vertices[0].x;
                road.YA = frmDXF.Instance.SelectedPolyline.vertices[0].y;
                road.L0 = 0;
                road.Length = Geometry.Distance(frmDXF.Instance.SelectedPolyline.vertices[0].x, frmDXF.Instance.SelectedPolyline.vertices[0].y, frmDXF.Instance.SelectedPolyline.vertices[1].x, frmDXF.Instance.SelectedPolyline.vertices[1].y);
                road.KA = 0;
                road.KB = 0;
                road.aA = Geometry.GetAzimuth(frmDXF.Instance.SelectedPolyline.vertices[0].x, frmDXF.Instance.SelectedPolyline.vertices[0].y, frmDXF.Instance.SelectedPolyline.vertices[1].x, frmDXF.Instance.SelectedPolyline.vertices[1].y);
                road.Direction = -1;
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = road;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(road.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
            }
            else if (frmDXF.Instance.SelectedLwPolyline != null)
            {
                RoadSection road = new RoadSection();
                road.XA = frmDXF.Instance.SelectedLwPolyline.vertices[0].x;
                road.YA = frmDXF.Instance.SelectedLwPolyline.vertices[0].y;
                road.L0 = 0;
                road.Length = Geometry.Distance(frmDXF.Instance.SelectedLwPolyline.vertices[0].x, frmDXF.Instance.SelectedLwPolyline.vertices[0].y, frmDXF.Instance.SelectedLwPolyline.vertices[1].x, frmDXF.Instance.SelectedLwPolyline.vertices[1].y);
                road.KA = 0;
                road.KB = 0;
                road.aA = Geometry.GetAzimuth(frmDXF.Instance.SelectedLwPolyline.vertices[0].x, frmDXF.Instance.SelectedLwPolyline.vertices[0].y, frmDXF.Instance.SelectedLwPolyline.vertices[1].x, frmDXF.Instance.SelectedLwPolyline.vertices[1].y);
                road.Direction = -1;
                Document.SurveySet.StakingSection.Sections = new RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = road;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(road.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
            }

            Document.SurveySet.dxf.IsDrawBuffer = true;
            this.IsWorking = true;
            this.mapCE1.BeginDraw();
        }

        private void btStorePointsLib_Click(object sender, EventArgs e)
        {
            PointsLibLauncher.OpenStorePointsLib(this);
        }

        /// <summary>
        /// Release runs only on an explicit dispose with a components container, so the drawing
        /// resources and event subscriptions are freed before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout: creates the child controls, applies the localized resources,
        /// wires the click handlers, and puts the position labels in panelEx1 and the navigation
        /// labels in panelEx2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStakePathWay));
            this.lbRMSH = new System.Windows.Forms.Label();
            this.lbRMSX = new System.Windows.Forms.Label();
            this.lbPostionH = new System.Windows.Forms.Label();
            this.lbPostionX = new System.Windows.Forms.Label();
            this.lbRMSY = new System.Windows.Forms.Label();
            this.lbPostionY = new System.Windows.Forms.Label();
            this.lbNavDY = new System.Windows.Forms.Label();
            this.mapCE1 = new QUADATIA.UI.Controls.MapCE();
            this.tbPointName = new System.Windows.Forms.TextBox();
            this.lbNavDX = new System.Windows.Forms.Label();
            this.btFocusCurrent = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomout = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btZoomin = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btRecord = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAverage = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCfg = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPickPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnAutoSize = new QUADATIA.UI.Controls.ImageButton();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.panelEx2 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btStorePointsLib = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnLocation = new QUADATIA.UI.Controls.ImageButton();
            this.btnNavigation = new QUADATIA.UI.Controls.ImageButton();
            this.btDXF = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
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
            // lbNavDY
            // 
            resources.ApplyResources(this.lbNavDY, "lbNavDY");
            this.lbNavDY.Name = "lbNavDY";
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
            // lbNavDX
            // 
            resources.ApplyResources(this.lbNavDX, "lbNavDX");
            this.lbNavDX.Name = "lbNavDX";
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
            // btnAutoSize
            // 
            this.btnAutoSize.BorderColor = System.Drawing.Color.Black;
            this.btnAutoSize.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnAutoSize.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NoStyle;
            this.btnAutoSize.ChangeCheckWhenClick = true;
            this.btnAutoSize.Checked = false;
            this.btnAutoSize.DrawFocusLine = true;
            this.btnAutoSize.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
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
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = true;
            this.panelEx1.Controls.Add(this.lbPostionX);
            this.panelEx1.Controls.Add(this.lbPostionY);
            this.panelEx1.Controls.Add(this.lbRMSY);
            this.panelEx1.Controls.Add(this.lbPostionH);
            this.panelEx1.Controls.Add(this.lbRMSX);
            this.panelEx1.Controls.Add(this.lbRMSH);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // panelEx2
            // 
            this.panelEx2.BoardColor = System.Drawing.Color.Black;
            this.panelEx2.BoardLine = true;
            this.panelEx2.Controls.Add(this.lbNavDY);
            this.panelEx2.Controls.Add(this.lbNavDX);
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            // 
            // btStorePointsLib
            // 
            this.btStorePointsLib.AsSwitch = false;
            this.btStorePointsLib.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btStorePointsLib.ButtonBackground")));
            this.btStorePointsLib.ButtonBorder = true;
            this.btStorePointsLib.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btStorePointsLib.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btStorePointsLib.ButtonBorderWidth = 1;
            this.btStorePointsLib.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btStorePointsLib.ButtonTransparanceBackground = false;
            this.btStorePointsLib.Checked = false;
            this.btStorePointsLib.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btStorePointsLib.FlatApperance = false;
            this.btStorePointsLib.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btStorePointsLib, "btStorePointsLib");
            this.btStorePointsLib.Name = "btStorePointsLib";
            this.btStorePointsLib.Click += new System.EventHandler(this.btStorePointsLib_Click);
            // 
            // btnLocation
            // 
            this.btnLocation.BorderColor = System.Drawing.Color.Black;
            this.btnLocation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnLocation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NoStyle;
            this.btnLocation.ChangeCheckWhenClick = true;
            this.btnLocation.Checked = false;
            this.btnLocation.DrawFocusLine = false;
            this.btnLocation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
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
            this.btnLocation.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // btnNavigation
            // 
            this.btnNavigation.BorderColor = System.Drawing.Color.Black;
            this.btnNavigation.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleBorder;
            this.btnNavigation.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.NoStyle;
            this.btnNavigation.ChangeCheckWhenClick = true;
            this.btnNavigation.Checked = false;
            this.btnNavigation.DrawFocusLine = false;
            this.btnNavigation.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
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
            this.btnNavigation.Click += new System.EventHandler(this.btn_LocOrNav);
            // 
            // btDXF
            // 
            this.btDXF.AsSwitch = false;
            this.btDXF.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btDXF.ButtonBackground")));
            this.btDXF.ButtonBorder = true;
            this.btDXF.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btDXF.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btDXF.ButtonBorderWidth = 1;
            this.btDXF.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btDXF.ButtonTransparanceBackground = false;
            this.btDXF.Checked = false;
            this.btDXF.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDXF.FlatApperance = false;
            this.btDXF.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btDXF, "btDXF");
            this.btDXF.Name = "btDXF";
            this.btDXF.Click += new System.EventHandler(this.btDXF_Click);
            // 
            // ctlStakePathWay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btStorePointsLib);
            this.Controls.Add(this.btDXF);
            this.Controls.Add(this.btAverage);
            this.Controls.Add(this.btnNavigation);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btPickPoint);
            this.Controls.Add(this.btRecord);
            this.Controls.Add(this.btCfg);
            this.Controls.Add(this.mapCE1);
            this.Controls.Add(this.tbPointName);
            this.Controls.Add(this.btnAutoSize);
            this.Controls.Add(this.btFocusCurrent);
            this.Controls.Add(this.btZoomout);
            this.Controls.Add(this.btZoomin);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlStakePathWay";
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbRMSH;
        private System.Windows.Forms.Label lbRMSX;
        private System.Windows.Forms.Label lbPostionH;
        private System.Windows.Forms.Label lbPostionX;
        private System.Windows.Forms.Label lbRMSY;
        private System.Windows.Forms.Label lbPostionY;
        private System.Windows.Forms.Label lbNavDY;
        /// <summary>
        /// Map control whose PosConvertor holds the centre and scale and whose PaintMapCE event
        /// calls DrawDXF and Draw.
        /// </summary>
        private QUADATIA.UI.Controls.MapCE mapCE1;
        private System.Windows.Forms.TextBox tbPointName;
        private System.Windows.Forms.Label lbNavDX;
        private QUADATIA.UI.Controls.QUADATIAButton btFocusCurrent;
        private QUADATIA.UI.Controls.QUADATIAButton btZoomout;
        private QUADATIA.UI.Controls.QUADATIAButton btZoomin;
        private QUADATIA.UI.Controls.QUADATIAButton btRecord;
        private QUADATIA.UI.Controls.QUADATIAButton btAverage;
        private QUADATIA.UI.Controls.QUADATIAButton btCfg;
        private QUADATIA.UI.Controls.QUADATIAButton btPickPoint;
        private QUADATIA.UI.Controls.ImageButton btnAutoSize;
        private QUADATIA.UI.Controls.PanelEx panelEx1;
        private QUADATIA.UI.Controls.PanelEx panelEx2;
        private QUADATIA.UI.Controls.ImageButton btnLocation;
        private QUADATIA.UI.Controls.ImageButton btnNavigation;
        private QUADATIA.UI.Controls.QUADATIAButton btDXF;
        private QUADATIA.UI.Controls.QUADATIAButton btStorePointsLib;
    }
}
