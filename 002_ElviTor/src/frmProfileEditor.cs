/*
 * Collects one row of five values as text and returns them unchanged through read-only properties.
 * The caller either uses the empty constructor for a new row or the five-argument one to prefill
 * the boxes, shows the dialog, then reads S, H, i1, i2 and R. Only the OK and Cancel handlers
 * close the dialog, whether they are reached by a click or by the Return and Escape keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 纵断面一行：变坡点桩号、高程、纵坡1(%)、纵坡2(%)、竖曲线半径，均以文字交给 ctlProfile 的列表。
    /// </summary>
    public class frmProfileEditor : FormEx
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label labelS;
        private QUADATIA.UI.Controls.QUADATIATextBox tbS;
        private System.Windows.Forms.Label labelH;
        private QUADATIA.UI.Controls.QUADATIATextBox tbH;
        private System.Windows.Forms.Label labeli1;
        private QUADATIA.UI.Controls.QUADATIATextBox tbi1;
        private System.Windows.Forms.Label labeli2;
        private QUADATIA.UI.Controls.QUADATIATextBox tbi2;
        private System.Windows.Forms.Label labelR;
        private QUADATIA.UI.Controls.QUADATIATextBox tbR;
        private QUADATIA.UI.Controls.QUADATIAButton buttonOK;
        private QUADATIA.UI.Controls.QUADATIAButton buttonCancel;

        /// <summary>
        /// InitializeComponent must run first in every constructor, since the text boxes used by
        /// the properties and by the prefilling constructor are created there.
        /// </summary>
        public frmProfileEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Edits an existing row; the values are the row's cells in column order.
        /// </summary>
        public frmProfileEditor(string s, string h, string i1, string i2, string r)
            : this()
        {
            // No parsing or checking happens here; each box shows the given text as it is.
            this.tbS.Text = s;
            this.tbH.Text = h;
            this.tbi1.Text = i1;
            this.tbi2.Text = i2;
            this.tbR.Text = r;
        }

        /// <summary>
        /// Each property reads its box's Text when called, with no conversion. The result is
        /// whatever the box held at close, whichever button closed it, and any numeric parsing is
        /// left to the caller.
        /// </summary>
        public string S
        {
            get { return this.tbS.Text; }
        }

        public string H
        {
            get { return this.tbH.Text; }
        }

        public string i1
        {
            get { return this.tbi1.Text; }
        }

        public string i2
        {
            get { return this.tbi2.Text; }
        }

        public string R
        {
            get { return this.tbR.Text; }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it; the button's own DialogResult is None,
        /// so this handler decides the result.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Return and Escape are passed to AddKey with the same handlers the buttons' Click events
        /// use, so the keyboard ends the dialog exactly as a click does.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfileEditor));
            this.lableCaption = new System.Windows.Forms.Label();
            this.labelS = new System.Windows.Forms.Label();
            this.tbS = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labelH = new System.Windows.Forms.Label();
            this.tbH = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labeli1 = new System.Windows.Forms.Label();
            this.tbi1 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labeli2 = new System.Windows.Forms.Label();
            this.tbi2 = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.labelR = new System.Windows.Forms.Label();
            this.tbR = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.buttonOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // labelS
            // 
            resources.ApplyResources(this.labelS, "labelS");
            this.labelS.Name = "labelS";
            // 
            // tbS
            // 
            resources.ApplyResources(this.tbS, "tbS");
            this.tbS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbS.CaptionText = null;
            this.tbS.InputType = QUADATIA.UI.InputType.Double;
            this.tbS.Name = "tbS";
            // 
            // labelH
            // 
            resources.ApplyResources(this.labelH, "labelH");
            this.labelH.Name = "labelH";
            // 
            // tbH
            // 
            resources.ApplyResources(this.tbH, "tbH");
            this.tbH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbH.CaptionText = null;
            this.tbH.InputType = QUADATIA.UI.InputType.Double;
            this.tbH.Name = "tbH";
            // 
            // labeli1
            // 
            resources.ApplyResources(this.labeli1, "labeli1");
            this.labeli1.Name = "labeli1";
            // 
            // tbi1
            // 
            resources.ApplyResources(this.tbi1, "tbi1");
            this.tbi1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbi1.CaptionText = null;
            this.tbi1.InputType = QUADATIA.UI.InputType.Double;
            this.tbi1.Name = "tbi1";
            // 
            // labeli2
            // 
            resources.ApplyResources(this.labeli2, "labeli2");
            this.labeli2.Name = "labeli2";
            // 
            // tbi2
            // 
            resources.ApplyResources(this.tbi2, "tbi2");
            this.tbi2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbi2.CaptionText = null;
            this.tbi2.InputType = QUADATIA.UI.InputType.Double;
            this.tbi2.Name = "tbi2";
            // 
            // labelR
            // 
            resources.ApplyResources(this.labelR, "labelR");
            this.labelR.Name = "labelR";
            // 
            // tbR
            // 
            resources.ApplyResources(this.tbR, "tbR");
            this.tbR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbR.CaptionText = null;
            this.tbR.InputType = QUADATIA.UI.InputType.Double;
            this.tbR.Name = "tbR";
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
            // frmProfileEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tbR);
            this.Controls.Add(this.labelR);
            this.Controls.Add(this.tbi2);
            this.Controls.Add(this.labeli2);
            this.Controls.Add(this.tbi1);
            this.Controls.Add(this.labeli1);
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.labelH);
            this.Controls.Add(this.tbS);
            this.Controls.Add(this.labelS);
            this.Controls.Add(this.lableCaption);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmProfileEditor";
            this.ResumeLayout(false);
        }
    }
}
