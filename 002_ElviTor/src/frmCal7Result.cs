/*
 * Shows the result of a seven-parameter calculation in a borderless dialog. The constructor copies
 * DX, DY, DZ, sWX, sWY, sWZ and K from a QUADATIASevenPar into text boxes, and shows the largest
 * value of each residual list. Depending on Document.SurveySet.IsShowXYH, the coordinate labels
 * read X/Y or N/E. Apply and Cancel only set DialogResult, which closes the dialog when it is
 * shown modally.
 */
namespace ElviTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.CoordLib;
    using QUADATIA.UI.Controls;

    public class frmCal7Result : FormEx
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label label4;
        private Label label5;
        private Label label7;
        private QUADATIATextBox textBoxdx;
        private QUADATIATextBox textBoxdR;
        private QUADATIATextBox textBoxdk;
        private QUADATIATextBox textBoxdz;
        private QUADATIATextBox textBoxdy;
        private QUADATIATextBox textBoxdB;
        private QUADATIATextBox textBoxdA;
        private QUADATIAButton buttonCancel;
        private QUADATIAButton buttonApply;
        private TextBox textBox1;
        private Label lableCaption;
        private Label label8;
        private Label label9;
        private QUADATIATextBox tbHRMS;
        private QUADATIATextBox tbVRMS;

        public frmCal7Result()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because it overwrites the label1 and label2 text
            // that ApplyResources has just set.
            this.InitiaNEZ();
        }

        /// <summary>
        /// PRMS and HRMS must each hold at least one value, because index 0 is read before the
        /// loops; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public frmCal7Result(QUADATIASevenPar SPs, List<double> PRMS, List<double> HRMS) : this()
        {
            this.textBoxdx.data = SPs.DX;
            this.textBoxdy.data = SPs.DY;
            this.textBoxdz.data = SPs.DZ;
            this.textBoxdA.data = SPs.sWX;
            this.textBoxdB.data = SPs.sWY;
            this.textBoxdR.data = SPs.sWZ;
            // K is written as text with seven decimals, unlike the other values, which go through
            // data.
            this.textBoxdk.Text = SPs.K.ToString("f7");
            // Each maximum starts at element 0 and the scan starts at index 1; for PRMS {0.01,
            // 0.03, 0.02} the result is 0.03.
            double maxPRMS = PRMS[0];
            double maxHRMS = HRMS[0];
            for (int i = 1; i < PRMS.Count; i++)
            {
                if (PRMS[i] > maxPRMS)
                {
                    maxPRMS = PRMS[i];
                }
            }
            for (int j = 1; j < HRMS.Count; j++)
            {
                if (HRMS[j] > maxHRMS)
                {
                    maxHRMS = HRMS[j];
                }
            }
            // PRMS holds the plane residuals and HRMS the height residuals, so the PRMS maximum
            // fills the horizontal box and the HRMS maximum the vertical one.
            this.tbHRMS.data = maxPRMS;
            this.tbVRMS.data = maxHRMS;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void InitiaNEZ()
        {
            if (Document.SurveySet.IsShowXYH)
            {
                this.label1.Text = "X";
                this.label2.Text = "Y";
            }
            else
            {
                this.label1.Text = "N";
                this.label2.Text = "E";
            }
        }

        protected override void RegistAccelerator()
        {
            // Enter and Escape call the same handlers as clicking Apply and Cancel.
            base.AddKey(this.buttonApply, Keys.Return, new EventHandler(this.buttonApply_Click));
            base.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }

        protected override void Dispose(bool disposing)
        {
            // Both buttons were created with components as their container, so disposing it
            // releases them too.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCal7Result));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label7 = new Label();
            this.textBoxdx = new QUADATIATextBox();
            this.textBoxdR = new QUADATIATextBox();
            this.textBoxdk = new QUADATIATextBox();
            this.textBoxdz = new QUADATIATextBox();
            this.textBoxdy = new QUADATIATextBox();
            this.textBoxdB = new QUADATIATextBox();
            this.textBoxdA = new QUADATIATextBox();
            this.buttonCancel = new QUADATIAButton(this.components);
            this.buttonApply = new QUADATIAButton(this.components);
            this.textBox1 = new TextBox();
            this.lableCaption = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.tbHRMS = new QUADATIATextBox();
            this.tbVRMS = new QUADATIATextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.textBoxdx, "textBoxdx");
            this.textBoxdx.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdx.CaptionText = null;
            this.textBoxdx.data = 0.0;
            this.textBoxdx.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdx.Name = "textBoxdx";
            this.textBoxdx.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdx";
            resources.ApplyResources(this.textBoxdR, "textBoxdR");
            this.textBoxdR.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdR.CaptionText = null;
            this.textBoxdR.data = 0.0;
            this.textBoxdR.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdR.Name = "textBoxdR";
            this.textBoxdR.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdR";
            resources.ApplyResources(this.textBoxdk, "textBoxdk");
            this.textBoxdk.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdk.CaptionText = null;
            this.textBoxdk.data = 0.0;
            this.textBoxdk.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdk.Name = "textBoxdk";
            this.textBoxdk.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdk";
            resources.ApplyResources(this.textBoxdz, "textBoxdz");
            this.textBoxdz.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdz.CaptionText = null;
            this.textBoxdz.data = 0.0;
            this.textBoxdz.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdz.Name = "textBoxdz";
            this.textBoxdz.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdz";
            resources.ApplyResources(this.textBoxdy, "textBoxdy");
            this.textBoxdy.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdy.CaptionText = null;
            this.textBoxdy.data = 0.0;
            this.textBoxdy.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdy.Name = "textBoxdy";
            this.textBoxdy.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdy";
            resources.ApplyResources(this.textBoxdB, "textBoxdB");
            this.textBoxdB.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdB.CaptionText = null;
            this.textBoxdB.data = 0.0;
            this.textBoxdB.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdB.Name = "textBoxdB";
            this.textBoxdB.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdB";
            resources.ApplyResources(this.textBoxdA, "textBoxdA");
            this.textBoxdA.BorderStyle = BorderStyle.Fixed3D;
            this.textBoxdA.CaptionText = null;
            this.textBoxdA.data = 0.0;
            this.textBoxdA.InputType = QUADATIA.UI.InputType.Double;
            this.textBoxdA.Name = "textBoxdA";
            this.textBoxdA.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdA";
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
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = Color.Black;
            this.textBox1.ForeColor = Color.Black;
            this.textBox1.Name = "textBox1";
            this.textBox1.TabStop = false;
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.tbHRMS, "tbHRMS");
            this.tbHRMS.BorderStyle = BorderStyle.Fixed3D;
            this.tbHRMS.CaptionText = null;
            this.tbHRMS.data = 0.0;
            this.tbHRMS.InputType = QUADATIA.UI.InputType.Double;
            this.tbHRMS.Name = "tbHRMS";
            this.tbHRMS.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdx";
            resources.ApplyResources(this.tbVRMS, "tbVRMS");
            this.tbVRMS.BorderStyle = BorderStyle.Fixed3D;
            this.tbVRMS.CaptionText = null;
            this.tbVRMS.data = 0.0;
            this.tbVRMS.InputType = QUADATIA.UI.InputType.Double;
            this.tbVRMS.Name = "tbVRMS";
            this.tbVRMS.Tag = "ElviTor.Forms.Cal7DialogForm.textBoxdx";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            base.ControlBox = false;
            base.Controls.Add(this.tbHRMS);
            base.Controls.Add(this.tbVRMS);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.lableCaption);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonApply);
            base.Controls.Add(this.textBoxdA);
            base.Controls.Add(this.textBoxdB);
            base.Controls.Add(this.textBoxdy);
            base.Controls.Add(this.textBoxdz);
            base.Controls.Add(this.textBoxdk);
            base.Controls.Add(this.textBoxdR);
            base.Controls.Add(this.textBoxdx);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.Name = "frmCal7Result";
            base.ResumeLayout(false);
        }
    }
}
