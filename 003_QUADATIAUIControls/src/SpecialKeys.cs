/*
 * Defines three keyboard keys. Two switch the owning Keyboard between its alphabet and numeric
 * layouts, and one sends a minus character to it. Each reaches the keyboard through the inherited
 * parent field. The alphabet key also draws its own engraved face while the keyboard is in
 * numbers-only mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace QUADATIA.UI.Controls
{
    internal class ToAlphabetKey : BordedTextKey
    {
        public ToAlphabetKey(int x, int y, int width, int height, Keyboard kbd) : base(x, y, width, height, kbd, Lang.GetUIText(3586))
        {
            // XOR with 0xffffff inverts the red, green and blue bytes and keeps alpha; for example
            // a base of (16, 82, 181) gives text (239, 173, 74).
            textColor = Color.FromArgb(baseColor.ToArgb() ^ 0xffffff);
        }
        public override void KeyPress()
        {
            parent.Type = Keyboard.KeyboardType.Alphabet;
        }
        /// <summary>
        /// Matches the label's case to the keyboard's UpperCase state on every draw, then calls
        /// CalculateSize before sz and szBorder are used.
        /// </summary>
        public override void DrawKeySurface(Graphics g)
        {
            if (parent != null)
            {
                if (parent.UpperCase)
                {
                    _text = _text.ToUpper();
                }
                else
                    _text = _text.ToLower();
                CalculateSize();
                // In numbers-only mode the key is drawn here instead of by the base class: a white
                // pass, then a grey pass one pixel up and left, giving an engraved outline and
                // label.
                if (parent.NumOnly)
                {
                    Drawing.Border.FillShadowBorder(g, Color.FromArgb(208, 208, 208), new Point(0, 0), Size, true);
                    Rectangle rc = new Rectangle((Size.Width - szBorder.Width) / 2, (Size.Height - szBorder.Height) / 2, szBorder.Width, szBorder.Height);
                    float x = (Size.Width - sz.Width) / 2f, y = (Size.Height - sz.Height) / 2f;
                    Pen p = new Pen(Color.White);
                    SolidBrush b = new SolidBrush(Color.White);
                    g.DrawRectangle(p, rc);
                    g.DrawString(_text, textFont, b, x, y);
                    rc.X--;
                    rc.Y--;
                    x--;
                    y--;
                    p.Color = Color.FromArgb(128, 128, 128);
                    b.Color = Color.FromArgb(128, 128, 128);
                    g.DrawRectangle(p, rc);
                    g.DrawString(_text, textFont, b, x, y);
                    p.Dispose();
                    b.Dispose();
                    return;
                }
            }
            base.DrawKeySurface(g);
        }
    }
    internal class ToNumbersKey : BordedTextKey
    {
        public ToNumbersKey(int x, int y, int width, int height, Keyboard kbd) : base(x, y, width, height, kbd, Lang.GetUIText(3596))
        {
            textColor = Color.FromArgb(baseColor.ToArgb() ^ 0xffffff);
        }
        public override void KeyPress()
        {
            // Only switches the keyboard layout; unlike NegtiveKey it does not call the base
            // KeyPress.
            parent.Type = Keyboard.KeyboardType.Numberic;
        }
    }
    internal class NegtiveKey : TextKey
    {
        public NegtiveKey(int x, int y, int width, int height, Keyboard kbd) : base(x, y, width, height, kbd, "\u258e")
        {
        }
        public override void KeyPress()
        {
            // Runs the base key handling first, then reports a '-' character to the keyboard as a
            // key press.
            base.KeyPress();
            if (parent != null)
            {
                parent.KeyClicked(new KeyPressEventArgs('-'));
            }
        }
    }
}
