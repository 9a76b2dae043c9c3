/*
 * Shows the project's control point library in a list view, with buttons to add, insert, edit,
 * delete and filter points and to create, open, import and export library files. listPoints holds
 * the points on show, either a copy of Document.ProjectData.ListControl or the result of a filter,
 * and every edit is applied to it and to the library and then written with SaveFile or AppendFile.
 * The view lists listPoints in reverse, so row r stands for listPoints[Count - 1 - r], and each
 * handler converts the selected row this way before it touches either list. Initialize reloads the
 * whole library, which drops any filter, and CheckButtonEnabled then sets which buttons can be
 * used.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ElviTor
{
    /// <summary>
    /// Derives from the base user control and overrides its Initialize and RegistAccelerator hooks
    /// to load the library into the view and to bind keys to the buttons.
    /// </summary>
    public class ctl_Project_ControlLib : QUADATIA.UI.Controls.UserControlEx
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose ( bool disposing )
        {
            // Release and the container's dispose run only on an explicit dispose with components
            // set, which the constructor always does through InitializeComponent; a finalizer pass
            // with disposing false goes straight to the base class.
            if ( disposing && ( components != null ) )
            {
                Release ( );
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent ( )
        {
            this.components = new System.ComponentModel.Container ( );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( ctl_Project_ControlLib ) );
            this.listviewPoints = new QUADATIA.UI.Controls.CustomListView ( );
            // The seven column headers line up with the seven cells that newItem builds: name, x,
            // y, h, B, L and H. InitiaNEZ renames columns 1 to 3 later, so the texts set here for
            // them do not last.
            QUADATIA.UI.Controls.subItem subItem1 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem2 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem3 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem4 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem5 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem6 = new QUADATIA.UI.Controls.subItem ( );
            QUADATIA.UI.Controls.subItem subItem7 = new QUADATIA.UI.Controls.subItem ( );
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx ( this.components );
            this.btnFileExport = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.PtLibPath = new System.Windows.Forms.TextBox ( );
            this.btnSearch = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnInsert = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnAppend = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnRemove = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnFileNew = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnFileImport = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnFileLoad = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            this.btnUpdate = new QUADATIA.UI.Controls.QUADATIAButton ( this.components );
            // Layout is suspended while the children are placed and sized, and resumed at the end
            // without forcing an immediate layout pass.
            this.panelEx1.SuspendLayout ( );
            this.SuspendLayout ( );
            // 
            // listviewPoints
            // 
            this.listviewPoints.GridLine = true;
            this.listviewPoints.IsShowScrollbar = true;
            resources.ApplyResources ( this.listviewPoints, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61264 ) );
            this.listviewPoints.Location = new System.Drawing.Point ( 2, 108 );
            this.listviewPoints.Size = new System.Drawing.Size ( 236, 184 );
            this.listviewPoints.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61296 );
            // No row is selected at first, so CheckButtonEnabled keeps Insert, Remove and Update
            // off until the user picks a row.
            this.listviewPoints.SelectColumnIndex = -1;
            this.listviewPoints.SelectRowIndex = -1;
            this.listviewPoints.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subItem1.Clickable = true;
            subItem1.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61328 );
            subItem1.Width = 60;
            subItem2.Clickable = true;
            subItem2.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61340 );
            subItem2.Width = 100;
            subItem3.Clickable = true;
            subItem3.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61346 );
            subItem3.Width = 100;
            subItem4.Clickable = true;
            subItem4.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61352 );
            subItem4.Width = 100;
            subItem5.Clickable = true;
            subItem5.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61358 );
            subItem5.Width = 100;
            subItem6.Clickable = true;
            subItem6.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61364 );
            subItem6.Width = 100;
            subItem7.Clickable = true;
            subItem7.Text = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61370 );
            subItem7.Width = 100;
            this.listviewPoints.zColItems = new QUADATIA.UI.Controls.subItem[] {
        subItem1,
        subItem2,
        subItem3,
        subItem4,
        subItem5,
        subItem6,
        subItem7};
            // The view starts empty; UpdateList fills it each time Initialize runs.
            this.listviewPoints.zItems = new QUADATIA.UI.Controls.CustomListViewItem[0];
            // 
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            // The panel holds the path box and nine buttons of 55 by 22 on a 57 pixel step:
            // Update, Load, Import and New on the row at y 28; Remove, Append, Insert and Search
            // at y 52; Export alone at y 76.
            this.panelEx1.Controls.Add ( this.btnFileExport );
            this.panelEx1.Controls.Add ( this.PtLibPath );
            this.panelEx1.Controls.Add ( this.btnSearch );
            this.panelEx1.Controls.Add ( this.btnInsert );
            this.panelEx1.Controls.Add ( this.btnAppend );
            this.panelEx1.Controls.Add ( this.btnRemove );
            this.panelEx1.Controls.Add ( this.btnFileNew );
            this.panelEx1.Controls.Add ( this.btnFileImport );
            this.panelEx1.Controls.Add ( this.btnFileLoad );
            this.panelEx1.Controls.Add ( this.btnUpdate );
            resources.ApplyResources ( this.panelEx1, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61376 ) );
            this.panelEx1.Location = new System.Drawing.Point ( 2, 2 );
            this.panelEx1.Size = new System.Drawing.Size ( 236, 102 );
            this.panelEx1.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61396 );
            // 
            // btnFileExport
            // 
            this.btnFileExport.AsSwitch = false;
            this.btnFileExport.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61416 ) ) ) );
            this.btnFileExport.ButtonBorder = true;
            this.btnFileExport.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderWidth = 1;
            this.btnFileExport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileExport.ButtonTransparanceBackground = false;
            this.btnFileExport.Checked = false;
            this.btnFileExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileExport.FlatApperance = false;
            resources.ApplyResources ( this.btnFileExport, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61480 ) );
            this.btnFileExport.Location = new System.Drawing.Point ( 2, 76 );
            this.btnFileExport.Size = new System.Drawing.Size ( 55, 22 );
            this.btnFileExport.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61510 );
            // Each button's Click is wired to its handler here, and RegistAccelerator binds
            // several of the same handlers to keys.
            this.btnFileExport.Click += new System.EventHandler ( this.btnFileExport_Click );
            // 
            // PtLibPath
            // 
            this.PtLibPath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources ( this.PtLibPath, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61540 ) );
            this.PtLibPath.Location = new System.Drawing.Point ( 4, 4 );
            this.PtLibPath.Size = new System.Drawing.Size ( 226, 20 );
            this.PtLibPath.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61562 );
            // 
            // btnSearch
            // 
            this.btnSearch.AsSwitch = false;
            this.btnSearch.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61584 ) ) ) );
            this.btnSearch.ButtonBorder = true;
            this.btnSearch.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnSearch.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnSearch.ButtonBorderWidth = 1;
            this.btnSearch.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnSearch.ButtonTransparanceBackground = false;
            this.btnSearch.Checked = false;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.FlatApperance = false;
            resources.ApplyResources ( this.btnSearch, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61640 ) );
            this.btnSearch.Location = new System.Drawing.Point ( 173, 52 );
            this.btnSearch.Size = new System.Drawing.Size ( 55, 22 );
            this.btnSearch.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61662 );
            this.btnSearch.Click += new System.EventHandler ( this.btnSearch_Click );
            // 
            // btnInsert
            // 
            this.btnInsert.AsSwitch = false;
            this.btnInsert.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61684 ) ) ) );
            this.btnInsert.ButtonBorder = true;
            this.btnInsert.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnInsert.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnInsert.ButtonBorderWidth = 1;
            this.btnInsert.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnInsert.ButtonTransparanceBackground = false;
            this.btnInsert.Checked = false;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.FlatApperance = false;
            resources.ApplyResources ( this.btnInsert, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61740 ) );
            this.btnInsert.Location = new System.Drawing.Point ( 116, 52 );
            this.btnInsert.Size = new System.Drawing.Size ( 55, 22 );
            this.btnInsert.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61762 );
            this.btnInsert.Click += new System.EventHandler ( this.btnInsert_Click );
            // 
            // btnAppend
            // 
            this.btnAppend.AsSwitch = false;
            this.btnAppend.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61784 ) ) ) );
            this.btnAppend.ButtonBorder = true;
            this.btnAppend.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAppend.ButtonBorderWidth = 1;
            this.btnAppend.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAppend.ButtonTransparanceBackground = false;
            this.btnAppend.Checked = false;
            this.btnAppend.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAppend.FlatApperance = false;
            resources.ApplyResources ( this.btnAppend, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61840 ) );
            this.btnAppend.Location = new System.Drawing.Point ( 59, 52 );
            this.btnAppend.Size = new System.Drawing.Size ( 55, 22 );
            this.btnAppend.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61862 );
            this.btnAppend.Click += new System.EventHandler ( this.btnAppend_Click );
            // 
            // btnRemove
            // 
            this.btnRemove.AsSwitch = false;
            this.btnRemove.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61884 ) ) ) );
            this.btnRemove.ButtonBorder = true;
            this.btnRemove.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderWidth = 1;
            this.btnRemove.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnRemove.ButtonTransparanceBackground = false;
            this.btnRemove.Checked = false;
            this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemove.FlatApperance = false;
            resources.ApplyResources ( this.btnRemove, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61940 ) );
            this.btnRemove.Location = new System.Drawing.Point ( 2, 52 );
            this.btnRemove.Size = new System.Drawing.Size ( 55, 22 );
            this.btnRemove.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61962 );
            this.btnRemove.Click += new System.EventHandler ( this.btnRemove_Click );
            // 
            // btnFileNew
            // 
            this.btnFileNew.AsSwitch = false;
            this.btnFileNew.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 61984 ) ) ) );
            this.btnFileNew.ButtonBorder = true;
            this.btnFileNew.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderWidth = 1;
            this.btnFileNew.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileNew.ButtonTransparanceBackground = false;
            this.btnFileNew.Checked = false;
            this.btnFileNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileNew.FlatApperance = false;
            resources.ApplyResources ( this.btnFileNew, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62042 ) );
            this.btnFileNew.Location = new System.Drawing.Point ( 173, 28 );
            this.btnFileNew.Size = new System.Drawing.Size ( 55, 22 );
            this.btnFileNew.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62066 );
            this.btnFileNew.Click += new System.EventHandler ( this.btnFileNew_Click );
            // 
            // btnFileImport
            // 
            this.btnFileImport.AsSwitch = false;
            this.btnFileImport.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62090 ) ) ) );
            this.btnFileImport.ButtonBorder = true;
            this.btnFileImport.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileImport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileImport.ButtonBorderWidth = 1;
            this.btnFileImport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileImport.ButtonTransparanceBackground = false;
            this.btnFileImport.Checked = false;
            this.btnFileImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileImport.FlatApperance = false;
            resources.ApplyResources ( this.btnFileImport, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62154 ) );
            this.btnFileImport.Location = new System.Drawing.Point ( 116, 28 );
            this.btnFileImport.Size = new System.Drawing.Size ( 55, 22 );
            this.btnFileImport.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62184 );
            this.btnFileImport.Click += new System.EventHandler ( this.btnFileImport_Click );
            // 
            // btnFileLoad
            // 
            this.btnFileLoad.AsSwitch = false;
            this.btnFileLoad.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62214 ) ) ) );
            this.btnFileLoad.ButtonBorder = true;
            this.btnFileLoad.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderWidth = 1;
            this.btnFileLoad.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileLoad.ButtonTransparanceBackground = false;
            this.btnFileLoad.Checked = false;
            this.btnFileLoad.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileLoad.FlatApperance = false;
            resources.ApplyResources ( this.btnFileLoad, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62274 ) );
            this.btnFileLoad.Location = new System.Drawing.Point ( 59, 28 );
            this.btnFileLoad.Size = new System.Drawing.Size ( 55, 22 );
            this.btnFileLoad.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62300 );
            this.btnFileLoad.Click += new System.EventHandler ( this.btnFileLoad_Click );
            // 
            // btnUpdate
            // 
            this.btnUpdate.AsSwitch = false;
            this.btnUpdate.ButtonBackground = ( ( System.Drawing.Image ) ( resources.GetObject ( global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62326 ) ) ) );
            this.btnUpdate.ButtonBorder = true;
            this.btnUpdate.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnUpdate.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnUpdate.ButtonBorderWidth = 1;
            this.btnUpdate.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnUpdate.ButtonTransparanceBackground = false;
            this.btnUpdate.Checked = false;
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpdate.FlatApperance = false;
            resources.ApplyResources ( this.btnUpdate, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62382 ) );
            this.btnUpdate.Location = new System.Drawing.Point ( 2, 28 );
            this.btnUpdate.Size = new System.Drawing.Size ( 55, 22 );
            this.btnUpdate.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62404 );
            this.btnUpdate.Click += new System.EventHandler ( this.btnUpdate_Click );
            // 
            // ctl_Project_ControlLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add ( this.listviewPoints );
            this.Controls.Add ( this.panelEx1 );
            this.Name = global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62426 );
            resources.ApplyResources ( this, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q ( 62474 ) );
            // The control is 240 by 294, with the button panel at the top and the list view from y
            // 108 down.
            this.Size = new System.Drawing.Size ( 240, 294 );
            this.panelEx1.ResumeLayout ( false );
            this.ResumeLayout ( false );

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
        /// <summary>
        /// Public, and only ever written by this class: it shows the library's FileName after
        /// Initialize, a new file or a load.
        /// </summary>
        public System.Windows.Forms.TextBox PtLibPath;
        private QUADATIA.UI.Controls.CustomListView listviewPoints;
        /// <summary>
        /// The points on show, in library order; the view shows them last first. It is either a
        /// full copy of the library or the list that the filter dialog returned, and its indexes
        /// are the ones that handlers convert selected rows into.
        /// </summary>
        private System.Collections.Generic.List<QUADATIA.Data.ControlPoint> listPoints = new System.Collections.Generic.List<QUADATIA.Data.ControlPoint> ( );
        private QUADATIA.UI.Controls.QUADATIAButton btnFileImport;
        /// <summary>
        /// Filter settings carried from one filter dialog to the next; null until the first search,
        /// when the dialog's own values are taken.
        /// </summary>
        private string[] fs;

        /// <summary>
        /// Filter flags kept together with fs and handed back to each new filter dialog.
        /// </summary>
        private bool[] fc;

        /// <summary>
        /// Starts true and is cleared by the constructor after InitializeComponent, so the first
        /// Initialize call subscribes to the list view's selection event and later calls do not add
        /// the handler again.
        /// </summary>
        private bool Initialized = true;

        /// <summary>
        /// Builds the child controls, then marks the selection event as not yet hooked so
        /// Initialize will hook it.
        /// </summary>
        public ctl_Project_ControlLib()
        {
            InitializeComponent();
            Initialized = false;
        }

        /// <summary>
        /// Hooks the selection event once, then reloads listPoints from the whole library, which
        /// drops any filter, selects view row 0, sets the buttons and renames the coordinate
        /// columns.
        /// </summary>
        protected override void Initialize()
        {
            if (!Initialized)
            {
                listviewPoints.SelectedIndexChanged += new QUADATIA.UI.Controls.CustomListView.dSelectIndexChanged(listviewPoints_SelectedIndexChanged);
                Initialized = true;
            }

            listPoints.Clear();
            // A copy of the library's contents, so later filtering replaces listPoints without
            // touching the library.
            listPoints.AddRange(Document.ProjectData.ListControl);
            this.PtLibPath.Text = Document.ProjectData.ListControl.FileName;
            // Row 0 shows the library's last point.
            UpdateList(0);
            CheckButtonEnabled();
            // Column titles are set on every Initialize, so a changed coordinate display setting
            // shows the next time the control is initialized.
            InitiaNEZ();
        }

        /// <summary>
        /// Insert, Remove and Update depend on whether a row is selected, so the button states are
        /// checked again on each selection change.
        /// </summary>
        void listviewPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtonEnabled();
        }

        /// <summary>
        /// Opens the point editor on a new point; on OK the point goes to the end of the library
        /// and of listPoints and is shown on view row 0, which is where the last point of
        /// listPoints appears.
        /// </summary>
        private void btnAppend_Click(object sender, EventArgs e)
        {
            frmControlPointEditor frmPointEditor = new frmControlPointEditor();
            frmPointEditor.LabelCaption = Properties.Resources.TxtDescription_Add + "-" + Properties.Resources.Txt_ControlPoint;
            frmPointEditor.Boss = this;
            frmPointEditor.EditPoint = new QUADATIA.Data.ControlPoint();
            if (frmPointEditor.ShowDialog() == DialogResult.OK)
            {
                // AppendFile writes only the new point to the library file, whereas insert, edit
                // and delete rewrite the whole file with SaveFile.
                Document.ProjectData.ListControl.Add(frmPointEditor.EditPoint);
                Document.ProjectData.ListControl.AppendFile(frmPointEditor.EditPoint);
                listPoints.Add(frmPointEditor.EditPoint);
                listviewPoints.Insert(0, this.newItem(frmPointEditor.EditPoint));
                // The new row is selected and scrolled into view.
                listviewPoints.SelectRowIndex = 0;
                listviewPoints.EnSureVisible(listviewPoints.SelectRowIndex);
            }
        }

        /// <summary>
        /// Opens the editor on a new point and, on OK, places it after the selected point. This
        /// needs a selected row, which CheckButtonEnabled ensures by enabling the button only when
        /// SelectRowIndex is above -1.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // With 5 rows and row 2 selected, selectIndex is 5 - 1 - 2 = 2. The new point becomes
            // listPoints[3], whose view row is 6 - 1 - 3 = 2, so it is inserted at the selected
            // row and pushes the selected point down one row.
            int selectIndex = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            frmControlPointEditor frmPointEditor = new frmControlPointEditor();
            frmPointEditor.LabelCaption = Properties.Resources.TxtDescription_Insert + "-" + Properties.Resources.Txt_ControlPoint;
            frmPointEditor.Boss = this;
            frmPointEditor.EditPoint = new QUADATIA.Data.ControlPoint();
            if (frmPointEditor.ShowDialog() == DialogResult.OK)
            {
                // The point goes just after the selected one, in the library and in listPoints,
                // which a filter may have made fewer than the library. The whole file is
                // rewritten afterwards, because an insert in the middle cannot simply be appended.
                Document.ProjectData.ListControl.Insert(Document.ProjectData.ListControl.IndexOf(listPoints[selectIndex]) + 1, frmPointEditor.EditPoint);
                listPoints.Insert(selectIndex + 1, frmPointEditor.EditPoint);
                listviewPoints.Insert(listviewPoints.SelectRowIndex, this.newItem(frmPointEditor.EditPoint));
                Document.ProjectData.ListControl.SaveFile();
            }
        }

        /// <summary>
        /// Edits the selected point in place. On OK the view row is removed and rebuilt from the
        /// edited point so that its texts change, and the library file is rewritten.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            int selectIndex = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;
            // The editor works on the listed object itself, so a copy is taken first. On cancel
            // the copy is put back in its place, in listPoints and in the library, which undoes any
            // changes made in the dialog.
            QUADATIA.Data.ControlPoint oldPoint = listPoints[selectIndex].Clone() as QUADATIA.Data.ControlPoint;
            frmControlPointEditor frmPointEditor = new frmControlPointEditor();
            frmPointEditor.LabelCaption = Properties.Resources.TxtDescription_Edit + "-" + Properties.Resources.Txt_ControlPoint;
            frmPointEditor.Boss = this;
            frmPointEditor.EditPoint = listPoints[selectIndex];
            if (frmPointEditor.ShowDialog() == DialogResult.OK)
            {
                // Removing and inserting at the same row index replaces the row's item while
                // keeping its position.
                listviewPoints.RemoveAt(listviewPoints.SelectRowIndex);
                listviewPoints.Insert(listviewPoints.SelectRowIndex, this.newItem(frmPointEditor.EditPoint));
                Document.ProjectData.ListControl.SaveFile();
            }
            else
            {
                // The library slot is found by looking up the edited object, which listPoints
                // still holds at selectIndex at this point.
                Document.ProjectData.ListControl[Document.ProjectData.ListControl.IndexOf(listPoints[selectIndex])] = oldPoint;
                listPoints.RemoveAt(selectIndex);
                listPoints.Insert(selectIndex, oldPoint);
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation and then deletes the selected points from the library, the view
        /// and listPoints, rewrites the file and moves the selection up one row.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Converts the selected row to its listPoints index; the loop below assigns this again
            // for each selected row.
            int selectIndex = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndex;

            // A single selected row gets a prompt that names the point; several rows get a general
            // prompt. In both, Yes is the default button and No leaves everything unchanged.
            if (listviewPoints.SelectRowIndexList.Count == 1)
            {
                if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.Txt_ControlPtDlt + "-" + listPoints[selectIndex].PointName, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
            }
            else if (MessageBox.Show(Properties.Resources.Gis_Delt_P1 + Properties.Resources.TxtSelectPoints, Properties.Resources.Msg_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            //inner remove points
            List<QUADATIA.Data.ControlPoint> deletInnerPts = new List<QUADATIA.Data.ControlPoint>();
            // The points are collected first and removed by reference afterwards. Removing by
            // index inside this loop would shift the indexes that are still to be converted. They
            // are taken from the listed points, which a filter may have made fewer than the library.
            for (int i = 0; i < listviewPoints.SelectRowIndexList.Count; i++)
            {
                // Each selected row r becomes listPoints index LvItemCount - 1 - r; with 4 rows,
                // rows 1 and 2 give indexes 2 and 1.
                selectIndex = listviewPoints.LvItemCount - 1 - listviewPoints.SelectRowIndexList[i];
                deletInnerPts.Add(listPoints[selectIndex]);
            }

            // The library is searched by point, so the removal works whether or not a filter has
            // made listPoints shorter than the library.
            foreach (QUADATIA.Data.ControlPoint pt in deletInnerPts)
            {
                Document.ProjectData.ListControl.Remove(pt);
            }

            //view remove  points
            listviewPoints.RemoveRange(listviewPoints.SelectRowIndex, listviewPoints.SelectRowIndexList.Count);
            // After the loop selectIndex holds the index of the last row in SelectRowIndexList.
            // The view loses as many rows as are selected, starting at SelectRowIndex, and
            // listPoints loses the same count starting at selectIndex.
            listPoints.RemoveRange(selectIndex, listviewPoints.SelectRowIndexList.Count);

            // If there is a point before the removed block, the selection moves up one row and is
            // scrolled into view; if not, no row is selected and the row buttons turn off.
            if (selectIndex - 1 > -1)
            {
                listviewPoints.SelectRowIndex = listviewPoints.SelectRowIndex - 1;
                listviewPoints.EnSureVisible(listviewPoints.SelectRowIndex);
            }
            else
            {
                listviewPoints.SelectRowIndex = -1;
            }
            // The file is rewritten once after all removals, and then the button states are
            // checked against the new selection and count.
            Document.ProjectData.ListControl.SaveFile();
            CheckButtonEnabled();
        }

        /// <summary>
        /// Opens the filter dialog on a copy of the whole library. On OK that same list, as the
        /// dialog leaves it, becomes listPoints, and the dialog's settings are kept for next time.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            List<QUADATIA.Data.ControlPoint> ListFilterView = new List<QUADATIA.Data.ControlPoint>();
            // The dialog gets a copy, so filtering never removes points from the library itself.
            ListFilterView.AddRange(Document.ProjectData.ListControl);
            frmPointFilter frmPF = new frmPointFilter(ListFilterView);
            frmPF.Boss = this.Parent;
            // The first time, the dialog's default settings are taken; after that the saved
            // settings are passed into each new dialog.
            if (fs == null)
            {
                fs = frmPF.fs;
                fc = frmPF.fc;
            }
            else
            {
                frmPF.fs = fs;
                frmPF.fc = fc;
            }

            if (frmPF.ShowDialog() == DialogResult.OK)
            {
                listPoints.Clear();
                // listPoints now refers to the filtered list. Initialize, New and Load replace it
                // with the whole library again.
                listPoints = ListFilterView;
                // Row Count - 1 shows listPoints[0], so the first filtered point is selected; with
                // no points the argument is -1 and no row is selected.
                UpdateList(listPoints.Count - 1);
                CheckButtonEnabled();

                fs = frmPF.fs;
                fc = frmPF.fc;
            }
        }

        /// <summary>
        /// Asks for a file name, refuses a name that already exists, and otherwise has the library
        /// create a new file under the point library folder and lists its points.
        /// </summary>
        private void btnFileNew_Click(object sender, EventArgs e)
        {
            // Both filter entries use the same four-word label built from resources, one for *.Pt
            // files and one for all files.
            string filter = string.Format("{0}{1}{2}{3}|*.Pt|{0}{1}{2}{3}|*.*", Properties.Resources.TXT_NEW, Properties.Resources.TXT_CONTROL, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY);
            FileDialogResult fr = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, false, false, Properties.Resources.Txt_FileFiler_Control, filter, ref fr);
            if (dr == DialogResult.OK)
            {
                // The existence check uses the chosen full path, and the refusal returns before
                // the wait cursor is set or the buttons are checked.
                if (File.Exists(fr.SelectedFileFullPath))
                {
                    MessageBox.Show(Properties.Resources.Msg_ControlPoint);
                    return;
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Only the chosen file name is used; the file goes into
                    // Document.EnvironmentSet.PointLibraryPath whatever folder was chosen in the
                    // dialog.
                    Document.ProjectData.ListControl.CreateFile(Document.EnvironmentSet.PointLibraryPath, fr.SelectedFileName);

                    // listPoints is rebuilt from the library as it is after CreateFile, dropping
                    // any filter.
                    listPoints = new List<QUADATIA.Data.ControlPoint>();
                    listPoints.AddRange(Document.ProjectData.ListControl);
                    PtLibPath.Text = Document.ProjectData.ListControl.FileName;

                    UpdateList(0);

                    GC.Collect();
                }
            }

            // Reached on OK and on cancel, so the cursor is reset and the buttons rechecked in
            // both cases.
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }

        /// <summary>
        /// Asks for a library file, checks its ending and that it exists, brings it into the point
        /// library folder when needed, loads it, and lists the result; the old file path comes back
        /// if loading fails.
        /// </summary>
        private void btnFileLoad_Click(object sender, EventArgs e)
        {

            string filter = string.Format("{0}{1}{2}{3}|*.Pt|{0}{1}{2}{3}|*.*", Properties.Resources.TXT_OPEN, Properties.Resources.TXT_CONTROL, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY);
            FileDialogResult fr = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, true, Properties.Resources.Txt_FileFiler_Control, filter, ref fr);
            if (dr == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // An empty library collection is created when none exists, so the steps below have
                // an object to set the path on and load into.
                if (Document.ProjectData.ListControl == null)
                {
                    Document.ProjectData.ListControl = new QUADATIA.Data.ControlPointCollection();
                }

                // The match is the file name without folder or extension, and only for a .Pt, .pt
                // or .PT ending; for "D:\Data\Site1.Pt" it is "Site1". Any other ending, or a file
                // that is not there, is refused with a message before a file is copied or loaded.
                Match userM = Regex.Match(fr.SelectedFileFullPath, @"([^.\\]*)(?=(\.Pt$|\.pt$|\.PT$))");
                if (!userM.Success || !File.Exists(fr.SelectedFileFullPath))
                {
                    MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                }
                else
                {
                    // Put back if the chosen file cannot be read as a control point library.
                    string oldPath = Document.ProjectData.ListControl.FileFullPath;
                    // When the file's base name is not the project name, the file is copied into
                    // the point library folder and the library then points at the copy, leaving
                    // the chosen file as it was.
                    if (Document.EnvironmentSet.ProjectName != userM.Value)
                    {
                        string path = Document.EnvironmentSet.PointLibraryPath + '\\' + fr.SelectedFileName;
                        if (File.Exists(path))
                        {
                            // If Lib\Site1.Pt is already there, the copy is named Lib\Site1
                            // followed by the current time as yyyyMMddHHmmss and then .Pt, so no
                            // library file is overwritten.
                            path = path.Insert(path.LastIndexOf('.'), DateTime.Now.ToString("yyyyMMddHHmmss"));
                        }
                        File.Copy(fr.SelectedFileFullPath, path);
                        Document.ProjectData.ListControl.FileFullPath = path;
                    }
                    else
                    {
                        // A file named after the project is not copied; only its file name is set
                        // on the library.
                        Document.ProjectData.ListControl.FileName = fr.SelectedFileName;
                    }

                    // LoadFile decides whether the file can be read; either way the list below is
                    // rebuilt from the library's points.
                    if (!Document.ProjectData.ListControl.LoadFile())
                    {
                        // A rejected file leaves the points in place, so the old library is listed again.
                        MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                        Document.ProjectData.ListControl.FileFullPath = oldPath;
                    }
                    // The view is rebuilt from the whole library, which drops any filter, and row
                    // 0, the library's last point, is selected.
                    listPoints = new List<QUADATIA.Data.ControlPoint>();
                    listPoints.AddRange(Document.ProjectData.ListControl);
                    PtLibPath.Text = Document.ProjectData.ListControl.FileName;
                    UpdateList(0);

                    GC.Collect();
                }
            }

            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }

        /// <summary>
        /// Reads points from a chosen file, fills in the coordinates each one is missing, adds them
        /// to the end of listPoints and of the library, and rewrites the library file.
        /// </summary>
        private void btnFileImport_Click(object sender, EventArgs e)
        {
            FileDialogResult fr = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, true, global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(62706), Properties.Resources.Txt_ImportFile, ref fr);
            if (dr == DialogResult.OK)
            {
                QUADATIA.Data.ControlPoint edit = new QUADATIA.Data.ControlPoint();
                // readPtList holds the points that this reader took from the chosen file.
                CustomInPut<QUADATIA.Data.ControlPoint> t = new CustomInPut<QUADATIA.Data.ControlPoint>(edit, fr.SelectedFileFullPath, this);
                foreach (QUADATIA.Data.ControlPoint inst in t.readPtList)
                {
                    // A TrueType of 0 always has its plane coordinates computed from B, L and H,
                    // replacing any x, y and h read from the file.
                    if (inst.TrueType == 0)
                    {
                        Document.BLH2XYh(inst.Blh, ref inst.Xyh);
                    }
                    else
                    {
                        // For other types, whichever set is all zero is computed from the other
                        // one. When both are all zero, B, L and H are computed from the zero plane
                        // coordinates; when both have values, both are kept as read.
                        if (inst.Blh.B == 0 && inst.Blh.L == 0 && inst.Blh.H == 0)
                        {
                            Document.xyh2BLH(inst.Xyh, ref inst.Blh);
                        }
                        else if (inst.Xyh.x == 0 && inst.Xyh.y == 0 && inst.Xyh.h == 0)
                        {
                            Document.BLH2XYh(inst.Blh, ref inst.Xyh);
                        }
                    }

                    // Each point goes into listPoints and the library, so imported points show up
                    // even when a filter is active.
                    listPoints.Add(inst);
                    Document.ProjectData.ListControl.Add(inst);
                }
                // Row 0 shows the last point imported; the whole file is then rewritten.
                UpdateList(0);
                Document.ProjectData.ListControl.SaveFile();
            }
        }

        /// <summary>
        /// Writes the listed points in the format picked by the dialog's filter index, reports
        /// success, then resets the cursor and the buttons.
        /// </summary>
        private void btnFileExport_Click(object sender, EventArgs e)
        {
            string filter = string.Format("{0}{1}{2}{3}|*.Pt|{0}{1}{2}{3}|*.Txt|{0}{1}{2}{3}|*.Csv", Properties.Resources.TXT_EXPORT, Properties.Resources.TXT_CONTROL, Properties.Resources.TXT_POINT, Properties.Resources.TXT_LIBRARY);
            FileDialogResult fr = new FileDialogResult();
            DialogResult dr = Document.SelectFile(this, false, "测区信息|*.Inf|坐标文件|*.Txt;*.Csv;*.Sta;*.ImpS", filter, ref fr);
            if (dr == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                string fileName = fr.SelectedFileFullPath;
                // Filter index 0 writes a drawing script, index 1 writes a coordinate table and
                // index 2 writes the CSV file that the library's CSV import reads.
                switch (fr.SelectedFilterIndex)
                {
                    case 0:
                        // This fs is a local stream that hides the filter settings field of the
                        // same name inside this case.
                        FileStream fs = new FileStream(fileName, System.IO.FileMode.Create);
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        StreamWriter sw = new StreamWriter(fs, Document.SystemEncoding);
                        sw.Write(Properties.Resources.PureH);
                        sw.Write("Site,PETW\r\n");
                        int Indx = 0;
                        // Each record gets its own id counting up from 135: a point gets a P id,
                        // and a named point also gets an A id right after it. For a named point
                        // then an unnamed one, the ids are P135, A136, P137.
                        int pId = 135;
                        while (Indx < listPoints.Count)
                        {
                            sw.Write("P{0},", pId);
                            // Xyh.y is written before Xyh.x, and the same order is used for the
                            // name record below.
                            sw.Write(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63024), listPoints[Indx].Xyh.y, listPoints[Indx].Xyh.x, listPoints[Indx].Xyh.h);
                            pId++;
                            // Only points with a name get the name record, which sits 0.5 away
                            // from the point in the first written coordinate.
                            if (listPoints[Indx].PointName.Length > 0)
                            {
                                sw.Write("A{0},", pId);
                                sw.Write(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63178), listPoints[Indx].Xyh.y + 0.5, listPoints[Indx].Xyh.x, listPoints[Indx].Xyh.h);
                                // Commas are taken out of the name, because the records are comma
                                // separated.
                                sw.Write("\"{0}\"\r\n", listPoints[Indx].PointName.Replace(",", string.Empty));
                                sw.Write(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63476));
                                sw.Write(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63608));
                                pId++;
                            }
                            Indx++;
                        }
                        // The stream writer is flushed and closed before the underlying file
                        // stream.
                        sw.Write("Line Off" + "\r\n");
                        sw.Write(Properties.Resources.PureE);
                        sw.Flush();
                        sw.Close();
                        fs.Close();
                        MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                        break;
                    case 1:
                        FileStream fs1 = new FileStream(fileName, System.IO.FileMode.Create);
                        fs1.Seek(0, System.IO.SeekOrigin.Begin);
                        StreamWriter sw1 = new StreamWriter(fs1, Document.SystemEncoding);
                        // A fixed first line, then a column line chosen by the coordinate display
                        // setting, then one ToCsvString line per listed point.
                        sw1.WriteLine(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63686));
                        if (Document.SurveySet.IsShowXYH)
                        {
                            sw1.WriteLine(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63712));
                        }
                        else
                        {
                            sw1.WriteLine(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63766));
                        }
                        for (int row = 0; row < listPoints.Count; row++)
                        {
                            sw1.WriteLine(listPoints[row].ToCsvString());
                        }
                        sw1.Flush();
                        sw1.Close();
                        fs1.Close();
                        MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                        break;
                    case 2:
                        // Like the other formats, only the listed points are written.
                        QUADATIA.Data.ControlPointCollection csv = new QUADATIA.Data.ControlPointCollection();
                        csv.AddRange(listPoints);
                        csv.ExportCsvFile(fileName);
                        MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                        break;
                }

                GC.Collect();
            }
            Cursor.Current = Cursors.Default;
            CheckButtonEnabled();
        }

        /// <summary>
        /// Insert, Remove and Update need a selected row, and Export needs at least one listed
        /// point; Append, Search and the file buttons are never turned off here.
        /// </summary>
        private void CheckButtonEnabled()
        {
            bool enable = listviewPoints.SelectRowIndex > -1;
            btnInsert.Enabled = btnRemove.Enabled = btnUpdate.Enabled = enable;
            btnFileExport.Enabled = listPoints.Count > 0;
        }

        /// <summary>
        /// Clears and rebuilds the whole view from listPoints in reverse and selects the given row,
        /// which counts from the top of the view, not from listPoints. With 3 points, UpdateList(0)
        /// selects listPoints[2], and an argument of 3 or more leaves no row selected.
        /// </summary>
        public void UpdateList(int page)
        {
            this.listviewPoints.ItemsClear();
            this.listviewPoints.Reposition();
            List<QUADATIA.UI.Controls.CustomListViewItem> items = new List<QUADATIA.UI.Controls.CustomListViewItem>();
            for (int i = listPoints.Count - 1; i > -1; i--)
            {
                items.Add(newItem(listPoints[i]));
            }
            listviewPoints.Add(items);

            // A negative argument also goes to this branch and is set as the selection as it is.
            if (page < listviewPoints.LvItemCount)
            {
                listviewPoints.SelectRowIndex = page;
            }
            else
            {
                listviewPoints.SelectRowIndex = -1;
            }
            this.listviewPoints.Invalidate();
        }

        /// <summary>
        /// Returns the point's index in listPoints: 0 for a null list or point, an empty list, or a
        /// point of another type than the first listed one, and -1 when the point is not listed.
        /// That index counts the other way from the view rows that UpdateList takes; index 0 is row
        /// Count - 1.
        /// </summary>
        public int GetPageByPoint(QUADATIA.Data.ControlPoint p)
        {
            if (listPoints == null || p == null)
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
        /// Builds a view row for one point, with cells in column order: name, x, y and h with fixed
        /// formats, B and L as degree, minute and second text, and H with a fixed format.
        /// </summary>
        public QUADATIA.UI.Controls.CustomListViewItem newItem(QUADATIA.Data.ControlPoint pt)
        {
            QUADATIA.UI.Controls.CustomListViewItem item = new QUADATIA.UI.Controls.CustomListViewItem(pt.PointName);
            item.Add(pt.Xyh.x.ToString(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63820)));
            item.Add(pt.Xyh.y.ToString(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63828)));
            item.Add(pt.Xyh.h.ToString(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63836)));
            item.Add(QUADATIA.Data.Dms.ToString(pt.Blh.B, QUADATIA.Data.Dms.StringType.degreeMinuteSecond, false, false));
            item.Add(QUADATIA.Data.Dms.ToString(pt.Blh.L, QUADATIA.Data.Dms.StringType.degreeMinuteSecond, false, false));
            item.Add(pt.Blh.H.ToString(global::SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(63844)));
            return item;
        }

        /// <summary>
        /// Retitles the x, y and h columns according to the coordinate display setting and then
        /// lets the list view take the new header texts.
        /// </summary>
        private void InitiaNEZ()
        {
            listviewPoints.zColItems[1].Text = NEZcoordinate.ListViewXtoN(Document.SurveySet.IsShowXYH);
            listviewPoints.zColItems[2].Text = NEZcoordinate.ListViewYtoE(Document.SurveySet.IsShowXYH);
            listviewPoints.zColItems[3].Text = NEZcoordinate.ListViewHtoZ(Document.SurveySet.IsShowXYH);
            listviewPoints.OnTitleChanged();
        }

        /// <summary>
        /// Binds keys to buttons and handlers: A append, E edit, D delete, S filter and N new file.
        /// Insert, Load, Import and Export have no key.
        /// </summary>
        protected override void RegistAccelerator()
        {
            this.AddKey(this.btnAppend, Keys.A, this.btnAppend_Click, Properties.Resources.TxtDescription_Add);
            this.AddKey(this.btnUpdate, Keys.E, this.btnUpdate_Click, Properties.Resources.TxtDescription_Edit);
            this.AddKey(this.btnRemove, Keys.D, this.btnRemove_Click, Properties.Resources.TxtDescription_Delete);

            this.AddKey(this.btnSearch, Keys.S, this.btnSearch_Click, Properties.Resources.TxtDescription_Filter);
            this.AddKey(this.btnFileNew, Keys.N, this.btnFileNew_Click, Properties.Resources.TxtDescription_File);
            // Delete is a second key for the same remove handler as D.
            this.AddKey(this.btnRemove, Keys.Delete, this.btnRemove_Click, Properties.Resources.TxtDescription_Delete);

            // The arrow keys go to the list view's own move methods, so the selection can move
            // without the mouse.
            this.AddKey(listviewPoints, Keys.Left, listviewPoints.MoveLeft);
            this.AddKey(listviewPoints, Keys.Right, listviewPoints.MoveRight);
            this.AddKey(listviewPoints, Keys.Up, listviewPoints.MoveUp);
            this.AddKey(listviewPoints, Keys.Down, listviewPoints.MoveDown);
        }
    }
}
