namespace ElviTor
{
    partial class frmSelStakePoint
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelStakePoint));
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPtName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btGraphic = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSationMinus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSationPlus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.quadatiaButton1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // btCancel
            // 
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
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "SRV_OP";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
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
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "SRV_OP";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            // tbY
            // 
            this.tbY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbY.CaptionText = "";
            this.tbY.data = 0D;
            this.tbY.InputType = QUADATIA.UI.InputType.Decimal;
            resources.ApplyResources(this.tbY, "tbY");
            this.tbY.Max = 1.7976931348623157E+308;
            this.tbY.Min = -2147483648D;
            this.tbY.Name = "tbY";
            this.tbY.Sign = true;
            this.tbY.Tag = "MASK";
            this.tbY.TextChanged += new System.EventHandler(this.tbY_TextChanged);
            // 
            // tbX
            // 
            this.tbX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbX.CaptionText = "";
            this.tbX.data = 0D;
            this.tbX.InputType = QUADATIA.UI.InputType.Decimal;
            resources.ApplyResources(this.tbX, "tbX");
            this.tbX.Max = 1.7976931348623157E+308;
            this.tbX.Min = -2147483648D;
            this.tbX.Name = "tbX";
            this.tbX.Sign = true;
            this.tbX.Tag = "MASK";
            this.tbX.TextChanged += new System.EventHandler(this.tbX_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbH
            // 
            this.tbH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbH.CaptionText = "";
            this.tbH.data = 0D;
            this.tbH.InputType = QUADATIA.UI.InputType.Decimal;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.Max = 1.7976931348623157E+308;
            this.tbH.Min = -2147483648D;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            this.tbH.Tag = "MASK";
            this.tbH.TextChanged += new System.EventHandler(this.tbH_TextChanged);
            // 
            // tbPtName
            // 
            this.tbPtName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPtName.CaptionText = "";
            this.tbPtName.data = 0D;
            this.tbPtName.InputType = QUADATIA.UI.InputType.Character;
            resources.ApplyResources(this.tbPtName, "tbPtName");
            this.tbPtName.Max = 0D;
            this.tbPtName.Min = 0D;
            this.tbPtName.Name = "tbPtName";
            this.tbPtName.Sign = true;
            this.tbPtName.Tag = "MASK";
            this.tbPtName.TextChanged += new System.EventHandler(this.tbPtName_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btGraphic
            // 
            this.btGraphic.AsSwitch = false;
            this.btGraphic.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btGraphic.ButtonBackground")));
            this.btGraphic.ButtonBorder = true;
            this.btGraphic.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btGraphic.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btGraphic.ButtonBorderWidth = 1;
            this.btGraphic.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btGraphic.ButtonTransparanceBackground = false;
            this.btGraphic.Checked = false;
            this.btGraphic.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btGraphic.FlatApperance = false;
            resources.ApplyResources(this.btGraphic, "btGraphic");
            this.btGraphic.Name = "btGraphic";
            this.btGraphic.Click += new System.EventHandler(this.btGraphic_Click);
            // 
            // btPt
            // 
            this.btPt.AsSwitch = false;
            this.btPt.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPt.ButtonBackground")));
            this.btPt.ButtonBorder = true;
            this.btPt.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btPt.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPt.ButtonBorderWidth = 1;
            this.btPt.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPt.ButtonTransparanceBackground = false;
            this.btPt.Checked = false;
            this.btPt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPt.FlatApperance = false;
            resources.ApplyResources(this.btPt, "btPt");
            this.btPt.Name = "btPt";
            this.btPt.Click += new System.EventHandler(this.btPt_Click);
            // 
            // btSationMinus
            // 
            this.btSationMinus.AsSwitch = false;
            this.btSationMinus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btSationMinus.ButtonBackground")));
            this.btSationMinus.ButtonBorder = true;
            this.btSationMinus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSationMinus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSationMinus.ButtonBorderWidth = 1;
            this.btSationMinus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSationMinus.ButtonTransparanceBackground = true;
            this.btSationMinus.Checked = false;
            this.btSationMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSationMinus.FlatApperance = false;
            resources.ApplyResources(this.btSationMinus, "btSationMinus");
            this.btSationMinus.Name = "btSationMinus";
            this.btSationMinus.Click += new System.EventHandler(this.btSationMinus_Click);
            // 
            // btSationPlus
            // 
            this.btSationPlus.AsSwitch = false;
            this.btSationPlus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btSationPlus.ButtonBackground")));
            this.btSationPlus.ButtonBorder = true;
            this.btSationPlus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSationPlus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSationPlus.ButtonBorderWidth = 1;
            this.btSationPlus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSationPlus.ButtonTransparanceBackground = true;
            this.btSationPlus.Checked = false;
            this.btSationPlus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSationPlus.FlatApperance = false;
            resources.ApplyResources(this.btSationPlus, "btSationPlus");
            this.btSationPlus.Name = "btSationPlus";
            this.btSationPlus.Click += new System.EventHandler(this.btSationPlus_Click);
            // 
            // quadatiaButton1
            // 
            this.quadatiaButton1.AsSwitch = false;
            this.quadatiaButton1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("quadatiaButton1.ButtonBackground")));
            this.quadatiaButton1.ButtonBorder = true;
            this.quadatiaButton1.ButtonBorderColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.quadatiaButton1.ButtonBorderWidth = 1;
            this.quadatiaButton1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.quadatiaButton1.ButtonTransparanceBackground = false;
            this.quadatiaButton1.Checked = false;
            this.quadatiaButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quadatiaButton1.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton1, "quadatiaButton1");
            this.quadatiaButton1.Name = "quadatiaButton1";
            this.quadatiaButton1.Click += new System.EventHandler(this.btStakeSearch);
            // 
            // frmSelStakePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btSationMinus);
            this.Controls.Add(this.quadatiaButton1);
            this.Controls.Add(this.btSationPlus);
            this.Controls.Add(this.btGraphic);
            this.Controls.Add(this.btPt);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbPtName);
            this.Controls.Add(this.tbX);
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmSelStakePoint";
            this.ResumeLayout(false);

        }

        #endregion

        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.QUADATIATextBox tbY;
        private QUADATIA.UI.Controls.QUADATIATextBox tbX;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPtName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private QUADATIA.UI.Controls.QUADATIAButton btGraphic;
        private QUADATIA.UI.Controls.QUADATIAButton btPt;
        private QUADATIA.UI.Controls.QUADATIAButton btSationMinus;
        private QUADATIA.UI.Controls.QUADATIAButton btSationPlus;
        private QUADATIA.UI.Controls.QUADATIAButton quadatiaButton1;
    }
}
