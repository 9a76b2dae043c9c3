/*
 * A dialog for editing one centerline section, either a straight line or a circular arc, from a
 * start point to an end point with an optional radius and a turn direction, together with two
 * helper types for moving focus between buttons by direction. The constructors fill the coordinate
 * boxes, the radio-button and check-box handlers switch the radius and direction controls on or
 * off, and the OK handler parses the input and writes the public result fields before setting
 * DialogResult. Callers read those fields after the dialog returns OK. DirectionControlCollection
 * maps each button to its neighbours and moves focus from whichever key button currently has it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElviTor.Properties;

namespace ElviTor
{
    public class frmCenterLineEditor3 : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Owns the three buttons built with it, so they are disposed along with it in Dispose.
        /// </summary>
        private IContainer components;
        private Label label9;
        private Label lbDirection;
        private ComboBox comboBoxDirection;
        private CheckBox cbR1;
        private QUADATIA.UI.Controls.QUADATIATextBox textBoxR1;
        private QUADATIA.UI.Controls.QUADATIAButton btCancel;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;
        private Label label6;
        private Label label7;
        private RadioButton rbLine;
        private RadioButton rbCurve;
        private Label label1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbey;
        private QUADATIA.UI.Controls.QUADATIATextBox tbex;
        private Label label2;
        private QUADATIA.UI.Controls.QUADATIAButton btPt;
        private Label label4;
        private Label label3;
        private Label label5;
        private Label label8;
        private Label label10;
        private QUADATIA.UI.Controls.QUADATIATextBox tbfx;
        private QUADATIA.UI.Controls.QUADATIATextBox tbfy;
        /// <summary>
        /// Result fields, written by buttonOK_Click; the coordinates keep the text from the boxes
        /// rather than parsed numbers.
        /// </summary>
        public string Xstart;
        public string Ystart;
        public string Xend;
        public string Yend;
        public string SectionName;
        /// <summary>
        /// R1 and R2 are always set together and hold either a radius as text or "×" for no radius.
        /// </summary>
        public string R1;
        public string R2;
        /// <summary>
        /// Curvature, 1/r; for example r = 200 gives 0.005.
        /// </summary>
        public double K1;
        public double K2;
        /// <summary>
        /// Start azimuth from the line or arc calculation in buttonOK_Click.
        /// </summary>
        public double A;
        /// <summary>
        /// Section length, formatted to three decimals.
        /// </summary>
        public string LS;
        public string Direct;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCenterLineEditor3));
            this.label9 = new System.Windows.Forms.Label();
            this.lbDirection = new System.Windows.Forms.Label();
            this.comboBoxDirection = new System.Windows.Forms.ComboBox();
            this.cbR1 = new System.Windows.Forms.CheckBox();
            this.textBoxR1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rbLine = new System.Windows.Forms.RadioButton();
            this.rbCurve = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbey = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbex = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btPt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbfx = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbfy = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.SuspendLayout();
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lbDirection
            // 
            resources.ApplyResources(this.lbDirection, "lbDirection");
            this.lbDirection.Name = "lbDirection";
            // 
            // comboBoxDirection
            // 
            this.comboBoxDirection.Items.Add(resources.GetString("comboBoxDirection.Items"));
            this.comboBoxDirection.Items.Add(resources.GetString("comboBoxDirection.Items1"));
            resources.ApplyResources(this.comboBoxDirection, "comboBoxDirection");
            this.comboBoxDirection.Name = "comboBoxDirection";
            // 
            // cbR1
            // 
            resources.ApplyResources(this.cbR1, "cbR1");
            this.cbR1.Name = "cbR1";
            this.cbR1.CheckStateChanged += new System.EventHandler(this.cbR1_CheckStateChanged);
            // 
            // textBoxR1
            // 
            this.textBoxR1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxR1.CaptionText = "";
            this.textBoxR1.data = 0D;
            resources.ApplyResources(this.textBoxR1, "textBoxR1");
            this.textBoxR1.InputType = QUADATIA.UI.InputType.Text;
            this.textBoxR1.Max = 0D;
            this.textBoxR1.Min = 0D;
            this.textBoxR1.Name = "textBoxR1";
            this.textBoxR1.Sign = true;
            this.textBoxR1.Tag = "textBoxR1";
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
            this.btCancel.Tag = "btCancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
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
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Tag = "btOK";
            this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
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
            // rbLine
            // 
            resources.ApplyResources(this.rbLine, "rbLine");
            this.rbLine.Name = "rbLine";
            this.rbLine.CheckedChanged += new System.EventHandler(this.rbLine_CheckedChanged);
            // 
            // rbCurve
            // 
            resources.ApplyResources(this.rbCurve, "rbCurve");
            this.rbCurve.Name = "rbCurve";
            this.rbCurve.CheckedChanged += new System.EventHandler(this.rbCurve_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbey
            // 
            this.tbey.CaptionText = null;
            this.tbey.data = 0D;
            resources.ApplyResources(this.tbey, "tbey");
            this.tbey.InputType = QUADATIA.UI.InputType.RealNumber;
            this.tbey.Max = double.MaxValue;
            this.tbey.Min = -2147483648D;
            this.tbey.Name = "tbey";
            this.tbey.Sign = true;
            this.tbey.Tag = "";
            // 
            // tbex
            // 
            this.tbex.CaptionText = null;
            this.tbex.data = 0D;
            resources.ApplyResources(this.tbex, "tbex");
            this.tbex.InputType = QUADATIA.UI.InputType.RealNumber;
            this.tbex.Max = double.MaxValue;
            this.tbex.Min = -2147483648D;
            this.tbex.Name = "tbex";
            this.tbex.Sign = true;
            this.tbex.Tag = "";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btPt
            // 
            this.btPt.AsSwitch = false;
            this.btPt.BackColor = System.Drawing.Color.White;
            this.btPt.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btPt.ButtonBackground")));
            this.btPt.ButtonBorder = true;
            this.btPt.ButtonBorderColor = System.Drawing.Color.Black;
            this.btPt.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btPt.ButtonBorderWidth = 1;
            this.btPt.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btPt.ButtonTransparanceBackground = false;
            this.btPt.Checked = false;
            this.btPt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btPt.FlatApperance = false;
            resources.ApplyResources(this.btPt, "btPt");
            this.btPt.Name = "btPt";
            this.btPt.Click += new System.EventHandler(this.btPt_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbfx
            // 
            this.tbfx.CaptionText = null;
            this.tbfx.data = 0D;
            resources.ApplyResources(this.tbfx, "tbfx");
            this.tbfx.InputType = QUADATIA.UI.InputType.RealNumber;
            this.tbfx.Max = double.MaxValue;
            this.tbfx.Min = -2147483648D;
            this.tbfx.Name = "tbfx";
            this.tbfx.Sign = true;
            this.tbfx.Tag = "textBoxR1";
            // 
            // tbfy
            // 
            this.tbfy.CaptionText = null;
            this.tbfy.data = 0D;
            resources.ApplyResources(this.tbfy, "tbfy");
            this.tbfy.InputType = QUADATIA.UI.InputType.RealNumber;
            this.tbfy.Max = double.MaxValue;
            this.tbfy.Min = -2147483648D;
            this.tbfy.Name = "tbfy";
            this.tbfy.Sign = true;
            this.tbfy.Tag = "textBoxR1";
            // 
            // frmCenterLineEditor3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tbfy);
            this.Controls.Add(this.tbey);
            this.Controls.Add(this.tbfx);
            this.Controls.Add(this.tbex);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btPt);
            this.Controls.Add(this.rbCurve);
            this.Controls.Add(this.rbLine);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.textBoxR1);
            this.Controls.Add(this.cbR1);
            this.Controls.Add(this.comboBoxDirection);
            this.Controls.Add(this.lbDirection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCenterLineEditor3";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Setting rbLine.Checked runs rbLine_CheckedChanged, which checks cbR1, so the radius box
        /// starts as a disabled "×" and the direction controls start hidden; the start-point boxes
        /// are disabled because the start point comes from the caller.
        /// </summary>
        public frmCenterLineEditor3()
        {
            InitializeComponent();
            this.rbLine.Checked = true;
            this.comboBoxDirection.SelectedIndex = 0;
            this.InitiaNEZ();
            this.tbfx.Enabled = this.tbfy.Enabled = false;
        }

        /// <summary>
        /// Values are formatted with "#0.000", so 12.3456 becomes "12.346"; a section name matching
        /// neither case leaves the line mode set by this().
        /// </summary>
        public frmCenterLineEditor3(string iName, double xstart, double ystart, double xend, double yend, string R, string iDirect)
            : this()
        {
            SectionName = iName;
            R1 = R2 = R;
            Direct = iDirect;
            tbfx.Text = xstart.ToString("#0.000");
            tbfy.Text = ystart.ToString("#0.000");
            tbex.Text = xend.ToString("#0.000");
            tbey.Text = yend.ToString("#0.000");

            switch (SectionName)
            {
                case "直线":
                    this.rbLine.Checked = true;
                    break;
                case "圆曲线":
                    this.rbCurve.Checked = true;
                    break;
            }

            // Runs after the radio button is set because the radio handlers overwrite textBoxR1;
            // for example, checking rbCurve clears the box to "", and only then is R1 written into
            // it.
            if (R1 == "×")
            {
                this.cbR1.Checked = true;
            }
            else
            {
                this.textBoxR1.Text = R1;
            }

            // Any text other than the left-turn value selects index 1.
            if (Direct.Equals("左转"))
            {
                this.comboBoxDirection.SelectedIndex = 0;
            }
            else
            {
                this.comboBoxDirection.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Used for a new section whose start point is already known; the rest of the form keeps
        /// the defaults from this().
        /// </summary>
        public frmCenterLineEditor3(double xstart, double ystart)
            : this()
        {
            tbfx.Text = xstart.ToString("#0.000");
            tbfy.Text = ystart.ToString("#0.000");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.rbLine.Checked)
                    SectionName = "直线";
                else
                    SectionName = "圆曲线";

                Xstart = tbfx.Text;
                Ystart = tbfy.Text;
                Xend = tbex.Text;
                Yend = tbey.Text;
                // r1 stays 0 when there is no radius; the chord check below is skipped in that
                // case because R1 is "×".
                double r1 = 0;
                if (textBoxR1.Text == "×")
                {
                    R1 = R2 = "×";
                    K1 = K2 = 0;
                }
                else
                {
                    // R1 is rewritten from the parsed number, so the text can change form, for
                    // example "150.0" becomes "150".
                    r1 = double.Parse(textBoxR1.Text);
                    if (r1 != 0)
                    {
                        K1 = K2 = 1.0 / r1;

                    }
                    R1 = R2 = r1.ToString();
                }
                // A chord cannot be longer than the diameter: with r1 = 50 and d = 120, 120 > 100,
                // so the input is rejected and the dialog stays open.
                double d = CoordinateGeometry.Geometry.Distance(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend));
                if (this.rbCurve.Checked)
                    if (R1 != "×")
                        if (d > 2 * r1)
                        {
                            MessageBox.Show(Resources.Msg_InvalidInput
                                , Resources.Msg_Title_Warning);
                            return;
                        }


                // Line: straight distance; arc with a radius: arc length from CalArc; arc marked
                // "×": straight distance.
                if (this.rbLine.Checked)
                {
                    LS = CoordinateGeometry.Geometry.Distance(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend)).ToString("#0.000");
                }
                else
                {
                    if (R1 != "×")
                        LS = RoadAlgorithm.RoadSection.CalArc(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend), r1).ToString("f3");
                    else
                        LS = CoordinateGeometry.Geometry.Distance(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend)).ToString("#0.000");
                }

                // f is the turn sign passed to CalAzi, -1 for a left turn and 1 for a right turn.
                int f = 0;
                if (comboBoxDirection.SelectedIndex == 0)
                {
                    Direct = "左转";
                    f = -1;
                }
                else
                {
                    Direct = "右转";
                    f = 1;
                }

                //计算起始方位角
                if (this.rbLine.Checked)
                {
                    // A line takes the azimuth of start to end; an arc gets its start azimuth from
                    // CalAzi using the curvature and turn sign.
                    A = CoordinateGeometry.Geometry.GetAzimuth(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend));
                }
                else
                {
                    A = RoadAlgorithm.RoadSection.CalAzi(double.Parse(Xstart), double.Parse(Ystart), double.Parse(Xend), double.Parse(Yend), K1, f);
                }

                if (this.textBoxR1.Text.Length == 0)
                {
                    MessageBox.Show(Resources.Msg_InvalidInput
                                , Resources.Msg_Title_Warning);
                    return;
                }

                // Reached only when every parse above succeeds; any exception goes to the catch
                // block, which shows a message and leaves the dialog open.
                DialogResult = DialogResult.OK;

            }
            catch
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checking switches the box to Text input so it can hold "×"; unchecking restores
        /// RealNumber input and clears the box for a new radius.
        /// </summary>
        private void cbR1_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.cbR1.Checked)
            {
                this.textBoxR1.InputType = QUADATIA.UI.InputType.Text;
                this.textBoxR1.Text = "×";
                this.textBoxR1.Enabled = false;
            }
            else
            {
                this.textBoxR1.InputType = QUADATIA.UI.InputType.RealNumber;
                this.textBoxR1.Text = "";
                this.textBoxR1.Enabled = true;
            }
        }

        /// <summary>
        /// CheckedChanged fires when the button becomes checked and also when it becomes unchecked,
        /// and this handler does not test Checked.
        /// </summary>
        private void rbLine_CheckedChanged(object sender, EventArgs e)
        {
            cbR1.Enabled = false;
            // When this changes cbR1's state, it also triggers cbR1_CheckStateChanged, which sets
            // the box to "×" and switches its input type.
            cbR1.Checked = true;
            this.textBoxR1.Text = "×";
            textBoxR1.Enabled = false;
            comboBoxDirection.Enabled = false;
            this.comboBoxDirection.Visible = false;
            this.lbDirection.Visible = false;
        }

        private void rbCurve_CheckedChanged(object sender, EventArgs e)
        {
            cbR1.Enabled = true;
            cbR1.Checked = false;
            this.textBoxR1.Text = "";
            textBoxR1.Enabled = true;
            comboBoxDirection.Enabled = true;
            this.comboBoxDirection.Visible = true;
            this.lbDirection.Visible = true;
        }

        /// <summary>
        /// Fills only the end point from the chosen point; buttonOK_Click reads Xend and Yend again
        /// from the boxes.
        /// </summary>
        private void btPt_Click(object sender, EventArgs e)
        {
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                tbex.Text = Xend = frmPointFromList.Instance.ReturnPt.Xyh.x.ToString("#0.000");
                tbey.Text = Yend = frmPointFromList.Instance.ReturnPt.Xyh.y.ToString("#0.000");
            }
        }

        /// <summary>
        /// Return acts as OK and Escape as Cancel, registered through the FormEx base.
        /// </summary>
        protected override void  RegistAccelerator()
        {
            base.AddKey(this.btOK, Keys.Return, this.buttonOK_Click);
            base.AddKey(this.btCancel, Keys.Escape, this.btCancel_Click);
        }

        /// <summary>
        /// Label texts depend on IsShowXYH; label4 and label10 show the X caption, and label2 and
        /// label5 show the Y caption.
        /// </summary>
        private void InitiaNEZ()
        {
            this.label4.Text = this.label10.Text = NEZcoordinate.XtoN(Document.SurveySet.IsShowXYH);
            this.label2.Text = this.label5.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
        }
    }

    /// <summary>
    /// 上下左右 控件管理器
    /// </summary>
    public class DirectionControl
    {
        /// <summary>
        /// The button this entry describes; a null neighbour means focus does not move in that
        /// direction.
        /// </summary>
        public QUADATIA.UI.Controls.QUADATIAButton Me
        {
            get { return _me; }
            set { _me = value; }
        }
        public QUADATIA.UI.Controls.QUADATIAButton Left
        {
            get { return _left; }
            set { _left = value; }
        }
        public QUADATIA.UI.Controls.QUADATIAButton Right
        {
            get { return _right; }
            set { _right = value; }
        }
        public QUADATIA.UI.Controls.QUADATIAButton Up
        {
            get { return _up; }
            set { _up = value; }
        }
        public QUADATIA.UI.Controls.QUADATIAButton Down
        {
            get { return _down; }
            set { _down = value; }
        }

        private QUADATIA.UI.Controls.QUADATIAButton _me;
        private QUADATIA.UI.Controls.QUADATIAButton _left;
        private QUADATIA.UI.Controls.QUADATIAButton _right;
        private QUADATIA.UI.Controls.QUADATIAButton _up;
        private QUADATIA.UI.Controls.QUADATIAButton _down;
        /// <summary>
        /// me must not be null because it is the key used by DirectionControlCollection; any
        /// neighbour may be null.
        /// </summary>
        public DirectionControl(QUADATIA.UI.Controls.QUADATIAButton me
            , QUADATIA.UI.Controls.QUADATIAButton up
            , QUADATIA.UI.Controls.QUADATIAButton down
            , QUADATIA.UI.Controls.QUADATIAButton left
            , QUADATIA.UI.Controls.QUADATIAButton right
            )
        {
            if (me == null)
                throw new NullReferenceException("DirectionControl.Me不能为空");
            _me = me;
            _left = left;
            _right = right;
            _up = up;
            _down = down;
        }

    }
    /// <summary>
    /// Maps each button to its neighbour entry; adding a button that is already present throws, as
    /// Dictionary does for duplicate keys.
    /// </summary>
    public class DirectionControlCollection : Dictionary<QUADATIA.UI.Controls.QUADATIAButton, DirectionControl>
    {
        public void Add(QUADATIA.UI.Controls.QUADATIAButton me
            , QUADATIA.UI.Controls.QUADATIAButton up
            , QUADATIA.UI.Controls.QUADATIAButton down
            , QUADATIA.UI.Controls.QUADATIAButton left
            , QUADATIA.UI.Controls.QUADATIAButton right)
        {
            base.Add(me,new DirectionControl(me,up,down,left,right));
        }
        /// <summary>
        /// Looks up the entry for the button that has focus and moves focus to its left neighbour
        /// if there is one; with an empty collection, SelectedControl is null and the indexer
        /// throws.
        /// </summary>
        public void GoLeft(object sender, EventArgs e)
        {
            if (this[this.SelectedControl].Left != null)
            {
                this.SelectedControl = this[this.SelectedControl].Left;
            }
        }
        public void GoRight(object sender, EventArgs e)
        {
            if (this[this.SelectedControl].Right != null)
            {
                this.SelectedControl = this[this.SelectedControl].Right;
            }
        }
        public void GoUp(object sender, EventArgs e)
        {
            if (this[this.SelectedControl].Up != null)
            {
                this.SelectedControl = this[this.SelectedControl].Up;
            }
        }
        public void GoDown(object sender, EventArgs e)
        {
            if (this[this.SelectedControl].Down != null)
            {
                this.SelectedControl = this[this.SelectedControl].Down;
            }
        }
        /// <summary>
        /// Returns the focused key, or the first key if none has focus. For example, with keys A,
        /// B, C and B focused, last becomes A and then B, and C leaves it as B; it returns null
        /// only when the collection is empty.
        /// </summary>
        public QUADATIA.UI.Controls.QUADATIAButton SelectedControl
        {
            get {
                QUADATIA.UI.Controls.QUADATIAButton last = null;
                foreach (QUADATIA.UI.Controls.QUADATIAButton item in this.Keys)
                {
                    if (last == null||item.Focused)
                    {
                        last = item;
                    }
                }
                return last;
            }
            // Setting moves focus to the button; null is ignored, and nothing is stored.
            set {
                if (value != null)
                    value.Focus();
            }
        }
    }
}
