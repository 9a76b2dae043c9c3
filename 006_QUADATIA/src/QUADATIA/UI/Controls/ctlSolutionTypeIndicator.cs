/*
 * Draws a small status indicator: an icon chosen by SolutionTypeLevel on the left, and to its
 * right a text label from the resources above a rounded DifferentialAge value. All drawing happens
 * in OnPaintBackground, which renders into a cached bitmap the size of the control and copies it
 * to the screen in one call. For levels 2 to 4, each paint advances Convergence, so repeated
 * repaints cycle a ring through large, small and absent. The property setters only store values; a
 * repaint has to be triggered elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public class ctlSolutionTypeIndicator : Control
    {
        #region 成员变量
        /// <summary>
        /// 解状态等级
        /// </summary>
        public int _mSolutionTypeLevel = 5;

        /// <summary>
        /// Kept between paints and recreated only when the control size changes.
        /// </summary>
        private Bitmap bufferBmp = null;
        /// <summary>
        /// Replaced on every DrawData call, where the previous instance is disposed.
        /// </summary>
        private Font font = new Font("微软雅黑", 8, FontStyle.Regular);

        private IContainer components = null;
       
        #endregion
        #region 构造函数与外部读写属性
        /// <summary>
        /// 构造函数
        /// </summary>
        public ctlSolutionTypeIndicator()
        {
            InitializeComponent();
        }
        public int SolutionTypeLevel
        {
            get
            {
                return _mSolutionTypeLevel;
            }
            set
            {
                _mSolutionTypeLevel = value;
            }
        }
        /// <summary>
        /// 收敛标记
        /// </summary>
        public int Convergence;
        public float _DifferentialAge = 0;
        /// <summary>
        /// 差分龄期外部读写属性
        /// </summary>
        public float DifferentialAge
        {
            get
            {
                return _DifferentialAge;
            }
            set
            {
                _DifferentialAge = value;
            }
        }
        #endregion
        #region  绘图函数

        /// <summary>
        /// 背景重绘函数
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (bufferBmp != null)
            {
                // After a resize the old buffer has the wrong size, so it is replaced; a zero
                // width or height makes the Bitmap constructor throw ArgumentException.
                if (bufferBmp.Width != this.Width || bufferBmp.Height != this.Height)
                {
                    bufferBmp.Dispose();
                    bufferBmp = new Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                bufferBmp = new Bitmap(this.Width, this.Height);
            }
            // Everything is composed off-screen and copied in one DrawImage; the base background
            // painting is not called, so Clear with BackColor supplies the background.
            Graphics g = Graphics.FromImage(bufferBmp);
            g.Clear(this.BackColor);
            this.DrawData(g, this.Width, this.Height);
            e.Graphics.DrawImage(this.bufferBmp, 0, 0);
            g.Dispose();
        }
        /// <summary>
        ///绘制
        /// </summary>
        /// <param name="e">画布</param>
        /// <param name="W">宽度</param>
        /// <param name="H">高度</param>
        private void DrawData(Graphics e, int W, int H)
        {
            double scale = 1;
            // On Windows CE every coordinate is multiplied by screen width over 240, e.g. a
            // 480-pixel screen gives 2; elsewhere the layout units are used as pixels.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                scale = Screen.PrimaryScreen.Bounds.Width / 240.0;
            }
            Pen p = new Pen(Color.Black);
            Brush tr = new SolidBrush(Color.White);
            // The icon fits roughly within x 0..16 and y 2..18 in unscaled units, leaving the area
            // from x = 17 for the text.
            switch (_mSolutionTypeLevel)
            {
                case 0:
                    // Level 0 draws a triangle outline with apex (8,4) and base from (2,18) to
                    // (14,18).
                    e.DrawLine(p, (int)(8 * scale), (int)(4 * scale), (int)(2 * scale), (int)(18 * scale));
                    e.DrawLine(p, (int)(8 * scale), (int)(4 * scale), (int)(14 * scale), (int)(18 * scale));
                    e.DrawLine(p, (int)(2 * scale), (int)(18 * scale), (int)(14 * scale), (int)(18 * scale));
                    break;
                case 1:
                    // Crosshair through (8,10) with a small square whose interior is filled white;
                    // levels 2 to 6 reuse the same shapes.
                    e.DrawLine(p, 0, (int)(10 * scale), (int)(16 * scale), (int)(10 * scale));
                    e.DrawLine(p, (int)(8 * scale), (int)(2 * scale), (int)(8 * scale), (int)(18 * scale));
                    e.DrawRectangle(p, (int)(6 * scale), (int)(8 * scale), (int)(4 * scale), (int)(4 * scale));
                    e.FillRectangle(tr, (int)(7 * scale), (int)(9 * scale), (int)(3 * scale), (int)(3 * scale));
                    break;
                case 2:
                case 3:
                case 4:
                    // Convergence 0 draws the 16-unit ring, 1 a 10-unit ring on the same centre,
                    // and 2 or any other value no ring.
                    switch (Convergence)
                    {
                        case 0:
                            e.DrawEllipse(p, 0, (int)(2 * scale), (int)(16 * scale), (int)(16 * scale));
                            break;
                        case 1:
                            e.DrawEllipse(p, (int)(3 * scale), (int)(5 * scale), (int)(10 * scale), (int)(10 * scale));
                            break;
                        case 2:
                            break;
                        default:
                            break;
                    }
                    e.DrawLine(p, 0, (int)(10 * scale), (int)(16 * scale), (int)(10 * scale));
                    e.DrawLine(p, (int)(8 * scale), (int)(2 * scale), (int)(8 * scale), (int)(18 * scale));
                    e.DrawRectangle(p, (int)(6 * scale), (int)(8 * scale), (int)(4 * scale), (int)(4 * scale));
                    e.FillRectangle(tr, (int)(7 * scale), (int)(9 * scale), (int)(3 * scale), (int)(3 * scale));
                    // Advancing here makes the next paint show the next ring state; values at or
                    // above 3 wrap to 0, while a negative value counts up until it reaches the
                    // drawn range.
                    Convergence++;
                    if (Convergence >= 3)
                    {
                        Convergence = 0;
                    }
                    break;
                // Levels 5 and 6 show the ring with crosshair without cycling; level 7 shows the
                // ring alone.
                case 5:
                case 6:
                    e.DrawEllipse(p, 0, (int)(2 * scale), (int)(16 * scale), (int)(16 * scale));
                    e.DrawLine(p, 0, (int)(10 * scale), (int)(16 * scale), (int)(10 * scale));
                    e.DrawLine(p, (int)(8 * scale), (int)(2 * scale), (int)(8 * scale), (int)(18 * scale));
                    e.DrawRectangle(p, (int)(6 * scale), (int)(8 * scale), (int)(4 * scale), (int)(4 * scale));
                    e.FillRectangle(tr, (int)(7 * scale), (int)(9 * scale), (int)(3 * scale), (int)(3 * scale));
                    break;
                case 7:
                    e.DrawEllipse(p, 0, (int)(2 * scale), (int)(16 * scale), (int)(16 * scale));
                    break;
                default:
                    break;
            }
            Brush b = new SolidBrush(Color.Black);
            string mString = "";
            // The old reference is captured before any case replaces font, so it can be disposed
            // after the swap; in the default case font is unchanged and nothing is disposed.
            Font oldFont = font;
            switch (_mSolutionTypeLevel)
            {
                case 0:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_Fix;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 1:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_Int;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 2:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_Float;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 3:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_RTD;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 4:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_WAAS;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 5:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_Unkown;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 6:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_Single;
                    font = new Font("微软雅黑", 8, FontStyle.Regular);
                    break;
                case 7:
                    mString = QUADATIA.UI.Properties.Resources.Txt_Solution_exp_None;
                    // Only level 7 uses the larger 9-point font.
                    font = new Font("微软雅黑", 9, FontStyle.Regular);
                    break;
                default:
                    break;
            }


            if (oldFont != font)
            {
                oldFont.Dispose();
            }
            // The label goes at the top and the age starts at half the control height;
            // ToString("0") rounds, e.g. 3.6 shows as 4.
            e.DrawString(mString, font, b, (int)(17 * scale), 0);
            mString = this.DifferentialAge.ToString("0");
            e.DrawString(mString, font, b, (int)(17 * scale), H / 2);

            // The pen and brushes are created on each call and released here; the Graphics passed
            // in is disposed by the caller.
            p.Dispose();
            b.Dispose();
            tr.Dispose();
        }
        /// <summary>
        /// Attached to Click in InitializeComponent, with an empty body.
        /// </summary>
        private void ctlReceiverBatteryStatusIndicator_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region 组件
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control name and a default 38x38 size, and attaches the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ctlIndicator";
            this.Size = new System.Drawing.Size(38, 38);
            this.Click += new System.EventHandler(this.ctlReceiverBatteryStatusIndicator_Click);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
