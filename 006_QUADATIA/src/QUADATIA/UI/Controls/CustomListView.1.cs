using System.Collections.Generic;
using System.Drawing;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 用于描述自绘控件的内部对象Item
    /// </summary>
    public class CustomListViewItem
    {
        /// <summary>
        /// Null until set. The content and selection drawing index it for every column, so it must
        /// be filled before the item is added.
        /// </summary>
        List<subItem> subItems = null;

        public List<subItem> SubItems
        {
            get { return subItems; }
            set { subItems = value; }
        }

        string text = string.Empty;

        /// <summary>
        /// The control does not draw this; it draws only SubItems.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// OnContentChanged does not read this; only DrawContentArea compares it with the control's
        /// BackColor.
        /// </summary>
        private Color backColor = Color.Empty;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

    }
    /// <summary>
    /// 用于自绘控件的内部对象Item
    /// </summary>
    public class subItem
    {
        public subItem()
        {
        }
        public subItem(string text, int width)
        {
            this.text = text;
            this.width = width;
        }
        string text = string.Empty;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The default of 30 pixels is not multiplied by scale. The same type serves as column
        /// header and as cell, and only the header widths decide the layout.
        /// </summary>
        int width = 30;

        public int Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
