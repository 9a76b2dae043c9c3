/*
 * Locates an unknown point P from two known points A and B and the angles measured at each of
 * them. A and B share one set of X, Y and H boxes: the combo box (or the A and B buttons) picks
 * which point the boxes show, and each switch first saves the boxes into the point being left. A
 * point can also be filled from GPS, the point list or the graph picker. Compute solves the
 * triangle on the A–B baseline, intersects to get P, converts it to BLH and enables Store, which
 * opens an editor and appends P to the project's store list.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using CoordinateGeometry;

namespace ElviTor
{
    public partial class frmIndirectD : FormEx
    {
        /// <summary>
        /// Index that was selected before the latest combo change, so the change handler knows
        /// which point the boxes still hold.
        /// </summary>
        private int _count;
        /// <summary>
        /// A point counts as filled only once its PointName equals "A" (or "B" for _stpB); the
        /// reload and compute checks rely on this marker.
        /// </summary>
        private StorePoint _stpA;
        private StorePoint _stpB;
        /// <summary>
        /// Result point, rewritten in place by every successful compute and exposed through StpP.
        /// </summary>
        private StorePoint _stpP;
        /// <summary>
        /// Angles at A and B, read from the angle boxes only at compute time; the code compares
        /// their sum with Math.PI, so they are handled as radians.
        /// </summary>
        private double _radianA;
        private double _radianB;

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmIndirectD()
        {
            // Must run first, since every control used below is created here.
            InitializeComponent();
            _stpA = new StorePoint();
            _stpB = new StorePoint();
            _stpP = new StorePoint();
            this.comboBoxID.SelectedIndex = 0;
            // Keeps _count equal to the selected index, so the next switch saves the boxes into A.
            this._count = 0;
            this.textBoxH.InputType = QUADATIA.UI.InputType.Vertical_pos;
            this.textBoxX.InputType = QUADATIA.UI.InputType.Vertical_pos;
            this.textBoxY.InputType = QUADATIA.UI.InputType.Vertical_pos;
            // Store stays off until a compute has produced P.
            this.buttonStore.Enabled = false;
            this.label1.Text = Properties.Resources.Label_Text_IndirectD;
            // Sets the axis captions before the form is shown.
            this.InitiaNEZ();
        }

        /// <summary>
        /// P点坐标
        /// </summary>
        public StorePoint StpP
        {
            get { return _stpP; }
            set { _stpP = value; }
        }

        /// <summary>
        /// 选择下拉框
        /// </summary>
        private void comboBoxID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the boxes into the point that was shown before the change, chosen by the old
            // index in _count rather than the new selection. For example, with A shown and B
            // picked, the boxes go into A first, then B's values are loaded.
            switch (this._count)
            {
                case 0:
                    this._stpA.Xyh.x = this.textBoxX.data;
                    this._stpA.Xyh.y = this.textBoxY.data;
                    this._stpA.Xyh.h = this.textBoxH.data;
                    this._stpA.PointName = "A";
                    break;
                case 1:
                    this._stpB.Xyh.x = this.textBoxX.data;
                    this._stpB.Xyh.y = this.textBoxY.data;
                    this._stpB.Xyh.h = this.textBoxH.data;
                    this._stpB.PointName = "B";
                    break;
            }
            // Updated only after the save above; doing it earlier would save the boxes into the
            // newly chosen point.
            this._count = comboBoxID.SelectedIndex;

            switch (this._count)
            {
                case 0:
                    // A point that was never filled gets blank boxes, so the previous point's
                    // numbers are not left showing under the new point.
                    if (this._stpA.PointName != null && _stpA.PointName.Equals("A"))
                    {
                        this.textBoxX.Text = this._stpA.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpA.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpA.Xyh.h.ToString("f4");
                    }
                    else
                    {
                        this.textBoxX.Text = "";
                        this.textBoxY.Text = "";
                        this.textBoxH.Text = "";
                    }
                    break;
                case 1:
                    if (this._stpB.PointName != null && _stpB.PointName.Equals("B"))
                    {
                        this.textBoxX.Text = this._stpB.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpB.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpB.Xyh.h.ToString("f4");
                    }
                    else
                    {
                        this.textBoxX.Text = "";
                        this.textBoxY.Text = "";
                        this.textBoxH.Text = "";
                    }
                    break;
            }
        }

        /// <summary>
        /// A单选按钮
        /// </summary>
        private void buttonA_Click(object sender, EventArgs e)
        {
            comboBoxID.SelectedIndex = 0;
        }

        /// <summary>
        /// B单选按钮
        /// </summary>
        private void buttonB_Click(object sender, EventArgs e)
        {
            comboBoxID.SelectedIndex = 1;
        }

        /// <summary>
        /// GPS按钮
        /// </summary>
        private void buttonGPS_Click(object sender, EventArgs e)
        {
            // Demo mode is let through as well, so a position can be taken without a connected
            // receiver.
            if (!Document.EnvironmentSet.Gps.IsConnected && !Document.EnvironmentSet.Gps.IsDemo)
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }

            switch (comboBoxID.SelectedIndex)
            {
                case 0:
                    // 计算ENU PRJ
                    this._stpA.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                    this._stpA.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                    this._stpA.Blh84.B -= Document.ProjectData.Regulate.Db;
                    this._stpA.Blh84.L -= Document.ProjectData.Regulate.Dl;
                    this._stpA.Blh84.H -= Document.ProjectData.Regulate.Dh;
                    Document.BLH2XYh(this._stpA.Blh84, ref this._stpA.Xyh);
                    this._stpA.Xyh.x -= Document.ProjectData.truckpt.Dx;
                    this._stpA.Xyh.y -= Document.ProjectData.truckpt.Dy;
                    this._stpA.Xyh.h -= Document.ProjectData.truckpt.Dh;
                    // Marks A as filled so compute and later switches accept it.
                    this._stpA.PointName = "A";

                    this.textBoxX.Text = this._stpA.Xyh.x.ToString("f4");
                    this.textBoxY.Text = this._stpA.Xyh.y.ToString("f4");
                    this.textBoxH.Text = this._stpA.Xyh.h.ToString("f4");
                    break;
                case 1:
                    // 计算ENU PRJ
                    this._stpB.Blh84 = Document.GpsMsg.Position.Data.Blh84;
                    this._stpB.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
                    this._stpB.Blh84.B -= Document.ProjectData.Regulate.Db;
                    this._stpB.Blh84.L -= Document.ProjectData.Regulate.Dl;
                    this._stpB.Blh84.H -= Document.ProjectData.Regulate.Dh;
                    Document.BLH2XYh(this._stpB.Blh84, ref this._stpB.Xyh);
                    this._stpB.Xyh.x -= Document.ProjectData.truckpt.Dx;
                    this._stpB.Xyh.y -= Document.ProjectData.truckpt.Dy;
                    this._stpB.Xyh.h -= Document.ProjectData.truckpt.Dh;
                    this._stpB.PointName = "B";

                    this.textBoxX.Text = this._stpB.Xyh.x.ToString("f4");
                    this.textBoxY.Text = this._stpB.Xyh.y.ToString("f4");
                    this.textBoxH.Text = this._stpB.Xyh.h.ToString("f4");
                    break;
            }
        }

        /// <summary>
        /// 列表按钮
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            // Set before each ShowDialog, because the list form is one shared instance whose
            // setting carries over from other callers.
            frmPointFromList.Instance.IsShowBLH = false;

            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                switch (comboBoxID.SelectedIndex)
                {
                    case 0:
                        // Only x, y and h are copied; the name is forced to "A" instead of taking
                        // the picked point's name.
                        this._stpA.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        this._stpA.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        this._stpA.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        this._stpA.PointName = "A";

                        this.textBoxX.Text = this._stpA.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpA.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpA.Xyh.h.ToString("f4");
                        break;
                    case 1:
                        this._stpB.Xyh.x = frmPointFromList.Instance.ReturnPt.Xyh.x;
                        this._stpB.Xyh.y = frmPointFromList.Instance.ReturnPt.Xyh.y;
                        this._stpB.Xyh.h = frmPointFromList.Instance.ReturnPt.Xyh.h;
                        this._stpB.PointName = "B";

                        this.textBoxX.Text = this._stpB.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpB.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpB.Xyh.h.ToString("f4");
                        break;
                }
            }
        }

        /// <summary>
        /// 图形按钮
        /// </summary>
        private void buttonGraph_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                switch (comboBoxID.SelectedIndex)
                {
                    case 0:
                        // Same copy as the list case, taken from the picked point of the shared
                        // graph form.
                        this._stpA.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        this._stpA.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        this._stpA.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        this._stpA.PointName = "A";

                        this.textBoxX.Text = this._stpA.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpA.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpA.Xyh.h.ToString("f4");
                        break;
                    case 1:
                        this._stpB.Xyh.x = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                        this._stpB.Xyh.y = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                        this._stpB.Xyh.h = frmPointFromGraph.Instance.SelectPt.Xyh.h;
                        this._stpB.PointName = "B";

                        this.textBoxX.Text = this._stpB.Xyh.x.ToString("f4");
                        this.textBoxY.Text = this._stpB.Xyh.y.ToString("f4");
                        this.textBoxH.Text = this._stpB.Xyh.h.ToString("f4");
                        break;
                }
            }
        }

        /// <summary>
        /// 解算按钮
        /// </summary>
        private void buttonCompute_Click(object sender, EventArgs e)
        {
            // Saves the boxes into the selected point first, so values typed without switching
            // points are part of the solution.
            switch (comboBoxID.SelectedIndex)
            {
                case 0:
                    this._stpA.Xyh.x = this.textBoxX.data;
                    this._stpA.Xyh.y = this.textBoxY.data;
                    this._stpA.Xyh.h = this.textBoxH.data;
                    this._stpA.PointName = "A";
                    break;
                case 1:
                    this._stpB.Xyh.x = this.textBoxX.data;
                    this._stpB.Xyh.y = this.textBoxY.data;
                    this._stpB.Xyh.h = this.textBoxH.data;
                    this._stpB.PointName = "B";
                    break;
            }

            this._radianA = this.angleInputA.data;
            this._radianB = this.angleInputB.data;

            // The two angles must sum to less than π for a triangle to exist. For example, 1.2 +
            // 2.0 = 3.2, minus π gives about 0.058, which is not negative, so the input is
            // rejected.
            double radian = this._radianA + this._radianB - Math.PI;
            if (radian >= 0)
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }

            CoordinateGeometry.Triangle tria;
            
            // Both points must be filled and both angles above zero; a negative angle passes the
            // sum check above but is stopped here.
            if (this._stpA.PointName!=null&&this._stpB.PointName!=null&&this._stpA.PointName.Equals("A") && this._stpB.PointName.Equals("B") && _radianA>0 && _radianB>0)
            {
                tria = new Triangle();
                // Solves the triangle from the angle at A, the plane distance A–B and the angle at
                // B.
                tria.AngleSideAngle(_radianA, Geometry.Distance(this._stpA.Xyh.x, this._stpA.Xyh.y, this._stpB.Xyh.x, this._stpB.Xyh.y), _radianB);
                Intersection.GetIntersection(this._stpA.Xyh.x, this._stpA.Xyh.y, this._stpB.Xyh.x, this._stpB.Xyh.y, tria.c, tria.b, out this._stpP.Xyh.x, out this._stpP.Xyh.y);
                // c is AP and b is BP, so the nearer point's height counts more. For example, hA =
                // 10, hB = 20, c = 30, b = 10 gives (100 + 600) / 40 = 17.5.
                this._stpP.Xyh.h = (this._stpA.Xyh.h * tria.b + this._stpB.Xyh.h * tria.c) / (tria.c + tria.b);

                // P's BLH is filled from its plane coordinates so the stored point carries both.
                Document.xyh2BLH(this._stpP.Xyh, ref _stpP.Blh84);

                // Enabled only on this success path, so Store always refers to a freshly computed
                // P.
                this.buttonStore.Enabled = true;

                this.textBoxPointX.Text = this._stpP.Xyh.x.ToString("f4");
                this.textBoxPointY.Text = this._stpP.Xyh.y.ToString("f4");
                this.textBoxPointH.Text = this._stpP.Xyh.h.ToString("f4");
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput, Properties.Resources.Msg_Title_Warning);
                return;
            }
        }

        /// <summary>
        /// 储存按钮
        /// </summary>
        private void buttonStore_Click(object sender, EventArgs e)
        {
            // This handler can also be reached through the S key registered in RegistAccelerator,
            // so it checks Enabled itself.
            if (this.buttonStore.Enabled == false)
            {
                return;
            }

            // Marks how the point was obtained before the editor shows it.
            this._stpP.Solution = SolType.XYZ;
            // If the editor is cancelled, nothing is stored and Store stays enabled.
            if (frmStorePointEditor.Instance.ShowDialog(this._stpP, this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Both time entries get the current GPS time string.
            this._stpP.StoreTime[0] = this._stpP.StoreTime[1] = Document.GpsMsg.Time.Data.ToString("yyyy-MM-dd HH:mm:ss.f");
            // A clone goes into the list rather than _stpP itself, because later computes
            // overwrite _stpP's fields in place.
            Document.ProjectData.ListStore.Add(this._stpP.Clone() as StorePoint);
            Document.ProjectData.ListStore.AppendFile(this._stpP);
            // Turned off so the same result is not stored twice without a new compute.
            this.buttonStore.Enabled = false;
        }

        /// <summary>
        /// Maps keys to the buttons and their handlers; compute is on Shift+Enter and exit on
        /// Escape.
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this.buttonA, Keys.A, this.buttonA_Click);
            this.AddKey(this.buttonB, Keys.B, this.buttonB_Click);
            this.AddKey(this.buttonGPS, Keys.G, this.buttonGPS_Click,Properties.Resources.TxtDescription_GPS);
            this.AddKey(this.buttonList, Keys.L, this.buttonList_Click,Properties.Resources.TxtDescription_Lib);
            this.AddKey(this.buttonStore, Keys.S, this.buttonStore_Click);
            this.AddKey(this.buttonGraph, Keys.T, this.buttonGraph_Click,Properties.Resources.TxtDescription_Graph);
            this.AddKey(this.buttonCompute, Keys.Enter | Keys.Shift, this.buttonCompute_Click);
            this.AddKey(this.QUADATIAButton1, Keys.Escape, this.QUADATIAButton1_Click);
        }

        /// <summary>
        /// 退出按钮
        /// </summary>
        private void QUADATIAButton1_Click(object sender, EventArgs e)
        {
            // Closes the form; the designer also gives this button a Cancel dialog result.
            this.Close();
        }

        /// <summary>
        /// 平面坐标系
        /// </summary>
        private void InitiaNEZ()
        {
            // Each axis caption is written to two labels at once, and its text depends on the
            // survey setting IsShowXYH.
            this.label4.Text = this.label16.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            this.label6.Text = this.label15.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            this.label5.Text = this.label14.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
        }
    }
}
