/*
 * A modal dialog for editing the road cross-section survey settings kept in Document.MySet: the
 * station, the station interval, the left and right widths, the angle and a defined flag. Instance
 * lazily creates one shared form, and the constructor sets KeepWhenClosing on it. ShowDialog(boss)
 * stores the boss, reloads every field from the settings through Initialize and then shows the
 * form modally. The plus and minus buttons step the station by the interval. OK writes every value
 * back to the settings and closes with OK, while Cancel closes without writing anything.
 */
namespace ElviTor
{
    using ElviTor.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.UI;
    using QUADATIA.UI.Controls;

    public class frmCrossSectionSurveyStation : FormEx
    {
        private IContainer components = null;
        private CheckBox cbIsCrossSectionDefined;
        /// <summary>
        /// Holds the form that Instance returns; it is created on the first access.
        /// </summary>
        private static frmCrossSectionSurveyStation s_Instance;
        private QUADATIAButton btCancel;
        private QUADATIAButton btOK;
        private QUADATIAButton btStationMinus;
        private QUADATIAButton btStationPlus;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label8;
        private QUADATIA.UI.Controls.GroupBox groupBox1;
        private QUADATIA.UI.Controls.GroupBox groupBox2;
        private QUADATIATextBox tbAngle;
        private QUADATIATextBox tbRoadCrossSectionWidthLeft;
        private QUADATIATextBox tbRoadCrossSectionWidthRight;
        private QUADATIATextBox tbStation;
        private QUADATIATextBox tbStationInterval;

        public static frmCrossSectionSurveyStation Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new frmCrossSectionSurveyStation();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Initialize runs before every display, so the fields show the current settings rather
        /// than text typed on an earlier visit.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            base.Boss = boss;
            this.Initialize();
            return base.ShowDialog();
        }

        public frmCrossSectionSurveyStation()
        {
            this.InitializeComponent();
            base.KeepWhenClosing = true;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The station is left unchanged unless both boxes parse as doubles; for example, a station
        /// of 100 with an interval of 20 becomes 80.
        /// </summary>
        private void btStationMinus_Click(object sender, EventArgs e)
        {
            double num, num2;
            if (!double.TryParse(this.tbStation.Text, out num) || !double.TryParse(this.tbStationInterval.Text, out num2))
            {
                return;
            }
            num -= num2;
            this.tbStation.Text = num.ToString();
        }

        /// <summary>
        /// Mirrors the minus handler: a station of 100 with an interval of 20 becomes 120.
        /// </summary>
        private void btStationPlus_Click(object sender, EventArgs e)
        {
            double num, num2;
            if (!double.TryParse(this.tbStation.Text, out num) || !double.TryParse(this.tbStationInterval.Text, out num2))
            {
                return;
            }
            num += num2;
            this.tbStation.Text = num.ToString();
        }

        /// <summary>
        /// The empty check covers only four text boxes; the angle is taken from tbAngle.data, not
        /// parsed from its text. If any of the four is empty, a warning is shown and the result is
        /// Cancel, so nothing is saved. If a parse throws, the catch shows a message and leaves
        /// DialogResult unset, so the dialog stays open. Any settings assigned before the failing
        /// parse keep their new values.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (((this.tbStation.Text.Length == 0) || (this.tbStationInterval.Text.Length == 0)) || ((this.tbRoadCrossSectionWidthLeft.Text.Length == 0) || (this.tbRoadCrossSectionWidthRight.Text.Length == 0)))
                {
                    MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
                    base.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    Document.MySet.RoadCrossSectionSurveyStation = double.Parse(this.tbStation.Text);
                    Document.MySet.RoadCrossSectionSurveyStationInterval = double.Parse(this.tbStationInterval.Text);
                    Document.MySet.RoadCrossSectionWidthLeft = double.Parse(this.tbRoadCrossSectionWidthLeft.Text);
                    Document.MySet.RoadCrossSectionWidthRight = double.Parse(this.tbRoadCrossSectionWidthRight.Text);
                    Document.MySet.RoadCrossSectionAngle = this.tbAngle.data;
                    Document.MySet.IsCrossSectionDefined = this.cbIsCrossSectionDefined.Checked;
                    base.DialogResult = DialogResult.OK;
                }
            }
            catch
            {
                MessageBox.Show(Resources.Msg_InvalidInput);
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

        /// <summary>
        /// The station is prefilled as the stored station plus the interval, so a stored 1000 with
        /// an interval of 25 shows 1025, proposing the next station.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            double num = Document.MySet.RoadCrossSectionSurveyStation + Document.MySet.RoadCrossSectionSurveyStationInterval;
            this.tbStation.Text = num.ToString();
            this.tbStationInterval.Text = Document.MySet.RoadCrossSectionSurveyStationInterval.ToString();
            this.tbRoadCrossSectionWidthLeft.Text = Document.MySet.RoadCrossSectionWidthLeft.ToString();
            this.tbRoadCrossSectionWidthRight.Text = Document.MySet.RoadCrossSectionWidthRight.ToString();
            this.tbAngle.Text = Document.MySet.RoadCrossSectionAngle.ToString();
            this.cbIsCrossSectionDefined.Checked = Document.MySet.IsCrossSectionDefined;
        }

