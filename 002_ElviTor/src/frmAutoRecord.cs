/*
 * Dialog for editing the auto-record settings held in Document.SurveySet: a mode chosen by three
 * radio buttons, a pace, a point family name, a point ID and a description. The constructor copies
 * the current settings into the controls. The OK handler checks and parses the input, writes it
 * back and sets DialogResult.OK. Cancel only sets DialogResult.Cancel, so the settings are not
 * touched. RegistAccelerator routes Enter and Escape to the same two handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElviTor
{
    public class frmAutoRecord : QUADATIA.UI.Controls.FormEx
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioDists;
        private System.Windows.Forms.RadioButton radioTime;
        private System.Windows.Forms.RadioButton radioDistZ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private QUADATIA.UI.Controls.QUADATIATextBox tbDescription;
        private QUADATIA.UI.Controls.QUADATIATextBox tbpace;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPointFamilyName;
        private QUADATIA.UI.Controls.QUADATIATextBox tbPointID;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;        

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">释放标记</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoRecord));
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioDists = new System.Windows.Forms.RadioButton();
            this.radioTime = new System.Windows.Forms.RadioButton();
            this.radioDistZ = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbDescription = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbpace = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPointFamilyName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbPointID = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioDists
            // 
            resources.ApplyResources(this.radioDists, "radioDists");
            this.radioDists.Checked = true;
            this.radioDists.Name = "radioDists";
            // 
            // radioTime
            // 
            resources.ApplyResources(this.radioTime, "radioTime");
            this.radioTime.Name = "radioTime";
            this.radioTime.TabStop = false;
            // 
            // radioDistZ
            // 
            resources.ApplyResources(this.radioDistZ, "radioDistZ");
            this.radioDistZ.Name = "radioDistZ";
            this.radioDistZ.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbDescription
            // 
            resources.ApplyResources(this.tbDescription, "tbDescription");
            this.tbDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbDescription.CaptionText = "";
            this.tbDescription.data = 0D;
            this.tbDescription.InputType = ((QUADATIA.UI.InputType)(0));
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Tag = "XYZ";
            // 
            // tbpace
            // 
            resources.ApplyResources(this.tbpace, "tbpace");
            this.tbpace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbpace.CaptionText = "";
            this.tbpace.data = 0D;
            this.tbpace.InputType = ((QUADATIA.UI.InputType)(4));
            this.tbpace.Name = "tbpace";
            this.tbpace.Tag = "XYZ";
            // 
            // tbPointFamilyName
            // 
            resources.ApplyResources(this.tbPointFamilyName, "tbPointFamilyName");
            this.tbPointFamilyName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointFamilyName.CaptionText = "";
            this.tbPointFamilyName.data = 0D;
            this.tbPointFamilyName.InputType = ((QUADATIA.UI.InputType)(0));
            this.tbPointFamilyName.Name = "tbPointFamilyName";
            this.tbPointFamilyName.Tag = "E";
            // 
            // tbPointID
            // 
            resources.ApplyResources(this.tbPointID, "tbPointID");
            this.tbPointID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbPointID.CaptionText = "";
            this.tbPointID.data = 0D;
            this.tbPointID.InputType = ((QUADATIA.UI.InputType)(4));
            this.tbPointID.Name = "tbPointID";
            this.tbPointID.Tag = "E";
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
            this.btCancel.Tag = "";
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
            this.btOK.Tag = "";
            this.btOK.Click += new System.EventHandler(this.btSave_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // frmAutoRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbPointID);
            this.Controls.Add(this.tbPointFamilyName);
            this.Controls.Add(this.tbpace);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.radioDistZ);
            this.Controls.Add(this.radioTime);
            this.Controls.Add(this.radioDists);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmAutoRecord";
            this.ResumeLayout(false);

        }
        #endregion

        #region "事件响应"

        public frmAutoRecord()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // AutoMode maps 0 to radioDists, 1 to radioDistZ and 2 to radioTime. Any other value
            // leaves radioDists checked, because the designer checks it by default.
            switch (Document.SurveySet.AutoMode)
            {
                case 0:
                    radioDists.Checked = true;
                    break;
                case 1:
                    radioDistZ.Checked = true;
                    break;
                case 2:
                    radioTime.Checked = true;
                    break;
            }

            // Numbers are shown as text here and parsed back from the text in btSave_Click.
            tbpace.Text = Document.SurveySet.AutoRecordPace.ToString();
            tbPointFamilyName.Text = Document.SurveySet.PointFamilyName;
            tbPointID.Text = Document.SurveySet.PointID.ToString();
            tbDescription.Text = Document.SurveySet.PointDescription;
        }

        private void btSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Empty ID, pace or family name is rejected, as is a pace box whose data value is
                // zero or less. The description may be empty.
                if (tbPointID.Text == "" || tbpace.Text == "" || tbPointFamilyName.Text == "" || tbpace.data <= 0)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                    return;
                }

                // These checks use the same mode numbering as the constructor, so reopening the
                // dialog shows the saved choice.
                if (radioDists.Checked)
                {
                    Document.SurveySet.AutoMode = 0;
                }
                if (radioDistZ.Checked)
                {
                    Document.SurveySet.AutoMode = 1;
                }
                if (radioTime.Checked)
                {
                    Document.SurveySet.AutoMode = 2;
                }

                // If a Parse throws, for example on "abc" in the ID box, the catch shows the
                // invalid-input message. Any settings already assigned above stay changed, and
                // DialogResult stays unset, so the dialog remains open.
                Document.SurveySet.AutoRecordPace = double.Parse(tbpace.Text);
                Document.SurveySet.PointFamilyName = tbPointFamilyName.Text;
                Document.SurveySet.PointID = int.Parse(tbPointID.Text);
                Document.SurveySet.PointDescription = tbDescription.Text;
                // Setting DialogResult closes a modal dialog and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
            }
        }

        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 快捷键
        /// <summary>
        /// 注册访问键
        /// </summary>
        protected override void RegistAccelerator()
        {
            // Enter acts as OK and Escape acts as Cancel, through the same handlers as the
            // buttons.
            base.AddKey(btOK, Keys.Return, new EventHandler(this.btSave_Click));
            base.AddKey(btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
        }

        #endregion
    }
}
