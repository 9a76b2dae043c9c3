/*
 * Borderless prompt that takes a value in tbCutOff, typed directly or entered through MyInputBox,
 * which quadatiaButton1 opens. The constructor records the virtual keyboard setting and turns it
 * off; OnClosing writes the recorded value back, so it stays off only while this form is open.
 * OnLoad centres the form over the parent, or over the primary screen's working area when there is
 * none, and the Paint handler draws its shadow border. Yes returns OK only for the exact text "0";
 * Cancel always returns Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.UI;
using QUADATIA.UI.Drawing;

namespace ElviTor
{
    /// <summary>
    /// 输入框类型
    /// </summary>
    public class frmInputBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Form parentForm;
        private bool isUsingKeybord;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.Label lblTitle;
        private QUADATIATextBox tbCutOff;
        private ImageButton btnCancel;
        private ImageButton btnYes;
        private QUADATIAButton quadatiaButton1;
        #region 界面
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frmParent"></param>
        public frmInputBox(System.Windows.Forms.Form frmParent)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            this.InitializeComponent();
            parentForm = frmParent;
            // The current setting must be captured before the next line overwrites it; OnClosing
            // restores it.
            isUsingKeybord = Document.EnvironmentSet.IsUsingVirtualKeyBoard;
            Document.EnvironmentSet.IsUsingVirtualKeyBoard = false;
        }
        /// <summary>
        /// 确定当前的窗体位置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            Rectangle r;
            if (parentForm != null)
            {
                r = new Rectangle(parentForm.Left, parentForm.Top, parentForm.Width, parentForm.Height);
            }
            else
            {
                r = Screen.PrimaryScreen.WorkingArea;
            }
            // Centres within r: with a parent at Left 100 and 800 wide and this form 300 wide,
            // Left = (800 - 300) / 2 + 100 = 350; Top is worked out the same way.
            this.Left = (r.Width - this.Width) / 2 + r.Left;
            this.Top = (r.Height - this.Height) / 2 + r.Top;
            base.OnLoad(e);
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Restores the keyboard setting captured in the constructor before the form closes.
            Document.EnvironmentSet.IsUsingVirtualKeyBoard = isUsingKeybord;
            base.OnClosing(e);
        }
        #endregion
        #region 绘图
        /// <summary>
        /// Paint事件
        /// </summary>
        private void frmMsgBox_Paint(object sender, PaintEventArgs e)
        {
            // The form has no system border, so its visible outline comes from this call.
            Border.DrawShadowBorder(e.Graphics, new Point(0, 0), Size, Color.LightGray, true);
        }
        #endregion
        #region 消息循环处理
        private void btnYes_Click(object sender, EventArgs e)
        {
            // Any other text, such as "0.0" or an empty box, leaves DialogResult unset and the
            // form stays open.
            if (this.tbCutOff.Text == "0")
            {
                DialogResult = DialogResult.OK;
            }
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void quadatiaButton1_Click(object sender, System.EventArgs e)
        {
            // These properties are set on every click before showing, with the parent form passed
            // as Boss.
            MyInputBox.CaptionText = "";
            MyInputBox.IsShowPanelNumeric = true;
            MyInputBox.InputType = InputType.TD;
            MyInputBox.Boss = parentForm;
            // Only an OK result copies the entered text into tbCutOff; cancelling leaves the box
            // unchanged.
            if (MyInputBox.ShowDialog() == DialogResult.OK)
            {
                this.tbCutOff.Text = MyInputBox.InputText;
            }
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInputBox));
            this.labelMsg = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbCutOff = new QUADATIATextBox();
            this.btnCancel = new ImageButton();
            this.btnYes = new ImageButton();
            this.quadatiaButton1 = new QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.ForeColor = Color.Black;
            this.labelMsg.Name = "labelMsg";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // tbCutOff
            // 
            this.tbCutOff.CaptionText = "";
            this.tbCutOff.data = 0D;
            resources.ApplyResources(this.tbCutOff, "tbCutOff");
            this.tbCutOff.InputType = InputType.TD;
            this.tbCutOff.Max = double.MaxValue;
            this.tbCutOff.Min = -2147483648D;
            this.tbCutOff.Name = "tbCutOff";
            this.tbCutOff.Sign = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Black;
            this.btnCancel.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnCancel.ButtonStyle = ImageButton.ButtonStyleType.Rectangle;
            this.btnCancel.ChangeCheckWhenClick = true;
            this.btnCancel.Checked = false;
            this.btnCancel.DrawFocusLine = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ImageAlign = ImageButton.Align.Center;
            this.btnCancel.ImageDisabled = null;
            this.btnCancel.ImageEnabled = null;
            this.btnCancel.ImageSize = new Size(0, 0);
            this.btnCancel.IsCheckButton = false;
            this.btnCancel.MoveText = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedColorForSingleBorder = Color.LightCyan;
            this.btnCancel.Space = 2;
            this.btnCancel.TransparenceImage = false;
            this.btnCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // btnYes
            // 
            this.btnYes.BorderColor = Color.Black;
            this.btnYes.BorderStyle = ImageButton.BorderStyleType.Single;
            this.btnYes.ButtonStyle = ImageButton.ButtonStyleType.Rectangle;
            this.btnYes.ChangeCheckWhenClick = true;
            this.btnYes.Checked = false;
            this.btnYes.DrawFocusLine = true;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.ImageAlign = ImageButton.Align.Center;
            this.btnYes.ImageDisabled = null;
            this.btnYes.ImageEnabled = null;
            this.btnYes.ImageSize = new Size(0, 0);
            this.btnYes.IsCheckButton = false;
            this.btnYes.MoveText = true;
            this.btnYes.Name = "btnYes";
            this.btnYes.PressedColorForSingleBorder = Color.LightCyan;
            this.btnYes.Space = 2;
            this.btnYes.TransparenceImage = false;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // quadatiaButton1
            // 
            this.quadatiaButton1.AsSwitch = false;
            this.quadatiaButton1.ButtonBackground = ((Image)(resources.GetObject("quadatiaButton1.ButtonBackground")));
            this.quadatiaButton1.ButtonBorder = true;
            this.quadatiaButton1.ButtonBorderColor = Color.Black;
            this.quadatiaButton1.ButtonBorderPressedColor = Color.Black;
            this.quadatiaButton1.ButtonBorderWidth = 1;
            this.quadatiaButton1.ButtonPressedColor = Color.LightBlue;
            this.quadatiaButton1.ButtonTransparanceBackground = true;
            this.quadatiaButton1.Checked = false;
            this.quadatiaButton1.DialogResult = DialogResult.None;
            this.quadatiaButton1.FlatApperance = false;
            resources.ApplyResources(this.quadatiaButton1, "quadatiaButton1");
            this.quadatiaButton1.Name = "quadatiaButton1";
            this.quadatiaButton1.Click += new EventHandler(this.quadatiaButton1_Click);
            // 
            // frmInputBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(189, 239, 255);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.quadatiaButton1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.tbCutOff);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.labelMsg);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputBox";
            this.Paint += new PaintEventHandler(this.frmMsgBox_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
