namespace ElviTor
{
    partial class ctlHeightFix
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlHeightFix));
            this.lvHeight = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxH84 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonCompute = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonEdit = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.HeightFixType = new System.Windows.Forms.ComboBox();
            this.labelGrid = new System.Windows.Forms.Label();
            this.buttonGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lvHeight
            // 
            resources.ApplyResources(this.lvHeight, "lvHeight");
            this.lvHeight.CheckBoxes = true;
            this.lvHeight.Columns.Add(this.columnHeader1);
            this.lvHeight.Columns.Add(this.columnHeader2);
            this.lvHeight.Columns.Add(this.columnHeader8);
            this.lvHeight.Columns.Add(this.columnHeader4);
            this.lvHeight.Columns.Add(this.columnHeader5);
            this.lvHeight.Columns.Add(this.columnHeader7);
            this.lvHeight.FullRowSelect = true;
            this.lvHeight.Name = "lvHeight";
            this.lvHeight.View = System.Windows.Forms.View.Details;
            this.lvHeight.SelectedIndexChanged += new System.EventHandler(this.lvHeight_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxx
            // 
            this.textBoxx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxx.CaptionText = "";
            this.textBoxx.data = 0D;
            resources.ApplyResources(this.textBoxx, "textBoxx");
            this.textBoxx.InputType = (QUADATIA.UI.InputType)4;
            this.textBoxx.Max = double.MaxValue;
            this.textBoxx.Min = -2147483648D;
            this.textBoxx.Name = "textBoxx";
            this.textBoxx.Sign = true;
            // 
            // textBoxy
            // 
            this.textBoxy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxy.CaptionText = "";
            this.textBoxy.data = 0D;
            resources.ApplyResources(this.textBoxy, "textBoxy");
            this.textBoxy.InputType = (QUADATIA.UI.InputType)4;
            this.textBoxy.Max = double.MaxValue;
            this.textBoxy.Min = -2147483648D;
            this.textBoxy.Name = "textBoxy";
            this.textBoxy.Sign = true;
            // 
            // textBoxH
            // 
            this.textBoxH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = 0D;
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.InputType = (QUADATIA.UI.InputType)4;
            this.textBoxH.Max = double.MaxValue;
            this.textBoxH.Min = -2147483648D;
            this.textBoxH.Name = "textBoxH";
            this.textBoxH.Sign = true;
            // 
            // textBoxH84
            // 
            this.textBoxH84.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxH84.CaptionText = "";
            this.textBoxH84.data = 0D;
            resources.ApplyResources(this.textBoxH84, "textBoxH84");
            this.textBoxH84.InputType = (QUADATIA.UI.InputType)4;
            this.textBoxH84.Max = double.MaxValue;
            this.textBoxH84.Min = -2147483648D;
            this.textBoxH84.Name = "textBoxH84";
            this.textBoxH84.Sign = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxName
            // 
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxName.CaptionText = "";
            this.textBoxName.data = 0D;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.InputType = (QUADATIA.UI.InputType)0;
            this.textBoxName.Max = 0D;
            this.textBoxName.Min = 0D;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Sign = true;
            // 
            // buttonCompute
            // 
            this.buttonCompute.AsSwitch = false;
            this.buttonCompute.ButtonBackground = null;
            this.buttonCompute.ButtonBorder = true;
            this.buttonCompute.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCompute.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCompute.ButtonBorderWidth = 1;
            this.buttonCompute.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCompute.ButtonTransparanceBackground = true;
            this.buttonCompute.Checked = false;
            this.buttonCompute.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCompute.FlatApperance = false;
            resources.ApplyResources(this.buttonCompute, "buttonCompute");
            this.buttonCompute.Name = "buttonCompute";
            this.buttonCompute.Click += new System.EventHandler(this.buttonCompute_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AsSwitch = false;
            this.buttonDelete.ButtonBackground = null;
            this.buttonDelete.ButtonBorder = true;
            this.buttonDelete.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonDelete.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonDelete.ButtonBorderWidth = 1;
            this.buttonDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonDelete.ButtonTransparanceBackground = true;
            this.buttonDelete.Checked = false;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.FlatApperance = false;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.AsSwitch = false;
            this.buttonEdit.ButtonBackground = null;
            this.buttonEdit.ButtonBorder = true;
            this.buttonEdit.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonEdit.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonEdit.ButtonBorderWidth = 1;
            this.buttonEdit.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonEdit.ButtonTransparanceBackground = true;
            this.buttonEdit.Checked = false;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonEdit.FlatApperance = false;
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AsSwitch = false;
            this.buttonAdd.ButtonBackground = null;
            this.buttonAdd.ButtonBorder = true;
            this.buttonAdd.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonAdd.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonAdd.ButtonBorderWidth = 1;
            this.buttonAdd.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonAdd.ButtonTransparanceBackground = true;
            this.buttonAdd.Checked = false;
            this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd.FlatApperance = false;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // HeightFixType
            // 
            resources.ApplyResources(this.HeightFixType, "HeightFixType");
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items"));
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items1"));
            this.HeightFixType.Items.Add(resources.GetString("HeightFixType.Items2"));
            this.HeightFixType.Name = "HeightFixType";
            // 
            // labelGrid
            // 
            resources.ApplyResources(this.labelGrid, "labelGrid");
            this.labelGrid.Name = "labelGrid";
            // 
            // buttonGraph
            // 
            this.buttonGraph.AsSwitch = false;
            this.buttonGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonGraph.ButtonBackground")));
            this.buttonGraph.ButtonBorder = true;
            this.buttonGraph.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonGraph.ButtonBorderWidth = 1;
            this.buttonGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonGraph.ButtonTransparanceBackground = false;
            this.buttonGraph.Checked = false;
            this.buttonGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonGraph.FlatApperance = false;
            resources.ApplyResources(this.buttonGraph, "buttonGraph");
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // buttonList
            // 
            this.buttonList.AsSwitch = false;
            this.buttonList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonList.ButtonBackground")));
            this.buttonList.ButtonBorder = true;
            this.buttonList.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonList.ButtonBorderWidth = 1;
            this.buttonList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonList.ButtonTransparanceBackground = false;
            this.buttonList.Checked = false;
            this.buttonList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonList.FlatApperance = false;
            resources.ApplyResources(this.buttonList, "buttonList");
            this.buttonList.Name = "buttonList";
            this.buttonList.Click += new System.EventHandler(this.buttonList_Click);
            // 
            // ctlHeightFix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonGraph);
            this.Controls.Add(this.buttonList);
            this.Controls.Add(this.HeightFixType);
            this.Controls.Add(this.labelGrid);
            this.Controls.Add(this.buttonCompute);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textBoxH84);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.textBoxy);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.textBoxx);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvHeight);
            this.Name = "ctlHeightFix";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvHeight;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxx;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxy;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH84;
        private System.Windows.Forms.Label label5;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxName;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCompute;
        private QUADATIA.UI.Controls.QUADATIAButton buttonDelete;
        private QUADATIA.UI.Controls.QUADATIAButton buttonEdit;
        private QUADATIA.UI.Controls.QUADATIAButton buttonAdd;
        private System.Windows.Forms.ComboBox HeightFixType;
        private System.Windows.Forms.Label labelGrid;
        private QUADATIA.UI.Controls.QUADATIAButton buttonGraph;
        private QUADATIA.UI.Controls.QUADATIAButton buttonList;
    }
}
