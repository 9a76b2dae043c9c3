/*
 * Holds the row, cell and column-header data for a custom list view, plus the argument type for
 * its selection events. A row keeps its cells as a list of Item objects, which can also be read or
 * replaced as an array. Column headers are subItem objects whose width is multiplied by
 * CustomListView.scale each time it is set. Three List-derived collections hide Add, Remove,
 * RemoveAt, Clear and RemoveAll with new versions that call the base method and then raise a
 * parameterless DataChanged event, so a listener hears about each change made through them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// ListView列表行类
    /// </summary>
    public class CustomListViewItem
    {
        /// <summary>
        /// 行背景色
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
        /// <summary>
        /// 当前行列表可写
        /// </summary>
        public List<Item> SubItems
        {
            get
            {

                return subItems;
            }
        }
        /// <summary>
        /// 当前行列表的数组形式
        /// </summary>
        public Item[] zSubItems
        {
            get
            {
                // ToArray builds a new array on every read. Changing an element's Text changes the
                // shared Item, but resizing the array or replacing its slots leaves the row
                // untouched.
                return subItems.ToArray();
            }
            set
            {
                // The setter replaces all cells: the list is cleared first and the array is then
                // appended in order. A null array makes AddRange throw after the clear, which
                // leaves the row empty.
                SubItems.Clear();
                SubItems.AddRange(value);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public CustomListViewItem()
        {
        }
        /// <summary>
        /// Field initializers run before any constructor body, so subItems already exists when the
        /// one-argument constructor adds its first cell, even though it is declared below that
        /// constructor.
        /// </summary>
        private Color backColor = new Color();
        private List<Item> subItems = new List<Item>();

        /// <summary>
        /// 带一个参数的构造函数
        /// </summary>
        /// <param name="item">行单元列表</param>
        public CustomListViewItem(string item)
        {
            SubItems.Add(new Item(item));
        }

        /// <summary>
        /// 行单元添加操作
        /// </summary>
        /// <param name="value">新添的单元格</param>
        /// <returns>列表个数</returns>
        public int Add(string value)
        {
            SubItems.Add(new Item(value));
            // Returns the cell count after the append, so adding to a row that held one cell
            // returns 2.
            return SubItems.Count;
        }
    }

    public class Item
    {
        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Item() { }
        public Item(string value)
        {
            this.Text = value;
        }
    }

    public class subItem
    {
        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// 单元宽度
        /// </summary>
        private int width = 60;
        public int Width
        {
            get { return width; }
            // Negative widths become 0 before scaling, and the product is truncated toward zero:
            // with a scale of 1.5, setting 45 stores 67. The getter returns the scaled value,
            // while the default of 60 never passes through this setter.
            set 
            {
                if (value < 0)
                    value = 0;
                width = (int)(value * CustomListView.scale); 
            }
        }
        /// <summary>
        /// 列可点击
        /// </summary>
        private bool clickable = true;
        public bool Clickable
        {
            get { return clickable; }
            set { clickable = value; }
        }

        public subItem() { }
        public subItem(string text, int width) 
        {
            this.Text = text;
            this.Width = width;
        }
    }

    /// <summary>
    /// Only the members redeclared with new raise DataChanged, and only when they are called
    /// through this type. Calls made through a List&lt;CustomListViewItem&gt; reference, or through
    /// inherited members such as AddRange and Insert, change the list without raising the event.
    /// </summary>
    public class CustomListViewItemCollection : List<CustomListViewItem>
    {
        //为List的部分方法进行了改写

        /// <summary>
        /// 实现数据改变事件
        /// </summary>
        public event DataChangedEventHandler DataChanged;
        /// <summary>
        /// 数据改变事件委托
        /// </summary>
        public delegate void DataChangedEventHandler();
        public new void Add(CustomListViewItem item)
        {
            base.Add(item);
            // The event fires after the base call has finished, so handlers already see the new
            // contents.
            if (DataChanged != null) DataChanged();
        }

        public new void Remove(CustomListViewItem item)
        {
            base.Remove(item);
            // Fires even when the item was not in the list and nothing was removed.
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAt(int index)
        {
            // An out-of-range index throws from the base call, so no event is raised.
            base.RemoveAt(index);
            if (DataChanged != null) DataChanged();
        }
        public new void Clear()
        {
            base.Clear();
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAll(Predicate<CustomListViewItem> mc)
        {
            // Fires whether the predicate matched any items or none.
            base.RemoveAll(mc);
            if (DataChanged != null) DataChanged();
        }
        public new CustomListViewItem this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // Reading an element raises nothing; only assigning one does.
                base[index] = value;
                if (DataChanged != null) DataChanged();
            }
        }
    }
    public class customList<T> : List<T>
    {
        //为List的部分方法进行了改写
        /// <summary>
        /// 实现数据改变事件
        /// </summary>
        public event DataChangedEventHandler DataChanged;
        /// <summary>
        /// 数据改变事件委托
        /// </summary>
        public delegate void DataChangedEventHandler();
        public new void Add(T item)
        {
            base.Add(item);
            if (DataChanged != null) DataChanged();
        }
        public new void Remove(T item)
        {
            base.Remove(item);
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            if (DataChanged != null) DataChanged();
        }
        public new void Clear()
        {
            base.Clear();
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAll(Predicate<T> mc)
        {
            base.RemoveAll(mc);
            if (DataChanged != null) DataChanged();
        }
        public new T this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // Unlike the indexers of the other two collections, this setter only stores the
                // value and raises no DataChanged.
                base[index] = value;
            }
        }

    }

    /// <summary>
    /// Applies the same notify-after-change pattern to the list of subItem column entries.
    /// </summary>
    public class ColHeadItemCollection : List<subItem>
    {
        /// <summary>
        /// 实现数据改变事件
        /// </summary>
        public event DataChangedEventHandler DataChanged;
        /// <summary>
        /// 数据改变事件委托
        /// </summary>
        public delegate void DataChangedEventHandler();
        public new void Add(subItem item)
        {
            base.Add(item);
            if (DataChanged != null) DataChanged();
        }
        public new void Remove(subItem item)
        {
            base.Remove(item);
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            if (DataChanged != null) DataChanged();
        }
        public new void Clear()
        {
            base.Clear();
            if (DataChanged != null) DataChanged();
        }
        public new void RemoveAll(Predicate<subItem> mc)
        {
            base.RemoveAll(mc);
            if (DataChanged != null) DataChanged();
        }
        public new subItem this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value;
                if (DataChanged != null) DataChanged();
            }
        }
    }
    /// <summary>
    /// 列表选择事件参数
    /// </summary>
    public class MyListViewSelectArgs
    {
        int oldRowIndex;
        public int OldRowIndex
        {
            get { return oldRowIndex; }
        }
        int oldColumnIndex;
        public int OldColumnIndex
        {
            get { return oldColumnIndex; }
        }
        int currentRowIndex;
        public int CurrentRowIndex
        {
            get { return currentRowIndex; }
        }
        int currentColumnIndex;
        public int CurrentColumnIndex
        {
            get { return currentColumnIndex; }
        }


        public MyListViewSelectArgs() { }
        /// <summary>
        /// Parameters come in the order current row, current column, old row, old column, while the
        /// fields are assigned in another order. Callers must pass the current position first.
        /// </summary>
        public MyListViewSelectArgs(int cRindex, int cCindex, int oRindex, int oCindex)
        {
            this.currentColumnIndex = cCindex;
            this.currentRowIndex = cRindex;
            this.oldColumnIndex = oCindex;
            this.oldRowIndex = oRindex;
        }
        public MyListViewSelectArgs(MyListViewSelectArgs temp)
        {
            // Reads the four private fields of another instance, which C# allows within the same
            // class. A null argument throws NullReferenceException.
            this.currentColumnIndex = temp.currentColumnIndex;
            this.currentRowIndex = temp.currentRowIndex;
            this.oldColumnIndex = temp.oldColumnIndex;
            this.oldRowIndex = temp.oldRowIndex;
        }
    }
}
