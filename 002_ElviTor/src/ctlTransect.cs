/*
 * Lets the user build a road cross-section as two lists of distance and slope rows, one list per
 * side, edit them through a modal editor, save them to a template text file, read such a file
 * back, preview them, and hand a saved file to the survey settings held by Document. Outside
 * mirror mode, add, edit, insert and delete act on the list that last took focus. In mirror mode
 * the same change is applied at the same index in both lists, so they stay alike row for row. The
 * lists show slope as the user typed it: each conversion to data divides it by 100, and reading a
 * file multiplies it by 100. IsSaved is cleared by each edit and set by a completed save, and
 * CloseCheck and both load handlers read it to decide whether to prompt before rows are replaced
 * or loaded.
 */
using RoadAlgorithm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.UI.Properties;

namespace ElviTor
{
    public partial class ctlTransect : UserControlEx, IClosecheckable
    {
        /// <summary>
        /// Path of the last file read by btLoad_Click. Both save paths open their file dialog
        /// there, falling back to Document.EnvironmentSet.PointLibraryPath while it is empty.
        /// </summary>
        public string TPL_File_String = "";
        /// <summary>
        /// Starts true, is set false by every add, edit, insert or delete, and becomes true again
        /// only after a file has been written.
        /// </summary>
        public bool IsSaved = true;
        /// <summary>
        /// Last file written or read. BtLoad_Click passes whatever file this names to the survey
        /// set's LoadFile.
        /// </summary>
        private string FileFullPath = string.Empty;

        /// <summary>
        /// Backing field for roadTransect. btView_Click overwrites its LeftData and RightData
        /// before handing it to the preview form.
        /// </summary>
        private RoadTransect _roadTransect = new RoadTransect();
        /// <summary>
        /// Null until one of the lists receives focus; see FocuedListView.
        /// </summary>
        private ListView _focuedListView = null;
        /// <summary>
        /// Mirror mode flag, toggled by checkBoxRasL_Click. While it is true, every edit is applied
        /// to both lists at the same index.
        /// </summary>
        private bool _IsChecked = false;


        public ctlTransect()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The transect object given to the preview form; replacing it changes which object the
        /// next preview fills and shows.
        /// </summary>
        public RoadTransect roadTransect
        {
            get { return _roadTransect; }
            set { _roadTransect = value; }
        }

        /// <summary>
        /// The list that add, edit, insert and delete act on outside mirror mode. Before any list
        /// has had focus it falls back to the left list, so the handlers always get a list.
        /// </summary>
        private ListView FocuedListView
        {
            get
            {
                if (_focuedListView == null)
                    return lvLeftSurface;
                else return _focuedListView;
            }

            set { _focuedListView = value; }

        }

