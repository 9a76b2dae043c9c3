/*
 * Lets the user assemble pairs of plane coordinates, a source point and its known target point,
 * fit a four-parameter plane transformation to the checked pairs, and review a residual for every
 * pair. Three index-aligned collections hold the working set: the lvCal7 rows, _calFourPointList
 * and _pointNameList. Every add, edit and delete must change all three at the same index.
 * Initialize restores the set from CalcPlaneParaP.txt through InitData, and CloseCheck writes it
 * back in the same six-field format. buttonEdit sets _isEdit and buttonSave consumes it, while
 * btnPoints_Click clears it. buttonCompute_Click writes the fitted parameters into the project's
 * conversion settings and commits or reloads them depending on the result dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 坐标参数计算界面
    /// </summary>
    public class ctl_Setting_CalcPlanePara : UserControlEx, IClosecheckable
    {

        /// <summary>
        /// 用于计算四参数的点列表
        /// </summary>
        List<QUADATIACalusFour> _calFourPointList = new List<QUADATIACalusFour>();
        /// <summary>
        /// 点名列表
        /// </summary>
        List<string> _pointNameList = new List<string>();
        /// <summary>
        /// 参与计算的点
        /// </summary>
        QUADATIACalusFour _calFour = new QUADATIACalusFour();
        /// <summary>
        /// 是否编辑
        /// </summary>
        bool _isEdit;
        /// <summary>
        /// GPS采集点的临时平面坐标
        /// </summary>
        BLH _tempBLH = new BLH();
        /// <summary>
        /// 是否已经计算
        /// </summary>
        bool _isComputed;
        /// <summary>
        /// 转换参数RMS
        /// </summary>
        List<double> _PRMS = new List<double>();
        /// <summary>
        /// 转换参数RMS
        /// </summary>
        public List<double> PRMS { get => _PRMS; set => _PRMS = value; }

        /// <summary>
        /// 构造
        /// </summary>
        public ctl_Setting_CalcPlanePara()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the three collections first so a repeated Initialize does not append restored
        /// points twice. InitData then refills them from disk, the points panel is shown, and the
        /// coordinate labels are set.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            _pointNameList.Clear();
            _calFourPointList.Clear();
            lvCal7.Items.Clear();
            InitData();
            btnPoints_Click(btnPoints, new EventArgs());
            InitiaNEZ();
        }

        /// <summary>
        /// GPS采集点获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGPS_Click(object sender, EventArgs e)
        {
            // A position is read only while the receiver is connected or in demo mode; otherwise a
            // message is shown and the fields stay untouched.
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                XYH xyh = new XYH();
                // Converts the current WGS84 fix to plane coordinates. Plane x and y are then kept
                // in the B and L members of _tempBLH and shown as the source coordinates.
                Document.BLH2XYh(Document.GpsMsg.Position.Data.Blh84, ref xyh);
                _tempBLH.B = xyh.x;
                _tempBLH.L = xyh.y;
                // Proposes a name from the family name and the next id, e.g. family "P" with
                // PointID 12 gives "P13". PointID itself is not advanced here.
                int pointid = Document.SurveySet.PointID + 1;
                textBoxName.Text = Document.SurveySet.PointFamilyName + pointid;
                textBoxSB.data = _tempBLH.B;
                textBoxSL.data = _tempBLH.L;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
                return;
            }
        }

        /// <summary>
        /// 从列表选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSList_Click(object sender, EventArgs e)
        {
            // Picking from the list fills only the name and the source coordinates; the target
            // fields are left as they were.
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                textBoxName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                textBoxSB.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                textBoxSL.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
            }
        }

        /// <summary>
        /// 图形选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSGraph_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                textBoxName.Text = frmPointFromGraph.Instance.SelectPt.PointName;
                textBoxSB.data = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                textBoxSL.data = frmPointFromGraph.Instance.SelectPt.Xyh.y;
            }
        }

        /// <summary>
        /// 已知从列表选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTList_Click(object sender, EventArgs e)
        {
            // Picking a target point fills only the target coordinates and keeps the name typed
            // for the source.
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                textBoxDx.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                textBoxDy.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
            }
        }

        /// <summary>
        /// 添加，清空文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Switches to the detail panel with empty fields. buttonSave then appends a new row
            // because _isEdit was cleared when the points panel was shown.
            btnDetail_Click(btnDetail, new EventArgs());
            textBoxName.Text = "";
            textBoxSB.Text = "";
            textBoxSL.Text = "";
            textBoxDx.Text = "";
            textBoxDy.Text = "";
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The detail fields already hold the selected row, copied by
            // lvCal7_SelectedIndexChanged. Editing only needs to show the panel and set the flag
            // that makes buttonSave replace the row.
            if (lvCal7.SelectedIndices.Count > 0)
            {
                btnDetail_Click(btnDetail, new EventArgs());
                _isEdit = true;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_SelectWarning, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (lvCal7.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Properties.Resources.Msg_DelConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Only the first selected row is removed, and it is removed from all three
                    // collections at the same index so they stay aligned.
                    int index = lvCal7.SelectedIndices[0];
                    lvCal7.Items.RemoveAt(index);
                    _calFourPointList.RemoveAt(index);
                    _pointNameList.RemoveAt(index);
                    textBoxName.Text = "";
                    textBoxSB.Text = "";
                    textBoxSL.Text = "";
                    textBoxDx.Text = "";
                    textBoxDy.Text = "";

                    //如果超出边界,则选中最后一个点
                    if (index >= lvCal7.Items.Count)
                    {
                        // Keeps a selection after deletion. Removing index 2 from three rows
                        // leaves two, so row 1 is selected. When the list becomes empty, index
                        // becomes -1 and nothing is selected.
                        index = lvCal7.Items.Count - 1;
                    }
                    if (index >= 0)
                    {
                        lvCal7.Items[index].Focused = true;
                        lvCal7.Items[index].Selected = true;
                    }
                    //焦点锁定到点列表
                    lvCal7.Focus();
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_SelectWarning, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 选中点变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvCal7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the five text columns of the selected row into the detail fields; the
            // residual column is not shown there.
            int selectCount = lvCal7.SelectedIndices.Count;
            if (selectCount > 0)
            {
                int index = lvCal7.SelectedIndices[0];
                ListViewItem lvi = lvCal7.Items[index];
                textBoxName.Text = lvi.SubItems[0].Text;
                textBoxSB.Text = lvi.SubItems[1].Text;
                textBoxSL.Text = lvi.SubItems[2].Text;
                textBoxDx.Text = lvi.SubItems[3].Text;
                textBoxDy.Text = lvi.SubItems[4].Text;
            }
        }



        /// <summary>
        /// 保存当前点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            //验证数据有效性
            if (textBoxName.Text.Length > 0 && textBoxDx.Text.Length > 0 && textBoxDy.Text.Length > 0 && textBoxSB.Text.Length > 0 && textBoxSL.Text.Length > 0)
            {
                // The point record takes the numeric data values of the boxes, while the list row
                // below keeps their displayed text.
                _calFour.SX = textBoxSB.data;
                _calFour.SY = textBoxSL.data;
                _calFour.DX = textBoxDx.data;
                _calFour.DY = textBoxDy.data;

                if (_isEdit)
                {
                    // Edit mode relies on the row selected when Edit was pressed. The row is
                    // rebuilt and reinserted at the same index rather than updated in place.
                    int index = lvCal7.SelectedIndices[0];
                    ListViewItem lvitem = new ListViewItem(textBoxName.Text);
                    lvitem.SubItems.Add(textBoxSB.Text);
                    lvitem.SubItems.Add(textBoxSL.Text);
                    lvitem.SubItems.Add(textBoxDx.Text);
                    lvitem.SubItems.Add(textBoxDy.Text);
                    // An edited row keeps its old residual only after a computation and only if it
                    // has a sixth column. Otherwise it gets an empty sixth column.
                    if (_isComputed && lvCal7.Items[index].SubItems.Count > 5)
                    {
                        lvitem.SubItems.Add(lvCal7.Items[index].SubItems[5].Text);
                    }
                    else
                    {
                        lvitem.SubItems.Add("");
                    }
                    // The edited row keeps its checked state, so editing does not change which
                    // points join the next computation.
                    lvitem.Checked = lvCal7.Items[index].Checked;
                    lvCal7.Items.RemoveAt(index);
                    lvCal7.Items.Insert(index, lvitem);
                    _calFourPointList.RemoveAt(index);
                    _calFourPointList.Insert(index, _calFour);
                    _pointNameList.RemoveAt(index);
                    _pointNameList.Insert(index, textBoxName.Text);
                    _isEdit = false;
                }
                else
                {
                    ListViewItem lvitem = new ListViewItem(textBoxName.Text);
                    lvitem.SubItems.Add(textBoxSB.Text);
                    lvitem.SubItems.Add(textBoxSL.Text);
                    lvitem.SubItems.Add(textBoxDx.Text);
                    lvitem.SubItems.Add(textBoxDy.Text);
                    // New rows start checked, so they take part in the next computation by
                    // default.
                    lvitem.Checked = true;
                    lvCal7.Items.Add(lvitem);
                    _calFourPointList.Add(_calFour);
                    _pointNameList.Add(textBoxName.Text);
                }
                // Returns to the points panel, which also clears _isEdit for the next save.
                btnPoints_Click(btnPoints, new EventArgs());
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }
        }

        /// <summary>
        /// 计算四参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCompute_Click(object sender, EventArgs e)
        {
            XYH xyh = new XYH();
            double dX = 0;
            List<string> pointNames = new List<string>();
            List<QUADATIACalusFour> calFourList = new List<QUADATIACalusFour>();

            // The current ConvertModel is kept in unit so it can be restored when the result is
            // accepted. ConvertModel and PaneModel are zeroed during the fit. Each failure or
            // cancel path calls PosConvert.Load() instead of restoring these values by hand.
            int unit = Document.ProjectData.PosConvert.PanDatumPar.ConvertModel;
            Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;
            Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 0;

            // Only checked rows are used; index i is valid in both lists because the collections
            // are kept aligned.
            for (int i = 0; i < _calFourPointList.Count; i++)
            {
                if (lvCal7.Items[i].Checked == true)
                {
                    pointNames.Add(_pointNameList[i]);
                    calFourList.Add(_calFourPointList[i]);
                }
            }
            // With fewer than two checked pairs the fit is refused, since two pairs give the four
            // equations needed for the four unknowns.
            if (calFourList.Count < 2)
            {
                MessageBox.Show(Properties.Resources.Msg_PointNumLess);
                Document.ProjectData.PosConvert.Load();
                return;
            }

            // GetFourPar writes the parameters straight into PanDatumPar.FPs by reference, so the
            // project state changes before the user confirms the result.
            if (Coord.GetFourPar(calFourList.ToArray(), calFourList.Count, ref Document.ProjectData.PosConvert.PanDatumPar.FPs))
            {
                _isComputed = true;
                _PRMS.Clear();
                // A residual is computed for every row, checked or not, but only checked rows go
                // into _PRMS. This keeps _PRMS in the order of the points actually used.
                for (int i = 0; i < _calFourPointList.Count; i++)
                {
                    xyh.x = _calFourPointList[i].SX;
                    xyh.y = _calFourPointList[i].SY;
                    // Transforms the source x and y in place with the new parameters.
                    Coord.xtox(Document.ProjectData.PosConvert.PanDatumPar.FPs, ref xyh.x, ref xyh.y);
                    // Horizontal distance from the transformed source to the known target. For
                    // example, (100.003, 200.004) against (100, 200) gives sqrt(0.000009 +
                    // 0.000016) = 0.005, shown as "0.0050".
                    dX = Math.Sqrt(Math.Pow(xyh.x - _calFourPointList[i].DX, 2) + Math.Pow(xyh.y - _calFourPointList[i].DY, 2));

                    if (lvCal7.Items[i].Checked)
                    {
                        _PRMS.Add(dX);
                    }
                    // Each row is rebuilt with the residual as a sixth column and reinserted at i,
                    // which keeps row order. After this loop every row has index 5, which the file
                    // export below reads.
                    ListViewItem lvitem = new ListViewItem(lvCal7.Items[i].SubItems[0].Text);
                    lvitem.SubItems.Add(lvCal7.Items[i].SubItems[1].Text);
                    lvitem.SubItems.Add(lvCal7.Items[i].SubItems[2].Text);
                    lvitem.SubItems.Add(lvCal7.Items[i].SubItems[3].Text);
                    lvitem.SubItems.Add(lvCal7.Items[i].SubItems[4].Text);
                    lvitem.SubItems.Add(dX.ToString("F4"));
                    lvitem.Checked = lvCal7.Items[i].Checked;
                    lvCal7.Items.RemoveAt(i);
                    lvCal7.Items.Insert(i, lvitem);
                }
                // Shows the parameters and the residuals of the checked points, and the user
                // decides whether to keep them.
                frmCal4ResultOnly cal4 = new frmCal4ResultOnly(Document.ProjectData.PosConvert.PanDatumPar.FPs, _PRMS);
                cal4.Boss = this;

                if (cal4.ShowDialog() == DialogResult.OK)
                {
                    // On acceptance, processing mode 1 brings back the saved ConvertModel and any
                    // other mode forces 0. PaneModel becomes 1 in both cases.
                    if (Document.ProjectData.PosConvert.PanDatumPar.processingmode == 1)
                    {
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = unit;
                    }
                    else
                    {
                        Document.ProjectData.PosConvert.PanDatumPar.ConvertModel = 0;
                    }
                    Document.ProjectData.PosConvert.PanDatumPar.PaneModel = 1;
                    //保存计算结果
                    Document.ProjectData.PosConvert.Set(this);
                    // File.CreateText replaces any existing PointLib.lib. Each checked pair is
                    // written as name, SX, SY, DX, DY, residual text and a trailing 0.
                    using (StreamWriter sw = File.CreateText(Document.EnvironmentSet.PointLibraryPath + "PointLib.lib"))
                    {
                        for (int i = 0; i < _calFourPointList.Count; i++)
                        {
                            if (lvCal7.Items[i].Checked == true)
                            {
                                sw.WriteLine("{0},{1},{2},{3},{4},{5},{6}", lvCal7.Items[i].SubItems[0].Text, _calFourPointList[i].SX, _calFourPointList[i].SY, _calFourPointList[i].DX, _calFourPointList[i].DY, lvCal7.Items[i].SubItems[5].Text, 0);
                            }

                        }
                    }
                }
                else
                {
                    // On cancel the in-memory parameters written by GetFourPar are dropped by
                    // reloading the conversion settings.
                    Document.ProjectData.PosConvert.Load();
                    return;
                }
            }
            else
            {
                // A failed fit reports invalid input and also reloads the conversion settings,
                // which undoes the zeroed models.
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                Document.ProjectData.PosConvert.Load();
                return;
            }
        }

        /// <summary>
        /// 注册快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Both D and Delete delete the row, and Shift+Enter runs the computation.
            AddKey(buttonAdd, Keys.A, buttonAdd_Click);
            AddKey(buttonEdit, Keys.E, buttonEdit_Click);
            AddKey(buttonDelete, Keys.D, buttonDelete_Click);
            AddKey(buttonDelete, Keys.Delete, buttonDelete_Click);
            AddKey(buttonCompute, Keys.Enter | Keys.Shift, buttonCompute_Click);

            // The source selectors use G, L and T, and the target list uses Shift+L so it does not
            // clash with the source list key.
            AddKey(buttonGPS, Keys.G, buttonGPS_Click, Properties.Resources.TxtDescription_GPS + Properties.Resources.TxtDescription_Src);
            AddKey(buttonSList, Keys.L, buttonSList_Click, Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_Src);
            AddKey(buttonSGraph, Keys.T, buttonSGraph_Click, Properties.Resources.TxtDescription_Graph + Properties.Resources.TxtDescription_Src);
            AddKey(buttonTList, Keys.L | Keys.Shift, buttonTList_Click, Properties.Resources.TxtDescription_Lib + Properties.Resources.TxtDescription_Target);

            AddKey(buttonSave, Keys.S, buttonSave_Click);
        }


        /// <summary>
        /// The two panels are mutually exclusive. Showing the points panel also cancels any pending
        /// edit, so a later save appends.
        /// </summary>
        private void btnPoints_Click(object sender, EventArgs e)
        {
            pnlPoints.Visible = btnPoints.Checked = true;
            pnlDetail.Visible = btnDetail.Checked = false;
            _isEdit = false;
        }

        /// <summary>
        /// Leaves _isEdit untouched, so the edit mode set by buttonEdit survives the switch to the
        /// detail panel.
        /// </summary>
        private void btnDetail_Click(object sender, EventArgs e)
        {
            pnlDetail.Visible = btnDetail.Checked = true;
            pnlPoints.Visible = btnPoints.Checked = false;
        }

        /// <summary>
        /// 修改NE/EZ
        /// </summary>
        private void InitiaNEZ()
        {
            // Labels and column headers 1 to 4 follow IsShowXYH, choosing between X/Y and N/E
            // naming for source and target.
            label1.Text = label8.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            label4.Text = label7.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            if (Document.SurveySet.IsShowXYH)
            {
                lvCal7.Columns[1].Text = Properties.Resources.Txt_NEZ_SourceX;
                lvCal7.Columns[2].Text = Properties.Resources.Txt_NEZ_SourceY;
                lvCal7.Columns[3].Text = Properties.Resources.Txt_NEZ_TargetX;
                lvCal7.Columns[4].Text = Properties.Resources.Txt_NEZ_TargetY;
            }
            else
            {
                lvCal7.Columns[1].Text = Properties.Resources.Txt_NEZ_SourceN;
                lvCal7.Columns[2].Text = Properties.Resources.Txt_NEZ_SourceE;
                lvCal7.Columns[3].Text = Properties.Resources.Txt_NEZ_TargetN;
                lvCal7.Columns[4].Text = Properties.Resources.Txt_NEZ_TargetE;
            }
        }
        /// <summary>
        /// Saves the working set to CalcPlaneParaP.txt in the project folder on close and always
        /// returns true, so closing is never blocked. FileMode.Create truncates the old file.
        /// </summary>
        public bool CloseCheck()
        {
            //坐标转换的计算出来的数据
            string calPath = Document.EnvironmentSet.ProjectPath + "CalcPlaneParaP.txt";
            FileStream fsu = new FileStream(calPath, FileMode.Create);
            fsu.Seek(0, SeekOrigin.Begin);
            StreamWriter swu = new StreamWriter(fsu, Encoding.Default);
            for (int i = 0; i < _calFourPointList.Count; i++)
            {
                // One line per point with exactly six fields: name, SX and SY with six decimals,
                // DX and DY with three, and 1 or 0 for the check state. Residuals are not saved.
                // InitData accepts only lines with exactly six fields.
                swu.WriteLine("{0},{1:F6},{2:F6},{3:F3},{4:F3},{5}", _pointNameList[i], _calFourPointList[i].SX, _calFourPointList[i].SY, _calFourPointList[i].DX, _calFourPointList[i].DY, lvCal7.Items[i].Checked == true ? 1 : 0);
            }
            swu.Flush();
            swu.Close();
            fsu.Close();
            return true;
        }
        /// <summary>
        /// Restores the set saved by CloseCheck; without the file the list simply starts empty.
        /// </summary>
        private void InitData()
        {
            #region 计算四参数备份还原
            string calPath = Document.EnvironmentSet.ProjectPath + "CalcPlaneParaP.txt";
            if (File.Exists(calPath) == true)
            {
                //从文件读取,用","把字符分开 
                StreamReader sr = new StreamReader(calPath, Encoding.Default);
                string inText = string.Empty;
                QUADATIACalusFour calusFour = new QUADATIACalusFour();
                List<bool> lvcheck = new List<bool>();
                //逐行读取直到文件末端 
                while (sr.Peek() != -1)
                {
                    inText = sr.ReadLine();
                    string[] strRet = inText.Split(',');
                    // Lines without exactly six comma-separated fields are skipped, including any
                    // name that contains a comma.
                    if (strRet.Length == 6)
                    {
                        _pointNameList.Add(strRet[0]);

                        // double.Parse throws on a malformed number, and no exception handling
                        // surrounds this loop.
                        calusFour.SX = double.Parse(strRet[1]);
                        calusFour.SY = double.Parse(strRet[2]);
                        calusFour.DX = double.Parse(strRet[3]);
                        calusFour.DY = double.Parse(strRet[4]);
                        _calFourPointList.Add(calusFour);
                        // Only the value 1 gives a checked row; any other integer leaves the row
                        // unchecked.
                        bool isChek = int.Parse(strRet[5])==1?true:false;
                        lvcheck.Add(isChek);
                    }
                }
                sr.Close();

                // Rows are built only after reading is complete, so each row index matches its
                // entry in both lists. The residual column stays empty until the next computation.
                for (int i = 0; i < _calFourPointList.Count; i++)
                {
                    ListViewItem lvitem = new ListViewItem(_pointNameList[i]);
                    lvitem.SubItems.Add(_calFourPointList[i].SX.ToString());
                    lvitem.SubItems.Add(_calFourPointList[i].SY.ToString());
                    lvitem.SubItems.Add(_calFourPointList[i].DX.ToString());
                    lvitem.SubItems.Add(_calFourPointList[i].DY.ToString());
                    lvitem.Checked = lvcheck[i];
                    lvCal7.Items.Add(lvitem);
                }
            }
            #endregion
        }

        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region UI绘制
        private IContainer components;
        /// <summary>
        /// Checkbox list with six columns: name, source x, source y, target x, target y and
        /// residual. The check marks decide which pairs are fitted and exported.
        /// </summary>
        private ListView lvCal7;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader7;
        private QUADATIAButton buttonTList;
        private QUADATIATextBox textBoxDy;
        private QUADATIATextBox textBoxSB;
        private QUADATIATextBox textBoxSL;
        private QUADATIATextBox textBoxDx;
        private QUADATIATextBox textBoxName;
        private Label label3;
        private QUADATIAButton buttonSGraph;
        private QUADATIAButton buttonSList;
        private QUADATIAButton buttonGPS;
        private QUADATIAButton buttonSave;
        private Label label8;
        private Label label7;
        private Label label4;
        private Label label1;
        private Label label5;
        private QUADATIAButton buttonCompute;
        private QUADATIAButton buttonDelete;
        private QUADATIAButton buttonEdit;
        private QUADATIAButton buttonAdd;
        private PanelEx pnlPoints;
        private PanelEx pnlDetail;
        private ImageButton btnPoints;
        private ImageButton btnDetail;

        /// <summary>
        /// Builds the two panels. pnlPoints holds the list with the Add, Edit, Delete and Compute
        /// buttons, and pnlDetail holds the input fields with their pick and Save buttons.
        /// btnPoints and btnDetail sit outside both panels to switch between them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Setting_CalcPlanePara));
            this.lvCal7 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.buttonTList = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.textBoxDy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxSB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxSL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxDx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonSGraph = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonSList = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonGPS = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonSave = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(components);
            this.pnlPoints = new QUADATIA.UI.Controls.PanelEx(components);
            this.pnlDetail = new QUADATIA.UI.Controls.PanelEx(components);
            this.btnPoints = new QUADATIA.UI.Controls.ImageButton();
            this.btnDetail = new QUADATIA.UI.Controls.ImageButton();
            this.pnlPoints.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvCal7
            // 
            resources.ApplyResources(this.lvCal7, "lvCal7");
            this.lvCal7.CheckBoxes = true;
            this.lvCal7.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader8,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader7});
            this.lvCal7.FullRowSelect = true;
            this.lvCal7.Name = "lvCal7";
            this.lvCal7.View = System.Windows.Forms.View.Details;
            this.lvCal7.SelectedIndexChanged += new System.EventHandler(this.lvCal7_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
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
            this.textBoxDy.InputType = QUADATIA.UI.InputType.NormalFloat;
            this.textBoxDy.Max = 1.7976931348623157E+308D;
            this.textBoxDy.Min = -2147483648D;
            this.textBoxDy.Name = "textBoxDy";
            this.textBoxDy.Sign = true;
            this.textBoxDy.Tag = "0";
            // 
            // textBoxSB
            // 
            this.textBoxSB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSB.CaptionText = null;
            this.textBoxSB.data = 0D;
            resources.ApplyResources(this.textBoxSB, "textBoxSB");
            this.textBoxSB.InputType = QUADATIA.UI.InputType.NormalFloat;
            this.textBoxSB.Max = 1.7976931348623157E+308D;
            this.textBoxSB.Min = -2147483648D;
            this.textBoxSB.Name = "textBoxSB";
            this.textBoxSB.Sign = true;
            this.textBoxSB.Tag = "0";
            // 
            // textBoxSL
            // 
            this.textBoxSL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSL.CaptionText = null;
            this.textBoxSL.data = 0D;
            resources.ApplyResources(this.textBoxSL, "textBoxSL");
            this.textBoxSL.InputType = QUADATIA.UI.InputType.NormalFloat;
            this.textBoxSL.Max = 1.7976931348623157E+308D;
            this.textBoxSL.Min = -2147483648D;
            this.textBoxSL.Name = "textBoxSL";
            this.textBoxSL.Sign = true;
            this.textBoxSL.Tag = "0";
            // 
            // textBoxDx
            // 
            this.textBoxDx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxDx.CaptionText = null;
            this.textBoxDx.data = 0D;
            resources.ApplyResources(this.textBoxDx, "textBoxDx");
            this.textBoxDx.InputType = QUADATIA.UI.InputType.NormalFloat;
            this.textBoxDx.Max = 1.7976931348623157E+308D;
            this.textBoxDx.Min = -2147483648D;
            this.textBoxDx.Name = "textBoxDx";
            this.textBoxDx.Sign = true;
            this.textBoxDx.Tag = "0";
            // 
            // textBoxName
            // 
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxName.CaptionText = null;
            this.textBoxName.data = 0D;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.InputType = QUADATIA.UI.InputType.General;
            this.textBoxName.Max = 0D;
            this.textBoxName.Min = 0D;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Sign = true;
            this.textBoxName.Tag = "0";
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            this.pnlPoints.Controls.Add(this.buttonDelete);
            this.pnlPoints.Controls.Add(this.buttonEdit);
            this.pnlPoints.Controls.Add(this.buttonAdd);
            this.pnlPoints.Controls.Add(this.lvCal7);
            resources.ApplyResources(this.pnlPoints, "pnlPoints");
            this.pnlPoints.Name = "pnlPoints";
            // 
            // pnlDetail
            // 
            this.pnlDetail.BoardColor = System.Drawing.Color.Black;
            this.pnlDetail.BoardLine = true;
            this.pnlDetail.Controls.Add(this.buttonTList);
            this.pnlDetail.Controls.Add(this.label5);
            this.pnlDetail.Controls.Add(this.textBoxDy);
            this.pnlDetail.Controls.Add(this.label1);
            this.pnlDetail.Controls.Add(this.textBoxSB);
            this.pnlDetail.Controls.Add(this.label4);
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
            // btnPoints
            // 
            this.btnPoints.BorderColor = System.Drawing.Color.Black;
            this.btnPoints.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleLine;
            this.btnPoints.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnPoints.ChangeCheckWhenClick = false;
            this.btnPoints.Checked = true;
            this.btnPoints.DrawFocusLine = false;
            resources.ApplyResources(this.btnPoints, "btnPoints");
            this.btnPoints.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Up;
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
            this.btnDetail.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.SingleLine;
            this.btnDetail.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Normal;
            this.btnDetail.ChangeCheckWhenClick = false;
            this.btnDetail.Checked = false;
            this.btnDetail.DrawFocusLine = false;
            resources.ApplyResources(this.btnDetail, "btnDetail");
            this.btnDetail.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Up;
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
            // ctl_Setting_CalcPlanePara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnPoints);
            this.Controls.Add(this.pnlPoints);
            this.Controls.Add(this.pnlDetail);
            resources.ApplyResources(this, "$this");
            this.Name = "ctl_Setting_CalcPlanePara";
            this.pnlPoints.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
