/*
 * Shows the project's store-point library as a paged list with buttons to edit, delete, filter,
 * create, load and export points. The working list listPoints is filled from
 * Document.ProjectData.ListStore, and RefreshList draws one page of it at a time, newest point at
 * the top; page_start then lets a row index be mapped back to a list index. The page box tbPage
 * drives the display, because its TextChanged handler redraws the page, so code that sets its text
 * detaches that handler when it wants only one redraw. Edits and deletions go into the library,
 * are written with SaveFile, and then the list view rows are patched to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ElviTor
{
    public partial class ctl_Project_StoreLib : QUADATIA.UI.Controls.UserControlEx
    {
        /// <summary>
        /// Filter dialog settings kept between searches: btnSearch_Click hands them back to each
        /// new frmPointFilter and stores them again only when the dialog returns OK. Inside
        /// btnFileExport_Click, locals named fs and fc are file streams that hide these fields.
        /// </summary>
        private string[] fs;
        private bool[] fc;
        /// <summary>
        /// Index in listPoints of the first point on the page shown now, set by RefreshList. Rows
        /// are listed in reverse, so row r maps to page_start + LvItemCount - 1 - r.
        /// </summary>
        public int page_start;

        #region int page_size ... 每页点信息个数,只读

        /// <summary>
        /// 每页点信息个数
        /// </summary>
        public readonly int page_size = 100;
        #endregion

        #region int page_count ... 总页数
        /// <summary>
        /// 总页数
        /// </summary>
        public int page_count
        {
            get
            {
                // Rounds up: 250 points give (250 + 99) / 100 = 3 pages, 100 give 1, and an empty
                // list gives 0.
                return (listPoints.Count + page_size - 1) / page_size;
            }
        }
        #endregion

        #region int CurPage ... 当前页
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurPage
        {
            get
            {
                // Parsing goes through double and truncates, so text such as "3.0" still reads as
                // page 3.
                return (int)double.Parse(tbPage.Text);
            }
        }
        #endregion

        #region List<QUADATIA.Data.StorePoint> listPoints ... 点库中的坐标
        /// <summary>
        /// 点库中的坐标
        /// </summary>
        private List<QUADATIA.Data.StorePoint> listPoints = new List<QUADATIA.Data.StorePoint>();
        #endregion

        #region Initialized ... 是否已初始化
        /// <summary>
        /// 是否已初始化
        /// </summary>
        private bool Initialized = true;
        #endregion

        #region ctl_Project_StoreLib() ... 构造工程库
        /// <summary>
        /// 构造工程库
        /// </summary>
        public ctl_Project_StoreLib()
        {
            // Initialized starts true and is cleared only after InitializeComponent, so a call to
            // Initialize during that step skips the header setup. Once this constructor has run,
            // the headers are added by the first Initialize that follows.
            InitializeComponent();
            Initialized = false;
        }
        #endregion

        #region void Initialize() ... 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            //listviewPoints初始化表头
            if (!Initialized)
            {
                // These two headers follow the seven columns set in the designer, giving the nine
                // columns that newItem fills.
                listviewPoints.AddColHeader(new QUADATIA.UI.Controls.subItem(Properties.Resources.Txt_Mileage, 80));
                listviewPoints.AddColHeader(new QUADATIA.UI.Controls.subItem(Properties.Resources.Txt_Description, 80));
                // Guarded by the Initialized flag, so repeated Initialize calls neither add the
                // columns again nor attach this handler a second time.
                listviewPoints.SelectedIndexChanged += new QUADATIA.UI.Controls.CustomListView.dSelectIndexChanged(listviewPoints_SelectedIndexChanged);
                Initialized = true;
            }

            // Rebuilds the working list from the library on every Initialize, which also discards
            // any filter applied through btnSearch_Click.
            listPoints.Clear();
            listPoints.AddRange(Document.ProjectData.ListStore);
            tbPage.Min = 1;
            tbPage.Max = page_count;
            // The handler is detached so that setting the text does not redraw. The explicit
            // RefreshList below then draws the list once, on the last page, where the newest
            // points are.
            this.tbPage.TextChanged -= new EventHandler(tbPage_TextChanged);
            tbPage.Text = page_count.ToString();
            this.PtLibPath.Text = string.Format(Properties.Resources.TxtPageDescription, tbPage.Text, tbPage.Max, Document.ProjectData.ListStore.FileName);
            this.tbPage.TextChanged += new EventHandler(tbPage_TextChanged);

            // tbPage.data carries the page number just set through Text. With an empty library,
            // RefreshList clears the list instead of drawing a page.
            RefreshList(tbPage.data);
            //
            CheckButtonEnabled();
            //
            InitiaNEZ();
        }
        #endregion

        #region void listviewPoints_SelectedIndexChanged(object sender, EventArgs e) ... 表格点击之后的处理函数
        /// <summary>
        /// 表格点击之后的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listviewPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same rule as CheckButtonEnabled: edit and delete need a selected row, and
            // export needs at least one point.
            bool isV = listviewPoints.SelectRowIndex > -1;
            btnRemove.Enabled = btnUpdate.Enabled = isV;
            btnFileExport.Enabled = listPoints.Count > 0;
        }
        #endregion

        #region void buttonPrevious_Click(object sender, EventArgs e) ... 上一页
        /// <summary>
        /// 换页处理――上一页
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Wraps around, so going back from page 1 lands on the last page (tbPage.Max).
            if (tbPage.data == 1)
            {
                tbPage.data = tbPage.Max;
                return;
            }

            tbPage.data = tbPage.data - 1;
        }
        #endregion

        #region void buttonNext_Click(object sender, EventArgs e) ... 下一页
        /// <summary>
        /// 换页处理――下一页
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Wraps around, so going forward from the last page lands on page 1.
            if (tbPage.data == tbPage.Max)
            {
                tbPage.data = 1;
                return;
            }

            tbPage.data = tbPage.data + 1;
        }
        #endregion

        #region void btnUpdate_Click(object sender, EventArgs e) ... 编辑
        // 编辑
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Maps the selected row back to a list index. For example, with 250 points on page 3,
            // page_start is 200 and 50 rows are shown, so row 0 gives 200 + 50 - 1 - 0 = 249, the
            // newest point.
            int idx = page_start + listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            // A clone is taken before the editor opens, so the cancel branch has a copy to put
            // back.
            QUADATIA.Data.StorePoint pt = (listPoints[idx] as QUADATIA.Data.HDPoint).Clone() as QUADATIA.Data.StorePoint;

            // The editor is a shared instance, so its caption and IsEdit flag are saved here and
            // restored after the dialog whatever its result.
            string tmpLabel = frmStorePointEditor.Instance.LabelCaption;
            frmStorePointEditor.Instance.LabelCaption = Properties.Resources.TxtDescription_Edit + "" + Properties.Resources.Txt_StorePoint;
            frmStorePointEditor.Instance.IsEdit = true;
            if (frmStorePointEditor.Instance.ShowDialog(listPoints[idx], this) == DialogResult.OK)
            {
                // On OK the library file is saved first. The row is then rebuilt from
                // listPoints[idx] at the same position, so the table shows the edited values.
                Document.ProjectData.ListStore.SaveFile();
                listviewPoints.RemoveAt(listviewPoints.SelectRowIndex);
                listviewPoints.Insert(listviewPoints.SelectRowIndex, newItem(listPoints[idx]));
            }
            else
            {
                // On cancel the clone replaces the entry in the library and in this screen's list;
                // the list row stays as it was.
                Document.ProjectData.ListStore[Document.ProjectData.ListStore.IndexOf(listPoints[idx])] = pt;
                listPoints.RemoveAt(idx);
                listPoints.Insert(idx, pt);
            }
            frmStorePointEditor.Instance.IsEdit = false;
            frmStorePointEditor.Instance.LabelCaption = tmpLabel;
        }

        #endregion

        #region void btnRemove_Click(object sender, EventArgs e) ... 删除
        // 删除
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The page count before deletion, compared below to decide whether the page must be
            // redrawn.
            int pc = page_count;
            int idx = page_start + listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            // A single selection shows the point's name in the confirmation. Several selected rows
            // get a generic message, and answering No leaves everything unchanged.
            if (listviewPoints.SelectRowIndexList.Count == 1)
            {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.Txt_StorePtDlt + "\r\n" + listPoints[idx].PointName,
                    Properties.Resources.Msg_Title_Warning, System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;
            }
            else if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.TxtSelectPoints, Properties.Resources.Msg_Title_Warning, System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            // Points are collected by reference before anything is removed, so the row-to-index
            // mapping is not disturbed by earlier removals.
            List<QUADATIA.Data.StorePoint> tmpList = new List<QUADATIA.Data.StorePoint>();
            for (int i = 0; i < listviewPoints.SelectRowIndexList.Count; i++)
            {
                idx = page_start + listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndexList[i];
                tmpList.Add(listPoints[idx]);
            }

            foreach (QUADATIA.Data.StorePoint item in tmpList)
            {
                // The removal goes by reference, so it finds the same objects in the library even
                // though listPoints may be a filtered copy.
                Document.ProjectData.ListStore.Remove(item);
            }
            Document.ProjectData.ListStore.SaveFile();

            // The list view drops a run of rows from the selected row. listPoints drops a run of
            // the same length starting at idx, which by now holds the index computed for the last
            // entry in SelectRowIndexList.
            listviewPoints.RemoveRange(listviewPoints.SelectRowIndex, listviewPoints.SelectRowIndexList.Count);
            listPoints.RemoveRange(idx, listviewPoints.SelectRowIndexList.Count);

            tbPage.Min = 1;

            // The page box range never falls below 1, even when the library is now empty and
            // page_count is 0.
            tbPage.Max = page_count == 0 ? 1 : page_count;


            if (idx - 1 > -1)
            {
                // The row above the deleted one is captured before any redraw, because RefreshList
                // resets the selection to row 0.
                int tmp = listviewPoints.SelectRowIndex - 1;
                // A redraw happens only when the number of pages changed; otherwise the rows
                // already removed above are left as they are.
                if (tbPage.Max != pc) this.tbPage_TextChanged(this, new EventArgs());

                listviewPoints.SelectRowIndex = tmp;
                listviewPoints.EnSureVisible(listviewPoints.SelectRowIndex);
            }
            else
            {
                // When idx is 0 no earlier point exists to select, so the selection is cleared and
                // edit and delete become disabled.
                listviewPoints.SelectRowIndex = -1;
            }
            CheckButtonEnabled();
        }
        #endregion

        #region void btnSearch_Click(object sender, EventArgs e) ... 搜索
        // 搜索
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The dialog works on a copy of the whole library, so each search starts from all
            // points and not from the last result.
            List<QUADATIA.Data.StorePoint> fpoints = new List<QUADATIA.Data.StorePoint>();
            fpoints.AddRange(Document.ProjectData.ListStore);

            frmPointFilter pointFilter = new frmPointFilter(fpoints);
            pointFilter.Boss = this.Parent;
            // On the first search the dialog's own default settings are adopted. Later searches
            // restore the settings saved from the last accepted search.
            if (fs == null)
            {
                fs = pointFilter.fs;
                fc = pointFilter.fc;
            }
            else
            {
                pointFilter.fs = fs;
                pointFilter.fc = fc;
            }
            if (pointFilter.ShowDialog() == DialogResult.OK)
            {
                listPoints.Clear();
                // The list that was passed to the dialog becomes the working list, so the table
                // shows whatever the dialog left in it.
                listPoints = fpoints;

                tbPage.Min = 1;
                tbPage.Max = page_count == 0 ? 1 : page_count;
                // Jumps to the last page of the result. The handler stays attached here, so the
                // page can be drawn both through TextChanged and by the RefreshList call that
                // follows.
                tbPage.Text = ((int)tbPage.Max).ToString();
                RefreshList(page_count);
                //
                CheckButtonEnabled();

                // Settings are stored only on OK, so a cancelled search keeps the earlier filter.
                fs = pointFilter.fs;
                fc = pointFilter.fc;
            }
        }
        #endregion

        #region void tbPage_TextChanged(object sender, EventArgs e) ... 页变化的事件处理函数
        /// <summary>
        /// 页变化的事件处理函数
        /// </summary>
        private void tbPage_TextChanged(object sender, EventArgs e)
        {
            tbPage.Text = tbPage.Text;
            // The caption is built from the resource format, filled with the current page, the
            // page count and the library's file name.
            this.PtLibPath.Text = string.Format(Properties.Resources.TxtPageDescription, tbPage.Text, tbPage.Max, Document.ProjectData.ListStore.FileName);
            RefreshList(tbPage.data);
        }
        #endregion

        #region void btnFileNew_Click(object sender, EventArgs e) ... 新建点库
        // 新建点库
        private void btnFileNew_Click(object sender, EventArgs e)
        {
            FileDialogResult fr = new FileDialogResult();
            // Asks for a new library file using the *.zdz filter. The two false flags pass the
            // caller's choice to Document.SelectFile.
            DialogResult result = Document.SelectFile(this, false, false, Properties.Resources.Txt_FileFiler_Store,
                string.Format(@"{0}{1}{2}{3}({1}|*.zdz)|*.zdz", Properties.Resources.TXT_NEW, Properties.Resources.TXT_STORE,
                Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY), ref fr);
            if (result == DialogResult.OK)
            {
                // An existing file is never overwritten: a message is shown and the method
                // returns, skipping the cursor reset and the button check below.
                if (File.Exists(fr.SelectedFileFullPath))
                {
                    MessageBox.Show(Properties.Resources.Msg_StorePoint);
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                Document.ProjectData.ListStore.CreateFile(fr.SelectedFileFullPath);
                // The list is rebuilt from the library after CreateFile, so it shows whatever the
                // new file holds.
                listPoints = new List<QUADATIA.Data.StorePoint>();
                listPoints.AddRange(Document.ProjectData.ListStore);
                // A new library has a single page, so the page range is fixed at 1 to 1.
                tbPage.Min = tbPage.Max = 1;
                this.tbPage.TextChanged -= new EventHandler(tbPage_TextChanged);
                tbPage.Text = "1";
                this.tbPage.TextChanged += new EventHandler(tbPage_TextChanged);
                // The handler was detached while the text was set; this single direct call updates
                // the caption and redraws.
                this.tbPage_TextChanged(this, e);
                GC.Collect();
            }
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }
        #endregion

        #region void btnFileLoad_Click(object sender, EventArgs e) ... 载入点库
        // 载入点库
        private void btnFileLoad_Click(object sender, EventArgs e)
        {
            FileDialogResult fr = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, true, Properties.Resources.Txt_FileFiler_Store,
                string.Format(@"{0}{1}{2}{3}({1}|*.zdz)|*.zdz", Properties.Resources.TXT_OPEN, Properties.Resources.TXT_STORE,
                Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY), ref fr);
            if (result == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                //清空点
                if (Document.ProjectData.ListStore == null) Document.ProjectData.ListStore = new QUADATIA.Data.StorePointCollection();
                Document.ProjectData.ListStore.Clear();

                Document.ProjectData.ListStore.FileFullPath = fr.SelectedFileFullPath;

                string newPath = fr.SelectedFileFullPath;
                // Splits at the last backslash: "D:\a\b\pts.zdz" gives folderPath "D:\a\b\" and
                // fileName "pts.zdz".
                int l = newPath.LastIndexOf('\\');
                l = l + 1;
                string folderPath = newPath.Substring(0, l);
                string fileName = newPath.Substring(l);
                DirectoryInfo d = new DirectoryInfo(folderPath);
                // When the file's folder has no parent, or its parent is not the project path, a
                // copy of the file is placed in the point library folder.
                if (d.Parent == null || !d.Parent.FullName.Equals(Document.EnvironmentSet.ProjectPath))
                {
                    newPath = Document.EnvironmentSet.PointLibraryPath + '\\' + fileName;
                    if (File.Exists(newPath))
                    {
                        // If that name is taken, a timestamp goes before the extension, for
                        // example "pts.zdz" becomes "pts_yyyyMMdd_hhmmss.zdz" filled with the
                        // current time.
                        newPath = newPath.Insert(newPath.LastIndexOf('.'), DateTime.Now.ToString("_yyyyMMdd_hhmmss"));
                    }
                    File.Copy(fr.SelectedFileFullPath, newPath);
                    newPath = Document.ProjectData.ListStore.FileFullPath = newPath;
                }

                // The path now held is kept as oldPath. The load below then reads from the file
                // the user selected.
                string oldPath = Document.ProjectData.ListStore.FileFullPath;
                Document.ProjectData.ListStore.FileFullPath = fr.SelectedFileFullPath;
                if (!Document.ProjectData.ListStore.LoadFile())
                {
                    // On a failed load the old path is restored and reloaded, and the method
                    // returns early, skipping the cursor reset and the button update.
                    MessageBox.Show(Properties.Resources.MSG_ERROR_OPEN_STORELIB);
                    Document.ProjectData.ListStore.FileFullPath = oldPath;
                    Document.ProjectData.ListStore.LoadFile();
                    return;
                }

                if (Document.ProjectData.ListStore.Count > 0)
                {
                    // The newest point's name is split into a number and a family name. The number
                    // is then raised by one so that new points continue the sequence.
                    QUADATIA.Data.StorePoint pt = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count - 1];
                    Document.ParseName(pt.PointName, out Document.SurveySet.PointID, out Document.SurveySet.PointFamilyName);
                    Document.SurveySet.PointID++;
                }

                listPoints.Clear();
                listPoints.AddRange(Document.ProjectData.ListStore);
                tbPage.Min = 1;
                tbPage.Max = page_count == 0 ? 1 : page_count;
                // Detached while the last page is set, then one direct call updates the caption
                // and draws the list.
                this.tbPage.TextChanged -= new EventHandler(tbPage_TextChanged);
                tbPage.Text = ((int)tbPage.Max).ToString();
                this.tbPage.TextChanged += new EventHandler(tbPage_TextChanged);
                this.tbPage_TextChanged(this, e);

                CheckButtonEnabled();
                GC.Collect();
            }
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }
        #endregion

        #region void btnFileExport_Click(object sender, EventArgs e) ... 导出点库
        // 导出点库
        private void btnFileExport_Click(object sender, EventArgs e)
        {
            FileDialogResult fr = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, false, Properties.Resources.Txt_FileFilter_Store_Export,
                string.Format(@"{0}{1}{2}{3}({1}|*.zdz)|*.zdz", Properties.Resources.TXT_EXPORT,
                Properties.Resources.TXT_STORE, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY), ref fr);
            if (result != DialogResult.OK) return;

            Cursor.Current = Cursors.WaitCursor;
            string fname = fr.SelectedFileFullPath;
            // The filter index chosen in the save dialog selects the output format. An index not
            // listed here writes nothing, but still ends with the cleanup below.
            switch (fr.SelectedFilterIndex)
            {
                case 0://PureH
                #region 原GIS格式 PureH（优贝基格式）

                    FileStream fs1 = new FileStream(fname, FileMode.Create);
                    fs1.Seek(0, SeekOrigin.Begin);
                    StreamWriter sw1 = new StreamWriter(fs1, Document.SystemEncoding);
                    // The file is wrapped in the PureH and PureE resource texts, with one record
                    // per point written in between.
                    sw1.Write(ElviTor.Properties.Resources.PureH);

                    sw1.Write("\nFIELDS 1\nFIELD__AUTO_1N 0,,,1\nRECORDS %s\n\n");

                    // r numbers the records: each point uses one number and each label one more.
                    // The records start at 135 and count up.
                    int j = 0, r = 135;
                    string s = string.Empty;

                    for (; j < this.listPoints.Count; j++)
                    {
                        sw1.Write("POINT {0}\n", r);
                        // Coordinates are written in y, x, h order with three decimals.
                        sw1.Write("({0:F3},{1:F3},{2:F3})\n0\n", this.listPoints[j].Xyh.y, this.listPoints[j].Xyh.x, this.listPoints[j].Xyh.h);
                        r++;
                        // Only named points get a label record. '@' is removed from the name and
                        // description, and the label is moved 0.5 along the first coordinate.
                        if (listPoints[j].PointName.Length > 0)
                        {
                            if (listPoints[j].Description.Length > 0) s = listPoints[j].PointName.Replace("@", string.Empty) + " " + listPoints[j].Description.Replace("@", string.Empty) + "\n";
                            else s = listPoints[j].PointName.Replace("@", string.Empty);
                            sw1.Write("TEXT {0}\n", r);
                            sw1.Write("({0:F3},{1:F3},{2:F3})\n0\n", this.listPoints[j].Xyh.y + 0.5, this.listPoints[j].Xyh.x, this.listPoints[j].Xyh.h);
                            sw1.Write("\"{0}\"\n0\n", s);
                            sw1.Write("ANGLE 0\nHEIGHT 0\nROTATE 0\nSIZE 100,100\nSIZE_ANGLE 0\n");
                            sw1.Write("FLOW LEFT_RIGHT\nCLOSED 0\nFIELDS 1\nT__AUTO_1\nPATH_STYLE PLAIN\n");
                            r++;
                        }
                    }
                    sw1.Write("\n\n$$END_HEADER\n");
                    sw1.Write(ElviTor.Properties.Resources.PureE);
                    sw1.Flush();
                    sw1.Close();
                    fs1.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                #endregion
                    break;
                case 1://SHP
                #region Shapefile格式

                    GISExport.ExportSetting setting = new GISExport.ExportSetting();
                    // The shapefile goes into a subfolder named after the chosen file: for output
                    // "C:\out\..." with file name N, the result is "C:\out\N\N.shp".
                    string outputPath = Path.GetDirectoryName(fname) + @"\" + fr.SelectedFileName + @"\";
                    setting.Path = outputPath + "" + fr.SelectedFileName + ".shp";
                    if (!Directory.Exists(outputPath)) Directory.CreateDirectory(outputPath);
                    setting.layerBound = new GISExport.BoundingBox();
                    setting.PropertyRequired = true;
                    setting.HeightRequired = true;
                    // 3D point shapes with one string field, which holds each point's name.
                    setting.ShapeType = GISExport.ShapeType.PointZ;
                    setting.Fields = new List<GISExport.Property>();
                    setting.Fields.Add(new GISExport.Property("TextString", GISExport.FieldType.FTString));

                    GISExport.ShpFileWrite sPF = new GISExport.ShpFileWrite();
                    sPF.CreateShpFile(setting);

                    foreach (QUADATIA.Data.StorePoint p in listPoints)
                    {
                        List<string> featurezs = new List<string>(1);
                        featurezs.Add(p.PointName);
                        GISExport.Point featurez = new GISExport.Point(p.Xyh.x, p.Xyh.y, p.Xyh.h);
                        sPF.AddEntity(featurez, featurezs);
                    }
                    sPF.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);

                #endregion
                    break;
                case 2://Csv格式
                #region CSV格式

                    FileStream fc = new FileStream(fname, FileMode.Create);
                    fc.Seek(0, SeekOrigin.Begin);
                    StreamWriter swc = new StreamWriter(fc, Document.SystemEncoding);
                    // The first line is the version marker "V1". The column header that follows
                    // depends on IsShowXYH, and each row comes from ToCsvString.
                    swc.WriteLine("V{0}", 1);//新添加一列，保存V版本信息
                    if (Document.SurveySet.IsShowXYH)
                    {
                        swc.WriteLine(Properties.Resources.Txt_Store_Title);
                    }
                    else
                    {
                        swc.WriteLine(Properties.Resources.Txt_Store_TitleNEZ);
                    }
                    for (int i = 0; i < listPoints.Count; i++)
                    {
                        swc.WriteLine(listPoints[i].ToCsvString());
                    }
                    swc.Flush();
                    swc.Close();
                    fc.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                #endregion
                    break;
                case 3://Csv格式
                #region CSV格式

                    FileStream fc1 = new FileStream(fname, FileMode.Create);
                    fc1.Seek(0, SeekOrigin.Begin);
                    StreamWriter swc1 = new StreamWriter(fc1, Document.SystemEncoding);
                    for (int i = 0; i < listPoints.Count; i++)
                    {
                        // The placeholders are out of order on purpose: the columns come out as
                        // name, y, x (8 decimals), h (4 decimals), description.
                        swc1.WriteLine("{0},{2:##0.00000000},{3:##0.00000000},{4:###0.0000},{1}", listPoints[i].PointName, listPoints[i].Description, listPoints[i].Xyh.y, listPoints[i].Xyh.x, listPoints[i].Xyh.h);
                    }
                    swc1.Flush();
                    swc1.Close();
                    fc1.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                #endregion
                    break;
                case 4://Txt格式
                #region TXT格式（文本文件带表头）

                    StreamWriter sw = File.CreateText(fname);
                    // The first line holds the point count. The rows are name, description, y, x,
                    // h, each ended with an explicit carriage return and line feed.
                    sw.WriteLine(listPoints.Count);
                    foreach (QUADATIA.Data.StorePoint obj in listPoints)
                    {
                        sw.Write(string.Format("{0},{1},{2:##0.00000000},{3:##0.00000000},{4:##0.0000}\x000d\x000a", obj.PointName, obj.Description, obj.Xyh.y, obj.Xyh.x, obj.Xyh.h));
                    }
                    sw.Flush();
                    sw.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);

                #endregion
                    break;
                case 5://Txt格式（分号分隔符无表头）
                #region Txt格式（分号分隔符无表头）

                    FileStream fs = new FileStream(fname, FileMode.Create);
                    fs.Seek(0, SeekOrigin.Begin);
                    StreamWriter streamWriter = new StreamWriter(fs, Document.SystemEncoding);
                    for (int i = 0; i < listPoints.Count; i++)
                    {
                        // Semicolon-separated with no header: name, y, x, h, description.
                        streamWriter.WriteLine("{0};{1:###0.00000000};{2:###0.00000000};{3:###0.0000};{4}", listPoints[i].PointName, listPoints[i].Xyh.y, listPoints[i].Xyh.x, listPoints[i].Xyh.h, listPoints[i].Description); //数据存储
                    }
                    streamWriter.Flush();
                    streamWriter.Close();
                    fs.Close();
                #endregion
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                    break;
                case 6://Dat常规格式
                case 7://JM30格式
                #region 自定义格式导出坐标点
                    //清除之前的鼠标状态
                    Cursor.Current = Cursors.Default;
                    // The point list, the file name and this control go to CustomOutPut, which
                    // handles both filter indexes. No success message is shown here.
                    CustomOutPut<QUADATIA.Data.StorePoint> cop = new CustomOutPut<QUADATIA.Data.StorePoint>(listPoints, fname, this);

                #endregion
                    break;
                case 8://Dat常规格式
                #region 特鲁博格式

                    FileStream rt = new FileStream(fname, FileMode.Create);
                    rt.Seek(0, SeekOrigin.Begin);
                    StreamWriter swt = new StreamWriter(rt, Document.SystemEncoding);
                    for (int i = 0; i < listPoints.Count; i++)
                    {
                        // Each line is the point's own definition string, in the UnTrimButZero
                        // angle style.
                        swt.WriteLine(listPoints[i].ToTrimbleDefString(QUADATIA.Data.Dms.StringType.UnTrimButZero));
                    }
                    swt.Flush();
                    swt.Close();
                    rt.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                #endregion
                    break;
                case 9://惠多利格式
                    #region HDL格式导出
                    StreamWriter sr = new StreamWriter(fname);
                    sr.WriteLine("NewSurveyControlDoc");
                    sr.WriteLine("ProjectName={0}", Document.EnvironmentSet.ProjectName);
                    if (listPoints.Count > 0)
                    {
                        // Given 3 points, the lines are "x0,y0,...", "1,x1,y1,...", and finally
                        // "2,x2,y2,...NewSurveyControl=finished".
                        sr.WriteLine("{0},{1},,,,,,,1,1,0,,,0,", (listPoints[0]).Xyh.x, (listPoints[0]).Xyh.y);
                        for (int i = 1; i < listPoints.Count - 1; i++)
                        {
                            sr.WriteLine("{0},{1},{2},,,,,,1,1,0,,,0,", i, listPoints[i].Xyh.x, listPoints[i].Xyh.y);
                        }
                        sr.WriteLine("{0},{1},{2},,,,,,1,1,0,,,0,NewSurveyControl=finished", listPoints.Count - 1, listPoints[listPoints.Count - 1].Xyh.x, listPoints[listPoints.Count - 1].Xyh.y);
                    }
                    sr.Flush();
                    sr.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                    #endregion
                    break;
                case 82://Adinstruments

                    #region Adinstruments格式导出
                    StreamWriter sw82 = new StreamWriter(fname);
                    // Two header lines come first, then name, x and y with default number
                    // formatting.
                    sw82.WriteLine("NID,X_93,Y_93");
                    sw82.WriteLine("point_ID,easting,northing");
                    foreach (QUADATIA.Data.StorePoint p in listPoints)
                    {
                        sw82.WriteLine(string.Format("{0},{1},{2}", p.PointName, p.Xyh.x, p.Xyh.y));
                    }
                    sw82.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                    #endregion
                    break;

                case 80:   //导出204版本对应STpt格式
                    FileStream stpt = new FileStream(fname, FileMode.Create);
                    stpt.Seek(0, SeekOrigin.Begin);
                    StreamWriter sw_stpt = new StreamWriter(stpt, Document.SystemEncoding);
                    foreach (QUADATIA.Data.StorePoint obj in listPoints)
                    {
                        // Semicolon-separated name, B, L and H. B and L are written as Dms strings
                        // in the TrimButZero style, differing only in the last flag.
                        sw_stpt.WriteLine("{0};{1};{2};{3}",  obj.PointName,QUADATIA.Data.Dms.ToString(obj.Blh84.B,QUADATIA.Data.Dms.StringType.TrimButZero,true,true),  QUADATIA.Data.Dms.ToString(obj.Blh84.L, QUADATIA.Data.Dms.StringType.TrimButZero , true, false), obj.Blh84.H);
                    }
                    sw_stpt.Flush();
                    sw_stpt.Close();
                    stpt.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                    break;
                case 81://RTKLIB apg格式
                #region RTKLIB的apg后缀格式

                    FileStream fa = new FileStream(fname, FileMode.Create);
                    fa.Seek(0, SeekOrigin.Begin);
                    StreamWriter swa = new StreamWriter(fa, Document.SystemEncoding);
                    for (int i = 0; i < listPoints.Count; i++)
                    {
                        // Tab-separated: index counted from 1, description, x (3 decimals), y and
                        // h (8 decimals), then the first StoreTime entry.
                        swa.WriteLine("{0}\t{1}\t{2:###0.000}\t{3:##0.00000000}\t{4:##0.00000000}\t{5:######0.0000}",
                            i + 1,
                            listPoints[i].Description,
                            listPoints[i].Xyh.x,
                            listPoints[i].Xyh.y,
                            listPoints[i].Xyh.h,
                            listPoints[i].StoreTime[0]);
                    }
                    swa.Flush();
                    swa.Close();
                    fa.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                #endregion
                    break;
                default:
                    break;
            }
            // Every branch ends here, so the cursor and the button states are reset after any
            // format.
            GC.Collect();
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }
        #endregion

        #region void CheckButtonEnabled() ... 根据editList的索引值设置删除和编辑按钮又否可用
        /// <summary>
        /// 根据listViewEx的索引值设置删除和编辑按钮又否可用
        /// </summary>
        private void CheckButtonEnabled()
        {
            // Edit and delete need a selected row, and export needs at least one point in the
            // working list.
            bool isV = listviewPoints.SelectRowIndex > -1;
            btnRemove.Enabled = btnUpdate.Enabled = isV;
            btnFileExport.Enabled = listPoints.Count > 0;
        }
        #endregion

        #region void RefreshList(double page) ... 刷新listView
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshList(double page)
        {
            // Truncates toward zero, so page 2.9 draws page 2.
            this.RefreshList((int)page);
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshList(int page)
        {
            // With no points the table is emptied and the selection cleared. Without this branch
            // the range check below would return and leave stale rows.
            if (page_count == 0)
            {
                listviewPoints.ItemsClear();
                listviewPoints.Reposition();
                listviewPoints.SelectRowIndex = -1;
                listviewPoints.Invalidate();
                return;
            }
            // The page argument counts from 1 and is converted to a 0-based page here.
            page--; //页是从0开始算的

            // A page out of range returns without touching the table, so the previous page stays
            // visible.
            if (page < 0 || page >= page_count || page_count == 0)
                return;

            listviewPoints.ItemsClear();
            listviewPoints.Reposition();
            // The last page may be partly full, so it runs from the final point down to its first.
            // With 250 points, page index 2 lists 249 down to 200, giving 50 rows.
            if (page == page_count - 1)
            {
                List<QUADATIA.UI.Controls.CustomListViewItem> list = new List<QUADATIA.UI.Controls.CustomListViewItem>();
                page_start = page * page_size;
                for (int i = listPoints.Count - 1; i >= page * page_size; i--)
                    list.Add(newItem(listPoints[i]));
                listviewPoints.Add(list);
            }
            else
            {
                List<QUADATIA.UI.Controls.CustomListViewItem> list = new List<QUADATIA.UI.Controls.CustomListViewItem>();
                page_start = page * page_size;
                // A full page runs from its highest index down, for example 99 to 0 for page index
                // 0, so the newest point is on top.
                for (int i = (page + 1) * page_size - 1; i >= page * page_size; i--)
                    list.Add(newItem(listPoints[i]));
                listviewPoints.Add(list);
            }
            // The top row is selected after every redraw. btnRemove_Click sets its own selection
            // after a redraw for this reason.
            listviewPoints.SelectRowIndex = 0;
            listviewPoints.Invalidate();
        }
        #endregion

        #region QUADATIA.UI.Controls.CustomListViewItem newItem(Data.StorePoint pt) ... 根据点内容，创建一个listViewItem
        /// <summary>
        /// 根据点内容，创建一个listViewItem
        /// </summary>
        public QUADATIA.UI.Controls.CustomListViewItem newItem(QUADATIA.Data.StorePoint pt)
        {
            // Builds nine cells: name, x and y (4 decimals), h (3 decimals), B and L as Dms
            // strings, H (3 decimals), station and description. These match the designer's seven
            // columns plus the two added in Initialize.
            QUADATIA.UI.Controls.CustomListViewItem item = new QUADATIA.UI.Controls.CustomListViewItem(pt.PointName);
            item.Add(pt.Xyh.x.ToString("0.0000"));
            item.Add(pt.Xyh.y.ToString("0.0000"));
            item.Add(pt.Xyh.h.ToString("0.000"));
            item.Add(QUADATIA.Data.Dms.ToString(pt.Blh84.B, QUADATIA.Data.Dms.StringType.Default, false, false));
            item.Add(QUADATIA.Data.Dms.ToString(pt.Blh84.L, QUADATIA.Data.Dms.StringType.Default, false, false));
            item.Add(pt.Blh84.H.ToString("0.000"));
            item.Add(pt.Station.ToString());
            item.Add(pt.Description);

            return item;
        }
        #endregion

        /// <summary>
        /// //设置列表的北坐标东坐标
        /// </summary>
        private void InitiaNEZ()
        {
            // Columns 1 to 3 are relabelled according to IsShowXYH, and OnTitleChanged then
            // redraws the header with the new titles.
            listviewPoints.zColItems[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listviewPoints.zColItems[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            listviewPoints.zColItems[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
            listviewPoints.OnTitleChanged();
        }


        #region 快捷键处理
        protected override void RegistAccelerator()
        {
            // E, D, S, N and Delete run the same handlers as their buttons, so both D and Delete
            // delete. The arrow keys move the selection inside the list view.
            base.AddKey(btnUpdate, Keys.E, new EventHandler(btnUpdate_Click), Properties.Resources.TxtDescription_Edit);
            base.AddKey(btnRemove, Keys.D, new EventHandler(btnRemove_Click), Properties.Resources.TxtDescription_Delete);
            base.AddKey(btnSearch, Keys.S, new EventHandler(btnSearch_Click), Properties.Resources.TxtDescription_Filter);
            base.AddKey(btnFileNew, Keys.N, new EventHandler(btnFileNew_Click), Properties.Resources.TxtDescription_File);
            base.AddKey(btnRemove, Keys.Delete, new EventHandler(btnRemove_Click), Properties.Resources.TxtDescription_Delete);
            base.AddKey(listviewPoints, Keys.Left, new EventHandler(listviewPoints.MoveLeft));
            base.AddKey(listviewPoints, Keys.Right, new EventHandler(listviewPoints.MoveRight));
            base.AddKey(listviewPoints, Keys.Up, new EventHandler(listviewPoints.MoveUp));
            base.AddKey(listviewPoints, Keys.Down, new EventHandler(listviewPoints.MoveDown));
        }
        #endregion
    }
}
