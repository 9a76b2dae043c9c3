namespace ElviTor
{
    partial class frmPointFilter
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointFilter));
            this.checkBoxHSmaller = new System.Windows.Forms.CheckBox();
            this.checkBoxHBigger = new System.Windows.Forms.CheckBox();
            this.checkBoxYSmaller = new System.Windows.Forms.CheckBox();
            this.txbHSmaller = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.checkBoxYBigger = new System.Windows.Forms.CheckBox();
            this.txbYSmaller = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.txbHBigger = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.checkBoxXSmaller = new System.Windows.Forms.CheckBox();
            this.txbYBigger = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.checkBoxXBigger = new System.Windows.Forms.CheckBox();
            this.txbXSmaller = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.txbXBigger = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.txbName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.checkBoxName = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lableCaption = new System.Windows.Forms.Label();
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // checkBoxHSmaller
            // 
            resources.ApplyResources(this.checkBoxHSmaller, "checkBoxHSmaller");
            this.checkBoxHSmaller.Name = "checkBoxHSmaller";
            this.checkBoxHSmaller.CheckStateChanged += new System.EventHandler(this.checkBoxHSmaller_CheckStateChanged);
            // 
            // checkBoxHBigger
            // 
            resources.ApplyResources(this.checkBoxHBigger, "checkBoxHBigger");
            this.checkBoxHBigger.Name = "checkBoxHBigger";
            this.checkBoxHBigger.CheckStateChanged += new System.EventHandler(this.checkBoxHBigger_CheckStateChanged);
            // 
            // checkBoxYSmaller
            // 
            resources.ApplyResources(this.checkBoxYSmaller, "checkBoxYSmaller");
            this.checkBoxYSmaller.Name = "checkBoxYSmaller";
            this.checkBoxYSmaller.CheckStateChanged += new System.EventHandler(this.checkBoxYSmaller_CheckStateChanged);
            // 
            // txbHSmaller
            // 
            resources.ApplyResources(this.txbHSmaller, "txbHSmaller");
            this.txbHSmaller.data = 0D;
            this.txbHSmaller.InputType = QUADATIA.UI.InputType.Double;
            this.txbHSmaller.Name = "txbHSmaller";
            // 
            // checkBoxYBigger
            // 
            resources.ApplyResources(this.checkBoxYBigger, "checkBoxYBigger");
            this.checkBoxYBigger.Name = "checkBoxYBigger";
            this.checkBoxYBigger.CheckStateChanged += new System.EventHandler(this.checkBoxYBigger_CheckStateChanged);
            // 
            // txbYSmaller
            // 
            resources.ApplyResources(this.txbYSmaller, "txbYSmaller");
            this.txbYSmaller.data = 0D;
            this.txbYSmaller.InputType = QUADATIA.UI.InputType.Double;
            this.txbYSmaller.Name = "txbYSmaller";
            // 
            // txbHBigger
            // 
            resources.ApplyResources(this.txbHBigger, "txbHBigger");
            this.txbHBigger.data = 0D;
            this.txbHBigger.InputType = QUADATIA.UI.InputType.Double;
            this.txbHBigger.Name = "txbHBigger";
            // 
            // checkBoxXSmaller
            // 
            resources.ApplyResources(this.checkBoxXSmaller, "checkBoxXSmaller");
            this.checkBoxXSmaller.Name = "checkBoxXSmaller";
            this.checkBoxXSmaller.CheckStateChanged += new System.EventHandler(this.checkBoxXSmaller_CheckStateChanged);
            // 
            // txbYBigger
            // 
            resources.ApplyResources(this.txbYBigger, "txbYBigger");
            this.txbYBigger.data = 0D;
            this.txbYBigger.InputType = QUADATIA.UI.InputType.Double;
            this.txbYBigger.Name = "txbYBigger";
            // 
            // checkBoxXBigger
            // 
            resources.ApplyResources(this.checkBoxXBigger, "checkBoxXBigger");
            this.checkBoxXBigger.Name = "checkBoxXBigger";
            this.checkBoxXBigger.CheckStateChanged += new System.EventHandler(this.checkBoxXBigger_CheckStateChanged);
            // 
            // txbXSmaller
            // 
            resources.ApplyResources(this.txbXSmaller, "txbXSmaller");
            this.txbXSmaller.data = 0D;
            this.txbXSmaller.InputType = QUADATIA.UI.InputType.Double;
            this.txbXSmaller.Name = "txbXSmaller";
            // 
            // txbXBigger
            // 
            resources.ApplyResources(this.txbXBigger, "txbXBigger");
            this.txbXBigger.data = 0D;
            this.txbXBigger.InputType = QUADATIA.UI.InputType.Double;
            this.txbXBigger.Name = "txbXBigger";
            // 
            // txbName
            // 
            resources.ApplyResources(this.txbName, "txbName");
            this.txbName.CaptionText = "";
            this.txbName.data = 0D;
            this.txbName.InputType = QUADATIA.UI.InputType.String;
            this.txbName.Name = "txbName";
            // 
            // checkBoxName
            // 
            resources.ApplyResources(this.checkBoxName, "checkBoxName");
            this.checkBoxName.Name = "checkBoxName";
            this.checkBoxName.CheckStateChanged += new System.EventHandler(this.checkBoxName_CheckStateChanged);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.Black;
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Name = "textBox1";
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AsSwitch = false;
            this.btnCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnCancel.ButtonBackground")));
            this.btnCancel.ButtonBorder = true;
            this.btnCancel.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnCancel.ButtonTransparanceBackground = true;
            this.btnCancel.Checked = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.FlatApperance = false;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPointFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxHSmaller);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBoxHBigger);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.checkBoxYSmaller);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.txbHSmaller);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.checkBoxYBigger);
            this.Controls.Add(this.txbYSmaller);
            this.Controls.Add(this.checkBoxName);
            this.Controls.Add(this.txbHBigger);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.checkBoxXSmaller);
            this.Controls.Add(this.txbXBigger);
            this.Controls.Add(this.txbYBigger);
            this.Controls.Add(this.txbXSmaller);
            this.Controls.Add(this.checkBoxXBigger);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPointFilter";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox checkBoxHSmaller;
        private System.Windows.Forms.CheckBox checkBoxHBigger;
        private System.Windows.Forms.CheckBox checkBoxYSmaller;
        private QUADATIA.UI.Controls.QUADATIATextBox txbHSmaller;
        private System.Windows.Forms.CheckBox checkBoxYBigger;
        private QUADATIA.UI.Controls.QUADATIATextBox txbYSmaller;
        private QUADATIA.UI.Controls.QUADATIATextBox txbHBigger;
        private System.Windows.Forms.CheckBox checkBoxXSmaller;
        private QUADATIA.UI.Controls.QUADATIATextBox txbYBigger;
        private System.Windows.Forms.CheckBox checkBoxXBigger;
        private QUADATIA.UI.Controls.QUADATIATextBox txbXSmaller;
        private QUADATIA.UI.Controls.QUADATIATextBox txbXBigger;
        private QUADATIA.UI.Controls.QUADATIATextBox txbName;
        private System.Windows.Forms.CheckBox checkBoxName;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lableCaption;
        public QUADATIA.UI.Controls.QUADATIAButton btOK;
        public QUADATIA.UI.Controls.QUADATIAButton btnCancel;
    }
}
