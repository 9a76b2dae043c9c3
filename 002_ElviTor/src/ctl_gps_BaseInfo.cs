/*
 * Shows the GNSS reference station's position in a control, along with its distance and azimuth
 * from the current rover fix, and can save that position as a stored point. Initialize asks the
 * analyzer for base-position and position logs and subscribes to both feeds. Each handler computes
 * the base point on the receiver's thread, then fills a five-row list on the UI thread through
 * Invoke. The base point is kept in both geodetic and grid form in fields shared by the handlers,
 * the radio-button switch and the save button. Release unsubscribes and sends a second set of log
 * requests.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CoordinateGeometry;
    using QUADATIA.CoordLib;
    using QUADATIA.Data;
    using ElviTor.Properties;
    using QUADATIA.UI.Controls;
    using QUADATIA.CommunicationLibrary;

    /// <summary>
    /// Lifetime is driven by the UserControlEx overrides: Initialize must run before data arrives,
    /// because it builds the list rows the handlers write into by index.
    /// </summary>
    public class ctl_gps_BaseInfo : UserControlEx
    {
        #region - Constructor -

        public ctl_gps_BaseInfo()
        {
            this.InitializeComponent();
        }

        #endregion

        #region - Member variables -

        /// <summary>
        /// Base point as latitude/longitude/height, written by either data handler and read by the
        /// display and save paths.
        /// </summary>
        private BLH baseBLH = new BLH();
        /// <summary>
        /// Set to true by either handler and never cleared here, so once any base data arrives,
        /// saving and display stay enabled.
        /// </summary>
        private bool basePosValid;
        private XYH baseXYH = new XYH();
        /// <summary>
        /// Rover's grid position, recomputed on each update and used only as the azimuth and
        /// distance origin.
        /// </summary>
        private XYH curXYH = new XYH();
        private IContainer components = null;
        private CustomListView listviewDetials;
       

        private Label label1;
        private RadioButton rbBLH;
        private RadioButton rbxyh;
        private ImageButton btnSave;

        #endregion

        #region - Event -

        /// <summary>
        /// Saving is refused until a base position has been computed at least once.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!basePosValid)
            {
                MessageBox.Show(Resources.MSG_BASE_POINT_INVALID);
                return;
            }

            StorePoint stp = new StorePoint();

            stp.Blh84 = baseBLH;
            stp.Xyh = baseXYH;
            // The receiver time, with milliseconds, makes the default point name and description
            // unique per save. For example, 08:15:42.125 gives the name "基准站08:15:42.125".
            string sTime = Document.GpsMsg.Time.Data.ToString("HH:mm:ss.fff");
            stp.PointName = "基准站" + sTime;
            stp.AntHeight = 0.0;
            stp.StoreTime[0] = stp.StoreTime[1] = sTime;
            stp.AverageTimes = 1;
            stp.Description = "基准站" + sTime;
            stp.Svs = -1;
            stp.Pdop = -1;
            // The user can edit or cancel the prefilled point. Only OK adds it to the project list
            // and then appends it to the store file.
            DialogResult r = frmStorePointEditor.Instance.ShowDialog(stp, this);
            if (r != DialogResult.OK)
            {
                return;
            }
            Document.ProjectData.ListStore.Add(stp);
            Document.ProjectData.ListStore.AppendFile(stp);
        }

        /// <summary>
        /// Both radio buttons are wired here, so one toggle runs this twice: once for the button
        /// losing its check and once for the button gaining it. Only rows 0 to 2 change, and
        /// distance and azimuth keep their last values.
        /// </summary>
        private void PosType_Changed(object sender, EventArgs e)
        {
            // With no base yet, the value cells are masked and the labels are left as they were.
            if (!this.basePosValid)
            {
                this.listviewDetials[0, 1] = "*********";
                this.listviewDetials[1, 1] = "*********";
                this.listviewDetials[2, 1] = "*********";
                return;
            }
            // Row labels switch between latitude/longitude/ellipsoidal height and
            // north/east/elevation to match the chosen coordinate form.
            this.listviewDetials[0, 0] = this.rbBLH.Checked ? "纬  度  " : "北  坐  标";
            this.listviewDetials[1, 0] = this.rbBLH.Checked ? "经  度  " : "东  坐  标";
            this.listviewDetials[2, 0] = this.rbBLH.Checked ? "大地高  " : "高  程  ";
            if (this.rbBLH.Checked)
            {
                this.listviewDetials[0, 1] = Dms.ToString(this.baseBLH.B, Dms.StringType.DdmSss, true, true);
                this.listviewDetials[1, 1] = Dms.ToString(this.baseBLH.L, Dms.StringType.DdmSss, true, false);
                this.listviewDetials[2, 1] = this.baseBLH.H.ToString("0.0000");
            }
            else if (this.rbxyh.Checked)
            {
                this.listviewDetials[0, 1] = this.baseXYH.x.ToString("0.000m");
                this.listviewDetials[1, 1] = this.baseXYH.y.ToString("0.000m");
                this.listviewDetials[2, 1] = this.baseXYH.h.ToString("0.000m");
            }
            // Cell assignment alone does not repaint the custom list, so an explicit Invalidate is
            // needed.
            this.listviewDetials.Invalidate();
        }

        #endregion

        #region - Public methods -

        /// <summary>
        /// Rows are created in a fixed order that the handlers rely on: 0 north or latitude, 1 east
        /// or longitude, 2 height, 3 distance, 4 azimuth. Reordering them breaks every indexed
        /// write below.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.listviewDetials[0] = Resources.TXT_GPSINFO_ITEM;
            this.listviewDetials[1] = Resources.TXT_GPSINFO_DATA;
            // Clearing first stops repeated initialization from stacking duplicate rows.
            this.listviewDetials.ItemsClear();

            var li = new CustomListViewItem(this.rbBLH.Checked ? "纬  度  " : "北  坐  标");
            li.SubItems.Add(new Item(""));
            this.listviewDetials.Add(li);

            li = new CustomListViewItem(this.rbBLH.Checked ? "经  度  " : "东  坐  标");
            li.SubItems.Add(new Item(""));
            this.listviewDetials.Add(li);

            li = new CustomListViewItem(this.rbBLH.Checked ? "大地高  " : "高  程  ");
            li.SubItems.Add(new Item(""));
            this.listviewDetials.Add(li);

            li = new CustomListViewItem(Resources.TXT_BASEINFO_DISTANCE);
            li.SubItems.Add(new Item(""));
            this.listviewDetials.Add(li);

            li = new CustomListViewItem(Resources.TXT_BASEINFO_AZIMUTH);
            li.SubItems.Add(new Item(""));
            this.listviewDetials.Add(li);

            // Both logs are requested as on-change, at the same rate value of 1 as in Release.
            RequestLog[] logs = new RequestLog[]
            {
                new RequestLog(LogData.BasePos, LogType.Onchanged,1,false),
                new RequestLog(LogData.Position, LogType.Onchanged,1,false)
            };
            Document.Analyzer.MixLog(logs);
            // These events are raised off the UI thread, which is why both handlers marshal
            // through Invoke.
            Document.GpsMsg.BasePos.GetNewData += new RealTimeData<BasePoint>.GetNewDataHandler(this.BasePos_GetNewData);
            Document.GpsMsg.Position.GetNewData += new RealTimeData<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            this.InitiaNEZ();
        }
        /// <summary>
        /// Unsubscribing with freshly built delegates works because delegate removal matches on
        /// target and method, not on instance.
        /// </summary>
        protected override void Release()
        {
            Document.GpsMsg.BasePos.GetNewData -= new RealTimeData<BasePoint>.GetNewDataHandler(this.BasePos_GetNewData);
            Document.GpsMsg.Position.GetNewData -= new RealTimeData<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
            // This set differs from the Initialize request: it adds Base and Rover, and it
            // requests BasePos with UnRegular instead of Onchanged.
            RequestLog[] logs = new RequestLog[]
            {
                new RequestLog(LogData.Base,LogType.Onchanged,1,false),
                new RequestLog(LogData.Position,LogType.Onchanged,1,false),
                new RequestLog(LogData.Rover,LogType.Onchanged,1,false),
                new RequestLog(LogData.BasePos, LogType.UnRegular,1,false)
            };
            Document.Analyzer.MixLog(logs);
            base.Release();
        }
        #endregion

        #region - Private methods -

        /// <summary>
        /// Derives the base from the rover fix plus the baseline vector, rather than from a
        /// broadcast base position.
        /// </summary>
        private void Position_GetNewData(GpsPoint m)
        {
            // When the receiver itself is the base, there is no baseline to apply.
            if (Document.GpsMsg.IsBasePos)
            {
                return;
            }
            // An all-zero baseline means no base vector yet, so nothing is computed or shown.
            if ((((Document.GpsMsg.BaseDistance.Data.X == 0.0) && (Document.GpsMsg.BaseDistance.Data.Y == 0.0)) &&
                 (Document.GpsMsg.BaseDistance.Data.Z == 0.0)))
            {
                return;
            }
            EventHandler method = delegate
                                      {
                                          XYZ baseXYZ = new XYZ();
                                          XYZ curXYZ = new XYZ();
                                          // The rover fix is converted to earth-centred XYZ so the
                                          // baseline components can be added per axis.
                                          Document.ProjectData.PosConvert.BtoX(m.Blh84, ref curXYZ);
                                          baseXYZ.X = curXYZ.X + Document.GpsMsg.BaseDistance.Data.X;
                                          baseXYZ.Y = curXYZ.Y + Document.GpsMsg.BaseDistance.Data.Y;
                                          baseXYZ.Z = curXYZ.Z + Document.GpsMsg.BaseDistance.Data.Z;
                                          // The sum is converted back to geodetic and then to
                                          // grid, which keeps baseBLH and baseXYH consistent for
                                          // the save button.
                                          Document.ProjectData.PosConvert.XtoB(baseXYZ, ref this.baseBLH);
                                          Document.BLH2XYh(this.baseBLH, ref this.baseXYH);
                                          this.basePosValid = true;
                                          double dx = Document.GpsMsg.BaseDistance.Data.X;
                                          double dy = Document.GpsMsg.BaseDistance.Data.Y;
                                          double dz = Document.GpsMsg.BaseDistance.Data.Z;
                                          // Distance here is the length of the raw baseline
                                          // vector. For example, components 3, 4 and 12 give
                                          // 13.000m.
                                          double dist = Math.Sqrt((dx*dx) + (dy*dy) + (dz*dz));
                                          // The azimuth is the grid bearing from the rover to the
                                          // base, as the base position path shows it.
                                          Document.BLH2XYh(m.Blh84, ref this.curXYH);
                                          double az = Geometry.GetAzimuth(this.curXYH.x, this.curXYH.y, this.baseXYH.x, this.baseXYH.y);
                                          // If neither button is checked, rows 0 to 2 keep their
                                          // previous text, while distance and azimuth are still
                                          // updated.
                                          if (this.rbBLH.Checked)
                                          {
                                              this.listviewDetials[0, 1] = Dms.ToString(this.baseBLH.B,
                                                                                        Dms.StringType.DdmSss, true,
                                                                                        true);
                                              this.listviewDetials[1, 1] = Dms.ToString(this.baseBLH.L,
                                                                                        Dms.StringType.DdmSss, true,
                                                                                        false);
                                              this.listviewDetials[2, 1] = this.baseBLH.H.ToString("0.0000");
                                          }
                                          else if (this.rbxyh.Checked)
                                          {
                                              this.listviewDetials[0, 1] = this.baseXYH.x.ToString("0.000m");
                                              this.listviewDetials[1, 1] = this.baseXYH.y.ToString("0.000m");
                                              this.listviewDetials[2, 1] = this.baseXYH.h.ToString("0.000m");
                                          }
                                          // In the "0.000m" format, the m is a literal suffix, so
                                          // 13.0004 shows as "13.000m".
                                          this.listviewDetials[3, 1] = dist.ToString("0.000m");
                                          this.listviewDetials[4, 1] = Dms.ToString(az, Dms.StringType.DdmSss, false,
                                                                                    false);
                                          this.listviewDetials.Invalidate();
                                      };
            // Invoke blocks this data thread until the UI update has finished. Unlike the base
            // handler, an exception here is not caught.
            base.Invoke(method);
        }

        /// <summary>
        /// Uses the base position the receiver reports, in either geodetic or earth-centred form.
        /// </summary>
        private void BasePos_GetNewData(BasePoint m)
        {
            // Set before marshalling, on the data thread, so it is already true while the UI
            // update is still pending.
            this.basePosValid = true;
            EventHandler method = delegate
                                      {
                                          if (m.IsBLH)
                                          {
                                              this.baseBLH = m.posBLH;
                                          }
                                          else
                                          {
                                              // The earth-centred to geodetic conversion uses the
                                              // WGS 84 semi-major axis and inverse flattening.
                                              Coord.XtoB(6378137.0, 298.257223563,
                                                         m.posXYZ.X, m.posXYZ.Y, m.posXYZ.Z, ref this.baseBLH.B,
                                                         ref this.baseBLH.L, ref this.baseBLH.H);
                                          }
                                          Document.BLH2XYh(this.baseBLH, ref this.baseXYH);
                                          // The rover fix is read from the shared position feed at
                                          // the time of the update, not passed in with the event.
                                          Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84, ref this.curXYH);
                                          double dx = this.baseXYH.x - this.curXYH.x;
                                          double dy = this.baseXYH.y - this.curXYH.y;
                                          double dz = this.baseXYH.h - this.curXYH.h;
                                          // Unlike the position path, distance here comes from
                                          // grid coordinates: the difference in grid x, y and
                                          // height.
                                          double dist = Math.Sqrt((Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0)) + Math.Pow(dz, 2.0));
                                          double az = Geometry.GetAzimuth(this.curXYH.x, this.curXYH.y, this.baseXYH.x,
                                                                          this.baseXYH.y);
                                          if (this.rbBLH.Checked)
                                          {
                                              this.listviewDetials[0, 1] = Dms.ToString(this.baseBLH.B,
                                                                                        Dms.StringType.DdmSss, true,
                                                                                        true);
                                              this.listviewDetials[1, 1] = Dms.ToString(this.baseBLH.L,
                                                                                        Dms.StringType.DdmSss, true,
                                                                                        false);
                                              this.listviewDetials[2, 1] = this.baseBLH.H.ToString("0.0000");
                                          }
                                          else if (this.rbxyh.Checked)
                                          {
                                              this.listviewDetials[0, 1] = this.baseXYH.x.ToString("0.000m");
                                              this.listviewDetials[1, 1] = this.baseXYH.y.ToString("0.000m");
                                              this.listviewDetials[2, 1] = this.baseXYH.h.ToString("0.000m");
                                          }
                                          this.listviewDetials[3, 1] = dist.ToString("0.000m");
                                          this.listviewDetials[4, 1] = Dms.ToString(az, Dms.StringType.DdmSss, false,
                                                                                    false);
                                          this.listviewDetials.Invalidate();
                                      };
            // Any exception from Invoke or from the delegate is discarded, so a failed update
            // simply leaves the display as it was.
            try
            {
                base.Invoke(method);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The grid radio button's caption follows the survey setting that chooses between xyh and
        /// NEZ labelling.
        /// </summary>
        private void InitiaNEZ()
        {
            this.rbxyh.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
        }

        /// <summary>
        /// Frees the designer container when the control is disposed explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: rbBLH starts checked, so Initialize builds latitude/longitude labels
        /// first. The list starts with two 110-wide columns and no rows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ctl_gps_BaseInfo));
            subItem item = new subItem();
            subItem item2 = new subItem();

            this.listviewDetials = new CustomListView();
            this.label1 = new Label();
            this.rbBLH = new RadioButton();
            this.rbxyh = new RadioButton();
            this.btnSave = new ImageButton();
            base.SuspendLayout();
            this.listviewDetials.BackColor = Color.GhostWhite;
            this.listviewDetials.GridLine = true;
            this.listviewDetials.IsShowScrollbar = true;
            resources.ApplyResources(this.listviewDetials, "listviewDetials");
            this.listviewDetials.Name = "listviewDetials";
            this.listviewDetials.SelectColumnIndex = -1;
            this.listviewDetials.SelectRowIndex = -1;
            this.listviewDetials.SoBorderStyle = BorderStyle.FixedSingle;
            item.Clickable = true;
            item.Text = "";
            item.Width = 110;
            item2.Clickable = true;
            item2.Text = "";
            item2.Width = 110;
            this.listviewDetials.zColItems = new subItem[]{item, item2};
            this.listviewDetials.zItems = new CustomListViewItem[0];
            this.label1.ForeColor = Color.FromArgb(0, 0, 0);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.rbBLH.Checked = true;
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.CheckedChanged += new EventHandler(this.PosType_Changed);
            resources.ApplyResources(this.rbxyh, "rbxyh");
            this.rbxyh.Name = "rbxyh";
            this.rbxyh.CheckedChanged += new EventHandler(this.PosType_Changed);
            this.btnSave.BorderColor = Color.Black;
            this.btnSave.BorderStyle = ImageButton.BorderStyleType.Press;
            this.btnSave.ButtonStyle = ImageButton.ButtonStyleType.Text;
            this.btnSave.ChangeCheckWhenClick = true;
            this.btnSave.Checked = false;
            this.btnSave.DrawFocusLine = true;
            this.btnSave.ImageAlign = ImageButton.Align.BottomLeft;
            this.btnSave.ImageDisabled = null;
            this.btnSave.ImageEnabled = null;
            this.btnSave.ImageSize = new Size(0, 0);
            this.btnSave.IsCheckButton = false;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.MoveText = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.PressedColorForSingleBorder = Color.LightCyan;
            this.btnSave.Space = 2;
            this.btnSave.TransparenceImage = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.rbxyh);
            base.Controls.Add(this.rbBLH);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.listviewDetials);
            base.Name = "ctl_gps_BaseInfo";
            resources.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }

        #endregion
    }
}
