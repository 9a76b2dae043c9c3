using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElviTor
{
    partial class ctl_Project_StoreLib
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Release();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Project_StoreLib));
            QUADATIA.UI.Controls.subItem subItem1 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem2 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem3 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem4 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem5 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem6 = new QUADATIA.UI.Controls.subItem();
            QUADATIA.UI.Controls.subItem subItem7 = new QUADATIA.UI.Controls.subItem();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnFileExport = new QUADATIA.UI.Controls.ImageButton();
            this.btnFileLoad = new QUADATIA.UI.Controls.ImageButton();
            this.btnFileNew = new QUADATIA.UI.Controls.ImageButton();
            this.btnRemove = new QUADATIA.UI.Controls.ImageButton();
            this.btnUpdate = new QUADATIA.UI.Controls.ImageButton();
            this.btnSearch = new QUADATIA.UI.Controls.ImageButton();
            this.buttonPrevious = new QUADATIA.UI.Controls.ImageButton();
            this.buttonNext = new QUADATIA.UI.Controls.ImageButton();
            this.tbPage = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.PtLibPath = new System.Windows.Forms.TextBox();
            this.listviewPoints = new QUADATIA.UI.Controls.CustomListView();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            this.panelEx1.Controls.Add(this.btnFileExport);
            this.panelEx1.Controls.Add(this.btnFileLoad);
            this.panelEx1.Controls.Add(this.btnFileNew);
            this.panelEx1.Controls.Add(this.btnRemove);
            this.panelEx1.Controls.Add(this.btnUpdate);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.Controls.Add(this.buttonPrevious);
            this.panelEx1.Controls.Add(this.buttonNext);
            this.panelEx1.Controls.Add(this.tbPage);
            this.panelEx1.Controls.Add(this.PtLibPath);
            this.panelEx1.Name = "panelEx1";
            // 
            // btnFileExport
            // 
            resources.ApplyResources(this.btnFileExport, "btnFileExport");
            this.btnFileExport.BorderColor = System.Drawing.Color.Black;
            this.btnFileExport.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnFileExport.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnFileExport.ChangeCheckWhenClick = true;
            this.btnFileExport.Checked = false;
            this.btnFileExport.DrawFocusLine = true;
            this.btnFileExport.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnFileExport.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnFileExport.ImageDisabled")));
            this.btnFileExport.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnFileExport.ImageEnabled")));
            this.btnFileExport.ImageSize = new System.Drawing.Size(0, 0);
            this.btnFileExport.IsCheckButton = false;
            this.btnFileExport.MoveText = true;
            this.btnFileExport.Name = "btnFileExport";
            this.btnFileExport.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnFileExport.Space = 2;
            this.btnFileExport.Tag = "";
            this.btnFileExport.TransparenceImage = false;
            this.btnFileExport.Click += new System.EventHandler(this.btnFileExport_Click);
            // 
            // btnFileLoad
            // 
            resources.ApplyResources(this.btnFileLoad, "btnFileLoad");
            this.btnFileLoad.BorderColor = System.Drawing.Color.Black;
            this.btnFileLoad.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnFileLoad.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnFileLoad.ChangeCheckWhenClick = true;
            this.btnFileLoad.Checked = false;
            this.btnFileLoad.DrawFocusLine = true;
            this.btnFileLoad.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnFileLoad.ImageDisabled = null;
            this.btnFileLoad.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnFileLoad.ImageEnabled")));
            this.btnFileLoad.ImageSize = new System.Drawing.Size(0, 0);
            this.btnFileLoad.IsCheckButton = false;
            this.btnFileLoad.MoveText = true;
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnFileLoad.Space = 2;
            this.btnFileLoad.TransparenceImage = false;
            this.btnFileLoad.Click += new System.EventHandler(this.btnFileLoad_Click);
            // 
            // btnFileNew
            // 
            resources.ApplyResources(this.btnFileNew, "btnFileNew");
            this.btnFileNew.BorderColor = System.Drawing.Color.Black;
            this.btnFileNew.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnFileNew.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnFileNew.ChangeCheckWhenClick = true;
            this.btnFileNew.Checked = false;
            this.btnFileNew.DrawFocusLine = true;
            this.btnFileNew.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnFileNew.ImageDisabled = null;
            this.btnFileNew.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnFileNew.ImageEnabled")));
            this.btnFileNew.ImageSize = new System.Drawing.Size(0, 0);
            this.btnFileNew.IsCheckButton = false;
            this.btnFileNew.MoveText = true;
            this.btnFileNew.Name = "btnFileNew";
            this.btnFileNew.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnFileNew.Space = 2;
            this.btnFileNew.TransparenceImage = false;
            this.btnFileNew.Click += new System.EventHandler(this.btnFileNew_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BorderColor = System.Drawing.Color.Black;
            this.btnRemove.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnRemove.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnRemove.ChangeCheckWhenClick = true;
            this.btnRemove.Checked = false;
            this.btnRemove.DrawFocusLine = true;
            this.btnRemove.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnRemove.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnRemove.ImageDisabled")));
            this.btnRemove.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnRemove.ImageEnabled")));
            this.btnRemove.ImageSize = new System.Drawing.Size(0, 0);
            this.btnRemove.IsCheckButton = false;
            this.btnRemove.MoveText = true;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnRemove.Space = 2;
            this.btnRemove.TransparenceImage = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BorderColor = System.Drawing.Color.Black;
            this.btnUpdate.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnUpdate.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnUpdate.ChangeCheckWhenClick = true;
            this.btnUpdate.Checked = false;
            this.btnUpdate.DrawFocusLine = true;
            this.btnUpdate.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnUpdate.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnUpdate.ImageDisabled")));
            this.btnUpdate.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnUpdate.ImageEnabled")));
            this.btnUpdate.ImageSize = new System.Drawing.Size(0, 0);
            this.btnUpdate.IsCheckButton = false;
            this.btnUpdate.MoveText = true;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnUpdate.Space = 2;
            this.btnUpdate.TransparenceImage = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.BorderColor = System.Drawing.Color.Black;
            this.btnSearch.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.btnSearch.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Button;
            this.btnSearch.ChangeCheckWhenClick = true;
            this.btnSearch.Checked = false;
            this.btnSearch.DrawFocusLine = true;
            this.btnSearch.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.btnSearch.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnSearch.ImageDisabled")));
            this.btnSearch.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnSearch.ImageEnabled")));
            this.btnSearch.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSearch.IsCheckButton = false;
            this.btnSearch.MoveText = true;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnSearch.Space = 2;
            this.btnSearch.TransparenceImage = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.Color.White;
            this.buttonPrevious.BorderColor = System.Drawing.Color.Black;
            this.buttonPrevious.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.buttonPrevious.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.TrueColorMode;
            this.buttonPrevious.ChangeCheckWhenClick = true;
            this.buttonPrevious.Checked = false;
            this.buttonPrevious.DrawFocusLine = false;
            this.buttonPrevious.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.buttonPrevious.ImageDisabled = null;
            this.buttonPrevious.ImageEnabled = null;
            this.buttonPrevious.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonPrevious.IsCheckButton = false;
            this.buttonPrevious.MoveText = true;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonPrevious.Space = 2;
            this.buttonPrevious.TransparenceImage = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.BorderColor = System.Drawing.Color.Black;
            this.buttonNext.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.FirstAndLastHaveBorder;
            this.buttonNext.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.TrueColorMode;
            this.buttonNext.ChangeCheckWhenClick = true;
            this.buttonNext.Checked = false;
            this.buttonNext.DrawFocusLine = false;
            this.buttonNext.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Bottom;
            this.buttonNext.ImageDisabled = null;
            this.buttonNext.ImageEnabled = null;
            this.buttonNext.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNext.IsCheckButton = false;
            this.buttonNext.MoveText = true;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonNext.Space = 2;
            this.buttonNext.TransparenceImage = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // tbPage
            // 
            resources.ApplyResources(this.tbPage, "tbPage");
            this.tbPage.CaptionText = "";
            this.tbPage.data = 100;
            this.tbPage.InputType = QUADATIA.UI.InputType.Int;
            this.tbPage.Max = 0;
            this.tbPage.Min = 0;
            this.tbPage.Name = "tbPage";
            this.tbPage.Sign = true;
            this.tbPage.TextChanged += new System.EventHandler(this.tbPage_TextChanged);
            // 
            // PtLibPath
            // 
            resources.ApplyResources(this.PtLibPath, "PtLibPath");
            this.PtLibPath.BackColor = System.Drawing.Color.White;
            this.PtLibPath.Name = "PtLibPath";
            // 
            // listviewPoints
            // 
            resources.ApplyResources(this.listviewPoints, "listviewPoints");
            this.listviewPoints.GridLine = true;
            this.listviewPoints.IsShowScrollbar = true;
            this.listviewPoints.Name = "listviewPoints";
            this.listviewPoints.SelectColumnIndex = -1;
            this.listviewPoints.SelectRowIndex = -1;
            this.listviewPoints.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            subItem1.Clickable = true;
            subItem1.Text = "Description";
            subItem1.Width = 60;
            subItem2.Clickable = true;
            subItem2.Text = "Description";
            subItem2.Width = 100;
            subItem3.Clickable = true;
            subItem3.Text = "Description";
            subItem3.Width = 100;
            subItem4.Clickable = true;
            subItem4.Text = "Description";
            subItem4.Width = 100;
            subItem5.Clickable = true;
            subItem5.Text = "Description";
            subItem5.Width = 100;
            subItem6.Clickable = true;
            subItem6.Text = "Description";
            subItem6.Width = 100;
            subItem7.Clickable = true;
            subItem7.Text = "Description";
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
            // ctl_Project_StoreLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listviewPoints);
            this.Controls.Add(this.panelEx1);
            this.Name = "ctl_Project_StoreLib";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private QUADATIA.UI.Controls.PanelEx panelEx1;
        public QUADATIA.UI.Controls.CustomListView listviewPoints;

        private QUADATIA.UI.Controls.ImageButton btnFileLoad;
        private QUADATIA.UI.Controls.ImageButton btnFileNew;
        private QUADATIA.UI.Controls.ImageButton btnRemove;
        private QUADATIA.UI.Controls.ImageButton btnUpdate;

        public TextBox PtLibPath;

        private QUADATIA.UI.Controls.QUADATIATextBox tbPage;

        private QUADATIA.UI.Controls.ImageButton buttonPrevious;
        private QUADATIA.UI.Controls.ImageButton buttonNext;
        private QUADATIA.UI.Controls.ImageButton btnFileExport;
        private QUADATIA.UI.Controls.ImageButton btnSearch;
    }
}
