/*
 * Shows a borderless confirmation dialog before the program quits. Enter or the OK button returns
 * DialogResult.OK, and Escape or Cancel returns DialogResult.Cancel. After the dialog closes, the
 * caller reads IsShutGps and IsShutHPC, which mirror the two check boxes.
 */
namespace ElviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.UI.Controls;

    /// <summary>
    /// 退出确认：OK 退出程序，并按勾选关闭接收机（IsShutGps）和手簿（IsShutHPC）。
    /// </summary>
    public class frmCloseConfirm : FormEx
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The two buttons are created with this container, so Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lableCaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbShutGps;
        private System.Windows.Forms.CheckBox cbShutHPC;
        private QUADATIAButton buttonOK;
        private QUADATIAButton buttonCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCloseConfirm));
            this.lableCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbShutGps = new System.Windows.Forms.CheckBox();
            this.cbShutHPC = new System.Windows.Forms.CheckBox();
            this.buttonOK = new QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbShutGps
            // 
            resources.ApplyResources(this.cbShutGps, "cbShutGps");
            this.cbShutGps.Name = "cbShutGps";
            // 
            // cbShutHPC
            // 
            resources.ApplyResources(this.cbShutHPC, "cbShutHPC");
            this.cbShutHPC.Name = "cbShutHPC";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.AsSwitch = false;
            this.buttonOK.ButtonBackground = null;
            this.buttonOK.ButtonBorder = true;
            this.buttonOK.ButtonBorderColor = Color.White;
            this.buttonOK.ButtonBorderPressedColor = Color.Black;
            this.buttonOK.ButtonBorderWidth = 1;
            this.buttonOK.ButtonPressedColor = Color.LightBlue;
            this.buttonOK.ButtonTransparanceBackground = true;
            this.buttonOK.Checked = false;
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.FlatApperance = false;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AsSwitch = false;
            this.buttonCancel.ButtonBackground = null;
            this.buttonCancel.ButtonBorder = true;
            this.buttonCancel.ButtonBorderColor = Color.White;
            this.buttonCancel.ButtonBorderPressedColor = Color.Black;
            this.buttonCancel.ButtonBorderWidth = 1;
            this.buttonCancel.ButtonPressedColor = Color.LightBlue;
            this.buttonCancel.ButtonTransparanceBackground = true;
            this.buttonCancel.Checked = false;
            this.buttonCancel.DialogResult = DialogResult.None;
            this.buttonCancel.FlatApperance = false;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // frmCloseConfirm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.cbShutHPC);
            this.Controls.Add(this.cbShutGps);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lableCaption);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmCloseConfirm";
            this.ResumeLayout(false);
        }
        #endregion

        public frmCloseConfirm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 退出时同时关闭接收机
        /// </summary>
        public bool IsShutGps
        {
            // Reads the check box directly, so the value is whatever the user left ticked when the
            // dialog closed.
            get { return this.cbShutGps.Checked; }
        }

        /// <summary>
        /// 退出时同时关闭手簿
        /// </summary>
        public bool IsShutHPC
        {
            get { return this.cbShutHPC.Checked; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The button's own DialogResult is None, so this assignment is what ends a modal
            // ShowDialog and returns OK.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void RegistAccelerator()
        {
            // With no control box and no border, these keys and the two buttons are the only ways
            // to close the dialog.
            this.AddKey(this.buttonOK, Keys.Return, new EventHandler(this.buttonOK_Click));
            this.AddKey(this.buttonCancel, Keys.Escape, new EventHandler(this.buttonCancel_Click));
        }
    }
}
