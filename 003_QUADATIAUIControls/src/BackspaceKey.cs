/*
 * Draws a backspace key as a left-pointing arrow and, when pressed, reports a '<' character to its
 * keyboard, which MyInputBox's keyboard handler treats as backspace. The constructor builds the
 * polygon and its bitmap size once, scaled by Keyboard.scale. It uses a smaller or larger variant
 * depending on whether the key sits on the numeric layout. DrawKeySurface paints the polygon into
 * a bitmap and centres that bitmap on the key.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    class BackspaceKey : Key
    {
        private Point[] points;
        private Size bmpSize;

        public BackspaceKey(int x, int y, int width, int height, Keyboard kbd, bool inNumeric)
            : base(x, y, width, height, kbd)
        {
            // The alphabet variant fits a 16 by 17 box; with a scale of 1.5 the tip lands at (0,
            // 12) and the bitmap becomes 24 by 25, since 25.5 is truncated by the int cast.
            if (!inNumeric)
            {
                this.points = new Point[]{
                                             new Point(0, (int)( 8*Keyboard.scale)),
			                                 new Point((int)( 8*Keyboard.scale), 0),
                                             new Point((int)( 8*Keyboard.scale), (int)( 4*Keyboard.scale)),
                                             new Point((int)(15*Keyboard.scale), (int)( 4*Keyboard.scale)),
                                             new Point((int)(15*Keyboard.scale), (int)(13*Keyboard.scale)),
                                             new Point((int)( 8*Keyboard.scale), (int)(13*Keyboard.scale)),
                                             new Point((int)( 8*Keyboard.scale), (int)(16*Keyboard.scale))
                                         };
                this.bmpSize = new Size((int)(16 * Keyboard.scale), (int)(17 * Keyboard.scale));
            }
            else
            {
                // The numeric variant is the same seven-point arrow drawn larger, inside a 30 by
                // 25 box.
                this.points = new Point[]{
                                             new Point(0, (int)(12 * Keyboard.scale)),
			                                 new Point((int)(12 * Keyboard.scale), 0),
                                             new Point((int)(12 * Keyboard.scale), (int)(6 * Keyboard.scale)),
                                             new Point((int)(29 * Keyboard.scale), (int)(6 * Keyboard.scale)),
                                             new Point((int)(29 * Keyboard.scale), (int)(19 * Keyboard.scale)),
                                             new Point((int)(12 * Keyboard.scale), (int)(19 * Keyboard.scale)),
                                             new Point((int)(12 * Keyboard.scale), (int)(24 * Keyboard.scale))
						                 };
                this.bmpSize = new Size((int)(30 * Keyboard.scale), (int)(25 * Keyboard.scale));
            }
        }

        public override void DrawKeySurface(Graphics g)
        {
            Image img = new Bitmap(bmpSize.Width, bmpSize.Height);
            Graphics bg = Graphics.FromImage(img);
            bg.Clear(baseColor);

            // XOR with 0x00FFFFFF inverts the red, green and blue bytes and keeps alpha, so the
            // arrow contrasts with the key colour; a white key gives a black arrow.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(baseColor.ToArgb() ^ 0x00FFFFFF)))
            {
                bg.FillPolygon(brush, points);
            }

            // Centring example: a 40 wide key with a 16 wide bitmap draws it at x = 12, plus the
            // pressed offset while the key is held.
            g.DrawImage(img,
              (Size.Width - bmpSize.Width) / 2 + offset,
              (Size.Height - bmpSize.Height) / 2 + offset);
            bg.Dispose();
            img.Dispose();
        }

        public override void KeyPress()
        {
            base.KeyPress();
            if (parent != null)
                parent.KeyClicked(new KeyPressEventArgs('<'));
        }
    }
}
