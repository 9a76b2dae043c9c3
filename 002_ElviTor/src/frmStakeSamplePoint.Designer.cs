namespace ElviTor
{
    partial class frmStakeSamplePoint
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStakeSamplePoint));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rbRight = new System.Windows.Forms.RadioButton();
            this.rbLeft = new System.Windows.Forms.RadioButton();
            this.btSationPlus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSationMinus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOffsetPlus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOffsetMinus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbOffestIncrement = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbStation = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbStationInterval = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbOffest = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbIsStakePointDefined = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbAngle = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.cbSavePoint = new System.Windows.Forms.CheckBox();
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
            // rbRight
            // 
            resources.ApplyResources(this.rbRight, "rbRight");
            this.rbRight.Name = "rbRight";
            this.rbRight.TabStop = false;
            // 
            // rbLeft
            // 
            resources.ApplyResources(this.rbLeft, "rbLeft");
            this.rbLeft.Checked = true;
            this.rbLeft.Name = "rbLeft";
            // 
            // btSationPlus
            // 
            resources.ApplyResources(this.btSationPlus, "btSationPlus");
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
            this.btSationPlus.Name = "btSationPlus";
            this.btSationPlus.Click += new System.EventHandler(this.btSationPlus_Click);
            // 
            // btSationMinus
            // 
            resources.ApplyResources(this.btSationMinus, "btSationMinus");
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
            this.btSationMinus.Name = "btSationMinus";
            this.btSationMinus.Click += new System.EventHandler(this.btSationMinus_Click);
            // 
            // btOffsetPlus
            // 
            resources.ApplyResources(this.btOffsetPlus, "btOffsetPlus");
            this.btOffsetPlus.AsSwitch = false;
            this.btOffsetPlus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOffsetPlus.ButtonBackground")));
            this.btOffsetPlus.ButtonBorder = true;
            this.btOffsetPlus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btOffsetPlus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOffsetPlus.ButtonBorderWidth = 1;
            this.btOffsetPlus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOffsetPlus.ButtonTransparanceBackground = true;
            this.btOffsetPlus.Checked = false;
            this.btOffsetPlus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOffsetPlus.FlatApperance = false;
            this.btOffsetPlus.Name = "btOffsetPlus";
            this.btOffsetPlus.Click += new System.EventHandler(this.btOffsetPlus_Click);
            // 
            // btOffsetMinus
            // 
            resources.ApplyResources(this.btOffsetMinus, "btOffsetMinus");
            this.btOffsetMinus.AsSwitch = false;
            this.btOffsetMinus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOffsetMinus.ButtonBackground")));
            this.btOffsetMinus.ButtonBorder = true;
            this.btOffsetMinus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btOffsetMinus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOffsetMinus.ButtonBorderWidth = 1;
            this.btOffsetMinus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOffsetMinus.ButtonTransparanceBackground = true;
            this.btOffsetMinus.Checked = false;
            this.btOffsetMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOffsetMinus.FlatApperance = false;
            this.btOffsetMinus.Name = "btOffsetMinus";
            this.btOffsetMinus.Click += new System.EventHandler(this.btOffsetMinus_Click);
            // 
            // tbOffestIncrement
            // 
            resources.ApplyResources(this.tbOffestIncrement, "tbOffestIncrement");
            this.tbOffestIncrement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbOffestIncrement.CaptionText = "";
            this.tbOffestIncrement.data = 0D;
            this.tbOffestIncrement.InputType = QUADATIA.UI.InputType.Number;
            this.tbOffestIncrement.Max = 1.7976931348623157E+308D;
            this.tbOffestIncrement.Min = -2147483648D;
            this.tbOffestIncrement.Name = "tbOffestIncrement";
            this.tbOffestIncrement.Sign = true;
            this.tbOffestIncrement.Tag = "0";
            // 
            // tbStation
            // 
            resources.ApplyResources(this.tbStation, "tbStation");
            this.tbStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStation.CaptionText = "";
            this.tbStation.data = 0D;
            this.tbStation.InputType = QUADATIA.UI.InputType.Number;
            this.tbStation.Max = 1.7976931348623157E+308D;
            this.tbStation.Min = -2147483648D;
            this.tbStation.Name = "tbStation";
            this.tbStation.Sign = true;
            this.tbStation.Tag = "0";
            this.tbStation.TextChanged += new System.EventHandler(this.tbStation_TextChanged);
            // 
            // tbStationInterval
            // 
            resources.ApplyResources(this.tbStationInterval, "tbStationInterval");
            this.tbStationInterval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStationInterval.CaptionText = "";
            this.tbStationInterval.data = 0D;
            this.tbStationInterval.InputType = QUADATIA.UI.InputType.Number;
            this.tbStationInterval.Max = 1.7976931348623157E+308D;
            this.tbStationInterval.Min = -2147483648D;
            this.tbStationInterval.Name = "tbStationInterval";
            this.tbStationInterval.Sign = true;
            this.tbStationInterval.Tag = "0";
            // 
            // tbOffest
            // 
            resources.ApplyResources(this.tbOffest, "tbOffest");
            this.tbOffest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbOffest.CaptionText = "";
            this.tbOffest.data = 0D;
            this.tbOffest.InputType = QUADATIA.UI.InputType.Number;
            this.tbOffest.Max = 1.7976931348623157E+308D;
            this.tbOffest.Min = -2147483648D;
            this.tbOffest.Name = "tbOffest";
            this.tbOffest.Sign = true;
            this.tbOffest.Tag = "0";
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
            this.btCancel.Tag = "取消(Esc)";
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
            this.btOK.Tag = "保存(Enter)";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            // cbIsStakePointDefined
            // 
            resources.ApplyResources(this.cbIsStakePointDefined, "cbIsStakePointDefined");
            this.cbIsStakePointDefined.Name = "cbIsStakePointDefined";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbAngle
            // 
            resources.ApplyResources(this.tbAngle, "tbAngle");
            this.tbAngle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAngle.CaptionText = "";
            this.tbAngle.data = 0D;
            this.tbAngle.InputType = QUADATIA.UI.InputType.DMSNumber;
            this.tbAngle.Max = 1.7976931348623157E+308D;
            this.tbAngle.Min = 0D;
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Sign = true;
            this.tbAngle.Tag = "0";
            // 
            // cbSavePoint
            // 
            resources.ApplyResources(this.cbSavePoint, "cbSavePoint");
            this.cbSavePoint.Name = "cbSavePoint";
            // 
            // frmStakeSamplePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.cbSavePoint);
            this.Controls.Add(this.cbIsStakePointDefined);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbStation);
            this.Controls.Add(this.tbStationInterval);
            this.Controls.Add(this.tbOffest);
            this.Controls.Add(this.tbAngle);
            this.Controls.Add(this.tbOffestIncrement);
            this.Controls.Add(this.rbLeft);
            this.Controls.Add(this.rbRight);
            this.Controls.Add(this.btOffsetMinus);
            this.Controls.Add(this.btSationMinus);
            this.Controls.Add(this.btOffsetPlus);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btSationPlus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmStakeSamplePoint";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbRight;
        private System.Windows.Forms.RadioButton rbLeft;
        private QUADATIA.UI.Controls.QUADATIAButton btSationPlus;
        private QUADATIA.UI.Controls.QUADATIAButton btSationMinus;
        private QUADATIA.UI.Controls.QUADATIAButton btOffsetPlus;
        private QUADATIA.UI.Controls.QUADATIAButton btOffsetMinus;
        private QUADATIA.UI.Controls.QUADATIATextBox tbOffestIncrement;
        private QUADATIA.UI.Controls.QUADATIATextBox tbStation;
        private QUADATIA.UI.Controls.QUADATIATextBox tbStationInterval;
        private QUADATIA.UI.Controls.QUADATIATextBox tbOffest;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbIsStakePointDefined;
        private System.Windows.Forms.Label label7;
        private QUADATIA.UI.Controls.QUADATIATextBox tbAngle;
        private System.Windows.Forms.CheckBox cbSavePoint;
    }
}
