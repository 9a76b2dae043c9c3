/*
 * A WinForms user control that edits the project's stake-point library. It keeps
 * Document.ProjectData.ListStake mirrored in listPoints, shows that list newest-first in a custom
 * list view, and writes each change back to the library's file. Initialize reloads listPoints from
 * the library, picks the template point sp, rebuilds the view and sets the button states; the
 * button handlers then add, insert, edit, delete, filter, create, open, import and export points.
 * Because the view is reversed, each handler turns view row r into list index LvItemCount - 1 - r.
 * Library entries are found by object reference through IndexOf or Remove, so listPoints and
 * ListStake must hold the same point objects. After a search, listPoints holds the list the filter
 * dialog returned, while ListStake keeps every point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElviTor
{
    public class ctl_Project_StakeLib : QUADATIA.UI.Controls.UserControlEx
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Release runs only on a disposing call with a live components container, and it runs
        /// before that container and the designer-created panel and buttons are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Project_StakeLib));
            QUADATIA.UI.Controls.subItem subItem1 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem2 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem3 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem4 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem5 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem6 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem7 = new QUADATIA.UI.Controls.subItem();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.PtLibPath = new System.Windows.Forms.TextBox();
            this.btnFileExport = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnSearch = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnInsert = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnAppend = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnRemove = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnFileNew = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnFileImport = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnFileLoad = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnUpdate = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.listviewPoints = new QUADATIA.UI.Controls.CustomListView();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            this.panelEx1.Controls.Add(this.PtLibPath);
            this.panelEx1.Controls.Add(this.btnFileExport);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.Controls.Add(this.btnInsert);
            this.panelEx1.Controls.Add(this.btnAppend);
            this.panelEx1.Controls.Add(this.btnRemove);
            this.panelEx1.Controls.Add(this.btnFileNew);
            this.panelEx1.Controls.Add(this.btnFileImport);
            this.panelEx1.Controls.Add(this.btnFileLoad);
            this.panelEx1.Controls.Add(this.btnUpdate);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // PtLibPath
            // 
            this.PtLibPath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.PtLibPath, "PtLibPath");
            this.PtLibPath.Name = "PtLibPath";
            // 
            // btnFileExport
            // 
            this.btnFileExport.AsSwitch = false;
            this.btnFileExport.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileExport.ButtonBackground")));
            this.btnFileExport.ButtonBorder = true;
            this.btnFileExport.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderWidth = 1;
            this.btnFileExport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileExport.ButtonTransparanceBackground = false;
            this.btnFileExport.Checked = false;
            this.btnFileExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileExport.FlatApperance = false;
            resources.ApplyResources(this.btnFileExport, "btnFileExport");
            this.btnFileExport.Name = "btnFileExport";
            this.btnFileExport.Click += new System.EventHandler(this.btnFileExport_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AsSwitch = false;
            this.btnSearch.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnSearch.ButtonBackground")));
            this.btnSearch.ButtonBorder = true;
            this.btnSearch.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnSearch.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnSearch.ButtonBorderWidth = 1;
            this.btnSearch.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnSearch.ButtonTransparanceBackground = false;
            this.btnSearch.Checked = false;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.FlatApperance = false;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.AsSwitch = false;
            this.btnInsert.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnInsert.ButtonBackground")));
            this.btnInsert.ButtonBorder = true;
            this.btnInsert.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnInsert.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnInsert.ButtonBorderWidth = 1;
            this.btnInsert.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnInsert.ButtonTransparanceBackground = false;
            this.btnInsert.Checked = false;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.FlatApperance = false;
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnAppend
            // 
            this.btnAppend.AsSwitch = false;
            this.btnAppend.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnAppend.ButtonBackground")));
            this.btnAppend.ButtonBorder = true;
            this.btnAppend.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderWidth = 1;
            this.btnAppend.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAppend.ButtonTransparanceBackground = false;
            this.btnAppend.Checked = false;
            this.btnAppend.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAppend.FlatApperance = false;
            resources.ApplyResources(this.btnAppend, "btnAppend");
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AsSwitch = false;
            this.btnRemove.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnRemove.ButtonBackground")));
            this.btnRemove.ButtonBorder = true;
            this.btnRemove.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderWidth = 1;
            this.btnRemove.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnRemove.ButtonTransparanceBackground = false;
            this.btnRemove.Checked = false;
            this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemove.FlatApperance = false;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnFileNew
            // 
            this.btnFileNew.AsSwitch = false;
            this.btnFileNew.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileNew.ButtonBackground")));
            this.btnFileNew.ButtonBorder = true;
            this.btnFileNew.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderWidth = 1;
            this.btnFileNew.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileNew.ButtonTransparanceBackground = false;
            this.btnFileNew.Checked = false;
            this.btnFileNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileNew.FlatApperance = false;
            resources.ApplyResources(this.btnFileNew, "btnFileNew");
            this.btnFileNew.Name = "btnFileNew";
            this.btnFileNew.Click += new System.EventHandler(this.btnFileNew_Click);
            // 
            // btnFileImport
            // 
            this.btnFileImport.AsSwitch = false;
            this.btnFileImport.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileImport.ButtonBackground")));
            this.btnFileImport.ButtonBorder = true;
            this.btnFileImport.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileImport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileImport.ButtonBorderWidth = 1;
            this.btnFileImport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileImport.ButtonTransparanceBackground = false;
            this.btnFileImport.Checked = false;
            this.btnFileImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileImport.FlatApperance = false;
            resources.ApplyResources(this.btnFileImport, "btnFileImport");
            this.btnFileImport.Name = "btnFileImport";
            this.btnFileImport.Click += new System.EventHandler(this.btnFileImport_Click);
            // 
            // btnFileLoad
            // 
            this.btnFileLoad.AsSwitch = false;
            this.btnFileLoad.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileLoad.ButtonBackground")));
            this.btnFileLoad.ButtonBorder = true;
            this.btnFileLoad.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderWidth = 1;
            this.btnFileLoad.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileLoad.ButtonTransparanceBackground = false;
            this.btnFileLoad.Checked = false;
            this.btnFileLoad.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileLoad.FlatApperance = false;
            resources.ApplyResources(this.btnFileLoad, "btnFileLoad");
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.Click += new System.EventHandler(this.btnFileLoad_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.AsSwitch = false;
            this.btnUpdate.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnUpdate.ButtonBackground")));
            this.btnUpdate.ButtonBorder = true;
            this.btnUpdate.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnUpdate.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnUpdate.ButtonBorderWidth = 1;
            this.btnUpdate.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnUpdate.ButtonTransparanceBackground = false;
            this.btnUpdate.Checked = false;
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpdate.FlatApperance = false;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // listviewPoints
            // 
            this.listviewPoints.GridLine = true;
            this.listviewPoints.IsShowScrollbar = true;
            resources.ApplyResources(this.listviewPoints, "listviewPoints");
            this.listviewPoints.Name = "listviewPoints";
            this.listviewPoints.SelectColumnIndex = -1;
            this.listviewPoints.SelectRowIndex = -1;
            this.listviewPoints.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subItem1.Clickable = true;
            subItem1.Text = "测点名";
            subItem1.Width = 60;
            subItem2.Clickable = true;
            subItem2.Text = "X";
            subItem2.Width = 100;
            subItem3.Clickable = true;
            subItem3.Text = "Y";
            subItem3.Width = 100;
            subItem4.Clickable = true;
            subItem4.Text = "H";
            subItem4.Width = 100;
            subItem5.Clickable = true;
            subItem5.Text = "B";
            subItem5.Width = 100;
            subItem6.Clickable = true;
            subItem6.Text = "L";
            subItem6.Width = 100;
            subItem7.Clickable = true;
            subItem7.Text = "H";
            subItem7.Width = 100;
            this.listviewPoints.zColItems = new QUADATIA.UI.Controls.subItem[] {
        subItem1,
        subItem2,
        subItem3,
        subItem4,
        subItem5,
        subItem6,
        subItem7};
            this.listviewPoints.zItems = new QUADATIA.UI.Controls.CustomListViewItem[0];
            // 
            // ctl_Project_StakeLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listviewPoints);
            this.Controls.Add(this.panelEx1);
            this.Name = "ctl_Project_StakeLib";
            resources.ApplyResources(this, "$this");
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
	    }
	    #endregion
        private QUADATIA.UI.Controls.PanelEx panelEx1;
		private QUADATIA.UI.Controls.QUADATIAButton btnFileExport;
		private QUADATIA.UI.Controls.QUADATIAButton btnSearch;
		private QUADATIA.UI.Controls.QUADATIAButton btnInsert;
		private QUADATIA.UI.Controls.QUADATIAButton btnAppend;
		private QUADATIA.UI.Controls.QUADATIAButton btnRemove;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileNew;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileLoad;
		private QUADATIA.UI.Controls.QUADATIAButton btnUpdate;
        private QUADATIA.UI.Controls.CustomListView listviewPoints;

        /// <summary>
        /// Public text box showing the library's file name; Initialize, new-file and load refresh
        /// it from ListStake.FileName.
        /// </summary>
        public TextBox PtLibPath;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileImport;
        /// <summary>
        /// Working list of points in library order, oldest first; view row r shows
        /// listPoints[LvItemCount - 1 - r]. Search replaces it with the filter's list, and load and
        /// new-file replace it with a fresh list.
        /// </summary>
        List<QUADATIA.Data.StakePoint> listPoints = new List<QUADATIA.Data.StakePoint>();
        /// <summary>
        /// Template handed to the editor for append and insert, so a new point starts from the last
        /// point entered. Each Initialize resets it to a clone of the last library point, or to a
        /// blank point when the library is empty.
        /// </summary>
        QUADATIA.Data.StakePoint sp;
        /// <summary>
        /// Filter settings kept between searches. They stay null until the first search, which
        /// takes the filter dialog's defaults, and are then fed back into each later filter dialog.
        /// </summary>
        string[] fs;
        bool[] fc;
        /// <summary>
        /// Starts true and is cleared by the constructor after InitializeComponent, so only the
        /// first Initialize call adds the two extra columns and hooks selection changes.
        /// </summary>
        bool Initialized = true;
        public ctl_Project_StakeLib()
        {
            InitializeComponent();
            Initialized = false;
        }
        #region UserControlEx
        /// <summary>
        /// Reloads all state from the library. UpdateList(0) selects row 0, which is the last
        /// library point because the view is reversed; with an empty library nothing is selected,
        /// since 0 is not below a row count of 0.
        /// </summary>
        protected override void Initialize()
        {
            if (!Initialized)
            {
                // These two headers come after the seven designer columns and take the milestone
                // and staked-flag values that newItem adds last, so their order must match
                // newItem.
                listviewPoints.AddColHeader(new QUADATIA.UI.Controls.subItem(Properties.Resources.Txt_Mileage, 100));
                listviewPoints.AddColHeader(new QUADATIA.UI.Controls.subItem(Properties.Resources.Txt_Description, 100));
                listviewPoints.SelectedIndexChanged += new QUADATIA.UI.Controls.CustomListView.dSelectIndexChanged(listviewPoints_SelectedIndexChanged);
                this.Initialized = true;
            }
            listPoints.Clear();
            // AddRange copies references to the points, not the points, so later edits through
            // listPoints reach the library objects.
            listPoints.AddRange(Document.ProjectData.ListStake);
            if (listPoints.Count > 0)
                sp = listPoints[listPoints.Count - 1].Clone() as QUADATIA.Data.StakePoint;
            else
                sp = new QUADATIA.Data.StakePoint();
            PtLibPath.Text = Document.ProjectData.ListStake.FileName;
            UpdateList(0);
            CheckButtonEnabled();
            InitiaNEZ();
        }
        /// <summary>
        /// Same rule as CheckButtonEnabled: insert, delete and edit need a selected row, and export
        /// needs at least one point in listPoints.
        /// </summary>
        void listviewPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool en = listviewPoints.SelectRowIndex > -1;
            this.btnInsert.Enabled = this.btnRemove.Enabled = this.btnUpdate.Enabled = en;
            this.btnFileExport.Enabled = listPoints.Count > 0;
        }
        /// <summary>
        /// Opens the editor prefilled with sp. On OK the point is marked unstaked, added to the end
        /// of the library and appended to its file without rewriting the file, then shown as the
        /// top row.
        /// </summary>
        private void btnAppend_Click(object sender, EventArgs e)
        {
            string str = Properties.Resources.TxtDescription_Add + "￤" + Properties.Resources.Txt_StakePoint;
            if (frmStakePointEditor.Instance.ShowDialog(sp, str, this) == DialogResult.OK)
            {
                frmStakePointEditor.Instance.EditPoint.IsStaked = false;
                Document.ProjectData.ListStake.Add(frmStakePointEditor.Instance.EditPoint);
                Document.ProjectData.ListStake.AppendFile(frmStakePointEditor.Instance.EditPoint);
                listPoints.Add(frmStakePointEditor.Instance.EditPoint);
                // Row 0 because listPoints grew at its end and the view lists it in reverse.
                listviewPoints.Insert(0, newItem(frmStakePointEditor.Instance.EditPoint));
                listviewPoints.SelectRowIndex = 0;
                listviewPoints.EnSureVisible(listviewPoints.SelectRowIndex);
                // Keeping a clone means the next append starts from this point's values without
                // sharing the edited object.
                this.sp = frmStakePointEditor.Instance.EditPoint.Clone() as QUADATIA.Data.StakePoint;
            }
        }
        /// <summary>
        /// Adds a point right after the selected one. Example: with 5 points and row 1 selected,
        /// index is 3; the new point goes to list index 4, which is view row 1, and the old row 1
        /// moves down.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            int index = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            string str = Properties.Resources.TxtDescription_Insert + "￤" + Properties.Resources.Txt_StakePoint;
            if (frmStakePointEditor.Instance.ShowDialog(sp, str, this) == DialogResult.OK)
            {
                frmStakePointEditor.Instance.EditPoint.IsStaked = false;
                // The point goes just after the selected one, in the library and in listPoints,
                // which is the row above it on screen. This is why the view insert below uses the
                // selected row itself.
                Document.ProjectData.ListStake.Insert(Document.ProjectData.ListStake.IndexOf(listPoints[index]) + 1, frmStakePointEditor.Instance.EditPoint);
                // listPoints is positioned from its own index, while the library position comes
                // from IndexOf on the same object, so both stay right even after a filter, when
                // the two lists differ.
                listPoints.Insert(index + 1, frmStakePointEditor.Instance.EditPoint);
                listviewPoints.Insert(listviewPoints.SelectRowIndex, newItem(frmStakePointEditor.Instance.EditPoint));
                // Unlike append, an insert in the middle rewrites the whole file.
                Document.ProjectData.ListStake.SaveFile();
                this.sp = frmStakePointEditor.Instance.EditPoint.Clone() as QUADATIA.Data.StakePoint;
            }
        }
        /// <summary>
        /// Edits the selected point. The editor is given the listed object itself, and p holds a
        /// clone taken first for the cancel path.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            int index = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            var p = listPoints[index].Clone() as QUADATIA.Data.StakePoint;
            string str = Properties.Resources.TxtDescription_Edit + "￤" + Properties.Resources.Txt_StakePoint;
            if (frmStakePointEditor.Instance.ShowDialog(listPoints[index], str, this) == DialogResult.OK)
            {
                // Only the view row is rebuilt and the whole file saved; listPoints keeps its
                // entry. Removing and reinserting at the same SelectRowIndex keeps the row in
                // place.
                listviewPoints.RemoveAt(listviewPoints.SelectRowIndex);
                listviewPoints.Insert(listviewPoints.SelectRowIndex, newItem(frmStakePointEditor.Instance.EditPoint));
                Document.ProjectData.ListStake.SaveFile();
                this.sp = frmStakePointEditor.Instance.EditPoint.Clone() as QUADATIA.Data.StakePoint;
            }
            else
            {
                // On cancel, the clone taken before the dialog replaces the entry in listPoints
                // and in the library, which stay the same objects for insert and delete.
                Document.ProjectData.ListStake[Document.ProjectData.ListStake.IndexOf(listPoints[index])] = p;
                // The clone goes back at the same index, and the view row is left untouched.
                listPoints.RemoveAt(index);
                listPoints.Insert(index, p);
            }
        }
        /// <summary>
        /// Deletes every selected row after one confirmation. The single-row prompt names the
        /// point; the multi-row prompt does not.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            if (listviewPoints.SelectRowIndexList.Count == 1)
            {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.Txt_StakePtDlt + "【" + listPoints[index].PointName, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;
            }
            else
            {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.TxtSelectPoints, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;
            }
            // Points are gathered first and removed from the library by reference, so library
            // order and any filter do not matter.
            List<QUADATIA.Data.StakePoint> lPt = new List<QUADATIA.Data.StakePoint>();
            for (int i = 0; i < listviewPoints.SelectRowIndexList.Count; i++)
            {
                // After the loop, index is the list index of the last entry in SelectRowIndexList,
                // and the listPoints removal below starts there. Example: 5 points with rows 1 and
                // 2 listed in that order give indices 3 then 2, and RemoveRange(2, 2) drops list
                // entries 2 and 3, the same points as those rows.
                index = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndexList[i];
                lPt.Add(listPoints[index]);
            }
            foreach (QUADATIA.Data.StakePoint p in lPt)
            {
                Document.ProjectData.ListStake.Remove(p);
            }
            // The view removal starts at SelectRowIndex and the list removal starts at index, each
            // taking a block the size of the selection.
            listviewPoints.RemoveRange(listviewPoints.SelectRowIndex, listviewPoints.SelectRowIndexList.Count);
            listPoints.RemoveRange(index, listviewPoints.SelectRowIndexList.Count);
            if (index - 1 > -1)
            {
                listviewPoints.SelectRowIndex -= 1;
                listviewPoints.EnSureVisible(listviewPoints.SelectRowIndex);
            }
            else
                listviewPoints.SelectRowIndex = -1;
            // Saving rewrites the file without the removed points. CheckButtonEnabled then updates
            // the buttons for the new selection and count.
            Document.ProjectData.ListStake.SaveFile();
            CheckButtonEnabled();
        }
        /// <summary>
        /// Runs the point filter on a fresh copy of the whole library, so a filter always starts
        /// from every point rather than from an earlier filtered list.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            List<QUADATIA.Data.StakePoint> tmpLstPt = new List<QUADATIA.Data.StakePoint>();
            tmpLstPt.AddRange(Document.ProjectData.ListStake);
            var ptft = new frmPointFilter(tmpLstPt);
            ptft.Boss = this.Parent;
            // The first search stores the dialog's own arrays; later searches hand back the stored
            // ones, so the dialog reopens with the last settings.
            if (fs == null)
            {
                fs = ptft.fs;
                fc = ptft.fc;
            }
            else
            {
                ptft.fs = fs;
                ptft.fc = fc;
            }
            if (ptft.ShowDialog() == DialogResult.OK)
            {
                // listPoints now refers to the filtered copy while ListStake still holds every
                // point, which is why insert, edit and delete find library entries by reference.
                listPoints.Clear();
                listPoints = tmpLstPt;
                // Selects the bottom row, which is listPoints[0]. An empty result passes -1, which
                // UpdateList sets as no selection.
                UpdateList(listPoints.Count - 1);
                CheckButtonEnabled();
                fs = ptft.fs;
                fc = ptft.fc;
            }
        }
        /// <summary>
        /// Creates an empty library file chosen in a save dialog and reloads listPoints from
        /// ListStake. A name that already exists is refused with a message.
        /// </summary>
        private void btnFileNew_Click(object sender, EventArgs e)
        {
            FileDialogResult selectedValue = new FileDialogResult();
            if (Document.SelectFile(this, false, false, Properties.Resources.Txt_FileFiler_Stake, string.Format("{0}{1}{2}{3}", Properties.Resources.TXT_NEW, Properties.Resources.TXT_STAKE, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY), ref selectedValue) == System.Windows.Forms.DialogResult.OK)
            {
                if (System.IO.File.Exists(selectedValue.SelectedFileFullPath))
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_StakePoint);
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Document.ProjectData.ListStake.CreateFile(selectedValue.SelectedFileFullPath);
                listPoints = new List<QUADATIA.Data.StakePoint>();
                listPoints.AddRange(Document.ProjectData.ListStake);
                PtLibPath.Text = Document.ProjectData.ListStake.FileName;
                UpdateList(0);
                GC.Collect();
            }
            // Reached on cancel as well as on success. The existing-file exit returns before the
            // wait cursor is set, so it has nothing to reset.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            CheckButtonEnabled();
        }
        /// <summary>
        /// Opens a library file. A file outside the project's direct subfolders is first copied
        /// into the point-library folder, and ListStake's path is pointed at the copy.
        /// </summary>
        private void btnFileLoad_Click(object sender, EventArgs e)
        {
            FileDialogResult selectedValue = new FileDialogResult();
            if (Document.SelectFile(this, true, Properties.Resources.Txt_FileFiler_Stake, string.Format("{0}{1}{2}{3}", Properties.Resources.TXT_OPEN, Properties.Resources.TXT_STAKE, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY), ref selectedValue) == System.Windows.Forms.DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Document.ProjectData.ListStake == null)
                {
                    Document.ProjectData.ListStake = new QUADATIA.Data.StakePointCollection();
                }
                // The library is cleared before loading, so a filter index other than 0 leaves it
                // empty.
                Document.ProjectData.ListStake.Clear();
                Document.ProjectData.ListStake.FileFullPath = selectedValue.SelectedFileFullPath;
                string SourceFile = selectedValue.SelectedFileFullPath;
                // Splits at the last backslash and keeps it on the folder part: for
                // D:\data\site\pts.stp, Parentpath is D:\data\site\ and SourceName is pts.stp.
                int sepindex = SourceFile.LastIndexOf('\\') + 1;
                string Parentpath = SourceFile.Substring(0, sepindex);
                string SourceName = SourceFile.Substring(sepindex);
                DirectoryInfo Parentdir = new DirectoryInfo(Parentpath);
                // Compares the folder above the file's folder with the project path. In the
                // example, D:\data\site\pts.stp is loaded in place only if the project path is
                // D:\data; otherwise it is copied.
                if ((Parentdir.Parent == null) || (!(Parentdir.Parent.FullName.Equals(Document.EnvironmentSet.ProjectPath))))
                {
                    string DestFile = Document.EnvironmentSet.PointLibraryPath + '\\' + SourceName;
                    if (System.IO.File.Exists(DestFile))
                    {

                        // When the name is taken, a month-day and 12-hour time stamp in
                        // MMdd_hhmmss form goes just before the extension, so the copy does not
                        // overwrite the earlier file.
                        DestFile = DestFile.Insert(DestFile.LastIndexOf('.'), DateTime.Now.ToString("MMdd_hhmmss"));
                    }
                    System.IO.File.Copy(SourceFile, DestFile);
                    SourceFile = DestFile;
                    Document.ProjectData.ListStake.FileFullPath = DestFile;
                }
                // Only filter index 0 loads the file. FileFullPath is set again here because
                // SourceFile may now be the copy.
                switch (selectedValue.SelectedFilterIndex)
                {
                    case 0:
                        {
                            Document.ProjectData.ListStake.FileFullPath = SourceFile;
                            Document.ProjectData.ListStake.LoadFile();
                            break;
                        }
                }
                listPoints = new List<QUADATIA.Data.StakePoint>();
                listPoints.AddRange(Document.ProjectData.ListStake);
                PtLibPath.Text = Document.ProjectData.ListStake.FileName;
                UpdateList(0);
                GC.Collect();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            CheckButtonEnabled();
        }
        /// <summary>
        /// Reads a gsp file through CustomInPut and appends its readPtList to the end of both
        /// listPoints and the library. The view is rebuilt with row 0, the last imported point,
        /// selected, and then the whole file is saved.
        /// </summary>
        private void btnFileImport_Click(object sender, EventArgs e)
        {
            FileDialogResult selectedValue = new FileDialogResult();
            if (Document.SelectFile(this, true, "gsp文件(*.gsp)|*.gsp", Properties.Resources.Txt_ImportFile, ref selectedValue) == System.Windows.Forms.DialogResult.OK)
            {
                var pt = new QUADATIA.Data.StakePoint();
                CustomInPut<QUADATIA.Data.StakePoint> frm = new CustomInPut<QUADATIA.Data.StakePoint>(pt, selectedValue.SelectedFileFullPath, this);
                listPoints.AddRange(frm.readPtList);
                Document.ProjectData.ListStake.AddRange(frm.readPtList);
                UpdateList(0);
                Document.ProjectData.ListStake.SaveFile();
            }
        }
        /// <summary>
        /// Writes listPoints rather than the full library, so after a search only the filtered
        /// points are exported. Filter index 0 writes a layered drawing script, and index 1 writes
        /// a stake text file.
        /// </summary>
        private void btnFileExport_Click(object sender, EventArgs e)
        {
            FileDialogResult selectedValue = new FileDialogResult();
            if (Document.SelectFile(this, false, "dat文件 (*.dat)|*.dat|点库文件 (*.stp)|*.stp"
                                             , string.Format("{0}{1}{2}{3}", Properties.Resources.TXT_EXPORT, Properties.Resources.TXT_STAKE, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY)
                                             , ref selectedValue) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                string dstFile = selectedValue.SelectedFileFullPath;
                switch (selectedValue.SelectedFilterIndex)
                {
                    case 0:
                        {
                            System.IO.FileStream ns = new System.IO.FileStream(dstFile, System.IO.FileMode.Create);
                            ns.Seek(0, System.IO.SeekOrigin.Begin);
                            System.IO.StreamWriter sw = new System.IO.StreamWriter(ns, Document.SystemEncoding);
                            // PureH and PureE are resource texts that open and close the script
                            // around the point commands.
                            sw.Write(Properties.Resources.PureH);
                            sw.Write("\r\nLIST,LAYER,'3', 'ON'\r\n");
                            int j = 0;
                            // Layer counter starting at 135; each point and each label takes the
                            // next number. Example: a named first point goes on layer 135 and its
                            // label on 136, and the next point starts at 137, while an unnamed
                            // point uses only one layer.
                            int i = 135;
                            while (j < this.listPoints.Count)
                            {
                                sw.Write("LAYL,SET,'{0}'\r\n", i); //选层   LAYL,SET,4
                                // The y value is written before x in both the point and label
                                // commands, and the label sits 0.5 further along y than its point.
                                sw.Write("PTLB3D,   0,{0},    0,{1},{2},1\r\n", new Object[] { listPoints[j].Xyh.y, listPoints[j].Xyh.x, listPoints[j].Xyh.h });
                                i = i + 1;
                                if (listPoints[j].PointName.Length > 0)
                                {
                                    sw.Write("LAYL,SET,'{0}'\r\n", i); //选层   LAYL,SET,4
                                    sw.Write("TEXT3D, 1,   0.050000,   0.000000,{0},{1},{2},", new Object[] { listPoints[j].Xyh.y + 0.500, listPoints[j].Xyh.x, listPoints[j].Xyh.h });
                                    // Single quotes are stripped because the name is written
                                    // inside single quotes.
                                    sw.Write("'{0}'", listPoints[j].PointName.Replace("'", string.Empty));
                                    sw.Write(",Draw=1");
                                    sw.Write("\n");
                                    i = i + 1;
                                }
                                j = j + 1;
                            }
                            // Returns to layer 1 before the closing text.
                            sw.Write("LAYL,SET,1\r\n");
                            sw.Write(Properties.Resources.PureE);
                            sw.Flush();
                            sw.Close();
                            ns.Close();
                            MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                            break;
                        }
                    case 1:
                        {
                            // This local fs is the output stream and hides the filter-settings
                            // field of the same name inside this case.
                            System.IO.FileStream fs = new System.IO.FileStream(dstFile, FileMode.Create);
                            fs.Seek(0, System.IO.SeekOrigin.Begin);
                            System.IO.StreamWriter sw = new StreamWriter(fs, Document.SystemEncoding);
                            sw.WriteLine("control,{0}", 2);
                            // The column captions follow the XYH or NEZ display setting, as
                            // InitiaNEZ does for the view; each row comes from the point's
                            // ToString.
                            if (Document.SurveySet.IsShowXYH)
                                sw.WriteLine("RECORD/TYPE=STK   NAME              X           Y           H              T");
                            else
                                sw.WriteLine("RECORD/TYPE=STK   NAME              N           E           Z              T");
                            for (int i = 0; i < listPoints.Count; i++)
                            {
                                sw.WriteLine(listPoints[i].ToString());
                            }
                            sw.Flush();
                            sw.Close();
                            fs.Close();
                            MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                            break;
                        }
                }
                GC.Collect();
            }
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }
        #endregion UserControlEx
        /// <summary>
        /// Called after each change that can alter the selection or the point count.
        /// </summary>
        void CheckButtonEnabled()
        {
            bool en = listviewPoints.SelectRowIndex > -1;
            this.btnInsert.Enabled = this.btnRemove.Enabled = this.btnUpdate.Enabled = en;
            this.btnFileExport.Enabled = listPoints.Count > 0;
        }
        /// <summary>
        /// Rebuilds the view from listPoints in reverse, so the last point is row 0, then selects
        /// row page. Example: with 3 points, page 2 selects listPoints[0]; a page at or above the
        /// row count clears the selection.
        /// </summary>
        public void UpdateList(int page)
        {
            listviewPoints.ItemsClear();
            listviewPoints.Reposition();
            List<QUADATIA.UI.Controls.CustomListViewItem> tmplvi = new List<QUADATIA.UI.Controls.CustomListViewItem>();
            for (int i = listPoints.Count - 1; i > -1; i--)
            {
                tmplvi.Add(newItem(listPoints[i]));
            }
            listviewPoints.Add(tmplvi);
            if (page < listviewPoints.LvItemCount)
                listviewPoints.SelectRowIndex = page;
            else
                listviewPoints.SelectRowIndex = -1;
            listviewPoints.Invalidate();
        }
        /// <summary>
        /// Builds a row with the grid coordinates at four decimals, then B and L as degree strings
        /// and H from Document.xyh2BLH, then the milestone and a yes/no staked flag, matching the
        /// nine column headers in order.
        /// </summary>
        public QUADATIA.UI.Controls.CustomListViewItem newItem(QUADATIA.Data.StakePoint pt)
        {
            QUADATIA.UI.Controls.CustomListViewItem lvi = new QUADATIA.UI.Controls.CustomListViewItem(pt.PointName);
            QUADATIA.Data.BLH blh = new QUADATIA.Data.BLH();
            Document.xyh2BLH(pt.Xyh, ref blh);
            lvi.Add(pt.Xyh.x.ToString("0.0000"));
            lvi.Add(pt.Xyh.y.ToString("0.0000"));
            lvi.Add(pt.Xyh.h.ToString("0.0000"));
            lvi.Add(QUADATIA.Data.Dms.ToString(blh.B, QUADATIA.Data.Dms.StringType.YhString, false, false));
            lvi.Add(QUADATIA.Data.Dms.ToString(blh.L, QUADATIA.Data.Dms.StringType.YhString, false, false));
            lvi.Add(blh.H.ToString("0.0000"));
            lvi.Add(pt.Milestone.ToString());
            if (pt.IsStaked)
                lvi.Add(Properties.Resources.Msg_Yes);
            else
                lvi.Add(Properties.Resources.Msg_No);
            return lvi;
        }
        /// <summary>
        /// Returns the point's position in listPoints, which is the library-order index, not the
        /// view row (row = count - 1 - index). Null, an empty list or a different point type give
        /// 0, and a point not in the list gives -1 from IndexOf.
        /// </summary>
        public int GetPageByPoint(QUADATIA.Data.StakePoint p)
        {
            if ((listPoints == null) || (p == null))
            {
                return 0;
            }
            if (listPoints.Count == 0)
            {
                return 0;
            }
            if (p.GetType() != listPoints[0].GetType())
            {
                return 0;
            }
            return listPoints.IndexOf(p);
        }
        /// <summary>
        /// Renames columns 1 to 3 (X, Y, H in the designer) according to IsShowXYH and asks the
        /// list view to redraw its titles.
        /// </summary>
        void InitiaNEZ()
        {
            this.listviewPoints.zColItems[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            this.listviewPoints.zColItems[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            this.listviewPoints.zColItems[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
            this.listviewPoints.OnTitleChanged();
        }
        #region Key
        /// <summary>
        /// Letter keys reach append, edit, delete, filter and new-file, Delete also deletes, and
        /// the arrow keys move through the list view. Insert, load, import and export get no key
        /// here.
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this.btnAppend, Keys.A, new EventHandler(this.btnAppend_Click), Properties.Resources.TxtDescription_Add);
            this.AddKey(this.btnUpdate, Keys.E, new EventHandler(btnUpdate_Click), Properties.Resources.TxtDescription_Edit);
            this.AddKey(this.btnRemove, Keys.D, new EventHandler(btnRemove_Click), Properties.Resources.TxtDescription_Delete);
            this.AddKey(this.btnSearch, Keys.S, new EventHandler(btnSearch_Click), Properties.Resources.TxtDescription_Filter);
            this.AddKey(this.btnFileNew, Keys.N, new EventHandler(btnFileNew_Click), Properties.Resources.TxtDescription_File);
            this.AddKey(this.btnRemove, Keys.Delete, new EventHandler(this.btnRemove_Click), Properties.Resources.TxtDescription_Delete);
            this.AddKey(this.listviewPoints, Keys.Left, new EventHandler(this.listviewPoints.MoveLeft));
            this.AddKey(this.listviewPoints, Keys.Right, new EventHandler(this.listviewPoints.MoveRight));
            this.AddKey(this.listviewPoints, Keys.Up, new EventHandler(this.listviewPoints.MoveUp));
            this.AddKey(this.listviewPoints, Keys.Down, new EventHandler(this.listviewPoints.MoveDown));
        }
        #endregion
    }
}
