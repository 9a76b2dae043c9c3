/*
 * Shows a road alignment on a map control and converts between station/offset and coordinates
 * along it. The constructor that takes an alignment copies its sections into this form's
 * alignment, places the map origin at the first section's start, hooks the alignment's Draw to the
 * map's paint event and then fits the view. btCheckSta_Click turns station and offset into a
 * position and azimuth and, once the user confirms, stores a stake point in the project.
 * button1_Click goes the other way, projecting typed X/Y onto the alignment. NorX and EorY are
 * axis captions set by InitiaNEZ and used in the confirmation message.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
namespace ElviTor
{
    //主界面中点击»查看道路中心线按钮弹出的对话框
    public partial class frmShowCenterLine : FormEx
    {

        /// <summary>
        /// Axis captions chosen by the IsShowXYH setting in InitiaNEZ; they prefix the two
        /// coordinates in btCheckSta_Click's message.
        /// </summary>
        string NorX;
        string EorY;
        public RoadAlgorithm.RoadAlignment roadAlignment
        {
            get { return _roadAlignment; }
            set
            {
                // Each assignment also copies the current IsDrawJDs survey setting onto the new
                // alignment.
                this._roadAlignment = value;
                this._roadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
            }
        }
        /// <summary>
        /// Starts as an empty alignment so the getter returns an object before any assignment; the
        /// constructor taking ra fills this instance's members instead of replacing it.
        /// </summary>
        RoadAlgorithm.RoadAlignment _roadAlignment = new RoadAlgorithm.RoadAlignment();
        public frmShowCenterLine()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it writes label1 and label2.
            InitiaNEZ();
        }
        //由道路算法构造
        public frmShowCenterLine(RoadAlgorithm.RoadAlignment ra)
            : this()
        {
            // With a null ra the alignment stays empty, the map is not set up and no fit is done.
            if (ra != null)
            {
                roadAlignment.Sections = ra.Sections;
                // The PIs go along too: the map draws them (IsDrawJDs) and the detail lists them.
                roadAlignment.JDdata = ra.JDdata;
                if (roadAlignment.Sections != null)
                {
                    // Indexing Sections[0] assumes at least one section; the map origin is that
                    // section's start point XA, YA.
                    mapCE1.UpdateConvert(roadAlignment.Sections[0].XA, roadAlignment.Sections[0].YA, Document.SurveySet.CurrentScaleFactor);
                    mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
                    // Every repaint of the map calls the alignment's Draw.
                    mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(roadAlignment.Draw);
                    mapCE1.Isinitial = true;
                    mapCE1.Inited = true;
                    // Fits the map to the whole alignment as soon as the dialog is built.
                    BtFullscreen_Click(BtFullscreen, new EventArgs());
                }
            }
        }
        //确认
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }



        //----------------------------------------------------------------------
        //
        //  Function name : btCheckSta_Click() 
        //
        //  Description   : 生成坐标
        //
        //  Parameter     : object sender
        //                  EventArgs e
        //
        //  Return Value  : void
        //
        //----------------------------------------------------------------------
        private void btCheckSta_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the station box is checked for emptiness; an empty or non-numeric offset
                // makes double.Parse throw, and the catch shows the same invalid-input message.
                if (tbStation.Text != "")
                {
                    double m_L;
                    double m_setoutL;
                    double Xo;
                    double Yo;
                    double ctrl_azi;

                    #region 生成中心线坐标点位
                    m_setoutL = double.Parse(tbStation.Text); //里程
                    m_L = double.Parse(tbPD.Text); //偏距

                    //计算桩号数据
                    Xo = 0.0;
                    Yo = 0.0;
                    //已知里程里程桩计算坐标          
                    roadAlignment.GetSidePosAtL(m_setoutL, m_L, 1.0, ref Xo, ref Yo);
                    //已知里程里程桩的切线方位角
                    ctrl_azi = roadAlignment.GetAziAtL(m_setoutL);

                    // Only a Yes answer stores the point; coordinates are shown to three decimals
                    // and the azimuth goes through Radian2DMS format 7.
                    if (MessageBox.Show(ElviTor.Properties.Resources.Txt_Station + m_setoutL + "，" +
                        ElviTor.Properties.Resources.Txt_Postion + NorX + Xo.ToString("F3") + "，" + EorY + Yo.ToString("F3") + "，" +
                        ElviTor.Properties.Resources.Txt_Azimuth + Radian2DMS(7, ctrl_azi, false, false), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        StakePoint setSp = new StakePoint();
                        // The name joins the two texts directly, e.g. station "120.5" and offset
                        // "3" give "120.53".
                        setSp.PointName = tbStation.Text + tbPD.Text;
                        setSp.Xyh.x = Xo;
                        setSp.Xyh.y = Yo;
                        // The point is added to the in-memory list and also written through
                        // AppendFile.
                        Document.ProjectData.ListStake.Add(setSp);
                        Document.ProjectData.ListStake.AppendFile(setSp);
                    }
                    #endregion
                }
                else
                {
                    MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                }
            }
            catch
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
            }
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            mapCE1.ZoomOut();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            mapCE1.ZoomIn();
        }

        private void btViewDetail_Click(object sender, System.EventArgs e)
        {
            // The wait cursor covers only the construction of the detail form, not its display.
            Cursor.Current = Cursors.WaitCursor;

            frmViewCenterLineDetail frm = new frmViewCenterLineDetail();

            Cursor.Current = Cursors.Default;

            // The detail form gets this form's own alignment instance and has Boss set before it
            // is shown modally.
            frm.roadAlignment = roadAlignment;
            frm.Refresh();
            frm.Boss = this;
            frm.ShowDialog();
        }
        /// <summary>
        /// Only DMStype 7 produces text; any other type returns an empty string. The output is
        /// sign, degrees "." minutes "'" seconds "." millionths of a second, a quote, a space and
        /// the optional suffix, with no zero padding.
        /// </summary>
        string Radian2DMS(int DMStype, double Radian, bool IsbuildExtention, bool IsLat)
        {
            string PreCharNeg = "";
            string PreCharPos = "";
            int d;
            int m;
            int sss;
            int myint;
            double g;
            StringBuilder sBuilder = new StringBuilder();
            // With IsbuildExtention a hemisphere letter is added at the end and no minus sign is
            // used; otherwise a negative angle only gets a leading "-". This form always passes
            // false, false.
            if (IsbuildExtention)    //End character
            {
                if (IsLat)
                {
                    if (Radian < 0)
                        PreCharNeg = "S";  //Symbol for lat is "S" or "N"
                    else
                        PreCharNeg = "N";
                }
                else
                {
                    if (Radian < 0)
                        PreCharNeg = "W"; //Symbol for lon is "E" or "W"
                    else
                        PreCharNeg = "E";
                }
            }
            else
            {
                if (Radian < 0)
                    PreCharPos = "-";
            }
            switch (DMStype)
            {
                case 7:
                    if (Radian < 0) { Radian = -Radian; }

                    // Example: if g = 30.5125, then d = 30, m = 30 (0.5125 * 60 = 30.75) and sss =
                    // 45, so the text begins "30.30'45.".
                    g = (Radian * 180 / System.Math.PI);
                    d = (int)g;
                    m = (int)((g - d) * 60);
                    sss = (int)(((g - d) * 60 - m) * 60);
                    myint = (int)((((g - d) * 60 - m) * 60 - sss) * System.Math.Pow(10.0, 6.0) + 0.5);
                    // If the fraction rounds to 999999 or more, it carries one second and may
                    // carry on into minutes and degrees; this catches cases such as 44.9999996
                    // seconds, which becomes 45 with zero millionths.
                    if (myint >= System.Math.Pow(10.0, 6.0) - 1)
                    {
                        myint = 0;
                        sss = sss + 1;
                        if (sss >= 60)
                        {
                            sss = sss - 60;
                            m = m + 1;
                        }
                        if (m >= 60)
                        {
                            m = m - 60;
                            d = d + 1;
                        }
                    }
                    sBuilder.Append(string.Format("{0}{1}.{2}'{3}.{4}\" {5}", PreCharPos, d, m, sss, myint, PreCharNeg));
                    return sBuilder.ToString();
                default:
                    return "";
            }

        }
        /// <summary>
        /// Binds keys to the same handlers the buttons use: C and D for the two actions,
        /// Ctrl+Up/Down to zoom, Return to confirm, arrows to pan the map and Q to fit the whole
        /// alignment.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btCheckSta, Keys.C, new System.EventHandler(btCheckSta_Click));
            AddKey(btViewDetail, Keys.D, new System.EventHandler(btViewDetail_Click));
            AddKey(button4, Keys.Up | Keys.Control,
                new System.EventHandler(button4_Click), ElviTor.Properties.Resources.TxtDescription_ZoomIn);
            AddKey(button5, Keys.Down | Keys.Control,
                new System.EventHandler(button5_Click), ElviTor.Properties.Resources.TxtDescription_ZoomOut);
            AddKey(btOK, Keys.Return, new System.EventHandler(buttonOK_Click));

            AddKey(mapCE1, Keys.Left, mapCE1.ViewLeft, ElviTor.Properties.Resources.TxtDescription_Left);
            AddKey(mapCE1, Keys.Right, mapCE1.ViewRight, ElviTor.Properties.Resources.TxtDescription_Right);
            AddKey(mapCE1, Keys.Up, mapCE1.ViewUp, ElviTor.Properties.Resources.TxtDescription_Up);
            AddKey(mapCE1, Keys.Down, mapCE1.ViewDown, ElviTor.Properties.Resources.TxtDescription_Down);
            AddKey(mapCE1, Keys.Q, BtFullscreen_Click, ElviTor.Properties.Resources.TextFullScreen);//按Q键，全屏
            
            
        }

        /// <summary>
        /// Reverse calculation: projects the typed X/Y onto the alignment (passing 0.01 to
        /// Projection) to get a station and a foot point. It then takes the perpendicular distance
        /// from that point along the local azimuth as the offset.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                double x = double.Parse(tbX.Text);
                double y = double.Parse(tbY.Text);
                double m_XI=0.0, m_YI=0.0, station=0.0;
                roadAlignment.Projection(x, y, 0.01, ref station, ref m_XI, ref m_YI);
                double azi = roadAlignment.GetAziAtL(station);
                double dis = CoordinateGeometry.Geometry.GetPerDistanceByXYAzi(m_XI, m_YI, azi, x, y);
                // Offsets smaller than a millimetre in magnitude are set to exactly zero.
                if (Math.Abs(dis) < 0.001)
                {
                    dis = 0.0;
                }

                // The results are written into the station and offset boxes, where
                // btCheckSta_Click reads them.
                tbStation.Text = station.ToString("F3");
                tbPD.Text = dis.ToString("F3");
            }
            catch
            {
                
            }
        }
        //全屏按钮
        private void BtFullscreen_Click(object sender, EventArgs e)
        {
            // Builds the combined bounding box of all sections, starting from section 0; Sections
            // must be non-null and non-empty.
            double maxX = 0; double minX = 0; double minY = 0; double maxY = 0;
            maxX = roadAlignment.Sections[0].MaxX;
            minX = roadAlignment.Sections[0].MinX;
            maxY = roadAlignment.Sections[0].MaxY;
            minY = roadAlignment.Sections[0].MinY;
            for (int i = 1; i < roadAlignment.Sections.Length; i++)
            {
                if (maxX < roadAlignment.Sections[i].MaxX)
                {
                    maxX = roadAlignment.Sections[i].MaxX;
                }
                if (minX > roadAlignment.Sections[i].MinX)
                {
                    minX = roadAlignment.Sections[i].MinX;
                }
                if (maxY < roadAlignment.Sections[i].MaxY)
                {
                    maxY = roadAlignment.Sections[i].MaxY;
                }
                if (minY > roadAlignment.Sections[i].MinY)
                {
                    minY = roadAlignment.Sections[i].MinY;
                }
            }
            mapCE1.AutoAdjustView(minX, maxX, minY, maxY);
        }

        private void InitiaNEZ()
        {
            // The label captions and the stored NorX/EorY strings come from the same setting, so
            // the screen and the message always agree.
            label1.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label2.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY= NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
        }








    }
}
