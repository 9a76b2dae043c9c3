/*
 * A modal dialog for entering or editing one centre-line point record: a name, X and Y
 * coordinates, and the values S, R, L1 and L2. The seven-string constructor stores the values in
 * public fields and shows them in the text boxes. On OK, the boxes are copied back into those
 * fields and checked, so the caller reads the fields once the dialog returns OK. The library
 * button fills in the name and coordinates from a point chosen in frmPointFromList. InitiaNEZ
 * relabels the two coordinate captions to match the survey setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElviTor
{
    public class frmCenterLineEditor : QUADATIA.UI.Controls.FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxName;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxX;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxY;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxR;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL1;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxL2;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;

        /// <summary>
        /// A jdid greater than 1 disables the S box (textBoxL); 0, 1 and negative values leave it
        /// enabled. InitiaNEZ must run after InitializeComponent because it writes to label2 and
        /// label4, which do not exist until then.
        /// </summary>
        public frmCenterLineEditor(int jdid)
        {
            InitializeComponent();
            if (jdid > 1)
                this.textBoxL.Enabled = false;
            else textBoxL.Enabled = true;
            InitiaNEZ();
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCenterLineEditor));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxName = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxR = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.textBoxL2 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnLib = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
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
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxName.CaptionText = "";
            this.textBoxName.data = 0D;
            this.textBoxName.InputType = QUADATIA.UI.InputType.String;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Tag = "";
            // 
            // textBoxX
            // 
            resources.ApplyResources(this.textBoxX, "textBoxX");
            this.textBoxX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxX.CaptionText = "";
            this.textBoxX.data = 0D;
            this.textBoxX.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Tag = "";
            // 
            // textBoxY
            // 
            resources.ApplyResources(this.textBoxY, "textBoxY");
            this.textBoxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxY.CaptionText = "";
            this.textBoxY.data = 0D;
            this.textBoxY.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Tag = "";
            // 
            // textBoxL
            // 
            resources.ApplyResources(this.textBoxL, "textBoxL");
            this.textBoxL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL.CaptionText = "";
            this.textBoxL.data = 0D;
            this.textBoxL.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxL.Name = "textBoxL";
            this.textBoxL.Tag = "";
            // 
            // textBoxR
            // 
            resources.ApplyResources(this.textBoxR, "textBoxR");
            this.textBoxR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxR.CaptionText = "";
            this.textBoxR.data = 0D;
            this.textBoxR.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxR.Name = "textBoxR";
            this.textBoxR.Tag = "";
            // 
            // textBoxL1
            // 
            resources.ApplyResources(this.textBoxL1, "textBoxL1");
            this.textBoxL1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL1.CaptionText = "";
            this.textBoxL1.data = 0D;
            this.textBoxL1.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxL1.Name = "textBoxL1";
            this.textBoxL1.Tag = "";
            // 
            // textBoxL2
            // 
            resources.ApplyResources(this.textBoxL2, "textBoxL2");
            this.textBoxL2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxL2.CaptionText = "";
            this.textBoxL2.data = 0D;
            this.textBoxL2.InputType = QUADATIA.UI.InputType.Numeric;
            this.textBoxL2.Name = "textBoxL2";
            this.textBoxL2.Tag = "";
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
            this.btCancel.Tag = "0";
            this.btCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
            this.btOK.Tag = "1";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            // btnLib
            // 
            resources.ApplyResources(this.btnLib, "btnLib");
            this.btnLib.AsSwitch = false;
            this.btnLib.BackColor = System.Drawing.Color.White;
            this.btnLib.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnLib.ButtonBackground")));
            this.btnLib.ButtonBorder = true;
            this.btnLib.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnLib.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnLib.ButtonBorderWidth = 1;
            this.btnLib.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnLib.ButtonTransparanceBackground = false;
            this.btnLib.Checked = false;
            this.btnLib.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLib.FlatApperance = false;
            this.btnLib.Name = "btnLib";
            this.btnLib.Click += new System.EventHandler(this.btnLib_Click);
            // 
            // frmCenterLineEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnLib);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.textBoxL2);
            this.Controls.Add(this.textBoxL1);
            this.Controls.Add(this.textBoxR);
            this.Controls.Add(this.textBoxL);
            this.Controls.Add(this.textBoxY);
            this.Controls.Add(this.textBoxX);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCenterLineEditor";
            this.ResumeLayout(false);

        }
        #endregion

        #region 窗体本身的属性与事件

        // 点表记录编辑保存

        public string pointName = "";
        /// <summary>
        /// These public fields carry the record into and out of the dialog. buttonOK_Click
        /// overwrites them even when validation then fails, so they only match accepted input after
        /// DialogResult.OK.
        /// </summary>
        public string X = "";
        public string Y = "";
        public string S = "";
        public string R = "";
        public string L1 = "";
        public string L2 = "";
        private Label label8;
        private Label label9;
        private QUADATIA.UI.Controls.QUADATIAButton btnLib;

        // 构造函数
        public frmCenterLineEditor(string iName, string iX, string iY,
            string iS, string iR, string iL1, string iL2)
            : this(0)
        {
            // Chaining to this(0) leaves the S box enabled for records passed in this way.
            pointName = iName;
            X = iX;
            Y = iY;
            S = iS;
            R = iR;
            L1 = iL1;
            L2 = iL2;

            textBoxName.Text = pointName;
            textBoxX.Text = X;
            textBoxY.Text = Y;
            textBoxL.Text = S;
            textBoxR.Text = R;
            textBoxL1.Text = L1;
            textBoxL2.Text = L2;

        }


        // 窗口OK按钮
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            pointName = textBoxName.Text;
            X = textBoxX.Text;
            Y = textBoxY.Text;
            // An empty S is replaced by "400.00" and written back to the box before being copied.
            // That is why S is the only field missing from the emptiness check below.
            if (textBoxL.Text == "")
                textBoxL.Text = "400.00";
            S = textBoxL.Text;
            R = textBoxR.Text;
            L1 = textBoxL1.Text;
            L2 = textBoxL2.Text;

            // Any other empty field shows a warning and returns without setting DialogResult, so
            // the dialog stays open for correction.
            if ((pointName.Length == 0) || (X.Length == 0) || (Y.Length == 0) ||
                (R.Length == 0) || (L1.Length == 0) || (L2.Length == 0))
            {
                MessageBox.Show(ElviTor.Properties.Resources.Msg_InvalidInput,
                ElviTor.Properties.Resources.Msg_Title_Warning);
                return;
            }

            // Both buttons have DialogResult None, so this assignment is what ends a ShowDialog
            // call with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        // 窗口取消按钮
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        #region 窗口的加速键
        protected override void RegistAccelerator()
        {
            // Return goes to the OK handler and Escape to the Cancel handler, so keyboard input
            // follows the same validation as the buttons.
            base.AddKey(this.btOK, Keys.Return, buttonOK_Click);
            base.AddKey(this.btCancel, Keys.Escape, buttonCancel_Click);
        }
        #endregion

        private void btnLib_Click(object sender, EventArgs e)
        {
            // The picker is a shared instance, so this flag is reset before every showing.
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                QUADATIA.Data.HDPoint pBLH = frmPointFromList.Instance.ReturnPt;
                textBoxName.Text = pBLH.PointName;
                // Coordinates are written with four decimals, so 12.3 becomes "12.3000". S, R, L1
                // and L2 keep their current text.
                textBoxX.Text = pBLH.Xyh.x.ToString("0.0000");
                textBoxY.Text = pBLH.Xyh.y.ToString("0.0000");
            }
        }


        /// <summary>
        /// 初始化xyz
        /// </summary>
        void InitiaNEZ()
        {
            // Only the captions change: the X and Y boxes hold the same values under either
            // setting.
            if (Document.SurveySet.IsShowXYH)
            {
                label2.Text = ElviTor.Properties.Resources.Txt_NEZ_NodeX;
                label4.Text = ElviTor.Properties.Resources.Txt_NEZ_NodeY;

            }
            else
            {
                label2.Text = ElviTor.Properties.Resources.Txt_NEZ_NodeN;
                label4.Text = ElviTor.Properties.Resources.Txt_NEZ_NodeE;

            }




        }
    }
}
