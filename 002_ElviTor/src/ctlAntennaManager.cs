/*
 * Lets the user pick a GPS antenna type, its mounting position and a pole height, then writes the
 * result back to the current environment antenna. The constructor fills the name list. Initialize
 * loads a working copy into Ant and selects the matching items, which fires the selection handlers
 * that fill the text boxes. The height box holds either the slant or the vertical value, and the
 * radio handler swaps it through Ant when the mode changes. Saving commits Ant to the shared
 * settings, persists the config and closes the host form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ElviTor.Properties;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
namespace ElviTor
{
    #region 天线配置管理
    public class ctlAntennaManager : QUADATIA.UI.Controls.UserControlEx
    {
        /// <summary>
        /// Working copy being edited. A caller may set it before Initialize; otherwise it is cloned
        /// from the current antenna, so nothing shared changes until save.
        /// </summary>
        public  GpsAntenna Ant = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbAntennaName;
        private QUADATIATextBox tbAntennaHeight;
        private QUADATIATextBox tbAntennaPhaseHeight;
        private QUADATIATextBox tbAntennaR;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rbAntHeight;
        private System.Windows.Forms.PictureBox pictureBox1;
        public QUADATIAButton btSave;
        private System.Windows.Forms.Label lbAntMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbTakePosition;
        public ctlAntennaManager()
        {
            InitializeComponent();
            foreach (AntennaSetting antenna in AntennaSetting.AntennaSettingList)
            {
                cbAntennaName.Items.Add(antenna.Name);
            }
        }
        protected override void Initialize()
        {
            base.Initialize();
            if (Ant == null)
                Ant = Document.EnvironmentSet.AntCurrent.Clone();
            var IsRover = Ant.Equals(Document.EnvironmentSet.AntRover);
            this.lbAntMode.Text = IsRover ? Resources.TXT_Ant_RoverAnt : Resources.TXT_Ant_BaseAnt;

            // Setting the index fires cbAntennaName_SelectedIndexChanged. IndexOf gives -1 when
            // the name is not in the list, and that handler ignores -1.
            cbAntennaName.SelectedIndex = cbAntennaName.Items.IndexOf(Ant.AntSet.Name);


            if (Ant.Isbase)
                this.cbTakePosition.SelectedIndex = 1;
            else
                this.cbTakePosition.SelectedIndex = 0;

        }
        private void cbAntennaName_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = cbAntennaName.SelectedIndex;
            
            if (index == -1 || index >= AntennaSetting.AntennaSettingList.Length) return;
            this.cbTakePosition.Enabled = true;
            // For entries past index 1, the mounting position is forced to index 0 and the combo
            // is locked.
            if (index > 1)
            {
                this.cbTakePosition.SelectedIndex = 0;
                this.cbTakePosition.Enabled = false;
            }
            AntennaSetting temp = null;
             // AntSet now refers to the list entry itself, not to a copy of it.
             temp= Ant.AntSet = AntennaSetting.AntennaSettingList[index];

             tbAntennaPhaseHeight.data = temp.PhaseOffset;

             tbAntennaR.data = temp.Radius;
             
            // The height comes from the edited antenna in the selected mode, less BaseToPhase
            // for a base-mounted vertical height.
            tbAntennaHeight.data = rbAntHeight.Checked ? Ant.PoleSlantHeight : Ant.PoleVerticalHeight -
            (Ant.Isbase ? Ant.AntSet.BaseToPhase : 0);
            tbAntennaR.Enabled = (index >= 3);
            this.tbAntennaPhaseHeight.Enabled = (index >= 3);
        }

        private void cbTakePosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = cbTakePosition.SelectedIndex;
            switch (index)
            {
                case 0:
                    this.rbAntHeight.Visible = this.radioButton1.Visible = true;
                    break;
                case 1:
                    // Base mounting always uses vertical height. Checking radioButton1 clears
                    // rbAntHeight, and that handler swaps the box to the vertical value before the
                    // buttons are hidden.
                    this.radioButton1.Checked = true;
                    this.rbAntHeight.Visible = this.radioButton1.Visible = false;
                    break;
            }
        }
        public void btSave_Click(object sender, EventArgs e)
        {

            var index = cbAntennaName.SelectedIndex;

            if (index == -1 || index >= AntennaSetting.AntennaSettingList.Length)
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
                return;
            }




            AntennaSetting temp;


            temp = Ant.AntSet = AntennaSetting.AntennaSettingList[index]; 
            if (index >= 2)
            {
                // temp is the shared list entry, so these values change the setting for every
                // antenna that refers to it.
                temp.Radius = tbAntennaR.data;
                temp.PhaseOffset = tbAntennaPhaseHeight.data;
            }

            // For a base mount the box shows vertical height without BaseToPhase, so it is added
            // back before storing. For example, 1.2 shown with BaseToPhase 0.1 stores 1.3, and the
            // selection handler later shows 1.3 - 0.1 = 1.2.
            if (cbTakePosition.SelectedIndex == 1)
            { tbAntennaHeight.data += Ant.AntSet.BaseToPhase; Ant.Isbase = true; }
            else
                Ant.Isbase = false;

            if (radioButton1.Checked)
                Ant.PoleVerticalHeight = tbAntennaHeight.data;
            else
                Ant.PoleSlantHeight = tbAntennaHeight.data;
            // A clone is stored, so later edits to Ant do not reach the shared current antenna.
            Document.EnvironmentSet.AntCurrent = Ant.Clone();


            Document.EnvironmentSet.SaveConfig();

            // Parent is read first because removing the control sets this.Parent to null.
            var parentfrm = this.Parent as Form;
            this.Parent.Controls.Remove(this);
            if (parentfrm != null) { parentfrm.DialogResult = DialogResult.OK; parentfrm.Close(); }
        }



        private void rbAntHeight_CheckedChanged(object sender, EventArgs e)
        {
            // The box still holds the value of the mode being left, so that value is saved to its
            // field before the other mode's value is shown.
            if (rbAntHeight.Checked)
            {
                Ant.PoleVerticalHeight = tbAntennaHeight.data;
                tbAntennaHeight.data = Ant.PoleSlantHeight;

            }
            else
            {
                Ant.PoleSlantHeight = tbAntennaHeight.data;
                tbAntennaHeight.data = Ant.PoleVerticalHeight;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. radioButton1 starts checked, so vertical height is the default mode,
        /// and the three selection and click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAntennaManager));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAntennaName = new System.Windows.Forms.ComboBox();
            this.btSave = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.tbAntennaR = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbAntennaPhaseHeight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbAntennaHeight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbAntHeight = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbAntMode = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbTakePosition = new System.Windows.Forms.ComboBox();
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
            // cbAntennaName
            // 
            resources.ApplyResources(this.cbAntennaName, "cbAntennaName");
            this.cbAntennaName.Name = "cbAntennaName";
            this.cbAntennaName.SelectedIndexChanged += new System.EventHandler(this.cbAntennaName_SelectedIndexChanged);
            // 
            // btSave
            // 
            this.btSave.AsSwitch = false;
            this.btSave.ButtonBackground = null;
            this.btSave.ButtonBorder = true;
            this.btSave.ButtonBorderColor = System.Drawing.Color.White;
            this.btSave.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSave.ButtonBorderWidth = 1;
            this.btSave.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSave.ButtonTransparanceBackground = true;
            this.btSave.Checked = false;
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSave.FlatApperance = false;
            this.btSave.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btSave, "btSave");
            this.btSave.Name = "btSave";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // tbAntennaR
            // 
            this.tbAntennaR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaR.CaptionText = "";
            this.tbAntennaR.data = 0F;
            this.tbAntennaR.InputType = QUADATIA.UI.InputType.Real;
            resources.ApplyResources(this.tbAntennaR, "tbAntennaR");
            this.tbAntennaR.Max = 1.7976931348623157E+308;
            this.tbAntennaR.Min = -2147483648D;
            this.tbAntennaR.Name = "tbAntennaR";
            this.tbAntennaR.Sign = true;
            this.tbAntennaR.Tag = "更新的时间";
            // 
            // tbAntennaPhaseHeight
            // 
            this.tbAntennaPhaseHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaPhaseHeight.CaptionText = "";
            this.tbAntennaPhaseHeight.data = 0F;
            this.tbAntennaPhaseHeight.InputType = QUADATIA.UI.InputType.Real;
            resources.ApplyResources(this.tbAntennaPhaseHeight, "tbAntennaPhaseHeight");
            this.tbAntennaPhaseHeight.Max = 1.7976931348623157E+308;
            this.tbAntennaPhaseHeight.Min = -2147483648D;
            this.tbAntennaPhaseHeight.Name = "tbAntennaPhaseHeight";
            this.tbAntennaPhaseHeight.Sign = true;
            this.tbAntennaPhaseHeight.Tag = "更新的时间";
            // 
            // tbAntennaHeight
            // 
            this.tbAntennaHeight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAntennaHeight.CaptionText = "";
            this.tbAntennaHeight.data = 0F;
            this.tbAntennaHeight.InputType = QUADATIA.UI.InputType.Real;
            resources.ApplyResources(this.tbAntennaHeight, "tbAntennaHeight");
            this.tbAntennaHeight.Max = 1.7976931348623157E+308;
            this.tbAntennaHeight.Min = -2147483648D;
            this.tbAntennaHeight.Name = "tbAntennaHeight";
            this.tbAntennaHeight.Sign = true;
            this.tbAntennaHeight.Tag = "更新的时间";
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            // 
            // rbAntHeight
            // 
            resources.ApplyResources(this.rbAntHeight, "rbAntHeight");
            this.rbAntHeight.Name = "rbAntHeight";
            this.rbAntHeight.TabStop = false;
            this.rbAntHeight.CheckedChanged += new System.EventHandler(this.rbAntHeight_CheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // lbAntMode
            // 
            resources.ApplyResources(this.lbAntMode, "lbAntMode");
            this.lbAntMode.Name = "lbAntMode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbTakePosition
            // 
            this.cbTakePosition.Items.AddRange(new object[] {
            resources.GetString("cbTakePosition.Items"),
            resources.GetString("cbTakePosition.Items1")});
            resources.ApplyResources(this.cbTakePosition, "cbTakePosition");
            this.cbTakePosition.Name = "cbTakePosition";
            this.cbTakePosition.SelectedIndexChanged += new System.EventHandler(this.cbTakePosition_SelectedIndexChanged);
            // 
            // ctlAntennaManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbTakePosition);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbAntHeight);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.tbAntennaR);
            this.Controls.Add(this.tbAntennaPhaseHeight);
            this.Controls.Add(this.tbAntennaHeight);
            this.Controls.Add(this.cbAntennaName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbAntMode);
            this.Name = "ctlAntennaManager";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
    }
    #endregion
}
