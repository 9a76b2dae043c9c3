/*
 * Collects one segment's horizontal distance and slope as text, optionally prefilled by the
 * two-argument constructor. It returns both values unchanged through read-only properties. The
 * dialog closes only when the OK or Cancel handler sets DialogResult, reached by a click or by
 * Return and Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 横断面模板一段：水平距离和横坡，以文字交给 ctlTransect 的左右列表。
    /// </summary>
    public class frmTransectEditor : FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label labelDist;
        private QUADATIA.UI.Controls.QUADATIATextBox tbDist;
        private System.Windows.Forms.Label labelSlope;
        private QUADATIA.UI.Controls.QUADATIATextBox tbSlope;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCancel;

        public frmTransectEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Edits an existing segment with its distance and slope text.
        /// </summary>
        public frmTransectEditor(string dist, string slope)
            : this()
        {
            // No parsing happens here; the boxes show the given text as it is.
            this.tbDist.Text = dist;
            this.tbSlope.Text = slope;
        }

        /// <summary>
        /// Dist and Slope read the boxes' current text, so they return the last contents whichever
        /// button closed the dialog; numeric conversion is left to the caller.
        /// </summary>
        public string Dist
        {
            get { return this.tbDist.Text; }
        }

        public string Slope
        {
            get { return this.tbSlope.Text; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; the button's own DialogResult is None.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void RegistAccelerator()
        {
            this.AddKey(this.buttonOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            this.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransectEditor));
            this.lableCaption = new System.Windows.Forms.Label();
            this.labelDist = new System.Windows.Forms.Label();
            this.tbDist = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labelSlope = new System.Windows.Forms.Label();
            this.tbSlope = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // labelDist
            // 
            resources.ApplyResources(this.labelDist, "labelDist");
            this.labelDist.Name = "labelDist";
            // 
            // tbDist
            // 
            resources.ApplyResources(this.tbDist, "tbDist");
            this.tbDist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbDist.CaptionText = null;
            this.tbDist.InputType = QUADATIA.UI.InputType.Double;
            this.tbDist.Name = "tbDist";
            // 
            // labelSlope
            // 
            resources.ApplyResources(this.labelSlope, "labelSlope");
            this.labelSlope.Name = "labelSlope";
            // 
            // tbSlope
            // 
            resources.ApplyResources(this.tbSlope, "tbSlope");
            this.tbSlope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSlope.CaptionText = null;
            this.tbSlope.InputType = QUADATIA.UI.InputType.Double;
            this.tbSlope.Name = "tbSlope";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = null;
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.FlatApperance = false;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AsSwitch = false;
            this.buttonCancel.ButtonBackground = null;
            this.buttonCancel.ButtonBorder = true;
            this.buttonCancel.ButtonBorderColor = System.Drawing.Color.White;
            this.buttonCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCancel.ButtonBorderWidth = 1;
            this.buttonCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCancel.ButtonTransparanceBackground = true;
            this.buttonCancel.Checked = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.FlatApperance = false;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // frmTransectEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tbSlope);
            this.Controls.Add(this.labelSlope);
            this.Controls.Add(this.tbDist);
            this.Controls.Add(this.labelDist);
            this.Controls.Add(this.lableCaption);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmTransectEditor";
            this.ResumeLayout(false);
        }
    }
}
