/*
 * Plain data holder for one cell of the nine-cell menu: a caption, a normal and a pressed image, a
 * pixel position, a grid index and a pressed flag. NinePatchMenu rewrites Top and Left from Index
 * on every paint, and reads Press both to pick the image and to find the selected cell.
 */
using System;
using System.Drawing; 

namespace ElviTor
{
    public class NinePatchItem
    {
        private string _ItemText;
        private Image _Icon;
        private Image _PressIcon;
        private int _Top;
        private int _Left;
        private int _Index;
        private bool _Press;

        public string ItemText
        {
            get { return this._ItemText; }
            set { this._ItemText = value; }
        }
        public Image Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }

        public Image PressIcon
        {
            get { return this._PressIcon; }
            set { this._PressIcon = value; }
        }

        public int Top
        {
            get { return this._Top; }
            set { this._Top = value; }
        }

        public int Left
        {
            get { return this._Left; }
            set { this._Left = value; }
        }

        /// <summary>
        /// Expected to be 0 to 8; the menu takes the row from Index / 3 and the column from Index %
        /// 3.
        /// </summary>
        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; }

        }

        public bool Press
        {
            get { return this._Press; }
            set { this._Press = value; }
        }
    }
}
