/*
 * Shows one character on a key and, when pressed, sends it to the keyboard in the same case the
 * key displays: lower case unless the keyboard's UpperCase flag is set. The text is measured on
 * every draw so it can be centred inside the key, shifted by the pressed offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    class CharKey : Key
    {
        protected char keyValue;

        public CharKey(int x, int y, int width, int height, char key, Keyboard kbd)
            : base(x, y, width, height, kbd)
        {
            this.AssignKeyValue(key);
        }

        public char KeyValue
        {
            get { return this.keyValue; }
        }

        protected void AssignKeyValue(char key)
        {
            int k = Convert.ToInt32(key);
            if (k >= 65 || k <= 90 || k >= 48 || k <= 57 || k == 32 || k == 46)
                this.keyValue = key;
        }
        public override void DrawKeySurface(Graphics g)
        {
            string textToDraw = keyValue.ToString();
            // With no parent keyboard the stored character is drawn unchanged.
            if (parent != null && !parent.UpperCase)
                textToDraw = textToDraw.ToLower();

            Size sizeToDraw = g.MeasureString(textToDraw, textFont).ToSize();

            using (SolidBrush brush = new SolidBrush(textColor))
            {
                g.DrawString(
                  textToDraw,
                  textFont,
                  brush,
                  (Size.Width - sizeToDraw.Width) / 2f + offset,
                  (Size.Height - sizeToDraw.Height) / 2f + offset);
            }
        }
        public override void KeyPress()
        {
            base.KeyPress();
            // The case choice here matches DrawKeySurface, so the character sent is the one the
            // user sees on the key.
            if (parent != null)
                this.parent.KeyClicked(new KeyPressEventArgs((parent.UpperCase) ? keyValue : Char.ToLower(keyValue)));
        }
    }
}
