/*
 * Edits the working area's point list, which lives in the shared Document.SurveySet.WorkingArea,
 * and mirrors each point as a row of the pointlist ListView with X, Y and H shown to four
 * decimals. Add, edit and delete change the model and the list row at the same index, so rows must
 * stay in the model's enumeration order, which RefreshList rebuilds. A modified flag is set by
 * point edits, text import and checkbox changes, and is cleared by a save or a .work load;
 * CheckSaveStatus consults it before loading or confirming. A map view draws the working area
 * through a paint hook, and keyboard accelerators drive zooming and panning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using QUADATIA.UI;
using QUADATIA.QuadatiaMath;
namespace ElviTor
{
	/// <summary>
	/// 工作区显示与编辑窗口。
	/// </summary>
	public partial class frmWorkArea : FormEx
	{
		#region 字段
		/// <summary>
		/// 标志工作区是否被修改过。
		/// </summary>
		private bool modified = false;
		#endregion

        /// <summary>
        /// 构造函数。
        /// </summary>
        public frmWorkArea()
        {
            InitializeComponent();
        }
        #region 重写基类方法
        /// <summary>
        /// 初始化。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Both checkboxes are set before modified is reset below, because changing Checked
            // raises CheckStateChanged, whose handlers mark the form modified.
            cbNotify.Checked = Document.SurveySet.WorkingArea.BoundCheck;
            cbVisable.Checked = Document.SurveySet.WorkingArea.Visable;
            RefreshList();

            //绑定增加的地图绘图事件；
            this.mapCE1.PaintMapCE += new DrawObjectHandler(map_PaintMapCE);
            // Cleared only after the checkbox assignments above, so their handlers do not leave a
            // freshly opened form looking edited.
            modified = false;
            InitiaNEZ();
        }
        /// <summary>
        /// 释放。
        /// </summary>
        protected override void Release()
        {
            base.Release();
        }
        #endregion
        #region 控件事件
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // On OK a new point is built from the editor's name and coordinates; the height is
            // narrowed to float for the XCoord constructor.
            frmWorkAreaPointEditor edtr = new frmWorkAreaPointEditor();
            edtr.Boss = this;
            if (edtr.ShowDialog() != DialogResult.OK)
                return;

            WorkAreaPoint wap = new WorkAreaPoint();
            wap.Name = edtr.PointName;
            wap.Item = new XCoord(edtr.xyh.x, edtr.xyh.y, (float)edtr.xyh.h);

            // The point is appended to the end of both the model and the list, which keeps row and
            // model indices aligned without a full refresh.
            ElviTor.Document.SurveySet.WorkingArea.Add(wap);
            //刷新
            ListViewItem item = new ListViewItem(wap.Name);
            item.SubItems.Add(wap.Item.X.ToString("F4"));
            item.SubItems.Add(wap.Item.Y.ToString("F4"));
            item.SubItems.Add(wap.Item.H.ToString("F4"));
            pointlist.Items.Add(item);

            modified = true;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // Nothing happens with no selection; with several rows selected, only the first is
            // used.
            if (pointlist.SelectedIndices.Count == 0)
                return;
            int index = pointlist.SelectedIndices[0];
            // The name shown in the prompt is read from the model by the list index, which relies
            // on list and model being aligned; answering No keeps the point.
            if (MessageBox.Show(
                ElviTor.Properties.Resources.Gis_Delt_P1 + " " + ElviTor.Document.SurveySet.WorkingArea[index].Name,
                ElviTor.Properties.Resources.Msg_Title_Warning,
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            // Removing at the same index from both collections keeps later rows aligned.
            ElviTor.Document.SurveySet.WorkingArea.RemoveAt(index);
            pointlist.Items.RemoveAt(index);
            modified = true;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (pointlist.SelectedIndices.Count == 0)
                return;
            int index = pointlist.SelectedIndices[0];
            frmWorkAreaPointEditor edtr = new frmWorkAreaPointEditor();
            edtr.Boss = this;
            // The editor is prefilled with the current point so that OK writes back either changed
            // or unchanged values.
            edtr.xyh.x = ElviTor.Document.SurveySet.WorkingArea[index].Item.X;
            edtr.xyh.y = ElviTor.Document.SurveySet.WorkingArea[index].Item.Y;
            edtr.xyh.h = ElviTor.Document.SurveySet.WorkingArea[index].Item.H;
            edtr.PointName = ElviTor.Document.SurveySet.WorkingArea[index].Name;
            if (edtr.ShowDialog() != DialogResult.OK)
                return;
            //更新数据
            ElviTor.Document.SurveySet.WorkingArea[index].Name = edtr.PointName;
            ElviTor.Document.SurveySet.WorkingArea[index].Item.X = edtr.xyh.x;
            ElviTor.Document.SurveySet.WorkingArea[index].Item.Y = edtr.xyh.y;
            ElviTor.Document.SurveySet.WorkingArea[index].Item.H = (float)edtr.xyh.h;
            //更新列表
            pointlist.Items[index].Text = edtr.PointName;
            // Sub-item 0 is the name, and 1 to 3 hold X, Y and H in the same F4 format that
            // RefreshList uses.
            pointlist.Items[index].SubItems[1].Text = edtr.xyh.x.ToString("F4");
            pointlist.Items[index].SubItems[2].Text = edtr.xyh.y.ToString("F4");
            pointlist.Items[index].SubItems[3].Text = edtr.xyh.h.ToString("F4");

            modified = true;

        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // btnView is a check button, so each click toggles Checked; checked shows the map in
            // place of the list, unchecked shows the list again.
            if (btnView.Checked)
            {
                mapCE1.Show();
                mapCE1.BeginDraw();
                pointlist.Visible = false;
            }
            else
            {
                pointlist.Visible = true;
                mapCE1.Hide();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checkbox states are copied into the model first so that they are written with the
            // file.
            Document.SurveySet.WorkingArea.Visable = cbVisable.Checked;
            Document.SurveySet.WorkingArea.BoundCheck = cbNotify.Checked;
            // With an existing file path the model saves in place; otherwise the user picks a
            // .work path, and cancelling that dialog leaves modified set.
            if (File.Exists(Document.SurveySet.WorkingArea.FileFullPath))
            {
                Document.SurveySet.WorkingArea.SaveFile();
                modified = false;
                return;
            }
            var fd = new FileDialogResult();
            DialogResult result = Document.SelectFile(this, false,
                ElviTor.Properties.Resources.TXT_WORKAREAFILE + "|" + "*.work",
                     ElviTor.Properties.Resources.Msg_Save + ElviTor.Properties.Resources.TXT_WORKAREAFILE, ref fd);
            if (result != DialogResult.OK) return;
            Document.SurveySet.WorkingArea.FileFullPath = fd.SelectedFileFullPath;
            Document.SurveySet.WorkingArea.SaveFile();
            modified = false;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // A Cancel answer to the save prompt aborts the load before any file is chosen.
            if (!CheckSaveStatus())
                return;
            var fd = new FileDialogResult();
            //  当用户文本导入模式为自定义增量时  自定义增量的限定文本
            string strfilter = string.Empty;
            // Filter pairs are .work files first and user-defined text import second; the switch
            // below treats index 0 as .work and index 1 as text, and any other index skips loading
            // but still refreshes.
            strfilter =   ElviTor.Properties.Resources.TXT_WORKAREAFILE + "|" + "*.work" + "|" + ElviTor.Properties.Resources.TxtUserDefineImport + "|" + "*.txt";
            DialogResult result = Document.SelectFile(this, true,
                strfilter,
                ElviTor.Properties.Resources.Msg_Open + ElviTor.Properties.Resources.TXT_WORKAREAFILE, ref fd);
            if (result != DialogResult.OK) return;

            switch (fd.SelectedFilterIndex)
            {
                case 0:
                    // Loading a .work file replaces the model from disk, so the form counts as
                    // unsaved-free afterwards.
                    Document.SurveySet.WorkingArea.FileFullPath = fd.SelectedFileFullPath;
                    Document.SurveySet.WorkingArea.LoadFile();
                    modified = false;
                    break;
                case 1:                    
                    // Text import reads points through CustomInPut, then clears the model and
                    // refills it with the read points in order, again narrowing height to float.
                    HDPoint selpoint = new HDPoint();
                    List<HDPoint> lstPld = new List<HDPoint>();
                    //调用自定义增量
                    CustomInPut<HDPoint> datacont = new CustomInPut<HDPoint>(selpoint, fd.SelectedFileFullPath, this);
                    lstPld.AddRange(datacont.readPtList);
                    ElviTor.Document.SurveySet.WorkingArea.Clear();
                    foreach (HDPoint ptld in lstPld)
                    {
                        WorkAreaPoint wap = new WorkAreaPoint();
                        wap.Name = ptld.PointName;
                        wap.Item = new XCoord(ptld.Xyh.x, ptld.Xyh.y, (float)ptld.Xyh.h);
                        ElviTor.Document.SurveySet.WorkingArea.Add(wap);
                    }
                    // Imported points exist only in memory until saved, so the form is marked
                    // modified.
                    modified = true;
                    break;
            }
            //刷新
            RefreshList();
            //设置地图可视范围并刷新
            mapCE1.AutoAdjustView(
                Document.SurveySet.WorkingArea.Xmin, Document.SurveySet.WorkingArea.Xmax,
                Document.SurveySet.WorkingArea.Ymin, Document.SurveySet.WorkingArea.Ymax);
            // The view is fitted to the model's X and Y extents after the reload, then redrawn.
            mapCE1.BeginDraw();
            // Syncs the checkboxes with the flags held by the reloaded model.
            cbNotify.Checked = Document.SurveySet.WorkingArea.BoundCheck;
            cbVisable.Checked = Document.SurveySet.WorkingArea.Visable;
        }

        private void cbVisable_CheckStateChanged(object sender, EventArgs e)
        {
            // Any change of check state counts as an unsaved edit, including changes made by code.
            modified = true;
        }

        private void cbNotify_CheckStateChanged(object sender, EventArgs e)
        {
            modified = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The form closes with OK only when the save prompt is not cancelled; assigning
            // DialogResult closes the modal form.
            if (!CheckSaveStatus())
                return;
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Edits go straight into the shared model, so Cancel undoes them by reloading the
            // saved file; with no file on disk, in-memory changes stay.
            if (File.Exists(Document.SurveySet.WorkingArea.FileFullPath))
            {//恢复原来的
                Document.SurveySet.WorkingArea.LoadFile();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void map_PaintMapCE(Graphics g, ScreenPointConvertor convertor)
        {
            double x = 0; double y = 0;
            convertor.ToSurveyPoint(0, 0, ref x, ref y);
            double x2 = 0; double y2 = 0;
            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, 0, ref x2, ref y2);
            double x3 = 0; double y3 = 0;
            convertor.ToSurveyPoint(0, (int)mapCE1.PosConvertor.ParentHeight, ref x3, ref y3);
            double x4 = 0; double y4 = 0;
            convertor.ToSurveyPoint((int)mapCE1.PosConvertor.ParentWidth, (int)mapCE1.PosConvertor.ParentHeight, ref x4, ref y4);

            double xmin = Math.Min(Math.Min(x, x2), Math.Min(x3, x4));
            double xmax = Math.Max(Math.Max(x, x2), Math.Max(x3, x4));
            double ymin = Math.Min(Math.Min(y, y2), Math.Min(y3, y4));
            double ymax = Math.Max(Math.Max(y, y2), Math.Max(y3, y4));

            // Forces Visable to true only for this draw and restores the saved value afterwards,
            // so the user's setting is left as it was.
            bool isvisable = Document.SurveySet.WorkingArea.Visable;
            Document.SurveySet.WorkingArea.Visable = true;

            //显示工作区
            Document.SurveySet.WorkingArea.DrawWorkArea(g, convertor);
            Document.SurveySet.WorkingArea.Visable = isvisable;
        }
        #endregion

        #region 检查是否保存，返回检查结果
        /// <summary>
        /// 检查是否保存，返回检查结果。
        /// </summary>
        /// <returns>检查结果。</returns>
        bool CheckSaveStatus()
        {
            // Returns false only when the user picks Cancel; No continues without saving, and Yes
            // runs the save handler before continuing.
            if (modified)
            {
                DialogResult result = MessageBox.Show(
                       ElviTor.Properties.Resources.MSG_WORKAREA_FILE_MODIFIED_SAVE,
                       ElviTor.Properties.Resources.Msg_Title_Warning,
                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Cancel:
                        return false;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                    case System.Windows.Forms.DialogResult.Yes:
                        btnSave_Click(btnSave, new EventArgs());
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// 刷新列表。
        /// </summary>
        void RefreshList()
        {
            // Rebuilds every row from the model in enumeration order, so row i matches model index
            // i as the add, edit and delete handlers expect.
            pointlist.SuspendLayout();
            pointlist.Items.Clear();
            IEnumerator<WorkAreaPoint> e = ElviTor.Document.SurveySet.WorkingArea.GetEnumerator();
            while (e.MoveNext())
            {
                ListViewItem item = new ListViewItem(e.Current.Name);
                item.SubItems.Add(e.Current.Item.X.ToString("F4"));
                item.SubItems.Add(e.Current.Item.Y.ToString("F4"));
                item.SubItems.Add(e.Current.Item.H.ToString("F4"));
                pointlist.Items.Add(item);
            }
            pointlist.ResumeLayout();
        }

        #endregion

        #region 地理信息浏览(缩放、上下左右)

        /// <summary>
        /// Reached through the Ctrl+Up accelerator registered in RegistAccelerator.
        /// </summary>
        private void btZoomin_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomIn();
        }

        private void btZoomout_Click(object sender, EventArgs e)
        {
            mapCE1.ZoomOut();
        }

        #endregion
        /// <summary>
        ///  初始化Done
        /// </summary>
        private void InitiaNEZ()
        {
            // Column 0 keeps the name header; the three coordinate headers are chosen from
            // IsShowXYH, switching between X/Y/H and N/E/Z style labels.
            pointlist.Columns[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            pointlist.Columns[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            pointlist.Columns[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
        }

        protected override void RegistAccelerator()
        {
            // Return and Escape run the same handlers as the OK and Cancel buttons, so the save
            // prompt and the reload on cancel apply to the keys as well.
            AddKey(buttonOK, Keys.Return, new EventHandler(buttonOK_Click));
            AddKey(btCancel, Keys.Escape, new EventHandler(buttonCancel_Click));
            // Ctrl+Up and Ctrl+Down zoom, while plain arrow keys pan the map; the Control modifier
            // makes them distinct key codes.
            AddKey(mapCE1, Keys.Up | Keys.Control,
                new EventHandler(btZoomin_Click), Properties.Resources.TxtDescription_ZoomIn);
            AddKey(mapCE1, Keys.Down | Keys.Control,
                new EventHandler(btZoomout_Click), Properties.Resources.TxtDescription_ZoomOut);
            AddKey(mapCE1, Keys.Left,
                new EventHandler(mapCE1.ViewLeft), Properties.Resources.TxtDescription_Left);
            AddKey(mapCE1, Keys.Right,
                new EventHandler(mapCE1.ViewRight), Properties.Resources.TxtDescription_Right);
            AddKey(mapCE1, Keys.Up,
              new EventHandler(mapCE1.ViewUp), Properties.Resources.TxtDescription_Up);
            AddKey(mapCE1, Keys.Down,
               new EventHandler(mapCE1.ViewDown), Properties.Resources.TxtDescription_Down);
        }
    }
}
