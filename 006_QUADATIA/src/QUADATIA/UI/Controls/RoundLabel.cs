/*
 * Draws a bordered label with its text centred, doing all painting in the background-paint step
 * through an off-screen bitmap while the foreground paint stays empty. Setting Text or BorderColor
 * invalidates the control so the next paint shows the new value.
 */
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 自定义标签类，拥有1个边框。
    /// </summary>
    public class RoundLabel : Control
    {
        #region 成员列表
        /// <summary>
        /// 用于作为双缓冲的Bufer元素
        /// </summary>
        private static Bitmap buffer;

        #endregion

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 边框的颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                this._borderColor = value;
                this.Invalidate();
            }
        }

        #region WinForm方法

        /// <summary>
        /// 重绘控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {

        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (buffer == null)
            {
                buffer = new Bitmap(this.Width, this.Height);
            }
            // A smaller control keeps using the bigger shared bitmap, and only its top-left part
            // reaches the screen.
            if (buffer.Width < this.Width || buffer.Height < this.Height)
            {
                buffer.Dispose();
                buffer = new Bitmap(this.Width, this.Height);
            }
            Graphics g2 = Graphics.FromImage(buffer);
            g2.Clear(this.BackColor);
            RoundBorder.DrawBorder(g2, this, this._borderColor);
            Brush bs = new SolidBrush(this.ForeColor);
            // Measured with the paint event's Graphics and used to centre the text: a
            // 40-pixel-wide string in a 100-pixel control starts at x = 30.
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
            g2.DrawString(this.Text, this.Font, bs, (this.Width - size.Width) / 2, (this.Height - size.Height) / 2);
            bs.Dispose();
            e.Graphics.DrawImage(buffer, 0, 0);
            g2.Dispose();
        }

        #endregion
        private Color _borderColor = Color.Black;

    }
}
