/*
 * Draws a text key with a rectangle outline around its text, centred on the key and shifted by the
 * pressed offset like the text. The border size comes from the CalculateSize override, which
 * TextKey's constructor runs right after storing the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    class BordedTextKey : TextKey
    {
        protected Size szBorder;

        public BordedTextKey(int x, int y, int width, int height, Keyboard kbd, string text)
            : base(x, y, width, height, kbd, text)
        {
        }

        public override void DrawKeySurface(Graphics g)
        {
            base.DrawKeySurface(g);

            Rectangle rectBorder = new Rectangle(
              (Size.Width - szBorder.Width) / 2 + offset,
              (Size.Height - szBorder.Height) / 2 + offset,
              szBorder.Width,
              szBorder.Height);

            using (Pen p = new Pen(textColor))
                g.DrawRectangle(p, rectBorder);
        }

        protected override void CalculateSize()
        {
            base.CalculateSize();
            // A 60 by 30 key with text 20 tall gets a 52 by 25 border; when the text is at least
            // as tall as the key, the border height follows the text minus 3.
            if (this.Size.Height > sz.Height)
                szBorder = new Size(Size.Width - 8, Size.Height - 5);
            else
                szBorder = new Size(Size.Width - 8, sz.Height - 3);
        }
    }
}
