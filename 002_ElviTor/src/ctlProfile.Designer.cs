namespace ElviTor
{
    partial class ctlProfile
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlProfile));
            this.lvProfile = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonInsert = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btImport = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSaveA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btView = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.BtLoad = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lvProfile
            // 
            resources.ApplyResources(this.lvProfile, "lvProfile");
            this.lvProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lvProfile.FullRowSelect = true;
            this.lvProfile.Name = "lvProfile";
            this.lvProfile.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.AsSwitch = false;
            this.buttonDelete.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonDelete.ButtonBackground")));
            this.buttonDelete.ButtonBorder = true;
            this.buttonDelete.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonDelete.ButtonBorderWidth = 1;
            this.buttonDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonDelete.ButtonTransparanceBackground = false;
            this.buttonDelete.Checked = false;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.FlatApperance = false;
            this.buttonDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.AsSwitch = false;
            this.buttonEdit.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonEdit.ButtonBackground")));
            this.buttonEdit.ButtonBorder = true;
            this.buttonEdit.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonEdit.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonEdit.ButtonBorderWidth = 1;
            this.buttonEdit.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonEdit.ButtonTransparanceBackground = false;
            this.buttonEdit.Checked = false;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonEdit.FlatApperance = false;
            this.buttonEdit.ForeColor = System.Drawing.Color.Black;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.AsSwitch = false;
            this.buttonInsert.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonInsert.ButtonBackground")));
            this.buttonInsert.ButtonBorder = true;
            this.buttonInsert.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonInsert.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonInsert.ButtonBorderWidth = 1;
            this.buttonInsert.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonInsert.ButtonTransparanceBackground = false;
            this.buttonInsert.Checked = false;
            this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonInsert.FlatApperance = false;
            this.buttonInsert.ForeColor = System.Drawing.Color.Black;
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.AsSwitch = false;
            this.buttonAdd.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonAdd.ButtonBackground")));
            this.buttonAdd.ButtonBorder = true;
            this.buttonAdd.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonAdd.ButtonBorderWidth = 1;
            this.buttonAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonAdd.ButtonTransparanceBackground = false;
            this.buttonAdd.Checked = false;
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd.FlatApperance = false;
            this.buttonAdd.ForeColor = System.Drawing.Color.Black;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // btImport
            // 
            resources.ApplyResources(this.btImport, "btImport");
            this.btImport.AsSwitch = false;
            this.btImport.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btImport.ButtonBackground")));
            this.btImport.ButtonBorder = true;
            this.btImport.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btImport.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btImport.ButtonBorderWidth = 1;
            this.btImport.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btImport.ButtonTransparanceBackground = false;
            this.btImport.Checked = false;
            this.btImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btImport.FlatApperance = false;
            this.btImport.ForeColor = System.Drawing.Color.Black;
            this.btImport.Name = "btImport";
            this.btImport.Click += new System.EventHandler(this.btLoadFile_Click);
            // 
            // btSaveA
            // 
            resources.ApplyResources(this.btSaveA, "btSaveA");
            this.btSaveA.AsSwitch = false;
            this.btSaveA.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btSaveA.ButtonBackground")));
            this.btSaveA.ButtonBorder = true;
            this.btSaveA.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btSaveA.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSaveA.ButtonBorderWidth = 1;
            this.btSaveA.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSaveA.ButtonTransparanceBackground = false;
            this.btSaveA.Checked = false;
            this.btSaveA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSaveA.FlatApperance = false;
            this.btSaveA.ForeColor = System.Drawing.Color.Black;
            this.btSaveA.Name = "btSaveA";
            this.btSaveA.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btView
            // 
            resources.ApplyResources(this.btView, "btView");
            this.btView.AsSwitch = false;
            this.btView.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btView.ButtonBackground")));
            this.btView.ButtonBorder = true;
            this.btView.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btView.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btView.ButtonBorderWidth = 1;
            this.btView.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btView.ButtonTransparanceBackground = false;
            this.btView.Checked = false;
            this.btView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btView.FlatApperance = false;
            this.btView.ForeColor = System.Drawing.Color.Black;
            this.btView.Name = "btView";
            this.btView.Click += new System.EventHandler(this.btView_Click);
            // 
            // BtLoad
            // 
            resources.ApplyResources(this.BtLoad, "BtLoad");
            this.BtLoad.AsSwitch = false;
            this.BtLoad.BackColor = System.Drawing.Color.White;
            this.BtLoad.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("BtLoad.ButtonBackground")));
            this.BtLoad.ButtonBorder = true;
            this.BtLoad.ButtonBorderColor = System.Drawing.Color.Gray;
            this.BtLoad.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.BtLoad.ButtonBorderWidth = 1;
            this.BtLoad.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.BtLoad.ButtonTransparanceBackground = false;
            this.BtLoad.Checked = false;
            this.BtLoad.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtLoad.FlatApperance = false;
            this.BtLoad.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.BtLoad.Name = "BtLoad";
            this.BtLoad.Click += new System.EventHandler(this.BtLoad_Click);
            // 
            // ctlProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.BtLoad);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.btImport);
            this.Controls.Add(this.btSaveA);
            this.Controls.Add(this.btView);
            this.Controls.Add(this.lvProfile);
            this.Name = "ctlProfile";
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ListView lvProfile;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;

        private QUADATIA.UI.Controls.QUADATIAButton buttonDelete;
        private QUADATIA.UI.Controls.QUADATIAButton buttonEdit;
        private QUADATIA.UI.Controls.QUADATIAButton buttonInsert;
        private QUADATIA.UI.Controls.QUADATIAButton buttonAdd;
        private QUADATIA.UI.Controls.QUADATIAButton btImport;
        private QUADATIA.UI.Controls.QUADATIAButton btSaveA;
        private QUADATIA.UI.Controls.QUADATIAButton btView;

        private QUADATIA.UI.Controls.QUADATIAButton BtLoad;
    }
}
