/*
 * A single shared help dialog that lists the icon-bearing command buttons found under a given
 * control. ShowDialog(Control) stores that control in Boss, refills listControls by walking its
 * control tree with Countbuttons, and then shows the dialog modally. If nothing qualifies, it
 * returns None without showing. ShowButtonInfo, called from Initialize after the colour scheme is
 * applied, draws one 22 px row per collected button into a bitmap held by pictureBox1. Because
 * ShowButtonInfo reads listControls, it lists buttons only when it runs after Countbuttons has
 * filled the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public class frmButtonHelper : FormEx
    {
        /// <summary>
        /// Private so that Instance is the only way to obtain the form.
        /// </summary>
        private frmButtonHelper()
        {
            InitializeComponent();

            KeepWhenClosing = true;
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static frmButtonHelper Instance
        {
            get
            {
                // Created on first access and then reused, so listControls and the picture's
                // bitmap persist between showings.
                if (s_Instance == null)
                {
                    s_Instance = new frmButtonHelper();
                }
                return s_Instance;
            }
        }

        private static frmButtonHelper s_Instance;

        /// <summary>
        /// 用来存储命令按钮
        /// </summary>
        List<Control> listControls = new List<Control>();

        protected override void OnLoad(EventArgs e)
        {
            Adjust();

            base.OnLoad(e);

            UnregistMe();
            RegistAccelerator();
            InstallMessageFilter();
        }

        protected override void Initialize()
        {
            base.Initialize();

            ColorSchemes.CurrentScheme.ApplyToControl(this);
            ShowButtonInfo();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Release()
        {
            base.Release();
        }

        protected override void RegistAccelerator()
        {
            // Escape runs the same handler as clicking the close button.
            AddKey(buttonClose, Keys.Escape, buttonClose_Click);
        }

        public DialogResult ShowDialog(Control boss)
        {
            Boss = boss;
            // Clears before counting so buttons from an earlier Boss are not listed twice.
            if (listControls.Count > 0)
                listControls.Clear();
            Countbuttons(Boss);
            if (listControls.Count == 0)
                return DialogResult.None;
            DialogResult result = this.ShowDialog();
            // Cleared after the dialog closes so the shared instance stops referencing the Boss's
            // controls until the next call.
            listControls.Clear();

            return result;
        }

        /// <summary>
        /// 显示功能按钮信息
        /// </summary>
        public void ShowButtonInfo()
        {
            Brush blackBrush = new SolidBrush(Color.Black);
            Font font = new Font("宋体", 10, FontStyle.Regular);
            //计算显示功能区域的高度
            int height = Math.Max(panel1.Height, (listControls.Count + 3) * 22);
            // For 5 buttons, (5+3)*22 = 176, so a 200 px panel gives height 200. When the content
            // is taller than the picture box, the bitmap is 30 px narrower than the panel.
            if (pictureBox1.Image == null)
            {
                if (height > pictureBox1.Height)
                {
                    pictureBox1.Image = new Bitmap(panel1.Width - 30, height);
                }
                else
                {
                    pictureBox1.Image = new Bitmap(panel1.Width, height);
                }
            }
            else
            {
                // An existing bitmap is reused only when its height matches; its width is not
                // compared.
                if (pictureBox1.Image.Height != height)
                {
                    pictureBox1.Image.Dispose();
                    if (height > pictureBox1.Height)
                    {
                        pictureBox1.Image = new Bitmap(panel1.Width - 30, height);
                    }
                    else
                    {
                        pictureBox1.Image = new Bitmap(panel1.Width, height);
                    }
                }
            }
            Graphics g = Graphics.FromImage(pictureBox1.Image);
            // Clearing is needed because a reused bitmap still holds the previous rows.
            g.Clear(BackColor);
            int dY = 2;
            RecursiveDraw(ref dY, g, font, blackBrush);
            // The box is resized to the content height plus 5 and to panel width minus 30,
            // whichever bitmap width was chosen.
            pictureBox1.Height = height + 5;
            pictureBox1.Width = panel1.Width - 30;
            g.Dispose();
            blackBrush.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 统计父容器下的具有图像按钮
        /// </summary>
        /// <param name="host"></param>
        public void Countbuttons(Control host)
        {
            // Recursion happens before the checks on the control itself, so a container's
            // qualifying descendants are added before the container. Hidden or ignored containers
            // are still searched.
            foreach (Control control in host.Controls)
            {
                if (host.Controls.Count > 0)
                {
                    Countbuttons(control);
                }
                if (control.Visible)
                {
                    string tag = control.Tag as string;
                    // Non-string tags count as no tag. The comparison is case-sensitive, so only
                    // exactly "ignore" excludes a control.
                    if (tag == null || string.Compare(tag, "ignore") != 0)
                    {
                        ImageButton imagebtn = control as ImageButton;
                        if (imagebtn != null)
                        {
                            // An ImageButton needs ImageEnabled and the Normal style. Any other
                            // control qualifies only as a QUADATIAButton with a ButtonBackground.
                            if (imagebtn.ImageEnabled != null &&
                                imagebtn.ButtonStyle == ImageButton.ButtonStyleType.Normal)
                            {
                                listControls.Add(imagebtn);
                            }
                        }
                        else
                        {
                            QUADATIAButton zhdbtn = control as QUADATIAButton;
                            if (zhdbtn != null && zhdbtn.ButtonBackground != null)
                            {
                                listControls.Add(zhdbtn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 在图像上绘制按钮图标和命令文字
        /// </summary>
        /// <param name="dY"></param>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="blackBrush"></param>
        public void RecursiveDraw(ref int dY, Graphics g, Font font, Brush blackBrush)
        {
            // Walks the flat collected list in insertion order. dY is passed by ref so the caller
            // sees the final row position.
            foreach (Control control in listControls)
            {
                ImageButton imagebtn = control as ImageButton;
                if (imagebtn != null)
                {
                    // The full source image is scaled into a 20x20 icon at x 10, and the text is
                    // placed at x 50, 4 px lower, to sit beside it.
                    g.DrawImage(imagebtn.ImageEnabled, new Rectangle(10, dY, 20, 20), new Rectangle(0, 0, imagebtn.ImageEnabled.Width, imagebtn.ImageEnabled.Height), GraphicsUnit.Pixel);
                    g.DrawString(imagebtn.Text, font, blackBrush, 50, dY + 4);
                    // The row advances by the drawn 20 px plus 2, which matches the height estimate.
                    dY += 20 + 2;
                }
                else
                {
                    QUADATIAButton zdhbtn = control as QUADATIAButton;
                    if (zdhbtn != null)
                    {
                        g.DrawImage(zdhbtn.ButtonBackground, new Rectangle(10, dY, 20, 20), new Rectangle(0, 0, zdhbtn.ButtonBackground.Width, zdhbtn.ButtonBackground.Height), GraphicsUnit.Pixel);
                        g.DrawString(zdhbtn.Text, font, blackBrush, 50, dY + 4);
                        // Same 22 px step as the ImageButton rows, keeping rows aligned with the
                        // (count + 3) * 22 height estimate.
                        dY += 20 + 2;
                    }
                }
            }
        }

        #region component designer
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private QUADATIAButton buttonClose;
        private Panel panel1;
        private Label label4;
        private Label label6;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmButtonHelper));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClose = new QUADATIAButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.AsSwitch = false;
            this.buttonClose.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonClose.ButtonBackground")));
            this.buttonClose.ButtonBorder = true;
            this.buttonClose.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderWidth = 1;
            this.buttonClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonClose.ButtonTransparanceBackground = true;
            this.buttonClose.Checked = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.FlatApperance = false;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Tag = "是否关闭窗口";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Name = "panel1";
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
            // frmButtonHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmButtonHelper";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
