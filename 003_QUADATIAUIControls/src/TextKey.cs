/*
 * A key that shows a fixed string centred on its face and shifted by the pressed offset. The text
 * is measured once, in the constructor, through the virtual CalculateSize, which BordedTextKey
 * overrides to size its border. A 1 by 1 bitmap supplies the Graphics needed for measuring.
 */
using System.Drawing;

namespace QUADATIA.UI.Controls
{
    class TextKey : Key
    {
        protected string _text;
        protected Size sz;

        public TextKey(int x, int y, int width, int height, Keyboard kbd, string text)
            : base(x, y, width, height, kbd)
        {
            this._text = text;
            this.CalculateSize();
        }

        protected virtual void CalculateSize()
        {
            Image img = new Bitmap(1, 1);
            Graphics bg = Graphics.FromImage(img);
            sz = bg.MeasureString(_text, parent.Font).ToSize();
            bg.Dispose();
            img.Dispose();
        }

        public override void DrawKeySurface(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                g.DrawString(_text,
                  textFont,
                  brush,
                  (Size.Width - sz.Width) / 2f + offset,
                  (Size.Height - sz.Height) / 2f + offset);
            }
        }
    }
}