        #region 初始化
        /// <summary>
        /// Base-class initialization hook. It moves focus to the left list, and it drops the rows
        /// of both lists when the survey set has no stake road defined, so rows survive only while
        /// one is defined.
        /// </summary>
        protected override void Initialize()
        {
            lvLeftSurface.Focus();
            if (!Document.SurveySet.IsStakeRoadDefined)
            {
                lvLeftSurface.Items.Clear();
                lvRightSurface.Items.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Flips mirror mode. Entering it disables the right list and the side switches, shows both
        /// switches pressed, and replaces the right rows with a copy of the left rows. Leaving it
        /// re-enables those controls and keeps the copied rows, so the right side differs again
        /// only after later edits.
        /// </summary>
        private void checkBoxRasL_Click(object sender, EventArgs e)
        {
            _IsChecked = !_IsChecked;
            buttonLeftS.Enabled = buttonRightS.Enabled = lvRightSurface.Enabled = !_IsChecked;
            buttonLeftS.Checked = buttonRightS.Checked = _IsChecked;

            if (this._IsChecked)
            {
                lvRightSurface.Items.Clear();
                for (int i = 0; i < lvLeftSurface.Items.Count; i++)
                {
                    // A new item is built for each row because a ListViewItem can belong to only
                    // one ListView at a time; adding the left item itself would throw.
                    ListViewItem item = new ListViewItem(lvLeftSurface.Items[i].SubItems[0].Text);
                    item.SubItems.Add(lvLeftSurface.Items[i].SubItems[1].Text);
                    lvRightSurface.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Appends a row built from the editor's Dist and Slope text, either to the focused list
        /// or, in mirror mode, to the end of both lists. Nothing changes if the editor is not
        /// closed with OK.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            frmTransectEditor frm = new frmTransectEditor();
            frm.Boss = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ListViewItem newItem = new ListViewItem(frm.Dist);
                newItem.SubItems.Add(frm.Slope);

                // Second copy for the right list, since one item cannot sit in two lists. It is
                // used only in mirror mode.
                ListViewItem newItem2 = new ListViewItem(frm.Dist);
                newItem2.SubItems.Add(frm.Slope);
                if (this._IsChecked)
                {
                    lvLeftSurface.Items.Add(newItem);
                    lvRightSurface.Items.Add(newItem2);
                }
                else
                {
                    FocuedListView.Items.Add(newItem);
                }
                IsSaved = false;
            }
        }

        /// <summary>
        /// Replaces the first selected row of the focused list with the edited values. It removes
        /// that row and inserts a new item at the same index, so the row keeps its position. The
        /// editor opens prefilled with the row's distance and slope text.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (FocuedListView.SelectedIndices.Count > 0)
            {
                int index = FocuedListView.SelectedIndices[0];
                ListViewItem item = FocuedListView.Items[index];
                frmTransectEditor frm = new frmTransectEditor(item.SubItems[0].Text, item.SubItems[1].Text);
                frm.Boss = this;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The index taken from the focused list is reused on both lists; this relies
                    // on mirror mode keeping them the same length and order.
                    if (_IsChecked)
                    {
                        lvLeftSurface.Items.RemoveAt(index);
                        lvRightSurface.Items.RemoveAt(index);
                        ListViewItem newItem = new ListViewItem(frm.Dist);
                        newItem.SubItems.Add(frm.Slope);
                        lvLeftSurface.Items.Insert(index, newItem);

                        ListViewItem newItem2 = new ListViewItem(frm.Dist);
                        newItem2.SubItems.Add(frm.Slope);
                        lvRightSurface.Items.Insert(index, newItem2);
                    }
                    else
                    {
                        FocuedListView.Items.RemoveAt(index);
                        ListViewItem newItem = new ListViewItem(frm.Dist);
                        newItem.SubItems.Add(frm.Slope);
                        FocuedListView.Items.Insert(index, newItem);
                    }
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// After confirmation, removes the first selected row from the focused list, or the row at
        /// that index from both lists in mirror mode. With nothing selected it only warns.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (FocuedListView.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(Properties.Resources.Msg_DelConfirm, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    int index = FocuedListView.SelectedIndices[0];
                    if (_IsChecked)
                    {
                        lvLeftSurface.Items.RemoveAt(index);
                        lvRightSurface.Items.RemoveAt(index);
                    }
                    else
                    {
                        FocuedListView.Items.RemoveAt(index);
                    }
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wired to GotFocus of both lists. It records the sender as the target of later edits and
        /// syncs the two switch buttons: left focus presses the left switch and presses the right
        /// one only in mirror mode, while right focus presses only the right switch.
        /// </summary>
        private void ListViewGetFocus(object sender, EventArgs e)
        {
            FocuedListView = sender as ListView;
            if (FocuedListView == lvLeftSurface)
            {
                buttonLeftS.Checked = true;
                buttonRightS.Checked = _IsChecked;
            }
            else
            {
                buttonLeftS.Checked = false;
                buttonRightS.Checked = true;
            }
        }

        /// <summary>
        /// Inserts the edited row before the first selected row, so the new row takes that index
        /// and the selected row moves down by one. For example, with rows 0 to 2 and row 1
        /// selected, the new row becomes row 1. Unlike Add, it needs a selection.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (FocuedListView.SelectedIndices.Count > 0)
            {
                int index = FocuedListView.SelectedIndices[0];
                frmTransectEditor frm = new frmTransectEditor();
                frm.Boss = this;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem newItem = new ListViewItem(frm.Dist);
                    newItem.SubItems.Add(frm.Slope);

                    ListViewItem newItem2 = new ListViewItem(frm.Dist);
                    newItem2.SubItems.Add(frm.Slope);
                    if (this._IsChecked)
                    {
                        lvLeftSurface.Items.Insert(index, newItem);
                        lvRightSurface.Items.Insert(index, newItem2);
                    }
                    else
                    {
                        FocuedListView.Items.Insert(index, newItem);
                    }
                    IsSaved = false;
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes both lists to a template file chosen by the user: a fixed header line, then one
        /// line of left pairs and one line of right pairs. Each pair is written as distance,slope
        /// with slope divided by 100, so left rows (10, 50) and (20, -25) give 10,0.5,20,-0.25. The
        /// left list must have rows; an empty right list yields an empty line.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            if (lvLeftSurface.Items.Count > 0)
            {
                FileDialogResult fdr = new FileDialogResult();
                DialogResult result = Document.SelectFile(this, false, Properties.Resources.Txt_FileFilter_TPL, Properties.Resources.Txt_Template, TPL_File_String != string.Empty ? TPL_File_String : Document.EnvironmentSet.PointLibraryPath, ref fdr);
                if (result == DialogResult.OK)
                {
                    StreamWriter writer = new StreamWriter(fdr.SelectedFileFullPath);
                    FileFullPath = fdr.SelectedFileFullPath;
                    Transection[] transectTransectionDatas1 = new Transection[lvLeftSurface.Items.Count];
                    Transection[] transectTransectionDatas2 = new Transection[lvRightSurface.Items.Count];
                    for (int i = 0; i < lvLeftSurface.Items.Count; i++)
                    {
                        transectTransectionDatas1[i].distance = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[0].Text);
                        transectTransectionDatas1[i].slope = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[1].Text) / 100.0;
                    }
                    for (int i = 0; i < lvRightSurface.Items.Count; i++)
                    {
                        transectTransectionDatas2[i].distance = Convert.ToDouble(lvRightSurface.Items[i].SubItems[0].Text);
                        transectTransectionDatas2[i].slope = Convert.ToDouble(lvRightSurface.Items[i].SubItems[1].Text) / 100.0;
                    }
                    writer.WriteLine("Transections:");
                    String strLeft = "";
                    String strLeft1 = "";
                    for (int j = 0; j < transectTransectionDatas1.Length; j++)
                    {
                        strLeft = strLeft + (transectTransectionDatas1[j].distance).ToString() + "," + transectTransectionDatas1[j].slope.ToString() + ",";
                    }
                    // Drops the trailing comma added after the last pair. This is skipped for an
                    // empty list, so Remove never gets index -1.
                    if (strLeft.Length > 0)
                    {
                        strLeft1 = strLeft.Remove(strLeft.Length - 1, 1);
                    }
                    writer.WriteLine(strLeft1);
                    strLeft = "";
                    strLeft1 = "";
                    for (int j = 0; j < transectTransectionDatas2.Length; j++)
                    {
                        strLeft = strLeft + transectTransectionDatas2[j].distance.ToString() + "," + transectTransectionDatas2[j].slope.ToString() + ",";
                    }
                    if (strLeft.Length > 0)
                    {
                        strLeft1 = strLeft.Remove(strLeft.Length - 1, 1);
                    }
                    writer.WriteLine(strLeft1);
                    writer.Close();
                    System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_WriteFileSucceed);
                    // Reached only after the file is closed; CloseCheck relies on this to report
                    // whether the save completed.
                    IsSaved = true;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_NoDataInputed, 
                    ElviTor.Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Loads the rows into the survey set. If the left list has unsaved rows, it first shows a
        /// notice and, on OK, asks for a file and writes the same format as btSave_Click. It then
        /// passes FileFullPath to the survey set's RoadTransect.LoadFile, and on success records
        /// the path and marks the stake road as defined.
        /// </summary>
        private void BtLoad_Click(object sender, EventArgs e)
        {
            //判断是否未保存过文件
            if (lvLeftSurface.Items.Count > 0)
            {
                if (!IsSaved)
                {
                    DialogResult dr = MessageBox.Show(ElviTor.Properties.Resources.Msg_FileNoSave_FirstSave, ElviTor.Properties.Resources.Msg_Title_Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (DialogResult.OK == dr)
                    {
                        FileDialogResult fdr = new FileDialogResult();
                        DialogResult result = Document.SelectFile(this, false, Properties.Resources.Txt_FileFilter_TPL, Properties.Resources.Txt_Template, TPL_File_String != string.Empty ? TPL_File_String : Document.EnvironmentSet.PointLibraryPath, ref fdr);
                        if (result == DialogResult.OK)
                        {
                            StreamWriter writer = new StreamWriter(fdr.SelectedFileFullPath);
                            FileFullPath = fdr.SelectedFileFullPath;
                            Transection[] transectTransectionDatas1 = new Transection[lvLeftSurface.Items.Count];
                            Transection[] transectTransectionDatas2 = new Transection[lvRightSurface.Items.Count];
                            for (int i = 0; i < lvLeftSurface.Items.Count; i++)
                            {
                                transectTransectionDatas1[i].distance = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[0].Text);
                                transectTransectionDatas1[i].slope = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[1].Text) / 100.0;
                            }
                            for (int i = 0; i < lvRightSurface.Items.Count; i++)
                            {
                                transectTransectionDatas2[i].distance = Convert.ToDouble(lvRightSurface.Items[i].SubItems[0].Text);
                                transectTransectionDatas2[i].slope = Convert.ToDouble(lvRightSurface.Items[i].SubItems[1].Text) / 100.0;
                            }
                            writer.WriteLine("Transections:");
                            String strLeft = "";
                            // Writes every pair but the last with a trailing comma, then appends
                            // the last pair without one, giving the same line btSave_Click
                            // produces. The left list is known to be non-empty here, so index
                            // Length - 1 is valid.
                            for (int j = 0; j < transectTransectionDatas1.Length - 1; j++)
                            {
                                strLeft = strLeft + (transectTransectionDatas1[j].distance).ToString() + "," + transectTransectionDatas1[j].slope.ToString() + ",";
                            }
                            strLeft = strLeft + (transectTransectionDatas1[transectTransectionDatas1.Length - 1].distance).ToString()
                                     + "," + transectTransectionDatas1[transectTransectionDatas1.Length - 1].slope.ToString();
                            writer.WriteLine(strLeft);
                            strLeft = "";
                            for (int j = 0; j < transectTransectionDatas2.Length - 1; j++)
                            {
                                strLeft = strLeft + transectTransectionDatas2[j].distance.ToString() + "," + transectTransectionDatas2[j].slope.ToString() + ",";
                            }
                            // The right list may be empty, so its last pair is guarded; an empty
                            // right list yields an empty line.
                            if (transectTransectionDatas2.Length > 0)
                                strLeft = strLeft + transectTransectionDatas2[transectTransectionDatas2.Length - 1].distance.ToString()
                                                        + "," + transectTransectionDatas2[transectTransectionDatas2.Length - 1].slope.ToString();
                            writer.WriteLine(strLeft);
                            writer.Close();
                            IsSaved = true;
                        }
                    }
                }
            }
            //到测设系统
            if (lvLeftSurface.Items.Count > 0)
            {
                // Runs whether or not a save just happened, using the file last saved or read.
                // When LoadFile returns false, no message is shown.
                if (Document.SurveySet.RoadTransect.LoadFile(FileFullPath))
                {
                    Document.SurveySet.RoadTransectsFilePath = FileFullPath;
                    Document.SurveySet.IsStakeRoadDefined = true;
                    System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.TxT_Loadsuccess);
                }
            }
            else
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_NoDataInputed + ElviTor.Properties.Resources.Txt_LoadFailure);
        }

        /// <summary>
        /// Preview needs rows on both sides. Each list is converted as in saving, the resulting
        /// arrays replace roadTransect's data, and the preview form is shown modally with that
        /// object.
        /// </summary>
        private void btView_Click(object sender, EventArgs e)
        {
            if (lvLeftSurface.Items.Count > 0 && lvRightSurface.Items.Count > 0)
            {
                Transection[] transectTransectionDatas1 = new Transection[lvLeftSurface.Items.Count];
                Transection[] transectTransectionDatas2 = new Transection[lvRightSurface.Items.Count];
                for (int i = 0; i < lvLeftSurface.Items.Count; i++)
                {
                    transectTransectionDatas1[i].distance = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[0].Text);
                    transectTransectionDatas1[i].slope = Convert.ToDouble(lvLeftSurface.Items[i].SubItems[1].Text) / 100.0;
                }
                for (int i = 0; i < lvRightSurface.Items.Count; i++)
                {
                    transectTransectionDatas2[i].distance = Convert.ToDouble(lvRightSurface.Items[i].SubItems[0].Text);
                    transectTransectionDatas2[i].slope = Convert.ToDouble(lvRightSurface.Items[i].SubItems[1].Text) / 100.0;
                }

                roadTransect.LeftData = transectTransectionDatas1;
                roadTransect.RightData = transectTransectionDatas2;

                frmShowTransect frm = new frmShowTransect();
                frm.roadTransect = roadTransect;
                frm.Boss = this;
                frm.ShowDialog();
            }
            else
                MessageBox.Show(Properties.Resources.Msg_NoDataInputed, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // CloseCheck returns false when the user cancels the prompt or the save, and in
                // that case the open is abandoned with the current rows kept.
                if (lvLeftSurface.Items.Count > 0 && !CloseCheck())
                {
                    return;
                }
                Transection[] leftData, rightData;
                FileDialogResult fdr = new FileDialogResult();
                DialogResult result = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_TPL, Properties.Resources.Txt_Template, ref fdr);
                if (result == DialogResult.OK)
                {
                    string rLines;
                    string[] strArray;
                    StreamReader reader = new StreamReader(fdr.SelectedFileFullPath);
                    FileFullPath = fdr.SelectedFileFullPath;
                    rLines = reader.ReadLine();
                    rLines = reader.ReadLine();
                    strArray = rLines.Split(',');
                    // Integer division by 2 counts whole pairs, so an odd trailing field is
                    // ignored. An empty line splits into one empty field and gives no rows.
                    leftData = new Transection[strArray.Length / 2];
                    for (int index = 0; index < leftData.Length; index++)
                    {
                        leftData[index].distance = double.Parse(strArray[2 * index]);
                        leftData[index].slope = double.Parse(strArray[2 * index + 1]);
                    }
                    rLines = reader.ReadLine();
                    strArray = rLines.Split(',');
                    rightData = new Transection[strArray.Length / 2];
                    for (int index = 0; index < rightData.Length; index++)
                    {
                        rightData[index].distance = double.Parse(strArray[2 * index]);
                        rightData[index].slope = double.Parse(strArray[2 * index + 1]);
                    }
                    reader.Close();

                    // Both sides are parsed before either list is cleared, so a file that fails to
                    // parse leaves the current rows in place.
                    lvLeftSurface.Items.Clear();
                    for (int j = 0; j < leftData.Length; j++)
                    {
                        ListViewItem item = new ListViewItem(leftData[j].distance.ToString());
                        item.SubItems.Add((leftData[j].slope * 100.0).ToString());
                        lvLeftSurface.Items.Add(item);
                    }

                    lvRightSurface.Items.Clear();
                    for (int j = 0; j < rightData.Length; j++)
                    {
                        ListViewItem item = new ListViewItem(rightData[j].distance.ToString());
                        item.SubItems.Add((rightData[j].slope * 100.0).ToString());
                        lvRightSurface.Items.Add(item);
                    }
                    // Passed as the starting path of the next save dialog.
                    TPL_File_String = fdr.SelectedFileFullPath;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_ReadFileFailed);
            }
        }

