/*
 * Edits the single-point offset set. The control loads a clone of the project's truckpt into a
 * name box, a use flag and six coordinate boxes. It lets the user fill the measured side from the
 * receiver, and on Apply writes the boxes back, recomputes the offsets and saves the project. The
 * working copy _truckpt is the only state the handlers share, so Initialize must run before either
 * button is used. The three residual labels show the copy's Dx, Dy and Dh as last computed.
 */
using System;
using System.Windows.Forms;

using QUADATIA.UI;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 采集点解算参数：在一个已知点上测得的平面坐标、高程（S）与其已知值（T）之差即平移量
    /// （TruckPoint.UpdateByPosition），启用后每个采集点在投影后减去它（Document.ProjectData.truckpt）。
    /// </summary>
    public class ctl_Setting_TruckPointParameter : UserControlEx
    {
        /// <summary>
        /// Working copy of the offset set; it stays separate from Document.ProjectData.truckpt,
        /// which gets its own clone on Apply.
        /// </summary>
        private TruckPoint _truckpt;

        public ctl_Setting_TruckPointParameter()
        {
            InitializeComponent();
            // The chained assignment gives the measured and known box of each axis the same
            // numeric input type; tbName keeps the string input type set by the designer.
            tbSx.InputType = tbTx.InputType = InputType.Double;
            tbSy.InputType = tbTy.InputType = InputType.Double;
            tbSh.InputType = tbTh.InputType = InputType.Double;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Edits go to a copy; the project's offsets change only on Apply.
            _truckpt = (TruckPoint)Document.ProjectData.truckpt.Clone();
            cbIsUsing.Checked = _truckpt.IsUsing;
            tbName.Text = _truckpt.PtName;
            tbSx.data = _truckpt.Sx;
            tbSy.data = _truckpt.Sy;
            tbSh.data = _truckpt.Sh;
            tbTx.data = _truckpt.Tx;
            tbTy.data = _truckpt.Ty;
            tbTh.data = _truckpt.Th;
            // Axis captions follow the survey display setting: X/Y/H when IsShowXYH is set, N/E/Z
            // otherwise.
            label4.Text = Document.SurveySet.IsShowXYH ? "X" : "N";
            label5.Text = Document.SurveySet.IsShowXYH ? "Y" : "E";
            label6.Text = Document.SurveySet.IsShowXYH ? "H" : "Z";
            // Shows the offsets stored with the project, not values worked out from the boxes,
            // until Apply recomputes them.
            ShowResidual();
        }

        /// <summary>
        /// The measured side is the current position after the Regulate and antenna corrections,
        /// projected: everything a recorded point gets before the truckpt offsets.
        /// </summary>
        private void btGps_Click(object sender, EventArgs e)
        {
            // Demo mode counts as a position source too, so the measured fields can be filled
            // without a receiver.
            if (Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo)
            {
                BLH blh = Document.GpsMsg.Position.Data.Blh84;
                blh.B -= Document.ProjectData.Regulate.Db;
                blh.L -= Document.ProjectData.Regulate.Dl;
                blh.H -= Document.ProjectData.Regulate.Dh;
                // The antenna height comes off the height only, after the regulate shift has been
                // taken off all three components.
                blh.H -= Document.EnvironmentSet.AntCurrent.AntH;
                XYH xyh = new XYH();
                Document.BLH2XYh(blh, ref xyh);
                // Only the measured side is filled; the known values and the project stay
                // untouched until Apply.
                tbSx.data = xyh.x;
                tbSy.data = xyh.y;
                tbSh.data = xyh.h;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_GpsNotConnected);
            }
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            _truckpt.PtName = tbName.Text;
            _truckpt.Sx = tbSx.data;
            _truckpt.Sy = tbSy.data;
            _truckpt.Sh = tbSh.data;
            _truckpt.Tx = tbTx.data;
            _truckpt.Ty = tbTy.data;
            _truckpt.Th = tbTh.data;
            _truckpt.IsUsing = cbIsUsing.Checked;
            // Must come after the field copies above, because the offsets are derived from the S
            // and T values just read from the boxes.
            _truckpt.UpdateByPosition();
            // A fresh clone goes to the project, so later edits in this control cannot reach the
            // saved offsets before the next Apply.
            Document.ProjectData.truckpt = (TruckPoint)_truckpt.Clone();
            Document.ProjectData.SaveProject();
            ShowResidual();
            // A call with a null sender applies and saves without the confirmation message.
            if (sender != null) MessageBox.Show(Properties.Resources.Msg_SetSucceed);
        }

        private void ShowResidual()
        {
            // Three decimals, e.g. 0.1234 shows as 0.123.
            lbDx.Text = _truckpt.Dx.ToString("F3");
            lbDy.Text = _truckpt.Dy.ToString("F3");
            lbDh.Text = _truckpt.Dh.ToString("F3");
        }

        protected override void RegistAccelerator()
        {
            // G reads the receiver position and Y applies, both through the same handlers as the
            // buttons.
            AddKey(btGps, Keys.G, btGps_Click, Properties.Resources.TxtDescription_GPS);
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
        private QUADATIATextBox tbSx;
        private QUADATIATextBox tbSy;
        private QUADATIATextBox tbSh;
        private QUADATIATextBox tbTx;
        private QUADATIATextBox tbTy;
        private QUADATIATextBox tbTh;
        private Label lbDx;
        private Label lbDy;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Setting_TruckPointParameter));
            this.cbIsUsing = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbSh = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbTh = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.lbDx = new System.Windows.Forms.Label();
            this.lbDy = new System.Windows.Forms.Label();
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
            // tbSx
            // 
            resources.ApplyResources(this.tbSx, "tbSx");
            this.tbSx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSx.CaptionText = null;
            this.tbSx.Name = "tbSx";
            // 
            // tbSy
            // 
            resources.ApplyResources(this.tbSy, "tbSy");
            this.tbSy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSy.CaptionText = null;
            this.tbSy.Name = "tbSy";
            // 
            // tbSh
            // 
            resources.ApplyResources(this.tbSh, "tbSh");
            this.tbSh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSh.CaptionText = null;
            this.tbSh.Name = "tbSh";
            // 
            // tbTx
            // 
            resources.ApplyResources(this.tbTx, "tbTx");
            this.tbTx.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTx.CaptionText = null;
            this.tbTx.Name = "tbTx";
            // 
            // tbTy
            // 
            resources.ApplyResources(this.tbTy, "tbTy");
            this.tbTy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTy.CaptionText = null;
            this.tbTy.Name = "tbTy";
            // 
            // tbTh
            // 
            resources.ApplyResources(this.tbTh, "tbTh");
            this.tbTh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbTh.CaptionText = null;
            this.tbTh.Name = "tbTh";
            // 
            // lbDx
            // 
            resources.ApplyResources(this.lbDx, "lbDx");
            this.lbDx.Name = "lbDx";
            // 
            // lbDy
            // 
            resources.ApplyResources(this.lbDy, "lbDy");
            this.lbDy.Name = "lbDy";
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
            // ctl_Setting_TruckPointParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btGps);
            this.Controls.Add(this.lbDh);
            this.Controls.Add(this.lbDy);
            this.Controls.Add(this.lbDx);
            this.Controls.Add(this.tbTh);
            this.Controls.Add(this.tbTy);
            this.Controls.Add(this.tbTx);
            this.Controls.Add(this.tbSh);
            this.Controls.Add(this.tbSy);
            this.Controls.Add(this.tbSx);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIsUsing);
            this.Name = "ctl_Setting_TruckPointParameter";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
