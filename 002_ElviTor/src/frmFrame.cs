/*
 * Hosts any caller-supplied control in a borderless dialog that has a caption panel and OK and
 * Cancel buttons, with the control docked to fill the form. The constructor builds the designer
 * layout first and then adds the control, so the control and the panel share the form. Clicking OK
 * or Cancel, or pressing Enter or Escape, sets DialogResult, which ends a modal ShowDialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    public class frmFrame:FormEx
    {
        /// <summary>
        /// The hosted control, fixed by the constructor and exposed read-only through InnerControl
        /// so callers can reach it after the dialog closes.
        /// </summary>
        private Control innerControl;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PanelEx panelEx1;
        public QUADATIAButton btOK;
        public QUADATIAButton btCancel;
        private Label lableCaption;
        /// <summary>
        /// Write-only: the text goes straight into the caption label inside the panel.
        /// </summary>
        public string Caption
        {
            set
            {
                this.lableCaption.Text = value;
            }
        }
        public Control InnerControl
        {
            get
            {
                return this.innerControl;
            }
        }
        public frmFrame(Control ctl)
        {
            InitializeComponent();
            this.innerControl = ctl;
            // The control is checked only after InitializeComponent has run, so a null argument
            // throws after the designer controls already exist.
            if (this.innerControl == null)
            {
                throw new NullReferenceException();
            }
            this.Controls.Add(innerControl);
            innerControl.Show();
            // Brings the control to the front of the z-order before it is set to Fill.
            this.innerControl.BringToFront();
            this.innerControl.Dock = DockStyle.Fill;
        }
        protected override void RegistAccelerator()
        {
            base.AddKey(btOK, Keys.Enter, new EventHandler(this.btOK_Click));
            base.AddKey(btCancel, Keys.Escape, new EventHandler(this.btCancel_Click));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends a modal ShowDialog. Escape and Enter reach the same
            // handlers through RegistAccelerator. Mono closes the form inside the DialogResult
            // setter, so it is set once the OK handlers that callers add (which find this frame
            // through the button's parents) have run.
            this.BeginInvoke(new EventHandler((s, a) => this.DialogResult = DialogResult.OK));
        }

        /// <summary>
        /// Unlike OK, Cancel sets DialogResult immediately rather than deferring it.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFrame));
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lableCaption = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.Tag = "ButtonPanelClosed";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.AsSwitch = false;
            this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
            this.btCancel.ButtonBorder = true;
            this.btCancel.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.btCancel.ButtonBorderWidth = 1;
            this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCancel.ButtonTransparanceBackground = true;
            this.btCancel.Checked = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.FlatApperance = false;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "ButtonPanelClosed";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = false;
            this.panelEx1.Controls.Add(this.lableCaption);
            this.panelEx1.Controls.Add(this.btOK);
            this.panelEx1.Controls.Add(this.btCancel);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // lableCaption
            // 
            resources.ApplyResources(this.lableCaption, "lableCaption");
            this.lableCaption.Name = "lableCaption";
            // 
            // frmFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmFrame";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