        /// <summary>
        /// This returns false when the user cancels the prompt or the save. Yes saves first and
        /// returns whether the save completed, and No discards and returns true. If the left list
        /// is empty or already saved, it returns true without asking. The default button is No.
        /// </summary>
        public bool CloseCheck()
        {
            if (lvLeftSurface.Items.Count > 0)
            {
                if (!IsSaved)
                {
                    DialogResult r = MessageBox.Show(ElviTor.Properties.Resources.Msg_ClearListViewConfirm, ElviTor.Properties.Resources.Msg_Title_Warning,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (DialogResult.Yes == r)
                    {
                        // btSave_Click sets IsSaved only after writing the file, so cancelling its
                        // dialog leaves IsSaved false and this returns false.
                        EventArgs e = new EventArgs();
                        btSave_Click(this, e);
                        return IsSaved;
                    }
                    else if (DialogResult.No == r)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
                return true;
        }


        /// <summary>
        /// The switch buttons only move focus; ListViewGetFocus then updates the focused list and
        /// the switch states.
        /// </summary>
        private void buttonLeftS_Click(object sender, EventArgs e)
        {
            lvLeftSurface.Focus();
        }

        private void buttonRightS_Click(object sender, EventArgs e)
        {
            lvRightSurface.Focus();
        }

        /// <summary>
        /// Binds keys to the same handlers the buttons use. D and Delete both delete, and L is
        /// passed for both the import button and the load-to-survey button.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(buttonAdd, Keys.A, new EventHandler(buttonAdd_Click), Properties.Resources.TxtDescription_Add);
            AddKey(buttonDelete, Keys.D, new EventHandler(buttonDelete_Click), Properties.Resources.TxtDescription_Delete);
            AddKey(buttonDelete, Keys.Delete, new EventHandler(buttonDelete_Click), Properties.Resources.TxtDescription_Delete);
            AddKey(buttonEdit, Keys.E, new EventHandler(buttonEdit_Click), Properties.Resources.TxtDescription_Edit);
            AddKey(btImportA, Keys.L, new EventHandler(btLoad_Click), Properties.Resources.TxtDescription_Import);
            AddKey(btSaveA, Keys.S, new EventHandler(btSave_Click), Properties.Resources.TxtDescription_Save);
            AddKey(btView, Keys.V, new EventHandler(btView_Click), Properties.Resources.TxtDescription_View);
            AddKey(BtLoad, Keys.L, new EventHandler(BtLoad_Click));
        }
    }

}
