namespace ElviTor {
    partial class ctl_Project_CrossSectionTable {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Project_CrossSectionTable));
            this.lvCS = new QUADATIA.UI.Controls.CustomListView();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnUpdate = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnFileExport = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnRemove = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnFileNew = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnFileLoad = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvCS
            // 
            resources.ApplyResources(this.lvCS, "lvCS");
            this.lvCS.GridLine = true;
            this.lvCS.IsShowScrollbar = true;
            this.lvCS.Name = "lvCS";
            this.lvCS.SelectColumnIndex = -1;
            this.lvCS.SelectRowIndex = -1;
            this.lvCS.SoBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvCS.zColItems = new QUADATIA.UI.Controls.subItem[0];
            this.lvCS.zItems = new QUADATIA.UI.Controls.CustomListViewItem[0];
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            this.panelEx1.Controls.Add(this.btnUpdate);
            this.panelEx1.Controls.Add(this.tbName);
            this.panelEx1.Controls.Add(this.btnFileExport);
            this.panelEx1.Controls.Add(this.btnRemove);
            this.panelEx1.Controls.Add(this.btnFileNew);
            this.panelEx1.Controls.Add(this.btnFileLoad);
            this.panelEx1.Name = "panelEx1";
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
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
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // btnFileExport
            // 
            resources.ApplyResources(this.btnFileExport, "btnFileExport");
            this.btnFileExport.AsSwitch = false;
            this.btnFileExport.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileExport.ButtonBackground")));
            this.btnFileExport.ButtonBorder = true;
            this.btnFileExport.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileExport.ButtonBorderWidth = 1;
            this.btnFileExport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileExport.ButtonTransparanceBackground = true;
            this.btnFileExport.Checked = false;
            this.btnFileExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileExport.FlatApperance = false;
            this.btnFileExport.Name = "btnFileExport";
            this.btnFileExport.Click += new System.EventHandler(this.btnFileExport_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.AsSwitch = false;
            this.btnRemove.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnRemove.ButtonBackground")));
            this.btnRemove.ButtonBorder = true;
            this.btnRemove.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnRemove.ButtonBorderWidth = 1;
            this.btnRemove.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnRemove.ButtonTransparanceBackground = true;
            this.btnRemove.Checked = false;
            this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemove.FlatApperance = false;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnFileNew
            // 
            resources.ApplyResources(this.btnFileNew, "btnFileNew");
            this.btnFileNew.AsSwitch = false;
            this.btnFileNew.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileNew.ButtonBackground")));
            this.btnFileNew.ButtonBorder = true;
            this.btnFileNew.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileNew.ButtonBorderWidth = 1;
            this.btnFileNew.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileNew.ButtonTransparanceBackground = true;
            this.btnFileNew.Checked = false;
            this.btnFileNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileNew.FlatApperance = false;
            this.btnFileNew.Name = "btnFileNew";
            this.btnFileNew.Click += new System.EventHandler(this.btnFileNew_Click);
            // 
            // btnFileLoad
            // 
            resources.ApplyResources(this.btnFileLoad, "btnFileLoad");
            this.btnFileLoad.AsSwitch = false;
            this.btnFileLoad.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnFileLoad.ButtonBackground")));
            this.btnFileLoad.ButtonBorder = true;
            this.btnFileLoad.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnFileLoad.ButtonBorderWidth = 1;
            this.btnFileLoad.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnFileLoad.ButtonTransparanceBackground = true;
            this.btnFileLoad.Checked = false;
            this.btnFileLoad.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFileLoad.FlatApperance = false;
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.Click += new System.EventHandler(this.btnFileLoad_Click);
            // 
            // ctl_Project_CrossSectionTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvCS);
            this.Controls.Add(this.panelEx1);
            this.Name = "ctl_Project_CrossSectionTable";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QUADATIA.UI.Controls.PanelEx panelEx1;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileExport;
        private QUADATIA.UI.Controls.QUADATIAButton btnRemove;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileNew;
        private QUADATIA.UI.Controls.QUADATIAButton btnFileLoad;
        private System.Windows.Forms.TextBox tbName;
        private QUADATIA.UI.Controls.CustomListView lvCS;
        private QUADATIA.UI.Controls.QUADATIAButton btnUpdate;
    }
}
