/*
 * Shows the current document's cross-section points in a four-column list (name, station, offset,
 * height) and lets the user edit, delete, create, load and export them. Initialize copies the
 * document's points into listCS, grouped by station, and RefreshlvCS rebuilds the list rows from
 * listCS. Row indices in lvCS are treated as positions in listCS, so edit and delete change
 * listCS, the document's list and the rows together, then save the document file. After each
 * action UpdateButtonsEnabled enables edit and remove only when a row is selected, and export only
 * when listCS holds points.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
using System.IO;
using CoordinateGeometry;
namespace ElviTor {
    public partial class ctl_Project_CrossSectionTable : UserControlEx {
        /// <summary>
        /// 构造函数
        /// 因为需要Document初始化，所以在User第一次打开的时候进行初始化
        /// </summary>
        public ctl_Project_CrossSectionTable() {
            this.InitializeComponent();
            // The field starts as true, so setting it false here is what makes the first
            // Initialize call add the column headers and hook the selection event exactly once.
            this.Initialized = false;
        }

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize() {
            // Headers and the event hook are added only on the first call; the data reload below
            // runs on every call.
            if (!this.Initialized) {
                #region 添加表头
                // Column order is name, station, offset, height; RefreshlvCS and btnUpdate_Click
                // add sub-items in this same order.
                lvCS.AddColHeader(new subItem("DMX", 85));
                lvCS.AddColHeader(new subItem(Properties.Resources.TxtStation, 85));
                lvCS.AddColHeader(new subItem(Properties.Resources.Txt_Offset, 70));
                lvCS.AddColHeader(new subItem(Properties.Resources.Txt_Height, 70));
                lvCS.SelectedIndexChanged += new CustomListView.dSelectIndexChanged(lvCS_SelectedIndexChanged);
                #endregion
                this.Initialized = true;
            }
            // StationList items are cast to Double one by one, so each entry must hold a numeric
            // station.
            var listStations = Document.ProjectData.ListCrossSection.StationList;
            // The document's recount-by-station setting is switched off while points are read
            // station by station, and its previous value is put back at the end of this method.
            bool bPreIsReCountCrossPtByStation = Document.SurveySet.IsReCountCrossPtByStation;
            Document.SurveySet.IsReCountCrossPtByStation = false;
            // Both lists are cleared first so repeated Initialize calls do not duplicate rows.
            listCS.Clear();
            listPoints.Clear();
            foreach (var item in listStations) {
                var sta = (Double)item;
                var blockPts = Document.ProjectData.ListCrossSection.GetPointsByStation(sta);
                // Each station's block is sorted by the point type's own ordering before it is
                // appended, so rows stay grouped by station in StationList order.
                blockPts.Sort();
                listCS.AddRange(blockPts);
                listPoints.AddRange(blockPts);
            }
            this.RefreshlvCS();
            Document.SurveySet.IsReCountCrossPtByStation = bPreIsReCountCrossPtByStation;
        }
        #endregion

        /// <summary>
        /// Set to false by the constructor; Initialize sets it back to true after the one-time
        /// setup.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// 当前断面数据
        /// </summary>
        CrossSectionPointCollection listCS = new CrossSectionPointCollection();
        /// <summary>
        /// A second list of the same points; the INI export refills it from listCS so the export
        /// follows the displayed order.
        /// </summary>
        List<CrossSectionPoint> listPoints = new List<CrossSectionPoint>();
        #region 事件
        /// <summary>
        /// 更新点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e) {
            // Only the first selected row is edited; the button is enabled only while
            // SelectRowIndex is above -1.
            int index = lvCS.SelectRowIndexList[0];
            // The point's position in the document list is found before the dialog, so the edited
            // point replaces the original in the same place.
            var find = Document.ProjectData.ListCrossSection.IndexOf(listCS[index]);
            if (frmCrossSectionPointEdit.Instance.ShowDialog(this, listCS[index]) == DialogResult.OK) {
                // Remove-then-insert at the same index in both lists keeps the row order and the
                // file order unchanged.
                listCS.RemoveAt(index);
                listCS.Insert(index, frmCrossSectionPointEdit.Instance.EditPt);
                Document.ProjectData.ListCrossSection.RemoveAt(find);
                Document.ProjectData.ListCrossSection.Insert(find, frmCrossSectionPointEdit.Instance.EditPt);
                // The change is written to the cross-section file right away.
                Document.ProjectData.ListCrossSection.SaveFile();
                // The row is rebuilt with the same three-decimal format as RefreshlvCS; for
                // example, station 12.5 shows as "12.500".
                var newItem = new CustomListViewItem(frmCrossSectionPointEdit.Instance.EditPt.PointName);
                newItem.Add(frmCrossSectionPointEdit.Instance.EditPt.Station.ToString("0.000"));
                newItem.Add(frmCrossSectionPointEdit.Instance.EditPt.DistanceOfCenter.ToString("0.000"));
                newItem.Add(frmCrossSectionPointEdit.Instance.EditPt.Xyh.h.ToString("0.000"));
                lvCS.RemoveAt(index);
                lvCS.Insert(index, newItem);
            }
        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e) {
            // For a single selection the prompt includes the point name taken from column 0 of
            // that row.
            int index = this.lvCS.SelectRowIndex;
            if (lvCS.SelectRowIndexList.Count == 1) {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + lvCS[index, 0], Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                    return;
                }
            } else {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1+Properties.Resources.TxtSelectPoints, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                    return;
                }
            }
            // Points are collected before anything is removed, because removing from listCS would
            // shift the indices of the later selected rows.
            List<CrossSectionPoint> liPt = new List<CrossSectionPoint>();
            for (int i = 0; i < lvCS.SelectRowIndexList.Count; i++) {
                index = lvCS.SelectRowIndexList[i];
                liPt.Add(this.listCS[index]);
            }
            // Each point is removed from both the local list and the document list, then the
            // document file is saved once.
            foreach (var item in liPt) {
                this.listCS.Remove(item);
                Document.ProjectData.ListCrossSection.Remove(item);
            }
            Document.ProjectData.ListCrossSection.SaveFile();
            // Rows are removed as one run starting at SelectRowIndex, with a length equal to the
            // number of selected rows.
            lvCS.RemoveRange(lvCS.SelectRowIndex, lvCS.SelectRowIndexList.Count);
            // index holds the last selected index from the loop; for example, with rows 3 and 4
            // selected, index ends as 4 and row 3 is selected after removal.
            if (index - 1 > -1) {
                lvCS.SelectRowIndex = index - 1;//选中前一个
                lvCS.EnSureVisible(index - 1);
            } else {
                lvCS.SelectRowIndex = -1;//删除完毕
            }
            this.UpdateButtonsEnabled();
        }
        /// <summary>
        /// 新建文件点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileNew_Click(object sender, EventArgs e) {
            FileDialogResult CofigPath = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, false, false, Properties.Resources.Txt_FileFilter_CSFile,Properties.Resources.Txt_File_New+Properties.Resources.Txt_Caption_CSFile, ref CofigPath);
            if (dr == DialogResult.OK) {
                // Only a path that does not exist yet is accepted; an existing file shows a
                // message and nothing is created.
                if (File.Exists(CofigPath.SelectedFileFullPath)) {
                    MessageBox.Show(Properties.Resources.Msg_DMXPoint);
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // The document list gets the new file, and the view is emptied; RefreshlvCS then
                // shows the new file's name.
                Document.ProjectData.ListCrossSection.CreateFile(CofigPath.SelectedFileFullPath);
                this.listCS.Clear();
                this.RefreshlvCS();
            }
            // The cursor is reset and the buttons are updated on every path, including a cancelled
            // dialog.
            Cursor.Current = Cursors.Default;
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// 读取文件按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileLoad_Click(object sender, EventArgs e) {
            FileDialogResult CofigPath = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_CSFile,Properties.Resources.Txt_File_Open+Properties.Resources.Txt_Caption_CSFile, ref CofigPath);
            if (dr == DialogResult.OK) {
                Cursor.Current = Cursors.WaitCursor;
                // The document list is emptied before loading, so a failed load leaves it empty.
                Document.ProjectData.ListCrossSection.Clear();
                string fileName = CofigPath.SelectedFileFullPath;
                // The path is split after the last backslash into its folder and file name.
                int sp = fileName.LastIndexOf('\\') + 1;
                string filePath = fileName.Substring(0, sp);
                string name = fileName.Substring(sp);
                DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                // A file whose folder's parent is the project path is loaded in place; any other
                // file is first copied into the point library folder and loaded from that copy.
                if (dirInfo.Parent == null || !dirInfo.Parent.FullName.Equals(Document.EnvironmentSet.ProjectPath)) {
                    string CopyFileTo = Document.EnvironmentSet.PointLibraryPath + '\\' + name;
                    if (File.Exists(CopyFileTo)) {
                        // If the name is taken, a time suffix goes before the last dot; for
                        // example, "a.txt" at 14:05:09 becomes "a_14_05_09.txt".
                        CopyFileTo = CopyFileTo.Insert(CopyFileTo.LastIndexOf('.'), DateTime.Now.ToString("_HH_mm_ss"));
                    }
                    File.Copy(fileName, CopyFileTo);
                    fileName = CopyFileTo;
                }
                Document.ProjectData.ListCrossSection.FileFullPath = fileName;
                Document.ProjectData.ListCrossSection.LoadFile();
                this.listCS.Clear();
                // listCS takes the loaded points in file order, unlike Initialize, which groups
                // them by station.
                this.listCS.AddRange(Document.ProjectData.ListCrossSection);
                RefreshlvCS();
            }
            Cursor.Current = Cursors.Default;
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// 导出文件按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileExport_Click(object sender, EventArgs e) {
            FileDialogResult result = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, false, Properties.Resources.Txt_FileFiler_DMX,Properties.Resources.Txt_CrossSection_Title, ref result);
            if (dr == DialogResult.OK) {
                // Filter indices 0 to 3 build a cross-section export whose format is chosen by the
                // index; index 4 writes a custom point list.
                switch (result.SelectedFilterIndex) {
                    case 0: case 1: case 2: case 3:
                        #region cross
                        {
                            CrossSection cs = new CrossSection();
                            var list = Document.ProjectData.ListCrossSection.StationList;
                            // Stations are sorted ascending so sections are written in station
                            // order.
                            list.Sort();
                            var cp = new frmCrossPtSetting();
                            cp.Boss = this;
                            // Cancelling the settings dialog reports a write failure and returns
                            // without updating the buttons.
                            if (cp.ShowDialog() == DialogResult.Cancel) {
                                MessageBox.Show(Properties.Resources.Msg_WriteFileFailed);
                                return;
                            }
                            for (int i = 0; i < list.Count; i++) {
                                var blockPts = Document.ProjectData.ListCrossSection.GetPointsByStation(list[i]);
                                var center = blockPts.GetCenter();
                                // Stations whose point block yields no center are skipped and get
                                // no section.
                                if (center == null) {
                                    continue;
                                }
                                // One section per station, placed at the center point's
                                // coordinates; each point becomes a node carrying its offset from
                                // the center as D.
                                var csS1 = new CrossSectionSOne();
                                csS1.Station = list[i].ToString();
                                csS1.X = center.Xyh.x;
                                csS1.Y = center.Xyh.y;
                                csS1.H = center.Xyh.h;
                                foreach (var item in blockPts) {
                                    var csn = new CrossSectionNode();
                                    csn.Name = item.PointName;
                                    csn.X = item.Xyh.x;
                                    csn.Y = item.Xyh.y;
                                    csn.H = item.Xyh.h;
                                    csn.D = item.DistanceOfCenter;
                                    csS1.RawData.Add(csn);
                                }
                                cs.ListData.Add(csS1);
                            }
                            // Computation runs on the assembled sections before they are saved;
                            // Save2File's boolean result decides which message is shown.
                            cs.CalculateWithDKnown();
                            if (cs.Save2File(result.SelectedFileFullPath, result.SelectedFilterIndex)) {
                                MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                            } else {
                                MessageBox.Show(Properties.Resources.Msg_WriteFileFailed);
                            }
                            break;
                        }
                    #endregion
                    case 4:
                        #region ini
                        {
                            // listPoints is refilled from listCS so the export follows the current
                            // list order.
                            this.listPoints.Clear();
                            listPoints.AddRange(listCS);
                            Cursor.Current = Cursors.Default;
                            // The export is started by constructing CustomOutPut with the points,
                            // the target path and this control; no reference to it is kept.
                            new CustomOutPut<CrossSectionPoint>(listPoints, result.SelectedFileFullPath, this);
                            break;
                        }
                    #endregion
                }
            }
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// ListViewPt选择索引改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvCS_SelectedIndexChanged(object sender, EventArgs e) {
            // Selection changes re-evaluate the button state only.
            UpdateButtonsEnabled();
        }
        #endregion

        #region  方法
        /// <summary>
        /// 刷洗lvCS
        /// </summary>
        private void RefreshlvCS() {
            Cursor.Current = Cursors.WaitCursor;
            // Existing rows are cleared and the view is repositioned before the new rows are added
            // in one batch.
            lvCS.ItemsClear();
            lvCS.Reposition();
            List<CustomListViewItem> liLvPt = new List<CustomListViewItem>();
            foreach (var pt in listCS) {
                CustomListViewItem item = new CustomListViewItem(pt.PointName);
                item.Add(pt.Station.ToString("0.000"));
                item.Add(pt.DistanceOfCenter.ToString("0.000"));
                item.Add(pt.Xyh.h.ToString("0.000"));
                liLvPt.Add(item);
            }
            lvCS.Add(liLvPt);
            // The first row is selected when any rows exist, otherwise the selection is cleared to
            // -1.
            if (lvCS.LvItemCount > 0) {
                lvCS.SelectRowIndex = 0;
            } else {
                lvCS.SelectRowIndex = -1;
            }
            //强制重绘（隐式影藏的时候在重绘以下，不然被影藏的控件没有重绘）
            lvCS.Invalidate();
            // The match is the trailing name of letters, digits and underscores plus the
            // extension; for example, "cs_01.txt" matches whole, while "a-b.txt" yields "b.txt".
            // When nothing matches, a fixed prompt text is shown instead.
            var ms = System.Text.RegularExpressions.Regex.Match(Document.ProjectData.ListCrossSection.FileFullPath, @"([a-zA-Z_0-9]*)\.\w*$");
            if (ms.Success)
                this.tbName.Text = ms.Value;
            else
                this.tbName.Text = "请选择断面文件!";
            Cursor.Current = Cursors.Default;
            UpdateButtonsEnabled();
        }
        /// <summary>
        /// 更新按钮激活状态
        /// </summary>
        private void UpdateButtonsEnabled() {
            // Remove and update share one rule: a row must be selected.
            btnRemove.Enabled = btnUpdate.Enabled = this.lvCS.SelectRowIndex > -1;
            // Export needs at least one point in listCS.
            btnFileExport.Enabled = listCS.Count > 0;
        }
        /// <summary>
        /// 注册快捷键
        /// </summary>
        protected override void RegistAccelerator() {

            //删除赋值
            base.AddKey(btnRemove, Keys.D, new EventHandler(btnRemove_Click), Properties.Resources.TxtDescription_Delete);
            //新建
            base.AddKey(btnFileNew, Keys.N, new EventHandler(btnFileNew_Click), Properties.Resources.TxtDescription_File);
            //删除
            base.AddKey(btnRemove, Keys.Delete, new EventHandler(btnRemove_Click), Properties.Resources.TxtDescription_Delete);

            //表格方向快捷
            base.AddKey(lvCS, Keys.Left, lvCS.MoveLeft);
            // Together with Left above, the arrow keys move the list's cell selection; D and
            // Delete are both bound to btnRemove_Click.
            base.AddKey(lvCS, Keys.Right, lvCS.MoveRight);
            base.AddKey(lvCS, Keys.Up, lvCS.MoveUp);
            base.AddKey(lvCS, Keys.Down, lvCS.MoveDown);
        }
        #endregion
    }
}
