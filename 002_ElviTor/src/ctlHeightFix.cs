/*
 * Keeps a list of height control points, each with plane coordinates X and Y, a height H and a
 * second height Z, and fits a height correction model to the checked ones. Points come from typed
 * input, from the point list dialog or from the graph dialog. Add, edit and delete keep three
 * sequences aligned by index: _pointNameList, _calHList and the rows of lvHeight. Initialize
 * reloads the saved points from HeigthPoints.txt in the project path, and CloseCheck writes them
 * back in the same field order. Compute sends the checked points to Coord.GetHFixPar, adds a
 * residual column, and on confirmation stores the model in the project's conversion settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using QUADATIA.UI.Controls;
using QUADATIA.CoordLib;
using static ElviTor.Document;
using System.Text;

namespace ElviTor
{
    public partial class ctlHeightFix : UserControlEx, IClosecheckable
    {

        #region 变量
        /// <summary>
        /// Single working record: add and edit copy the numeric box values into it, then store it
        /// in _calHList.
        /// </summary>
        private QUADATIA.CoordLib.QUADATIACalusH _calH = new QUADATIACalusH();
        /// <summary>
        /// Point names, kept at the same index as _calHList and the rows of lvHeight. Every method
        /// that removes or inserts at an index must change all three, or later lookups by index
        /// fall out of step.
        /// </summary>
        private List<string> _pointNameList = new List<string>();
        /// <summary>
        /// Stored height records. The fitting loop, the residual loop and both file writers read
        /// lvHeight.Items[i] for each i of this list, so the list must not hold more entries than
        /// there are rows.
        /// </summary>
        private List<QUADATIA.CoordLib.QUADATIACalusH> _calHList = new List<QUADATIACalusH>();
        /// <summary>
        /// 是否进行过高程拟合。这种情况为显示拟合残差
        /// </summary>
        private bool _isComputed = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// Selecting the first fitting type at construction gives buttonCompute_Click a valid
        /// index, since it casts SelectedIndex + 1 to Coord.HFixEnum.
        /// </summary>
        public ctlHeightFix()
        {
            InitializeComponent();
            //ctlHeightFix的属性加载
            this.HeightFixType.SelectedIndex = 0;
        }
        #endregion

        #region 实现基类方法
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // All three sequences are cleared before reloading, so a repeated Initialize doesn't
            // append the saved points a second time. InitData then fills them from the file, and
            // InitiaNEZ relabels the axes.
            _pointNameList.Clear();
            _calHList.Clear();
            lvHeight.Items.Clear();
            InitData();
            InitiaNEZ();
        }

        #endregion

        /// <summary>
        /// 添加高程控制点
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            //点名必须输入且不为空
            if (this.textBoxName.Text.Length > 0 && this.textBoxx.Text.Length > 0 &&
                this.textBoxy.Text.Length > 0 && this.textBoxH.Text.Length > 0 && this.textBoxH84.Text.Length > 0)
            {
                // Only the length of the text is checked above; the numbers come from each box's
                // data property. H takes textBoxH and Z takes textBoxH84.
                _calH.X = this.textBoxx.data;
                _calH.Y = this.textBoxy.data;
                _calH.H = this.textBoxH.data;
                _calH.Z = this.textBoxH84.data;
                _calHList.Add(_calH);
               
                _pointNameList.Add(this.textBoxName.Text);

                // Row layout is name, X, Y, then the textBoxH84 text (Z) in column 3 and the
                // textBoxH text (H) in column 4. The fit later adds a residual as column 5. New
                // rows start checked, so they join the next fit.
                ListViewItem lvi = new ListViewItem(this.textBoxName.Text);
                lvi.SubItems.Add(this.textBoxx.Text);
                lvi.SubItems.Add(this.textBoxy.Text);
                lvi.SubItems.Add(this.textBoxH84.Text);
                lvi.SubItems.Add(this.textBoxH.Text);
                lvi.Checked = true;
                this.lvHeight.Items.Add(lvi);

            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }
        /// <summary>
        /// 编辑高程控制点
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Edits apply only to the first selected row, and its index is used for the name list,
            // the row and _calH list alike.
            if (this.lvHeight.SelectedIndices.Count > 0)
            {
                //点名必须输入且不为空
                if (this.textBoxName.Text.Length > 0 && this.textBoxx.Text.Length > 0 &&
                    this.textBoxy.Text.Length > 0 && this.textBoxH.Text.Length > 0 && this.textBoxH84.Text.Length > 0)
                {
                    _calH.X = this.textBoxx.data;
                    _calH.Y = this.textBoxy.data;
                    _calH.H = this.textBoxH.data;
                    _calH.Z = this.textBoxH84.data;

                    int index = this.lvHeight.SelectedIndices[0];
                    _pointNameList.RemoveAt(index);
                    _pointNameList.Insert(index, this.textBoxName.Text);
                    ListViewItem lvi = new ListViewItem(this.textBoxName.Text);
                    lvi.SubItems.Add(this.textBoxx.Text);
                    lvi.SubItems.Add(this.textBoxy.Text);
                    lvi.SubItems.Add(this.textBoxH84.Text);
                    lvi.SubItems.Add(this.textBoxH.Text);
                    //拟合后 ，领面会有删除和编辑的操作，这里需要将残差添加进去
                    if (_isComputed && lvHeight.Items[index].SubItems.Count > 5)
                    {
                        // After a fit, each row has six sub-items. Carrying the old residual over
                        // keeps column 5 present, and buttonCompute_Click reads that column for
                        // checked rows when it writes its result file.
                        lvi.SubItems.Add(lvHeight.Items[index].SubItems[5]);
                    }
                    // The check state is taken from the old row, so editing doesn't change which
                    // points take part in the fit.
                    lvi.Checked = this.lvHeight.Items[index].Checked;
                    // Removing and then inserting at the same index keeps the row's position, so
                    // the three sequences stay aligned.
                    this.lvHeight.Items.RemoveAt(index);
                    this.lvHeight.Items.Insert(index, lvi);

                    _calHList.RemoveAt(index);
                    _calHList.Insert(index, _calH);
                    
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }

            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// 删除高程控制点
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.lvHeight.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Properties.Resources.Msg_DelConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // After confirmation, the first selected row is removed at the same index from
                    // all three sequences.
                    int index = this.lvHeight.SelectedIndices[0];
                    _pointNameList.RemoveAt(index);
                    lvHeight.Items.RemoveAt(index);
                    
                    _calHList.RemoveAt(index);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_SelectWarning, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }



        /// <summary>
        /// 从点位表中选择控制点。
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            //点击列表按钮
            //从点位库中选择一个点
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                QUADATIA.Data.BLH B;
                double x = 0, y = 0;
                // A store point supplies its Blh84 coordinates and a control point its Blh. Any
                // other type shows a warning and leaves the input boxes unchanged.
                if (frmPointFromList.Instance.ReturnPt is QUADATIA.Data.StorePoint)
                {
                    QUADATIA.Data.StorePoint storePt = (frmPointFromList.Instance.ReturnPt as QUADATIA.Data.StorePoint);
                    B = storePt.Blh84;
                }
                else if (frmPointFromList.Instance.ReturnPt is QUADATIA.Data.ControlPoint)
                {
                    QUADATIA.Data.ControlPoint points = (frmPointFromList.Instance.ReturnPt as QUADATIA.Data.ControlPoint);
                    B = points.Blh;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_WrongTypePoint);
                    return;
                }
                //利用已知点计算H
                double H = B.H;
                // Btox turns latitude B and longitude L into plane x and y through the project's
                // conversion settings. The height box then gets B.H as read from the point.
                Document.ProjectData.PosConvert.Btox(B.B, B.L, ref H, ref x, ref y);
                //通过输入的坐标 高斯坐标 高程  赋值
                this.textBoxName.Text = frmPointFromList.Instance.ReturnPt.PointName;
                // A pick from the list fills the name and the textBoxH84 height.
                this.textBoxx.data = x;
                this.textBoxy.data = y;
                this.textBoxH84.data = B.H;
            }
        }
        /// <summary>
        /// 从图形库中选择控制点。
        /// </summary>         
        private void buttonGraph_Click(object sender, EventArgs e)
        {
            //点击图形按钮
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                QUADATIA.Data.BLH B;
                double x = 0, y = 0;
                if (frmPointFromGraph.Instance.SelectPt is QUADATIA.Data.StorePoint)
                {
                    QUADATIA.Data.StorePoint storePt = (frmPointFromGraph.Instance.SelectPt as QUADATIA.Data.StorePoint);
                    B = storePt.Blh84;
                }
                else if (frmPointFromGraph.Instance.SelectPt is QUADATIA.Data.ControlPoint)
                {
                    QUADATIA.Data.ControlPoint points = (frmPointFromGraph.Instance.SelectPt as QUADATIA.Data.ControlPoint);
                    B = points.Blh;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_WrongTypePoint);
                    return;
                }
                //利用已知点计算H
                double H = B.H;
                // Unlike buttonList_Click, the point's height goes to textBoxH and no name is set,
                // so the name box keeps whatever it held.
                Document.ProjectData.PosConvert.Btox(B.B, B.L, ref H, ref x, ref y);
                this.textBoxx.data = x;
                this.textBoxy.data = y;
                this.textBoxH.data = B.H;
            }
        }


        /// <summary>
        /// 进行高程拟合计算
        /// </summary>
        private void buttonCompute_Click(object sender, EventArgs e)
        {

            // Fitting type 1 needs at least 3 points and type 2 at least 6; type 0 has no minimum
            // here. This counts all stored points, checked or not, while GetHFixPar receives only
            // the checked ones.
            if ((this.HeightFixType.SelectedIndex == 1 && _calHList.Count < 3) || (this.HeightFixType.SelectedIndex == 2 && _calHList.Count < 6))
            {
                MessageBox.Show(Properties.Resources.Msg_PointNumLess);
            }
            else
            {
                List<QUADATIA.CoordLib.QUADATIACalusH> pList = new List<QUADATIACalusH>();
                for (int i = 0; i < this._calHList.Count; i++)
                {
                    // Checked rows decide which points enter the fit.
                    if (lvHeight.Items[i].Checked)
                    {
                        pList.Add(_calHList[i]);
                    }
                }
                // The fitted parameters are written into PanDatumPar.HPs through the ref argument.
                // The enum value is the combo index plus one, so index 2 becomes 3. If the fit
                // fails, the invalid-input message is shown instead.
                if (QUADATIA.CoordLib.Coord.GetHFixPar(pList.ToArray(), pList.Count, (Coord.HFixEnum)this.HeightFixType.SelectedIndex + 1, ref Document.ProjectData.PosConvert.PanDatumPar.HPs))
                {              
                    _isComputed = true;
                    List<double> v = new List<double>();
                    for (int i = 0; i < this._calHList.Count; i++)
                    {
                        QUADATIA.CoordLib.QUADATIACalusH calus = _calHList[i];
                        
                        // Residual is H minus (Z minus the model value at X, Y). For example, H
                        // 100.000, Z 120.000 and a model value of 19.900 give 100 - (120 - 19.9) =
                        // -0.100, shown with three decimals.
                        double h = calus.H - (this._calHList[i].Z - QUADATIA.CoordLib.Coord.HFixCalus((QUADATIA.CoordLib.Coord.HFixEnum)this.HeightFixType.SelectedIndex + 1, Document.ProjectData.PosConvert.PanDatumPar.HPs, this._calHList[i].X, this._calHList[i].Y));

                        // Each row is rebuilt from its five copied columns plus the new residual,
                        // which replaces any earlier one. Removing and inserting at i keeps the
                        // order.
                        ListViewItem lvi = new ListViewItem(lvHeight.Items[i].SubItems[0].Text);
                        lvi.SubItems.Add(lvHeight.Items[i].SubItems[1].Text);
                        lvi.SubItems.Add(lvHeight.Items[i].SubItems[2].Text);
                        lvi.SubItems.Add(lvHeight.Items[i].SubItems[3].Text);
                        lvi.SubItems.Add(lvHeight.Items[i].SubItems[4].Text);
                        lvi.SubItems.Add(h.ToString("0.000"));
                        lvi.Checked = lvHeight.Items[i].Checked;
                        lvHeight.Items.RemoveAt(i);

                        lvHeight.Items.Insert(i, lvi);

                        // Residuals are shown for every row, but only checked rows go into v. The
                        // result dialog receives v together with the parameters and the model
                        // number.
                        if (lvHeight.Items[i].Checked)
                        {
                            v.Add(h);
                        }

                    }
                    frmCalHResult frmCalHResult = new frmCalHResult(Document.ProjectData.PosConvert.PanDatumPar.HPs, v, this.HeightFixType.SelectedIndex + 1);
                    frmCalHResult.Boss = this;
                    if (frmCalHResult.ShowDialog() == DialogResult.OK)
                    {
                        // The model is recorded only when the result dialog returns OK:
                        // HeightModel becomes 1, HFixModel becomes the combo index plus one, and
                        // Set applies the settings.
                        Document.ProjectData.PosConvert.PanDatumPar.HeightModel = 1;
                        Document.ProjectData.PosConvert.PanDatumPar.HFixModel = this.HeightFixType.SelectedIndex + 1;
                        Document.ProjectData.PosConvert.Set(this);
                        // File.CreateText overwrites any earlier file. Each line holds the name,
                        // X, Y, Z, H and the residual text from column 5, for checked rows only. Z
                        // comes before H here, the reverse of the order in HeigthPoints.txt.
                        StreamWriter sw = File.CreateText(Document.EnvironmentSet.PointLibraryPath + "HeigthFitPoints.txt1");
                       

                        for (int i = 0; i < this._calHList.Count; i++)
                        {
                            if (lvHeight.Items[i].Checked)
                            {
                                sw.WriteLine("{0},{1},{2},{3},{4},{5}", lvHeight.Items[i].SubItems[0].Text, _calHList[i].X, _calHList[i].Y, _calHList[i].Z, _calHList[i].H, lvHeight.Items[i].SubItems[5].Text);
                            }
                        }
                        sw.Close();
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                }
            }
        }
        /// <summary>
        /// 显示点名，点号坐标 高程
        /// </summary>
        private void lvHeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            int count = this.lvHeight.SelectedIndices.Count;
            if (count > 0)
            {
                // The first selected row's columns go back into the input boxes, column 3 to
                // textBoxH84 and column 4 to textBoxH, matching the layout from buttonAdd_Click.
                // Only Text is set here, not data.
                int itemIndex = this.lvHeight.SelectedIndices[0];
                ListViewItem lvi = this.lvHeight.Items[itemIndex];
                this.textBoxName.Text = lvi.SubItems[0].Text;
                this.textBoxx.Text = lvi.SubItems[1].Text;
                this.textBoxy.Text = lvi.SubItems[2].Text;
                this.textBoxH84.Text = lvi.SubItems[3].Text;
                this.textBoxH.Text = lvi.SubItems[4].Text;
            }
        }

        #region 实现 IClosecheckable 成员

        /// <summary>
        /// 关闭之前检查
        /// </summary>
        public bool CloseCheck()
        {
            // Every point is written, checked or not, as name, X, Y, H, Z and a check flag of 1 or
            // 0, the order InitData reads. FileMode.Create truncates an existing file, and the
            // method returns true.
            string fileName = EnvironmentSet.ProjectPath + "HeigthPoints.txt";
            FileStream fs = new FileStream(fileName, FileMode.Create);
            fs.Seek(0, SeekOrigin.Begin);
            StreamWriter m_streamWriter = new StreamWriter(fs, Encoding.Default);
            for (int i = 0; i < _calHList.Count; i++)
            {
                m_streamWriter.WriteLine("{0},{1},{2},{3},{4},{5}", _pointNameList[i], _calHList[i].X, _calHList[i].Y, _calHList[i].H, _calHList[i].Z,lvHeight.Items[i].Checked?1:0);
            }
            m_streamWriter.Flush();
            m_streamWriter.Close();
            fs.Close();

            return true;
        }

        #endregion

        /// <summary>
        /// 从工程目录下的高程点文件中读取控制点，并加载到列表中
        /// </summary>
        private void InitData()
        {
            // If the file is missing, the list stays empty.
            string fileName = EnvironmentSet.ProjectPath + "HeigthPoints.txt";
            if (File.Exists(fileName))
            {
                StreamReader m_streamReader = new StreamReader(fileName, Encoding.Default);
                string strData = string.Empty;
                QUADATIACalusH calH = new QUADATIACalusH();
                List<bool> bList = new List<bool>();
                while (m_streamReader.Peek() != -1)
                {
                    strData = m_streamReader.ReadLine();
                    string[] strPrm = strData.Split(',');
                    // Lines without exactly six comma-separated fields are skipped, and a
                    // non-numeric field makes double.Parse or int.Parse throw. Any flag other than
                    // 1 loads the row unchecked.
                    if (strPrm.Length == 6)
                    {
                        _pointNameList.Add(strPrm[0]);
                        calH.X = double.Parse(strPrm[1]);
                        calH.Y = double.Parse(strPrm[2]);
                        calH.H = double.Parse(strPrm[3]);
                        calH.Z = double.Parse(strPrm[4]);
                        _calHList.Add(calH);
                        bool isCheck = (int.Parse(strPrm[5]) == 1) ? true : false;
                        bList.Add(isCheck);
                    }
                }
                m_streamReader.Close();
                // Rows are built only after the whole file is read, from the parsed numbers
                // through ToString, so the text shown can differ in format from the file.
                for (int i = 0; i < _calHList.Count; i++)
                {

                    ListViewItem lvi = new ListViewItem(_pointNameList[i]);
                    lvi.SubItems.Add(_calHList[i].X.ToString());
                    lvi.SubItems.Add(_calHList[i].Y.ToString());
                    lvi.SubItems.Add(_calHList[i].Z.ToString());
                    lvi.SubItems.Add(_calHList[i].H.ToString());
                    lvi.Checked = bList[i];
                    this.lvHeight.Items.Add(lvi);

                }
            }
        }

        private void InitiaNEZ()
        {
            // Axis labels and column headers follow SurveySet.IsShowXYH, and column 4 gets a fixed
            // header in either case.
            this.label1.Text = NEZcoordinate.XtoN(SurveySet.IsShowXYH);
            this.label2.Text = NEZcoordinate.YtoE(SurveySet.IsShowXYH);
            this.label4.Text = Properties.Resources.Txt_NEZ_SourceH;
            this.label3.Text = Properties.Resources.Txt_NEZ_TargetH;
            lvHeight.Columns[1].Text = NEZcoordinate.ListViewXtoN(SurveySet.IsShowXYH);
            lvHeight.Columns[2].Text = NEZcoordinate.ListViewYtoE(SurveySet.IsShowXYH);
            lvHeight.Columns[3].Text = NEZcoordinate.ListViewHtoZ(SurveySet.IsShowXYH);
            if (SurveySet.IsShowXYH)
            {
                lvHeight.Columns[4].Text = "仪器高H";

            }
            else
            {
                lvHeight.Columns[4].Text = "仪器高H84";
            }
        }

        /// <summary>
        /// 注册快捷键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Shortcut keys are A to add, E to edit, D or Delete to delete, and Shift+Enter to
            // compute.
            this.AddKey(buttonAdd, Keys.A, buttonAdd_Click);
            this.AddKey(buttonEdit, Keys.E, buttonEdit_Click);
            this.AddKey(buttonDelete, Keys.D, buttonDelete_Click);
            this.AddKey(buttonDelete, Keys.Delete, buttonDelete_Click);
            this.AddKey(buttonCompute, Keys.Shift | Keys.Enter, buttonCompute_Click);
        }
    }
}
