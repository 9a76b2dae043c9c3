/*
 * Edits one ControlPoint: a name plus one coordinate triple, either geodetic B/L/H or plane x/y/h,
 * chosen by two radio buttons. EditPoint must be set before Initialize runs, because Initialize
 * reads it straight away and loads the boxes according to TrueType. The GPS, graph and list
 * buttons write new coordinates directly into the point and then refresh the boxes. OK, or Yes on
 * the cancel prompt, copies the typed values back into the point. It then fills the other
 * coordinate form through Document's conversions and records TrueType as 0 for BLH or 1 for XYH.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;

namespace ElviTor
{
    /// <summary>
    /// 坐标点编辑对话框
    /// </summary>
    public partial class frmControlPointEditor : QUADATIA.UI.Controls.FormEx
    {        
        /// <summary>
        /// Backing field for EditPoint. Every handler below reads and writes the point through this
        /// field.
        /// </summary>
        private ControlPoint editPoint;//编辑点

        public ControlPoint EditPoint
        {
            get { return editPoint; }
            set { editPoint = value; }
        }

        /// <summary>
        /// 编辑标志：是否被修改
        /// </summary>
        bool Modified
        {
            // Compares the name and the three boxes with whichever triple the selected radio
            // button shows, using exact double equality. For example, with BLH shown, box X at
            // 30.5 and Blh.B at 30.5 counts as unchanged. A difference in any of the four values
            // makes this true.
            get
            {
                if (rbBLH.Checked)
                    return (textBoxName.Text != EditPoint.PointName ||
                        textBoxX.data != editPoint.Blh.B ||
                        textBoxY.data != editPoint.Blh.L ||
                        textBoxH.data != editPoint.Blh.H);
                else
                    return (textBoxName.Text != EditPoint.PointName ||
                    textBoxX.data != EditPoint.Xyh.x ||
                    textBoxY.data != EditPoint.Xyh.y ||
                    textBoxH.data != EditPoint.Xyh.h);
            }
        }

        public string LabelCaption
        {
            // Write-only: the caption label can be set from outside but not read back.
            set 
            { 
                lableCaption.Text = value; 
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmControlPointEditor()
        {
            InitializeComponent();
        }
      
        protected override void Initialize()
        {
            // Runs the base initialisation before any fields are filled from the point.
            base.Initialize();

            textBoxName.Text = EditPoint.PointName;
            // A TrueType of 0 selects BLH; any other value is treated as plane XYH.
            if (EditPoint.TrueType == 0)
            {
                this.rbXYH.Checked = false;
                this.rbBLH.Checked = true;
                textBoxX.InputType = QUADATIA.UI.InputType.LATITUDE;
                textBoxY.InputType = QUADATIA.UI.InputType.LONGITUDE;
                textBoxX.data = editPoint.Blh.B;
                textBoxY.data = editPoint.Blh.L;
                textBoxH.data = editPoint.Blh.H;
            }
            else
            {
                this.rbXYH.Checked = true;
                this.rbBLH.Checked = false;
                textBoxX.InputType = QUADATIA.UI.InputType.COORDINATE_X;
                textBoxY.InputType = QUADATIA.UI.InputType.COORDINATE_X;
                textBoxX.data = EditPoint.Xyh.x;
                textBoxY.data = EditPoint.Xyh.y;
                textBoxH.data = EditPoint.Xyh.h;
            }

            ((Control)btnGps).Enabled =
                Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
            // Runs last so the X/Y/H labels get their final text. If the radio handler fired while
            // the checks were being set above, NorX, EorY and ZorH were still unset at that
            // moment.
            InitiaNEZ();
        }

        /// <summary>
        /// Label texts for plane mode, filled by InitiaNEZ from the survey settings and reused
        /// whenever the user switches back to XYH.
        /// </summary>
        string NorX;
        string EorY;
        string ZorH;

        /// <summary>
        /// Shared by both radio buttons. Each switch reloads the boxes from the point in the newly
        /// chosen form, so values typed but not yet confirmed with OK are replaced.
        /// </summary>
        private void rbXYH_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBLH.Checked) //改为BLH坐标 
            {
                labelX.Text = "B";
                labelY.Text = "L";
                labelH.Text = "H";
                rbXYH.Checked = false;
                rbBLH.Checked = true;
                textBoxX.InputType = QUADATIA.UI.InputType.LATITUDE;
                textBoxY.InputType = QUADATIA.UI.InputType.LONGITUDE;
                textBoxX.data = editPoint.Blh.B;
                textBoxY.data = editPoint.Blh.L;
                textBoxH.data = editPoint.Blh.H;
            }
            else //XYH
            {
                labelX.Text = NorX;
                labelY.Text = EorY;
                labelH.Text = ZorH;
                rbXYH.Checked = true;
                rbBLH.Checked = false;
                textBoxX.InputType = QUADATIA.UI.InputType.COORDINATE_X;
                textBoxY.InputType = QUADATIA.UI.InputType.COORDINATE_X;
                textBoxX.data = EditPoint.Xyh.x;
                textBoxY.data = EditPoint.Xyh.y;
                textBoxH.data = EditPoint.Xyh.h;
            }
        }

        /// <summary>
        /// Takes the current GPS WGS84 position and subtracts the project corrections Db, Dl and
        /// Dh. It then subtracts the current antenna height so that H refers to the surveyed point.
        /// For example, H 105.2 with Dh 0.2 and an antenna height of 1.8 gives 103.2.
        /// </summary>
        private void btnGps_Click(object sender, EventArgs e)
        {
            editPoint.Blh = Document.GpsMsg.Position.Data.Blh84;

            //添加投影改正
            editPoint.Blh.B -= Document.ProjectData.Regulate.Db;
            editPoint.Blh.L -= Document.ProjectData.Regulate.Dl;
            editPoint.Blh.H -= Document.ProjectData.Regulate.Dh;

            //归算到天线对计算点的高度
            editPoint.Blh.H -= Document.EnvironmentSet.AntCurrent.AntH;

            // The plane coordinates are derived from the already corrected BLH; the plane
            // corrections below are applied only after this conversion, so the stored BLH does not
            // carry them.
            Document.BLH2XYh(editPoint.Blh, ref editPoint.Xyh);

            //添加平处坐标改正
            editPoint.Xyh.x -= Document.ProjectData.truckpt.Dx;
            editPoint.Xyh.y -= Document.ProjectData.truckpt.Dy;
            editPoint.Xyh.h -= Document.ProjectData.truckpt.Dh;

            // Shows whichever triple matches the selected radio button, so the user sees the new
            // position without switching mode.
            if (rbBLH.Checked)
            {
                textBoxX.data = editPoint.Blh.B;
                textBoxY.data = editPoint.Blh.L;
                textBoxH.data = editPoint.Blh.H;
            }
            else
            {
                textBoxX.data = editPoint.Xyh.x;
                textBoxY.data = editPoint.Xyh.y;
                textBoxH.data = editPoint.Xyh.h;
            }
        }

        /// <summary>
        /// Only an OK from the picker changes the point. Only the picked point's plane coordinates
        /// are copied, not its name, and BLH is then recomputed from them.
        /// </summary>
        private void btnGraph_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.editPoint.Xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
                Document.xyh2BLH(editPoint.Xyh, ref editPoint.Blh);

                if (rbBLH.Checked)
                {
                    textBoxX.data = editPoint.Blh.B;
                    textBoxY.data = editPoint.Blh.L;
                    textBoxH.data = editPoint.Blh.H;
                }
                else
                {
                    textBoxX.data = editPoint.Xyh.x;
                    textBoxY.data = editPoint.Xyh.y;
                    textBoxH.data = editPoint.Xyh.h;
                }
            }
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            // Resets the list picker's selection to the first entry before each showing.
            frmPointFromList.Instance.DefatultListSelectIndex = 0;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                // As with the graph picker, only plane coordinates are taken, and BLH is then
                // derived from them.
                editPoint.Xyh = frmPointFromList.Instance.ReturnPt.Xyh;
                Document.xyh2BLH(editPoint.Xyh, ref editPoint.Blh);

                if (rbBLH.Checked)
                {
                    textBoxX.data = editPoint.Blh.B;
                    textBoxY.data = editPoint.Blh.L;
                    textBoxH.data = editPoint.Blh.H;
                }
                else
                {
                    textBoxX.data = editPoint.Xyh.x;
                    textBoxY.data = editPoint.Xyh.y;
                    textBoxH.data = editPoint.Xyh.h;
                }
            }
        }

        /// <summary>
        /// An empty name shows an error and returns without setting DialogResult, so the dialog
        /// stays open.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text == string.Empty)
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                return;
            }

            // When nothing differs from the point, it is left untouched and the dialog still
            // closes with OK.
            if (Modified)
            {
                EditPoint.PointName = textBoxName.Text;
                // The triple the user typed is stored as entered; the other triple is recomputed
                // from it, so the two always describe the same position.
                if (rbBLH.Checked)
                {
                    editPoint.Blh.B = textBoxX.data;
                    editPoint.Blh.L = textBoxY.data;
                    editPoint.Blh.H = textBoxH.data;

                    Document.BLH2XYh(editPoint.Blh, ref editPoint.Xyh);
                }
                else
                {
                    editPoint.Xyh.x = textBoxX.data;
                    editPoint.Xyh.y = textBoxY.data;
                    editPoint.Xyh.h = textBoxH.data;

                    Document.xyh2BLH(editPoint.Xyh, ref editPoint.Blh);
                }

                // Records which form was entered, matching the TrueType test used in Initialize.
                EditPoint.TrueType = rbBLH.Checked ? 0 : 1;
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With no changes the dialog simply closes with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Modified)
            {
                DialogResult result =
                    MessageBox.Show("input value have modified.\r\nAre you over lap the origin point?", "Editor",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                // Yes saves exactly as OK does and closes with OK. No discards and closes with
                // Cancel. Cancel leaves DialogResult unset, so the dialog stays open for further
                // editing.
                switch (result)
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        EditPoint.PointName = textBoxName.Text;
                        if (rbBLH.Checked)
                        {
                            editPoint.Blh.B = textBoxX.data;
                            editPoint.Blh.L = textBoxY.data;
                            editPoint.Blh.H = textBoxH.data;

                            Document.BLH2XYh(editPoint.Blh, ref editPoint.Xyh);
                        }
                        else
                        {
                            editPoint.Xyh.x = textBoxX.data;
                            editPoint.Xyh.y = textBoxY.data;
                            editPoint.Xyh.h = textBoxH.data;

                            Document.xyh2BLH(editPoint.Xyh, ref editPoint.Blh);
                        }

                        EditPoint.TrueType = rbBLH.Checked ? 0 : 1;
                        this.DialogResult = DialogResult.OK;
                        break;
                    case DialogResult.No:
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    default:
                        break;
                }
            }
            else
                this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Escape and Return map to cancel and OK; G, L and T map to the GPS, list and graph
        /// sources, each registered with a description text.
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this.btnCancel, Keys.Escape, this.btnCancel_Click);
            this.AddKey(this.btOK, Keys.Return, this.btOK_Click);
            this.AddKey(this.btnGps, Keys.G, this.btnGps_Click, ElviTor.Properties.Resources.TxtDescription_GPS);
            this.AddKey(this.btnList, Keys.L, this.btnList_Click, ElviTor.Properties.Resources.TxtDescription_Lib);
            this.AddKey(this.btnGraph, Keys.T, this.btnGraph_Click, ElviTor.Properties.Resources.TxtDescription_Graph);
        }

        /// <summary>
        /// 初始化坐标标签
        /// </summary>
        private void InitiaNEZ()
        {
            // The N/E/Z versus x/y/h texts depend on the IsShowXYH survey setting.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            // Geodetic labels are fixed as B, L and H; only the plane labels follow the setting.
            if (rbBLH.Checked)
            {
                labelX.Text = "B";
                labelY.Text = "L";
                labelH.Text = "H";
            }
            else
            {
                labelX.Text = NorX;
                labelY.Text = EorY;
                labelH.Text = ZorH;
            }
            // The plane radio button's own text follows the same setting as the labels.
            rbXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
        }
    }
}
