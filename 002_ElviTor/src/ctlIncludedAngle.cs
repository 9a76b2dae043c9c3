/*
 * A user control that takes three plane points A, B and C and computes the included angle at B.
 * Each point's X/Y boxes can be filled from the current GPS fix, from a point picked on a graph
 * dialog, or from a project point list. Initialize enables those source buttons from the GPS state
 * and the project's point counts, and sets the axis captions. Solve, run by its button or the
 * Return key, checks the inputs and rejects degenerate triangles. It then writes the angle, by the
 * law of cosines, into a read-only box.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ElviTor.Properties;
    using QUADATIA.Data;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;

    public class ctlIncludedAngle : UserControlEx
    {
        private QUADATIAButton btnGpsA;
        private QUADATIAButton btnGpsB;
        private QUADATIAButton btnGpsC;
        private QUADATIAButton btnGraphA;
        private QUADATIAButton btnGraphB;
        private QUADATIAButton btnGraphC;
        private QUADATIAButton btnListA;
        private QUADATIAButton btnListB;
        private QUADATIAButton btnListC;
        private ImageButton btnSolve;
        private IContainer components;
        private Label label1;
        private Label label10;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label4;
        private Label label5;
        private PictureBox pictureBox1;
        private QUADATIATextBox TextBoxAX;
        private QUADATIATextBox TextBoxAY;
        private QUADATIATextBox TextBoxBX;
        private QUADATIATextBox TextBoxBY;
        private QUADATIATextBox TextBoxCX;
        private QUADATIATextBox TextBoxCY;
        /// <summary>
        /// Holds the result angle. It is written only by btnSolve_Click, as the raw Math.Acos value
        /// in radians.
        /// </summary>
        private QUADATIATextBox tbAngle;

        public ctlIncludedAngle()
        {
            this.InitializeComponent();
        }

        private void btnGpsA_Click(object sender, EventArgs e)
        {
            // Converts the WGS84 fix to plane coordinates after lowering the height by the current
            // antenna height. Only x and y are kept, so the height only matters if BLH2XYh uses it
            // in the projection. The B and C handlers repeat this for their own boxes.
            BLH position = Document.GpsMsg.Position.Data.Blh84;
            position.H -= Document.EnvironmentSet.AntCurrent.AntH;
            XYH xyh = new XYH();
            Document.BLH2XYh(position, ref xyh);
            this.TextBoxAX.data = xyh.x;
            this.TextBoxAY.data = xyh.y;
        }

        private void btnGpsB_Click(object sender, EventArgs e)
        {
            BLH position = Document.GpsMsg.Position.Data.Blh84;
            position.H -= Document.EnvironmentSet.AntCurrent.AntH;
            XYH xyh = new XYH();
            Document.BLH2XYh(position, ref xyh);
            this.TextBoxBX.data = xyh.x;
            this.TextBoxBY.data = xyh.y;
        }

        private void btnGpsC_Click(object sender, EventArgs e)
        {
            BLH position = Document.GpsMsg.Position.Data.Blh84;
            position.H -= Document.EnvironmentSet.AntCurrent.AntH;
            XYH xyh = new XYH();
            Document.BLH2XYh(position, ref xyh);
            this.TextBoxCX.data = xyh.x;
            this.TextBoxCY.data = xyh.y;
        }

        private void btnGraphA_Click(object sender, EventArgs e)
        {
            // The graph picker is a shared singleton dialog. Its selection is copied only when the
            // user confirms with OK, so cancelling leaves the boxes unchanged.
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxAX.data = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                this.TextBoxAY.data = frmPointFromGraph.Instance.SelectPt.Xyh.y;
            }
        }

        private void btnGraphB_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxBX.data = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                this.TextBoxBY.data = frmPointFromGraph.Instance.SelectPt.Xyh.y;
            }
        }

        private void btnGraphC_Click(object sender, EventArgs e)
        {
            if (frmPointFromGraph.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxCX.data = frmPointFromGraph.Instance.SelectPt.Xyh.x;
                this.TextBoxCY.data = frmPointFromGraph.Instance.SelectPt.Xyh.y;
            }
        }

        private void btnListA_Click(object sender, EventArgs e)
        {
            // The list dialog instance is shared by all six list and graph flows, so the BLH
            // display flag is reset before every show. This keeps the list in plane coordinates,
            // whose X/Y are read back.
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxAX.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                this.TextBoxAY.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
            }
        }

        private void btnListB_Click(object sender, EventArgs e)
        {
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxBX.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                this.TextBoxBY.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
            }
        }

        private void btnListC_Click(object sender, EventArgs e)
        {
            frmPointFromList.Instance.IsShowBLH = false;
            if (frmPointFromList.Instance.ShowDialog(this) == DialogResult.OK)
            {
                this.TextBoxCX.data = frmPointFromList.Instance.ReturnPt.Xyh.x;
                this.TextBoxCY.data = frmPointFromList.Instance.ReturnPt.Xyh.y;
            }
        }

        private void btnSolve_Click(object sender, EventArgs e)
        {
            // Only empty text is rejected here. A box whose text parses to any number passes, and
            // its data value is used as is.
            if (((((this.TextBoxAX.Text.Length == 0) || (this.TextBoxAY.Text.Length == 0)) || ((this.TextBoxBX.Text.Length == 0) || (this.TextBoxBY.Text.Length == 0))) || (this.TextBoxCX.Text.Length == 0)) || (this.TextBoxCY.Text.Length == 0))
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
            }
            else
            {
                // num is |AB|, num2 is |BC| and num3 is |CA|, so num and num2 are the sides
                // meeting at B.
                double num = Math.Sqrt(Math.Pow(this.TextBoxAX.data - this.TextBoxBX.data, 2.0) + Math.Pow(this.TextBoxAY.data - this.TextBoxBY.data, 2.0));
                double num2 = Math.Sqrt(Math.Pow(this.TextBoxBX.data - this.TextBoxCX.data, 2.0) + Math.Pow(this.TextBoxBY.data - this.TextBoxCY.data, 2.0));
                double num3 = Math.Sqrt(Math.Pow(this.TextBoxCX.data - this.TextBoxAX.data, 2.0) + Math.Pow(this.TextBoxCY.data - this.TextBoxAY.data, 2.0));
                // A strict triangle inequality is required on all three sides. Collinear or
                // coincident points make one sum equal the third side and are refused. If A equals
                // B, num is 0 and num3 equals num2, so the first test catches it. This also keeps
                // the divisor below from being zero.
                if (((num + num2) <= num3) || ((num + num3) <= num2))
                {
                    MessageBox.Show(Resources.Msg_InvalidInput);
                }
                else if ((num2 + num3) <= num)
                {
                    MessageBox.Show(Resources.Msg_InvalidInput);
                }
                else
                {
                    // For A(0,1), B(0,0), C(1,0): num=1, num2=1, num3=√2. The cosine is
                    // (1+1−2)/2=0, so the result is π/2 ≈ 1.5708.
                    this.tbAngle.data = Math.Acos((((num2 * num2) + (num * num)) - (num3 * num3)) / ((2.0 * num2) * num));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitiaNEZ()
        {
            // Three labels take a caption from NEZcoordinate.YtoE based on the XYH display
            // setting. The other three switch between X/Y/H and E/N/H wording, with label4 always
            // the first axis and label14 the second.
            this.label10.Text = this.label12.Text = this.label5.Text = NEZcoordinate.YtoE(Document.SurveySet.IsShowXYH);
            if (Document.SurveySet.IsShowXYH)
            {
                this.label4.Text = "测量X";
                this.label14.Text = "测量Y";
                this.label13.Text = "测量H";
            }
            else
            {
                this.label4.Text = "Surv.E";
                this.label14.Text = "Surv.N";
                this.label13.Text = "Surv.H";
            }
        }

        /// <summary>
        /// Gives every coordinate box signed float input with a lower bound of −2147483648. tbAngle
        /// uses unsigned Float input and is read-only. Layout and text come from the resource
        /// manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ctlIncludedAngle));
            this.label12 = new Label();
            this.label13 = new Label();
            this.label10 = new Label();
            this.label14 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.btnGraphC = new QUADATIAButton(this.components);
            this.btnListC = new QUADATIAButton(this.components);
            this.btnGpsC = new QUADATIAButton(this.components);
            this.TextBoxCY = new QUADATIATextBox();
            this.TextBoxCX = new QUADATIATextBox();
            this.btnGraphB = new QUADATIAButton(this.components);
            this.btnListB = new QUADATIAButton(this.components);
            this.btnGpsB = new QUADATIAButton(this.components);
            this.TextBoxBY = new QUADATIATextBox();
            this.TextBoxBX = new QUADATIATextBox();
            this.btnGraphA = new QUADATIAButton(this.components);
            this.btnListA = new QUADATIAButton(this.components);
            this.btnGpsA = new QUADATIAButton(this.components);
            this.TextBoxAY = new QUADATIATextBox();
            this.TextBoxAX = new QUADATIATextBox();
            this.label1 = new Label();
            this.tbAngle = new QUADATIATextBox();
            this.pictureBox1 = new PictureBox();
            this.btnSolve = new ImageButton();
            base.SuspendLayout();
            manager.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            manager.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            manager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            manager.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.btnGraphC.AsSwitch = false;
            this.btnGraphC.ButtonBackground = (Image) manager.GetObject("btnGraphC.ButtonBackground");
            this.btnGraphC.ButtonBorder = true;
            this.btnGraphC.ButtonBorderColor = Color.Gray;
            this.btnGraphC.ButtonBorderPressedColor = Color.Black;
            this.btnGraphC.ButtonBorderWidth = 1;
            this.btnGraphC.ButtonPressedColor = Color.LightBlue;
            this.btnGraphC.ButtonTransparanceBackground = false;
            this.btnGraphC.Checked = false;
            this.btnGraphC.DialogResult = DialogResult.None;
            this.btnGraphC.FlatApperance = false;
            manager.ApplyResources(this.btnGraphC, "btnGraphC");
            this.btnGraphC.Name = "btnGraphC";
            this.btnGraphC.Click += new EventHandler(this.btnGraphC_Click);
            this.btnListC.AsSwitch = false;
            this.btnListC.ButtonBackground = (Image) manager.GetObject("btnListC.ButtonBackground");
            this.btnListC.ButtonBorder = true;
            this.btnListC.ButtonBorderColor = Color.Gray;
            this.btnListC.ButtonBorderPressedColor = Color.Black;
            this.btnListC.ButtonBorderWidth = 1;
            this.btnListC.ButtonPressedColor = Color.LightBlue;
            this.btnListC.ButtonTransparanceBackground = false;
            this.btnListC.Checked = false;
            this.btnListC.DialogResult = DialogResult.None;
            this.btnListC.FlatApperance = false;
            manager.ApplyResources(this.btnListC, "btnListC");
            this.btnListC.Name = "btnListC";
            this.btnListC.Click += new EventHandler(this.btnListC_Click);
            this.btnGpsC.AsSwitch = false;
            this.btnGpsC.ButtonBackground = (Image) manager.GetObject("btnGpsC.ButtonBackground");
            this.btnGpsC.ButtonBorder = true;
            this.btnGpsC.ButtonBorderColor = Color.Gray;
            this.btnGpsC.ButtonBorderPressedColor = Color.Black;
            this.btnGpsC.ButtonBorderWidth = 1;
            this.btnGpsC.ButtonPressedColor = Color.LightBlue;
            this.btnGpsC.ButtonTransparanceBackground = false;
            this.btnGpsC.Checked = false;
            this.btnGpsC.DialogResult = DialogResult.None;
            this.btnGpsC.FlatApperance = false;
            manager.ApplyResources(this.btnGpsC, "btnGpsC");
            this.btnGpsC.Name = "btnGpsC";
            this.btnGpsC.Click += new EventHandler(this.btnGpsC_Click);
            this.TextBoxCY.CaptionText = "";
            this.TextBoxCY.data = 0.0;
            this.TextBoxCY.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxCY, "TextBoxCY");
            this.TextBoxCY.Max = 1.7976931348623157E+308;
            this.TextBoxCY.Min = -2147483648.0;
            this.TextBoxCY.Name = "TextBoxCY";
            this.TextBoxCY.Sign = true;
            this.TextBoxCX.CaptionText = "";
            this.TextBoxCX.data = 0.0;
            this.TextBoxCX.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxCX, "TextBoxCX");
            this.TextBoxCX.Max = 1.7976931348623157E+308;
            this.TextBoxCX.Min = -2147483648.0;
            this.TextBoxCX.Name = "TextBoxCX";
            this.TextBoxCX.Sign = true;
            this.btnGraphB.AsSwitch = false;
            this.btnGraphB.ButtonBackground = (Image) manager.GetObject("btnGraphB.ButtonBackground");
            this.btnGraphB.ButtonBorder = true;
            this.btnGraphB.ButtonBorderColor = Color.Gray;
            this.btnGraphB.ButtonBorderPressedColor = Color.Black;
            this.btnGraphB.ButtonBorderWidth = 1;
            this.btnGraphB.ButtonPressedColor = Color.LightBlue;
            this.btnGraphB.ButtonTransparanceBackground = false;
            this.btnGraphB.Checked = false;
            this.btnGraphB.DialogResult = DialogResult.None;
            this.btnGraphB.FlatApperance = false;
            manager.ApplyResources(this.btnGraphB, "btnGraphB");
            this.btnGraphB.Name = "btnGraphB";
            this.btnGraphB.Click += new EventHandler(this.btnGraphB_Click);
            this.btnListB.AsSwitch = false;
            this.btnListB.ButtonBackground = (Image) manager.GetObject("btnListB.ButtonBackground");
            this.btnListB.ButtonBorder = true;
            this.btnListB.ButtonBorderColor = Color.Gray;
            this.btnListB.ButtonBorderPressedColor = Color.Black;
            this.btnListB.ButtonBorderWidth = 1;
            this.btnListB.ButtonPressedColor = Color.LightBlue;
            this.btnListB.ButtonTransparanceBackground = false;
            this.btnListB.Checked = false;
            this.btnListB.DialogResult = DialogResult.None;
            this.btnListB.FlatApperance = false;
            manager.ApplyResources(this.btnListB, "btnListB");
            this.btnListB.Name = "btnListB";
            this.btnListB.Click += new EventHandler(this.btnListB_Click);
            this.btnGpsB.AsSwitch = false;
            this.btnGpsB.ButtonBackground = (Image) manager.GetObject("btnGpsB.ButtonBackground");
            this.btnGpsB.ButtonBorder = true;
            this.btnGpsB.ButtonBorderColor = Color.Gray;
            this.btnGpsB.ButtonBorderPressedColor = Color.Black;
            this.btnGpsB.ButtonBorderWidth = 1;
            this.btnGpsB.ButtonPressedColor = Color.LightBlue;
            this.btnGpsB.ButtonTransparanceBackground = false;
            this.btnGpsB.Checked = false;
            this.btnGpsB.DialogResult = DialogResult.None;
            this.btnGpsB.FlatApperance = false;
            manager.ApplyResources(this.btnGpsB, "btnGpsB");
            this.btnGpsB.Name = "btnGpsB";
            this.btnGpsB.Click += new EventHandler(this.btnGpsB_Click);
            this.TextBoxBY.CaptionText = "";
            this.TextBoxBY.data = 0.0;
            this.TextBoxBY.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxBY, "TextBoxBY");
            this.TextBoxBY.Max = 1.7976931348623157E+308;
            this.TextBoxBY.Min = -2147483648.0;
            this.TextBoxBY.Name = "TextBoxBY";
            this.TextBoxBY.Sign = true;
            this.TextBoxBX.CaptionText = "";
            this.TextBoxBX.data = 0.0;
            this.TextBoxBX.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxBX, "TextBoxBX");
            this.TextBoxBX.Max = 1.7976931348623157E+308;
            this.TextBoxBX.Min = -2147483648.0;
            this.TextBoxBX.Name = "TextBoxBX";
            this.TextBoxBX.Sign = true;
            this.btnGraphA.AsSwitch = false;
            this.btnGraphA.ButtonBackground = (Image) manager.GetObject("btnGraphA.ButtonBackground");
            this.btnGraphA.ButtonBorder = true;
            this.btnGraphA.ButtonBorderColor = Color.Gray;
            this.btnGraphA.ButtonBorderPressedColor = Color.Black;
            this.btnGraphA.ButtonBorderWidth = 1;
            this.btnGraphA.ButtonPressedColor = Color.LightBlue;
            this.btnGraphA.ButtonTransparanceBackground = false;
            this.btnGraphA.Checked = false;
            this.btnGraphA.DialogResult = DialogResult.None;
            this.btnGraphA.FlatApperance = false;
            manager.ApplyResources(this.btnGraphA, "btnGraphA");
            this.btnGraphA.Name = "btnGraphA";
            this.btnGraphA.Click += new EventHandler(this.btnGraphA_Click);
            this.btnListA.AsSwitch = false;
            this.btnListA.ButtonBackground = (Image) manager.GetObject("btnListA.ButtonBackground");
            this.btnListA.ButtonBorder = true;
            this.btnListA.ButtonBorderColor = Color.Gray;
            this.btnListA.ButtonBorderPressedColor = Color.Black;
            this.btnListA.ButtonBorderWidth = 1;
            this.btnListA.ButtonPressedColor = Color.LightBlue;
            this.btnListA.ButtonTransparanceBackground = false;
            this.btnListA.Checked = false;
            this.btnListA.DialogResult = DialogResult.None;
            this.btnListA.FlatApperance = false;
            manager.ApplyResources(this.btnListA, "btnListA");
            this.btnListA.Name = "btnListA";
            this.btnListA.Click += new EventHandler(this.btnListA_Click);
            this.btnGpsA.AsSwitch = false;
            this.btnGpsA.ButtonBackground = (Image) manager.GetObject("btnGpsA.ButtonBackground");
            this.btnGpsA.ButtonBorder = true;
            this.btnGpsA.ButtonBorderColor = Color.Gray;
            this.btnGpsA.ButtonBorderPressedColor = Color.Black;
            this.btnGpsA.ButtonBorderWidth = 1;
            this.btnGpsA.ButtonPressedColor = Color.LightBlue;
            this.btnGpsA.ButtonTransparanceBackground = false;
            this.btnGpsA.Checked = false;
            this.btnGpsA.DialogResult = DialogResult.None;
            this.btnGpsA.FlatApperance = false;
            manager.ApplyResources(this.btnGpsA, "btnGpsA");
            this.btnGpsA.Name = "btnGpsA";
            this.btnGpsA.Click += new EventHandler(this.btnGpsA_Click);
            this.TextBoxAY.CaptionText = "";
            this.TextBoxAY.data = 0.0;
            this.TextBoxAY.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxAY, "TextBoxAY");
            this.TextBoxAY.Max = 1.7976931348623157E+308;
            this.TextBoxAY.Min = -2147483648.0;
            this.TextBoxAY.Name = "TextBoxAY";
            this.TextBoxAY.Sign = true;
            this.TextBoxAX.CaptionText = "";
            this.TextBoxAX.data = 0.0;
            this.TextBoxAX.InputType = InputType.FloatSign;
            manager.ApplyResources(this.TextBoxAX, "TextBoxAX");
            this.TextBoxAX.Max = 1.7976931348623157E+308;
            this.TextBoxAX.Min = -2147483648.0;
            this.TextBoxAX.Name = "TextBoxAX";
            this.TextBoxAX.Sign = true;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.tbAngle.CaptionText = "";
            this.tbAngle.data = 0.0;
            this.tbAngle.InputType = InputType.Float;
            manager.ApplyResources(this.tbAngle, "tbAngle");
            this.tbAngle.Max = 1.7976931348623157E+308;
            this.tbAngle.Min = -2147483648.0;
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.ReadOnly = true;
            this.tbAngle.Sign = true;
            manager.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.btnSolve.BorderColor = Color.Black;
            this.btnSolve.BorderStyle = ImageButton.BorderStyleType.Static;
            this.btnSolve.ButtonStyle = ImageButton.ButtonStyleType.OrangeStateButton;
            this.btnSolve.ChangeCheckWhenClick = false;
            this.btnSolve.Checked = false;
            this.btnSolve.DrawFocusLine = false;
            this.btnSolve.ImageAlign = ImageButton.Align.Left;
            this.btnSolve.ImageDisabled = null;
            this.btnSolve.ImageEnabled = null;
            this.btnSolve.ImageSize = new Size(0, 0);
            this.btnSolve.IsCheckButton = false;
            manager.ApplyResources(this.btnSolve, "btnSolve");
            this.btnSolve.MoveText = true;
            this.btnSolve.Name = "btnSolve";
            this.btnSolve.PressedColorForSingleBorder = Color.LightCyan;
            this.btnSolve.Space = 2;
            this.btnSolve.TransparenceImage = false;
            this.btnSolve.Click += new EventHandler(this.btnSolve_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.btnSolve);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.tbAngle);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btnGraphC);
            base.Controls.Add(this.btnListC);
            base.Controls.Add(this.btnGpsC);
            base.Controls.Add(this.TextBoxCY);
            base.Controls.Add(this.TextBoxCX);
            base.Controls.Add(this.btnGraphB);
            base.Controls.Add(this.btnListB);
            base.Controls.Add(this.btnGpsB);
            base.Controls.Add(this.TextBoxBY);
            base.Controls.Add(this.TextBoxBX);
            base.Controls.Add(this.btnGraphA);
            base.Controls.Add(this.btnListA);
            base.Controls.Add(this.btnGpsA);
            base.Controls.Add(this.TextBoxAY);
            base.Controls.Add(this.TextBoxAX);
            base.Name = "ctlIncludedAngle";
            manager.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }

        protected override void Initialize()
        {
            base.Initialize();
            // GPS buttons work only while a receiver is connected or demo mode is on. This state
            // is read once, when Initialize runs.
            this.btnGpsA.Enabled = this.btnGpsB.Enabled = this.btnGpsC.Enabled = Document.Gps.IsConnected || Document.Gps.IsDemo;
            // List and graph buttons are enabled only if at least one of the control, stake or
            // store lists holds a point. This gives the pickers something to return.
            this.btnListA.Enabled = this.btnListB.Enabled = this.btnListC.Enabled = this.btnGraphA.Enabled = this.btnGraphB.Enabled = this.btnGraphC.Enabled = (((Document.ProjectData.ListControl.Count > 0) || (Document.ProjectData.ListStake.Count > 0)) || (Document.ProjectData.ListStore.Count > 0));
            this.InitiaNEZ();
        }

        protected override void RegistAccelerator()
        {
            // Binds Return to the same handler as the Solve button, so both paths run identical
            // validation.
            base.AddKey(this.btnSolve, Keys.Return, new EventHandler(this.btnSolve_Click));
        }
    }
}
