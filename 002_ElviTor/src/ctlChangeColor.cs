/*
 * A color-picker control that keeps one HSB value in hsb and mirrors it across a hue/saturation
 * wheel, a brightness slider, three RGB sliders, a swatch and a hex box. Changes come from three
 * places: wheel drags go through PickColor into SetColor, the brightness slider writes hsb.B, and
 * the RGB sliders rebuild hsb from RGB. OnHSBColorChanged pushes the value back out to every view,
 * flagging the trackers with UnderControl while it assigns their values so their handlers skip
 * recomputing. The Color property converts the stored HSB back to RGB on each read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QUADATIA.UI.Drawing;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 颜色选择控件。
    /// </summary>
    public class ctlChangeColor : UserControlEx
    {
        private System.ComponentModel.IContainer components;
        private ColorWheel picColorWheel;
        private ColorTracker trackBrightness;
        private System.Windows.Forms.Label lblBright;
        private System.Windows.Forms.Label lblDark;
        private System.Windows.Forms.TextBox txtBrightness;
        private ColorTracker trackR;
        private ColorTracker trackG;
        private ColorTracker trackB;
        private System.Windows.Forms.TextBox txtR;
        private System.Windows.Forms.TextBox txtB;
        private System.Windows.Forms.TextBox txtG;
        private System.Windows.Forms.Label lblR;
        private System.Windows.Forms.Label lblG;
        private System.Windows.Forms.Label lblB;
        private TextBox txtHex;
        private ctlColorBlock picColor;

        /// <summary>
        /// True only between a left-button press and any mouse release on the wheel, and it gates
        /// picking during MouseMove.
        /// </summary>
        private bool tracking;
        /// <summary>
        /// The value Color returns and every view is drawn from.
        /// </summary>
        private HSBColor hsb;

        /// <summary>
        /// 释放资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持需要的方法，不能使用代码编辑器修改。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlChangeColor));
            this.picColorWheel = new ColorWheel();
            this.lblBright = new System.Windows.Forms.Label();
            this.lblDark = new System.Windows.Forms.Label();
            this.txtBrightness = new System.Windows.Forms.TextBox();
            this.txtR = new System.Windows.Forms.TextBox();
            this.txtB = new System.Windows.Forms.TextBox();
            this.txtG = new System.Windows.Forms.TextBox();
            this.trackR = new ColorTracker(this.txtR);
            this.trackG = new ColorTracker(this.txtG);
            this.trackB = new ColorTracker(this.txtB);
            this.trackBrightness = new ColorTracker(this.txtBrightness);
            this.lblR = new System.Windows.Forms.Label();
            this.lblG = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.txtHex = new System.Windows.Forms.TextBox();
            this.picColor = new QUADATIA.UI.Controls.ctlColorBlock();
            this.SuspendLayout();
            // 
            // picColorWheel
            // 
            resources.ApplyResources(this.picColorWheel, "picColorWheel");
            this.picColorWheel.Name = "picColorWheel";
            this.picColorWheel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picColorWheel_MouseMove);
            this.picColorWheel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picColorWheel_MouseDown);
            this.picColorWheel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picColorWheel_MouseUp);
            // 
            // lblBright
            // 
            resources.ApplyResources(this.lblBright, "lblBright");
            this.lblBright.Name = "lblBright";
            // 
            // lblDark
            // 
            resources.ApplyResources(this.lblDark, "lblDark");
            this.lblDark.Name = "lblDark";
            // 
            // txtBrightness
            // 
            resources.ApplyResources(this.txtBrightness, "txtBrightness");
            this.txtBrightness.Name = "txtBrightness";
            this.txtBrightness.ReadOnly = true;
            // 
            // txtR
            // 
            resources.ApplyResources(this.txtR, "txtR");
            this.txtR.Name = "txtR";
            this.txtR.ReadOnly = true;
            // 
            // txtB
            // 
            resources.ApplyResources(this.txtB, "txtB");
            this.txtB.Name = "txtB";
            this.txtB.ReadOnly = true;
            // 
            // txtG
            // 
            resources.ApplyResources(this.txtG, "txtG");
            this.txtG.Name = "txtG";
            this.txtG.ReadOnly = true;
            // 
            // trackR
            // 
            this.trackR.LargeChange = 32;
            resources.ApplyResources(this.trackR, "trackR");
            this.trackR.Maximum = 255;
            this.trackR.Name = "trackR";
            this.trackR.TickFrequency = 32;
            this.trackR.ValueChanged += new System.EventHandler(this.trackRGB_ValueChanged);
            // 
            // trackG
            // 
            this.trackG.LargeChange = 32;
            resources.ApplyResources(this.trackG, "trackG");
            this.trackG.Maximum = 255;
            this.trackG.Name = "trackG";
            this.trackG.TickFrequency = 32;
            this.trackG.ValueChanged += new System.EventHandler(this.trackRGB_ValueChanged);
            // 
            // trackB
            // 
            this.trackB.LargeChange = 32;
            resources.ApplyResources(this.trackB, "trackB");
            this.trackB.Maximum = 255;
            this.trackB.Name = "trackB";
            this.trackB.TickFrequency = 32;
            this.trackB.ValueChanged += new System.EventHandler(this.trackRGB_ValueChanged);
            // 
            // trackBrightness
            // 
            this.trackBrightness.LargeChange = 10;
            resources.ApplyResources(this.trackBrightness, "trackBrightness");
            this.trackBrightness.Maximum = 100;
            this.trackBrightness.Name = "trackBrightness";
            this.trackBrightness.TickFrequency = 10;
            this.trackBrightness.ValueChanged += new System.EventHandler(this.trackBrightness_ValueChanged);
            // 
            // lblR
            // 
            resources.ApplyResources(this.lblR, "lblR");
            this.lblR.Name = "lblR";
            // 
            // lblG
            // 
            resources.ApplyResources(this.lblG, "lblG");
            this.lblG.Name = "lblG";
            // 
            // lblB
            // 
            resources.ApplyResources(this.lblB, "lblB");
            this.lblB.Name = "lblB";
            // 
            // txtHex
            // 
            resources.ApplyResources(this.txtHex, "txtHex");
            this.txtHex.Name = "txtHex";
            this.txtHex.ReadOnly = true;
            // 
            // picColor
            // 
            resources.ApplyResources(this.picColor, "picColor");
            this.picColor.Name = "picColor";
            // 
            // ctlChangeColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtBrightness);
            this.Controls.Add(this.lblDark);
            this.Controls.Add(this.picColor);
            this.Controls.Add(this.txtHex);
            this.Controls.Add(this.lblB);
            this.Controls.Add(this.lblG);
            this.Controls.Add(this.lblR);
            this.Controls.Add(this.txtG);
            this.Controls.Add(this.txtB);
            this.Controls.Add(this.txtR);
            this.Controls.Add(this.trackB);
            this.Controls.Add(this.trackG);
            this.Controls.Add(this.trackR);
            this.Controls.Add(this.picColorWheel);
            this.Controls.Add(this.trackBrightness);
            this.Controls.Add(this.lblBright);
            this.Name = "ctlChangeColor";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 获得当前颜色值。
        /// </summary>
        public Color Color
        {
            get
            {
                return HSBColor.ToRGB(hsb);
            }
        }

        /// <summary>
        /// 构造函数。
       /// </summary>
        public ctlChangeColor()
        {
            InitializeComponent();

            // The larger wheel image is paired with PickColor, which scales its 91-pixel center
            // and radius by the same Program.scale.
            if (Program.scale > 1)
            {
                this.picColorWheel.Image = ElviTor.Properties.Resources.picColorWheel_Big;
            }
            else
            {
                this.picColorWheel.Image = ElviTor.Properties.Resources.picColorWheel;
            }
        }

        /// <summary>
        /// 设置颜色。
        /// </summary>
        /// <param name="c">颜色</param>
        /// <param name="sender">消息源</param>
        public void SetColor(Color c, object sender)
        {
            // Passing sender through lets OnHSBColorChanged skip repositioning the wheel when the
            // wheel was the source.
            SetColor(HSBColor.FromRGB(c), sender);
        }

        /// <summary>
        /// 设置颜色。
        /// </summary>
        /// <param name="c">颜色</param>
        /// <param name="sender">消息源</param>
        private void SetColor(HSBColor c, object sender)
        {
            // Runs when any component differs, and also whenever the incoming color has H, S and B
            // all zero, so setting that value refreshes the views even when hsb already holds it.
            if ((c.B == 0 && c.S == 0 && c.H == 0) || (hsb.B != c.B || hsb.S != c.S || hsb.H != c.H))
            {
                hsb = c;
                OnHSBColorChanged(sender);
            }
        }

        /// <summary>
        /// 当HSB颜色值改变时触发的事件。
        /// </summary>
        /// <param name="sender">消息源</param>
        private void OnHSBColorChanged(object sender)
        {
            Color c = HSBColor.ToRGB(hsb);
            this.picColor.BackColor = c;
            this.picColor.Refresh();
            // When the wheel is the source, PickColor has already placed its marker at the exact
            // clicked point.
            if (!(sender is ColorWheel))
            {
                this.picColorWheel.SetPoint(hsb);
            }

            // The trackers are flagged so their ValueChanged handlers do not rebuild hsb from the
            // values assigned below, though trackBrightness's handler still stores its value into
            // hsb.B.
            this.trackBrightness.UnderControl = true;
            this.trackR.UnderControl = true;
            this.trackG.UnderControl = true;
            this.trackB.UnderControl = true;

            // The tracker that raised the change is left unflagged, so any ValueChanged it raises
            // below is handled normally.
            if (sender is ColorTracker)
            {
                ((ColorTracker)sender).UnderControl = false;
            }

            // The slider holds integers 0 to 100, so for example a brightness of 49.6 shows as 50.
            this.trackBrightness.Value = (int)Math.Round(hsb.B);
            this.trackR.Value = c.R;
            this.trackG.Value = c.G;
            this.trackB.Value = c.B;

            // ToArgb gives AARRGGBB and X8 pads it to eight hex digits; Substring(2) drops the
            // alpha, so pure red reads #FF0000.
            this.txtHex.Text = "#" + c.ToArgb().ToString("X8").Substring(2);

            this.trackBrightness.UnderControl = false;
            this.trackR.UnderControl = false;
            this.trackG.UnderControl = false;
            this.trackB.UnderControl = false;
        }

        /// <summary>
        /// 当鼠标在色环控件上按下时触发的事件。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">鼠标事件参数</param>
        private void picColorWheel_MouseDown(object sender, MouseEventArgs e)
        {
            // Brightness is forced to 100 because wheel picks are made at full brightness; that
            // assignment runs trackBrightness_ValueChanged before the pick.
            if (e.Button == MouseButtons.Left)
            {
                tracking = true;
                trackBrightness.Value = 100;
                PickColor(e.X, e.Y);
            }
        }

        /// <summary>
        /// 在色环中拾取颜色。
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param>
        private void PickColor(int x, int y)
        {
            // 需要的坐标为相对于色环中心的坐标
            x -= (int)(91 * Program.scale);
            // 91 scaled pixels is both the wheel's center offset and its radius, so x and y become
            // offsets from the center.
            y -= (int)(91 * Program.scale);

            // 计算距离色环中心的距离
            double r = Math.Sqrt((double)(x * x + y * y));
            // 如果距离小于色环半径
            if (r < 91 * Program.scale)
            {
                // 计算该点所表示的角度
                double t = Math.Atan2(y, x);
                // Atan2 returns -π to π, and adding 2π maps it to 0 to 2π. Screen y grows
                // downward, so at scale 1 a click at (136, 136) gives x=45, y=45, h=45 and
                // s=(int)(63.6/91*100)=69.
                if (t < 0)
                    t += Math.PI * 2;
                // 角度值即为色调值
                int h = (int)(t / (Math.PI * 2) * 360);
                // 距离值即为饱和度值
                int s = (int)Math.Min(100d, (r / (91 * Program.scale) * 100));
                // The marker goes back in control coordinates. Points on or outside the circle are
                // ignored, so dragging off the wheel keeps the last color.
                picColorWheel.SetPoint(new Point(x + (int)(91 * Program.scale), y + (int)(91 * Program.scale)));
                
                // 更新颜色值
                SetColor(HSBColor.FromHSB(h, s, 100), picColorWheel);
            }
        }

        /// <summary>
        /// 当鼠标在色环控件上移动时触发的事件。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">鼠标事件参数</param>
        private void picColorWheel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves pick only after a left press started tracking, and only while that button is
            // still held.
            if (tracking)
            {
                if (e.Button == MouseButtons.Left)
                {
                    PickColor(e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// 当鼠标在色环控件上弹起时触发的事件。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">鼠标事件参数</param>
        private void picColorWheel_MouseUp(object sender, MouseEventArgs e)
        {
            tracking = false;
        }

        /// <summary>
        /// 当亮度滑竿值改变时触发的事件。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void trackBrightness_ValueChanged(object sender, EventArgs e)
        {
            // Stored before the UnderControl check, so programmatic assignments also overwrite
            // hsb.B with the slider's integer value.
            hsb.B = trackBrightness.Value;
            if (!trackBrightness.UnderControl)
            {
                OnHSBColorChanged(sender);
            }
        }

        /// <summary>
        /// 当RGB滑竿值改变时触发的事件。
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void trackRGB_ValueChanged(object sender, EventArgs e)
        {
            ColorTracker tracker = sender as ColorTracker;
            // Programmatic assignments made under the flag are ignored. A null cast still falls
            // through and recomputes.
            if (tracker != null && tracker.UnderControl)
            {
                return;
            }

            // The three sliders together define the color, so hsb is rebuilt from RGB and the
            // wheel is always repositioned here.
            Color c = Color.FromArgb(trackR.Value, trackG.Value, trackB.Value);
            hsb = HSBColor.FromRGB(c);

            this.picColor.BackColor = c;
            this.picColor.Refresh();
            picColorWheel.SetPoint(hsb);
            this.txtHex.Text = "#" + c.ToArgb().ToString("X8").Substring(2);

            // Flagged so the brightness handler only stores the rounded value and does not call
            // OnHSBColorChanged, which would reassign the RGB sliders.
            this.trackBrightness.UnderControl = true;
            trackBrightness.Value = (int)Math.Round(hsb.B);
            this.trackBrightness.UnderControl = false;
        }
    }
}
