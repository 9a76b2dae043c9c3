namespace ElviTor
{
    partial class frmControlPointEditor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControlPointEditor));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lableCaption = new System.Windows.Forms.Label();
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.rbXYH = new System.Windows.Forms.RadioButton();
            this.textBoxH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelH = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.btnGraph = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnList = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btnGps = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.Black;
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabStop = false;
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
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            ((System.Windows.Forms.Control)(this.btOK)).ForeColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(this.btOK)).Name = "btOK";
            ((System.Windows.Forms.Control)(this.btOK)).Click += new System.EventHandler(this.btOK_Click);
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
            ((System.Windows.Forms.Control)(this.btnCancel)).ForeColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(this.btnCancel)).Name = "btnCancel";
            ((System.Windows.Forms.Control)(this.btnCancel)).Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.TabStop = false;
            this.rbBLH.CheckedChanged += new System.EventHandler(this.rbXYH_CheckedChanged);
            // 
            // rbXYH
            // 
            resources.ApplyResources(this.rbXYH, "rbXYH");
            this.rbXYH.Checked = true;
            this.rbXYH.Name = "rbXYH";
            this.rbXYH.CheckedChanged += new System.EventHandler(this.rbXYH_CheckedChanged);
            // 
            // textBoxH
            // 
            resources.ApplyResources(this.textBoxH, "textBoxH");
            this.textBoxH.CaptionText = "";
            this.textBoxH.data = 0D;
            this.textBoxH.InputType = QUADATIA.UI.InputType.COORDINATE_X;
            ((System.Windows.Forms.Control)(this.textBoxH)).Name = "textBoxH";
            // 
            // textBoxX
            // 
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.CaptionText = "";
            this.textBoxX.data = 0D;
            this.textBoxX.InputType = QUADATIA.UI.InputType.COORDINATE_X;
            ((System.Windows.Forms.Control)(this.textBoxX)).Name = "textBoxX";
            // 
            // textBoxY
            // 
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.CaptionText = "";
            this.textBoxY.data = 0D;
            this.textBoxY.InputType = QUADATIA.UI.InputType.COORDINATE_X;
            ((System.Windows.Forms.Control)(this.textBoxY)).Name = "textBoxY";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.CaptionText = "";
            this.textBoxName.data = 0D;
            this.textBoxName.InputType = default(QUADATIA.UI.InputType);
            ((System.Windows.Forms.Control)(this.textBoxName)).Name = "textBoxName";
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelH
            // 
            resources.ApplyResources(this.labelH, "labelH");
            this.labelH.Name = "labelH";
            // 
            // labelY
            // 
            resources.ApplyResources(this.labelY, "labelY");
            this.labelY.Name = "labelY";
            // 
            // labelX
            // 
            resources.ApplyResources(this.labelX, "labelX");
            this.labelX.Name = "labelX";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // btnGraph
            // 
            resources.ApplyResources(this.btnGraph, "btnGraph");
            this.btnGraph.AsSwitch = false;
            this.btnGraph.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnGraph.ButtonBackground")));
            this.btnGraph.ButtonBorder = true;
            this.btnGraph.ButtonBorderColor = System.Drawing.Color.White;
            this.btnGraph.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnGraph.ButtonBorderWidth = 1;
            this.btnGraph.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnGraph.ButtonTransparanceBackground = false;
            this.btnGraph.Checked = false;
            this.btnGraph.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGraph.FlatApperance = false;
            ((System.Windows.Forms.Control)(this.btnGraph)).Name = "btnGraph";
            ((System.Windows.Forms.Control)(this.btnGraph)).Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // btnList
            // 
            resources.ApplyResources(this.btnList, "btnList");
            this.btnList.AsSwitch = false;
            this.btnList.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnList.ButtonBackground")));
            this.btnList.ButtonBorder = true;
            this.btnList.ButtonBorderColor = System.Drawing.Color.White;
            this.btnList.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnList.ButtonBorderWidth = 1;
            this.btnList.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnList.ButtonTransparanceBackground = false;
            this.btnList.Checked = false;
            this.btnList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnList.FlatApperance = false;
            ((System.Windows.Forms.Control)(this.btnList)).Name = "btnList";
            ((System.Windows.Forms.Control)(this.btnList)).Click += new System.EventHandler(this.btnList_Click);
            // 
            // btnGps
            // 
            resources.ApplyResources(this.btnGps, "btnGps");
            this.btnGps.AsSwitch = false;
            this.btnGps.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnGps.ButtonBackground")));
            this.btnGps.ButtonBorder = true;
            this.btnGps.ButtonBorderColor = System.Drawing.Color.White;
            this.btnGps.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnGps.ButtonBorderWidth = 1;
            this.btnGps.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnGps.ButtonTransparanceBackground = false;
            this.btnGps.Checked = false;
            this.btnGps.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGps.FlatApperance = false;
            ((System.Windows.Forms.Control)(this.btnGps)).Name = "btnGps";
            ((System.Windows.Forms.Control)(this.btnGps)).Click += new System.EventHandler(this.btnGps_Click);
            // 
            // frmControlPointEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnGraph);
            this.Controls.Add(this.btnList);
            this.Controls.Add(this.btnGps);
            this.Controls.Add(this.rbBLH);
            this.Controls.Add(this.rbXYH);
            this.Controls.Add(this.textBoxH);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelH);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmControlPointEditor";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lableCaption;
        public QUADATIA.UI.Controls.QUADATIAButton btOK;
        public QUADATIA.UI.Controls.QUADATIAButton btnCancel;
        private System.Windows.Forms.RadioButton rbBLH;
        private System.Windows.Forms.RadioButton rbXYH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxH;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxName;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        private QUADATIA.UI.Controls.QUADATIAButton btnGraph;
        private QUADATIA.UI.Controls.QUADATIAButton btnList;
        private QUADATIA.UI.Controls.QUADATIAButton btnGps;
    }
}
