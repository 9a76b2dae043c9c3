/*
 * Small button control that draws a downward arrow and, when clicked, shows its ContextMenu below
 * itself. The arrow is pre-rendered into a bitmap in the current colours and redrawn whenever
 * BackColor or ForeColor changes. Mouse events track a pressed state. While pressed, the control
 * paints a shadow border instead of a flat outline and shifts the arrow one pixel down and to the
 * right. OnPaint covers the whole surface, which is why background painting does nothing.
 */
using System;
using QUADATIA.UI.Drawing;
using System.Windows.Forms;
using System.Drawing;
namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 带下拉菜单的快速启动按钮。
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public partial class QuickLaunch : UserControl
    {
        /// <summary>
        /// 快速启动按钮。
        /// </summary>
        public QuickLaunch()
        {
            InitializeComponent();
            // 9x4 pixels matches the centring arithmetic in OnPaint, which subtracts 9 and 4.
            _bmpArrow = new Bitmap(9, 4);
            DrawArrow();
        }

        /// <summary>
        /// 快速启动按钮。
        /// </summary>
        /// <param name="menu">菜单。</param>
        public QuickLaunch(ContextMenu menu)
            : this()
        {
            _menu = menu;
        }

        private ContextMenu _menu;
        private Bitmap _bmpArrow;

        /// <summary>
        /// 菜单。
        /// </summary>
        public ContextMenu Menu
        {
            set { _menu = value; }
            get { return _menu; }
        }

        /// <summary>
        /// 绘制箭头。
        /// </summary>
        private void DrawArrow()
        {
            Graphics g = Graphics.FromImage(_bmpArrow);
            // The colours are baked into the bitmap, so each colour change has to redraw it.
            g.Clear(this.BackColor);

            using (SolidBrush sb = new SolidBrush(this.ForeColor))
            {
                // The rows are 8, 6, 4 and 2 pixels wide, starting at x = 0, 1, 2 and 3, which
                // forms a downward triangle; the ninth column stays background.
                for (int i = 0; i < 4; i++) g.FillRectangle(sb, i, i, 8 - i * 2, 1);
            }
            g.Dispose();
        }

        /// <summary>
        /// 背景颜色。
        /// </summary>
        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
                // The bitmap is redrawn before Invalidate, so the next paint uses the new
                // background.
                DrawArrow();
                this.Invalidate();
            }

            get { return base.BackColor; }
        }

        /// <summary>
        /// 前景颜色。
        /// </summary>
        public override Color ForeColor
        {
            set
            {
                base.ForeColor = value;
                DrawArrow();
                this.Invalidate();
            }

            get { return base.ForeColor; }
        }

        /// <summary>
        /// 有没有被按下。
        /// </summary>
        private bool tapping;
        /// <summary>
        /// 有没有被按下。
        /// </summary>
        private bool Tapping
        {
            set
            {
                // XOR means only a real change of state triggers a repaint. Refresh paints
                // immediately rather than waiting.
                if (tapping ^ value)
                {
                    tapping = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 控件绘制事件。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Centres the arrow; for example, a 25x20 control gives x = 8, y = 8, or 9, 9 while
            // pressed.
            int x = (Width - 9) / 2, y = (Height - 4) / 2;
            if (tapping)
            {
                QUADATIA.UI.Drawing.Border.FillShadowBorder(g, BackColor, new Point(0, 0), this.Size, false);
                x++;
                y++;
            }
            else
            {
                g.Clear(BackColor);

                // The outline uses Width - 1 and Height - 1 so the right and bottom edges fall
                // inside the control.
                using (Pen p = new Pen(ForeColor))
                    g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
            g.DrawImage(_bmpArrow, x, y);

            base.OnPaint(e);
        }

        /// <summary>
        /// 控件背景绘制事件。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// 鼠标按下时触发。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button gives the pressed look.
            Tapping = (e.Button == MouseButtons.Left);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 鼠标松开时触发。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Tapping = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// 鼠标移动时触发。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Dragging outside the control with the button held releases the pressed look, and
            // moving back inside restores it.
            Tapping = (ClientRectangle.Contains(e.X, e.Y)
                && e.Button == MouseButtons.Left);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// 点击时触发。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnClick(EventArgs e)
        {
            if (_menu != null)
            {
                // The menu opens at the bottom-left corner; on Windows CE it opens at the
                // bottom-right, for example at (25, Height) for a width of 25.
                Point p = new Point(0, Height);

                if (Environment.OSVersion.Platform == System.PlatformID.WinCE)
                    p.X = Width;

                _menu.Show(this, p);
            }

            base.OnClick(e);
        }
    }
}
