namespace ElviTor
{
    partial class ctlSetAutomatic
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSetAutomatic));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_x = new System.Windows.Forms.Label();
            this.label_y = new System.Windows.Forms.Label();
            this.label_h = new System.Windows.Forms.Label();
            this.tbCurB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbCurL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbCurH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbDstX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbDstY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbDstH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.checkBoxXYH = new System.Windows.Forms.CheckBox();
            this.btnAntennaHeiht = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.btSetBaseAutomatic = new QUADATIA.UI.Controls.ImageButton();
            this.tbAntennaHeight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label_x
            // 
            resources.ApplyResources(this.label_x, "label_x");
            this.label_x.Name = "label_x";
            // 
            // label_y
            // 
            resources.ApplyResources(this.label_y, "label_y");
            this.label_y.Name = "label_y";
            // 
            // label_h
            // 
            resources.ApplyResources(this.label_h, "label_h");
            this.label_h.Name = "label_h";
            // 
            // tbCurB
            // 
            resources.ApplyResources(this.tbCurB, "tbCurB");
            this.tbCurB.CaptionText = "";
            this.tbCurB.data = 0D;
            this.tbCurB.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbCurB.Max = double.MaxValue;
            this.tbCurB.Min = -2147483648D;
            this.tbCurB.Name = "tbCurB";
            this.tbCurB.Sign = true;
            // 
            // tbCurL
            // 
            resources.ApplyResources(this.tbCurL, "tbCurL");
            this.tbCurL.CaptionText = "";
            this.tbCurL.data = 0D;
            this.tbCurL.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbCurL.Max = double.MaxValue;
            this.tbCurL.Min = -2147483648D;
            this.tbCurL.Name = "tbCurL";
            this.tbCurL.Sign = true;
            // 
            // tbCurH
            // 
            resources.ApplyResources(this.tbCurH, "tbCurH");
            this.tbCurH.CaptionText = "";
            this.tbCurH.data = 0D;
            this.tbCurH.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbCurH.Max = double.MaxValue;
            this.tbCurH.Min = -2147483648D;
            this.tbCurH.Name = "tbCurH";
            this.tbCurH.Sign = true;
            // 
            // tbDstX
            // 
            resources.ApplyResources(this.tbDstX, "tbDstX");
            this.tbDstX.CaptionText = "";
            this.tbDstX.data = 0D;
            this.tbDstX.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbDstX.Max = double.MaxValue;
            this.tbDstX.Min = -2147483648D;
            this.tbDstX.Name = "tbDstX";
            this.tbDstX.Sign = true;
            // 
            // tbDstY
            // 
            resources.ApplyResources(this.tbDstY, "tbDstY");
            this.tbDstY.CaptionText = "";
            this.tbDstY.data = 0D;
            this.tbDstY.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbDstY.Max = double.MaxValue;
            this.tbDstY.Min = -2147483648D;
            this.tbDstY.Name = "tbDstY";
            this.tbDstY.Sign = true;
            // 
            // tbDstH
            // 
            resources.ApplyResources(this.tbDstH, "tbDstH");
            this.tbDstH.CaptionText = "";
            this.tbDstH.data = 0D;
            this.tbDstH.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbDstH.Max = double.MaxValue;
            this.tbDstH.Min = -2147483648D;
            this.tbDstH.Name = "tbDstH";
            this.tbDstH.Sign = true;
            // 
            // checkBoxXYH
            // 
            resources.ApplyResources(this.checkBoxXYH, "checkBoxXYH");
            this.checkBoxXYH.Checked = true;
            this.checkBoxXYH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXYH.Name = "checkBoxXYH";
            this.checkBoxXYH.CheckStateChanged += new System.EventHandler(this.checkBoxXYH_CheckStateChanged);
            // 
            // btnAntennaHeiht
            // 
            resources.ApplyResources(this.btnAntennaHeiht, "btnAntennaHeiht");
            this.btnAntennaHeiht.AsSwitch = false;
            this.btnAntennaHeiht.ButtonBackground = null;
            this.btnAntennaHeiht.ButtonBorder = true;
            this.btnAntennaHeiht.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnAntennaHeiht.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnAntennaHeiht.ButtonBorderWidth = 1;
            this.btnAntennaHeiht.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnAntennaHeiht.ButtonTransparanceBackground = true;
            this.btnAntennaHeiht.Checked = false;
            this.btnAntennaHeiht.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAntennaHeiht.FlatApperance = false;
            this.btnAntennaHeiht.Name = "btnAntennaHeiht";
            this.btnAntennaHeiht.Click += new System.EventHandler(this.btnAntennaHeiht_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btSetBaseAutomatic
            // 
            resources.ApplyResources(this.btSetBaseAutomatic, "btSetBaseAutomatic");
            this.btSetBaseAutomatic.BorderColor = System.Drawing.Color.Black;
            this.btSetBaseAutomatic.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btSetBaseAutomatic.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Rectangle;
            this.btSetBaseAutomatic.ChangeCheckWhenClick = false;
            this.btSetBaseAutomatic.Checked = false;
            this.btSetBaseAutomatic.DrawFocusLine = false;
            this.btSetBaseAutomatic.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btSetBaseAutomatic.ImageDisabled = null;
            this.btSetBaseAutomatic.ImageEnabled = null;
            this.btSetBaseAutomatic.ImageSize = new System.Drawing.Size(0, 0);
            this.btSetBaseAutomatic.IsCheckButton = true;
            this.btSetBaseAutomatic.MoveText = true;
            this.btSetBaseAutomatic.Name = "btSetBaseAutomatic";
            this.btSetBaseAutomatic.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btSetBaseAutomatic.Space = 2;
            this.btSetBaseAutomatic.TransparenceImage = false;
            this.btSetBaseAutomatic.Click += new System.EventHandler(this.btSetBaseAutomatic_Click);
            // 
            // tbAntennaHeight
            // 
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.CaptionText = "";
            this.tbAntennaHeight.data = 0D;
            this.tbAntennaHeight.InputType = QUADATIA.UI.InputType.MustDoubleSign;
            this.tbAntennaHeight.Max = double.MaxValue;
            this.tbAntennaHeight.Min = -2147483648D;
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            this.tbAntennaHeight.Sign = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ctlSetAutomatic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btSetBaseAutomatic);
            this.Controls.Add(this.tbAntennaHeight);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnAntennaHeiht);
            this.Controls.Add(this.checkBoxXYH);
            this.Controls.Add(this.tbDstH);
            this.Controls.Add(this.tbDstY);
            this.Controls.Add(this.tbDstX);
            this.Controls.Add(this.tbCurH);
            this.Controls.Add(this.tbCurL);
            this.Controls.Add(this.tbCurB);
            this.Controls.Add(this.label_h);
            this.Controls.Add(this.label_y);
            this.Controls.Add(this.label_x);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Name = "ctlSetAutomatic";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_x;
        private System.Windows.Forms.Label label_y;
        private System.Windows.Forms.Label label_h;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCurB;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCurL;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCurH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbDstX;
        private QUADATIA.UI.Controls.QUADATIATextBox tbDstY;
        private QUADATIA.UI.Controls.QUADATIATextBox tbDstH;
        private System.Windows.Forms.CheckBox checkBoxXYH;
        private QUADATIA.UI.Controls.QUADATIAButton btnAntennaHeiht;
        private System.Windows.Forms.Label label9;
        private QUADATIA.UI.Controls.ImageButton btSetBaseAutomatic;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAntennaHeight;
        private System.Windows.Forms.Label label6;
    }
}
