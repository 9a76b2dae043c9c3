/*
 * Draws one road cross section as a profile on a 230×260 bitmap shown in a picture box. The
 * constructor loads the points at the current station, sorts them, and takes the height of the
 * zero-offset point as the reference. It splits the points into left and right arrays that hold
 * each point's offset and height difference. Fullscreen then computes extents and scales, and Draw
 * calls Makexy, which maps every point through ToClientPoint to pixels around the centre
 * (115,130). Fullscreen must run before Draw because the mapping reads the scales it sets.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using System.Drawing;
using QUADATIA.UI;
using System.Drawing.Drawing2D;

namespace ElviTor
{
    public class frmShowTransect1 : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Stays 0 when no point has an offset of exactly 0, and then heights are plotted as
        /// absolute values; if several points have offset 0, the last one wins.
        /// </summary>
        private double middlePointHeight = 0;//中心点高程
        /// <summary>
        /// Both arrays are sized to the full point count, but only the first leftLength/rightLength
        /// entries are filled. X holds the height difference, Y holds the offset, and the lowercase
        /// x/y fields receive the pixel positions.
        /// </summary>
        private RoadAlgorithm.Transection[] LeftData;
        private RoadAlgorithm.Transection[] RightData;
        private int leftLength;
        private int rightLength;
        /// <summary>
        /// Each scale is a multiplier for small extents and a divisor for large ones, as chosen in
        /// Fullscreen and undone the same way in ToClientPoint.
        /// </summary>
        private double XScale = 1;
        private double YScale = 1;
        private double Maxdx; 
        private double Maxdy;
        private double dx;
        private double dy;
        /// <summary>
        /// These extents start at 0, so the scanned range always includes the centre point's offset
        /// and height.
        /// </summary>
        private double xmax;
        private double xmin;
        private double ymax;
        private double ymin;
        private System.ComponentModel.IContainer components;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxCross;
        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowTransect1));
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxCross = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "DISABLE";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBoxCross
            // 
            resources.ApplyResources(this.pictureBoxCross, "pictureBoxCross");
            this.pictureBoxCross.Name = "pictureBoxCross";
            // 
            // frmShowTransect1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxCross);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmShowTransect1";
            this.ResumeLayout(false);

        }

        #endregion

        CrossSectionPointCollection cspc = new CrossSectionPointCollection();

        public frmShowTransect1()
        {
            InitializeComponent();
            cspc = Document.ProjectData.ListCrossSection.GetPointsByStation(Document.MySet.RoadCrossSectionSurveyStation);
            // Draw joins points in array order, starting at the centre, so it relies on the order
            // this sort produces.
            cspc.Sort();
            LeftData = new RoadAlgorithm.Transection[cspc.InnerList.Count];
            RightData = new RoadAlgorithm.Transection[cspc.InnerList.Count];
            //找出中线点高程赋值给middlePointHeight
            for (int i = 0; i < cspc.InnerList.Count; i++)
            {
                if (cspc.InnerList[i].DistanceOfCenter == 0)
                {
                    middlePointHeight = cspc.InnerList[i].Xyh.h;
                }
            }
            //分出左右，并以中线点高程为基准，差值作为高差传递到量图赋值X
            for (int i = 0; i < cspc.InnerList.Count; i++)
            {
                if (cspc.InnerList[i].DistanceOfCenter > 0)
                {
                    // Offset goes into Y and height difference into X; ToClientPoint then draws Y
                    // horizontally and X vertically.
                    RightData[rightLength].Y = cspc.InnerList[i].DistanceOfCenter;
                    RightData[rightLength].X = cspc.InnerList[i].Xyh.h - middlePointHeight;
                    rightLength++;
                }
                // Points with offset 0 go to neither array; the centre is drawn at the fixed pixel
                // (115,130) instead.
                if (cspc.InnerList[i].DistanceOfCenter < 0)
                {
                    LeftData[leftLength].Y = cspc.InnerList[i].DistanceOfCenter;
                    LeftData[leftLength].X = cspc.InnerList[i].Xyh.h - middlePointHeight;
                    leftLength++;
                }
            }
            // Any exception during drawing is swallowed, which leaves the picture box without an
            // image.
            try
            {
                // The centre pixel (115,130) is the middle of this 230×260 bitmap.
                Image img = new Bitmap(230, 260);
                Graphics g = Graphics.FromImage(img);
                Fullscreen();
                g.Clear(Color.White);
                Draw(g);
                pictureBoxCross.BackColor = Color.White;
                pictureBoxCross.Image = img;
            }
            catch (Exception)
            {
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }
        //转化成窗口点
        public void Makexy()
        {
            int x = 0;
            int y = 0;
            for (int i = 0; i < leftLength; i++)
            {
                ToClientPoint(this.LeftData[i].X, this.LeftData[i].Y, out x, out y);
                LeftData[i].x = x;
                LeftData[i].y = y;
            }
            for (int i = 0; i < rightLength; i++)
            {
                ToClientPoint(this.RightData[i].X, this.RightData[i].Y, out x, out y);
                RightData[i].x = x;
                RightData[i].y = y;
            }
        }
        /// <summary>
        /// Example: dx=10 gives XScale=12, so a height difference of 2 becomes 24 and
        /// outy=130-24=106. dy=50 gives YScale=2.1, so an offset of -20 becomes -42 and
        /// outx=115-42=73. The int casts truncate toward zero.
        /// </summary>
        private void ToClientPoint(double X, double Y, out int outx, out int outy)
        {
            if (dx < 130)
            {
                X *= XScale;
            }
            else
            {
                X /= XScale;
            }
            if (dy < 115)
            {
                Y *= YScale;
            }
            else
            {
                Y /= YScale;
            }
            outx = 115 + (int)Y;
            // Screen y grows downward, so X is subtracted to make higher ground appear above the
            // centre.
            outy = 130 - (int)X;
            return;
        }

        public void Draw(Graphics g)
        {
            Makexy();

            Pen pen = new Pen(Color.Green);
            Pen pen1 = new Pen(Color.Blue);
            Pen pen2 = new Pen(Color.Black);

            // The left polyline runs from the centre to the last left entry and then walks down to
            // index 0, putting a 4-pixel circle on each point.
            if (leftLength > 0)
            {
                g.DrawLine(pen1, 115, 130, (int)(LeftData[leftLength - 1].x), (int)(LeftData[leftLength - 1].y));
                g.DrawEllipse(pen1, (int)(LeftData[leftLength - 1].x) - 2, (int)(LeftData[leftLength - 1].y) - 2, 4, 4);

                for (int i = leftLength - 1; i > 0; i--)
                {
                    g.DrawLine(pen1, (int)(LeftData[i].x), (int)(LeftData[i].y), (int)(LeftData[i - 1].x), (int)(LeftData[i - 1].y));
                    g.DrawEllipse(pen1, (int)(LeftData[i - 1].x) - 2, (int)(LeftData[i - 1].y) - 2, 4, 4);
                }
            }
            if (rightLength > 0)
            {

                // The right polyline runs from the centre to index 0 and then outward in
                // increasing index order.
                g.DrawLine(pen, 115, 130, (int)(RightData[0].x), (int)(RightData[0].y));
                g.DrawEllipse(pen, (int)(RightData[0].x) - 2, (int)(RightData[0].y) - 2, 4, 4);

                for (int i = 0; i < rightLength - 1; i++)
                {
                    g.DrawLine(pen, (int)(RightData[i].x), (int)(RightData[i].y),
                        (int)(RightData[i + 1].x), (int)(RightData[i + 1].y));
                    g.DrawEllipse(pen, (int)(RightData[i + 1].x) - 2, (int)(RightData[i + 1].y) - 2, 4, 4);
                }
            }
            // These values draw a dashed vertical centre line at column 115, spanning the bitmap's
            // full height.
            int a1 = 115;
            int b1 = 0;
            int b2 = 115;
            int a2 = 266;
            pen2.DashStyle = DashStyle.Dash;
            g.DrawLine(pen2, a1, b1, b2, a2);
            pen1.Dispose();
            pen.Dispose();
            pen2.Dispose();
        }

        private void Fullscreen()
        {
            // Scans the whole array length; entries that were never filled stay at (0,0), which
            // the zero-initialised extents already include.
            for (int i = 0; i < LeftData.Length; i++)
            {
                if (xmax < LeftData[i].X)
                {
                    xmax = LeftData[i].X;
                }
                else if (xmin > LeftData[i].X)
                {
                    xmin = LeftData[i].X;
                }
                if (ymax < LeftData[i].Y)
                {
                    ymax = LeftData[i].Y;
                }
                else if (ymin > LeftData[i].Y)
                {
                    ymin = LeftData[i].Y;
                }
            }
            for (int i = 0; i < RightData.Length; i++)
            {
                if (xmax < RightData[i].X)
                {
                    xmax = RightData[i].X;
                }
                else if (xmin > RightData[i].X)
                {
                    xmin = RightData[i].X;
                }
                if (ymax < RightData[i].Y)
                {
                    ymax = RightData[i].Y;
                }
                else if (ymin > RightData[i].Y)
                {
                    ymin = RightData[i].Y;
                }
            }
            dy = ymax - ymin;
            dx = xmax - xmin;
            Maxdx = Math.Max(Math.Abs(xmax), Math.Abs(xmin));
            Maxdy = Math.Max(Math.Abs(ymax), Math.Abs(ymin));
            if (xmax < 0 || xmin > 0)
            {
                dx = Maxdx;
            }
            //处理X的数据
            if (dx <= 130)
            {
                // Example: dx=8 gives XScale=15, so the height range fills about 120 pixels;
                // dx=240 takes the else branch with XScale=2, and ToClientPoint divides by it.
                XScale = 120 / dx;
            }
            else
            {
                XScale = dx / 120;
            }
            //处理Y的数据
            if (ymax < 0 || ymin > 0)
            {
                dy = Maxdy;
            }
            if (dy <= 115)
            {
                // Example: dy=50 gives YScale=2.1; dy=210 takes the else branch with YScale=2, so
                // ToClientPoint halves the offsets.
                YScale = 105 / dy;
            }
            else
            {
                YScale = dy / 105;
            }
        }
    }
}
