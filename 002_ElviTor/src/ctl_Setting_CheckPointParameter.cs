/*
 * Edits the check-point correction. The measured position is typed in or captured from GPS, and
 * the known position is typed in. Initialize loads a clone of Document.ProjectData.Regulate into
 * the text boxes. Apply copies the boxes back, derives Db, Dl and Dh with UpdateByPosition,
 * replaces the project's object with a fresh clone and saves the project. ShowResidual shows the
 * differences held in the working copy, so they reflect the last load or Apply.
 */
using System;
using System.Windows.Forms;

using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 检查点解算参数：在一个已知点上测得的经纬度、大地高（S）与其已知值（T）之差即改正数
    /// （RegulatePoint.UpdateByPosition），启用后每个采集点在投影前减去它（Document.ProjectData.Regulate）。
    /// </summary>
    public class ctl_Setting_CheckPointParameter : UserControlEx
    {
        /// <summary>
        /// This working copy is never the project's own object, because it is cloned on load and
        /// cloned again when stored.
        /// </summary>
        private RegulatePoint _regulate;

        public ctl_Setting_CheckPointParameter()
        {
            InitializeComponent();
            // The chained assignments give the measured and known box of each pair the same input
            // type: latitude, longitude, and a plain number for height.
            tbSB.InputType = tbTB.InputType = InputType.Latitude;
            tbSL.InputType = tbTL.InputType = InputType.Longitude;
            tbSH.InputType = tbTH.InputType = InputType.Double;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Edits go to a copy; the project's correction changes only on Apply.
            _regulate = (RegulatePoint)Document.ProjectData.Regulate.Clone();
            cbIsUsing.Checked = _regulate.IsUsing;
            tbName.Text = _regulate.PtName;
            tbSB.data = _regulate.SB;
            tbSL.data = _regulate.SL;
            tbSH.data = _regulate.SH;
            tbTB.data = _regulate.TB;
            tbTL.data = _regulate.TL;
            tbTH.data = _regulate.TH;
            ShowResidual();
        }

        /// <summary>
        /// The measured side is the current WGS84 position less the antenna height, as
        /// ctlSetAutomatic takes it for the base.
        /// </summary>
        private void btGps_Click(object sender, EventArgs e)
        {
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                BLH blh = Document.GpsMsg.Position.Data.Blh84;
                tbSB.data = blh.B;
                tbSL.data = blh.L;
                // Only the height is reduced by the antenna height; latitude and longitude are
                // taken as received, and the known side keeps its typed values.
                tbSH.data = blh.H - Document.EnvironmentSet.AntCurrent.AntH;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
            }
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            _regulate.PtName = tbName.Text;
            _regulate.SB = tbSB.data;
            _regulate.SL = tbSL.data;
            _regulate.SH = tbSH.data;
            _regulate.TB = tbTB.data;
            _regulate.TL = tbTL.data;
            _regulate.TH = tbTH.data;
            _regulate.IsUsing = cbIsUsing.Checked;
            // The differences are recomputed from the newly copied values before the copy is
            // stored, so the saved Db, Dl and Dh match the saved measured and known positions.
            _regulate.UpdateByPosition();
            // Storing a second clone keeps later edits to _regulate from reaching the project
            // before the next Apply.
            Document.ProjectData.Regulate = (RegulatePoint)_regulate.Clone();
            Document.ProjectData.SaveProject();
            ShowResidual();
            // When sender is null the message box is skipped, but the values are still stored and
            // saved.
            if (sender != null) MessageBox.Show(Properties.Resources.Msg_SetSucceed);
        }

        private void ShowResidual()
        {
            // Db and Dl are shown in degrees, minutes and seconds with both flags false; Dh is
            // shown to three decimals.
            lbDb.Text = Dms.ToString(_regulate.Db, Dms.StringType.DD_MM_SS, false, false);
            lbDl.Text = Dms.ToString(_regulate.Dl, Dms.StringType.DD_MM_SS, false, false);
            lbDh.Text = _regulate.Dh.ToString("F3");
        }

        protected override void RegistAccelerator()
        {
            AddKey(btGps, Keys.G, btGps_Click, Properties.Resources.TxtDescription_GPS);
            // The Y key runs the same Apply handler as the button.
            AddKey(btApply, Keys.Y, btApply_Click);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        private CheckBox cbIsUsing;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private QUADATIATextBox tbName;
        private QUADATIATextBox tbSB;
        private QUADATIATextBox tbSL;
        private QUADATIATextBox tbSH;
        private QUADATIATextBox tbTB;
        private QUADATIATextBox tbTL;
        private QUADATIATextBox tbTH;
        private Label lbDb;
        private Label lbDl;
        private Label lbDh;
        private QUADATIAButton btGps;
        private QUADATIAButton btApply;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Setting_CheckPointParameter));
            this.cbIsUsing = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTB = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.lbDb = new System.Windows.Forms.Label();
            this.lbDl = new System.Windows.Forms.Label();
            this.lbDh = new System.Windows.Forms.Label();
            this.btGps = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btApply = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // cbIsUsing
            // 
            resources.ApplyResources(this.cbIsUsing, "cbIsUsing");
            this.cbIsUsing.Name = "cbIsUsing";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbName.CaptionText = null;
            this.tbName.InputType = QUADATIA.UI.InputType.StringInput;
            this.tbName.Name = "tbName";
            // 
            // tbSB
            // 
            resources.ApplyResources(this.tbSB, "tbSB");
            this.tbSB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSB.CaptionText = null;
            this.tbSB.Name = "tbSB";
            // 
            // tbSL
            // 
            resources.ApplyResources(this.tbSL, "tbSL");
            this.tbSL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSL.CaptionText = null;
            this.tbSL.Name = "tbSL";
            // 
            // tbSH
            // 
            resources.ApplyResources(this.tbSH, "tbSH");
            this.tbSH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSH.CaptionText = null;
            this.tbSH.Name = "tbSH";
            // 
            // tbTB
            // 
            resources.ApplyResources(this.tbTB, "tbTB");
            this.tbTB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTB.CaptionText = null;
            this.tbTB.Name = "tbTB";
            // 
            // tbTL
            // 
            resources.ApplyResources(this.tbTL, "tbTL");
            this.tbTL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTL.CaptionText = null;
            this.tbTL.Name = "tbTL";
            // 
            // tbTH
            // 
            resources.ApplyResources(this.tbTH, "tbTH");
            this.tbTH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTH.CaptionText = null;
            this.tbTH.Name = "tbTH";
            // 
            // lbDb
            // 
            resources.ApplyResources(this.lbDb, "lbDb");
            this.lbDb.Name = "lbDb";
            // 
            // lbDl
            // 
            resources.ApplyResources(this.lbDl, "lbDl");
            this.lbDl.Name = "lbDl";
            // 
            // lbDh
            // 
            resources.ApplyResources(this.lbDh, "lbDh");
            this.lbDh.Name = "lbDh";
            // 
            // btGps
            // 
            resources.ApplyResources(this.btGps, "btGps");
            this.btGps.AsSwitch = false;
            this.btGps.ButtonBackground = null;
            this.btGps.ButtonBorder = true;
            this.btGps.ButtonBorderColor = System.Drawing.Color.White;
            this.btGps.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btGps.ButtonBorderWidth = 1;
            this.btGps.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btGps.ButtonTransparanceBackground = true;
            this.btGps.Checked = false;
            this.btGps.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btGps.FlatApperance = false;
            this.btGps.Name = "btGps";
            this.btGps.Click += new System.EventHandler(this.btGps_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.AsSwitch = false;
            this.btApply.ButtonBackground = null;
            this.btApply.ButtonBorder = true;
            this.btApply.ButtonBorderColor = System.Drawing.Color.White;
            this.btApply.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btApply.ButtonBorderWidth = 1;
            this.btApply.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btApply.ButtonTransparanceBackground = true;
            this.btApply.Checked = false;
            this.btApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btApply.FlatApperance = false;
            this.btApply.Name = "btApply";
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // ctl_Setting_CheckPointParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btGps);
            this.Controls.Add(this.lbDh);
            this.Controls.Add(this.lbDl);
            this.Controls.Add(this.lbDb);
            this.Controls.Add(this.tbTH);
            this.Controls.Add(this.tbTL);
            this.Controls.Add(this.tbTB);
            this.Controls.Add(this.tbSH);
            this.Controls.Add(this.tbSL);
            this.Controls.Add(this.tbSB);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIsUsing);
            this.Name = "ctl_Setting_CheckPointParameter";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
