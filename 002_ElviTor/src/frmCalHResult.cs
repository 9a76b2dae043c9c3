/*
 * Shows the six fitted height parameters A to F and the largest check-point error, then reports OK
 * or Cancel to the caller through DialogResult. The data constructor chains to the parameterless
 * one so the controls exist before values are written into them. It then zeroes the parameters the
 * chosen model leaves out. Both buttons and their Enter and Escape shortcuts run the same two
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmCalHResult : QUADATIA.UI.Controls.FormEx
    {
        #region 对话框变量
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxA;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxF;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxC;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxB;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxE;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxD;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCancel;
        private QUADATIA.UI.Controls.QUADATIAButton buttonApply;
        private System.Windows.Forms.TextBox textBox1;
        #endregion
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label label8;
        private QUADATIATextBox tbHRMS;

        #region 对话框初始化

        /// <summary>
        /// Builds the controls only and shows no data; the data constructor depends on it running
        /// first.
        /// </summary>
        public frmCalHResult()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 求解高程拟合参数结果显示窗体
        /// </summary>
        /// <param name="HFs">高程拟合参数</param>
        /// <param name="HRMS">校验点中误差</param>
        /// <param name="nMode">拟合模型参数，1:仅A参数，2:A、B、C参数，3：全部6参数</param>
        public frmCalHResult(ZHDHFixPar HFs, List<double> HRMS, int nMode)
            : this()
        {
            this.textBoxA.data = HFs.A;
            textBoxB.data = HFs.B;
            textBoxC.data = HFs.C;
            textBoxD.data = HFs.D;
            textBoxE.data = HFs.E;
            textBoxF.data = HFs.F;

            // Hides parameters outside the model: with nMode 2, D, E and F show 0 even if HFs
            // holds nonzero values. Any value other than 1 or 2 leaves all six as given.
            switch (nMode)
            {
                case 1:
                    textBoxB.data = textBoxC.data = textBoxD.data = textBoxE.data = textBoxF.data = 0;
                    break;
                case 2:
                    textBoxD.data = textBoxE.data = textBoxF.data = 0;
                    break;
                case 3:
                    break;
            }
            // HRMS must hold at least one value, since an empty list throws on HRMS[0]. For {0.02,
            // 0.05, 0.03} the field shows 0.05.
            double maxHRMS = HRMS[0];
            for (int i = 1; i < HRMS.Count; i++)
            {
                if (HRMS[i] > maxHRMS)
                {
                    maxHRMS = HRMS[i];
                }
            }
            tbHRMS.data = maxHRMS;
        }

        #endregion
        #region 对话框事件
        #region 点击"应用"按钮
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The buttons' own DialogResult is None, so these handlers are what set the result; on
            // a form shown with ShowDialog this closes it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        #region 点击"取消"按钮关闭窗口
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel; 
        }
        #endregion

        #region 快捷键
        protected override void RegistAccelerator()
        {
            // Enter and Escape go through the same handlers as the buttons, so keyboard and mouse
            // give the same result.
            base.AddKey(buttonApply, Keys.Return, new EventHandler(buttonApply_Click));
            base.AddKey(buttonCancel, Keys.Escape, new EventHandler(buttonCancel_Click));
        }
        #endregion
        #endregion


        #region 释放对话框变量

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the two buttons, which were created with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 对话框初始化
        /// <summary>
        /// Captions, positions and sizes come from the form's resource file through ApplyResources,
        /// not from this code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalHResult));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxA = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxF = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxC = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxE = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxD = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonApply = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lableCaption = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbHRMS = new QUADATIA.UI.Controls.QUADATIATextBox();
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
            // textBoxA
            // 
            this.textBoxA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxA.CaptionText = "";
            this.textBoxA.data = 0D;
            resources.ApplyResources(this.textBoxA, "textBoxA");
            this.textBoxA.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxA.Name = "textBoxA";
            this.textBoxA.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // textBoxF
            // 
            this.textBoxF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxF.CaptionText = "";
            this.textBoxF.data = 0D;
            resources.ApplyResources(this.textBoxF, "textBoxF");
            this.textBoxF.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxF.Name = "textBoxF";
            this.textBoxF.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // textBoxC
            // 
            this.textBoxC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxC.CaptionText = "";
            this.textBoxC.data = 0D;
            resources.ApplyResources(this.textBoxC, "textBoxC");
            this.textBoxC.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxC.Name = "textBoxC";
            this.textBoxC.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // textBoxB
            // 
            this.textBoxB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxB.CaptionText = "";
            this.textBoxB.data = 0D;
            resources.ApplyResources(this.textBoxB, "textBoxB");
            this.textBoxB.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxB.Name = "textBoxB";
            this.textBoxB.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // textBoxE
            // 
            this.textBoxE.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxE.CaptionText = "";
            this.textBoxE.data = 0D;
            resources.ApplyResources(this.textBoxE, "textBoxE");
            this.textBoxE.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxE.Name = "textBoxE";
            this.textBoxE.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // textBoxD
            // 
            this.textBoxD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxD.CaptionText = "";
            this.textBoxD.data = 0D;
            resources.ApplyResources(this.textBoxD, "textBoxD");
            this.textBoxD.InputType = QUADATIA.UI.InputType.Area;
            this.textBoxD.Name = "textBoxD";
            this.textBoxD.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AsSwitch = false;
            this.buttonCancel.ButtonBackground = null;
            this.buttonCancel.ButtonBorder = true;
            this.buttonCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCancel.ButtonBorderWidth = 1;
            this.buttonCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCancel.ButtonTransparanceBackground = true;
            this.buttonCancel.Checked = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.FlatApperance = false;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.AsSwitch = false;
            this.buttonApply.ButtonBackground = null;
            this.buttonApply.ButtonBorder = true;
            this.buttonApply.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonApply.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonApply.ButtonBorderWidth = 1;
            this.buttonApply.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonApply.ButtonTransparanceBackground = true;
            this.buttonApply.Checked = false;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonApply.FlatApperance = false;
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabStop = false;
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbHRMS
            // 
            this.tbHRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbHRMS.CaptionText = "";
            this.tbHRMS.data = 0D;
            resources.ApplyResources(this.tbHRMS, "tbHRMS");
            this.tbHRMS.InputType = QUADATIA.UI.InputType.Area;
            this.tbHRMS.Name = "tbHRMS";
            this.tbHRMS.Tag = "^[-\\+]{0,1}\\d+\\.{0,1}\\d*$";
            // 
            // frmCalHResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tbHRMS);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lableCaption);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.textBoxD);
            this.Controls.Add(this.textBoxE);
            this.Controls.Add(this.textBoxB);
            this.Controls.Add(this.textBoxC);
            this.Controls.Add(this.textBoxF);
            this.Controls.Add(this.textBoxA);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCalHResult";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
