/*
 * Lets the user edit a road profile as rows of five values, S, H, i1, i2 and R, held as text in
 * lvProfile. Add, insert, edit and delete go through frmProfileEditor and clear IsSaved. Saving
 * writes a header line and then one comma-separated line per row, and sets IsSaved again. Import
 * reads that same layout back and replaces the rows, but only once CloseCheck allows it. btView
 * parses the rows into the control's own roadProfile and draws them, while BtLoad gives the file
 * at FileFullPath to Document.SurveySet.RoadProfile, so a save or import must have set that path
 * first.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public partial class ctlProfile : UserControlEx, IClosecheckable
    {
        /// <summary>
        /// The profile instance btView fills and passes to frmShowProfile; assigning a new one
        /// replaces what later views use, and it is separate from Document.SurveySet.RoadProfile.
        /// </summary>
        public RoadAlgorithm.RoadProfile roadProfile
        {
            get { return _roadProfile; }
            set
            {
                _roadProfile = value;
            }
        }
        /// <summary>
        /// Starts true. Add, insert, edit and delete set it false, and a completed file write sets
        /// it true; CloseCheck and BtLoad read it to decide whether to prompt for a save.
        /// </summary>
        public bool IsSaved = true;
        #region 其他代码与变量

        /// <summary>
        /// Last file written by a save or opened by an import, and the only file BtLoad hands to
        /// LoadFile; it stays empty until one of those runs.
        /// </summary>
        private string FileFullPath = string.Empty;
        RoadAlgorithm.RoadProfile _roadProfile = new RoadAlgorithm.RoadProfile();

        public ctlProfile()
        {
            InitializeComponent();
        }
        #endregion

        //初始化窗体
        protected override void Initialize()
        {
            // When the document has no stake road defined, the list is emptied so old rows are not
            // shown against a profile that is not in use.
            if (!Document.SurveySet.IsStakeRoadDefined)
            {
                lvProfile.Items.Clear();
            }
        }

        //添加按钮
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The editor is opened without values, and its S, H, i1, i2 and R strings become the
            // row's cell texts in that column order, which every parser below relies on.
            frmProfileEditor frmForm = new frmProfileEditor();
            frmForm.Boss = this;
            if (frmForm.ShowDialog() == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem(frmForm.S);
                item.SubItems.Add(frmForm.H);
                item.SubItems.Add(frmForm.i1);
                item.SubItems.Add(frmForm.i2);
                item.SubItems.Add(frmForm.R);
                lvProfile.Items.Add(item);
                IsSaved = false;
            }
        }

        //插入按钮
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // Only the first selected index is used; the new row takes that index, so it lands
            // before the selected row, which moves down one place.
            if (lvProfile.SelectedIndices.Count > 0)
            {
                int index = lvProfile.SelectedIndices[0];
                frmProfileEditor frmForm = new frmProfileEditor();
                frmForm.Boss = this;
                if (frmForm.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem item = new ListViewItem(frmForm.S);
                    item.SubItems.Add(frmForm.H);
                    item.SubItems.Add(frmForm.i1);
                    item.SubItems.Add(frmForm.i2);
                    item.SubItems.Add(frmForm.R);
                    lvProfile.Items.Insert(index, item);
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected);
            }
        }

        //编辑按钮
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedIndices.Count > 0)
            {
                int index = lvProfile.SelectedIndices[0];
                ListViewItem item = lvProfile.Items[index];
                // The current cell texts seed the editor, so unchanged fields return as they were.
                frmProfileEditor frmForm = new frmProfileEditor(item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text);
                frmForm.Boss = this;
                if (frmForm.ShowDialog() == DialogResult.OK)
                {
                    // The old row is removed and the new one put back at the same index, so the
                    // row keeps its place in the list; a cancelled dialog leaves the row
                    // untouched.
                    lvProfile.Items.RemoveAt(index);
                    ListViewItem item1 = new ListViewItem(frmForm.S);
                    item1.SubItems.Add(frmForm.H);
                    item1.SubItems.Add(frmForm.i1);
                    item1.SubItems.Add(frmForm.i2);
                    item1.SubItems.Add(frmForm.R);
                    lvProfile.Items.Insert(index, item1);
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected);
            }
        }

        //删除按钮
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (lvProfile.SelectedIndices.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_DelConfirm, Properties.Resources.Msg_Title_Warning, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only the first selected row is removed, even when several are selected, and
                    // only after the user answers Yes.
                    int index = lvProfile.SelectedIndices[0];
                    lvProfile.Items.RemoveAt(index);
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        //保存按钮
        private void btSave_Click(object sender, EventArgs e)
        {
            // With no rows nothing is written and the user is told no data was entered.
            if (lvProfile.Items.Count > 0)
            {
                FileDialogResult a = new FileDialogResult();
                DialogResult myResult = Document.SelectFile(this, false, Properties.Resources.Txt_FileFilter_PVI, Properties.Resources.Txt_Profile, ref a);
                if (myResult == DialogResult.OK)
                {
                    // The writer replaces any existing file, and FileFullPath is updated as soon
                    // as the user confirms the dialog.
                    System.IO.StreamWriter srt = new System.IO.StreamWriter(a.SelectedFileFullPath);
                    FileFullPath = a.SelectedFileFullPath;
                    RoadAlgorithm.ProfileData[] tmpProfileData;
                    int number = lvProfile.Items.Count;
                    tmpProfileData = new RoadAlgorithm.ProfileData[number];
                    // Every cell goes through MydoubleParse, so a blank cell is written as 0; for
                    // example, a row S=1.2, H=35, i1=2, i2=-1.5, R blank is written as "1.2, 35,
                    // 2, -1.5, 0".
                    for (int i = 0; i < number; i++)
                    {
                        ListViewItem Item = lvProfile.Items[i];
                        tmpProfileData[i].S = MydoubleParse(Item.SubItems[0].Text);
                        tmpProfileData[i].H = MydoubleParse(Item.SubItems[1].Text);
                        tmpProfileData[i].i1 = MydoubleParse(Item.SubItems[2].Text);
                        tmpProfileData[i].i2 = MydoubleParse(Item.SubItems[3].Text);
                        tmpProfileData[i].R = MydoubleParse(Item.SubItems[4].Text);
                    }
                    //写文件头
                    srt.WriteLine("起点桩号(km)，起点高程(m)，纵坡1(%)，纵坡2(%)，变坡半径(m)");
                    // The separator is ", ", and import splits on ',' alone; the leading space
                    // that remains is accepted, because Double.Parse allows surrounding white
                    // space by default.
                    for (int i = 0; i < number; i++)
                    {
                        srt.WriteLine(tmpProfileData[i].S.ToString() + ", " + tmpProfileData[i].H.ToString() + ", " + tmpProfileData[i].i1.ToString() + ", " + tmpProfileData[i].i2.ToString() + ", " + tmpProfileData[i].R.ToString());
                    }
                    // IsSaved only becomes true here, after the writer is closed, so a cancelled
                    // dialog leaves it false and CloseCheck can report that.
                    srt.Close();
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                    IsSaved = true;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoDataInputed);
            }
        }

        /// <summary>
        /// An empty cell gives 0; any other text goes to Double.Parse with the current culture, and
        /// text that is not a number throws.
        /// </summary>
        public double MydoubleParse(string str)
        {
            if (str == "")
                return 0;
            else
                return Double.Parse(str);
        }

        //启用
        private void BtLoad_Click(object sender, EventArgs e)
        {
            // A profile needs at least two rows here; one row gets the data-lack message and an
            // empty list the no-data message, and neither loads anything.
            if (lvProfile.Items.Count > 1)
            {
                if (!IsSaved)
                {
                    // The box has only an OK button, so the save dialog follows whenever the box
                    // is closed with OK.
                    if (DialogResult.OK == MessageBox.Show(Properties.Resources.Msg_FileNoSave_FirstSave, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                    {
                        FileDialogResult a1 = new FileDialogResult();
                        DialogResult myResult1 = Document.SelectFile(this, false, Properties.Resources.Txt_FileFilter_PVI, Properties.Resources.Txt_Profile, ref a1);
                        if (myResult1 == DialogResult.OK)
                        {
                            // The same writing steps as btSave_Click, header line included, but
                            // with no success message.
                            System.IO.StreamWriter srt1 = new System.IO.StreamWriter(a1.SelectedFileFullPath);
                            FileFullPath = a1.SelectedFileFullPath;
                            RoadAlgorithm.ProfileData[] tmpProfileData1;
                            int number1 = lvProfile.Items.Count;
                            tmpProfileData1 = new RoadAlgorithm.ProfileData[number1];
                            for (int i = 0; i < number1; i++)
                            {
                                ListViewItem Item1 = lvProfile.Items[i];
                                tmpProfileData1[i].S = MydoubleParse(Item1.SubItems[0].Text);
                                tmpProfileData1[i].H = MydoubleParse(Item1.SubItems[1].Text);
                                tmpProfileData1[i].i1 = MydoubleParse(Item1.SubItems[2].Text);
                                tmpProfileData1[i].i2 = MydoubleParse(Item1.SubItems[3].Text);
                                tmpProfileData1[i].R = MydoubleParse(Item1.SubItems[4].Text);
                            }
                            //写文件头
                            srt1.WriteLine("起点桩号(km)，起点高程(m)，纵坡1(%)，纵坡2(%)，变坡半径(m)");
                            for (int i = 0; i < number1; i++)
                            {
                                srt1.WriteLine(tmpProfileData1[i].S.ToString() + ", " + tmpProfileData1[i].H.ToString() + ", " + tmpProfileData1[i].i1.ToString() + ", " + tmpProfileData1[i].i2.ToString() + ", " + tmpProfileData1[i].R.ToString());
                            }
                            srt1.Close();

                            IsSaved = true;
                        }
                    }
                }

                // This runs whether or not the save above took place, using whatever FileFullPath
                // holds at this point.
                if (Document.SurveySet.RoadProfile.LoadFile(FileFullPath))
                {
                    Document.SurveySet.RoadProfileFilePath = FileFullPath;
                    // GetHeightAtL writes the profile height at RoadStakePtSamplingStation
                    // straight into the staking point's h through ref, before the road is marked
                    // defined.
                    Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation, ref Document.SurveySet.StakingPointRoad.Xyh.h);
                    Document.SurveySet.IsStakeRoadDefined = true;
                    MessageBox.Show(Properties.Resources.TxT_Loadsuccess);
                }
            }
            else if (lvProfile.Items.Count == 1)
            {
                MessageBox.Show(Properties.Resources.Alert_Datalack + ",\n" + Properties.Resources.Txt_LoadFailure);
            }
            else
                MessageBox.Show(Properties.Resources.Msg_NoDataInputed + ",\n" + Properties.Resources.Txt_LoadFailure);

        }

        //图形展示
        private void btView_Click(object sender, EventArgs e)
        {
            // As with BtLoad, two rows are the minimum.
            if (lvProfile.Items.Count > 1)
            {
                RoadAlgorithm.ProfileData[] tmpProfileData;
                int n = lvProfile.Items.Count;
                tmpProfileData = new RoadAlgorithm.ProfileData[n];
                for (int i = 0; i < n; i++)
                {
                    ListViewItem Item = lvProfile.Items[i];
                    tmpProfileData[i].S = MydoubleParse(Item.SubItems[0].Text);
                    tmpProfileData[i].H = MydoubleParse(Item.SubItems[1].Text);
                    tmpProfileData[i].i1 = MydoubleParse(Item.SubItems[2].Text);
                    tmpProfileData[i].i2 = MydoubleParse(Item.SubItems[3].Text);
                    tmpProfileData[i].R = MydoubleParse(Item.SubItems[4].Text);
                }
                // The rows replace ProfData before MakeJDData runs, so the dialog draws the
                // current list even if it was never saved.
                roadProfile.ProfData = tmpProfileData;
                roadProfile.MakeJDData();
                frmShowProfile newForm = new frmShowProfile();
                newForm.roadProfile = roadProfile;
                newForm.Boss = this;
                newForm.ShowDialog();
            }
            else
            {
                MessageBox.Show(Properties.Resources.Alert_Datalack, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        //导入.pvi格式文件
        private void btLoadFile_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseCheck returns false when the user cancels its prompt or the save, which aborts
                // the import. With unsaved rows it may offer to save first.
                if (lvProfile.Items.Count > 0 && !CloseCheck())
                    return;

                // n counts every line in the file, header included; a header plus 3 data lines
                // gives n = 4 and a 3-element array.
                int n = 0;
                string strT;
                FileDialogResult a = new FileDialogResult();
                DialogResult myResult = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_PVI, Properties.Resources.Txt_Profile, ref a);
                if (myResult == DialogResult.OK)
                {
                    //计算文件行数
                    System.IO.StreamReader sr0 = new System.IO.StreamReader(a.SelectedFileFullPath);
                    // The path is stored before any row is parsed, so it changes even when parsing
                    // then fails.
                    FileFullPath = a.SelectedFileFullPath;
                    while (sr0.EndOfStream == false)
                    {
                        strT = sr0.ReadLine();
                        n++;
                    }
                    sr0.Close();
                    // An empty file gives n = 0, and the negative array size throws into the catch
                    // below, which shows the read-failure message; a header-only file gives zero
                    // rows.
                    RoadAlgorithm.ProfileData[] tmpProfileData = new RoadAlgorithm.ProfileData[n - 1];
                    //读数据
                    System.IO.StreamReader sr1 = new System.IO.StreamReader(a.SelectedFileFullPath);
                    // The first line is skipped unread, whatever it holds, since it is taken to be
                    // the header btSave_Click writes.
                    strT = sr1.ReadLine();
                    string[] b;
                    for (int i = 0; i < n - 1; i++)
                    {
                        strT = sr1.ReadLine();
                        // Each line must give at least five comma-separated numbers; fewer fields
                        // or text that will not parse throws, and the catch then leaves the list
                        // as it was.
                        b = strT.Split(',');
                        tmpProfileData[i].S = Double.Parse(b[0]);
                        tmpProfileData[i].H = Double.Parse(b[1]);
                        tmpProfileData[i].i1 = Double.Parse(b[2]);
                        tmpProfileData[i].i2 = Double.Parse(b[3]);
                        tmpProfileData[i].R = Double.Parse(b[4]);
                    }
                    sr1.Close();
                    // The list is cleared only after the whole file has parsed, so a failed import
                    // never leaves a half-filled list.
                    lvProfile.Items.Clear();
                    for (int i = 0; i < tmpProfileData.Length; i++)
                    {
                        // Rows are rebuilt from the parsed doubles with ToString, so a cell read
                        // as " 2.50" is shown as "2.5".
                        ListViewItem item = new ListViewItem(tmpProfileData[i].S.ToString());
                        item.SubItems.Add(tmpProfileData[i].H.ToString());
                        item.SubItems.Add(tmpProfileData[i].i1.ToString());
                        item.SubItems.Add(tmpProfileData[i].i2.ToString());
                        item.SubItems.Add(tmpProfileData[i].R.ToString());
                        lvProfile.Items.Add(item);
                    }
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // When the control has no parent, its child controls are removed before painting goes
            // on.
            if (Parent == null)
                Controls.Clear();
            base.OnPaint(e);
        }

        protected override void RegistAccelerator()
        {
            // D and Delete both map to deletion; the BtLoad entry is the only one given no
            // description text.
            AddKey(buttonAdd, Keys.A, new EventHandler(buttonAdd_Click), Properties.Resources.TxtDescription_Add);
            AddKey(buttonDelete, Keys.D, new EventHandler(buttonDelete_Click), Properties.Resources.TxtDescription_Delete);
            AddKey(buttonDelete, Keys.Delete, new EventHandler(buttonDelete_Click), Properties.Resources.TxtDescription_Delete);
            AddKey(buttonEdit, Keys.E, new EventHandler(buttonEdit_Click), Properties.Resources.TxtDescription_Edit);
            AddKey(buttonInsert, Keys.I, new EventHandler(buttonInsert_Click), Properties.Resources.TxtDescription_Insert);
            AddKey(btImport, Keys.L, new EventHandler(btLoadFile_Click), Properties.Resources.TxtDescription_Import);
            AddKey(btSaveA, Keys.S, new EventHandler(btSave_Click), Properties.Resources.TxtDescription_Save);
            AddKey(btView, Keys.V, new EventHandler(btView_Click), Properties.Resources.TxtDescription_View);
            AddKey(BtLoad, Keys.L, new EventHandler(BtLoad_Click));

        }

        #region IClosecheckable 成员

        /// <summary>
        /// Yes runs the save and returns whether it completed, No discards, and Cancel returns false. An empty list
        /// or saved rows return true without asking.
        /// </summary>
        public bool CloseCheck()
        {
            // Only a non-empty list with unsaved changes leads to the prompt, whose default button
            // is No.
            if(lvProfile.Items.Count > 0 && !IsSaved)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.Msg_ClearListViewConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if(DialogResult.Yes == result)
                {
                    EventArgs a = new EventArgs();
                    // btSave_Click takes the file-dialog path here because the list is known to be
                    // non-empty, so returning IsSaved reports whether that file was actually
                    // written.
                    btSave_Click(this, a);
                    return IsSaved;
                }
                if (DialogResult.No == result)
                {
                    return true;
                }
                return false;
            }
            return true;
        }


        #endregion
    }
}
