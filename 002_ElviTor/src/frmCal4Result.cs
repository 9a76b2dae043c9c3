/*
 * Shows the result of a four-parameter plus height fit as a borderless dialog with no control box:
 * the shift, the scale, the rotation and the largest residuals of the points used. The caller
 * builds it with the solved parameters and residual lists. It then reads DialogResult, which is OK
 * when the user accepts the parameters and Cancel otherwise.
 */
namespace ElviTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;

    /// <summary>
    /// 四参数 + 高程拟合求解结果：平移、尺度、旋转，以及最大平面残差和最大高程残差。
    /// OK 表示采用这组参数。
    /// </summary>
    public class frmCal4Result : FormEx
    {
        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private QUADATIATextBox textBoxX0;
        private QUADATIATextBox textBoxY0;
        private QUADATIATextBox textBoxProportion;
        private QUADATIATextBox textBoxWhirl;
        private QUADATIATextBox tbVRMS;
        private QUADATIATextBox tbHRMS;
        private QUADATIAButton buttonApply;
        private QUADATIAButton buttonCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCal4Result));
            this.lableCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxX0 = new QUADATIATextBox();
            this.textBoxY0 = new QUADATIATextBox();
            this.textBoxProportion = new QUADATIATextBox();
            this.textBoxWhirl = new QUADATIATextBox();
            this.tbVRMS = new QUADATIATextBox();
            this.tbHRMS = new QUADATIATextBox();
            this.buttonApply = new QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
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
            // textBoxX0
            // 
            resources.ApplyResources(this.textBoxX0, "textBoxX0");
            this.textBoxX0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX0.CaptionText = null;
            this.textBoxX0.data = 0D;
            this.textBoxX0.InputType = InputType.TD;
            this.textBoxX0.Name = "textBoxX0";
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
            // textBoxProportion
            // 
            resources.ApplyResources(this.textBoxProportion, "textBoxProportion");
            this.textBoxProportion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxProportion.CaptionText = null;
            this.textBoxProportion.data = 0D;
            this.textBoxProportion.InputType = InputType.TD;
            this.textBoxProportion.Name = "textBoxProportion";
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
            // tbVRMS
            // 
            resources.ApplyResources(this.tbVRMS, "tbVRMS");
            this.tbVRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbVRMS.CaptionText = null;
            this.tbVRMS.data = 0D;
            this.tbVRMS.InputType = InputType.TD;
            this.tbVRMS.Name = "tbVRMS";
            // 
            // tbHRMS
            // 
            resources.ApplyResources(this.tbHRMS, "tbHRMS");
            this.tbHRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbHRMS.CaptionText = null;
            this.tbHRMS.data = 0D;
            this.tbHRMS.InputType = InputType.TD;
            this.tbHRMS.Name = "tbHRMS";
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
            // frmCal4Result
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.tbHRMS);
            this.Controls.Add(this.tbVRMS);
            this.Controls.Add(this.textBoxWhirl);
            this.Controls.Add(this.textBoxProportion);
            this.Controls.Add(this.textBoxY0);
            this.Controls.Add(this.textBoxX0);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCal4Result";
            this.ResumeLayout(false);
        }
        #endregion

        public frmCal4Result()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because the labels must exist first, and the text it
            // sets overrides the resource text.
            this.InitiaNEZ();
        }

        /// <summary>
        /// PRMS holds the plane residuals and HRMS the height residuals of the points used; each
        /// must hold at least one value. The largest of each is shown, as frmCal7Result does.
        /// </summary>
        public frmCal4Result(QUADATIAFourPar FPs, List<double> PRMS, List<double> HRMS)
            : this()
        {
            this.textBoxX0.data = FPs.DX;
            this.textBoxY0.data = FPs.DY;
            // The scale is written as text with at most six decimals and no trailing zeros, so
            // 1.0000123456 shows as "1.000012" and 1.5 as "1.5".
            this.textBoxProportion.Text = FPs.K.ToString("########0.######");
            this.textBoxWhirl.data = FPs.T;
            // Max throws InvalidOperationException on an empty list, so the constructor fails
            // before the dialog opens.
            this.tbHRMS.data = PRMS.Max();
            this.tbVRMS.data = HRMS.Max();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The buttons carry DialogResult.None, so setting it here is what closes the modal
            // dialog.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitiaNEZ()
        {
            // Axis labels follow the survey setting, showing X/Y or N/E.
            this.label1.Text = Document.SurveySet.IsShowXYH ? "X" : "N";
            this.label2.Text = Document.SurveySet.IsShowXYH ? "Y" : "E";
        }

        protected override void RegistAccelerator()
        {
            // Enter accepts and Escape cancels through the same handlers as the buttons.
            this.AddKey(this.buttonApply, Keys.Return, new EventHandler(this.buttonApply_Click));
            this.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }
    }
}