        /// <summary>
        /// The station box, interval box and step buttons sit in groupBox1, and the two width boxes
        /// sit in groupBox2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossSectionSurveyStation));
            this.label2 = new System.Windows.Forms.Label();
            this.btStationPlus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btStationMinus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbStationInterval = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbStation = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbRoadCrossSectionWidthRight = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.tbRoadCrossSectionWidthLeft = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbAngle = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbIsCrossSectionDefined = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new QUADATIA.UI.Controls.GroupBox();
            this.groupBox2 = new QUADATIA.UI.Controls.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.btStationPlus.AsSwitch = false;
            this.btStationPlus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btStationPlus.ButtonBackground")));
            this.btStationPlus.ButtonBorder = true;
            this.btStationPlus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btStationPlus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btStationPlus.ButtonBorderWidth = 1;
            this.btStationPlus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btStationPlus.ButtonTransparanceBackground = true;
            this.btStationPlus.Checked = false;
            this.btStationPlus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btStationPlus.FlatApperance = false;
            resources.ApplyResources(this.btStationPlus, "btStationPlus");
            this.btStationPlus.Name = "btStationPlus";
            this.btStationPlus.Click += new System.EventHandler(btStationPlus_Click);
            this.btStationMinus.AsSwitch = false;
            this.btStationMinus.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btStationMinus.ButtonBackground")));
            this.btStationMinus.ButtonBorder = true;
            this.btStationMinus.ButtonBorderColor = System.Drawing.Color.Black;
            this.btStationMinus.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btStationMinus.ButtonBorderWidth = 1;
            this.btStationMinus.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btStationMinus.ButtonTransparanceBackground = true;
            this.btStationMinus.Checked = false;
            this.btStationMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btStationMinus.FlatApperance = false;
            resources.ApplyResources(this.btStationMinus, "btStationMinus");
            this.btStationMinus.Name = "btStationMinus";
            this.btStationMinus.Click += new System.EventHandler(btStationMinus_Click);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.tbStationInterval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStationInterval.CaptionText = "";
            this.tbStationInterval.data = 0.0;
            this.tbStationInterval.InputType = QUADATIA.UI.InputType.Integer;
            resources.ApplyResources(this.tbStationInterval, "tbStationInterval");
            this.tbStationInterval.Max = 0.0;
            this.tbStationInterval.Min = 0.0;
            this.tbStationInterval.Name = "tbStationInterval";
            this.tbStationInterval.Sign = true;
            this.tbStationInterval.Tag = null;
            this.tbStation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbStation.CaptionText = "";
            this.tbStation.data = 0.0;
            this.tbStation.InputType = QUADATIA.UI.InputType.Integer;
            resources.ApplyResources(this.tbStation, "tbStation");
            this.tbStation.Max = 0.0;
            this.tbStation.Min = 0.0;
            this.tbStation.Name = "tbStation";
            this.tbStation.Sign = true;
            this.tbStation.Tag = null;
            this.tbRoadCrossSectionWidthRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRoadCrossSectionWidthRight.CaptionText = "";
            this.tbRoadCrossSectionWidthRight.data = 0.0;
            this.tbRoadCrossSectionWidthRight.InputType = QUADATIA.UI.InputType.Integer;
            resources.ApplyResources(this.tbRoadCrossSectionWidthRight, "tbRoadCrossSectionWidthRight");
            this.tbRoadCrossSectionWidthRight.Max = 0.0;
            this.tbRoadCrossSectionWidthRight.Min = 0.0;
            this.tbRoadCrossSectionWidthRight.Name = "tbRoadCrossSectionWidthRight";
            this.tbRoadCrossSectionWidthRight.Sign = true;
            this.tbRoadCrossSectionWidthRight.Tag = null;
            this.tbRoadCrossSectionWidthLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbRoadCrossSectionWidthLeft.CaptionText = "";
            this.tbRoadCrossSectionWidthLeft.data = 0.0;
            this.tbRoadCrossSectionWidthLeft.InputType = QUADATIA.UI.InputType.Integer;
            resources.ApplyResources(this.tbRoadCrossSectionWidthLeft, "tbRoadCrossSectionWidthLeft");
            this.tbRoadCrossSectionWidthLeft.Max = 0.0;
            this.tbRoadCrossSectionWidthLeft.Min = 0.0;
            this.tbRoadCrossSectionWidthLeft.Name = "tbRoadCrossSectionWidthLeft";
            this.tbRoadCrossSectionWidthLeft.Sign = true;
            this.tbRoadCrossSectionWidthLeft.Tag = null;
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
            this.btOK.Tag = "OK";
            this.btOK.Click += new System.EventHandler(buttonOK_Click);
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
            this.btCancel.Tag = "Cancel";
            this.btCancel.Click += new System.EventHandler(btCancel_Click);
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.tbAngle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbAngle.CaptionText = "";
            this.tbAngle.data = 90.0;
            this.tbAngle.InputType = QUADATIA.UI.InputType.Integer;
            resources.ApplyResources(this.tbAngle, "tbAngle");
            this.tbAngle.Max = 0.0;
            this.tbAngle.Min = 0.0;
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Sign = true;
            this.tbAngle.Tag = "DDD.MMSSSSS";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.cbIsCrossSectionDefined, "cbIsCrossSectionDefined");
            this.cbIsCrossSectionDefined.Name = "cbIsCrossSectionDefined";
            this.groupBox1.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox1.Controls.Add(this.btStationPlus);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btStationMinus);
            this.groupBox1.Controls.Add(this.tbStationInterval);
            this.groupBox1.Controls.Add(this.tbStation);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox2.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox2.Controls.Add(this.tbRoadCrossSectionWidthLeft);
            this.groupBox2.Controls.Add(this.tbRoadCrossSectionWidthRight);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.cbIsCrossSectionDefined);
            base.Controls.Add(this.tbAngle);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.MaximizeBox = false;
            base.Name = "frmCrossSectionSurveyStation";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Return runs the OK handler and Escape runs the Cancel handler, the same handlers as the
        /// two buttons.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(this.btOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            base.AddKey(this.btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
        }
    }
}
