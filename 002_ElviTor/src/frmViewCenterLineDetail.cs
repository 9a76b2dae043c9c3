/*
 * Shows a road alignment in a borderless dialog as three tables: intersection points, geometric
 * sections, and key stations with arc midpoints. The constructor builds the controls, shows only
 * the intersection-point panel, and relabels the coordinate columns. A caller assigns
 * roadAlignment and then calls Refresh, which rebuilds all three lists from JDdata and Sections.
 * Three switch buttons choose which panel is visible, and OK or Enter sets DialogResult. Angles in
 * every table are formatted by Radian2DMS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmViewCenterLineDetail : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Container that the PanelEx and QUADATIAButton instances receive in InitializeComponent.
        /// Dispose releases it.
        /// </summary>
        private IContainer components;

        QUADATIAButton btOK;
        PanelEx panelSection;
        public ListView listViewBlock;
        ColumnHeader columnHeader8;
        ColumnHeader columnHeader9;
        ColumnHeader columnHeader10;
        ColumnHeader columnHeader15;
        ColumnHeader columnHeader11;
        ColumnHeader columnHeader16;
        ColumnHeader columnHeader17;
        ColumnHeader columnHeader12;
        ColumnHeader columnHeader13;
        PanelEx panelJD;
        ListView listViewNode;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        ColumnHeader columnHeader3;
        ColumnHeader columnHeader4;
        ColumnHeader columnHeader5;
        ColumnHeader columnHeader6;
        ColumnHeader columnHeader7;
        QUADATIAButton btJD;
        QUADATIAButton btSection;
        ColumnHeader columnHeader20;
        ColumnHeader columnHeader21;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private ColumnHeader columnHeader22;
        private PanelEx panelKeystations;
        public ListView listViewKeystations;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private ColumnHeader columnHeader29;
        private ColumnHeader columnHeader30;
        private ColumnHeader columnHeader31;
        private QUADATIAButton btKeystations;
        private ColumnHeader columnHeader32;
        public RoadAlgorithm.RoadAlignment roadAlignment
        {
            get
            {
                return _roadAlignment;
            }
            set
            {
                _roadAlignment = value;
            }
        }
        /// <summary>
        /// Starts as a new empty instance, so the property is not null until a caller replaces it.
        /// </summary>
        private RoadAlgorithm.RoadAlignment _roadAlignment = new RoadAlgorithm.RoadAlignment();
        /// <summary>
        /// InitiaNEZ must run after InitializeComponent, because it indexes column headers created
        /// there. Showing only panelJD matches btJD.Checked = true in the designer code.
        /// </summary>
        public frmViewCenterLineDetail()
        {
            this.InitializeComponent();
            this.panelKeystations.Visible = false;
            this.panelSection.Visible = false;
            this.panelJD.Visible = true;

            this.InitiaNEZ();
        }

        /// <summary>
        /// Has the same signature as Control.Refresh but is not marked override. A call through a
        /// Control-typed reference runs the base method instead of this one. The form is only
        /// filled when this method is called on a frmViewCenterLineDetail reference.
        /// </summary>
        public void Refresh()
        {
            // Each list is cleared before it is rebuilt, so calling Refresh again replaces rows
            // instead of appending them.
            listViewNode.Items.Clear();
            if (roadAlignment.JDdata != null)
            {
                for (int i = 0; i < roadAlignment.JDdata.Length; i++)
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(roadAlignment.JDdata[i].Name);
                    item.SubItems.Add(roadAlignment.JDdata[i].X.ToString("f4"));
                    item.SubItems.Add(roadAlignment.JDdata[i].Y.ToString("f4"));
                    item.SubItems.Add(roadAlignment.JDdata[i].S.ToString("f4"));
                    // The distance column holds the plane distance to the next point. The last
                    // point has no successor and gets "/".
                    if (i < roadAlignment.JDdata.Length - 1)
                    {
                        double tagDistance = CoordinateGeometry.Geometry.Distance(roadAlignment.JDdata[i].X, roadAlignment.JDdata[i].Y, roadAlignment.JDdata[i + 1].X, roadAlignment.JDdata[i + 1].Y);
                        item.SubItems.Add(tagDistance.ToString("f4"));
                    }
                    else
                    {
                        item.SubItems.Add("/");
                    }
                    // Only interior points carry curve elements. The first and last points get
                    // nine "/" cells instead. Each row then has 14 cells, matching the 14 columns
                    // of listViewNode.
                    if (i < roadAlignment.JDdata.Length - 1 && i > 0)
                    {
                        if (roadAlignment.JDdata[i].Direction == -1)
                        {
                            item.SubItems.Add(Properties.Resources.Txt_Left);
                        }
                        else
                        {
                            item.SubItems.Add(Properties.Resources.Txt_Right);
                        }
                        // Type 7 renders the angle A in degrees, minutes and seconds with
                        // six-digit fractional seconds, and no sign suffix.
                        item.SubItems.Add(Radian2DMS(7, roadAlignment.JDdata[i].A, false, false));
                        item.SubItems.Add(roadAlignment.JDdata[i].R.ToString("f3"));
                        item.SubItems.Add(roadAlignment.JDdata[i].L1.ToString("f3"));
                        item.SubItems.Add(roadAlignment.JDdata[i].L2.ToString("f3"));
                        item.SubItems.Add(roadAlignment.JDdata[i].T1.ToString("f4"));
                        item.SubItems.Add(roadAlignment.JDdata[i].T2.ToString("f4"));
                        item.SubItems.Add(roadAlignment.JDdata[i].L.ToString("f4"));
                        item.SubItems.Add(roadAlignment.JDdata[i].E.ToString("f4"));
                    }
                    else
                    {
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                        item.SubItems.Add("/");
                    }

                    listViewNode.Items.Add(item);
                }
            }

            listViewBlock.Items.Clear();
            // Each section row has nine cells: type, start X, start Y, start station L0, start
            // azimuth, start radius, end radius, length and direction. These match the nine
            // columns of listViewBlock.
            for (int i = 0; i < roadAlignment.Sections.Length; i++)
            {
                string sectionType = "";
                // The type comes from start curvature KA and end curvature KB. Both zero means
                // line, equal and non-zero means curve, and anything else means spiral. For
                // example, KA=0 with KB=0.002 gives spiral.
                if (roadAlignment.Sections[i].KA == roadAlignment.Sections[i].KB && roadAlignment.Sections[i].KB == 0)
                {
                    sectionType = Properties.Resources.Txt_Line;
                }
                else if (roadAlignment.Sections[i].KA == roadAlignment.Sections[i].KB && roadAlignment.Sections[i].KB != 0)
                {
                    sectionType = Properties.Resources.Txt_Curve;
                }
                else
                {
                    sectionType = Properties.Resources.Txt_Spiral;
                }
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(sectionType);
                item.SubItems.Add(roadAlignment.Sections[i].XA.ToString("f4"));
                item.SubItems.Add(roadAlignment.Sections[i].YA.ToString("f4"));
                item.SubItems.Add(roadAlignment.Sections[i].L0.ToString("f4"));
                item.SubItems.Add(Radian2DMS(7, roadAlignment.Sections[i].aA, false, false));
                // Radius is the reciprocal of curvature, and zero curvature shows as "<∞>". For
                // example, KA=0.002 gives 1/0.002 = "500.0000".
                if (roadAlignment.Sections[i].KA == 0)
                {
                    item.SubItems.Add("<∞>");
                }
                else
                {
                    double tagR = 1 / roadAlignment.Sections[i].KA;
                    item.SubItems.Add(tagR.ToString("f4"));
                }
                if (roadAlignment.Sections[i].KB == 0)
                {
                    item.SubItems.Add("<∞>");
                }
                else
                {
                    double tagR = 1 / roadAlignment.Sections[i].KB;
                    item.SubItems.Add(tagR.ToString("f4"));
                }
                item.SubItems.Add(roadAlignment.Sections[i].Length.ToString("f4"));
                if (roadAlignment.Sections[i].Direction == -1)
                {
                    item.SubItems.Add(Properties.Resources.Txt_Left);
                }
                else
                {
                    item.SubItems.Add(Properties.Resources.Txt_Right);
                }
                listViewBlock.Items.Add(item);
            }

            //桩点
            try
            {
                // Any exception while this list is built is caught by the empty catch below.
                // Filling stops and rows added so far stay in the list.
                listViewKeystations.Items.Clear();
                // The loop starts at 1 because the last classification branch reads Sections[i -
                // 1]. Section 0 never produces a key-station row.
                for (int i = 1; i < roadAlignment.Sections.Length; i++)
                {
                    string sectionType = "";
                    if (roadAlignment.JDdata != null)
                    {
                        // The label is prefixed with the name of the first JD whose ZH_S to HZ_S
                        // range contains the section's start station, plus a ".". If no range
                        // matches, the label has no prefix.
                        for (int j = 0; j < roadAlignment.JDdata.Length; j++)
                        {
                            if (roadAlignment.Sections[i].L0 >= roadAlignment.JDdata[j].ZH_S
                                && roadAlignment.Sections[i].L0 <= roadAlignment.JDdata[j].HZ_S)
                            {
                                sectionType = roadAlignment.JDdata[j].Name + ".";
                                break;
                            }
                        }
                    }
                    bool IsFirstOrLast = false;
                    // Branches are tested in order and the first match wins. KA=0 with KB≠0 gives
                    // Txt_ZH. Equal non-zero curvatures give Txt_HY. KA≠0 with KB=0 gives Txt_YH.
                    // A straight following a section with KA≠0 and KB=0 gives Txt_HZ. Any other
                    // section, such as a straight after a straight, adds no row.
                    if (roadAlignment.Sections[i].KA == 0 && roadAlignment.Sections[i].KB != 0)
                    {
                        sectionType += Properties.Resources.Txt_ZH;
                        IsFirstOrLast = true;
                    }
                    else if (roadAlignment.Sections[i].KA == roadAlignment.Sections[i].KB && roadAlignment.Sections[i].KB != 0)
                    {
                        sectionType += Properties.Resources.Txt_HY;
                        IsFirstOrLast = true;
                    }
                    else if (roadAlignment.Sections[i].KA != 0 && roadAlignment.Sections[i].KB == 0)
                    {
                        sectionType += Properties.Resources.Txt_YH;
                        IsFirstOrLast = true;
                    }
                    else if (roadAlignment.Sections[i].KA == roadAlignment.Sections[i].KB && roadAlignment.Sections[i].KB == 0
                        && roadAlignment.Sections[i - 1].KA != 0 && roadAlignment.Sections[i - 1].KB == 0)
                    {
                        sectionType += Properties.Resources.Txt_HZ;
                        IsFirstOrLast = true;
                    }

                    // Sections that matched no branch are skipped entirely, including the
                    // arc-midpoint row below.
                    if (!IsFirstOrLast)
                    {
                        continue;
                    }
                    // Key-station rows put the station before the coordinates: label, L0, X, Y,
                    // azimuth, start radius, end radius, length and direction. This is why
                    // InitiaNEZ relabels columns 2 and 3 of this list.
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(sectionType);
                    item.SubItems.Add(roadAlignment.Sections[i].L0.ToString("f4"));
                    item.SubItems.Add(roadAlignment.Sections[i].XA.ToString("f4"));
                    item.SubItems.Add(roadAlignment.Sections[i].YA.ToString("f4"));
                    item.SubItems.Add(Radian2DMS(7, roadAlignment.Sections[i].aA, false, false));
                    string strR;
                    if (roadAlignment.Sections[i].KA == 0)
                    {
                        strR = "<∞>";
                    }
                    else
                    {
                        double tagR = 1 / roadAlignment.Sections[i].KA;
                        strR = tagR.ToString("f4");
                    }
                    string endR;
                    if (roadAlignment.Sections[i].KB == 0)
                    {
                        endR = "<∞>";
                    }
                    else
                    {
                        double tagR = 1 / roadAlignment.Sections[i].KB;
                        endR = tagR.ToString("f4");
                    }
                    string strLength = roadAlignment.Sections[i].Length.ToString("f4");
                    string strDirection;
                    if (roadAlignment.Sections[i].Direction == -1)
                    {
                        strDirection = Properties.Resources.Txt_Left;
                    }
                    else
                    {
                        strDirection = Properties.Resources.Txt_Right;
                    }
                    item.SubItems.Add(strR);
                    item.SubItems.Add(endR);
                    item.SubItems.Add(strLength);
                    item.SubItems.Add(strDirection);
                    listViewKeystations.Items.Add(item);

                    // Arcs with positive length get an extra row at their midpoint. Its label
                    // drops the last two characters of the label built above and appends
                    // Txt_YuanXin. If the label is shorter than two characters, Substring throws
                    // and the catch ends the list.
                    if (roadAlignment.Sections[i].KA == roadAlignment.Sections[i].KB && roadAlignment.Sections[i].KB != 0 && roadAlignment.Sections[i].Length > 0)
                    {
                        //添加圆心
                        System.Windows.Forms.ListViewItem middleItem = new System.Windows.Forms.ListViewItem(sectionType.Substring(0, sectionType.Length - 2) + Properties.Resources.Txt_YuanXin);
                        // The global station is the start station plus half the length. For
                        // example, L0=1200 and Length=80 give "1240.0000". GetPosAtL and GetAziAtL
                        // take the local distance Length/2, measured from the section start,
                        // rather than this global station.
                        double tagKLen = roadAlignment.Sections[i].L0 + roadAlignment.Sections[i].Length / 2;
                        middleItem.SubItems.Add(tagKLen.ToString("f4"));

                        double tagTagX = 0, tagTagY = 0;
                        roadAlignment.Sections[i].GetPosAtL(roadAlignment.Sections[i].Length / 2, ref tagTagX, ref tagTagY);
                        middleItem.SubItems.Add(tagTagX.ToString("f4"));
                        middleItem.SubItems.Add(tagTagY.ToString("f4"));
                        middleItem.SubItems.Add(Radian2DMS(7, roadAlignment.Sections[i].GetAziAtL(roadAlignment.Sections[i].Length / 2), false, false));

                        // The radii, length and direction of the midpoint row repeat the arc row's
                        // strings computed above.
                        middleItem.SubItems.Add(strR);
                        middleItem.SubItems.Add(endR);
                        middleItem.SubItems.Add(strLength);
                        middleItem.SubItems.Add(strDirection);
                        listViewKeystations.Items.Add(middleItem);
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
        /// caller. The Enter key reaches this handler through RegistAccelerator.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Each switch handler makes exactly one of the three panels visible and checks only its
        /// button. Each chained assignment sets Visible and then gives Checked the same value.
        /// </summary>
        private void btJD_Click(object sender, EventArgs e)
        {
            btKeystations.Checked = panelKeystations.Visible = false;
            btSection.Checked = panelSection.Visible = false;
            btJD.Checked = panelJD.Visible = true;
        }

        private void btSection_Click(object sender, EventArgs e)
        {
            btKeystations.Checked = panelKeystations.Visible = false;
            btSection.Checked = panelSection.Visible = true;
            btJD.Checked = panelJD.Visible = false;
        }

        private void btKeystations_Click(object sender, EventArgs e)
        {
            btKeystations.Checked = panelKeystations.Visible = true;
            btSection.Checked = panelSection.Visible = false;
            btJD.Checked = panelJD.Visible = false;
        }

        /// <summary>
        /// Only DMStype 7 is handled. With IsbuildExtention, the sign becomes a hemisphere suffix,
        /// N/S when IsLat is set and E/W otherwise. Without it, a negative angle gets a leading
        /// "-". The magnitude is then formatted.
        /// </summary>
        private string Radian2DMS(int DMStype, double Radian, bool IsbuildExtention, bool IsLat)
        {
            string strExtention = "";
            string negative = "";
            if (IsbuildExtention)
            {
                if (IsLat)
                {
                    if (Radian < 0)
                        strExtention = " S";
                    else
                        strExtention = " N";
                }
                else
                {
                    if (Radian < 0)
                        strExtention = " W";
                    else
                        strExtention = " E";
                }
            }
            else
            {
                if (Radian < 0)
                    negative = "-";
            }
            switch (DMStype)
            {
                case 7:
                    {
                        if (Radian < 0)
                            Radian = -Radian;
                        // Each part is truncated from the remaining fraction. For example, 0.5 rad
                        // is 28.64788975654…°, which gives d=28 and m=38 from 38.8734′. It gives
                        // s=52 from 52.4031235″, and sMicro = (int)(403123.55 + 0.5) = 403124.
                        double angle = Radian * 180.0d / Math.PI;
                        int d = (int)angle;
                        int m = (int)((angle - d) * 60.0d);
                        int s = (int)(((angle - d) * 60.0d - m) * 60.0d);
                        int sMicro = (int)((((angle - d) * 60.0d - m) * 60.0d - s) * Math.Pow(10.0d, 6.0d) + 0.5);//从秒取小数点后6位
                        // When the rounded micro-seconds reach 999999 or more, they reset to 0 and
                        // carry one second. That can cascade into minutes and degrees, so 59″ with
                        // a carry becomes 0″ and one more minute.
                        if (sMicro >= Math.Pow(10, 6) - 1)
                        {
                            sMicro = 0;
                            s += 1;
                            if (s >= 60)
                            {
                                s -= 60;
                                m += 1;
                            }
                            if (m >= 60)
                            {
                                m -= 60;
                                d += 1;
                            }
                        }
                        StringBuilder sb = new StringBuilder();
                        // D2 pads minutes and seconds to two digits and D6 pads micro-seconds to
                        // six. The decimal point follows the seconds mark, so the example above
                        // yields "28°38′52″.403124".
                        sb.Append(string.Format("{0}{1}°{2:D2}′{3:D2}″.{4:D6}{5}", negative, d, m, s, sMicro, strExtention));
                        return sb.ToString();
                    }
            }

            // Any DMStype other than 7 returns an empty string.
            return "";
        }

        /// <summary>
        /// The base FormEx calls this to register shortcuts. Here the Enter key triggers the same
        /// handler as the OK button.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(btOK, Keys.Enter, new EventHandler(buttonOK_Click));
        }

        /// <summary>
        /// Coordinate column headers are replaced with labels from NEZcoordinate, chosen by
        /// Document.SurveySet.IsShowXYH. The indices depend on the designer column order. The node
        /// and section lists have X and Y at columns 1 and 2, and the key-station list at columns 2
        /// and 3.
        /// </summary>
        private void InitiaNEZ()
        {
            listViewBlock.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listViewBlock.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);

            listViewKeystations.Columns[2].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listViewKeystations.Columns[3].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);

            listViewNode.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listViewNode.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the container are disposed only on an explicit Dispose call, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewCenterLineDetail));
            btOK = new QUADATIAButton(components);
            panelSection = new QUADATIA.UI.Controls.PanelEx(components);
            listViewBlock = new System.Windows.Forms.ListView();
            columnHeader8 = new System.Windows.Forms.ColumnHeader();
            columnHeader9 = new System.Windows.Forms.ColumnHeader();
            columnHeader10 = new System.Windows.Forms.ColumnHeader();
            columnHeader15 = new System.Windows.Forms.ColumnHeader();
            columnHeader11 = new System.Windows.Forms.ColumnHeader();
            columnHeader16 = new System.Windows.Forms.ColumnHeader();
            columnHeader17 = new System.Windows.Forms.ColumnHeader();
            columnHeader12 = new System.Windows.Forms.ColumnHeader();
            columnHeader13 = new System.Windows.Forms.ColumnHeader();
            panelJD = new QUADATIA.UI.Controls.PanelEx(components);
            listViewNode = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader22 = new System.Windows.Forms.ColumnHeader();
            columnHeader20 = new System.Windows.Forms.ColumnHeader();
            columnHeader21 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            columnHeader6 = new System.Windows.Forms.ColumnHeader();
            columnHeader7 = new System.Windows.Forms.ColumnHeader();
            columnHeader14 = new System.Windows.Forms.ColumnHeader();
            columnHeader18 = new System.Windows.Forms.ColumnHeader();
            columnHeader19 = new System.Windows.Forms.ColumnHeader();
            columnHeader32 = new System.Windows.Forms.ColumnHeader();
            btJD = new QUADATIAButton(components);
            btSection = new QUADATIAButton(components);
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            panelKeystations = new QUADATIA.UI.Controls.PanelEx(components);
            listViewKeystations = new System.Windows.Forms.ListView();
            columnHeader23 = new System.Windows.Forms.ColumnHeader();
            columnHeader26 = new System.Windows.Forms.ColumnHeader();
            columnHeader24 = new System.Windows.Forms.ColumnHeader();
            columnHeader25 = new System.Windows.Forms.ColumnHeader();
            columnHeader27 = new System.Windows.Forms.ColumnHeader();
            columnHeader28 = new System.Windows.Forms.ColumnHeader();
            columnHeader29 = new System.Windows.Forms.ColumnHeader();
            columnHeader30 = new System.Windows.Forms.ColumnHeader();
            columnHeader31 = new System.Windows.Forms.ColumnHeader();
            btKeystations = new QUADATIAButton(components);
            panelSection.SuspendLayout();
            panelJD.SuspendLayout();
            panelKeystations.SuspendLayout();
            SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(btOK, "btOK");
            btOK.AsSwitch = false;
            btOK.ButtonBackground = (System.Drawing.Image)resources.GetObject("btOK.ButtonBackground");
            btOK.ButtonBorder = true;
            btOK.ButtonBorderColor = System.Drawing.Color.White;
            btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            btOK.ButtonBorderWidth = 1;
            btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btOK.ButtonTransparanceBackground = true;
            btOK.Checked = false;
            btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            btOK.FlatApperance = false;
            btOK.ForeColor = System.Drawing.Color.White;
            btOK.Name = "btOK";
            btOK.Tag = "47,5";
            btOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // panelSection
            // 
            resources.ApplyResources(panelSection, "panelSection");
            panelSection.BoardColor = System.Drawing.Color.Black;
            panelSection.BoardLine = true;
            panelSection.Controls.Add(listViewBlock);
            panelSection.Name = "panelSection";
            // 
            // listViewBlock
            // 
            resources.ApplyResources(listViewBlock, "listViewBlock");
            listViewBlock.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader8,
            columnHeader9,
            columnHeader10,
            columnHeader15,
            columnHeader11,
            columnHeader16,
            columnHeader17,
            columnHeader12,
            columnHeader13});
            listViewBlock.FullRowSelect = true;
            listViewBlock.Name = "listViewBlock";
            listViewBlock.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            resources.ApplyResources(columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(columnHeader10, "columnHeader10");
            // 
            // columnHeader15
            // 
            resources.ApplyResources(columnHeader15, "columnHeader15");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(columnHeader11, "columnHeader11");
            // 
            // columnHeader16
            // 
            resources.ApplyResources(columnHeader16, "columnHeader16");
            // 
            // columnHeader17
            // 
            resources.ApplyResources(columnHeader17, "columnHeader17");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(columnHeader12, "columnHeader12");
            // 
            // columnHeader13
            // 
            resources.ApplyResources(columnHeader13, "columnHeader13");
            // 
            // panelJD
            // 
            resources.ApplyResources(panelJD, "panelJD");
            panelJD.BoardColor = System.Drawing.Color.Black;
            panelJD.BoardLine = true;
            panelJD.Controls.Add(listViewNode);
            panelJD.Name = "panelJD";
            // 
            // listViewNode
            // 
            resources.ApplyResources(listViewNode, "listViewNode");
            listViewNode.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4,
            columnHeader22,
            columnHeader20,
            columnHeader21,
            columnHeader5,
            columnHeader6,
            columnHeader7,
            columnHeader14,
            columnHeader18,
            columnHeader19,
            columnHeader32});
            listViewNode.FullRowSelect = true;
            listViewNode.Name = "listViewNode";
            listViewNode.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(columnHeader4, "columnHeader4");
            // 
            // columnHeader22
            // 
            resources.ApplyResources(columnHeader22, "columnHeader22");
            // 
            // columnHeader20
            // 
            resources.ApplyResources(columnHeader20, "columnHeader20");
            // 
            // columnHeader21
            // 
            resources.ApplyResources(columnHeader21, "columnHeader21");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(columnHeader7, "columnHeader7");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(columnHeader14, "columnHeader14");
            // 
            // columnHeader18
            // 
            resources.ApplyResources(columnHeader18, "columnHeader18");
            // 
            // columnHeader19
            // 
            resources.ApplyResources(columnHeader19, "columnHeader19");
            // 
            // columnHeader32
            // 
            resources.ApplyResources(columnHeader32, "columnHeader32");
            // 
            // btJD
            // 
            resources.ApplyResources(btJD, "btJD");
            btJD.AsSwitch = true;
            btJD.ButtonBackground = (System.Drawing.Image)resources.GetObject("btJD.ButtonBackground");
            btJD.ButtonBorder = true;
            btJD.ButtonBorderColor = System.Drawing.Color.Black;
            btJD.ButtonBorderPressedColor = System.Drawing.Color.Black;
            btJD.ButtonBorderWidth = 1;
            btJD.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btJD.ButtonTransparanceBackground = true;
            btJD.Checked = true;
            btJD.DialogResult = System.Windows.Forms.DialogResult.None;
            btJD.FlatApperance = false;
            btJD.Name = "btJD";
            btJD.Click += new System.EventHandler(btJD_Click);
            // 
            // btSection
            // 
            resources.ApplyResources(btSection, "btSection");
            btSection.AsSwitch = true;
            btSection.ButtonBackground = (System.Drawing.Image)resources.GetObject("btSection.ButtonBackground");
            btSection.ButtonBorder = true;
            btSection.ButtonBorderColor = System.Drawing.Color.Black;
            btSection.ButtonBorderPressedColor = System.Drawing.Color.Black;
            btSection.ButtonBorderWidth = 1;
            btSection.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btSection.ButtonTransparanceBackground = true;
            btSection.Checked = false;
            btSection.DialogResult = System.Windows.Forms.DialogResult.None;
            btSection.FlatApperance = false;
            btSection.Name = "btSection";
            btSection.Click += new System.EventHandler(btSection_Click);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // panelKeystations
            // 
            resources.ApplyResources(panelKeystations, "panelKeystations");
            panelKeystations.BoardColor = System.Drawing.Color.Black;
            panelKeystations.BoardLine = true;
            panelKeystations.Controls.Add(listViewKeystations);
            panelKeystations.Name = "panelKeystations";
            // 
            // listViewKeystations
            // 
            resources.ApplyResources(listViewKeystations, "listViewKeystations");
            listViewKeystations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader23,
            columnHeader26,
            columnHeader24,
            columnHeader25,
            columnHeader27,
            columnHeader28,
            columnHeader29,
            columnHeader30,
            columnHeader31});
            listViewKeystations.FullRowSelect = true;
            listViewKeystations.Name = "listViewKeystations";
            listViewKeystations.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader23
            // 
            resources.ApplyResources(columnHeader23, "columnHeader23");
            // 
            // columnHeader26
            // 
            resources.ApplyResources(columnHeader26, "columnHeader26");
            // 
            // columnHeader24
            // 
            resources.ApplyResources(columnHeader24, "columnHeader24");
            // 
            // columnHeader25
            // 
            resources.ApplyResources(columnHeader25, "columnHeader25");
            // 
            // columnHeader27
            // 
            resources.ApplyResources(columnHeader27, "columnHeader27");
            // 
            // columnHeader28
            // 
            resources.ApplyResources(columnHeader28, "columnHeader28");
            // 
            // columnHeader29
            // 
            resources.ApplyResources(columnHeader29, "columnHeader29");
            // 
            // columnHeader30
            // 
            resources.ApplyResources(columnHeader30, "columnHeader30");
            // 
            // columnHeader31
            // 
            resources.ApplyResources(columnHeader31, "columnHeader31");
            // 
            // btKeystations
            // 
            resources.ApplyResources(btKeystations, "btKeystations");
            btKeystations.AsSwitch = true;
            btKeystations.ButtonBackground = (System.Drawing.Image)resources.GetObject("btKeystations.ButtonBackground");
            btKeystations.ButtonBorder = true;
            btKeystations.ButtonBorderColor = System.Drawing.Color.Black;
            btKeystations.ButtonBorderPressedColor = System.Drawing.Color.Black;
            btKeystations.ButtonBorderWidth = 1;
            btKeystations.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btKeystations.ButtonTransparanceBackground = true;
            btKeystations.Checked = false;
            btKeystations.DialogResult = System.Windows.Forms.DialogResult.None;
            btKeystations.FlatApperance = false;
            btKeystations.Name = "btKeystations";
            btKeystations.Click += new System.EventHandler(btKeystations_Click);
            // 
            // frmViewCenterLineDetail
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(panelKeystations);
            Controls.Add(panelSection);
            Controls.Add(panelJD);
            Controls.Add(btJD);
            Controls.Add(btKeystations);
            Controls.Add(btSection);
            Controls.Add(btOK);
            Controls.Add(label3);
            Controls.Add(label6);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "frmViewCenterLineDetail";
            panelSection.ResumeLayout(false);
            panelJD.ResumeLayout(false);
            panelKeystations.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
