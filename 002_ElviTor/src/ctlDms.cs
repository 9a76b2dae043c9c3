/*
 * Converts one angle between three forms: radians, decimal degrees and a degrees-minutes-seconds
 * string. Each box's TextChanged handler sets _nType to mark which box was edited last. The button
 * click, or Shift+Enter, then reads that box and writes the other two. _dms holds the radian value
 * and does the DMS formatting and parsing.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.Data;
    using QUADATIA.UI.Controls;

    public class ctlDms : UserControlEx
    {
        /// <summary>
        /// Selects the conversion source: 0 is radians, 1 is degrees, 2 is DMS. It starts at 0, so
        /// a click before any edit converts from the radian box.
        /// </summary>
        private int _nType;
        private IContainer components;
        private Dms _dms = new Dms();
        private Label label1;
        private Label label2;
        private Label label3;
        private QUADATIAButton QUADATIAButton1;
        private QUADATIATextBox textBoxRadian;
        private QUADATIATextBox textBoxAngle;
        private QUADATIATextBox textBoxDMS;

        public ctlDms()
        {
            this.InitializeComponent();
            this.textBoxRadian.TextChanged += new EventHandler(this.textBoxRadian_TextChanged);
            this.textBoxAngle.TextChanged += new EventHandler(this.textBoxAngle_TextChanged);
            this.textBoxDMS.TextChanged += new EventHandler(this.textBoxDMS_TextChanged);
        }

        private void textBoxAngle_TextChanged(object sender, EventArgs e)
        {
            this._nType = 1;
        }

        private void textBoxDMS_TextChanged(object sender, EventArgs e)
        {
            this._nType = 2;
        }

        private void textBoxRadian_TextChanged(object sender, EventArgs e)
        {
            this._nType = 0;
        }

        /// <summary>
        /// Writing the other boxes' Text fires their TextChanged handlers, so after a click _nType
        /// points at the last box written. After case 0, for example, it is 2, and a second click
        /// without an edit converts from the DMS box.
        /// </summary>
        private void QUADATIAButton1_Click(object sender, EventArgs e)
        {
            double num = 0.0;
            switch (this._nType)
            {
                case 0:
                    this._dms.Radian = this.textBoxRadian.data;
                    // The degree box gets the unreduced value: 7 rad shows as about
                    // 401.0704260477.
                    num = this._dms.Radian * 180.0 / 3.1415926535897931;
                    this.textBoxAngle.Text = num.ToString("F10");
                    // The radian value is reduced into a single turn before the DMS text is built,
                    // so 7 rad gives about 0.7168 rad in that box. C# % keeps the dividend's sign,
                    // so negative input stays negative.
                    this._dms.Radian %= 6.2831853071795862;
                    this.textBoxDMS.Text = this._dms.ToString(Dms.StringType.eDMS, false, false);
                    return;

                case 1:
                    this._dms.Radian = (this.textBoxAngle.data * 3.1415926535897931) / 180.0;
                    this.textBoxRadian.Text = this._dms.Radian.ToString("F10");
                    this._dms.Radian %= 6.2831853071795862;
                    this.textBoxDMS.Text = this._dms.ToString(Dms.StringType.eDMS, false, false);
                    return;

                case 2:
                    // DMS input is parsed without being reduced, so a value past 360° is carried
                    // into both other boxes as it stands.
                    this._dms.FromString(this.textBoxDMS.Text, Dms.StringType.eDMS, false);
                    this.textBoxRadian.Text = this._dms.Radian.ToString("F10");
                    num = this._dms.Radian * 180.0 / 3.1415926535897931;
                    this.textBoxAngle.Text = num.ToString("F10");
                    return;
            }
        }

        protected override void RegistAccelerator()
        {
            base.AddKey(this.QUADATIAButton1, Keys.Enter | Keys.Shift, new EventHandler(this.QUADATIAButton1_Click));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlDms));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.QUADATIAButton1 = new QUADATIAButton(this.components);
            this.textBoxRadian = new QUADATIATextBox();
            this.textBoxAngle = new QUADATIATextBox();
            this.textBoxDMS = new QUADATIATextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.QUADATIAButton1, "QUADATIAButton1");
            this.QUADATIAButton1.AsSwitch = false;
            this.QUADATIAButton1.ButtonBackground = null;
            this.QUADATIAButton1.ButtonBorder = true;
            this.QUADATIAButton1.ButtonBorderColor = Color.White;
            this.QUADATIAButton1.ButtonBorderPressedColor = Color.Black;
            this.QUADATIAButton1.ButtonBorderWidth = 1;
            this.QUADATIAButton1.ButtonPressedColor = Color.LightBlue;
            this.QUADATIAButton1.ButtonTransparanceBackground = true;
            this.QUADATIAButton1.Checked = false;
            this.QUADATIAButton1.DialogResult = DialogResult.None;
            this.QUADATIAButton1.FlatApperance = false;
            this.QUADATIAButton1.Name = "QUADATIAButton1";
            this.QUADATIAButton1.Click += new EventHandler(this.QUADATIAButton1_Click);
            resources.ApplyResources(this.textBoxRadian, "textBoxRadian");
            this.textBoxRadian.CaptionText = "";
            this.textBoxRadian.data = 0.0;
            this.textBoxRadian.InputType = QUADATIA.UI.InputType.eNormal;
            this.textBoxRadian.Name = "textBoxRadian";
            this.textBoxRadian.Tag = resources.GetString("textBoxRadian.Tag");
            resources.ApplyResources(this.textBoxAngle, "textBoxAngle");
            this.textBoxAngle.CaptionText = "";
            this.textBoxAngle.data = 0.0;
            this.textBoxAngle.InputType = QUADATIA.UI.InputType.eNormal;
            this.textBoxAngle.Name = "textBoxAngle";
            this.textBoxAngle.Tag = resources.GetString("textBoxAngle.Tag");
            resources.ApplyResources(this.textBoxDMS, "textBoxDMS");
            this.textBoxDMS.CaptionText = "";
            this.textBoxDMS.data = 0.0;
            this.textBoxDMS.InputType = QUADATIA.UI.InputType.eLatitude;
            this.textBoxDMS.Name = "textBoxDMS";
            this.textBoxDMS.Tag = resources.GetString("textBoxDMS.Tag");
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.textBoxAngle);
            base.Controls.Add(this.textBoxDMS);
            base.Controls.Add(this.textBoxRadian);
            base.Controls.Add(this.QUADATIAButton1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "ctlDms";
            base.ResumeLayout(false);
        }
    }
}
