/*
 * A Shift key that latches: each press toggles a checked state and sets the keyboard's UpperCase
 * flag to match. While checked, the Pressing override forces the pressed look whatever value is
 * assigned, and drags are ignored, so the key stays visibly down until pressed again. The arrow is
 * drawn at fixed offsets from the key's corner rather than centred, with a wider horizontal and
 * smaller vertical offset in landscape mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    class ShiftKey : Key
    {
        private bool _checked = false;
        /// <summary>
        /// Built once, when the class is first used, from Keyboard.scale at that time; the 28 by 12
        /// outline fits inside the 29 by 13 bitmap that DrawKeySurface creates.
        /// </summary>
        static Point[] points = new Point[]{
			new Point((int)(14*Keyboard.scale), 0),
			new Point(0, (int)(7*Keyboard.scale)),
			new Point((int)( 8*Keyboard.scale), (int)(7 *Keyboard.scale)),
			new Point((int)( 8*Keyboard.scale), (int)(12*Keyboard.scale)),
			new Point((int)(20*Keyboard.scale), (int)(12*Keyboard.scale)),
			new Point((int)(20*Keyboard.scale), (int)(7 *Keyboard.scale)),
		    new Point((int)(28*Keyboard.scale), (int)(7 *Keyboard.scale))
		};

        private int xOff = (int)(8 * Keyboard.scale);
        private int yOff = (int)(8 * Keyboard.scale);

        public ShiftKey(int x, int y, int width, int height, Keyboard kbd)
            : base(x, y, width, height, kbd)
        {
            if (kbd.LandscapeMode)
            {
                xOff = (int)(16 * Keyboard.scale);
                yOff = (int)(5 * Keyboard.scale);
            }
        }

        public override bool Pressing
        {
            get
            {
                return base.Pressing;
            }
            set
            {
                // KeyUp assigns false, but while checked the key stays pressed until KeyPress
                // unchecks it and the next assignment releases it.
                if (_checked)
                    base.Pressing = true;
                else
                    base.Pressing = value;
            }
        }

        public override void DrawKeySurface(Graphics g)
        {
            Image img = new Bitmap((int)(29 * Keyboard.scale), (int)(13 * Keyboard.scale));
            Graphics bg = Graphics.FromImage(img);
            bg.Clear(baseColor);
            // XOR with 0x00FFFFFF inverts red, green and blue and keeps alpha, so the arrow
            // contrasts with the key colour.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(baseColor.ToArgb() ^ 0x00FFFFFF)))
            {
                bg.FillPolygon(brush, points);
            }
            g.DrawImage(img, offset + xOff, offset + yOff);
            bg.Dispose();
            img.Dispose();
        }

        public override void KeyPress()
        {
            this._checked = !this._checked;
            parent.UpperCase = _checked;
        }

        public override void OnMouseDrag(MouseEventArgs e)
        {
            if (!this._checked == true)
                base.OnMouseDrag(e);
        }
    }
}
