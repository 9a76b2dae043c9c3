namespace ElviTor
{
    partial class RoverDifferenceWizard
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoverDifference));
            this.cbRefType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbIsUsingGlonassRef = new System.Windows.Forms.CheckBox();
            this.cbGPScutoff = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIsLogGGA = new System.Windows.Forms.CheckBox();
            this.cbGGAfrequency = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbRefType
            // 
            resources.ApplyResources(this.cbRefType, "cbRefType");
            this.cbRefType.Name = "cbRefType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbIsUsingGlonassRef
            // 
            resources.ApplyResources(this.cbIsUsingGlonassRef, "cbIsUsingGlonassRef");
            this.cbIsUsingGlonassRef.Name = "cbIsUsingGlonassRef";
            // 
            // cbGPScutoff
            // 
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items1"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items2"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items3"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items4"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items5"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items6"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items7"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items8"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items9"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items10"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items11"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items12"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items13"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items14"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items15"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items16"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items17"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items18"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items19"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items20"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items21"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items22"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items23"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items24"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items25"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items26"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items27"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items28"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items29"));
            this.cbGPScutoff.Items.Add(resources.GetString("cbGPScutoff.Items30"));
            resources.ApplyResources(this.cbGPScutoff, "cbGPScutoff");
            this.cbGPScutoff.Name = "cbGPScutoff";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbIsLogGGA
            // 
            resources.ApplyResources(this.cbIsLogGGA, "cbIsLogGGA");
            this.cbIsLogGGA.Name = "cbIsLogGGA";
            this.cbIsLogGGA.CheckStateChanged += new System.EventHandler(this.cbIsLogGGA_CheckStateChanged);
            // 
            // cbGGAfrequency
            // 
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items1"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items2"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items3"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items4"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items5"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items6"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items7"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items8"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items9"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items10"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items11"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items12"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items13"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items14"));
            this.cbGGAfrequency.Items.Add(resources.GetString("cbGGAfrequency.Items15"));
            resources.ApplyResources(this.cbGGAfrequency, "cbGGAfrequency");
            this.cbGGAfrequency.Name = "cbGGAfrequency";
            // 
            // RoverDifferenceWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cbGGAfrequency);
            this.Controls.Add(this.cbGPScutoff);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIsLogGGA);
            this.Controls.Add(this.cbIsUsingGlonassRef);
            this.Controls.Add(this.cbRefType);
            this.Controls.Add(this.label5);
            this.Name = "RoverDifference";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ComboBox cbRefType;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbIsUsingGlonassRef;
        private System.Windows.Forms.ComboBox cbGPScutoff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbIsLogGGA;
        private System.Windows.Forms.ComboBox cbGGAfrequency;
    }
}
