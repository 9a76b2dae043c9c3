/*
 * A window that computes an intersection point from four known points. The user fills JD1, JD2A,
 * JD2B and JD3 by typing or through a pop-up menu (GPS, stored-point list or map) and passes them
 * to XuJiaoGraphic.Solve. The result panel then shows the solved point and the measurements, and
 * the point can be stored in the project's point list. A point button records its target group in
 * `point` before the menu opens, and the menu handlers fill the shared `pt` before DisplayXY
 * copies it into that group. Calculate puts the solution into `JD2` and enables saving; saving
 * stores `JD2` and disables itself until the next calculation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Data;
using CoordinateGeometry;

namespace ElviTor
{
    /// <summary>
    /// frmXuJiaoDian 的摘要说明。
    /// </summary>
    public class frmXuJiaoDian : FormEx
    {
        private QUADATIAButton btClose;
        private QUADATIAButton Reset;
        private QUADATIAButton btSave;
        private QUADATIAButton btCalculate;
        private System.Windows.Forms.TextBox tbJD2Y;
        private System.Windows.Forms.TextBox tbJD2X;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbAB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbAP;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbBP;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbAE;
        private System.Windows.Forms.TextBox tbPE;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbturnb;
        private System.Windows.Forms.TextBox tbturna;
        /// <summary>
        /// Only one of these two panels is visible at a time: calculating switches to pnlResult and
        /// Reset switches back.
        /// </summary>
        private PanelEx pnlInput;
        private PanelEx pnlResult;
        private QUADATIATextBox tbJD1X;
        private Label label19;
        private QUADATIATextBox tbJD1Y;
        private Label label18;
        private QUADATIATextBox tbJD2BY;
        private Label label2;
        private QUADATIATextBox tbJD3Y;
        private Label label3;
        private QUADATIATextBox tbJD3X;
        private QUADATIATextBox tbJD2AX;
        private QUADATIATextBox tbJD2AY;
        private QUADATIATextBox tbJD2BX;
        private Label label8;
        private Label label7;
        private QUADATIAButton btJD3;
        private QUADATIAButton btJD2B;
        private QUADATIAButton btJD2A;
        private QUADATIAButton btJD1;
        /// <summary>
        /// One menu serves all four point buttons; `point` decides which text boxes its choice
        /// fills.
        /// </summary>
        private System.Windows.Forms.ContextMenu menuSelectPoint;
        private System.Windows.Forms.MenuItem mnGPS;
        private System.Windows.Forms.MenuItem mnLib;
        private System.Windows.Forms.MenuItem mnMap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmXuJiaoDian()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXuJiaoDian));
            this.btClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbBP = new System.Windows.Forms.TextBox();
            this.tbAB = new System.Windows.Forms.TextBox();
            this.tbAP = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tbAE = new System.Windows.Forms.TextBox();
            this.tbPE = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbturnb = new System.Windows.Forms.TextBox();
            this.tbJD2Y = new System.Windows.Forms.TextBox();
            this.tbturna = new System.Windows.Forms.TextBox();
            this.tbJD2X = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbJD3Y = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbJD3X = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbJD2AY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbJD2AX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbJD2BY = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbJD2BX = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbJD1Y = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbJD1X = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.pnlInput = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btCalculate = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btJD3 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btJD2B = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btJD2A = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btJD1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.pnlResult = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btSave = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.Reset = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.menuSelectPoint = new System.Windows.Forms.ContextMenu();
            this.mnGPS = new System.Windows.Forms.MenuItem();
            this.mnLib = new System.Windows.Forms.MenuItem();
            this.mnMap = new System.Windows.Forms.MenuItem();
            this.pnlInput.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // btClose
            // 
            this.btClose.AsSwitch = false;
            this.btClose.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btClose.ButtonBackground")));
            this.btClose.ButtonBorder = true;
            this.btClose.ButtonBorderColor = System.Drawing.Color.White;
            this.btClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btClose.ButtonBorderWidth = 1;
            this.btClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btClose.ButtonTransparanceBackground = true;
            this.btClose.Checked = false;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btClose.FlatApperance = false;
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.ForeColor = System.Drawing.Color.White;
            this.btClose.Name = "btClose";
            this.btClose.Tag = "The icon is from hero";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tbBP
            // 
            resources.ApplyResources(this.tbBP, "tbBP");
            this.tbBP.Name = "tbBP";
            this.tbBP.ReadOnly = true;
            // 
            // tbAB
            // 
            resources.ApplyResources(this.tbAB, "tbAB");
            this.tbAB.Name = "tbAB";
            this.tbAB.ReadOnly = true;
            // 
            // tbAP
            // 
            resources.ApplyResources(this.tbAP, "tbAP");
            this.tbAP.Name = "tbAP";
            this.tbAP.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbAE
            // 
            resources.ApplyResources(this.tbAE, "tbAE");
            this.tbAE.Name = "tbAE";
            this.tbAE.ReadOnly = true;
            // 
            // tbPE
            // 
            resources.ApplyResources(this.tbPE, "tbPE");
            this.tbPE.Name = "tbPE";
            this.tbPE.ReadOnly = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbturnb
            // 
            resources.ApplyResources(this.tbturnb, "tbturnb");
            this.tbturnb.Name = "tbturnb";
            this.tbturnb.ReadOnly = true;
            // 
            // tbJD2Y
            // 
            resources.ApplyResources(this.tbJD2Y, "tbJD2Y");
            this.tbJD2Y.Name = "tbJD2Y";
            this.tbJD2Y.ReadOnly = true;
            // 
            // tbturna
            // 
            resources.ApplyResources(this.tbturna, "tbturna");
            this.tbturna.Name = "tbturna";
            this.tbturna.ReadOnly = true;
            // 
            // tbJD2X
            // 
            resources.ApplyResources(this.tbJD2X, "tbJD2X");
            this.tbJD2X.Name = "tbJD2X";
            this.tbJD2X.ReadOnly = true;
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
            // tbJD3Y
            // 
            this.tbJD3Y.CaptionText = "";
            this.tbJD3Y.data = 0;
            this.tbJD3Y.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD3Y, "tbJD3Y");
            this.tbJD3Y.Name = "tbJD3Y";
            this.tbJD3Y.Tag = "";
            // 
            // tbJD3X
            // 
            this.tbJD3X.CaptionText = "";
            this.tbJD3X.data = 0;
            this.tbJD3X.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD3X, "tbJD3X");
            this.tbJD3X.Name = "tbJD3X";
            this.tbJD3X.Tag = "";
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
            // tbJD2AY
            // 
            this.tbJD2AY.CaptionText = "";
            this.tbJD2AY.data = 0;
            this.tbJD2AY.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD2AY, "tbJD2AY");
            this.tbJD2AY.Name = "tbJD2AY";
            this.tbJD2AY.Tag = "";
            // 
            // tbJD2AX
            // 
            this.tbJD2AX.CaptionText = "";
            this.tbJD2AX.data = 0;
            this.tbJD2AX.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD2AX, "tbJD2AX");
            this.tbJD2AX.Name = "tbJD2AX";
            this.tbJD2AX.Tag = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbJD2BY
            // 
            this.tbJD2BY.CaptionText = "";
            this.tbJD2BY.data = 0;
            this.tbJD2BY.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD2BY, "tbJD2BY");
            this.tbJD2BY.Name = "tbJD2BY";
            this.tbJD2BY.Tag = "";
            // 
            // tbJD2BX
            // 
            this.tbJD2BX.CaptionText = "";
            this.tbJD2BX.data = 0;
            this.tbJD2BX.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD2BX, "tbJD2BX");
            this.tbJD2BX.Name = "tbJD2BX";
            this.tbJD2BX.Tag = "";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tbJD1Y
            // 
            this.tbJD1Y.CaptionText = "";
            this.tbJD1Y.data = 0;
            this.tbJD1Y.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD1Y, "tbJD1Y");
            this.tbJD1Y.Name = "tbJD1Y";
            this.tbJD1Y.Tag = "";
            // 
            // tbJD1X
            // 
            this.tbJD1X.CaptionText = "";
            this.tbJD1X.data = 0;
            this.tbJD1X.InputType = QUADATIA.UI.InputType.DecimalNumber;
            resources.ApplyResources(this.tbJD1X, "tbJD1X");
            this.tbJD1X.Name = "tbJD1X";
            this.tbJD1X.Tag = "";
            // 
            // pnlInput
            // 
            this.pnlInput.BoardColor = System.Drawing.Color.Black;
            this.pnlInput.BoardLine = true;
            this.pnlInput.Controls.Add(this.btCalculate);
            this.pnlInput.Controls.Add(this.btJD3);
            this.pnlInput.Controls.Add(this.btJD2B);
            this.pnlInput.Controls.Add(this.btJD2A);
            this.pnlInput.Controls.Add(this.btJD1);
            this.pnlInput.Controls.Add(this.label19);
            this.pnlInput.Controls.Add(this.tbJD1X);
            this.pnlInput.Controls.Add(this.tbJD1Y);
            this.pnlInput.Controls.Add(this.label18);
            this.pnlInput.Controls.Add(this.label2);
            this.pnlInput.Controls.Add(this.tbJD3Y);
            this.pnlInput.Controls.Add(this.label3);
            this.pnlInput.Controls.Add(this.tbJD3X);
            this.pnlInput.Controls.Add(this.tbJD2AX);
            this.pnlInput.Controls.Add(this.tbJD2BY);
            this.pnlInput.Controls.Add(this.tbJD2AY);
            this.pnlInput.Controls.Add(this.tbJD2BX);
            this.pnlInput.Controls.Add(this.label8);
            this.pnlInput.Controls.Add(this.label7);
            this.pnlInput.Controls.Add(this.label1);
            this.pnlInput.Controls.Add(this.label5);
            resources.ApplyResources(this.pnlInput, "pnlInput");
            this.pnlInput.Name = "pnlInput";
            // 
            // btCalculate
            // 
            this.btCalculate.AsSwitch = false;
            this.btCalculate.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCalculate.ButtonBackground")));
            this.btCalculate.ButtonBorder = true;
            this.btCalculate.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCalculate.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCalculate.ButtonBorderWidth = 1;
            this.btCalculate.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCalculate.ButtonTransparanceBackground = true;
            this.btCalculate.Checked = false;
            this.btCalculate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCalculate.FlatApperance = false;
            resources.ApplyResources(this.btCalculate, "btCalculate");
            this.btCalculate.Name = "btCalculate";
            this.btCalculate.Click += new System.EventHandler(this.btXuJiao_Click);
            // 
            // btJD3
            // 
            this.btJD3.AsSwitch = false;
            this.btJD3.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btJD3.ButtonBackground")));
            this.btJD3.ButtonBorder = true;
            this.btJD3.ButtonBorderColor = System.Drawing.Color.Black;
            this.btJD3.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btJD3.ButtonBorderWidth = 1;
            this.btJD3.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btJD3.ButtonTransparanceBackground = true;
            this.btJD3.Checked = false;
            this.btJD3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btJD3.FlatApperance = false;
            resources.ApplyResources(this.btJD3, "btJD3");
            this.btJD3.Name = "btJD3";
            this.btJD3.Click += new System.EventHandler(this.btPoint_Click);
            // 
            // btJD2B
            // 
            this.btJD2B.AsSwitch = false;
            this.btJD2B.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btJD2B.ButtonBackground")));
            this.btJD2B.ButtonBorder = true;
            this.btJD2B.ButtonBorderColor = System.Drawing.Color.Black;
            this.btJD2B.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btJD2B.ButtonBorderWidth = 1;
            this.btJD2B.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btJD2B.ButtonTransparanceBackground = true;
            this.btJD2B.Checked = false;
            this.btJD2B.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btJD2B.FlatApperance = false;
            resources.ApplyResources(this.btJD2B, "btJD2B");
            this.btJD2B.Name = "btJD2B";
            this.btJD2B.Click += new System.EventHandler(this.btPoint_Click);
            // 
            // btJD2A
            // 
            this.btJD2A.AsSwitch = false;
            this.btJD2A.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btJD2A.ButtonBackground")));
            this.btJD2A.ButtonBorder = true;
            this.btJD2A.ButtonBorderColor = System.Drawing.Color.Black;
            this.btJD2A.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btJD2A.ButtonBorderWidth = 1;
            this.btJD2A.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btJD2A.ButtonTransparanceBackground = true;
            this.btJD2A.Checked = false;
            this.btJD2A.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btJD2A.FlatApperance = false;
            resources.ApplyResources(this.btJD2A, "btJD2A");
            this.btJD2A.Name = "btJD2A";
            this.btJD2A.Click += new System.EventHandler(this.btPoint_Click);
            // 
            // btJD1
            // 
            this.btJD1.AsSwitch = false;
            this.btJD1.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btJD1.ButtonBackground")));
            this.btJD1.ButtonBorder = true;
            this.btJD1.ButtonBorderColor = System.Drawing.Color.Black;
            this.btJD1.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btJD1.ButtonBorderWidth = 1;
            this.btJD1.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btJD1.ButtonTransparanceBackground = true;
            this.btJD1.Checked = false;
            this.btJD1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btJD1.FlatApperance = false;
            resources.ApplyResources(this.btJD1, "btJD1");
            this.btJD1.Name = "btJD1";
            this.btJD1.Click += new System.EventHandler(this.btPoint_Click);
            // 
            // pnlResult
            // 
            this.pnlResult.BoardColor = System.Drawing.Color.Black;
            this.pnlResult.BoardLine = true;
            this.pnlResult.Controls.Add(this.btSave);
            this.pnlResult.Controls.Add(this.Reset);
            this.pnlResult.Controls.Add(this.label13);
            this.pnlResult.Controls.Add(this.label14);
            this.pnlResult.Controls.Add(this.tbBP);
            this.pnlResult.Controls.Add(this.tbturna);
            this.pnlResult.Controls.Add(this.tbAB);
            this.pnlResult.Controls.Add(this.tbturnb);
            this.pnlResult.Controls.Add(this.tbAP);
            this.pnlResult.Controls.Add(this.label10);
            this.pnlResult.Controls.Add(this.label17);
            this.pnlResult.Controls.Add(this.tbJD2X);
            this.pnlResult.Controls.Add(this.label15);
            this.pnlResult.Controls.Add(this.tbJD2Y);
            this.pnlResult.Controls.Add(this.label16);
            this.pnlResult.Controls.Add(this.label9);
            this.pnlResult.Controls.Add(this.label11);
            this.pnlResult.Controls.Add(this.tbPE);
            this.pnlResult.Controls.Add(this.label12);
            this.pnlResult.Controls.Add(this.tbAE);
            resources.ApplyResources(this.pnlResult, "pnlResult");
            this.pnlResult.Name = "pnlResult";
            // 
            // btSave
            // 
            this.btSave.AsSwitch = false;
            this.btSave.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btSave.ButtonBackground")));
            this.btSave.ButtonBorder = true;
            this.btSave.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSave.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSave.ButtonBorderWidth = 1;
            this.btSave.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSave.ButtonTransparanceBackground = true;
            this.btSave.Checked = false;
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSave.FlatApperance = false;
            resources.ApplyResources(this.btSave, "btSave");
            this.btSave.Name = "btSave";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // Reset
            // 
            this.Reset.AsSwitch = false;
            this.Reset.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("Reset.ButtonBackground")));
            this.Reset.ButtonBorder = true;
            this.Reset.ButtonBorderColor = System.Drawing.Color.Black;
            this.Reset.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.Reset.ButtonBorderWidth = 1;
            this.Reset.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.Reset.ButtonTransparanceBackground = true;
            this.Reset.Checked = false;
            this.Reset.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Reset.FlatApperance = false;
            resources.ApplyResources(this.Reset, "Reset");
            this.Reset.Name = "Reset";
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // menuSelectPoint
            // 
            this.menuSelectPoint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnGPS,
            this.mnLib,
            this.mnMap});
            this.menuSelectPoint.Popup += new System.EventHandler(this.menuSelectPoint_Popup);
            // 
            // mnGPS
            // 
            resources.ApplyResources(this.mnGPS, "mnGPS");
            this.mnGPS.Click += new System.EventHandler(this.mnGPS_Click);
            // 
            // mnLib
            // 
            resources.ApplyResources(this.mnLib, "mnLib");
            this.mnLib.Click += new System.EventHandler(this.mnLib_Click);
            // 
            // mnMap
            // 
            resources.ApplyResources(this.mnMap, "mnMap");
            this.mnMap.Click += new System.EventHandler(this.mnMap_Click);
            // 
            // frmXuJiaoDian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.pnlResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmXuJiaoDian";
            this.pnlInput.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Degrees and minutes are truncated toward zero and the remainder carries to the next
        /// unit, e.g. 0.5 rad gives 28 deg, 38 min and 52.4031 s, formatted as 28-38-52.4031". Zero
        /// returns an empty string, so a zero turn angle shows only its direction text. For
        /// negative input each part carries its own minus sign.
        /// </summary>
        public static string Rad2DMS(double rad)
        {
            if (rad == 0)
            {
                return "";
            }
            double d = (int)(rad / Math.PI * 180);
            rad = rad - (d / 180) * Math.PI;
            double m = (int)(rad / Math.PI * 180 * 60);
            rad = rad - (m / 180.0 / 60) * Math.PI;
            double s = (rad / Math.PI * 180 * 60 * 60);
            string str = d.ToString("f0") + "-" + m.ToString("f0") + "-" + s.ToString("f4") + "\"";
            return str;
        }
        /// <summary>
        /// Maps -1 to the clockwise text and 1 to the counterclockwise text; any other value,
        /// including 0, gives an empty string.
        /// </summary>
        public static string Direction2Str(double direction)
        {
            if (direction == -1)
                return "顺时针";
            else if (direction == 1)
                return "逆时针";
            else
                return "";
        }

        /// <summary>
        /// Pairs each pick button with its X and Y boxes; GetGroup relies on this array, so it must
        /// be filled before any point button is clicked.
        /// </summary>
        protected override void Initialize()
        {
            groups = new PointControlGroup[4];
            groups[0].ButtonPoint = btJD1;
            groups[0].TextBoxX = tbJD1X;
            groups[0].TextBoxY = tbJD1Y;

            groups[1].ButtonPoint = btJD2A;
            groups[1].TextBoxX = tbJD2AX;
            groups[1].TextBoxY = tbJD2AY;

            groups[2].ButtonPoint = btJD2B;
            groups[2].TextBoxX = tbJD2BX;
            groups[2].TextBoxY = tbJD2BY;

            groups[3].ButtonPoint = btJD3;
            groups[3].TextBoxX = tbJD3X;
            groups[3].TextBoxY = tbJD3Y;

            InitiaNEZ();
        }

        /// <summary>
        /// Setting DialogResult closes the form when it was shown modally.
        /// </summary>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the numeric `data` of the eight input boxes and lets Solve fill every ref output.
        /// </summary>
        private void btXuJiao_Click(object sender, System.EventArgs e)
        {
            //已知坐标
            MyPoint JD1Pt = new MyPoint(tbJD1X.data, tbJD1Y.data);
            MyPoint JD2APt = new MyPoint(tbJD2AX.data, tbJD2AY.data);
            MyPoint JD2BPt = new MyPoint(tbJD2BX.data, tbJD2BY.data);
            MyPoint JD3Pt = new MyPoint(tbJD3X.data, tbJD3Y.data);
            MyPoint JD2Pt = new MyPoint();

            double AP = 0;//求得的量测距离
            double AB = 0;

            double BP = 0;
            double BP1 = 0;

            double PEDistance = 0;
            double PE = 0;

            int TurnA = 0;
            int TurnB = 0;

            double PE2 = 0;

            try
            {
                // The outputs do not map to boxes by name: PE goes to tbAE and PE2 to tbPE. Each
                // turn box combines a direction with an angle: TurnA with BP1 and TurnB with
                // PEDistance.
                XuJiaoGraphic.Solve(JD1Pt, JD2APt, JD2BPt, JD3Pt, ref JD2Pt, ref AB, ref AP, ref BP, ref BP1, ref PEDistance, ref TurnA, ref TurnB, ref PE2, ref PE);

                // btSave_Click saves these coordinates from JD2, so saving needs a successful
                // calculation first.
                JD2.Xyh.x = JD2Pt.X;
                JD2.Xyh.y = JD2Pt.Y;

                tbJD2X.Text = JD2Pt.X.ToString();
                tbJD2Y.Text = JD2Pt.Y.ToString();
                tbAB.Text = AB.ToString();
                tbAP.Text = AP.ToString();
                tbAE.Text = PE.ToString();
                tbPE.Text = PE2.ToString();
                tbBP.Text = BP.ToString();
                tbturna.Text = (Direction2Str(TurnA) + Rad2DMS(BP1));
                tbturnb.Text = (Direction2Str(TurnB) + Rad2DMS(PEDistance));
            }
            catch
            {
                // On any exception the input panel stays visible and btSave keeps its previous
                // state.
                MessageBox.Show("并未求出交会点坐标!");
                return;
            }

            pnlInput.Visible = false;
            pnlResult.Visible = true;
            btSave.Enabled = true;
        }

        /// <summary>
        /// Only switches panels back; inputs and results are left as they are and btSave stays
        /// enabled.
        /// </summary>
        private void Reset_Click(object sender, System.EventArgs e)
        {
            pnlInput.Visible = true;
            pnlResult.Visible = false;
        }

        private void btPoint_Click(object sender, System.EventArgs e)
        {
            // Stores the group before the menu opens, so the menu handlers and DisplayXY know
            // which boxes to fill.
            QUADATIAButton btn = sender as QUADATIAButton;
            point = GetGroup(btn);
            menuSelectPoint.Show(btn, new Point(0, btn.Height));
        }

        /// <summary>
        /// Linear search by reference over `groups`; an unknown button yields a new, empty group
        /// whose fields are unset.
        /// </summary>
        private PointControlGroup GetGroup(QUADATIAButton btn)
        {
            PointControlGroup ctr = new PointControlGroup();
            foreach (PointControlGroup gp in groups)
            {
                if (object.ReferenceEquals(btn, gp.ButtonPoint))
                {
                    ctr = gp;
                    break;
                }
            }
            return ctr;

        }

        private void menuSelectPoint_Popup(object sender, EventArgs e)
        {
            // Checked each time the menu opens, so the GPS item follows the current connection or
            // demo state.
            mnGPS.Enabled = Document.EnvironmentSet.Gps.IsConnected || Document.EnvironmentSet.Gps.IsDemo;
        }

        private void DisplayXY()
        {
            // Writes to the group last chosen by btPoint_Click, with three decimals.
            point.TextBoxX.Text = pt.Xyh.x.ToString("f3");
            point.TextBoxY.Text = pt.Xyh.y.ToString("f3");
        }

        private void mnGPS_Click(object sender, System.EventArgs e)
        {
            // Lowers the height by the current antenna height, then subtracts the project's B, L
            // and H corrections. Both steps happen before projecting to plane coordinates.
            pt.Blh84 = Document.GpsMsg.Position.Data.Blh84;

            pt.Blh84.H -= Document.EnvironmentSet.AntCurrent.AntH;
            pt.Blh84.B -= Document.ProjectData.Regulate.Db;
            pt.Blh84.L -= Document.ProjectData.Regulate.Dl;
            pt.Blh84.H -= Document.ProjectData.Regulate.Dh;

            Document.BLH2XYh(pt.Blh84, ref pt.Xyh);
            // The truckpt offsets are plane-coordinate shifts, so they are subtracted after
            // BLH2XYh.
            pt.Xyh.x -= Document.ProjectData.truckpt.Dx;
            pt.Xyh.y -= Document.ProjectData.truckpt.Dy;
            pt.Xyh.h -= Document.ProjectData.truckpt.Dh;

            DisplayXY();
        }

        private void mnLib_Click(object sender, System.EventArgs e)
        {
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                // Replaces the shared `pt` with the chosen point; DisplayXY reads it next.
                pt = frmPointFromList.Instance.ReturnPt as StorePoint;
                DisplayXY();
            }
        }

        private void mnMap_Click(object sender, System.EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                pt = frmPointFromGraph.Instance.SelectPt as StorePoint;
                DisplayXY();
            }
        }

        protected override void RegistAccelerator()
        {
            this.AddKey(btClose, Keys.Escape, btClose_Click);
        }

        /// <summary>
        /// `pt` holds the most recent menu pick; `JD2` holds the last solved point until it is
        /// saved.
        /// </summary>
        private StorePoint pt = new StorePoint();
        private StorePoint JD2 = new StorePoint();

        private void btSave_Click(object sender, EventArgs e)
        {
            // Returns early unless a successful calculation has enabled saving.
            if (!btSave.Enabled) return;

            // This local `pt` hides the field. It is a temporary point built from the result boxes
            // (height 0) for the editor dialog; only its name and description are copied to JD2.
            StorePoint pt = new StorePoint();
            pt.Xyh.x = double.Parse(tbJD2X.Text);
            pt.Xyh.y = double.Parse(tbJD2Y.Text);
            pt.Xyh.h = 0;
            pt.Solution = (int)frmAverage.Instance.PositionType;
            pt.DiffAge = 0;

            Document.xyh2BLH(pt.Xyh, ref pt.Blh84);

            if (frmStorePointEditor.Instance.ShowDialog(pt, this) != DialogResult.OK) return;

            JD2.Xyh.h = 0;

            Document.xyh2BLH(JD2.Xyh, ref JD2.Blh84);

            JD2.PointName = frmStorePointEditor.Instance.EditPoint.PointName;

            JD2.AntHeight = Document.EnvironmentSet.AntCurrent.AntH;
            JD2.Description = frmStorePointEditor.Instance.EditPoint.Description;

            DateTime dtNow = DateTime.Now;
            // Uses fresh GPS time truncated to whole seconds if available, otherwise the local
            // clock; both StoreTime entries get the same text.
            if (Document.GpsMsg.Time.GetNew)
            {
                DateTime gpsTime = Document.GpsMsg.Time.Data;
                dtNow = new DateTime(gpsTime.Year, gpsTime.Month, gpsTime.Day, gpsTime.Hour, gpsTime.Minute, gpsTime.Second);
            }
            JD2.StoreTime[0] = JD2.StoreTime[1] = dtNow.ToString("yyyy-MM-dd HH:mm:ss");

            // The point is added to the in-memory list and appended to the file. A new JD2 is then
            // created so the stored object is not changed by later calculations.
            Document.ProjectData.ListStore.Add(JD2);
            Document.ProjectData.ListStore.AppendFile(JD2);
            JD2 = new StorePoint();

            Document.GpsMsg.Position.GetNew = false;
            btSave.Enabled = false;
        }

        private void InitiaNEZ()
        {
            // With IsShowXYH the first group of labels shows the east (X) caption and the second
            // the north (Y) caption; otherwise the captions are swapped.
            if (Document.SurveySet.IsShowXYH)
            {
                this.label19.Text = this.label1.Text = this.label2.Text = this.label8.Text = "东(X)";
                this.label18.Text = this.label7.Text = this.label3.Text = this.label5.Text = "北(Y)";
            }
            else
            {
                label19.Text = this.label1.Text = this.label2.Text = this.label8.Text = "北(Y)";
                label18.Text = this.label7.Text = this.label3.Text = this.label5.Text = "东(X)";
            }
        }

        private PointControlGroup[] groups;
        /// <summary>
        /// Group selected by the last point-button click; used by DisplayXY.
        /// </summary>
        private PointControlGroup point;
   
    }
}
