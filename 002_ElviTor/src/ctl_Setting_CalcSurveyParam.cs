/*
 * Hosts a panel for solving coordinate transformation parameters from pairs of matching source and
 * target points, then storing the chosen parameter set in the project's conversion settings.
 * Points come from GPS, a point list, a map pick or typed values in a detail panel. Each point is
 * kept in four parallel collections: the list view rows, the coordinate records, the names and the
 * BLH/XYH flags, all indexed alike. The compute handler dispatches on the selected solving type,
 * writes per-point residuals back into the rows and, only on confirmation, calls PosConvert.Set;
 * several failure and cancel paths call PosConvert.Load instead. Rows are saved to and loaded from
 * comma-separated files through CloseCheck, InitData and the file buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 转换参数计算界面类
    /// </summary>
    public class ctl_Setting_CalcSurveyParam : UserControlEx, IClosecheckable
    {
        /// <summary>
        /// Coordinate records for every row of lvCal7, same index as the row; B, L, H hold the
        /// source coordinate (or source x, y, h for XYH rows) and x, y, h hold the target
        /// coordinate.
        /// </summary>
        private List<QUADATIACalusSeven> _calSevenPointList = new List<QUADATIACalusSeven>();
        /// <summary>
        /// Point names, one per row, same index as _calSevenPointList; the compute handler and the
        /// file writers take names from here rather than from the list view.
        /// </summary>
        private List<string> _pointNameList = new List<string>();
        /// <summary>
        /// Scratch record reused for each point in the plane-and-height solving branch before it is
        /// added to the working lists.
        /// </summary>
        private QUADATIACalusFour _calFour = new QUADATIACalusFour();
        /// <summary>
        /// Scratch record filled from the detail text boxes by the save handler before it is put
        /// into _calSevenPointList.
        /// </summary>
        private QUADATIACalusSeven _calSeven = new QUADATIACalusSeven();
        /// <summary>
        /// Carrier for the source coordinate picked from GPS, a list or the map; in XYH mode its B,
        /// L and H slots hold x, y and h instead.
        /// </summary>
        private BLH _tempBLH = new BLH();
        /// <summary>
        /// Whether the detail panel currently takes geodetic (true) or plane (false) source
        /// coordinates; written by rbBLH_CheckedChanged and stored per row into _isblhList on save.
        /// </summary>
        private bool _isBLH = true;
        /// <summary>
        /// Set by the edit button so the next save replaces the selected row instead of appending;
        /// cleared by a save, by switching to the points tab and by changing the solving type.
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// Becomes true after a successful solve so that editing a row keeps its residual columns;
        /// cleared whenever the solving type changes.
        /// </summary>
        private bool _isComputed;
        /// <summary>
        /// Drives whether comboBoxCalType_SelectedIndexChanged must re-show or hide the height-fit
        /// controls; it starts at 0.
        /// </summary>
        private int _oldIndex;//上次选择的求解方式下标
        /// <summary>
        /// Per-row flag, same index as the other lists: true when that row's source coordinate was
        /// entered as BLH, false for plane XYH.
        /// </summary>
        private List<bool> _isblhList = new List<bool>();
        /// <summary>
        /// Horizontal residuals of the checked points from the last successful solve, handed to the
        /// result dialogs.
        /// </summary>
        private List<Double> _PRMS = new List<Double>();
        /// <summary>
        /// Height residuals of the checked points from the last successful solve, handed to the
        /// result dialogs alongside PRMS.
        /// </summary>
        private List<Double> _HRMS = new List<Double>();

        /// <summary>
        /// Exposes the horizontal residual list by reference; the compute handler clears and
        /// refills the same instance it hands to the result form.
        /// </summary>
        public List<Double> PRMS
        {
            get { return _PRMS; }
            set { _PRMS = value; }
        }
        /// <summary>
        /// Exposes the height residual list by reference, cleared and refilled on each successful
        /// solve.
        /// </summary>
        public List<Double> HRMS
        {
            get { return _HRMS; }
            set { _HRMS = value; }
        }
        /// <summary>
        /// Setting SelectedIndex to 2 fires comboBoxCalType_SelectedIndexChanged, already wired by
        /// InitializeComponent; with _oldIndex still 0 it shows the height-fit controls, shrinks
        /// the list and checks rbXYH.
        /// </summary>
        public ctl_Setting_CalcSurveyParam()
        {
            this.InitializeComponent();
            this.comboBoxCalType.SelectedIndex = 2;
            this.HeightFixType.SelectedIndex = 0;
            this.rbBLH.Enabled = true;
            this.rbXYH.Enabled = true;
        }
        #region 初始化

        /// <summary>
        /// Rebuilds the panel state each time the base class initializes it: the four parallel
        /// collections are emptied so InitData can refill them from the project file without
        /// duplicating rows.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            _pointNameList.Clear();
            _calSevenPointList.Clear();
            _isblhList.Clear();
            this.lvCal7.Items.Clear();
            InitData();
            // Switching to the points tab also clears _isEdit and re-enables the solving type
            // combo box.
            this.btnPoints_Click(this.btnPoints, new EventArgs());
            // Must run after the radio buttons are set, because it applies the axis captions
            // according to which radio is checked.
            InitiaNEZ();

        }

        #endregion

        /// <summary>
        /// GPS点
        /// </summary>
        private void buttonGPS_Click(object sender, EventArgs e)
        {
            // Only reads a position when a receiver is connected or demo mode is on; otherwise a
            // message is shown and the text boxes stay unchanged.
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                if (_isBLH)
                {
                    _tempBLH = Document.GpsMsg.Position.Data.Blh84;
                    // The ellipsoidal height is reduced by the current antenna height so the
                    // stored source height refers to the ground mark.
                    _tempBLH.H -= Document.EnvironmentSet.AntCurrent.AntH;
                }
                else
                {
                    _tempBLH = Document.GpsMsg.Position.Data.Blh84;
                    _tempBLH.H -= Document.EnvironmentSet.AntCurrent.AntH;
                    XYH tempXYH = new XYH();
                    // In XYH mode the GPS position is projected through Document.BLH2XYh and the
                    // plane x, y, h are placed into the B, L, H slots of _tempBLH so the same text
                    // box code can show them.
                    Document.BLH2XYh(_tempBLH, ref tempXYH);
                    _tempBLH.B = tempXYH.x;
                    _tempBLH.L = tempXYH.y;
                    _tempBLH.H = tempXYH.h;
                }
                // The suggested name is the survey family name followed by the next point ID, for
                // example family "P" with PointID 12 gives "P13".
                int pointID = Document.SurveySet.PointID + 1;
                textBoxName.Text = Document.SurveySet.PointFamilyName+pointID.ToString();
                textBoxSB.data = _tempBLH.B;
                textBoxSL.data = _tempBLH.L;
                textBoxSH.data = _tempBLH.H;
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_GpsNotConnected);
            }
        }

        /// <summary>
        /// 列表测量点
        /// </summary>
        private void buttonSList_Click(object sender, EventArgs e)
        {
            // In BLH mode only StorePoint (its Blh84) and ControlPoint (its Blh) are accepted; any
            // other point type shows a message and leaves the boxes unchanged.
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (_isBLH)
                {
                    if (frmPointFromList.Instance.ReturnPt is StorePoint)
                    {
                        StorePoint pt = frmPointFromList.Instance.ReturnPt as StorePoint;
                        _tempBLH = pt.Blh84;
                    }
                    else if (frmPointFromList.Instance.ReturnPt is ControlPoint)
                    {
                        ControlPoint pt = frmPointFromList.Instance.ReturnPt as ControlPoint;
                        _tempBLH = pt.Blh;
                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_WrongTypePoint);
                        return;
                    }
                }
                else
                {
                    // In XYH mode the point's plane coordinates are taken whatever its type,
                    // stored in the B, L, H slots of _tempBLH.
                    this._tempBLH.B = frmPointFromList.Instance.ReturnPt.Xyh.x;
                    this._tempBLH.L = frmPointFromList.Instance.ReturnPt.Xyh.y;
                    this._tempBLH.H = frmPointFromList.Instance.ReturnPt.Xyh.h;

                }
                textBoxName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                textBoxSB.data = _tempBLH.B;
                textBoxSL.data = _tempBLH.L;
                textBoxSH.data = _tempBLH.H;
            }
        }

        /// <summary>
        /// 图上测量点
        /// </summary>
        private void buttonSGraph_Click(object sender, EventArgs e)
        {
            // Same selection rules as the list picker, but the point comes from the map dialog's
            // SelectPt.
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                if (_isBLH)
                {
                    if (frmPointFromGraph.Instance.SelectPt is StorePoint)
                    {
                        StorePoint pt = frmPointFromGraph.Instance.SelectPt as StorePoint;
                        _tempBLH = pt.Blh84;
                    }
                    else if (frmPointFromGraph.Instance.SelectPt is ControlPoint)
                    {
                        ControlPoint pt = frmPointFromGraph.Instance.SelectPt as ControlPoint;
                        _tempBLH = pt.Blh;
                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_WrongTypePoint);
                        return;
                    }
                }
                else
                {
                    this._tempBLH.B = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                    this._tempBLH.L = frmPointFromGraph.Instance.SelectPt.Xyh.y;
                    this._tempBLH.H = frmPointFromGraph.Instance.SelectPt.Xyh.h;

                }
                textBoxName.Text = frmPointFromGraph.Instance.SelectPt.PointName;
                textBoxSB.data = _tempBLH.B;
                textBoxSL.data = _tempBLH.L;
                textBoxSH.data = _tempBLH.H;
            }
        }

        /// <summary>
        /// Fills the target plane coordinate boxes from a point chosen in the shared list dialog.
        /// </summary>
        private void buttonTList_Click(object sender, EventArgs e)
        {
            // The list dialog is a shared instance, so its default list index is switched for this
            // call only.
            frmPointFromList.Instance.DefatultListSelectIndex = 1;//目标点
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxDx.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                this.textBoxDy.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
                this.textBoxDh.data = frmPointFromList.Instance.ReturnPt.Xyh.h;
            }
            // Reset runs whether or not the dialog returned OK, so the source pickers that reuse
            // frmPointFromList.Instance open on their default list again.
            frmPointFromList.Instance.DefatultListSelectIndex = 0;
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // New points default to plane source coordinates for solving type 2 and to BLH for the
            // other types; setting the radios runs rbBLH_CheckedChanged, which updates the
            // captions and input types.
            if (this.comboBoxCalType.SelectedIndex == 2)
            {
                rbXYH.Checked = true;
                rbBLH.Checked = false;
            }
            else
            {
                rbXYH.Checked = false;
                rbBLH.Checked = true;
            }
            // Switches to the detail tab before clearing the fields; btnDetail_Click also decides
            // whether the BLH/XYH radios are visible for the current solving type.
            this.btnDetail_Click(this.btnDetail, new EventArgs());
            textBoxName.Text = "";
            textBoxSB.Text = "";
            textBoxSL.Text = "";
            textBoxSH.Text = "";
            textBoxDx.Text = "";
            textBoxDy.Text = "";
            textBoxDh.Text = "";
            // The solving type stays locked while a point is being entered, so a row cannot be
            // captured under one type and solved under another without returning to the points
            // tab.
            this.comboBoxCalType.Enabled = false;
        }

        /// <summary>
        /// 编辑按钮
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a selected row; the detail boxes already hold that row's values
            // because lvCal7_SelectedIndexChanged filled them on selection.
            if (this.lvCal7.SelectedIndices.Count > 0)
            {
                this.btnDetail_Click(this.btnDetail, new EventArgs());
                _isEdit = true;
                this.comboBoxCalType.Enabled = false;
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_SelectWarning,
                    ElviTor.Properties.Resources.Msg_Title_Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.lvCal7.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(ElviTor.Properties.Resources.Msg_DelConfirm,
                     ElviTor.Properties.Resources.Msg_Title_Warning,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Removes the first selected row from the list view and from all three
                    // parallel lists at the same index, keeping them aligned.
                    int index = this.lvCal7.SelectedIndices[0];
                    this.lvCal7.Items.RemoveAt(index);
                    _calSevenPointList.RemoveAt(index);
                    _pointNameList.RemoveAt(index);
                    this._isblhList.RemoveAt(index);
                    textBoxName.Text = "";
                    textBoxSB.Text = "";
                    textBoxSL.Text = "";
                    textBoxSH.Text = "";
                    textBoxDx.Text = "";
                    textBoxDy.Text = "";
                    textBoxDh.Text = "";
                    // Reselects the row that moved into the freed slot, or the new last row; for
                    // example deleting index 2 of three rows leaves two, so index 1 is selected,
                    // and deleting the only row leaves index -1 and nothing selected.
                    if (index >= lvCal7.Items.Count)
                    {
                        index = lvCal7.Items.Count - 1;
                    }
                    if (index >= 0)
                    {
                        lvCal7.Items[index].Focused = true;
                        lvCal7.Items[index].Selected = true;
                    }

                    lvCal7.Focus();
                }
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_SelectWarning,
                    ElviTor.Properties.Resources.Msg_Title_Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// 选择已有点
        /// </summary>
        private void lvCal7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the first selected row back into the detail boxes so it can be viewed or
            // edited.
            int selectCount = this.lvCal7.SelectedIndices.Count;
            if (selectCount > 0)
            {
                int selectIndex = this.lvCal7.SelectedIndices[0];
                ListViewItem selectItem = this.lvCal7.Items[selectIndex];
                // The radios are set before the texts, so the coordinate boxes get their input
                // type from rbBLH_CheckedChanged before the row texts are assigned.
                rbXYH.Checked = !_isblhList[selectIndex];
                rbBLH.Checked = _isblhList[selectIndex];
                textBoxName.Text = selectItem.SubItems[0].Text;
                textBoxSB.Text = selectItem.SubItems[1].Text;
                textBoxSL.Text = selectItem.SubItems[2].Text;
                textBoxSH.Text = selectItem.SubItems[3].Text;
                textBoxDx.Text = selectItem.SubItems[4].Text;
                textBoxDy.Text = selectItem.SubItems[5].Text;
                textBoxDh.Text = selectItem.SubItems[6].Text;
            }
        }

        /// <summary>
        /// 保存七参数
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // All seven fields must be non-empty; otherwise an invalid-input message is shown and
            // nothing is stored.
            if (textBoxName.Text.Length>0&&
                textBoxDh.Text.Length>0&&
                textBoxDx.Text.Length > 0 &&
                textBoxDy.Text.Length > 0 &&
                textBoxSB.Text.Length > 0 &&
                textBoxSH.Text.Length > 0 &&
                textBoxSL.Text.Length > 0)
            {
                // Numeric values come from each box's data property while the row texts come from
                // Text, so the list shows what was typed and the record holds the parsed numbers.
                _calSeven.B = this.textBoxSB.data;
                _calSeven.L = this.textBoxSL.data;
                _calSeven.H = this.textBoxSH.data;
                _calSeven.x = this.textBoxDx.data;
                _calSeven.y = this.textBoxDy.data;
                _calSeven.h = this.textBoxDh.data;
                // Edit path: the selected row is replaced in place in the list view and in each
                // parallel list, which assumes the row selected at edit time is still selected.
                if (_isEdit)
                {
                    int index = this.lvCal7.SelectedIndices[0];
                    ListViewItem item = new ListViewItem(this.textBoxName.Text);
                    item.SubItems.Add(this.textBoxSB.Text);
                    item.SubItems.Add(this.textBoxSL.Text);
                    item.SubItems.Add(this.textBoxSH.Text);
                    item.SubItems.Add(this.textBoxDx.Text);
                    item.SubItems.Add(this.textBoxDy.Text);
                    item.SubItems.Add(this.textBoxDh.Text);
                    // The old residual texts are kept only after a solve and only when the old row
                    // has at least nine sub-items; otherwise the two residual columns are left
                    // blank.
                    if (_isComputed && this.lvCal7.Items[index].SubItems.Count > 8)
                    {
                        item.SubItems.Add(this.lvCal7.Items[index].SubItems[7].Text);//差值为7
                        item.SubItems.Add(this.lvCal7.Items[index].SubItems[8].Text);//高差为8
                    }
                    else
                    {
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                    }
                    // The replaced row keeps its checked state, so editing does not change which
                    // points take part in solving.
                    item.Checked = this.lvCal7.Items[index].Checked;
                    this.lvCal7.Items.RemoveAt(index);
                    this.lvCal7.Items.Insert(index, item);
                    _calSevenPointList.RemoveAt(index);
                    _calSevenPointList.Insert(index, _calSeven);
                    _pointNameList.RemoveAt(index);
                    _pointNameList.Insert(index, this.textBoxName.Text);
                    _isblhList.RemoveAt(index);
                    _isblhList.Insert(index, _isBLH);
                    _isEdit = false;
                }
                else
                {
                    // Add path: the new row gets nine sub-items, with both residual columns empty,
                    // and starts checked so it is used by the next solve.
                    ListViewItem item = new ListViewItem(this.textBoxName.Text);
                    item.SubItems.Add(this.textBoxSB.Text);
                    item.SubItems.Add(this.textBoxSL.Text);
                    item.SubItems.Add(this.textBoxSH.Text);
                    item.SubItems.Add(this.textBoxDx.Text);
                    item.SubItems.Add(this.textBoxDy.Text);
                    item.SubItems.Add(this.textBoxDh.Text);
                    item.SubItems.Add(string.Empty);
                    item.SubItems.Add(string.Empty);
                    item.Checked = true;
                    this.lvCal7.Items.Add(item);
                    _calSevenPointList.Add(_calSeven);
                    _pointNameList.Add(this.textBoxName.Text);
                    _isblhList.Add(_isBLH);

                }
                // Returns to the points tab, which also clears _isEdit and re-enables the solving
                // type combo box.
                this.btnPoints_Click(this.btnPoints, new EventArgs());
            }
            else
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
            }


        }
        /// <summary>
        /// 求解
        /// </summary>
        private void buttonCompute_Click(object sender, EventArgs e)
        {
            // Solving type 0 and 1 fit seven parameters with GetSevenPar, type 2 fits plane four
            // parameters plus a height fit, and type 3 solves from a single point; each successful
            // branch shows residuals and commits only after confirmation.
            XYH saveXYH = new XYH();
            Double dy = 0.0, dis = 0.0;
            Double dh = 0, dx = 0;
            List<string> pointNames = new List<string>();
            List<QUADATIACalusSeven> calFourPointList = new List<QUADATIACalusSeven>();
            int calType = comboBoxCalType.SelectedIndex;
            int OldconvertModel = 0;
            // The previous plane, conversion and height models are saved so the plane-and-height
            // branch and the confirmed paths of other branches can restore some of them.
            int intOldPC = Document.ProjectData.PosConvert.PanDatumPar.ConvertModel;
            int intOldPT = Document.ProjectData.PosConvert.PanDatumPar.PaneModel;
            int intOldHC = Document.ProjectData.PosConvert.PanDatumPar.HeightModel;
            // All three models are zeroed before solving; paths that end without committing call
            // PosConvert.Load instead of writing these values back.
            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;
            Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;
            // Result files are written under the point library's measurement folder;
            // CreateDirectory does nothing when the folder already exists.
            string path = Document.EnvironmentSet.PointLibraryPath + @"\测量点\";
            // No project creation makes this folder; the result files go into it.
            Directory.CreateDirectory(path);
            // True only when type 0 or 1 has been confirmed; it selects the shared writer at the
            // end of the method, which uses calFourPointList and pointNames gathered in those
            // branches.
            var IsSaveCal4 = false; // 记录七参数计算相关数据
            switch (calType)
            {
                case 0:
                    // Only checked rows take part in the fit; names are gathered in the same order
                    // so pointNames[k] matches calFourPointList[k].
                    for (int i = 0; i < this._calSevenPointList.Count; i++)
                    {
                        if (this.lvCal7.Items[i].Checked)
                        {
                            calFourPointList.Add(_calSevenPointList[i]);
                            pointNames.Add(_pointNameList[i]);
                        }
                    }
                    // At least three checked points are required; with fewer a message is shown,
                    // settings are reloaded and the method returns without touching the rows.
                    if (calFourPointList.Count < 3)
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_PointNumLess);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                        return;
                    }
                    // The source and local ellipsoids are looked up by their indexes in the
                    // project datum settings, and the solved parameters are written straight into
                    // PanDatumPar.SPs by ref.
                    if (QUADATIA.CoordLib.Coord.GetSevenPar(calFourPointList.ToArray(), Coord.ConvertEnum.地心与站心,
                        (Coord.ProjectionEnum)Document.ProjectData.PosConvert.PanDatumPar.ProjModel,
                        Document.ProjectData.PosConvert.PanDatumPar.PPs,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].F,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].F,
                        ref Document.ProjectData.PosConvert.PanDatumPar.SPs))
                    {
                        _isComputed = true;
                        this.HRMS.Clear();
                        this.PRMS.Clear();
                        // The conversion model is switched only for the residual loop and put back
                        // afterwards, so Document.BLH2XYh runs the source coordinates through the
                        // freshly solved SPs.
                        OldconvertModel = Document.ProjectData.PosConvert.PanDatumPar.ConvertModel;
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 1;//转成站心后才能进行水平差值和高程差值的计算
                        for (int i = 0; i < this._calSevenPointList.Count; i++)
                        {
                            // Residuals are computed for every row, checked or not, so unchecked
                            // points also show how well they fit the new parameters.
                            Document.BLH2XYh(this._calSevenPointList[i].B, this._calSevenPointList[i].L, this._calSevenPointList[i].H, ref saveXYH.x, ref saveXYH.y, ref saveXYH.h);
                            dx = this._calSevenPointList[i].x - saveXYH.x;
                            dy = this._calSevenPointList[i].y - saveXYH.y;
                            dh = this._calSevenPointList[i].h - saveXYH.h;
                            // Horizontal residual is the plane distance between the entered target
                            // and the converted source; for example dx 0.03 and dy 0.04 give dis
                            // 0.05, shown as 0.050 by the N3 format.
                            dis = Math.Sqrt(dx * dx + dy * dy);
                            // Only checked rows feed PRMS and HRMS, so the result dialog judges
                            // the fit by the points actually used.
                            if (lvCal7.Items[i].Checked)
                            {
                                this.PRMS.Add(dis);
                                this.HRMS.Add(dh);
                            }
                            // A fresh row is built with the first seven texts copied and residual
                            // columns 7 and 8 filled with N3-formatted values.
                            ListViewItem item = new ListViewItem(this.lvCal7.Items[i].SubItems[0].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[1].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[2].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[3].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[4].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[5].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[6].Text);
                            item.SubItems.Add(dis.ToString("N3"));
                            item.SubItems.Add(dh.ToString("N3"));
                            item.Checked = this.lvCal7.Items[i].Checked;
                            // Removing and inserting at the same index keeps row order, so the
                            // loop index still matches the parallel lists.
                            this.lvCal7.Items.RemoveAt(i);
                            this.lvCal7.Items.Insert(i, item);
                        }
                        // Restores the conversion model saved before the residual loop, before the
                        // result dialog is opened.
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = OldconvertModel;
                        // The result form receives the solved parameters and both residual lists;
                        // only OK commits them.
                        frmCal7Result frmCal7 = new frmCal7Result(Document.ProjectData.PosConvert.PanDatumPar.SPs, this.PRMS, this.HRMS);
                        frmCal7.Boss = this;
                        if (frmCal7.ShowDialog() == DialogResult.OK)
                        {
                            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 1;
                            // Unless processingmode is 1, the height and plane models are left at
                            // zero; with processingmode 1 the models saved before solving are
                            // restored.
                            if (Document.ProjectData.PosConvert.PanDatumPar.processingmode != 1)
                            {
                                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
                                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;
                            }
                            else
                            {
                                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = intOldHC;
                                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = intOldPT;
                            }
                            // Set receives this control and stores the modified conversion
                            // settings; this is the commit point of the branch.
                            Document.ProjectData.PosConvert.Set(this);
                            IsSaveCal4 = true;
                            // The file name is appended here and the point list is written after
                            // the switch by the shared writer, since IsSaveCal4 is now true.
                            path = path + "七参数.sav";
                        }
                        else
                        {
                            Document.ProjectData.PosConvert.Load();
                        }
                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                    }
                    break;
                // Same flow as type 0 but with the other ConvertEnum member and conversion model
                // 3, both for residuals and for the committed setting, and the height and plane
                // models are always left at zero.
                case 1:
                    for (int i = 0; i < this._calSevenPointList.Count; i++)
                    {
                        if (this.lvCal7.Items[i].Checked)
                        {
                            calFourPointList.Add(_calSevenPointList[i]);
                            pointNames.Add(_pointNameList[i]);
                        }
                    }
                    if (calFourPointList.Count < 3)
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_PointNumLess);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                        return;
                    }

                    if (QUADATIA.CoordLib.Coord.GetSevenPar(calFourPointList.ToArray(), Coord.ConvertEnum.站心与坐标,
                        (Coord.ProjectionEnum)Document.ProjectData.PosConvert.PanDatumPar.ProjModel,
                        Document.ProjectData.PosConvert.PanDatumPar.PPs,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].F,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].F,
                        ref Document.ProjectData.PosConvert.PanDatumPar.SPs))
                    {
                        _isComputed = true;
                        this.HRMS.Clear();
                        this.PRMS.Clear();
                        OldconvertModel = Document.ProjectData.PosConvert.PanDatumPar.ConvertModel;
                        // Model 3 is set only during the residual loop so BLH2XYh applies the
                        // parameters solved by this branch.
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 3;
                        for (int i = 0; i < this._calSevenPointList.Count; i++)
                        {
                            Document.BLH2XYh(this._calSevenPointList[i].B, this._calSevenPointList[i].L, this._calSevenPointList[i].H, ref saveXYH.x, ref saveXYH.y, ref saveXYH.h);
                            dx = this._calSevenPointList[i].x - saveXYH.x;
                            dy = this._calSevenPointList[i].y - saveXYH.y;
                            dh = this._calSevenPointList[i].h - saveXYH.h;
                            dis = Math.Sqrt(dx * dx + dy * dy);
                            if (lvCal7.Items[i].Checked)
                            {
                                this.PRMS.Add(dis);
                                this.HRMS.Add(dh);
                            }

                            ListViewItem item = new ListViewItem(this.lvCal7.Items[i].SubItems[0].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[1].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[2].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[3].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[4].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[5].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[6].Text);
                            item.SubItems.Add(dis.ToString("N3"));
                            item.SubItems.Add(dh.ToString("N3"));
                            item.Checked = this.lvCal7.Items[i].Checked;
                            this.lvCal7.Items.RemoveAt(i);
                            this.lvCal7.Items.Insert(i, item);
                        }
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = OldconvertModel;
                        frmCal7Result frmCal7 = new frmCal7Result(Document.ProjectData.PosConvert.PanDatumPar.SPs, this.PRMS, this.HRMS);
                        frmCal7.Boss = this;
                        if (frmCal7.ShowDialog() == DialogResult.OK)
                        {
                            // On confirmation conversion model 3 is kept and the height and plane
                            // models stay zero regardless of processingmode.
                            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 3;
                            Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
                            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;
                            Document.ProjectData.PosConvert.Set(this);
                            IsSaveCal4 = true;
                            path = path + "七参数.sav";
                        }
                        else
                        {
                            Document.ProjectData.PosConvert.Load();
                        }
                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                    }
                    break;
                case 2:
                    // dh and dx are reset here because Btox uses them as output slots for the
                    // plane coordinates.
                    dh = 0; dx = 0;
                    List<QUADATIACalusFour> calPointList = new List<QUADATIACalusFour>();
                    List<QUADATIACalusFour> calSavePointList = new List<QUADATIACalusFour>();
                    QUADATIACalusH calHPoint = new QUADATIACalusH();
                    List<QUADATIACalusH> testHPointList = new List<QUADATIACalusH>();

                    for (int i = 0; i < this._calSevenPointList.Count; i++)
                    {
                        // BLH rows are first projected to plane coordinates with Btox, which
                        // writes its two plane outputs into dh and dx; XYH rows already hold plane
                        // values in B and L.
                        if (this._isblhList[i])
                        {
                            double tempH = this._calSevenPointList[i].H;
                            Document.ProjectData.PosConvert.Btox(this._calSevenPointList[i].B, this._calSevenPointList[i].L, ref tempH, ref dh, ref dx);
                            _calFour.SX = dh;
                            _calFour.SY = dx;
                        }
                        else
                        {
                            _calFour.SX = this._calSevenPointList[i].B;
                            _calFour.SY = this._calSevenPointList[i].L;
                        }
                        _calFour.DX = this._calSevenPointList[i].x;
                        _calFour.DY = this._calSevenPointList[i].y;
                        // calPointList holds every row so residuals can be shown for all of them;
                        // calSavePointList and testHPointList hold only checked rows and are what
                        // the fits use.
                        calPointList.Add(_calFour);
                        // Each height-fit record pairs the plane source position with the target
                        // height in H and the source height in Z.
                        if (this.lvCal7.Items[i].Checked)
                        {
                            pointNames.Add(_pointNameList[i]);
                            calSavePointList.Add(_calFour);
                            calHPoint.X = _calFour.SX;
                            calHPoint.Y = _calFour.SY;
                            calHPoint.H = _calSevenPointList[i].h;
                            calHPoint.Z = _calSevenPointList[i].H;
                            testHPointList.Add(calHPoint);
                        }
                    }
                    // Needs at least two checked points, three when HeightFixType index 1 is
                    // chosen and six for index 2; for example index 2 with five checked points
                    // shows the too-few-points message and reloads settings.
                    if (calSavePointList.Count < 2 || ((this.HeightFixType.SelectedIndex == 1) && (calSavePointList.Count < 3)
                    || ((this.HeightFixType.SelectedIndex == 2) && (calSavePointList.Count < 6))))
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_PointNumLess);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                        return;
                    }
                    // Fits the plane four parameters into PanDatumPar.FPs from the checked points
                    // only.
                    Boolean isHorConvertOk = Coord.GetFourPar(calSavePointList.ToArray(), calSavePointList.Count,
                        ref Document.ProjectData.PosConvert.PanDatumPar.FPs);
                    // The height-fit enum value is the combo index plus one, so index 0 maps to
                    // enum value 1; the fitted coefficients go into PanDatumPar.HPs.
                    Boolean isHConvertOk = Coord.GetHFixPar(testHPointList.ToArray(), testHPointList.Count, (Coord.HFixEnum)(this.HeightFixType.SelectedIndex + 1),
                        ref Document.ProjectData.PosConvert.PanDatumPar.HPs);
                    // Both fits must succeed before any residuals or settings are changed; if
                    // either fails, the input message is shown and settings are reloaded.
                    if (isHorConvertOk && isHConvertOk != false)
                    {
                        _isComputed = true;
                        this.HRMS.Clear();
                        this.PRMS.Clear();
                        // Residual loop over every row, using the plane source position of each
                        // point.
                        for (int i = 0; i < calPointList.Count; i++)
                        {
                            saveXYH.x = calPointList[i].SX;
                            saveXYH.y = calPointList[i].SY;
                            // xtox applies the fitted four parameters to the source plane position
                            // in place; the distance to the entered target gives the horizontal
                            // residual.
                            Coord.xtox(Document.ProjectData.PosConvert.PanDatumPar.FPs, ref saveXYH.x, ref saveXYH.y);
                            dis = Math.Sqrt(Math.Pow(saveXYH.x - calPointList[i].DX, 2) + Math.Pow(saveXYH.y - calPointList[i].DY, 2));
                            // Height residual is the target height minus the source height
                            // corrected by the fitted height surface at the source position; for
                            // example target 12.00, source 15.00 and a fit value of 3.10 give
                            // -0.10.
                            dh = this._calSevenPointList[i].h - (this._calSevenPointList[i].H - Coord.HFixCalus((Coord.HFixEnum)(this.HeightFixType.SelectedIndex + 1),
                            Document.ProjectData.PosConvert.PanDatumPar.HPs, calPointList[i].SX, calPointList[i].SY));
                            if (lvCal7.Items[i].Checked)
                            {
                                PRMS.Add(dis);
                                HRMS.Add(dh);
                            }

                            ListViewItem item = new ListViewItem(this.lvCal7.Items[i].SubItems[0].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[1].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[2].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[3].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[4].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[5].Text);
                            item.SubItems.Add(this.lvCal7.Items[i].SubItems[6].Text);
                            item.SubItems.Add(dis.ToString("N3"));
                            item.SubItems.Add(dh.ToString("N3"));
                            item.Checked = this.lvCal7.Items[i].Checked;
                            this.lvCal7.Items.RemoveAt(i);
                            this.lvCal7.Items.Insert(i, item);
                        }
                        frmCal4Result frmCal4 = new frmCal4Result(Document.ProjectData.PosConvert.PanDatumPar.FPs, this.PRMS, this.HRMS);
                        frmCal4.Boss = this;
                        if (frmCal4.ShowDialog() == DialogResult.OK)
                        {
                            // With processingmode 1 the conversion model saved before solving is
                            // restored; otherwise it is set to 0, while the height and plane
                            // models are switched on either way.
                            if (Document.ProjectData.PosConvert.PanDatumPar.processingmode == 1)
                            {
                                Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = intOldPC;
                            }
                            else
                                Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;
                            Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 1;
                            // Stores the height-fit type as enum value, index plus one, matching
                            // what GetHFixPar and HFixCalus were given.
                            Document.ProjectData.PosConvert.PanDatumPar.HFixModel = (this.HeightFixType.SelectedIndex + 1);
                            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 1;
                            Document.ProjectData.PosConvert.Set(this);
                            // This branch writes its own files below instead of using the shared
                            // writer after the switch.
                            IsSaveCal4 = false;
                            //保存七参数计算结果
                            using (StreamWriter writer = File.CreateText(path + @"七参数.sav"))
                            {
                                // One line per checked row: name, source three values, target
                                // three values, the horizontal residual text and 1 or 0 for the
                                // BLH flag.
                                for (int i = 0; i < this._calSevenPointList.Count; i++)
                                {
                                    if (lvCal7.Items[i].Checked)
                                    {
                                        writer.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                                        this._pointNameList[i], _calSevenPointList[i].B, _calSevenPointList[i].L, _calSevenPointList[i].H,
                                        _calSevenPointList[i].x, _calSevenPointList[i].y, _calSevenPointList[i].h,
                                        this.lvCal7.Items[i].SubItems[7].Text, this._isblhList[i] == true ? 1 : 0);
                                    }
                                }
                            }
                            //保存四参数计算结果
                            using (StreamWriter writer = File.CreateText(path + @"四参数.sav"))
                            {
                                // j walks testHPointList, which only holds checked rows, while i
                                // walks every row; each checked row writes name, plane X and Y,
                                // source height, target height and the height residual text.
                                for (int i = 0, j = 0; i < this._calSevenPointList.Count; i++)
                                {
                                    if (lvCal7.Items[i].Checked)
                                    {
                                        writer.WriteLine("{0},{1},{2},{3},{4},{5}",
                                            this.lvCal7.Items[i].SubItems[0].Text, testHPointList[j].X, testHPointList[j].Y, testHPointList[j].Z, testHPointList[j].H, this.lvCal7.Items[i].SubItems[8].Text);
                                        j++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Document.ProjectData.PosConvert.Load();
                        }

                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                    }
                    break;
                case 3:
                    // The single-point branch takes the first checked row; calMPoint and
                    // calPointName hold it for solving and for the result file.
                    QUADATIACalusSeven calMPoint = new QUADATIACalusSeven();
                    Boolean ischecked = false;
                    string calPointName = string.Empty;
                    for (int i = 0; i < this._calSevenPointList.Count; i++)
                    {
                        if (this.lvCal7.Items[i].Checked)
                        {
                            // A second checked row shows a message and stops the scan, so the
                            // first checked row is the one solved.
                            if (ischecked)
                            {
                                MessageBox.Show(ElviTor.Properties.Resources.Msg_Modensky);
                                break;//过站求解只能选择一个点
                            }
                            calMPoint = this._calSevenPointList[i];
                            calPointName = _pointNameList[i];
                            ischecked = true;
                        }
                    }

                    // Solves from a one-element array with the ConvertEnum member used for this
                    // branch, writing into PanDatumPar.SPs.
                    if (QUADATIA.CoordLib.Coord.GetSevenPar(new QUADATIACalusSeven[] { calMPoint }, Coord.ConvertEnum.空间七参数,
                        (Coord.ProjectionEnum)Document.ProjectData.PosConvert.PanDatumPar.ProjModel,
                        Document.ProjectData.PosConvert.PanDatumPar.PPs,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.SouceEllips].F,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].A,
                        Document.ProjectData.PosConvert.PanTemPar.pEllipser[Document.ProjectData.PosConvert.PanDatumPar.LocalEllips].F,
                        ref Document.ProjectData.PosConvert.PanDatumPar.SPs))
                    {
                        // The confirmation text is built from two resources with DX, DY and DZ of
                        // the solved parameters; only Yes commits.
                        if (MessageBox.Show(string.Format(ElviTor.Properties.Resources.Msg_UpdateConfirm +
                            ElviTor.Properties.Resources.Msg_3PARAMETER,
                            Document.ProjectData.PosConvert.PanDatumPar.SPs.DX,
                            Document.ProjectData.PosConvert.PanDatumPar.SPs.DY,
                            Document.ProjectData.PosConvert.PanDatumPar.SPs.DZ),
                             ElviTor.Properties.Resources.Txt_3Para, MessageBoxButtons.YesNo,
                            MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Conversion model 2 is stored; with processingmode 1 the saved height
                            // and plane models come back, otherwise both are zeroed.
                            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 2;
                            if (Document.ProjectData.PosConvert.PanDatumPar.processingmode == 1)
                            {
                                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = intOldHC;
                                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = intOldPT;
                            }
                            else
                            {
                                Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 0;
                                Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;
                            }
                            Document.ProjectData.PosConvert.Set(this);
                            IsSaveCal4 = false;
                            // The single point is written as one line to the "三参数.orv" file in the
                            // measurement folder.
                            path = path + "三参数.orv";
                            using (StreamWriter writer = File.CreateText(path))
                            {
                                writer.WriteLine("{0},{1},{2},{3},{4},{5},{6}",
                                    calPointName, calMPoint.B, calMPoint.L, calMPoint.H,
                                   calMPoint.x, calMPoint.y, calMPoint.h);
                            }
                        }
                        else
                        {
                            Document.ProjectData.PosConvert.Load();
                        }
                    }
                    else
                    {
                        MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput);
                        Document.ProjectData.PosConvert.Load();//代替参数还原
                    }

                    break;
            }
            // Only confirmed type 0 or 1 reaches the shared writer; every other outcome has
            // already finished its own work.
            if (!IsSaveCal4) return;
            using (StreamWriter writer = File.CreateText(path))
            {
                // i walks the checked points and j the list rows, skipping unchecked rows so
                // residual texts come from the matching row; for example with checks false, true,
                // false, true, i 0 pairs with row 1 and i 1 with row 3.
                for (int i = 0, j = 0; i < calFourPointList.Count; i++, j++)
                {
                    while (!this.lvCal7.Items[j].Checked) j++;
                    writer.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        pointNames[i], calFourPointList[i].B, calFourPointList[i].L, calFourPointList[i].H,
                            calFourPointList[i].x, calFourPointList[i].y, calFourPointList[i].h,
                        this.lvCal7.Items[j].SubItems[7].Text, this.lvCal7.Items[j].SubItems[8].Text);
                }
            }
        }

        /// <summary>
        /// 转换模型改变
        /// </summary>
        private void comboBoxCalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the solving type drops the edit mode and the computed flag, so earlier
            // residual columns are not carried into edits under the new type.
            _isComputed = false;
            _isEdit = false;
            int typeIndex = this.comboBoxCalType.SelectedIndex;
            switch (typeIndex)
            {
                case 0://地心和站心
                case 1:
                case 3://平面七和四参数、三参
                    // Leaving type 2 hides the height-fit controls, restores the taller list and
                    // switches entry back to BLH; moving among types 0, 1 and 3 changes no layout.
                    if (_oldIndex == 2)
                    {
                        this.labelGrid.Hide();
                        this.HeightFixType.Hide();
                        // List heights are scaled by Program.scale so the layout matches the
                        // display scaling.
                        this.lvCal7.Height = (int)(196 * Program.scale);
                        rbXYH.Checked = false;
                        rbBLH.Checked = true;
                    }
                    _oldIndex = typeIndex;
                    break;
                case 2:
                    // Entering type 2 from any other type shows the height-fit controls, shortens
                    // the list to make room and switches entry to plane XYH.
                    if (_oldIndex == 0 || _oldIndex == 1 || _oldIndex == 3)
                    {
                        this.labelGrid.Show();
                        this.HeightFixType.Show();
                        this.lvCal7.Height = (int)(172 * Program.scale);
                        rbXYH.Checked = true;
                        rbBLH.Checked = false;
                    }
                    _oldIndex = typeIndex;
                    break;
            }

        }

        /// <summary>
        /// 登记快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Registers keyboard shortcuts that call the same handlers as the buttons.
            base.AddKey(this.buttonAdd, Keys.A, new EventHandler(this.buttonAdd_Click));
            base.AddKey(this.buttonEdit, Keys.E, new EventHandler(this.buttonEdit_Click));
            base.AddKey(this.buttonDelete, Keys.D, new EventHandler(this.buttonDelete_Click));
            // Delete is reachable both by D and by the Delete key.
            base.AddKey(this.buttonDelete, Keys.Delete, new EventHandler(this.buttonDelete_Click));
            // Compute is bound to Shift+Enter.
            base.AddKey(this.buttonCompute, Keys.Enter | Keys.Shift, new EventHandler(this.buttonCompute_Click));
            base.AddKey(this.buttonGPS, Keys.G, new EventHandler(this.buttonGPS_Click), ElviTor.Properties.Resources.TxtDescription_GPS + ElviTor.Properties.Resources.TxtDescription_Src);
            base.AddKey(this.buttonSList, Keys.L, new EventHandler(this.buttonSList_Click), ElviTor.Properties.Resources.TxtDescription_Lib + ElviTor.Properties.Resources.TxtDescription_Src);
            base.AddKey(this.buttonSGraph, Keys.T, new EventHandler(this.buttonSGraph_Click), ElviTor.Properties.Resources.TxtDescription_Graph + ElviTor.Properties.Resources.TxtDescription_Src);
            // Shift+L opens the list picker for the target point, while plain L opens it for the
            // source point.
            base.AddKey(this.buttonTList, Keys.L | Keys.Shift, new EventHandler(this.buttonTList_Click), ElviTor.Properties.Resources.TxtDescription_Lib + ElviTor.Properties.Resources.TxtDescription_Target);
            base.AddKey(this.buttonSave, Keys.S, new EventHandler(this.buttonSave_Click));
        }

        //测量点
        private void btnPoints_Click(object sender, EventArgs e)
        {
            // Shows the point list with the file-open button and marks the points tab; leaving the
            // detail view here always cancels edit mode and unlocks the solving type.
            this.pnlPoints.Visible=this.buttonFileOpen.Visible=this.btnPoints.Checked = true;
            this.pnlDetail.Visible = this.btnDetail.Checked = false;
            _isEdit = false;
            this.comboBoxCalType.Enabled = true;
        }

        //详细
        private void btnDetail_Click(object sender, EventArgs e)
        {
            // Shows the detail panel, hides the list and file-open button, and locks the solving
            // type while a point is entered.
            this.pnlDetail.Visible = this.btnDetail.Checked = true;
            this.pnlPoints.Visible=this.buttonFileOpen.Visible=this.btnPoints.Checked = false;
            // The BLH/XYH choice is only offered for solving type 2; the other types keep whatever
            // the add handler or the type change last selected.
            if (comboBoxCalType.SelectedIndex == 2)
            {
                this.rbBLH.Visible = true;
                this.rbXYH.Visible = true;
            }
            else
            {
                this.rbBLH.Visible = false;
                this.rbXYH.Visible = false;
            }
            this.comboBoxCalType.Enabled = false;
        }


        /// <summary>
        /// Tracks which caption set is applied: false while BLH captions are on, true while plane
        /// captions are on; because both radios fire rbBLH_CheckedChanged, the second call for the
        /// same state returns early.
        /// </summary>
        private bool isCheckedChange = false;
        /// <summary>
        /// Plane axis captions cached by InitiaNEZ and reapplied when plane entry is chosen.
        /// </summary>
        string NorX;
        string EorY;
        string ZorH;
        private void rbBLH_CheckedChanged(object sender, EventArgs e)
        {

            // Reads rbBLH.Checked rather than the sender, so either radio's event gives the same
            // result; the flag check stops the second event of one toggle from redoing the work.
            if (rbBLH.Checked)
            {
                if (!isCheckedChange)
                {
                    return;
                }
                else
                {
                    isCheckedChange = false;
                }
                label1.Text = ElviTor.Properties.Resources.Txt_BLH_B;
                label4.Text = ElviTor.Properties.Resources.Txt_BLH_L;
                label2.Text = ElviTor.Properties.Resources.Txt_BLH_H;
                // BLH entry makes the source boxes take angle input, latitude as DMS and longitude
                // as Longitude.
                this.textBoxSB.InputType = InputType.DMS;
                this.textBoxSL.InputType = InputType.Longitude;
            }
            else
            {
                if (isCheckedChange)
                {
                    return;
                }
                else
                {
                    isCheckedChange = true;
                }
                this.label1.Text = NorX;
                this.label4.Text = EorY;
                this.label2.Text = ZorH;
                // Plane entry makes the source boxes take plain numbers.
                this.textBoxSB.InputType = InputType.Double;
                this.textBoxSL.InputType = InputType.Double;
            }
            // _isBLH is only updated when the handler gets past the flag check.
            this._isBLH = rbBLH.Checked;
        }

        #region 工程相关事宜

        /// <summary>
        /// Writes every row to the "七参数.txt" file in the project folder, replacing any earlier
        /// content, so InitData can rebuild the list next time.
        /// </summary>
        public bool CloseCheck()
        {
            string strFilePath = Document.EnvironmentSet.ProjectPath + "\\七参数.txt";
            FileStream fs = new FileStream(strFilePath, FileMode.Create);
            fs.Seek(0, SeekOrigin.Begin);
            StreamWriter w = new StreamWriter(fs, System.Text.Encoding.Default);
            for (int i = 0; i < this._calSevenPointList.Count; i++)
            {
                // Nine fields per row: name, source three values, target three values, 1 or 0 for
                // the checkbox and 1 or 0 for the BLH flag; residual texts are not saved here.
                w.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                    this._pointNameList[i], _calSevenPointList[i].B, _calSevenPointList[i].L, _calSevenPointList[i].H,
                    _calSevenPointList[i].x, _calSevenPointList[i].y, _calSevenPointList[i].h, lvCal7.Items[i].Checked ? 1 : 0,
                    this._isblhList[i] == true ? 1 : 0);
            }
            w.Flush();
            w.Close();
            fs.Close();
            // Returns true in every case, so closing is never held back by this control.
            return true;
        }

        #endregion
        //保存单参数解算的明细数据
        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            // Saves all rows, checked or not, to a file the user picks, with residual columns
            // added after the nine fields InitData reads.
            FileDialogResult sff = new FileDialogResult();
            System.Windows.Forms.DialogResult result = Document.SelectFile(this, false, @"七参数", Properties.Resources.Txt_SaveCalFile, ref sff);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                using (StreamWriter writer = File.CreateText(sff.SelectedFileFullPath))
                {
                    for (int i = 0; i < this._calSevenPointList.Count; i++)
                    {
                        // Eleven fields per row: the nine of the project file followed by the
                        // horizontal and height residual texts as shown in the list.
                        writer.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}",
                            this._pointNameList[i], _calSevenPointList[i].B, _calSevenPointList[i].L, _calSevenPointList[i].H,
                            _calSevenPointList[i].x, _calSevenPointList[i].y, _calSevenPointList[i].h, lvCal7.Items[i].Checked ? 1 : 0,
                            this._isblhList[i] == true ? 1 : 0, this.lvCal7.Items[i].SubItems[7].Text, this.lvCal7.Items[i].SubItems[8].Text);
                    }
                }
                MessageBox.Show(ElviTor.Properties.Resources.Msg_WriteFileSucceed);
            }
        }
        //读取保存的数据
        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            
            // Replaces the current rows with those read from a user-chosen file; a missing file
            // returns without changing anything.
            FileDialogResult saf = new FileDialogResult();
            var result = Document.SelectFile(this, true, @"七参数", Properties.Resources.Txt_OpenCalFile, ref saf); if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (!File.Exists(saf.SelectedFileFullPath))
                {
                    return;
                }
                StreamReader sr = File.OpenText(saf.SelectedFileFullPath);
                QUADATIACalusSeven CalSeven = new QUADATIACalusSeven();
                List<bool> checkStates = new List<bool>();
                // The parallel lists are cleared before reading so the file fully replaces the
                // current points.
                this._isblhList.Clear();
                this._calSevenPointList.Clear();
                this._pointNameList.Clear();
                while (sr.Peek() != -1)
                {
                    string[] pointInfo = sr.ReadLine().Split(new char[] { ',' });
                    // Lines with at least nine fields are taken, so both nine-field project files
                    // and eleven-field detail files load; extra residual fields are ignored and
                    // shorter lines are skipped.
                    if (pointInfo.Length >= 9)
                    {
                        this._pointNameList.Add(pointInfo[0]);
                        CalSeven.B = Double.Parse(pointInfo[1]);
                        CalSeven.L = Double.Parse(pointInfo[2]);
                        CalSeven.H = Double.Parse(pointInfo[3]);
                        CalSeven.x = Double.Parse(pointInfo[4]);
                        CalSeven.y = Double.Parse(pointInfo[5]);
                        CalSeven.h = Double.Parse(pointInfo[6]);
                        this._calSevenPointList.Add(CalSeven);
                        bool isChecked = Int32.Parse(pointInfo[7]) == 1 ? true : false;
                        checkStates.Add(isChecked);
                        bool is_blh = Int32.Parse(pointInfo[8]) == 1 ? true : false;
                        this._isblhList.Add(is_blh);
                    }

                }
                sr.Close();
                // Rows are rebuilt only after the file is fully read, with both residual columns
                // blank since residuals are not restored from the file.
                this.lvCal7.Items.Clear();
                Dms tempDms = new Dms();
                for (int i = 0; i < this._calSevenPointList.Count; i++)
                {
                    ListViewItem item = new ListViewItem(this._pointNameList[i]);
                    if (this._isblhList[i])
                    {
                        // For BLH rows B and L go through Dms, set via its Radian property, for
                        // display; plane rows show the raw numbers.
                        tempDms.Radian = this._calSevenPointList[i].B;
                        item.SubItems.Add(tempDms.ToString(Dms.StringType.度分秒两位小数, true, true));
                        tempDms.Radian = this._calSevenPointList[i].L;
                        item.SubItems.Add(tempDms.ToString(Dms.StringType.度分秒两位小数, true, false));
                    }
                    else
                    {
                        item.SubItems.Add(this._calSevenPointList[i].B.ToString());
                        item.SubItems.Add(this._calSevenPointList[i].L.ToString());
                    }
                    item.SubItems.Add(this._calSevenPointList[i].H.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].x.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].y.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].h.ToString());
                    item.SubItems.Add(string.Empty);
                    item.SubItems.Add(string.Empty);
                    item.Checked = checkStates[i];
                    this.lvCal7.Items.Add(item);
                }
                // Returns to the points tab so the loaded rows are visible.
                this.btnPoints_Click(this.btnPoints, new EventArgs());
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData()
        {
            // Reads the project's "七参数.txt" written by CloseCheck, in the same Encoding.Default,
            // and appends its rows; if the file does not exist the list stays empty.
            string strFilePath = Document.EnvironmentSet.ProjectPath + @"\七参数.txt";
            if (File.Exists(strFilePath))
            {
                StreamReader sr = new StreamReader(strFilePath, System.Text.Encoding.Default);
                string strPointInfo = string.Empty;
                QUADATIACalusSeven CalSeven = new QUADATIACalusSeven();
                List<bool> checkStates = new List<bool>();
                while (sr.Peek() != -1)
                {
                    strPointInfo = sr.ReadLine();
                    string[] pointInfo = strPointInfo.Split(new char[] { ',' });
                    // Only lines with exactly nine fields are used, matching what CloseCheck
                    // writes; any other line is skipped.
                    if (pointInfo.Length == 9)
                    {
                        this._pointNameList.Add(pointInfo[0]);
                        CalSeven.B = Double.Parse(pointInfo[1]);
                        CalSeven.L = Double.Parse(pointInfo[2]);
                        CalSeven.H = Double.Parse(pointInfo[3]);
                        CalSeven.x = Double.Parse(pointInfo[4]);
                        CalSeven.y = Double.Parse(pointInfo[5]);
                        CalSeven.h = Double.Parse(pointInfo[6]);
                        this._calSevenPointList.Add(CalSeven);
                        bool isChecked = Int32.Parse(pointInfo[7]) == 1 ? true : false;
                        checkStates.Add(isChecked);
                        bool is_blh = Int32.Parse(pointInfo[8]) == 1 ? true : false;
                        this._isblhList.Add(is_blh);
                    }
                }
                sr.Close();
                // Builds one list row per record with nine sub-items, residual columns blank, and
                // the saved checkbox state.
                Dms tempDms = new Dms();
                for (int i = 0; i < this._calSevenPointList.Count; i++)
                {
                    ListViewItem item = new ListViewItem(this._pointNameList[i]);
                    if (this._isblhList[i])
                    {
                        tempDms.Radian = this._calSevenPointList[i].B;
                        item.SubItems.Add(tempDms.ToString(Dms.StringType.度分秒两位小数, true, true));
                        tempDms.Radian = this._calSevenPointList[i].L;
                        item.SubItems.Add(tempDms.ToString(Dms.StringType.度分秒两位小数, true, false));
                    }
                    else
                    {
                        item.SubItems.Add(this._calSevenPointList[i].B.ToString());
                        item.SubItems.Add(this._calSevenPointList[i].L.ToString());
                    }
                    item.SubItems.Add(this._calSevenPointList[i].H.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].x.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].y.ToString());
                    item.SubItems.Add(this._calSevenPointList[i].h.ToString());
                    item.SubItems.Add(string.Empty);
                    item.SubItems.Add(string.Empty);
                    item.Checked = checkStates[i];
                    this.lvCal7.Items.Add(item);
                }
            }
        }

        private void InitiaNEZ()
        {
            // Caches the plane axis captions chosen by the survey display setting so
            // rbBLH_CheckedChanged can reuse them later.
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);

            label8.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label7.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            label6.Text = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            this.rbXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
            // Calling the radio handler directly applies the plane captions and input types when
            // rbXYH is checked and the flag still says BLH; when rbBLH is checked and the flag is
            // false it returns at once.
            rbBLH_CheckedChanged(new object(), new EventArgs());
            // Covers the case where the handler returned early while plane entry is selected, so
            // the source captions still end up as plane axis names.
            if (!rbBLH.Checked)
            {
                label1.Text = NorX;
                label4.Text = EorY;
                label2.Text = ZorH;
            }
            // Column captions for the six coordinate columns follow the same display setting;
            // columns 0, 7 and 8 keep their designer text.
            if (Document.SurveySet.IsShowXYH)
            {
                lvCal7.Columns[1].Text = ElviTor.Properties.Resources.Txt_NEZ_SourceB_X;
                lvCal7.Columns[2].Text = ElviTor.Properties.Resources.Txt_NEZ_SourceL_Y;
                lvCal7.Columns[3].Text = ElviTor.Properties.Resources.Txt_NEZ_SourceH_H;
                lvCal7.Columns[4].Text = ElviTor.Properties.Resources.Txt_NEZ_TargetX;
                lvCal7.Columns[5].Text = ElviTor.Properties.Resources.Txt_NEZ_TargetY;
                lvCal7.Columns[6].Text = ElviTor.Properties.Resources.Txt_NEZ_TargetH;

            }
            else
            {
                lvCal7.Columns[1].Text = Properties.Resources.Txt_NEZ_SourceB_N;
                lvCal7.Columns[2].Text = Properties.Resources.Txt_NEZ_SourceL_E;
                lvCal7.Columns[3].Text = Properties.Resources.Txt_NEZ_SourceH_Z;
                lvCal7.Columns[4].Text = Properties.Resources.Txt_NEZ_TargetN;
                lvCal7.Columns[5].Text = Properties.Resources.Txt_NEZ_TargetE;
                lvCal7.Columns[6].Text = Properties.Resources.Txt_NEZ_TargetH;
            }



        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Rows hold the name, three source values, three target values and the horizontal and
        /// height residuals in sub-items 7 and 8; the checkbox marks whether a row takes part in
        /// solving.
        /// </summary>
        private ListView lvCal7;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Label label3;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label4;
        private Label label2;
        private Label label1;
        private Label label5;
        private Label labelGrid;
        private ColumnHeader columnHeader9;
        private Panel panel1;
        private Label label9;
        private ComboBox comboBoxCalType;
        private ComboBox HeightFixType;
        private QUADATIAButton buttonCompute;
        private QUADATIAButton buttonDelete;
        private QUADATIAButton buttonEdit;
        private QUADATIAButton buttonSave;
        private QUADATIAButton buttonGPS;
        private QUADATIAButton buttonSGraph;
        private QUADATIAButton buttonSList;
        private QUADATIATextBox textBoxDx;
        private QUADATIATextBox textBoxName;
        private QUADATIATextBox textBoxDy;
        private QUADATIATextBox textBoxSH;
        private QUADATIATextBox textBoxSB;
        private QUADATIATextBox textBoxDh;
        private QUADATIATextBox textBoxSL;
        private QUADATIAButton buttonAdd;
        private QUADATIAButton buttonTList;
        private PanelEx pnlPoints;
        private PanelEx pnlDetail;
        private RadioButton rbBLH;
        private RadioButton rbXYH;
        private ImageButton btnPoints;
        private ImageButton btnDetail;
        private ImageButton buttonFileSave;
        private ImageButton buttonFileOpen;

        /// <summary>
        /// Disposes the component container when disposing, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events; the list view gets nine columns, matching
        /// the nine sub-items every row is built with, and rbBLH starts checked to match the flag
        /// isCheckedChange starting false.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Setting_CalcSurveyParam));
            this.HeightFixType = new System.Windows.Forms.ComboBox();
            this.labelGrid = new System.Windows.Forms.Label();
            this.lvCal7 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.buttonTList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBoxDy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxSH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxSB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxDh = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxSL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxDx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonSGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonSList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonSave = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxCalType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.pnlPoints = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.pnlDetail = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.rbXYH = new System.Windows.Forms.RadioButton();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.btnPoints = new QUADATIA.UI.Controls.ImageButton();
            this.btnDetail = new QUADATIA.UI.Controls.ImageButton();
            this.buttonFileSave = new QUADATIA.UI.Controls.ImageButton();
            this.buttonFileOpen = new QUADATIA.UI.Controls.ImageButton();
            this.panel1.SuspendLayout();
            this.pnlPoints.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeightFixType
            // 
            resources.ApplyResources(this.HeightFixType, "HeightFixType");
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items"));
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items1"));
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items2"));
            this.HeightFixType.Name = "HeightFixType";
            // 
            // labelGrid
            // 
            resources.ApplyResources(this.labelGrid, "labelGrid");
            this.labelGrid.Name = "labelGrid";
            // 
            // lvCal7
            // 
            resources.ApplyResources(this.lvCal7, "lvCal7");
            this.lvCal7.CheckBoxes = true;
            this.lvCal7.Columns.Add(this.columnHeader1);
            this.lvCal7.Columns.Add(this.columnHeader2);
            this.lvCal7.Columns.Add(this.columnHeader8);
            this.lvCal7.Columns.Add(this.columnHeader3);
            this.lvCal7.Columns.Add(this.columnHeader4);
            this.lvCal7.Columns.Add(this.columnHeader5);
            this.lvCal7.Columns.Add(this.columnHeader6);
            this.lvCal7.Columns.Add(this.columnHeader7);
            this.lvCal7.Columns.Add(this.columnHeader9);
            this.lvCal7.FullRowSelect = true;
            this.lvCal7.Name = "lvCal7";
            this.lvCal7.View = System.Windows.Forms.View.Details;
            this.lvCal7.SelectedIndexChanged += new System.EventHandler(this.lvCal7_SelectedIndexChanged);
            // 
            // columnHeader1 - columnHeader9
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // buttonTList
            // 
            this.buttonTList.AsSwitch = false;
            this.buttonTList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonTList.ButtonBackground")));
            this.buttonTList.ButtonBorder = true;
            this.buttonTList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonTList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonTList.ButtonBorderWidth = 1;
            this.buttonTList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonTList.ButtonTransparanceBackground = false;
            this.buttonTList.Checked = false;
            this.buttonTList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTList.FlatApperance = false;
            resources.ApplyResources(this.buttonTList, "buttonTList");
            this.buttonTList.Name = "buttonTList";
            this.buttonTList.Click += new System.EventHandler(this.buttonTList_Click);
            // 
            // textBoxDy
            // 
            this.textBoxDy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxDy.CaptionText = null;
            this.textBoxDy.data = 0D;
            resources.ApplyResources(this.textBoxDy, "textBoxDy");
            this.textBoxDy.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxDy.Max = double.MaxValue;
            this.textBoxDy.Min = -2147483648D;
            this.textBoxDy.Name = "textBoxDy";
            this.textBoxDy.Sign = true;
            // 
            // textBoxSH
            // 
            this.textBoxSH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSH.CaptionText = null;
            this.textBoxSH.data = 0D;
            resources.ApplyResources(this.textBoxSH, "textBoxSH");
            this.textBoxSH.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxSH.Max = double.MaxValue;
            this.textBoxSH.Min = -2147483648D;
            this.textBoxSH.Name = "textBoxSH";
            this.textBoxSH.Sign = true;
            // 
            // textBoxSB
            // 
            this.textBoxSB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSB.CaptionText = null;
            this.textBoxSB.data = 0D;
            resources.ApplyResources(this.textBoxSB, "textBoxSB");
            this.textBoxSB.InputType = QUADATIA.UI.InputType.DMS;
            this.textBoxSB.Max = double.MaxValue;
            this.textBoxSB.Min = -2147483648D;
            this.textBoxSB.Name = "textBoxSB";
            this.textBoxSB.Sign = true;
            // 
            // textBoxDh
            // 
            this.textBoxDh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxDh.CaptionText = null;
            this.textBoxDh.data = 0D;
            resources.ApplyResources(this.textBoxDh, "textBoxDh");
            this.textBoxDh.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxDh.Max = double.MaxValue;
            this.textBoxDh.Min = -2147483648D;
            this.textBoxDh.Name = "textBoxDh";
            this.textBoxDh.Sign = true;
            // 
            // textBoxSL
            // 
            this.textBoxSL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSL.CaptionText = null;
            this.textBoxSL.data = 0D;
            resources.ApplyResources(this.textBoxSL, "textBoxSL");
            this.textBoxSL.InputType = QUADATIA.UI.InputType.Longitude;
            this.textBoxSL.Max = double.MaxValue;
            this.textBoxSL.Min = -2147483648D;
            this.textBoxSL.Name = "textBoxSL";
            this.textBoxSL.Sign = true;
            // 
            // textBoxDx
            // 
            this.textBoxDx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxDx.CaptionText = null;
            this.textBoxDx.data = 0D;
            resources.ApplyResources(this.textBoxDx, "textBoxDx");
            this.textBoxDx.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxDx.Max = double.MaxValue;
            this.textBoxDx.Min = -2147483648D;
            this.textBoxDx.Name = "textBoxDx";
            this.textBoxDx.Sign = true;
            // 
            // textBoxName
            // 
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxName.CaptionText = null;
            this.textBoxName.data = 0D;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.InputType = QUADATIA.UI.InputType.String;
            this.textBoxName.Max = 0D;
            this.textBoxName.Min = 0D;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Sign = true;
            // 
            // buttonSGraph
            // 
            this.buttonSGraph.AsSwitch = false;
            this.buttonSGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonSGraph.ButtonBackground")));
            this.buttonSGraph.ButtonBorder = true;
            this.buttonSGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonSGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSGraph.ButtonBorderWidth = 1;
            this.buttonSGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSGraph.ButtonTransparanceBackground = false;
            this.buttonSGraph.Checked = false;
            this.buttonSGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSGraph.FlatApperance = false;
            resources.ApplyResources(this.buttonSGraph, "buttonSGraph");
            this.buttonSGraph.Name = "buttonSGraph";
            this.buttonSGraph.Click += new System.EventHandler(this.buttonSGraph_Click);
            // 
            // buttonSList
            // 
            this.buttonSList.AsSwitch = false;
            this.buttonSList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonSList.ButtonBackground")));
            this.buttonSList.ButtonBorder = true;
            this.buttonSList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonSList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSList.ButtonBorderWidth = 1;
            this.buttonSList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSList.ButtonTransparanceBackground = false;
            this.buttonSList.Checked = false;
            this.buttonSList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSList.FlatApperance = false;
            resources.ApplyResources(this.buttonSList, "buttonSList");
            this.buttonSList.Name = "buttonSList";
            this.buttonSList.Click += new System.EventHandler(this.buttonSList_Click);
            // 
            // buttonGPS
            // 
            this.buttonGPS.AsSwitch = false;
            this.buttonGPS.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGPS.ButtonBackground")));
            this.buttonGPS.ButtonBorder = true;
            this.buttonGPS.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGPS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGPS.ButtonBorderWidth = 1;
            this.buttonGPS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGPS.ButtonTransparanceBackground = false;
            this.buttonGPS.Checked = false;
            this.buttonGPS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGPS.FlatApperance = false;
            resources.ApplyResources(this.buttonGPS, "buttonGPS");
            this.buttonGPS.Name = "buttonGPS";
            this.buttonGPS.Click += new System.EventHandler(this.buttonGPS_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.AsSwitch = false;
            this.buttonSave.ButtonBackground = null;
            this.buttonSave.ButtonBorder = true;
            this.buttonSave.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonSave.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonSave.ButtonBorderWidth = 1;
            this.buttonSave.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonSave.ButtonTransparanceBackground = true;
            this.buttonSave.Checked = false;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSave.FlatApperance = false;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label3 - label5
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBoxCalType);
            this.panel1.Controls.Add(this.label9);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // comboBoxCalType
            // 
            resources.ApplyResources(this.comboBoxCalType, "comboBoxCalType");
            this.comboBoxCalType.Items.Add(resources.GetString("comboBoxCalType.Items"));
            this.comboBoxCalType.Items.Add(resources.GetString("comboBoxCalType.Items1"));
            this.comboBoxCalType.Items.Add(resources.GetString("comboBoxCalType.Items2"));
            this.comboBoxCalType.Items.Add(resources.GetString("comboBoxCalType.Items3"));
            this.comboBoxCalType.Name = "comboBoxCalType";
            this.comboBoxCalType.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // buttonCompute
            // 
            this.buttonCompute.AsSwitch = false;
            this.buttonCompute.ButtonBackground = null;
            this.buttonCompute.ButtonBorder = true;
            this.buttonCompute.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCompute.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCompute.ButtonBorderWidth = 1;
            this.buttonCompute.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCompute.ButtonTransparanceBackground = true;
            this.buttonCompute.Checked = false;
            this.buttonCompute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCompute.FlatApperance = false;
            resources.ApplyResources(this.buttonCompute, "buttonCompute");
            this.buttonCompute.Name = "buttonCompute";
            this.buttonCompute.Click += new System.EventHandler(this.buttonCompute_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AsSwitch = false;
            this.buttonDelete.ButtonBackground = null;
            this.buttonDelete.ButtonBorder = true;
            this.buttonDelete.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonDelete.ButtonBorderWidth = 1;
            this.buttonDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonDelete.ButtonTransparanceBackground = true;
            this.buttonDelete.Checked = false;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.FlatApperance = false;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.AsSwitch = false;
            this.buttonEdit.ButtonBackground = null;
            this.buttonEdit.ButtonBorder = true;
            this.buttonEdit.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonEdit.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonEdit.ButtonBorderWidth = 1;
            this.buttonEdit.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonEdit.ButtonTransparanceBackground = true;
            this.buttonEdit.Checked = false;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonEdit.FlatApperance = false;
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AsSwitch = false;
            this.buttonAdd.ButtonBackground = null;
            this.buttonAdd.ButtonBorder = true;
            this.buttonAdd.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonAdd.ButtonBorderWidth = 1;
            this.buttonAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonAdd.ButtonTransparanceBackground = true;
            this.buttonAdd.Checked = false;
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd.FlatApperance = false;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // pnlPoints
            // 
            this.pnlPoints.BoardColor = System.Drawing.Color.Black;
            this.pnlPoints.BoardLine = true;
            this.pnlPoints.Controls.Add(this.buttonCompute);
            this.pnlPoints.Controls.Add(this.HeightFixType);
            this.pnlPoints.Controls.Add(this.buttonDelete);
            this.pnlPoints.Controls.Add(this.buttonEdit);
            this.pnlPoints.Controls.Add(this.buttonAdd);
            this.pnlPoints.Controls.Add(this.labelGrid);
            this.pnlPoints.Controls.Add(this.lvCal7);
            resources.ApplyResources(this.pnlPoints, "pnlPoints");
            this.pnlPoints.Name = "pnlPoints";
            // 
            // pnlDetail
            // 
            this.pnlDetail.BoardColor = System.Drawing.Color.Black;
            this.pnlDetail.BoardLine = true;
            this.pnlDetail.Controls.Add(this.rbXYH);
            this.pnlDetail.Controls.Add(this.rbBLH);
            this.pnlDetail.Controls.Add(this.buttonTList);
            this.pnlDetail.Controls.Add(this.label5);
            this.pnlDetail.Controls.Add(this.textBoxDy);
            this.pnlDetail.Controls.Add(this.label1);
            this.pnlDetail.Controls.Add(this.textBoxSH);
            this.pnlDetail.Controls.Add(this.label2);
            this.pnlDetail.Controls.Add(this.textBoxSB);
            this.pnlDetail.Controls.Add(this.label4);
            this.pnlDetail.Controls.Add(this.textBoxDh);
            this.pnlDetail.Controls.Add(this.label6);
            this.pnlDetail.Controls.Add(this.textBoxSL);
            this.pnlDetail.Controls.Add(this.label7);
            this.pnlDetail.Controls.Add(this.textBoxDx);
            this.pnlDetail.Controls.Add(this.label8);
            this.pnlDetail.Controls.Add(this.textBoxName);
            this.pnlDetail.Controls.Add(this.label3);
            this.pnlDetail.Controls.Add(this.buttonSGraph);
            this.pnlDetail.Controls.Add(this.buttonSave);
            this.pnlDetail.Controls.Add(this.buttonSList);
            this.pnlDetail.Controls.Add(this.buttonGPS);
            resources.ApplyResources(this.pnlDetail, "pnlDetail");
            this.pnlDetail.Name = "pnlDetail";
            // 
            // rbXYH
            // 
            resources.ApplyResources(this.rbXYH, "rbXYH");
            this.rbXYH.Name = "rbXYH";
            this.rbXYH.TabStop = false;
            this.rbXYH.CheckedChanged += new System.EventHandler(this.rbBLH_CheckedChanged);
            // 
            // rbBLH
            // 
            this.rbBLH.Checked = true;
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.CheckedChanged += new System.EventHandler(this.rbBLH_CheckedChanged);
            // 
            // btnPoints
            // 
            this.btnPoints.BorderColor = System.Drawing.Color.Black;
            this.btnPoints.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnPoints.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Tab;
            this.btnPoints.ChangeCheckWhenClick = false;
            this.btnPoints.Checked = true;
            this.btnPoints.DrawFocusLine = false;
            resources.ApplyResources(this.btnPoints, "btnPoints");
            this.btnPoints.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnPoints.ImageDisabled = null;
            this.btnPoints.ImageEnabled = null;
            this.btnPoints.ImageSize = new System.Drawing.Size(0, 0);
            this.btnPoints.IsCheckButton = true;
            this.btnPoints.MoveText = true;
            this.btnPoints.Name = "btnPoints";
            this.btnPoints.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnPoints.Space = 2;
            this.btnPoints.TransparenceImage = false;
            this.btnPoints.Click += new System.EventHandler(this.btnPoints_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.BorderColor = System.Drawing.Color.Black;
            this.btnDetail.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDetail.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Tab;
            this.btnDetail.ChangeCheckWhenClick = false;
            this.btnDetail.Checked = false;
            this.btnDetail.DrawFocusLine = false;
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnDetail.ImageDisabled = null;
            this.btnDetail.ImageEnabled = null;
            this.btnDetail.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDetail.IsCheckButton = true;
            this.btnDetail.MoveText = true;
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDetail.Space = 2;
            this.btnDetail.TransparenceImage = false;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // buttonFileSave
            // 
            this.buttonFileSave.BackColor = System.Drawing.Color.White;
            this.buttonFileSave.BorderColor = System.Drawing.Color.Black;
            this.buttonFileSave.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileSave.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.buttonFileSave.ChangeCheckWhenClick = true;
            this.buttonFileSave.Checked = false;
            this.buttonFileSave.DrawFocusLine = true;
            resources.ApplyResources(this.buttonFileSave, "buttonFileSave");
            this.buttonFileSave.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.buttonFileSave.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageDisabled")));
            this.buttonFileSave.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileSave.ImageEnabled")));
            this.buttonFileSave.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileSave.IsCheckButton = false;
            this.buttonFileSave.MoveText = true;
            this.buttonFileSave.Name = "buttonFileSave";
            this.buttonFileSave.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileSave.Space = 2;
            this.buttonFileSave.TransparenceImage = true;
            this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
            // 
            // buttonFileOpen
            // 
            this.buttonFileOpen.BackColor = System.Drawing.Color.White;
            this.buttonFileOpen.BorderColor = System.Drawing.Color.Black;
            this.buttonFileOpen.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.buttonFileOpen.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.buttonFileOpen.ChangeCheckWhenClick = true;
            this.buttonFileOpen.Checked = false;
            this.buttonFileOpen.DrawFocusLine = true;
            resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
            this.buttonFileOpen.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.buttonFileOpen.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageDisabled")));
            this.buttonFileOpen.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("buttonFileOpen.ImageEnabled")));
            this.buttonFileOpen.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFileOpen.IsCheckButton = false;
            this.buttonFileOpen.MoveText = true;
            this.buttonFileOpen.Name = "buttonFileOpen";
            this.buttonFileOpen.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonFileOpen.Space = 2;
            this.buttonFileOpen.TransparenceImage = true;
            this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
            // 
            // ctl_Setting_CalcSurveyParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonFileOpen);
            this.Controls.Add(this.buttonFileSave);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnPoints);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlPoints);
            this.Controls.Add(this.pnlDetail);
            resources.ApplyResources(this, "$this");
            this.Name = "ctl_Setting_CalcSurveyParam";
            this.panel1.ResumeLayout(false);
            this.pnlPoints.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
