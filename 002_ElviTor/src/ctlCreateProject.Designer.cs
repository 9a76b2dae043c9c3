namespace ElviTor
{
    partial class ctlCreateProject
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCreateProject));
            this.CreateProject = new System.Windows.Forms.RadioButton();
            this.NewAs = new System.Windows.Forms.RadioButton();
            this.Open = new System.Windows.Forms.RadioButton();
            this.borderedPanel2 = new QUADATIA.UI.Controls.BorderedPanel();
            this.ListViewPrj = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panelEx_Open = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.label_CurrentPrj = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelEx_New = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.New_ProjectName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEx_NewAs = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.NewAs_ProjectName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.borderedPanel2.SuspendLayout();
            this.panelEx_Open.SuspendLayout();
            this.panelEx_New.SuspendLayout();
            this.panelEx_NewAs.SuspendLayout();
            this.SuspendLayout();
            // 
            // CreateProject
            // 
            resources.ApplyResources(this.CreateProject, "CreateProject");
            this.CreateProject.Name = "CreateProject";
            this.CreateProject.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // NewAs
            // 
            resources.ApplyResources(this.NewAs, "NewAs");
            this.NewAs.Name = "NewAs";
            this.NewAs.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // Open
            // 
            resources.ApplyResources(this.Open, "Open");
            this.Open.Name = "Open";
            this.Open.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // borderedPanel2
            // 
            this.borderedPanel2.Controls.Add(this.ListViewPrj);
            this.borderedPanel2.FlatAppearance = false;
            resources.ApplyResources(this.borderedPanel2, "borderedPanel2");
            this.borderedPanel2.Name = "borderedPanel2";
            // 
            // ListViewPrj
            // 
            this.ListViewPrj.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.ListViewPrj.Columns.Add(this.columnHeader1);
            this.ListViewPrj.FullRowSelect = true;
            this.ListViewPrj.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.ListViewPrj, "ListViewPrj");
            this.ListViewPrj.Name = "ListViewPrj";
            this.ListViewPrj.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // panelEx_Open
            // 
            this.panelEx_Open.BoardColor = System.Drawing.Color.Black;
            this.panelEx_Open.BoardLine = false;
            this.panelEx_Open.Controls.Add(this.label_CurrentPrj);
            this.panelEx_Open.Controls.Add(this.label4);
            resources.ApplyResources(this.panelEx_Open, "panelEx_Open");
            this.panelEx_Open.Name = "panelEx_Open";
            // 
            // label_CurrentPrj
            // 
            resources.ApplyResources(this.label_CurrentPrj, "label_CurrentPrj");
            this.label_CurrentPrj.Name = "label_CurrentPrj";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelEx_New
            // 
            this.panelEx_New.BoardColor = System.Drawing.Color.Black;
            this.panelEx_New.BoardLine = false;
            this.panelEx_New.Controls.Add(this.New_ProjectName);
            this.panelEx_New.Controls.Add(this.label1);
            resources.ApplyResources(this.panelEx_New, "panelEx_New");
            this.panelEx_New.Name = "panelEx_New";
            // 
            // New_ProjectName
            // 
            this.New_ProjectName.CaptionText = "";
            this.New_ProjectName.data = 0D;
            resources.ApplyResources(this.New_ProjectName, "New_ProjectName");
            this.New_ProjectName.InputType = default(QUADATIA.UI.InputType);
            this.New_ProjectName.Max = 0D;
            this.New_ProjectName.Min = 0D;
            this.New_ProjectName.Name = "New_ProjectName";
            this.New_ProjectName.Sign = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelEx_NewAs
            // 
            this.panelEx_NewAs.BoardColor = System.Drawing.Color.Black;
            this.panelEx_NewAs.BoardLine = false;
            this.panelEx_NewAs.Controls.Add(this.label3);
            this.panelEx_NewAs.Controls.Add(this.NewAs_ProjectName);
            resources.ApplyResources(this.panelEx_NewAs, "panelEx_NewAs");
            this.panelEx_NewAs.Name = "panelEx_NewAs";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // NewAs_ProjectName
            // 
            this.NewAs_ProjectName.CaptionText = "";
            this.NewAs_ProjectName.data = 0D;
            resources.ApplyResources(this.NewAs_ProjectName, "NewAs_ProjectName");
            this.NewAs_ProjectName.InputType = default(QUADATIA.UI.InputType);
            this.NewAs_ProjectName.Max = 0D;
            this.NewAs_ProjectName.Min = 0D;
            this.NewAs_ProjectName.Name = "NewAs_ProjectName";
            this.NewAs_ProjectName.Sign = true;
            // 
            // ctlCreateProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.borderedPanel2);
            this.Controls.Add(this.panelEx_Open);
            this.Controls.Add(this.panelEx_New);
            this.Controls.Add(this.panelEx_NewAs);
            this.Controls.Add(this.Open);
            this.Controls.Add(this.CreateProject);
            this.Controls.Add(this.NewAs);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlCreateProject";
            this.borderedPanel2.ResumeLayout(false);
            this.panelEx_Open.ResumeLayout(false);
            this.panelEx_New.ResumeLayout(false);
            this.panelEx_NewAs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private QUADATIA.UI.Controls.QUADATIATextBox NewAs_ProjectName;
        private System.Windows.Forms.RadioButton CreateProject;
        private System.Windows.Forms.RadioButton NewAs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton Open;
        private QUADATIA.UI.Controls.PanelEx panelEx_NewAs;
        private QUADATIA.UI.Controls.PanelEx panelEx_New;
        private System.Windows.Forms.Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox New_ProjectName;
        private QUADATIA.UI.Controls.PanelEx panelEx_Open;
        private QUADATIA.UI.Controls.BorderedPanel borderedPanel2;
        private System.Windows.Forms.ListView ListViewPrj;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label_CurrentPrj;
        private System.Windows.Forms.Label label4;
    }
}
