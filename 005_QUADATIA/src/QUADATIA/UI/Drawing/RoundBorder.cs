using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Drawing
{
    /// <summary>
    /// 沿控件边缘画一个圆角边框
    /// </summary>
    public static class RoundBorder
    {
        /// <summary>
        /// The corners are cut by 2 pixels, drawn with lines only as on Windows CE.
        /// </summary>
        public static void DrawBorder(Graphics g, Control control, Color color)
        {
            int r = 2;
            int w = control.Width - 1;
            int h = control.Height - 1;
            using (Pen pen = new Pen(color))
            {
                g.DrawLines(pen, new Point[]
                {
                    new Point(r, 0), new Point(w - r, 0), new Point(w, r),
                    new Point(w, h - r), new Point(w - r, h), new Point(r, h),
                    new Point(0, h - r), new Point(0, r), new Point(r, 0)
                });
            }
        }
    }
}
