/*
 * Displays the result of a four-parameter solution: the constructor taking a QUADATIAFourPar
 * copies its DX, DY, K and T into the text boxes and puts the largest PRMS entry into tbVRMS. The
 * parameterless constructor builds the controls, then relabels the two offset fields from the
 * survey settings. Apply and Cancel, or Return and Escape via RegistAccelerator, close the dialog
 * with OK or Cancel.
 */
namespace ElviTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;

    /// <summary>
    /// 四参数求解结果显示面板类
    /// </summary>
    public class frmCal4ResultOnly : FormEx
    {
        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private QUADATIAButton buttonApply;
        private QUADATIAButton buttonCancel;
        private QUADATIATextBox textBoxX0;
        private QUADATIATextBox textBoxProportion;
        private QUADATIATextBox textBoxY0;
        private QUADATIATextBox textBoxWhirl;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label label4;
        private QUADATIATextBox tbVRMS;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCal4ResultOnly));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonApply = new QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIAButton(this.components);
            this.textBoxX0 = new QUADATIATextBox();
            this.textBoxProportion = new QUADATIATextBox();
            this.textBoxY0 = new QUADATIATextBox();
            this.textBoxWhirl = new QUADATIATextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lableCaption = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbVRMS = new QUADATIATextBox();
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.AsSwitch = false;
            this.buttonApply.ButtonBackground = null;
            this.buttonApply.ButtonBorder = true;
            this.buttonApply.ButtonBorderColor = Color.White;
            this.buttonApply.ButtonBorderPressedColor = Color.Black;
            this.buttonApply.ButtonBorderWidth = 1;
            this.buttonApply.ButtonPressedColor = Color.LightBlue;
            this.buttonApply.ButtonTransparanceBackground = true;
            this.buttonApply.Checked = false;
            this.buttonApply.DialogResult = DialogResult.None;
            this.buttonApply.FlatApperance = false;
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AsSwitch = false;
            this.buttonCancel.ButtonBackground = null;
            this.buttonCancel.ButtonBorder = true;
            this.buttonCancel.ButtonBorderColor = Color.White;
            this.buttonCancel.ButtonBorderPressedColor = Color.Black;
            this.buttonCancel.ButtonBorderWidth = 1;
            this.buttonCancel.ButtonPressedColor = Color.LightBlue;
            this.buttonCancel.ButtonTransparanceBackground = true;
            this.buttonCancel.Checked = false;
            this.buttonCancel.DialogResult = DialogResult.None;
            this.buttonCancel.FlatApperance = false;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // textBoxX0
            // 
            resources.ApplyResources(this.textBoxX0, "textBoxX0");
            this.textBoxX0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX0.CaptionText = null;
            this.textBoxX0.data = 0D;
            this.textBoxX0.InputType = InputType.TD;
            this.textBoxX0.Name = "textBoxX0";
            // 
            // textBoxProportion
            // 
            resources.ApplyResources(this.textBoxProportion, "textBoxProportion");
            this.textBoxProportion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxProportion.CaptionText = null;
            this.textBoxProportion.data = 0D;
            this.textBoxProportion.InputType = InputType.TD;
            this.textBoxProportion.Name = "textBoxProportion";
            // 
            // textBoxY0
            // 
            resources.ApplyResources(this.textBoxY0, "textBoxY0");
            this.textBoxY0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxY0.CaptionText = null;
            this.textBoxY0.data = 0D;
            this.textBoxY0.InputType = InputType.TD;
            this.textBoxY0.Name = "textBoxY0";
            // 
            // textBoxWhirl
            // 
            resources.ApplyResources(this.textBoxWhirl, "textBoxWhirl");
            this.textBoxWhirl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxWhirl.CaptionText = null;
            this.textBoxWhirl.data = 0D;
            this.textBoxWhirl.InputType = InputType.Angle;
            this.textBoxWhirl.Name = "textBoxWhirl";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = Color.Black;
            this.textBox1.ForeColor = Color.Black;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabStop = false;
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbVRMS
            // 
            resources.ApplyResources(this.tbVRMS, "tbVRMS");
            this.tbVRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbVRMS.CaptionText = null;
            this.tbVRMS.data = 0D;
            this.tbVRMS.InputType = InputType.TD;
            this.tbVRMS.Name = "tbVRMS";
            // 
            // frmCal4ResultOnly
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tbVRMS);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.textBoxY0);
            this.Controls.Add(this.textBoxProportion);
            this.Controls.Add(this.textBoxWhirl);
            this.Controls.Add(this.textBoxX0);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCal4ResultOnly";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// X0, Y0, K, T
        /// </summary>
        public frmCal4ResultOnly()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it writes to label1 and label2, which must
            // already exist, and its text replaces whatever the resources applied.
            this.InitiaNEZ();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so the controls exist before values go
        /// into them; PRMS needs at least one element, since PRMS[0] is read unconditionally.
        /// </summary>
        public frmCal4ResultOnly(QUADATIAFourPar FPs, List<double> PRMS)
            : this()
        {
            this.textBoxX0.data = FPs.DX;
            this.textBoxY0.data = FPs.DY;
            // Scale is set as text rather than through data, with at most six decimals and
            // trailing zeros dropped: 1.0000234567 shows as 1.000023 and 1.5 as 1.5.
            textBoxProportion.Text = FPs.K.ToString("########0.######");
            this.textBoxWhirl.data = FPs.T;
            // Linear scan for the largest value, e.g. {0.02, 0.05, 0.03} gives 0.05; a one-element
            // list yields that element.
            double max = PRMS[0];
            for (int i = 1; i < PRMS.Count; i++)
            {
                if (PRMS[i] > max)
                {
                    max = PRMS[i];
                }
            }
            this.tbVRMS.data = max;
        }
        #region 消息循环
        /// <summary>
        /// 确定按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it and returns this value from
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion
        /// <summary>
        /// 初始化label1和label2文本
        /// </summary>
        private void InitiaNEZ()
        {
            // IsShowXYH decides whether the first offset box is named as northing or easting; the
            // two labels always swap as a pair.
            if (Document.SurveySet.IsShowXYH)
            {
                this.label1.Text = Strings.NorthingNameX0;
                this.label2.Text = Strings.EasingNameY0;
            }
            else
            {
                this.label1.Text = Strings.EasingNameX0;
                this.label2.Text = Strings.NorthingNameY0;
            }
        }
        /// <summary>
        /// 注册快捷方式
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Return and Escape reuse the click handlers, so keys and buttons end in the same
            // DialogResult.
            this.AddKey(this.buttonApply, Keys.Return, new EventHandler(this.buttonApply_Click));
            this.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }
    }
}
