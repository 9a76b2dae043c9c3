/*
 * Edits the six survey tolerances held in Document.SurveySet through one dialog instance that is
 * reused across shows. Each show reloads the controls from SurveySet in Initialize, so edits
 * dropped with Cancel are gone the next time it opens. OK copies every control back, saves the
 * configuration and then closes. The solution list maps to GpsPositionType by index in both
 * directions, so its eight resource items must stay in the enum's order.
 */
using System;
using System.Windows.Forms;
using QUADATIA;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 测量限差：采集点的平面、高程 RMS 与最差解状态（记录点时检查），放样到位与提示距离，
    /// 横断面采集的结束距离。OK 写入 Document.SurveySet 并保存 Config.ini。
    /// </summary>
    public class frmTolerances : FormEx
    {
        /// <summary>
        /// Holds the single cached instance; Instance creates it on first access and nothing here
        /// resets it.
        /// </summary>
        private static frmTolerances s_Instance;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbHRMS;
        private System.Windows.Forms.Label label2;
        private QUADATIA.UI.Controls.QUADATIATextBox tbVRMS;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbSolution;
        private System.Windows.Forms.Label label4;
        private QUADATIA.UI.Controls.QUADATIATextBox tbStake;
        private System.Windows.Forms.Label label5;
        private QUADATIA.UI.Controls.QUADATIATextBox tbStakeReminder;
        private System.Windows.Forms.Label label6;
        private QUADATIA.UI.Controls.QUADATIATextBox tbCrossSection;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCancel;

        /// <summary>
        /// Created on first use and kept, as frmConfig shows it again and again.
        /// </summary>
        public static frmTolerances Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmTolerances();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Boss is assigned before base.ShowDialog, so it is already set for the whole time the
        /// dialog is open.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            base.Boss = boss;
            return base.ShowDialog();
        }

        private frmTolerances()
        {
            this.InitializeComponent();
            base.KeepWhenClosing = true;
        }

        /// <summary>
        /// Each show starts from the current settings. The solution list is in GpsPositionType
        /// order (0 known point ... 7 no solution), so its index is the type's value.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            tbHRMS.data = Document.SurveySet.HRMSTolerance;
            tbVRMS.data = Document.SurveySet.VRMSTolerance;
            // The cast gives the enum's underlying number as the index, e.g. a stored value of 3
            // selects the fourth list item.
            cbSolution.SelectedIndex = (int)Document.SurveySet.SolutionTolerance;
            tbStake.data = Document.SurveySet.StakeTolerance;
            tbStakeReminder.data = Document.SurveySet.StakeReminderTolerance;
            tbCrossSection.data = Document.SurveySet.CrossSectionSurveyTolerance;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Document.SurveySet.HRMSTolerance = tbHRMS.data;
            Document.SurveySet.VRMSTolerance = tbVRMS.data;
            // Reverse of the Initialize mapping: picking the fourth item stores
            // (GpsPositionType)3. The list is DropDownList, so only one of the eight items can be
            // chosen, never typed text.
            Document.SurveySet.SolutionTolerance = (GpsPositionType)cbSolution.SelectedIndex;
            Document.SurveySet.StakeTolerance = tbStake.data;
            Document.SurveySet.StakeReminderTolerance = tbStakeReminder.data;
            Document.SurveySet.CrossSectionSurveyTolerance = tbCrossSection.data;
            // Saving comes after all six assignments so the written configuration holds the new
            // values. Cancel never reaches this, so it leaves both SurveySet and the saved file
            // untouched.
            Document.EnvironmentSet.SaveConfig();
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void RegistAccelerator()
        {
            // Return goes to the same handler as the OK click, so pressing it also writes
            // SurveySet and saves the configuration.
            this.AddKey(this.buttonOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            this.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTolerances));
            this.lableCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbHRMS = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbVRMS = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSolution = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbStake = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbStakeReminder = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbCrossSection = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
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
            // tbHRMS
            // 
            resources.ApplyResources(this.tbHRMS, "tbHRMS");
            this.tbHRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbHRMS.CaptionText = null;
            this.tbHRMS.InputType = QUADATIA.UI.InputType.Double;
            this.tbHRMS.Name = "tbHRMS";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbVRMS
            // 
            resources.ApplyResources(this.tbVRMS, "tbVRMS");
            this.tbVRMS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbVRMS.CaptionText = null;
            this.tbVRMS.InputType = QUADATIA.UI.InputType.Double;
            this.tbVRMS.Name = "tbVRMS";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbSolution
            // 
            resources.ApplyResources(this.cbSolution, "cbSolution");
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items1"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items2"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items3"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items4"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items5"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items6"));
            this.cbSolution.Items.Add(resources.GetString("cbSolution.Items7"));
            this.cbSolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSolution.Name = "cbSolution";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbStake
            // 
            resources.ApplyResources(this.tbStake, "tbStake");
            this.tbStake.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStake.CaptionText = null;
            this.tbStake.InputType = QUADATIA.UI.InputType.Double;
            this.tbStake.Name = "tbStake";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbStakeReminder
            // 
            resources.ApplyResources(this.tbStakeReminder, "tbStakeReminder");
            this.tbStakeReminder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStakeReminder.CaptionText = null;
            this.tbStakeReminder.InputType = QUADATIA.UI.InputType.Double;
            this.tbStakeReminder.Name = "tbStakeReminder";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbCrossSection
            // 
            resources.ApplyResources(this.tbCrossSection, "tbCrossSection");
            this.tbCrossSection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCrossSection.CaptionText = null;
            this.tbCrossSection.InputType = QUADATIA.UI.InputType.Double;
            this.tbCrossSection.Name = "tbCrossSection";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = null;
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.FlatApperance = false;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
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
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmTolerances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tbCrossSection);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbStakeReminder);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbStake);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbSolution);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbVRMS);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbHRMS);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lableCaption);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmTolerances";
            this.ResumeLayout(false);
        }
    }
}
