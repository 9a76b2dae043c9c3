namespace ElviTor
{
    partial class frmSectionSpiralEditor
    {
        
        
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSectionSpiralEditor));
            this.lbAzi = new System.Windows.Forms.Label();
            this.btPt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDirection = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbR2 = new System.Windows.Forms.CheckBox();
            this.cbR1 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbPtName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbAzi = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxR1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxR2 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbL0 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxLS = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbAzi
            // 
            resources.ApplyResources(this.lbAzi, "lbAzi");
            this.lbAzi.Name = "lbAzi";
            // 
            // btPt
            // 
            resources.ApplyResources(this.btPt, "btPt");
            this.btPt.AsSwitch = false;
            this.btPt.BackColor = System.Drawing.Color.White;
            this.btPt.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPt.ButtonBackground")));
            this.btPt.ButtonBorder = true;
            this.btPt.ButtonBorderColor = System.Drawing.Color.Black;
            this.btPt.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPt.ButtonBorderWidth = 1;
            this.btPt.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPt.ButtonTransparanceBackground = false;
            this.btPt.Checked = false;
            this.btPt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPt.FlatApperance = false;
            this.btPt.Name = "btPt";
            this.btPt.Click += new System.EventHandler(this.btPt_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxDirection
            // 
            resources.ApplyResources(this.comboBoxDirection, "comboBoxDirection");
            this.comboBoxDirection.Items.AddRange(new object[] {
            resources.GetString("comboBoxDirection.Items"),
            resources.GetString("comboBoxDirection.Items1")});
            this.comboBoxDirection.Name = "comboBoxDirection";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cbR2
            // 
            resources.ApplyResources(this.cbR2, "cbR2");
            this.cbR2.Name = "cbR2";
            this.cbR2.CheckStateChanged += new System.EventHandler(this.cbR2_CheckStateChanged);
            // 
            // cbR1
            // 
            resources.ApplyResources(this.cbR1, "cbR1");
            this.cbR1.Name = "cbR1";
            this.cbR1.CheckStateChanged += new System.EventHandler(this.cbR1_CheckStateChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbPtName
            // 
            resources.ApplyResources(this.tbPtName, "tbPtName");
            this.tbPtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPtName.CaptionText = "";
            this.tbPtName.data = 0D;
            this.tbPtName.InputType = QUADATIA.UI.InputType.None;
            this.tbPtName.Name = "tbPtName";
            this.tbPtName.Tag = "3";
            // 
            // tbAzi
            // 
            resources.ApplyResources(this.tbAzi, "tbAzi");
            this.tbAzi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAzi.CaptionText = "";
            this.tbAzi.data = 0D;
            this.tbAzi.InputType = QUADATIA.UI.InputType.Angle;
            this.tbAzi.Name = "tbAzi";
            this.tbAzi.Tag = "2";
            // 
            // textBoxR1
            // 
            resources.ApplyResources(this.textBoxR1, "textBoxR1");
            this.textBoxR1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxR1.CaptionText = "";
            this.textBoxR1.data = 0D;
            this.textBoxR1.InputType = QUADATIA.UI.InputType.None;
            this.textBoxR1.Name = "textBoxR1";
            this.textBoxR1.Tag = "0";
            // 
            // textBoxR2
            // 
            resources.ApplyResources(this.textBoxR2, "textBoxR2");
            this.textBoxR2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxR2.CaptionText = "";
            this.textBoxR2.data = 0D;
            this.textBoxR2.InputType = QUADATIA.UI.InputType.None;
            this.textBoxR2.Name = "textBoxR2";
            this.textBoxR2.Tag = "0";
            // 
            // tbL0
            // 
            resources.ApplyResources(this.tbL0, "tbL0");
            this.tbL0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbL0.CaptionText = "";
            this.tbL0.data = 0D;
            this.tbL0.InputType = QUADATIA.UI.InputType.Double;
            this.tbL0.Name = "tbL0";
            this.tbL0.Tag = "4";
            // 
            // textBoxLS
            // 
            resources.ApplyResources(this.textBoxLS, "textBoxLS");
            this.textBoxLS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxLS.CaptionText = "";
            this.textBoxLS.data = 0D;
            this.textBoxLS.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxLS.Name = "textBoxLS";
            this.textBoxLS.Tag = "4";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "END";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "END";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // frmSectionSpiralEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.textBoxLS);
            this.Controls.Add(this.tbL0);
            this.Controls.Add(this.textBoxR2);
            this.Controls.Add(this.textBoxR1);
            this.Controls.Add(this.tbAzi);
            this.Controls.Add(this.tbPtName);
            this.Controls.Add(this.cbR2);
            this.Controls.Add(this.cbR1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxDirection);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbAzi);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btPt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmSectionSpiralEditor";
            this.ResumeLayout(false);

        }
        
        #endregion
        private System.Windows.Forms.Label lbAzi;
        private QUADATIA.UI.Controls.QUADATIAButton btPt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDirection;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbR2;
        private System.Windows.Forms.CheckBox cbR1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPtName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAzi;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxR1;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxR2;
        private QUADATIA.UI.Controls.QUADATIATextBox tbL0;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxLS;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
    }
}
