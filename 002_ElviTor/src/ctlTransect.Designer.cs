namespace ElviTor
{
    partial class ctlTransect
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlTransect));
            this.lvLeftSurface = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvRightSurface = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.checkBoxRasL = new System.Windows.Forms.CheckBox();
            this.buttonLeftS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonRightS = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btImportA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSaveA = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btView = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.BtLoad = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonInsert = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lvLeftSurface
            // 
            this.lvLeftSurface.Columns.Add(this.columnHeader1);
            this.lvLeftSurface.Columns.Add(this.columnHeader2);
            this.lvLeftSurface.FullRowSelect = true;
            resources.ApplyResources(this.lvLeftSurface, "lvLeftSurface");
            this.lvLeftSurface.Name = "lvLeftSurface";
            this.lvLeftSurface.View = System.Windows.Forms.View.Details;
            this.lvLeftSurface.GotFocus += new System.EventHandler(this.ListViewGetFocus);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // lvRightSurface
            // 
            this.lvRightSurface.Columns.Add(this.columnHeader4);
            this.lvRightSurface.Columns.Add(this.columnHeader5);
            this.lvRightSurface.FullRowSelect = true;
            resources.ApplyResources(this.lvRightSurface, "lvRightSurface");
            this.lvRightSurface.Name = "lvRightSurface";
            this.lvRightSurface.View = System.Windows.Forms.View.Details;
            this.lvRightSurface.GotFocus += new System.EventHandler(this.ListViewGetFocus);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // checkBoxRasL
            // 
            resources.ApplyResources(this.checkBoxRasL, "checkBoxRasL");
            this.checkBoxRasL.Name = "checkBoxRasL";
            this.checkBoxRasL.Click += new System.EventHandler(this.checkBoxRasL_Click);
            // 
            // buttonLeftS
            // 
            this.buttonLeftS.AsSwitch = true;
            this.buttonLeftS.ButtonBackground = null;
            this.buttonLeftS.ButtonBorder = true;
            this.buttonLeftS.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonLeftS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonLeftS.ButtonBorderWidth = 1;
            this.buttonLeftS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonLeftS.ButtonTransparanceBackground = true;
            this.buttonLeftS.Checked = true;
            this.buttonLeftS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonLeftS.FlatApperance = false;
            resources.ApplyResources(this.buttonLeftS, "buttonLeftS");
            this.buttonLeftS.Name = "buttonLeftS";
            this.buttonLeftS.Click += new System.EventHandler(this.buttonLeftS_Click);
            // 
            // buttonRightS
            // 
            this.buttonRightS.AsSwitch = true;
            this.buttonRightS.ButtonBackground = null;
            this.buttonRightS.ButtonBorder = true;
            this.buttonRightS.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonRightS.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonRightS.ButtonBorderWidth = 1;
            this.buttonRightS.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonRightS.ButtonTransparanceBackground = true;
            this.buttonRightS.Checked = false;
            this.buttonRightS.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRightS.FlatApperance = false;
            resources.ApplyResources(this.buttonRightS, "buttonRightS");
            this.buttonRightS.Name = "buttonRightS";
            this.buttonRightS.Click += new System.EventHandler(this.buttonRightS_Click);
            // 
            // buttonDelete
            // 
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
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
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
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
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
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // btImportA
            // 
            this.btImportA.AsSwitch = false;
            this.btImportA.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btImportA.ButtonBackground")));
            this.btImportA.ButtonBorder = true;
            this.btImportA.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btImportA.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btImportA.ButtonBorderWidth = 1;
            this.btImportA.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btImportA.ButtonTransparanceBackground = false;
            this.btImportA.Checked = false;
            this.btImportA.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btImportA.FlatApperance = false;
            this.btImportA.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btImportA, "btImportA");
            this.btImportA.Name = "btImportA";
            this.btImportA.Click += new System.EventHandler(this.btLoad_Click);
            // 
            // btSaveA
            // 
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
            resources.ApplyResources(this.btSaveA, "btSaveA");
            this.btSaveA.Name = "btSaveA";
            this.btSaveA.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btView
            // 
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
            resources.ApplyResources(this.btView, "btView");
            this.btView.Name = "btView";
            this.btView.Click += new System.EventHandler(this.btView_Click);
            // 
            // BtLoad
            // 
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
            resources.ApplyResources(this.BtLoad, "BtLoad");
            this.BtLoad.Name = "BtLoad";
            this.BtLoad.Click += new System.EventHandler(this.BtLoad_Click);
            // 
            // buttonInsert
            // 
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
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // ctlTransect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.BtLoad);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.btImportA);
            this.Controls.Add(this.btSaveA);
            this.Controls.Add(this.btView);
            this.Controls.Add(this.buttonRightS);
            this.Controls.Add(this.buttonLeftS);
            this.Controls.Add(this.checkBoxRasL);
            this.Controls.Add(this.lvRightSurface);
            this.Controls.Add(this.lvLeftSurface);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlTransect";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvLeftSurface;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView lvRightSurface;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.CheckBox checkBoxRasL;
        private QUADATIA.UI.Controls.QUADATIAButton buttonLeftS;
        private QUADATIA.UI.Controls.QUADATIAButton buttonRightS;
        private QUADATIA.UI.Controls.QUADATIAButton buttonDelete;
        private QUADATIA.UI.Controls.QUADATIAButton buttonEdit;
        private QUADATIA.UI.Controls.QUADATIAButton buttonAdd;
        private QUADATIA.UI.Controls.QUADATIAButton btImportA;
        private QUADATIA.UI.Controls.QUADATIAButton btSaveA;
        private QUADATIA.UI.Controls.QUADATIAButton btView;
        private QUADATIA.UI.Controls.QUADATIAButton BtLoad;
        private QUADATIA.UI.Controls.QUADATIAButton buttonInsert;
    }
}
