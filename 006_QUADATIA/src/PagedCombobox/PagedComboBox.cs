/*
 * Builds a drop-down from a text box and a button, with a PagedListBox as the pop-up list. On the
 * first click the list box is added to this control's parent. It is placed below this control, or
 * above it or shifted left when it would not fit. The button then toggles it and Expend. Items,
 * page number and page size all live in the list box; this control keeps only the page-local index
 * of the chosen row and turns it into an overall index on demand. Activating a row copies its text
 * into the text box, raises EgetData and collapses the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PagedCombobox
{
    public partial class PagedComboBox : UserControl
    {
        private bool _expend;
        /// <summary>
        /// False after the items change, so the next open calls RefreshList once before showing the
        /// list.
        /// </summary>
        private bool inited;
        private Point newPos;
        /// <summary>
        /// Index of the chosen row within the current page, or -1 when nothing is chosen; SetItems
        /// and ClearItem reset it.
        /// </summary>
        private int selectItemIndex = -1;
        public PagedListBox pagedListbox = new PagedListBox();

        public delegate void DGetData();

        public event DGetData EgetData;

        public PagedComboBox()
        {
            InitializeComponent();
            // Activating a row in the list view is what commits a choice; see buttonOkay_Click.
            pagedListbox.listView1.ItemActivate += new EventHandler(buttonOkay_Click);
            pagedListbox.Visible = false;
            Expend = false;
        }

        public bool Expend
        {
            get { return _expend; }
            set { _expend = value; }
        }

        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // Only the width comes from the caller; the height is forced to the text box alone
                // when collapsed, or text box plus list when expanded.
                base.Size = new Size(value.Width, Expend ? textBox1.Height + pagedListbox.Height : textBox1.Size.Height);
            }
        }

        public new string Text
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public new int Height
        {
            get
            {
                if (!Expend)
                {
                    return textBox1.Height;
                }
                return textBox1.Height + pagedListbox.Height;
            }
            set
            {
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Converts the page-local index to an overall one. Example: Page 3, PageSize 10
                // and local index 4 give 24.
                return selectItemIndex < 0 ? -1 : (Page - 1) * PageSize + selectItemIndex;
            }
            set
            {
                if (value < 0 || value >= GetItems().Count)
                {
                    return;
                }
                textBox1.Text = GetItems()[value];
                // The local index is taken against the current Page, so with Page 1 and PageSize
                // 10, a value of 24 stores 24.
                selectItemIndex = value - (Page - 1) * PageSize;
            }
        }

        public int PageSize
        {
            get
            {
                return pagedListbox.PageSize;
            }
            set
            {
                // Values of 1 or less, and the size already set, are ignored.
                if (value <= 1 || pagedListbox.PageSize == value)
                {
                    return;
                }
                pagedListbox.PageSize = value;
            }
        }

        public int Page
        {
            get { return pagedListbox.Page; }
            set { pagedListbox.Page = value; }
        }

        public int PageCount
        {
            get { return pagedListbox.PageCount; }
        }

        public List<string> GetItems()
        {
            return pagedListbox.innerItems;
        }

        public void ClearItem()
        {
            GetItems().Clear();
            inited = false;
            selectItemIndex = -1;
            Text = string.Empty;
        }

        public void SetItems(List<string> value)
        {
            if (value == null)
            {
                pagedListbox.innerItems.Clear();
            }
            else
            {
                // The caller's list is stored as is, not copied, so later changes to it, and
                // ClearItem, act on that same object.
                pagedListbox.innerItems = value;
            }
            inited = false;
            selectItemIndex = -1;
            pagedListbox.TruePage = 0;
        }

        private void LoadPagedListbox(Control ctl)
        {
            // The list box is added to the container only once; later calls keep its first
            // placement.
            if (ctl.Controls.IndexOf(pagedListbox) != -1)
            {
                return;
            }
            ctl.Controls.Add(pagedListbox);
            pagedListbox.Left = this.Left;
            pagedListbox.Top = Height + this.Top;
            pagedListbox.Width = this.Width;
            // Not enough room below, so the list's bottom is moved to this control's top. Example:
            // parent height 200, Top 150, text box 21, list 100 gives 50 < 121, so the list goes
            // to Y 50.
            if (this.Parent.Height - this.Top < textBox1.Height + pagedListbox.Height)
            {
                newPos = new Point(this.Location.X, this.Location.Y - pagedListbox.Height);
                pagedListbox.Location = newPos;
            }
            // The list would run past the parent's right edge, so it is right-aligned with this
            // control.
            if (this.Parent.Width - this.Left < pagedListbox.Width + 1)
            {
                pagedListbox.Left = this.Right - pagedListbox.Width;
            }
        }

        public void buttonList_Click(object sender, EventArgs e)
        {
            // Runs first so that the IndexOf lookup below finds the list box in the parent.
            LoadPagedListbox(this.Parent);
            if (Expend)
            {
                pagedListbox.Visible = false;
                Expend = false;
                return;
            }
            if (!inited)
            {
                pagedListbox.RefreshList(selectItemIndex);
                inited = true;
            }
            this.Parent.Controls[this.Parent.Controls.IndexOf(pagedListbox)].BringToFront();
            pagedListbox.Visible = true;
            // With no selection the shown rows and the page box are emptied; IsTextChangedAuto is
            // true only while that text is cleared.
            if (SelectedIndex == -1)
            {
                if (pagedListbox.listView1.Items.Count > 0)
                {
                    pagedListbox.listView1.Items.Clear();
                }
                pagedListbox.IsTextChangedAuto = true;
                pagedListbox.textboxPage.Text = "";
                pagedListbox.IsTextChangedAuto = false;
            }
            Expend = true;
            pagedListbox.Focus();
            pagedListbox.listView1.Focus();
        }

        private void buttonOkay_Click(object sender, EventArgs e)
        {
            if (pagedListbox.listView1.SelectedIndices.Count > 0)
            {
                // The list view index is page-local, the same way selectItemIndex is kept.
                selectItemIndex = pagedListbox.listView1.SelectedIndices[0];
                textBox1.Text = pagedListbox.listView1.Items[selectItemIndex].Text;
            }
            // Raised even when no row was selected.
            if (EgetData != null)
            {
                EgetData();
            }
            pagedListbox.Visible = false;
            Expend = false;
        }
    }
}
