/*
 * Dialog for naming a point and entering its position either as geodetic BLH or as plane xyh,
 * keeping both forms in the blh and xyh fields and converting between them through Document. The
 * caller sets xyh and PointName, shows the form, and on OK reads them back. Typing in the three
 * coordinate boxes only raises isModified. The boxes are read into the field matching their
 * current input type, then converted to the other form, when the view is switched or OK is
 * pressed. GPS, point-list and map picks overwrite both fields, refill the boxes through UpdatePos
 * and clear the flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
using QUADATIA.CommunicationLibrary;
namespace ElviTor
{
    public class frmWorkAreaPointEditor : FormEx
    {
        /// <summary>
        /// Set by any text change in the coordinate boxes; tells the radio and OK handlers that the
        /// boxes hold newer values than blh and xyh.
        /// </summary>
        bool isModified;
        BLH blh;
        /// <summary>
        /// Input and result: read in Initialize to derive blh, and rewritten on OK when the boxes
        /// were edited.
        /// </summary>
        public XYH xyh;
        public string PointName;

        /// <summary>
        /// Axis captions for the plane view, filled by InitiaNEZ from the survey settings and
        /// applied by the radio handler.
        /// </summary>
        private string NorX, EorY, ZorH;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label7;
        private Label label8;
        private Label label9;
        private QUADATIATextBox tbName;
        private QUADATIATextBox tbX;
        private QUADATIATextBox tbY;
        private QUADATIATextBox tbH;
        private ImageButton btnGps;
        private ImageButton btnLib;
        private ImageButton btnGraphic;
        private RadioButton radioBLH;
        private RadioButton radioXYH;
        public frmWorkAreaPointEditor()
        {
            this.InitializeComponent();
            this.blh = new BLH();
            this.xyh = new XYH();
            this.isModified = false;
            this.PointName = string.Empty;
        }
        protected override void Initialize()
        {
            base.Initialize();
            this.isModified = false;
            // Derive blh from the caller's xyh so both views start from the same point.
            Document.xyh2BLH(xyh, ref blh);
            // The designer leaves radioXYH checked, so this fires radioShowType_CheckedChanged;
            // with isModified false it only loads the boxes in BLH form through UpdatePos.
            radioBLH.Checked = true;
            tbName.Text = PointName;
            // The handlers are attached after that first load, so filling the boxes here does not
            // mark the point as modified.
            tbX.TextChanged += TextboxDataChanged;
            tbY.TextChanged += TextboxDataChanged;
            tbH.TextChanged += TextboxDataChanged;
            // Reading a GPS position is offered only with a connected receiver or in demo mode.
            btnGps.Enabled = Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
            InitiaNEZ();
        }


        /// <summary>
        /// Runs for each radio whose state changes. tbX.InputType still reflects the view being
        /// left, because UpdatePos has not run yet, so pending edits are read in that form and
        /// converted to the other before the boxes are refilled. The labels are set in the same
        /// branch.
        /// </summary>
        private void radioShowType_CheckedChanged(object sender, EventArgs e)
        {
            if (this.isModified)
            {
                if (this.tbX.InputType == InputType.BLH)
                {
                    label5.Text = UIParaHelper.LatLabel;
                    label7.Text = UIParaHelper.LongLabel;
                    label8.Text = UIParaHelper.HLabel;
                    blh.B = tbX.data;
                    blh.L = tbY.data;
                    blh.H = tbH.data;
                    Document.BLH2XYh(blh, ref xyh);
                }
                else
                {
                    label5.Text = NorX;
                    label7.Text = EorY;
                    label8.Text = ZorH;
                    xyh.x = tbX.data;
                    xyh.y = tbY.data;
                    xyh.h = tbH.data;
                    Document.xyh2BLH(xyh, ref blh);
                }
            }
            UpdatePos();
        }

        private void btnGps_Click(object sender, EventArgs e)
        {
            if (Document.Gps.Status == DallaRia.ConnectStatus.DisConnect)
                return;
            // Takes the Blh84 position from the latest GPS message and derives xyh from it.
            this.blh = Document.GpsMsg.Position.Data.Blh84;
            Document.BLH2XYh(blh, ref xyh);
            // The flag is cleared after the refill, so the text changes that the refill may cause
            // are not treated as edits on OK.
            UpdatePos();
            //修改状态置空
            this.isModified = false;
        }

        /// <summary>
        /// Picks a point from the point list in plane form; on OK both fields and the name come
        /// from it. On cancel the boxes are still refilled from the unchanged fields and the flag
        /// cleared, so any typed coordinates are discarded.
        /// </summary>
        private void btnLib_Click(object sender, EventArgs e)
        {
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.xyh = frmPointFromList.Instance.ReturnPt.Xyh;
                Document.xyh2BLH(xyh, ref blh);
                this.tbName.Text = frmPointFromList.Instance.ReturnPt.PointName;
            }
            UpdatePos();

            //修改状态置空
            isModified = false;
        }

        /// <summary>
        /// Same flow as btnLib_Click, using the point picked on the map.
        /// </summary>
        private void btnGraphic_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.xyh = frmPointFromGraph.Instance.SelectPt.Xyh;
                Document.xyh2BLH(xyh, ref blh);
                this.tbName.Text = frmPointFromGraph.Instance.SelectPt.PointName;
            }
            UpdatePos();

            //修改状态置空
            isModified = false;
        }

        private void TextboxDataChanged(object sender, EventArgs e)
        {
            this.isModified = true;
        }

        /// <summary>
        /// An empty name shows a message and leaves the dialog open. Otherwise pending box edits
        /// are committed to the field matching the current input type and converted to the other,
        /// then PointName is taken and the dialog closes with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //名称判断
            if (this.tbName.Text == string.Empty)
            {
                MessageBox.Show(Properties.Resources.Msg_InvalidInput);
                return;
            }

            if (isModified)
            {
                if (this.tbX.InputType == InputType.BLH)
                {
                    blh.B = this.tbX.data;
                    blh.L = this.tbY.data;
                    blh.H = this.tbH.data;
                    Document.BLH2XYh(blh, ref xyh);
                }
                else
                {
                    xyh.x = this.tbX.data;
                    xyh.y = this.tbY.data;
                    xyh.h = this.tbH.data;
                    Document.xyh2BLH(xyh, ref blh);
                }
            }
            PointName = this.tbName.Text;
            this.DialogResult = DialogResult.OK;
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sets the box input types from the selected radio and loads them from blh or xyh. In the
        /// BLH view only tbY gets the degree-minute-second type, and tbH's type is left unchanged.
        /// </summary>
        private void UpdatePos()
        {
            if (radioBLH.Checked)
            {
                tbX.InputType = InputType.BLH;
                tbY.InputType = InputType.BLH_DegMinSec;
                tbX.data = blh.B;
                tbY.data = blh.L;
                tbH.data = blh.H;
            }
            else
            {
                tbX.InputType = InputType.XYZ;
                tbY.InputType = InputType.XYZ;
                tbX.data = xyh.x;
                tbY.data = xyh.y;
                tbH.data = xyh.h;
            }
        }
        private void InitiaNEZ()
        {
            NorX = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            EorY = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            ZorH = NEZcoordinate.HtoZ(Document.SurveySet.IsShowXYH);
            radioXYH.Text = NEZcoordinate.xyhOrNEZ(Document.SurveySet.IsShowXYH);
        }
        #region 组件生成的代码
        /// <summary>
        /// Enter and Escape run the OK and Cancel handlers.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(this.buttonOK, Keys.Enter, this.buttonOK_Click);
            base.AddKey(this.btCancel, Keys.Escape, this.btCancel_Click);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkAreaPointEditor));
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btnGps = new QUADATIA.UI.Controls.ImageButton();
            this.btnLib = new QUADATIA.UI.Controls.ImageButton();
            this.btnGraphic = new QUADATIA.UI.Controls.ImageButton();
            this.radioBLH = new System.Windows.Forms.RadioButton();
            this.radioXYH = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btCancel
            // 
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
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "按钮颜色:SteelBlue/黑;边框:true/表;字体样式:Microsoft Sans Serif,style=Bold/黑;字体颜色:White";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonOK.ButtonBackground")));
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.FlatApperance = false;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Tag = "按钮颜色:SteelBlue/黑;边框:true/表;字体样式:Microsoft Sans Serif,style=Bold/黑;字体颜色:White";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbName
            // 
            this.tbName.CaptionText = "";
            this.tbName.data = 0D;
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.InputType = QUADATIA.UI.InputType.TextBox;
            this.tbName.Max = 0D;
            this.tbName.Min = 0D;
            this.tbName.Name = "tbName";
            this.tbName.Sign = true;
            // 
            // tbX
            // 
            this.tbX.CaptionText = "";
            this.tbX.data = 0D;
            resources.ApplyResources(this.tbX, "tbX");
            this.tbX.InputType = QUADATIA.UI.InputType.XYZ;
            this.tbX.Max = 1.7976931348623157E+308D;
            this.tbX.Min = -2147483648D;
            this.tbX.Name = "tbX";
            this.tbX.Sign = true;
            // 
            // tbY
            // 
            this.tbY.CaptionText = "";
            this.tbY.data = 0D;
            resources.ApplyResources(this.tbY, "tbY");
            this.tbY.InputType = QUADATIA.UI.InputType.XYZ;
            this.tbY.Max = 1.7976931348623157E+308D;
            this.tbY.Min = -2147483648D;
            this.tbY.Name = "tbY";
            this.tbY.Sign = true;
            // 
            // tbH
            // 
            this.tbH.CaptionText = "";
            this.tbH.data = 0D;
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.InputType = QUADATIA.UI.InputType.XYZ;
            this.tbH.Max = 1.7976931348623157E+308D;
            this.tbH.Min = -2147483648D;
            this.tbH.Name = "tbH";
            this.tbH.Sign = true;
            // 
            // btnGps
            // 
            this.btnGps.BorderColor = System.Drawing.Color.Black;
            this.btnGps.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BevelBorder3d;
            this.btnGps.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageButtonStyle;
            this.btnGps.ChangeCheckWhenClick = true;
            this.btnGps.Checked = false;
            this.btnGps.DrawFocusLine = true;
            resources.ApplyResources(this.btnGps, "btnGps");
            this.btnGps.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnGps.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnGps.ImageDisabled")));
            this.btnGps.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnGps.ImageEnabled")));
            this.btnGps.ImageSize = new System.Drawing.Size(26, 26);
            this.btnGps.IsCheckButton = false;
            this.btnGps.MoveText = true;
            this.btnGps.Name = "btnGps";
            this.btnGps.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnGps.Space = 6;
            this.btnGps.TransparenceImage = false;
            this.btnGps.Click += new System.EventHandler(this.btnGps_Click);
            // 
            // btnLib
            // 
            this.btnLib.BorderColor = System.Drawing.Color.Black;
            this.btnLib.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BevelBorder3d;
            this.btnLib.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageButtonStyle;
            this.btnLib.ChangeCheckWhenClick = true;
            this.btnLib.Checked = false;
            this.btnLib.DrawFocusLine = true;
            resources.ApplyResources(this.btnLib, "btnLib");
            this.btnLib.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnLib.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLib.ImageDisabled")));
            this.btnLib.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnLib.ImageEnabled")));
            this.btnLib.ImageSize = new System.Drawing.Size(26, 26);
            this.btnLib.IsCheckButton = false;
            this.btnLib.MoveText = true;
            this.btnLib.Name = "btnLib";
            this.btnLib.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLib.Space = 2;
            this.btnLib.TransparenceImage = false;
            this.btnLib.Click += new System.EventHandler(this.btnLib_Click);
            // 
            // btnGraphic
            // 
            this.btnGraphic.BorderColor = System.Drawing.Color.Black;
            this.btnGraphic.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BevelBorder3d;
            this.btnGraphic.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageButtonStyle;
            this.btnGraphic.ChangeCheckWhenClick = true;
            this.btnGraphic.Checked = false;
            this.btnGraphic.DrawFocusLine = true;
            resources.ApplyResources(this.btnGraphic, "btnGraphic");
            this.btnGraphic.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Center;
            this.btnGraphic.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnGraphic.ImageDisabled")));
            this.btnGraphic.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnGraphic.ImageEnabled")));
            this.btnGraphic.ImageSize = new System.Drawing.Size(26, 26);
            this.btnGraphic.IsCheckButton = false;
            this.btnGraphic.MoveText = true;
            this.btnGraphic.Name = "btnGraphic";
            this.btnGraphic.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnGraphic.Space = 2;
            this.btnGraphic.TransparenceImage = false;
            this.btnGraphic.Click += new System.EventHandler(this.btnGraphic_Click);
            // 
            // radioBLH
            // 
            resources.ApplyResources(this.radioBLH, "radioBLH");
            this.radioBLH.Name = "radioBLH";
            this.radioBLH.TabStop = false;
            this.radioBLH.CheckedChanged += new System.EventHandler(this.radioShowType_CheckedChanged);
            // 
            // radioXYH
            // 
            this.radioXYH.Checked = true;
            resources.ApplyResources(this.radioXYH, "radioXYH");
            this.radioXYH.Name = "radioXYH";
            this.radioXYH.CheckedChanged += new System.EventHandler(this.radioShowType_CheckedChanged);
            // 
            // frmWorkAreaPointEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.radioXYH);
            this.Controls.Add(this.radioBLH);
            this.Controls.Add(this.btnGraphic);
            this.Controls.Add(this.btnLib);
            this.Controls.Add(this.btnGps);
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.tbY);
            this.Controls.Add(this.tbX);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmWorkAreaPointEditor";
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
