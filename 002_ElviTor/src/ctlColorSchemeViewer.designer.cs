namespace ElviTor
{
    partial class ctlColorSchemeViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose ( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ( ) {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ctlColorSchemeViewer ) );
            this.btnRestore = new QUADATIA.UI.Controls.QUADATIAButton();
            this.borderedPanel1 = new QUADATIA.UI.Controls.BorderedPanel();
            this.optCustom = new System.Windows.Forms.RadioButton();
            this.optSelect = new System.Windows.Forms.RadioButton();
            this.lstSchemes = new System.Windows.Forms.ListBox();
            this.ctlCustomScheme = new ElviTor.ctlCustomScheme();
            this.btnApply = new QUADATIA.UI.Controls.QUADATIAButton();
            this.borderedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRestore
            // 
            this.btnRestore.AsSwitch = false;
            this.btnRestore.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnRestore.ButtonBackground")));
            this.btnRestore.ButtonBorder = true;
            this.btnRestore.ButtonBorderColor = System.Drawing.Color.CornflowerBlue;
            this.btnRestore.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnRestore.ButtonBorderWidth = 1;
            this.btnRestore.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnRestore.ButtonTransparanceBackground = true;
            this.btnRestore.Checked = false;
            this.btnRestore.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRestore.FlatApperance = false;
            this.btnRestore.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // borderedPanel1
            // 
            this.borderedPanel1.Controls.Add(this.optCustom);
            this.borderedPanel1.Controls.Add(this.optSelect);
            this.borderedPanel1.Controls.Add(this.lstSchemes);
            this.borderedPanel1.Controls.Add(this.ctlCustomScheme);
            this.borderedPanel1.FlatAppearance = false;
            this.borderedPanel1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.borderedPanel1, "borderedPanel1");
            this.borderedPanel1.Name = "borderedPanel1";
            // 
            // optCustom
            // 
            resources.ApplyResources(this.optCustom, "optCustom");
            this.optCustom.Name = "optCustom";
            this.optCustom.TabStop = false;
            // 
            // optSelect
            // 
            this.optSelect.Checked = true;
            resources.ApplyResources(this.optSelect, "optSelect");
            this.optSelect.Name = "optSelect";
            this.optSelect.CheckedChanged += new System.EventHandler(this.optSelect_CheckedChanged);
            // 
            // lstSchemes
            // 
            this.lstSchemes.Items.Add(resources.GetString("lstSchemes.Items"));
            this.lstSchemes.Items.Add(resources.GetString("lstSchemes.Items1"));
            this.lstSchemes.Items.Add(resources.GetString("lstSchemes.Items2"));
            this.lstSchemes.Items.Add(resources.GetString("lstSchemes.Items3"));
            resources.ApplyResources(this.lstSchemes, "lstSchemes");
            this.lstSchemes.Name = "lstSchemes";
            this.lstSchemes.SelectedIndexChanged += new System.EventHandler(this.lstSchemes_SelectedIndexChanged);
            // 
            // ctlCustomScheme
            // 
            resources.ApplyResources(this.ctlCustomScheme, "ctlCustomScheme");
            this.ctlCustomScheme.Name = "ctlCustomScheme";
            // 
            // btnApply
            // 
            this.btnApply.AsSwitch = false;
            this.btnApply.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnApply.ButtonBackground")));
            this.btnApply.ButtonBorder = true;
            this.btnApply.ButtonBorderColor = System.Drawing.Color.CornflowerBlue;
            this.btnApply.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnApply.ButtonBorderWidth = 1;
            this.btnApply.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnApply.ButtonTransparanceBackground = true;
            this.btnApply.Checked = false;
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApply.FlatApperance = false;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.ForeColor = System.Drawing.Color.Black;
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ctlColorSchemeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.borderedPanel1);
            this.Name = "ctlColorSchemeViewer";
            resources.ApplyResources(this, "$this");
            this.borderedPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QUADATIA.UI.Controls.BorderedPanel borderedPanel1;
        private System.Windows.Forms.RadioButton optCustom;
        private System.Windows.Forms.RadioButton optSelect;
        private QUADATIA.UI.Controls.QUADATIAButton btnApply;
        private QUADATIA.UI.Controls.QUADATIAButton btnRestore;
        private System.Windows.Forms.ListBox lstSchemes;
        private ctlCustomScheme ctlCustomScheme;
    }
}
