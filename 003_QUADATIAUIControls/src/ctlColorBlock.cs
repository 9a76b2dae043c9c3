/*
 * Paints a block filled with BackColor and framed by a black outer line and a white inner line.
 * Each paint goes into a bitmap the size of the control, which is then copied to the screen in one
 * DrawImage call. OnPaintBackground is left empty, so the default background erase does not run
 * before it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public class ctlColorBlock : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
        public ctlColorBlock()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image img = new System.Drawing.Bitmap(this.Width, this.Height);
            Graphics g1 = Graphics.FromImage(img);
            using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(this.BackColor))
            {
                g1.FillRectangle(sb, this.ClientRectangle);
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black))
                {
                    // Width-1 and Height-1 keep the one-pixel outline inside the bitmap; the white
                    // frame is inset by one pixel on every side, which is why its size is reduced
                    // by 3.
                    g1.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    pen.Color = System.Drawing.Color.White;
                    g1.DrawRectangle(pen, 1, 1, this.Width - 3, this.Height - 3);
                }
            }
            g.DrawImage(img, 0, 0);
            img.Dispose();
            g1.Dispose();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }
    }
}
