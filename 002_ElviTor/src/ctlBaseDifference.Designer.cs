namespace ElviTor
{
    partial class ctlBaseDifference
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBaseDifference));
            this.cbRefType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbBaseType = new System.Windows.Forms.ComboBox();
            this.cbIsUsingGlonassRef = new System.Windows.Forms.CheckBox();
            this.cbGPScutoff = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.lb3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbBaseType
            // 
            this.cbBaseType.Items.Add(resources.GetString("cbBaseType.Items"));
            this.cbBaseType.Items.Add(resources.GetString("cbBaseType.Items1"));
            this.cbBaseType.Items.Add(resources.GetString("cbBaseType.Items2"));
            resources.ApplyResources(this.cbBaseType, "cbBaseType");
            this.cbBaseType.Name = "cbBaseType";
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
            resources.ApplyResources(this.cbGPScutoff, "cbGPScutoff");
            this.cbGPScutoff.Name = "cbGPScutoff";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbH
            // 
            this.tbH.CaptionText = "";
            this.tbH.data = 0;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.InputType = QUADATIA.UI.InputType.Int;
            this.tbH.Max = 1.7976931348623157E+308;
            this.tbH.Min = -2147483648;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ctlBaseDifference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.cbBaseType);
            this.Controls.Add(this.cbGPScutoff);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIsUsingGlonassRef);
            this.Controls.Add(this.cbRefType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Name = "ctlBaseDifference";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ComboBox cbRefType;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cbBaseType;
        private System.Windows.Forms.CheckBox cbIsUsingGlonassRef;
        private System.Windows.Forms.ComboBox cbGPScutoff;
        private System.Windows.Forms.Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label label2;
    }
}
