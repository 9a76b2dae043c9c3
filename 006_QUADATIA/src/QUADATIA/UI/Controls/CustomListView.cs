/*
 * An owner-drawn grid control for WinForms and Windows CE: it shows rows under column headers,
 * draws its own two scroll bars, selects rows by click or rubber band, and resizes columns when
 * their edges are dragged. Row and column changes pass through listLvItems_DataChanged or
 * colHeader_DataChanged. These recompute thumb sizes and scroll offsets, then raise private events
 * whose handlers render cached bitmaps for the content, header, selection band and thumbs.
 * OnPaintBackground copies the visible slices of those bitmaps, shifted by offX and offY, into the
 * _bmpBuffer back buffer, and OnPaint draws drag feedback on top. The mouse handlers share
 * ptClickArea, ptMouseDown and clickPosition across a press, its moves and its release.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public class CustomListView : UserControl
    {
        #region 缩放比例
        /// <summary>
        /// Static, so every instance shares one value. The constructor overwrites it only on
        /// Windows CE; on other platforms it keeps whatever it already holds, 1.0 unless set from
        /// outside.
        /// </summary>
        public static double scale = 1.0;
        public static double BasicScreenWidth = 240;
        #endregion 缩放比例

        #region 私有成员变量
        /// <summary>
        /// TitleHeight, ToolBarHeight, listItemHeight and ScrollDistX are multiplied by scale once
        /// in the constructor and never assigned again. TitleHeight and listItemHeight therefore
        /// stay equal, so the header bitmap, which OnTitleChanged sizes by listItemHeight, is
        /// exactly as tall as the TitleHeight rows that OnPaintBackground copies from it.
        /// </summary>
        private int TitleHeight = 18;//Header高度
        private int ToolBarHeight = 16;//scroll工具条的高度
        private BorderStyle soBorderStyle = BorderStyle.FixedSingle;//边框style
        private int listItemHeight = 18;//单行的高度
        /// <summary>
        /// OnContentChanged rebuilds RowStartY from this list, one top coordinate per entry,
        /// whenever BTContentWidth is non-zero.
        /// </summary>
        private List<CustomListViewItem> listLvItems = new List<CustomListViewItem>();//所有行的集合
        /// <summary>
        /// Columns in display order. The sum of their Width values is the scrollable content width,
        /// and it drives both the horizontal thumb length and BTContentWidth.
        /// </summary>
        private List<subItem> colHeader = new List<subItem>();//所有列的集合
        private bool gridLine = true;//是否显示网格线
        private bool isShowScrollbar = true;//是否显示scroll工具条
        /// <summary>
        /// Horizontal thumb length in pixels. Writes through ScrollBarLengthX are floored at 10, so
        /// code that needs a real 0 (no thumb) writes this field directly, as colHeader_DataChanged
        /// does before setting HscrollFlag from it.
        /// </summary>
        private int scrollBarLengthX = 60;//水平滚动条长度
        /// <summary>
        /// Vertical counterpart of scrollBarLengthX. listLvItems_DataChanged and Reposition write
        /// it directly so that 0 is kept; a 0 makes OnVScrollBlockChanged skip rendering the thumb.
        /// </summary>
        private int scrollBarLengthY = 60;//垂直滚动条长度
        /// <summary>
        /// Pixels the content shifts for one arrow click, or for one MoveLeft or MoveRight call; 30
        /// at scale 1.
        /// </summary>
        private int ScrollDistX = 30;//单击滚动按钮时，横向滚动的长度
        /// <summary>
        /// The selection overlay treats the first entry as the topmost row and the entry count as
        /// the band height. This matches the ascending runs built by GetRow_ColumnCounts and the
        /// single entry stored by SelectRowIndex.
        /// </summary>
        private List<int> selectRowIndexList = new List<int>();//选中行号列表
        private List<int> selectColumnIndexList = new List<int>();//选中列号列表
        /// <summary>
        /// Set by OnMouseDown when a header edge is hit. OnMouseMove changes the width of this
        /// column while the button is held, and OnMouseUp puts it back to -1.
        /// </summary>
        private int selectColumnForMoveIndex = -1;//要移动的列号索引
        private Color columnHeaderRectColor = Color.Gray;//表头边框颜色
        private Color scrollBarColor = Color.FromArgb(136, 170, 210);
        private Color scrollBarRectColor = Color.DarkBlue;
        /// <summary>
        /// OnPaintBackground reads it to place the selection band, and ConvertToItemStarty snaps
        /// scroll distances to its entries.
        /// </summary>
        private List<int> RowStartY = new List<int>();//在BTContent内，每一行起始点Y坐标列表
        /// <summary>
        /// Filled by OnTitleChanged with each column's cumulative right edge: widths 60, 80 and 100
        /// give 60, 140 and 240.
        /// </summary>
        private List<int> ColumnStartX = new List<int>();//每一列起始点X坐标列表
        /// <summary>
        /// Checked at the very end of OnPaintBackground, so the border is drawn over every other
        /// layer.
        /// </summary>
        private bool BorderFlag = true;//是否绘制边框
        /// <summary>
        /// Gates the copy of BTTableHead in OnPaintBackground. The horizontal scroll handlers set
        /// it to true again.
        /// </summary>
        private bool HeadFlag = true;//是否绘制表头
        #endregion 私有成员变量

        #region 控件成员函数

        public event dClickColumnHeader ClickColumnHead;//选中列头
        public delegate void dClickColumnHeader(int columnIndex);
        /// <summary>
        /// Raised when the selection list is replaced or rebuilt, and also after every row data
        /// change. The constructor subscribes OnSelectItemsChanged first, so the BTSelectItems
        /// bitmap is re-rendered before any handler added later runs.
        /// </summary>
        public event dSelectIndexChanged SelectedIndexChanged;//选中行
        public delegate void dItemStateChanged();
        public delegate void dSelectIndexChanged(object sender, EventArgs e);

        /// <summary>
        /// Scales the pixel sizes, then connects each private change event to the method that
        /// renders the matching cached bitmap. From then on, raising ContentChangedEvent re-renders
        /// BTContent, TableHeadChangedEvent the header, and the two block events the thumbs. Layout
        /// fields such as startX and ContentAreaWidth stay 0 until SoBorderStyle is assigned,
        /// either by a caller or by OnPaintBackground after a size change.
        /// </summary>
        public CustomListView()
        {
            InitializeComponent();
            //2016-8-26 0:14:22
            //以下用于为支持不同的分辨率，避免控件比在不同分辨率下的屏幕小。
            //以240宽度为基准
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // The cast to double avoids integer division. A 480-pixel wide screen gives 480 /
                // 240 = 2.0, so TitleHeight becomes 36 and the row height 36.
                scale = (double)Screen.PrimaryScreen.Bounds.Width / CustomListView.BasicScreenWidth;
            }
            TitleHeight = (int)(TitleHeight * scale);
            ToolBarHeight = (int)(ToolBarHeight * scale);
            listItemHeight = (int)(listItemHeight * scale);
            ScrollDistX = (int)(ScrollDistX * scale);

            // The header colour is taken once, from BackColor as it is at construction. A later
            // BackColor change does not alter columnHeaderColor.
            columnHeaderColor = this.BackColor;

            ClickColumnHead += new dClickColumnHeader(CustomListView_ClickColumnHead);
            ContentChangedEvent += new ContentChanged(OnContentChanged);
            TableHeadChangedEvent += new TableHeadChanged(OnTitleChanged);
            SelectedIndexChanged += new dSelectIndexChanged(OnSelectItemsChanged);
            HScrollBlockChangedEvent += new HScrollBlockChanged(OnHScrollBlockChanged);
            VScrollBlockChangedEvent += new VScrollBlockChanged(OnVScrollBlockChanged);

            // Seeds the colour check in OnPaintBackground, so the first paint does not re-render
            // BTContent just because of the colour.
            LastBackColor = this.BackColor;
        }

        ~CustomListView()
        {
            // Does the same work as DisposeByHand on the back buffer, its Graphics and the five
            // cached bitmaps. Dispose(bool) does not touch any of these.
            if (_bmpBuffer != null)
            {
                _bmpBuffer.Dispose();
                _bmpBuffer = null;
            }
            if (_graphic != null)
            {
                _graphic.Dispose();
            }
            if (BTContent != null)
            {
                BTContent.Dispose();
                BTContent = null;
            }
            if (BTTableHead != null)
            {
                BTTableHead.Dispose();
                BTTableHead = null;
            }
            if (BTSelectItems != null)
            {
                BTSelectItems.Dispose();
                BTSelectItems = null;
            }
            if (BTHScrollBlock != null)
            {
                BTHScrollBlock.Dispose();
                BTHScrollBlock = null;
            }
            if (BTVScrollBlock != null)
            {
                BTVScrollBlock.Dispose();
                BTVScrollBlock = null;
            }
        }

        //手动释放资源
        public void DisposeByHand()
        {
            // Each bitmap field is set to null after disposal, so the null checks in the render
            // methods create fresh bitmaps if the control is drawn again. _graphic is disposed but
            // keeps its reference.
            if (_bmpBuffer != null)
            {
                _bmpBuffer.Dispose();
                _bmpBuffer = null;
            }
            if (_graphic != null)
            {
                _graphic.Dispose();
            }
            if (BTContent != null)
            {
                BTContent.Dispose();
                BTContent = null;
            }
            if (BTTableHead != null)
            {
                BTTableHead.Dispose();
                BTTableHead = null;
            }
            if (BTSelectItems != null)
            {
                BTSelectItems.Dispose();
                BTSelectItems = null;
            }
            if (BTHScrollBlock != null)
            {
                BTHScrollBlock.Dispose();
                BTHScrollBlock = null;
            }
            if (BTVScrollBlock != null)
            {
                BTVScrollBlock.Dispose();
                BTVScrollBlock = null;
            }
        }

        /// <summary>
        /// 边框style，调用该属性的set方法时，应先赋值BorderStyle属性，再赋值SoBorderStyle属性
        /// </summary>
        public BorderStyle SoBorderStyle
        {
            set
            {
                // Lays the control out. startX and startY sit inside the border (2, 1 or 0 pixels
                // for Fixed3D, FixedSingle and any other style) and below the header. The content
                // area is what remains after the border, the header and one ToolBarHeight strip on
                // the right and at the bottom. Example: a 200 by 200 control with FixedSingle at
                // scale 1 gives startX 1, startY 19, ContentAreaWidth 182 and ContentAreaHeight
                // 164.
                soBorderStyle = value;
                if (soBorderStyle == BorderStyle.Fixed3D)
                {
                    startX = 2;
                    startY = TitleHeight + 2;
                    ContentAreaWidth = this.Width - (4 + ToolBarHeight);
                    ContentAreaHeight = this.Height - (TitleHeight + 4 + ToolBarHeight);
                }
                else if (soBorderStyle == BorderStyle.FixedSingle)
                {
                    startX = 1;
                    startY = TitleHeight + 1;
                    ContentAreaWidth = this.Width - (2 + ToolBarHeight);
                    ContentAreaHeight = this.Height - (TitleHeight + 2 + ToolBarHeight);
                }
                else
                {
                    startX = 0;
                    startY = TitleHeight;
                    ContentAreaWidth = this.Width - (ToolBarHeight);
                    ContentAreaHeight = this.Height - (TitleHeight + ToolBarHeight);
                }
                // Resets scrolling to the origin. offX equal to startX and offY equal to startY
                // mean nothing is scrolled. In the 200 by 200 example both thumbs go to position
                // 17, the start of their tracks.
                offX = startX;
                offY = startY;
                // These two assignments must come after the ContentArea setters, because the
                // position setters clamp against ContentAreaWidth and ContentAreaHeight and the
                // vertical one also against the thumb length those setters compute.
                ScrollBarPositionX = startX + ToolBarHeight;
                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight;
            }
            get
            {
                return soBorderStyle;
            }
        }

        /// <summary>
        /// 纵向滚动块的长度，最小为10
        /// </summary>
        private int ScrollBarLengthY
        {
            get { return scrollBarLengthY; }
            set
            {
                // Any request below 10, including 0 and negative values, stores 10.
                if (value < 10)
                {
                    scrollBarLengthY = 10;
                    return;
                }
                scrollBarLengthY = value;
            }
        }

        /// <summary>
        /// 横向滚动块的长度，最小为10
        /// </summary>
        private int ScrollBarLengthX
        {
            get { return scrollBarLengthX; }
            set
            {
                // Same floor of 10 as ScrollBarLengthY. A request for 0 from ContentAreaWidth or
                // zColItems therefore leaves 10 in the field until colHeader_DataChanged writes 0
                // directly.
                if (value < 10)
                {
                    scrollBarLengthX = 10;
                    return;
                }
                scrollBarLengthX = value;
            }
        }

        /// <summary>
        /// 纵向滚动块的起始Y坐标，限制在滚动条范围内
        /// </summary>
        private int ScrollBarPositionY
        {
            get { return scrollBarPositionY; }
            set
            {
                // The lower bound ToolBarHeight + 1 equals the track top that other code uses,
                // startY - TitleHeight + ToolBarHeight, when startY - TitleHeight is 1, as with
                // FixedSingle. The upper bound keeps the whole thumb above the down arrow, and an
                // overshoot is stored one pixel past it: startY 19, area 164 and thumb 68 give a
                // bound of 99 and a stored value of 100. Because the bound reads ScrollBarLengthY,
                // set the length first.
                if (value < ToolBarHeight + 1)
                {
                    scrollBarPositionY = ToolBarHeight + 1;
                    return;
                }
                if (value > startY + ContentAreaHeight - ToolBarHeight - ScrollBarLengthY)
                {
                    scrollBarPositionY = startY + ContentAreaHeight - ToolBarHeight - ScrollBarLengthY + 1;
                    return;
                }
                scrollBarPositionY = value;
            }
        }

        /// <summary>
        /// 横向滚动块的起始X坐标，限制在滚动条范围内
        /// </summary>
        private int ScrollBarPositionX
        {
            get { return scrollBarPositionX; }
            set
            {
                // The range runs from the right end of the left arrow to the left end of the right
                // arrow and does not subtract ScrollBarLengthX. That is why callers clamp again
                // against startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX. In the
                // 200-pixel example the range is 17 to 167.
                if (value < startX + ToolBarHeight)
                {
                    scrollBarPositionX = startX + ToolBarHeight;
                    return;
                }
                if (value > startX + ContentAreaWidth - ToolBarHeight)
                {
                    scrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight;
                    return;
                }
                scrollBarPositionX = value;
            }
        }

        /// <summary>
        /// 行的集合
        /// </summary>
        public CustomListViewItem[] zItems
        {
            // Returns a new array on each call, so replacing entries in that array does not change
            // listLvItems.
            get { return listLvItems.ToArray(); }
            set
            {
                // RowStartY is not touched here. It is rebuilt when listLvItems_DataChanged raises
                // ContentChangedEvent, once BTContentWidth is non-zero. A null value makes
                // AddRange throw after the list has already been cleared.
                listLvItems.Clear();
                listLvItems.AddRange(value);
                // The thumb length is set here, then listLvItems_DataChanged rebuilds RowStartY,
                // BTContentHeight and the bitmaps. Example: 20 rows of 18 pixels in a 164-pixel area, with an
                // 18-pixel header and 16-pixel bars, give 164 * 150 / 360 = 68.
                if (value.Length * listItemHeight <= contentAreaHeight || value.Length * listItemHeight <= 0)
                {
                    ScrollBarLengthY = 0;
                }
                else
                {
                    ScrollBarLengthY = contentAreaHeight * (contentAreaHeight + TitleHeight - 2 * ToolBarHeight) / (value.Length * listItemHeight);
                }
                listLvItems_DataChanged();
                this.Invalidate();
            }
        }

        private List<CustomListViewItem> LvItems
        {
            get { return listLvItems; }
        }

        /// <summary>
        /// 列的集合
        /// </summary>
        public subItem[] zColItems
        {
            get { return colHeader.ToArray(); }
            set
            {
                // The length computed here goes through the floored property.
                // colHeader_DataChanged then recomputes it the same way and, when the columns fit,
                // writes a real 0 to the field. Example: widths summing to 300 in a 182-pixel area
                // give 182 * 150 / 300 = 91.
                colHeader.Clear();
                colHeader.AddRange(value);
                int sum = 0;
                foreach (subItem item in value)
                {
                    sum += item.Width;
                }
                if (sum <= contentAreaWidth || sum <= 0)
                {
                    ScrollBarLengthX = 0;
                }
                else
                {
                    ScrollBarLengthX = contentAreaWidth * (contentAreaWidth - 2 * ToolBarHeight) / sum;
                }
                colHeader_DataChanged();

                this.Invalidate();
            }
        }

        private List<subItem> ColHeader
        {
            get { return colHeader; }
        }

        /// <summary>
        /// 是否显示scroll工具条，最早是想用Visiable属性，但由于体现不了底层的变化，所有决定自定义属性ShowScrollbar
        /// </summary>
        public bool IsShowScrollbar
        {
            set
            {
                // Only a real change adjusts the layout. Showing the bars takes one ToolBarHeight
                // from each content dimension, hiding them gives it back, and both go through the
                // ContentArea setters so the thumb lengths are recomputed. Assigning the current
                // value again does nothing, so the reassignment of the saved flag in
                // OnPaintBackground has no effect when the flag has not changed.
                if (isShowScrollbar != value)
                {
                    if (value == true)
                    {
                        ContentAreaHeight = ContentAreaHeight - ToolBarHeight;
                        ContentAreaWidth = ContentAreaWidth - ToolBarHeight;
                    }
                    else
                    {
                        ContentAreaHeight = ContentAreaHeight + ToolBarHeight;
                        ContentAreaWidth = ContentAreaWidth + ToolBarHeight;
                    }
                }
                isShowScrollbar = value;
            }
            get { return isShowScrollbar; }
        }

        /// <summary>
        /// 控件内容的显示区域宽度，设置时重新计算横向滚动块长度
        /// </summary>
        private int ContentAreaWidth
        {
            get { return contentAreaWidth; }
            set
            {
                // Recomputes the horizontal thumb length from the total column width: 300 pixels
                // of columns in a 182-pixel area give 182 * 150 / 300 = 91. When the columns fit,
                // the 0 passes through the floored property and is stored as 10.
                contentAreaWidth = value;
                int sum = 0;
                foreach (subItem item in colHeader)
                {
                    sum += item.Width;
                }
                if (sum <= contentAreaWidth || sum <= 0)
                {
                    ScrollBarLengthX = 0;
                    return;
                }
                ScrollBarLengthX = contentAreaWidth * (contentAreaWidth - 2 * ToolBarHeight) / sum;
            }
        }

        /// <summary>
        /// 控件内容的显示区域长度，设置时重新计算纵向滚动块长度
        /// </summary>
        private int ContentAreaHeight
        {
            get { return contentAreaHeight; }
            set
            {
                // Example: 20 rows of 18 pixels in a 164-pixel area give 164 * 164 / 360 = 74. The
                // next listLvItems_DataChanged recomputes the length with its own formula.
                contentAreaHeight = value;
                if (listLvItems.Count * listItemHeight <= contentAreaHeight || listLvItems.Count * listItemHeight <= 0)
                {
                    ScrollBarLengthY = 0;
                    return;
                }
                ScrollBarLengthY = contentAreaHeight * contentAreaHeight / (listLvItems.Count * listItemHeight);
            }
        }

        /// <summary>
        /// 是否显示网格线
        /// </summary>
        public bool GridLine
        {
            // Only the render methods read this flag, so a change shows after the next content or
            // selection re-render, not on a plain repaint.
            get { return gridLine; }
            set { gridLine = value; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Recreates the back buffer at the current size whenever the control is re-parented.
            // It also saves the border style and the scrollbar flag, which OnPaintBackground
            // reapplies when the control size later differs from the buffer. With no rows yet,
            // raising ContentChangedEvent paints an empty grid into BTContent, provided a column
            // change has already given BTContentWidth a value.
            if (_bmpBuffer != null)
            {
                _bmpBuffer.Dispose();
            }
            if (_graphic != null)
            {
                _graphic.Dispose();
            }
            oldbord = SoBorderStyle;
            isShowScrolBarold = IsShowScrollbar;
            _bmpBuffer = new Bitmap(this.Width, this.Height);
            _graphic = Graphics.FromImage(_bmpBuffer);
            _graphic.Clear(this.BackColor);
            if (listLvItems.Count == 0)
            {
                if (ContentChangedEvent != null)
                {
                    ContentChangedEvent();
                }
            }            
            base.OnParentChanged(e);
        }

        /// <summary>
        /// 用于设置是否绘制选框，以及绘制选框的颜色等细节
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Runs after OnPaintBackground has copied the composed buffer. The red rubber band and
            // the dashed column line therefore reach the screen only and never enter _bmpBuffer.
            // Min and Abs normalise the band, so dragging up or left works: a press at (50, 80)
            // with the mouse now at (20, 40) gives a 30 by 40 rectangle at (20, 40).
            if (isDrawRect)
            {
                //DrawRect
                int x = Math.Min(ptMouseDown.X, clickPosition.X), y = Math.Min(ptMouseDown.Y, clickPosition.Y);
                Rectangle rect = new Rectangle(x, y, Math.Abs(ptMouseDown.X - clickPosition.X), Math.Abs(ptMouseDown.Y - clickPosition.Y));
                e.Graphics.DrawRectangle(new Pen(Color.Red), rect);
            }
            if (isShowChangedLine)
            {
                Pen aPen = new Pen(Color.Red);
                aPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // The dashed line follows ptMouseDown.X, which OnMouseMove moves to the cursor
                // during a column resize. It runs from the header top to the content bottom.
                e.Graphics.DrawLine(aPen, ptMouseDown.X, startY - TitleHeight, ptMouseDown.X, startY + ContentAreaHeight);
            }
        }

        /// <summary>
        /// 用于设置是否应该做出相应的改变
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Composes every layer into _bmpBuffer, then copies the result to the screen with a
            // single DrawImage. The buffer is created here if none exists yet.
            if (_bmpBuffer == null)
            {
                _bmpBuffer = new Bitmap(this.Width, this.Height);
                _graphic.Dispose();
                _graphic = Graphics.FromImage(_bmpBuffer);
            }
            // Returns before the resize path below, whose new Bitmap cannot have a zero width or
            // height.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }
            // A size change since the buffer was made reruns the layout with the saved border
            // style and scrollbar flag, which also resets scrolling to the origin.
            // colHeader_DataChanged then recomputes the horizontal thumb and the content width and
            // raises the render events, and only after that is the buffer reallocated at the new
            // size.
            if (_bmpBuffer.Width != this.Width || _bmpBuffer.Height != this.Height)
            {
                SoBorderStyle = oldbord;
                IsShowScrollbar = isShowScrolBarold;
                colHeader_DataChanged();
                _bmpBuffer.Dispose();
                _graphic.Dispose();
                _bmpBuffer = new Bitmap(this.Width, this.Height);
                _graphic = Graphics.FromImage(_bmpBuffer);
            }
            Brush myBrush = new SolidBrush(this.BackColor);
            Brush wBrush = new SolidBrush(Color.Red);

            // A BackColor change re-renders BTContent, whose fill uses that colour. The header
            // keeps columnHeaderColor.
            if (LastBackColor != this.BackColor)
            {
                if (ContentChangedEvent != null)
                {
                    ContentChangedEvent();
                }
                LastBackColor = this.BackColor;
            }
            // While a rubber band or a column resize is in progress, the last composed frame is
            // shown unchanged and OnPaint draws the feedback over it. This skips all the layer
            // work below on each mouse move.
            if (isDrawRect)
            {
                e.Graphics.DrawImage(_bmpBuffer, 0, 0);
                return;
            }
            if (isShowChangedLine)
            {
                e.Graphics.DrawImage(_bmpBuffer, 0, 0);
                return;
            }
            // Layers go back to front: content, selection band, header, bar strips, arrow buttons,
            // thumbs and border, so each later layer covers the edges of earlier ones. The content
            // source rectangle starts at the scroll distance: offX 1 and offY -35, with startX 1
            // and startY 19, copy BTContent from (0, 54).
            _graphic.Clear(Color.White);
            if (BTContent != null)
            {
                _graphic.DrawImage(BTContent, startX, startY,
                    new Rectangle(Math.Abs(offX - startX), Math.Abs(offY - startY), ContentAreaWidth, ContentAreaHeight),
                    GraphicsUnit.Pixel);
            }
            // The band is one contiguous strip. Its top is the first selected row's top plus offY
            // plus 1, and it is as tall as the selected rows. Example: first selected row 3 with
            // offY -35 gives 54 - 35 + 1 = 20 on screen, one pixel inside the content top at 19.
            // The guard keeps the last index below both the RowStartY count and the row count.
            if (SelectItemsflag == true && SelectRowIndexList.Count != 0 && RowStartY.Count != 0
                && SelectRowIndexList[SelectRowIndexList.Count - 1] < Math.Min(RowStartY.Count, listLvItems.Count))
            {
                _graphic.DrawImage(BTSelectItems,
                    startX, RowStartY[SelectRowIndexList[0]] + offY + 1,
                    new Rectangle(Math.Abs(offX - startX), 0, ContentAreaWidth, SelectRowIndexList.Count * listItemHeight - 1),
                    GraphicsUnit.Pixel);
            }
            if (HeadFlag && BTTableHead != null)
            {
                _graphic.DrawImage(BTTableHead, startX, startY - TitleHeight, new Rectangle(Math.Abs(offX - startX), 0, ContentAreaWidth, TitleHeight), GraphicsUnit.Pixel);
            }
            DrawVScrollBarBK(_graphic);
            DrawHScrollBarBK(_graphic);
            DrawTriangles(_graphic);
            // The thumbs come from the pre-rendered BTHScrollBlock and BTVScrollBlock bitmaps,
            // cropped to the current lengths. They are placed at ScrollBarPositionX and
            // ScrollBarPositionY, and only while the matching flag is set.
            if (HscrollFlag && BTHScrollBlock != null)
            {
                _graphic.DrawImage(BTHScrollBlock, ScrollBarPositionX, ContentAreaHeight + startY, new Rectangle(0, 0, ScrollBarLengthX, ToolBarHeight), GraphicsUnit.Pixel);
            }
            if (VscrollFlag && BTVScrollBlock != null)
            {
                _graphic.DrawImage(BTVScrollBlock, startX + ContentAreaWidth, ScrollBarPositionY, new Rectangle(0, 0, ToolBarHeight, ScrollBarLengthY), GraphicsUnit.Pixel);
            }
            if (BorderFlag)
            {
                DrawBorder(_graphic, 0, 0, this.Width, this.Height);
            }
            e.Graphics.DrawImage(_bmpBuffer, 0, 0);
            myBrush.Dispose();
            wBrush.Dispose();
        }

        /// <summary>
        /// 捕获鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Classifies the press in a fixed order (horizontal bar, vertical bar, content, then
            // header) and stores the result in ptClickArea for OnMouseMove and OnMouseUp. IsInRect
            // counts the right and bottom edges as inside, so a pixel shared by two areas goes to
            // the one tested first. Control.MouseButtons reads the live button state, not
            // e.Button.
            if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
            {
                // The selected row before this press. After classification it decides whether a
                // content click needs a repaint.
                int row = SelectRowIndex;
                bool _flag = false;
                clickPosition = new Point(e.X, e.Y);
                // LastPoint is the reference for the per-move deltas of a thumb drag.
                // clickPosition stays fixed at the press point for the whole gesture.
                LastPoint = clickPosition;
                if (IsInRect(clickPosition, new Rectangle(startX, startY + contentAreaHeight, contentAreaWidth, ToolBarHeight))
                    && IsShowScrollbar == true)
                {
                    //如果鼠标位于横向滚动条区域
                    ptClickArea = PointArea.DownScrollBar;
                    HscrollFlag = true;
                    HeadFlag = true;
                    // Nothing scrolls unless the columns are wider than the content area.
                    // GetColumnsWidth with the last index returns the total column width, and the
                    // Count check keeps it from running on an empty list.
                    int contentSalength = 0;
                    if (colHeader.Count > 0)
                    {
                        contentSalength = GetColumnsWidth(ColHeader.Count - 1, ColHeader);
                    }
                    if (contentSalength > ContentAreaWidth)
                    {
                        int savelength = 0;
                        int xpos = e.X - startX;
                        // Left arrow. savelength is the thumb travel for one ScrollDistX step,
                        // e.g. 30 * 150 / 300 = 15. If the thumb is more than that from the track
                        // start, the content moves back 30 pixels and the thumb position is
                        // recomputed from the new scroll distance; otherwise both snap to the
                        // start.
                        if (xpos <= ToolBarHeight)
                        {
                            savelength = ScrollDistX * (ContentAreaWidth - 2 * ToolBarHeight) / contentSalength;
                            if (ScrollBarPositionX - savelength > startX + ToolBarHeight)
                            {
                                offX += ScrollDistX;
                                ScrollBarPositionX = startX + ToolBarHeight + Math.Abs(offX - startX) * (ContentAreaWidth - 2 * ToolBarHeight) / GetColumnsWidth(ColHeader.Count - 1, ColHeader);
                                if (ScrollBarPositionX > startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX)
                                {
                                    ScrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX;
                                }
                            }
                            else
                            {
                                ScrollBarPositionX = startX + ToolBarHeight;
                                offX = startX;
                            }
                            _flag = true;
                        }
                        else if (xpos > ToolBarHeight && xpos < ScrollBarPositionX)
                        {
                            // Track click left of the thumb. The thumb jumps to xpos, and the
                            // content moves by the gap scaled by total width over track length:
                            // thumb at 100, click at 50, 300 pixels of columns and a 150-pixel
                            // track move offX by 50 * 300 / 150 = 100.
                            offX = offX + (ScrollBarPositionX - xpos) * contentSalength / (ContentAreaWidth - 2 * ToolBarHeight);
                            ScrollBarPositionX = xpos;
                            _flag = true;
                        }
                        else if (xpos >= ScrollBarPositionX && xpos <= ScrollBarPositionX + ScrollBarLengthX)
                        {
                            // A press on the thumb itself only starts a drag. OnMouseMove does the
                            // scrolling while ptClickArea holds DownScrollBarForDrag.
                            ptClickArea = PointArea.DownScrollBarForDrag;
                            ptMouseDown.X = clickPosition.X;
                            ptMouseDown.Y = clickPosition.Y;
                        }
                        else if (xpos > ScrollBarPositionX + ScrollBarLengthX && xpos <= ContentAreaWidth - ToolBarHeight)
                        {
                            // Track click right of the thumb. This mirrors the left case: the
                            // thumb moves forward by the gap, and the content moves back by the
                            // gap times total width over track length.
                            savelength = xpos - ScrollBarPositionX - ScrollBarLengthX;
                            offX = offX - savelength * contentSalength / (ContentAreaWidth - 2 * ToolBarHeight);
                            ScrollBarPositionX = ScrollBarPositionX + savelength;
                            _flag = true;
                        }
                        else
                        {
                            // Right arrow. If one more step would carry the thumb past its last
                            // position, both snap to the end, where offX = startX - (total width -
                            // ContentAreaWidth), e.g. 1 - (300 - 182) = -117. Otherwise the
                            // content moves 30 pixels and the thumb follows.
                            savelength = ScrollDistX * (ContentAreaWidth - 2 * ToolBarHeight) / contentSalength;

                            if ((savelength + ScrollBarPositionX) > (startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX))
                            {
                                ScrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX;
                                offX = startX - (GetColumnsWidth(ColHeader.Count - 1, ColHeader) - ContentAreaWidth);
                            }
                            else
                            {
                                offX -= ScrollDistX;
                                ScrollBarPositionX = startX + ToolBarHeight + Math.Abs(offX - startX) * (ContentAreaWidth - 2 * ToolBarHeight) / GetColumnsWidth(ColHeader.Count - 1, ColHeader);
                            }
                            _flag = true;
                        }
                    }
                }
                else if (IsInRect(clickPosition, new Rectangle(startX + contentAreaWidth, startY - TitleHeight, ToolBarHeight, TitleHeight + contentAreaHeight))
                    && IsShowScrollbar == true)
                {
                    //如果鼠标位于纵向滚动条区域
                    ptClickArea = PointArea.RightScrollBar;
                    VscrollFlag = true;
                    int ylen = 0;
                    // ypos is measured from the top of the vertical bar, which begins at the
                    // header top, so the up arrow covers ypos 0 to ToolBarHeight.
                    int ypos = e.Y - startY + TitleHeight;
                    if (LvItems.Count * listItemHeight > ContentAreaHeight)
                    {
                        if (ypos <= ToolBarHeight)
                        {
                            // Up arrow. ylen is the track length per row, e.g. 150 / 20 = 7 for 20
                            // rows. The content moves one row up and is capped at the top.
                            // ConvertToItemStarty then snaps the scroll distance to a row top, and
                            // only after that is the thumb recomputed from it.
                            ylen = (ContentAreaHeight + TitleHeight - 2 * ToolBarHeight) / LvItems.Count;
                            if (ScrollBarPositionY - ylen < startY - TitleHeight + ToolBarHeight)
                            {
                                offY = startY;
                                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight;
                            }
                            else
                            {
                                if (offY < startY)
                                {
                                    offY += listItemHeight;
                                }
                                if (offY > startY)
                                {
                                    offY = startY;
                                }
                                int _iy = Math.Abs(offY - startY);
                                ConvertToItemStarty(ref _iy);
                                offY = startY - _iy;
                                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (TitleHeight + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);
                                if (ScrollBarPositionY > startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY)
                                {
                                    ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY;
                                }
                            }
                            _flag = true;
                        }
                        else if (ypos > ToolBarHeight && ypos < ScrollBarPositionY)
                        {
                            // Track click above the thumb. This is the same proportional jump as
                            // the horizontal case, using total row height over track length: a
                            // 30-pixel gap with 360 pixels of rows and a 150-pixel track moves
                            // offY by 30 * 360 / 150 = 72.
                            offY = offY + (ScrollBarPositionY - ypos) * (listItemHeight * LvItems.Count) / (ContentAreaHeight - 2 * ToolBarHeight + TitleHeight);
                            ScrollBarPositionY = ypos;
                            _flag = true;
                        }
                        else if (ypos >= ScrollBarPositionY && ypos <= ScrollBarPositionY + ScrollBarLengthY)
                        {
                            ptClickArea = PointArea.RightScrollBarForDrag;
                            ptMouseDown.X = clickPosition.X;
                            ptMouseDown.Y = clickPosition.Y;
                        }
                        else if (ypos > ScrollBarLengthY + ScrollBarPositionY && ypos < ContentAreaHeight - ToolBarHeight)
                        {
                            ylen = ypos - ScrollBarPositionY - ScrollBarLengthY;
                            offY = offY - ylen * (listItemHeight * LvItems.Count) / (ContentAreaHeight - 2 * ToolBarHeight + TitleHeight);
                            ScrollBarPositionY = ScrollBarPositionY + ylen;
                            _flag = true;
                        }
                        else
                        {
                            // Down arrow. At the bottom, offY becomes startY minus the overflow,
                            // e.g. 19 - (360 - 164) = -177, and the thumb goes to the end of its
                            // track. Otherwise the content moves one row down, capped at that same
                            // limit.
                            ylen = (ContentAreaHeight + TitleHeight - 2 * ToolBarHeight) / LvItems.Count;

                            if ((ylen + this.ScrollBarPositionY + this.ToolBarHeight + this.ScrollBarLengthY) >
                                (ContentAreaHeight + startY))
                            {
                                offY = startY - (LvItems.Count * listItemHeight - ContentAreaHeight);
                                ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY + 1;
                            }
                            else
                            {
                                offY -= listItemHeight;
                                if (offY < startY - (LvItems.Count * listItemHeight - ContentAreaHeight))
                                {
                                    offY = startY - (LvItems.Count * listItemHeight - ContentAreaHeight);
                                }
                                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (TitleHeight + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);

                                if (ScrollBarPositionY > startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY)
                                {
                                    ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY;
                                }
                            }
                            _flag = true;
                        }
                    }
                }
                else if (IsInRect(clickPosition, new Rectangle(startX, startY, ContentAreaWidth, ContentAreaHeight)))
                {
                    //如果鼠标位于内容显示区域
                    ptClickArea = PointArea.ContentArea;
                    // Only the press point is recorded here. The selection is decided in
                    // OnMouseUp, once it is known whether the mouse moved.
                    ptMouseDown.X = clickPosition.X;
                    ptMouseDown.Y = clickPosition.Y;
                    if (row != SelectRowIndex)//只有选取的行发生变化时才进行刷新
                    {
                        _flag = true;
                    }
                }
                else if (IsInRect(clickPosition, new Rectangle(startX, startY - TitleHeight, ContentAreaWidth, ContentAreaHeight)))
                {
                    //如果鼠标位于显示列名所在的区域
                    ptClickArea = PointArea.ColHeader;
                    // colStart accumulates the column right edges from startX. The hit test shifts
                    // each edge by offX, so the edges follow horizontal scrolling.
                    int colStart = startX;
                    isShowChangedLine = false;
                    for (int i = 0; i < ColHeader.Count; ++i)
                    {
                        colStart += ColHeader[i].Width;
                        // An edge counts as hit within 4 pixels either side. The loop keeps the
                        // last of a run of consecutive brabero and stops at the first miss after one,
                        // so with narrow adjacent columns the right-hand edge wins.
                        if (e.X >= colStart + offX - 4 && e.X <= colStart + offX + 4)
                        {
                            selectColumnForMoveIndex = i;
                            isShowChangedLine = true;
                            ptMouseDown.X = clickPosition.X;
                            ptMouseDown.Y = clickPosition.Y;
                        }
                        else
                        {
                            if (isShowChangedLine == true)
                            {
                                break;
                            }
                        }
                    }
                    if (isShowChangedLine == true)
                    {
                        // An edge hit repaints at once so the dashed line appears.
                        // isShowChangedLine stays true until OnMouseUp.
                        _flag = true;
                    }
                }
                else
                {
                    //如果都不是，则要选取的操作类型为无
                    ptClickArea = PointArea.None;
                }
                // Refresh paints synchronously, so the scrolled view is on screen before the
                // handler returns.
                if (_flag)
                {
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// 捕获鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Clearing isDrawRect on each move means the rubber band stays only while the content
            // branch below keeps setting it. A move without the left button removes it.
            this.isDrawRect = false;
            if (System.Windows.Forms.Control.MouseButtons == MouseButtons.Left)
            {
                int len = 0;
                if (ptClickArea == PointArea.DownScrollBarForDrag)
                {
                    HscrollFlag = true;
                    HeadFlag = true;
                    // A thumb drag works on the delta since the previous move, not on the offset
                    // from the press, so each event adds only new motion. LastPoint.X is advanced
                    // at once for the next event.
                    len = e.X - LastPoint.X;
                    LastPoint.X = e.X;
                    // At either end, len is cut to the travel actually left and the content snaps
                    // to its start or end. ptMouseDown then moves by that reduced amount.
                    if ((len + ScrollBarPositionX) < (startX + ToolBarHeight))
                    {
                        len = (startX + ToolBarHeight) - ScrollBarPositionX;
                        ScrollBarPositionX = startX + ToolBarHeight;
                        offX = startX;
                    }
                    else if ((len + ScrollBarPositionX) > (startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX))
                    {
                        len = (startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX) - ScrollBarPositionX;
                        ScrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX;
                        offX = startX - (GetColumnsWidth(ColHeader.Count - 1, ColHeader) - ContentAreaWidth);
                    }
                    else
                    {
                        ScrollBarPositionX += len;
                        // Maps the thumb back to a content offset: a thumb 45 pixels into a
                        // 150-pixel track with BTContentWidth 300 gives offX = -(45 * 300 / 150) +
                        // 1 = -89. BTContentWidth is never less than the control width, so narrow
                        // columns are mapped over that width.
                        offX = -(ScrollBarPositionX - startX - ToolBarHeight) * BTContentWidth / (ContentAreaWidth - 2 * ToolBarHeight) + startX;
                    }
                    ptMouseDown.X += len;
                    this.Invalidate();
                    return;
                }
                else if (ptClickArea == PointArea.RightScrollBarForDrag)
                {
                    VscrollFlag = true;
                    // A vertical drag also sets HscrollFlag, so the horizontal thumb keeps being
                    // drawn while the vertical one moves.
                    HscrollFlag = true;
                    len = e.Y - LastPoint.Y;
                    LastPoint.Y = e.Y;
                    if ((len + ScrollBarPositionY) < (startY - TitleHeight + ToolBarHeight))
                    {
                        len = (startY - TitleHeight + ToolBarHeight) - ScrollBarPositionY;
                        offY = startY;
                        ScrollBarPositionY = startY - TitleHeight + ToolBarHeight;
                    }
                    else if ((len + ScrollBarPositionY) > (startY + ContentAreaHeight - ScrollBarLengthY - ToolBarHeight))
                    {
                        len = (startY + ContentAreaHeight - ToolBarHeight - ScrollBarLengthY) - ScrollBarPositionY;
                        offY = startY - (LvItems.Count * listItemHeight - ContentAreaHeight);
                        ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY + 1;
                    }
                    else
                    {
                        ScrollBarPositionY += len;
                        // Converts the thumb position to a scroll distance with the same formula
                        // as listLvItems_DataChanged, then snaps it with ConvertToItemStarty. A
                        // thumb at 98 with startY 19 gives (98 - 19 + 2) * 360 / 150 = 194; with
                        // 20 rows in 164 pixels that snaps to the bottom limit of 196.
                        offY = startY - (ScrollBarPositionY - startY + 2) * (listItemHeight * LvItems.Count) / (ContentAreaHeight - 2 * ToolBarHeight + TitleHeight);
                        int _iy = Math.Abs(offY - startY);
                        ConvertToItemStarty(ref _iy);
                        offY = startY - _iy;
                    }
                    ptMouseDown.Y += len;
                    this.Invalidate();
                    return;
                }
                else if (ptClickArea == PointArea.ColHeader)
                {
                    if (selectColumnForMoveIndex != -1)
                    {
                        // Adds the horizontal motion since the last event to the Width of entry
                        // selectColumnForMoveIndex in the array zColItems returns, then moves
                        // ptMouseDown.X to the cursor. While isShowChangedLine is set,
                        // colHeader_DataChanged updates BTContentWidth and the thumb but returns
                        // before raising the render events. The bitmaps are therefore rebuilt only
                        // in OnMouseUp, and until then the dashed line alone shows the new edge.
                        len = zColItems[selectColumnForMoveIndex].Width;
                        zColItems[selectColumnForMoveIndex].Width += e.X - ptMouseDown.X;
                        ptMouseDown.X += e.X - ptMouseDown.X;
                        colHeader_DataChanged();
                        // If the columns now fit the area, Reposition scrolls back to the origin
                        // and clears the selection.
                        if (GetColumnsWidth(ColHeader.Count - 1, ColHeader) < ContentAreaWidth)
                        {
                            Reposition();
                        }
                        this.Invalidate();
                        return;
                    }
                }
                else if (ptClickArea == PointArea.ContentArea)
                {
                    // Content drag: ptMouseDown follows the cursor as the far corner of the rubber
                    // band. OnMouseUp compares it with clickPosition to tell a click from a drag.
                    ptMouseDown.X = e.X;
                    ptMouseDown.Y = e.Y;
                    this.isDrawRect = true;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 捕获鼠标抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends the gesture wherever the button is released: the rubber band, the resize index
            // and ptClickArea are all reset here.
            this.isDrawRect = false;
            selectColumnForMoveIndex = -1;
            if (ptClickArea == PointArea.ContentArea)
            {
                // No motion since the press means a single cell was hit. Otherwise every row and
                // column between the press point and the release point is selected.
                if (ptMouseDown == clickPosition)
                {
                    GetRow_ColumnIndex(clickPosition);
                }
                else
                {
                    GetRow_ColumnCounts(clickPosition, ptMouseDown);
                }
                // Once a selection exists, SelectItemsflag lets OnPaintBackground draw the
                // overlay.
                if (SelectRowIndexList.Count != 0)
                {
                    SelectItemsflag = true;
                }
            }
            ptClickArea = PointArea.None;
            // After a column resize, the deferred rendering runs in this order: header bitmap,
            // content bitmap, horizontal thumb, then selection band. All of them use the
            // BTContentWidth that colHeader_DataChanged already updated during the drag.
            if (isShowChangedLine == true)
            {
                if (TableHeadChangedEvent != null)
                {
                    TableHeadChangedEvent();
                }
                if (ContentChangedEvent != null)
                {
                    ContentChangedEvent();
                }
                if (HScrollBlockChangedEvent != null)
                {
                    HScrollBlockChangedEvent();
                }
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, new EventArgs());
                }
                isShowChangedLine = false;
                this.Invalidate();
            }
            this.Refresh();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// 单击按钮向上滚动操作，外部可以通过该方法把行滚动向上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MoveUp(object sender, EventArgs e)
        {
            // With no selection, it scrolls one row up and moves the thumb proportionally, without
            // row snapping. With a selection, it moves the first selected row up by one and
            // scrolls just far enough to show it. Decrementing through SelectRowIndex collapses a
            // multi-row selection to a single row.
            if (SelectRowIndex == -1)
            {
                if (LvItems.Count * listItemHeight > ContentAreaHeight)
                {
                    // i is the thumb travel for one row. If the thumb is less than that from the
                    // top, the content and the thumb both jump to the start.
                    int i = ((ContentAreaHeight + TitleHeight - 2 * ToolBarHeight) / LvItems.Count);
                    if (ScrollBarPositionY - i < startY - TitleHeight + ToolBarHeight)
                    {
                        offY = startY;
                        ScrollBarPositionY = startY - TitleHeight + ToolBarHeight;
                    }
                    else
                    {
                        offY += listItemHeight;
                        if (offY > startY)
                        {
                            offY = startY;
                        }
                        ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (TitleHeight + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);
                        if (ScrollBarPositionY > startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY)
                        {
                            ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY;
                        }
                    }
                }
            }
            else
            {
                if (SelectRowIndex > 0)
                {
                    SelectRowIndex--;
                }
                EnSureVisible(SelectRowIndex);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 单击按钮向下滚动操作，外部可以通过该方法把行滚动向下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MoveDown(object sender, EventArgs e)
        {
            // Mirror of MoveUp. Without a selection it scrolls one row down, with the thumb
            // clamped to the end of its track. With a selection it moves the selected row down,
            // capped at the last row, and keeps it in view.
            if (SelectRowIndex == -1)
            {
                if (LvItems.Count * listItemHeight > ContentAreaHeight)
                {
                    int i = ((ContentAreaHeight + TitleHeight - 2 * ToolBarHeight) / LvItems.Count);
                    if ((i + ScrollBarPositionY + ToolBarHeight + ScrollBarLengthY) > (ContentAreaHeight + startY))
                    {
                        offY = startY - (LvItems.Count * listItemHeight - ContentAreaHeight);
                        ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY;
                    }
                    else
                    {
                        offY -= listItemHeight;
                        if (offY < startY - (LvItems.Count * listItemHeight - ContentAreaHeight))
                        {
                            offY = startY - (LvItems.Count * listItemHeight - ContentAreaHeight);
                        }
                        ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (TitleHeight + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);
                        if (ScrollBarPositionY > startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY)
                        {
                            ScrollBarPositionY = startY + contentAreaHeight - ToolBarHeight - ScrollBarLengthY;
                        }
                    }
                }
            }
            else
            {
                if (SelectRowIndex < LvItems.Count - 1)
                {
                    SelectRowIndex++;
                }
                EnSureVisible(SelectRowIndex);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 单击按钮向左滚动操作，外部可以通过该方法把列向左移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MoveLeft(object sender, EventArgs e)
        {
            // Steps like a click on the left arrow: 30 pixels at scale 1, with the thumb clamped
            // to its track and a snap to the start when less than one step is left.
            int contentSalength = 0;
            if (colHeader.Count > 0)
            {
                contentSalength = GetColumnsWidth(ColHeader.Count - 1, ColHeader);
            }
            if (contentSalength > ContentAreaWidth)
            {
                int savelength = ScrollDistX * (ContentAreaWidth - 2 * ToolBarHeight) / contentSalength;
                if (ScrollBarPositionX - savelength > startX + ToolBarHeight)
                {
                    offX += ScrollDistX;
                    ScrollBarPositionX = startX + ToolBarHeight + Math.Abs(offX - startX) * (ContentAreaWidth - 2 * ToolBarHeight) / GetColumnsWidth(ColHeader.Count - 1, ColHeader);
                    if (ScrollBarPositionX > startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX)
                    {
                        ScrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX;
                    }
                }
                else
                {
                    ScrollBarPositionX = startX + ToolBarHeight;
                    offX = startX;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// 单击按钮向右滚动操作，外部可以通过该方法把列向右移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MoveRight(object sender, EventArgs e)
        {
            // Steps like a click on the right arrow, snapping to the far end when one more step
            // would push the thumb past it.
            int contentSalength = 0;
            if (colHeader.Count > 0)
            {
                contentSalength = GetColumnsWidth(ColHeader.Count - 1, ColHeader);
            }
            if (contentSalength > ContentAreaWidth)
            {
                int savelength = ScrollDistX * (ContentAreaWidth - 2 * ToolBarHeight) / contentSalength;
                if ((savelength + ScrollBarPositionX) > (startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX))
                {
                    ScrollBarPositionX = startX + ContentAreaWidth - ToolBarHeight - ScrollBarLengthX;
                    offX = startX - (GetColumnsWidth(ColHeader.Count - 1, ColHeader) - ContentAreaWidth);
                }
                else
                {
                    offX -= ScrollDistX;
                    ScrollBarPositionX = startX + ToolBarHeight + Math.Abs(offX - startX) * (ContentAreaWidth - 2 * ToolBarHeight) / GetColumnsWidth(ColHeader.Count - 1, ColHeader);
                }
            }
            this.Invalidate();
        }

        private void colHeader_DataChanged()
        {
            // Every column change ends up here. It recomputes the horizontal thumb from the total
            // column width, sets the rendered width and the scroll flag, and raises the render
            // events, so callers only need to invalidate afterwards.
            int Sum = 0;
            foreach (subItem item in ColHeader)
            {
                Sum += item.Width;
            }
            if (Sum <= contentAreaWidth || Sum <= 0)
            {
                // Writes the field directly, bypassing the floor of 10, so HscrollFlag below
                // becomes false when the columns fit.
                scrollBarLengthX = 0;
            }
            else
            {
                ScrollBarLengthX = contentAreaWidth * (contentAreaWidth - 2 * ToolBarHeight) / Sum;
                // A longer thumb can now overrun the right arrow, so it is pulled back by the
                // overrun: thumb at 120, length 91 and end limit 167 give 120 - 44 = 76.
                if ((ScrollBarPositionX + ScrollBarLengthX) > (startX + ContentAreaWidth - ToolBarHeight))
                {
                    ScrollBarPositionX = ScrollBarPositionX - ((ScrollBarPositionX + ScrollBarLengthX) - (startX + ContentAreaWidth - ToolBarHeight));
                }
            }
            BTContentWidth = Sum;
            // The bitmaps are never narrower than the control. Columns totalling 150 pixels in a
            // 200-pixel control render 200 pixels wide, so the grid background fills the view.
            BTContentWidth = BTContentWidth < this.Width ? this.Width : BTContentWidth;
            if (scrollBarLengthX > 0)
            {
                HscrollFlag = true;
            }
            else
            {
                HscrollFlag = false;
            }
            // During a column drag the render events are skipped. OnMouseUp raises them once the
            // drag ends.
            if (isShowChangedLine == true)
            {
                return;
            }
            if (ContentChangedEvent != null)
            {
                ContentChangedEvent();
            }
            if (TableHeadChangedEvent != null)
            {
                TableHeadChangedEvent();
            }
            if (HScrollBlockChangedEvent != null)
            {
                HScrollBlockChangedEvent();
            }
        }

        private void listLvItems_DataChanged()
        {
            int count = LvItems.Count;
            // Runs after every row change. It recomputes the vertical thumb and, when the length
            // changes, keeps the thumb's bottom end where it was. It then derives the scroll
            // offset back from the thumb position, snaps it to a row top, and raises the content,
            // thumb and selection events.
            int _tempScrollBarLengthY = scrollBarLengthY;
            if (count * listItemHeight <= contentAreaHeight || count * listItemHeight <= 0)
            {
                // Writes the field directly, bypassing the floor of 10, so a list that fits leaves
                // no thumb.
                scrollBarLengthY = 0;
            }
            else
            {
                ScrollBarLengthY = contentAreaHeight * (contentAreaHeight + TitleHeight - 2 * ToolBarHeight) / (count * listItemHeight);
            }
            // Example: 20 rows give a 68-pixel thumb. Adding 2 rows gives 164 * 150 / 396 = 62, so
            // the thumb moves down 6 and its bottom end stays put. There is no shift when there
            // was no thumb before.
            if (_tempScrollBarLengthY != 0)
            {
                ScrollBarPositionY -= (scrollBarLengthY - _tempScrollBarLengthY);
            }
            //依据ScrollBarPositionY的值重定向offY
            offY = startY - (ScrollBarPositionY - startY + 2) * (listItemHeight * LvItems.Count) / (ContentAreaHeight - 2 * ToolBarHeight + TitleHeight);
            // Set to the exact row total here; OnContentChanged may raise it to a full view of
            // rows.
            BTContentHeight = listLvItems.Count * listItemHeight;
            int _iy = Math.Abs(offY - startY);
            ConvertToItemStarty(ref _iy);
            offY = startY - _iy;
            if (BTContentHeight > ContentAreaHeight)
            {
                VscrollFlag = true;
            }
            else
            {
                VscrollFlag = false;
            }
            if (ContentChangedEvent != null)
            {
                ContentChangedEvent();
            }
            if (VScrollBlockChangedEvent != null)
            {
                VScrollBlockChangedEvent();
            }
            // Raised on every row change, whether or not the selection changed, so
            // OnSelectItemsChanged re-renders the band from the new row text. Handlers added from
            // outside receive it as well.
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new EventArgs());
            }
        }

        private void CustomListView_ClickColumnHead(int columnIndex)
        {

        }
        #endregion 控件成员函数

        /// <summary>
        /// 将指定行滚动到视图区
        /// </summary>
        /// <param name="index"></param>
        public void EnSureVisible(int index)
        {
            // Out-of-range indexes, including -1 for no selection, return without scrolling.
            if ((index < 0) || (index >= LvItems.Count) || (LvItems.Count == 0))
            {
                return;
            }
            // A row already fully inside the window leaves the view alone. A row above the window
            // is aligned to the top, and a row below it to the bottom. Example: not scrolled, a
            // 164-pixel area and row 10 spanning 180 to 198 give offY = 19 + 164 - 198 = -15, a
            // scroll of 34.
            if (Math.Abs(offY - startY) <= index * listItemHeight && (index + 1) * listItemHeight <= Math.Abs(offY - startY) + ContentAreaHeight)
            {
                return;
            }
            else if (Math.Abs(offY - startY) > index * listItemHeight)
            {
                offY = startY - index * listItemHeight;
                // The thumb is recomputed from the new scroll distance: a scroll of 34 gives 34 *
                // (19 + 164 - 32) / 360 = 14 pixels below the track top.
                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (startY + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);
            }
            else if ((index + 1) * listItemHeight > Math.Abs(offY - startY) + ContentAreaHeight)
            {
                offY = startY + ContentAreaHeight - (index + 1) * listItemHeight;
                ScrollBarPositionY = startY - TitleHeight + ToolBarHeight + Math.Abs(offY - startY) * (startY + ContentAreaHeight - 2 * ToolBarHeight) / (LvItems.Count * listItemHeight);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 数据有变化时重置控件，把被选中的对象设置为默认，把显示的区域设置为开始处
        /// </summary>
        public void Reposition()
        {
            // Clearing the selection through SelectRowIndex raises SelectedIndexChanged. The
            // vertical thumb length is written to the field as 0, so the vertical thumb draws at
            // zero height until its length is next recomputed.
            offX = startX;
            offY = startY;
            this.SelectColumnIndex = -1;
            this.SelectRowIndex = -1;
            ScrollBarPositionX = startX + ToolBarHeight;
            ScrollBarPositionY = startY - TitleHeight + ToolBarHeight;
            scrollBarLengthY = 0;
            this.Invalidate();
        }

        public string this[int i]
        {
            get
            {
                // Only the upper bound is checked here. A negative index reaches List<T>, whose
                // indexer also throws ArgumentOutOfRangeException.
                if (i >= colHeader.Count)
                {
                    throw new ArgumentOutOfRangeException("", "索引值超出范围");
                }
                return colHeader[i].Text;
            }
            set
            {
                if (i >= colHeader.Count)
                {
                    throw new ArgumentOutOfRangeException("", "索引值超出范围");
                }
                // Setting header text goes through colHeader_DataChanged, which re-renders both
                // the header and the content bitmaps.
                colHeader[i].Text = value;
                colHeader_DataChanged();
                this.Invalidate();
            }
        }


        /// <summary>
        /// 设置或获得指定行列对象的文本
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        public string this[int i, int j]
        {
            get
            {
                if (i >= listLvItems.Count)
                {
                    throw new ArgumentOutOfRangeException(i.ToString(), i.ToString() + "行索引值超出范围");
                }
                if (j >= listLvItems[i].SubItems.Count)
                {
                    throw new ArgumentOutOfRangeException(j.ToString(), j.ToString() + "列索引值超出范围");
                }
                return listLvItems[i].SubItems[j].Text;
            }
            set
            {
                if (i >= listLvItems.Count)
                {
                    throw new ArgumentOutOfRangeException(i.ToString(), i.ToString() + "行索引值超出范围");
                }
                if (j >= listLvItems[i].SubItems.Count)
                {
                    throw new ArgumentOutOfRangeException(j.ToString(), j.ToString() + "列索引值超出范围");
                }
                // i is the row and j the sub-item. Changing one cell runs the full row update,
                // which re-renders every row of BTContent.
                listLvItems[i].SubItems[j].Text = value;
                listLvItems_DataChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获得集合内行的数目
        /// </summary>
        public int LvItemCount
        {
            get { return listLvItems.Count; }
        }
        #region 添加数据的方法
        /// <summary>
        /// 删除指定索引处的对象
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            // RowStartY holds evenly spaced tops, so dropping its last entry keeps the two lists
            // the same length, whichever row was removed. OnContentChanged rebuilds it anyway once
            // BTContentWidth is non-zero.
            this.listLvItems.RemoveAt(index);
            RowStartY.RemoveAt(RowStartY.Count - 1);
            listLvItems_DataChanged();
            this.Invalidate();
        }

        /// <summary>
        /// 删除一定范围内的集合对象
        /// </summary>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public void RemoveRange(int index, int count)
        {
            // Same approach as RemoveAt for count rows: the last count row tops are dropped.
            this.listLvItems.RemoveRange(index, count);
            RowStartY.RemoveRange(RowStartY.Count - count, count);
            listLvItems_DataChanged();
            this.Invalidate();
        }

        /// <summary>
        /// 移除指定的元素
        /// </summary>
        /// <param name="item"></param>
        public void Remove(CustomListViewItem item)
        {
            this.listLvItems.IndexOf(item);
            // Removes the first entry equal to item. As in RemoveAt, RowStartY loses its last
            // entry.
            this.listLvItems.Remove(item);
            RowStartY.RemoveAt(RowStartY.Count - 1);
            listLvItems_DataChanged();
            this.Invalidate();
        }

        /// <summary>
        /// 添加行
        /// </summary>
        /// <param name="item"></param>
        public void Add(CustomListViewItem item)
        {
            // The new row's top is one listItemHeight below the previous last entry, or 0 for the
            // first row.
            listLvItems.Add(item);
            if (RowStartY.Count == 0)
            {
                RowStartY.Add(0);
            }
            else
            {
                RowStartY.Add(RowStartY[RowStartY.Count - 1] + listItemHeight);
            }
            listLvItems_DataChanged();

            this.Invalidate();
        }

        /// <summary>
        /// 添加多行
        /// </summary>
        /// <param name="items"></param>
        public void Add(List<CustomListViewItem> items)
        {
            // RowStartY is only extended here. listLvItems_DataChanged raises ContentChangedEvent,
            // whose handler clears and refills it with one top per row once BTContentWidth has a
            // value.
            listLvItems.AddRange(items);
            if (RowStartY.Count == 0)
            {
                RowStartY.Add(0);
            }
            else
            {
                for (int i = 0; i < items.Count; ++i)
                {
                    RowStartY.Add(RowStartY[RowStartY.Count - 1] + listItemHeight);
                }
            }
            listLvItems_DataChanged();

            this.Invalidate();
        }

        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, CustomListViewItem item)
        {
            // A negative index appends. RowStartY always grows at its end, because its entries
            // depend only on position and not on which item sits there.
            if (index < 0)
            {
                listLvItems.Add(item);
            }
            else
            {
                listLvItems.Insert(index, item);
            }
            if (RowStartY.Count == 0)
            {
                RowStartY.Insert(0, 0);
            }
            else
            {
                RowStartY.Add(RowStartY[RowStartY.Count - 1] + listItemHeight);
            }
            listLvItems_DataChanged();
            this.Invalidate();
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="item"></param>
        public void AddColHeader(subItem item)
        {
            colHeader.Add(item);
            colHeader_DataChanged();
            this.Invalidate();
        }

        /// <summary>
        /// 添加多列
        /// </summary>
        /// <param name="items"></param>
        public void AddColHeader(List<subItem> items)
        {
            // All columns are added before a single colHeader_DataChanged call, so the bitmaps are
            // rendered once for the whole batch.
            foreach (subItem item in items)
            {
                colHeader.Add(item);
            }
            colHeader_DataChanged();
            this.Invalidate();
        }

        public void ColClear()
        {
            // With no columns, the thumb length drops to 0, HscrollFlag to false, and
            // BTContentWidth becomes the control width. No Invalidate follows, so the change
            // appears on the next paint.
            colHeader.Clear();
            colHeader_DataChanged();
        }
        public void ItemsClear()
        {
            // The selection list is cleared directly, without the setter's event.
            // listLvItems_DataChanged raises SelectedIndexChanged anyway, and OnSelectItemsChanged
            // then returns early on the empty list.
            this.listLvItems.Clear();
            this.selectRowIndexList.Clear();
            this.listLvItems_DataChanged();
        }
        #endregion

        #region 绘制背景方法
        /// <summary>
        /// 绘制整个背景
        /// </summary>
        private void DrawBKimg()
        {
            // Draws a frame directly into _bmpBuffer. It first refreshes column and row state,
            // which raises all the render events, then draws the header, the resize marker, the
            // scroll bars and the border through a Graphics of its own.
            colHeader_DataChanged();

            listLvItems_DataChanged();

            Graphics g = Graphics.FromImage(_bmpBuffer);
            Brush sbrush_ = new SolidBrush(Color.Red);
            DrawHeader(g, offX, startY - TitleHeight);
            if (isShowChangedLine)
            {
                // The resize marker is a 5-pixel dot and a 2-pixel bar at offX plus the cumulative
                // width up to and including the dragged column.
                g.FillEllipse(sbrush_, offX + GetColumnsWidth(selectColumnForMoveIndex, ColHeader), startY - TitleHeight / 2, 5, 5);
                g.FillRectangle(sbrush_, offX + GetColumnsWidth(selectColumnForMoveIndex, ColHeader), startY - TitleHeight, 2, TitleHeight);
            }
            if (this.IsShowScrollbar == true)
            {
                DrawScrollBar(g, offX, offY, startX, startY);
            }
            DrawBorder(g, 0, 0, this.Width, this.Height);
            g.DrawImage(_bmpBuffer, 0, 0);
            sbrush_.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void DrawBorder(Graphics g, int x, int y, int width, int height)
        {
            // Fixed3D draws a gray outer rectangle and a white one a pixel inside it, FixedSingle
            // draws one black rectangle, and every other value draws nothing. This matches the 2,
            // 1 and 0 pixel insets set by SoBorderStyle.
            switch (soBorderStyle)
            {
                case BorderStyle.Fixed3D:
                    Pen dkGry = new Pen(Color.Gray);
                    Pen wht = new Pen(Color.White);

                    g.DrawRectangle(dkGry, x, y, width, height);
                    g.DrawRectangle(wht, x + 1, y + 1, width - 2, height - 2);
                    dkGry.Dispose();
                    wht.Dispose();
                    break;
                case BorderStyle.FixedSingle:
                    Pen blck = new Pen(Color.Black);
                    g.DrawRectangle(blck, x, y, width, height);
                    blck.Dispose();
                    break;
                case BorderStyle.None:
                default:
                    break;
            }
        }

        /// <summary>
        /// 绘制一块矩阵
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="brushColor"></param>
        /// <param name="penColor"></param>
        private void DrawBlock(Graphics g, int x, int y, int width, int height, Color brushColor, Color penColor)
        {
            // Fills the rectangle, then outlines it with four lines that each stop one pixel short
            // of the corners, leaving the corner pixels out of the outline. The bottom and right
            // lines sit at y + height and x + width, one pixel outside the filled area.
            Pen gry = new Pen(penColor);
            Brush sbrush = new SolidBrush(brushColor);
            g.FillRectangle(sbrush, x, y, width, height);
            g.DrawLine(gry, x + 1, y, x + width - 1, y);
            g.DrawLine(gry, x + 1, y + height, x + width - 1, y + height);
            g.DrawLine(gry, x, y + 1, x, y + height - 1);
            g.DrawLine(gry, x + width, y + 1, x + width, y + height - 1);
            gry.Dispose();
            sbrush.Dispose();

        }

        /// <summary>
        /// 绘制列名
        /// </summary>
        private void DrawHeader(Graphics g, int offX, int offY)
        {
            // The offX and offY parameters hide the fields of the same names, and offX advances
            // per column only inside this method. Text is clipped to the block inset by 2 pixels
            // and is skipped for columns 3 pixels wide or less.
            Brush sbrush = new SolidBrush(Color.Black);
            Pen gry = new Pen(Color.Gray);
            Brush sbrush_ = new SolidBrush(Color.Gainsboro);
            //画表头的背景
            g.FillRectangle(sbrush_, startX, startY - TitleHeight, ContentAreaWidth, TitleHeight);
            //画表头的边框
            g.DrawRectangle(gry, startX, startY - TitleHeight, ContentAreaWidth, TitleHeight);

            for (int i = 0; i < colHeader.Count; i++)
            {
                DrawBlock(g, offX, offY, colHeader[i].Width, TitleHeight - 1, columnHeaderColor, columnHeaderRectColor);
                if (this.ColHeader[i].Width > 3)
                {
                    RectangleF rectF1 = new RectangleF(offX + 2, offY + 2, colHeader[i].Width - 3, TitleHeight - 3 > 0 ? TitleHeight - 3 : 0);
                    g.DrawString(colHeader[i].Text, this.Font, sbrush, rectF1);
                }
                offX += colHeader[i].Width;
            }
            sbrush.Dispose();
            gry.Dispose();
            sbrush_.Dispose();
        }

        /// <summary>
        /// 绘制Item
        /// </summary>
        /// <param name="offX"></param>
        /// <param name="offY"></param>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        private void DrawContentArea(Graphics g, int offX, int offY, int startX, int startY)
        {
            Pen gry = new Pen(Color.Gray);
            //画Item背景颜色
            int allRows = contentAreaHeight / listItemHeight + (contentAreaHeight % listItemHeight > 0 ? 1 : 0);
            // startRow is the first visible row, and otherStart is the screen top of its slot,
            // pulled up by the part already scrolled past: a scroll of 40 gives startRow 2 and
            // otherStart 19 - 4 = 15.
            int startRow = Math.Abs(offY - startY) / listItemHeight;

            int otherStart = startY - Math.Abs(offY - startY) % listItemHeight;
            {
                Brush sbrush_ = new SolidBrush(SystemColors.Highlight);
                Brush bbrush_ = new SolidBrush(this.BackColor);
                for (int i = 0; i < allRows; i++)
                {
                    if (startRow + i < LvItems.Count && LvItems.Count > 0)
                    {
                        // Selected rows get the highlight colour, rows with their own BackColor
                        // get that colour, and all other rows keep what is already drawn
                        // underneath.
                        if (SelectRowIndexList.Contains(i + startRow))
                        {
                            g.FillRectangle(sbrush_, startX, otherStart, contentAreaWidth, listItemHeight);
                        }
                        else if (LvItems[startRow + i].BackColor != this.BackColor)
                        {
                            bbrush_ = new SolidBrush(LvItems[startRow + i].BackColor);
                            g.FillRectangle(bbrush_, startX, otherStart, contentAreaWidth, listItemHeight);
                        }
                        otherStart += listItemHeight;
                    }
                }
                sbrush_.Dispose();
                bbrush_.Dispose();
            }

            //绘制Item的线框
            int toLen = 0;
            // Horizontal lines go at the bottom of each row slot, and vertical lines at each
            // column's right edge shifted by offX.
            if (GridLine)
            {
                int xLen = startX + contentAreaWidth;
                otherStart = startY - Math.Abs(offY - startY) % listItemHeight;
                for (int i = 0; i < allRows; i++)
                {
                    otherStart += listItemHeight;
                    g.DrawLine(gry, startX, otherStart, xLen, otherStart);
                }
                xLen = startY + contentAreaHeight;
                toLen = offX;
                for (int i = 0; i < colHeader.Count; i++)
                {
                    toLen = toLen + colHeader[i].Width;
                    g.DrawLine(gry, toLen, startY, toLen, xLen);
                }
            }

            //绘制Item的文本
            toLen = offX + 2;
            otherStart = startY + 1 - Math.Abs(offY - startY) % listItemHeight;
            RectangleF rectF1;
            Brush sBrush = new SolidBrush(Color.Black);
            for (int i = 0; i < allRows; i++)
            {
                if (startRow + i >= LvItems.Count)
                {
                    break;
                }
                // Selected rows use white text on the highlight. Only as many sub-items are drawn
                // as both the row and the header have.
                if (SelectRowIndexList.Contains(i + startRow))
                {
                    sBrush = new SolidBrush(Color.White);
                }
                else
                {
                    sBrush = new SolidBrush(Color.Black);
                }
                toLen = offX + 2;
                for (int j = 0; j < colHeader.Count && j < LvItems[i + startRow].SubItems.Count; j++)
                {
                    if (this.ColHeader[j].Width > 3)
                    {
                        rectF1 = new RectangleF(toLen + 2, otherStart + 2, colHeader[j].Width - 3, listItemHeight - 3 > 0 ? listItemHeight - 3 : 0);
                        g.DrawString(LvItems[i + startRow].SubItems[j].Text, this.Font, sBrush, rectF1);
                    }
                    toLen = toLen + colHeader[j].Width;
                }
                otherStart = otherStart + listItemHeight;
            }

            sBrush.Dispose();
            gry.Dispose();
        }

        /// <summary>
        /// 绘制滚动条
        /// </summary>
        /// <param name="g"></param>
        /// <param name="offX"></param>
        /// <param name="offY"></param>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        private void DrawScrollBar(Graphics g, int offX, int offY, int startX, int startY)
        {
            // Draws both bars directly: the strip backgrounds, the arrow images from the project
            // resources, and a DrawBlock thumb whenever its length is positive. The vertical strip
            // spans the header and the bottom bar, so it also fills the corner square.
            Pen sPen = new Pen(Color.LightGray);
            Pen dPen = new Pen(Color.DarkGray);
            Brush sbrush_ = new SolidBrush(Color.WhiteSmoke);
            //绘制横向scroll工具条
            //绘制边框
            g.FillRectangle(sbrush_, startX, startY + contentAreaHeight, contentAreaWidth + ToolBarHeight, ToolBarHeight);
            g.FillRectangle(sbrush_, startX + contentAreaWidth, startY - TitleHeight, ToolBarHeight, TitleHeight + contentAreaHeight + ToolBarHeight);
            g.DrawLine(sPen, startX, startY + contentAreaHeight, startX + contentAreaWidth, startY + contentAreaHeight);
            g.DrawLine(dPen, startX, startY + contentAreaHeight + ToolBarHeight, startX + contentAreaWidth, startY + contentAreaHeight + ToolBarHeight);

            //绘制向左移操作按钮
            g.DrawImage(QUADATIA.UI.Properties.Resources.left, startX, startY + contentAreaHeight);
            //绘制向右移操作按钮
            g.DrawImage(QUADATIA.UI.Properties.Resources.right, startX + contentAreaWidth - ToolBarHeight, startY + contentAreaHeight);
            //绘制拖动的矩形
            if (this.ScrollBarLengthX > 0)
            {
                DrawBlock(g, startX + ScrollBarPositionX, startY + contentAreaHeight, ScrollBarLengthX, ToolBarHeight - 1, this.scrollBarColor, this.scrollBarRectColor);
            }

            //绘制纵向scroll工具条
            //绘制边框
            g.DrawLine(sPen, startX + contentAreaWidth, startY - TitleHeight, startX + contentAreaWidth, startY + contentAreaHeight);
            g.DrawLine(dPen, startX + contentAreaWidth + ToolBarHeight, startY - TitleHeight, startX + contentAreaWidth + ToolBarHeight, startY + contentAreaHeight);
            //绘制向上移操作按钮
            g.DrawImage(QUADATIA.UI.Properties.Resources.up, startX + contentAreaWidth, startY - TitleHeight);
            //绘制向下移操作按钮
            g.DrawImage(QUADATIA.UI.Properties.Resources.down, startX + contentAreaWidth, startY + contentAreaHeight - ToolBarHeight);
            //绘制拖动的矩形
            if (this.ScrollBarLengthY > 0)
            {
                DrawBlock(g, startX + contentAreaWidth, startY - TitleHeight + ScrollBarPositionY, ToolBarHeight - 1, ScrollBarLengthY, this.scrollBarColor, this.scrollBarRectColor);
            }
            sPen.Dispose();
            dPen.Dispose();
            sbrush_.Dispose();

        }

        /// <summary>
        /// 判断鼠标点击位置是否在指定的矩形区域
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private bool IsInRect(Point pt, Rectangle rect)
        {
            // Inclusive on all four sides, unlike Rectangle.Contains, which excludes the right and
            // bottom edges. A point exactly on rect.Right therefore counts as inside.
            if (pt.X >= rect.Left && pt.X <= rect.Right && pt.Y >= rect.Top && pt.Y <= rect.Bottom)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 绘制被选中项的矩形
        /// </summary>
        /// <param name="g"></param>
        /// <param name="B_D"></param>
        /// <param name="columnIndex"></param>
        /// <param name="lineWidth"></param>
        private void DrawClickRect(Graphics g, bool B_D, int columnIndex, int lineWidth)
        {
            // Draws a two-pixel bevel around the given column's cell. true draws black right and
            // bottom edges with a white top; false draws the same lines plus a white left edge.
            Rectangle rect = new Rectangle(GetColumnsStartX(columnIndex, ColHeader) + 2, 2, ColHeader[columnIndex].Width - 2, listItemHeight - 4);
            Pen gry = new Pen(Color.White, (float)2);
            Pen blk = new Pen(Color.Black, (float)2);
            int left = rect.Left;
            int top = rect.Top;
            int right = rect.Width + left;
            int bottom = rect.Bottom + top;
            if (B_D)
            {
                //凸
                g.DrawLine(blk, right, bottom, right, top);
                g.DrawLine(blk, right, bottom, left, bottom);
                g.DrawLine(gry, left, top, right, top);
            }
            else
            {
                //凹
                g.DrawLine(gry, left, top, left, bottom);
                g.DrawLine(blk, right, bottom, right, top);
                g.DrawLine(blk, right, bottom, left, bottom);
                g.DrawLine(gry, left, top, right, top);
            }
            gry.Dispose();
            blk.Dispose();
        }
        #endregion


        /// <summary>
        /// 获得指定列的在控件上的起始X坐标
        /// </summary>
        public static int GetColumnsStartX(int columnIndex, List<subItem> _columns)
        {
            // Sums the widths before columnIndex, so index 0 gives 0 and widths 60, 80 and 100
            // give 140 for index 2. The result is relative to the first column, not to the
            // control.
            int x = 0;
            for (int i = 0; i < columnIndex; ++i)
            {
                x += _columns[i].Width;
            }
            return x;
        }
        /// <summary>
        /// 获得指定列的在控件上的结束X坐标
        /// </summary>
        public static int GetColumnsWidth(int columnIndex, List<subItem> _columns)
        {
            // Sums the widths up to and including columnIndex, which gives that column's right
            // edge: 240 for index 2 with widths 60, 80 and 100. Callers pass Count - 1 to get the
            // total width; with an empty list that is -1, the loop does not run, and the result is
            // 0.
            int x = 0;
            for (int i = 0; i < columnIndex + 1; ++i)
            {
                x += _columns[i].Width;
            }
            return x;
        }

        /// <summary>
        /// 根据某一点快速定位选中行和列
        /// </summary>
        /// <param name="p"></param>
        private void GetRow_ColumnIndex(Point p)
        {
            // Converts the point to content coordinates by adding the scroll distance and
            // subtracting the content origin, then picks the row and the column that contain it.
            if (ColHeader == null || ColHeader.Count < 1)
            {
                return;
            }
            //根据Y坐标快速定位
            int _absY = Math.Abs(offY - startY) + p.Y - startY;
            // The row is the ceiling of _absY / listItemHeight minus 1, so each row owns (top,
            // bottom]: 18 gives 0, 36 gives 1 and 37 gives 2. A point on or above the content top,
            // or below the last row, selects no row. Assigning SelectRowIndex raises
            // SelectedIndexChanged.
            if (p.Y <= startY || _absY > LvItems.Count * listItemHeight)
            {
                SelectRowIndex = -1;
            }
            else
            {
                //只可能落在某一行，所以直接计算出y轴落到了几个矩阵。
                SelectRowIndex = _absY / listItemHeight - 1 + (_absY % listItemHeight > 0 ? 1 : 0);
            }

            //根据X坐标快速定位
            int _absX = p.X + Math.Abs(offX - startX) - startX;
            // The column is the first whose right edge is at or beyond _absX: 70 with widths 60,
            // 80 and 100 gives 1. Past the total width or left of the content it is -1.
            // SelectColumnIndex raises no event.
            if (_absX > GetColumnsWidth(ColHeader.Count - 1, colHeader) || p.X < startX)
            {
                SelectColumnIndex = -1;
            }
            else
            {
                //只可能落在某一列，所以直接递归落到了几个矩阵。
                SelectColumnIndex = GetCol(_absX, 0, ColHeader);
            }
        }


        /// <summary>
        /// 根据某一点快速定位选中行和列,用于多选批量选中的情况
        /// </summary>
        /// <param name="p"></param>
        private void GetRowAndCol(Point p, ref int row, ref int col)
        {
            //根据Y坐标快速定位
            int _absY = Math.Abs(offY - startY) + p.Y - startY;
            // Unlike GetRow_ColumnIndex, this pulls points outside the visible area to one pixel
            // inside the nearest edge. A rubber band dragged past the top or bottom therefore
            // still selects up to the first or last visible row.
            if (p.Y <= startY)
            {
                _absY = Math.Abs(offY - startY) + 1;
            }
            else if (p.Y > startY + contentAreaHeight)
            {
                _absY = Math.Abs(offY - startY) + contentAreaHeight - 1;
            }
            //只可能落在某一行，所以直接计算出y轴落到了几个矩阵。
            row = _absY / listItemHeight - 1 + (_absY % listItemHeight > 0 ? 1 : 0);


            //根据X坐标快速定位
            int _absX = p.X + Math.Abs(offX - startX) - startX;
            // The same pull applies horizontally. A point past the last column still yields -1
            // from GetCol.
            if (p.X <= startX)
            {
                _absX = Math.Abs(offX - startX) + 1;
            }
            else if (p.X > startX + contentAreaWidth)
            {
                _absX = Math.Abs(offX - startX) + contentAreaWidth - 1;
            }
            //只可能落在某一列，所以直接递归落到了几个矩阵。
            col = GetCol(_absX, 0, ColHeader);
        }

        /// <summary>
        /// 根据两点快速定位选中行和列
        /// </summary>
        /// <param name="ptDown"></param>
        /// <param name="ptUp"></param>
        private void GetRow_ColumnCounts(Point ptDown, Point ptUp)
        {
            if (ColHeader == null || ColHeader.Count < 1)
            {
                return;
            }
            // Clears both selection lists and refills them with every index between the two
            // points, in ascending order and stopping at the last row or column: rows 3 and 1 give
            // [1, 2, 3]. SelectedIndexChanged is raised after the rows are filled but before the
            // columns, so its handlers see an empty column list.
            selectRowIndexList.Clear();
            selectColumnIndexList.Clear();
            int row1 = -1, row2 = -1, col1 = -1, col2 = -1;
            GetRowAndCol(ptDown, ref row1, ref col1);
            GetRowAndCol(ptUp, ref row2, ref col2);
            int min = Math.Min(row1, row2);
            int max = Math.Max(row1, row2);
            //只可能落在某一行，所以直接计算出y轴落到了几个矩阵。
            for (int i = min; i <= max; ++i)
            {
                if (i >= listLvItems.Count)
                {
                    break;
                }
                selectRowIndexList.Add(i);
            }
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new EventArgs());
            }

            max = Math.Max(col1, col2);
            min = Math.Min(col1, col2);
            //只可能落在某一列，所以直接计算出x轴落到了几个矩阵。
            for (int i = min; i <= max; ++i)
            {
                if (i >= ColHeader.Count)
                {
                    break;
                }
                selectColumnIndexList.Add(i);
            }
        }

        /// <summary>
        /// 选中的行序号的获取
        /// </summary>
        public List<int> SelectRowIndexList
        {
            // The getter returns the live list, so changes made through it raise no event and do
            // not repaint. The setter stores the caller's list itself and raises
            // SelectedIndexChanged.
            get { return selectRowIndexList; }
            set
            {
                selectRowIndexList = value;
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, new EventArgs());
                }
            }
        }


        /// <summary>
        /// 选中的行序号的获取
        /// </summary>
        public int SelectRowIndex
        {
            get
            {
                // Returns the first entry, which is the topmost row for every list built by this
                // class.
                if (selectRowIndexList.Count <= 0)
                {
                    return -1;
                }
                return selectRowIndexList[0];
            }
            set
            {
                // Any negative value clears the selection. Each assignment raises
                // SelectedIndexChanged, even when the value has not changed.
                selectRowIndexList.Clear();
                if (value >= 0)
                {
                    selectRowIndexList.Add(value);
                }
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 选中的列序号的获取
        /// </summary>
        public List<int> SelectColumnIndexList
        {
            get { return selectColumnIndexList; }
            set { selectColumnIndexList = value; }
        }
        /// <summary>
        /// 选中的列序号的获取
        /// </summary>
        public int SelectColumnIndex
        {
            get
            {
                if (selectColumnIndexList.Count <= 0)
                {
                    return -1;
                }
                return selectColumnIndexList[0];
            }
            set
            {
                // Replaces the column selection with at most one index and raises no event.
                selectColumnIndexList.Clear();
                if (value >= 0)
                {
                    selectColumnIndexList.Add(value);
                }
            }
        }
        /// <summary>
        /// 计算给定长度位于哪一个矩阵上，通过递归实现
        /// </summary>
        /// <param name="len"></param>
        /// <param name="index"></param>
        /// <param name="_items"></param>
        /// <returns></returns>
        private int GetCol(int len, int index, List<subItem> _items)
        {
            // Tests the columns left to right by recursion, and each step sums the widths from
            // column 0 again. It returns -1 once index passes the last column; a len of 0 or less
            // matches column 0.
            if (index < 0 || index >= _items.Count)
            {
                return -1;
            }
            if (len <= GetColumnsWidth(index, _items))
            {
                return index;
            }
            return GetCol(len, index + 1, _items);
        }

        /// <summary>
        /// 绘制滚动条两端的方向按钮图片
        /// </summary>
        /// <param name="g"></param>
        public void DrawTriangles(Graphics g)
        {
            // Copies the top-left 16 by 16 pixels of each arrow resource into a ToolBarHeight
            // square, so the buttons scale with the bars. Left and right sit at the ends of the
            // bottom bar; up and down sit at the ends of the right bar, which starts at the header
            // top.
            Rectangle src = new Rectangle(0, 0, 16, 16);
            Rectangle dest = new Rectangle(startX, startY + ContentAreaHeight, ToolBarHeight, ToolBarHeight);
            g.DrawImage(QUADATIA.UI.Properties.Resources.left, dest, src, GraphicsUnit.Pixel);
            dest.X = startX + ContentAreaWidth - ToolBarHeight;
            dest.Y = startY + ContentAreaHeight;
            g.DrawImage(QUADATIA.UI.Properties.Resources.right, dest, src, GraphicsUnit.Pixel);
            dest.X = startX + ContentAreaWidth;
            dest.Y = startY - TitleHeight;
            g.DrawImage(QUADATIA.UI.Properties.Resources.up, dest, src, GraphicsUnit.Pixel);
            dest.X = startX + ContentAreaWidth;
            dest.Y = startY + ContentAreaHeight - ToolBarHeight;
            g.DrawImage(QUADATIA.UI.Properties.Resources.down, dest, src, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 重绘控件中的横向滚动条背景区域图形
        /// </summary>
        /// <param name="g"></param>
        public void DrawHScrollBarBK(Graphics g)
        {
            Pen sPen = new Pen(Color.LightGray);
            Pen dPen = new Pen(Color.DarkGray);
            Brush sbrush_ = new SolidBrush(Color.WhiteSmoke);
            //绘制横向scroll工具条
            //绘制边框
            g.FillRectangle(sbrush_, startX, startY + contentAreaHeight, contentAreaWidth + ToolBarHeight, ToolBarHeight + 2);
            g.DrawLine(sPen, startX, startY + contentAreaHeight, startX + contentAreaWidth, startY + contentAreaHeight);
            g.DrawLine(dPen, startX, startY + contentAreaHeight + ToolBarHeight - 1, startX + contentAreaWidth, startY + contentAreaHeight + ToolBarHeight - 1);
            sPen.Dispose();
            dPen.Dispose();
            sbrush_.Dispose();
        }

        /// <summary>
        /// 重绘控件中的纵向滚动条背景区域图形
        /// </summary>
        /// <param name="g"></param>
        public void DrawVScrollBarBK(Graphics g)
        {
            Pen sPen = new Pen(Color.LightGray);
            Pen dPen = new Pen(Color.DarkGray);
            Brush sbrush_ = new SolidBrush(Color.WhiteSmoke);
            //绘制纵向scroll工具条
            //绘制边框
            g.FillRectangle(sbrush_, startX + contentAreaWidth, startY - TitleHeight, ToolBarHeight, TitleHeight + contentAreaHeight + ToolBarHeight);
            // This strip runs from the header top down through the bottom bar, so the corner
            // square is filled by both background methods.
            g.DrawLine(sPen, startX + contentAreaWidth, startY - TitleHeight, startX + contentAreaWidth, startY + contentAreaHeight);
            g.DrawLine(dPen, startX + contentAreaWidth + ToolBarHeight - 1, startY - TitleHeight, startX + contentAreaWidth + ToolBarHeight - 1, startY + contentAreaHeight);
            sPen.Dispose();
            dPen.Dispose();
            sbrush_.Dispose();
        }
        /// <summary>
        /// 依据当前的滚动条值，确定其应在的ItemStarty
        /// </summary>
        /// <param name="_starty"></param>
        /// <returns></returns>
        public void ConvertToItemStarty(ref int _starty)
        {
            // Snaps a scroll distance to a row top. count is the number of rows the control height
            // can show, plus one: (200 - 2 - 18 - 16) / 18 + 1 = 10. If RowStartY has no more
            // entries than that, the distance becomes 0.
            int count = (this.Height - 2 - TitleHeight - ToolBarHeight) / listItemHeight + 1;
            if (count >= RowStartY.Count)
            {
                _starty = 0;
                return;
            }
            int oldTemp = 0;
            // Finds the first row top beyond the distance and keeps whichever of it and the
            // previous top is nearer, the later one on a tie: 25 with tops 18 and 36 gives 18. A
            // distance at or past the last top is returned unchanged.
            foreach (int item in RowStartY)
            {
                if (item > _starty)
                {
                    if (item - _starty > _starty - oldTemp)
                    {
                        _starty = oldTemp;
                    }
                    else
                    {
                        _starty = item;
                    }
                    // If the window would then reach past the last row top plus 18, the distance
                    // becomes BTContentHeight - ContentAreaHeight: 198 with 20 rows and a
                    // 164-pixel area gives 196.
                    if (_starty + ContentAreaHeight <= RowStartY[RowStartY.Count - 1] + 18)
                    {
                        break;
                    }
                    else
                    {
                        _starty = BTContentHeight - ContentAreaHeight;
                        break;
                    }
                }
                oldTemp = item;
            }
        }

        /// <summary>
        /// 内容发生变化时调用
        /// </summary>
        public void OnContentChanged()
        {
            // Renders every row, not only the visible ones, into BTContent; OnPaintBackground then
            // crops it by the scroll offset. Nothing is drawn until colHeader_DataChanged has
            // given BTContentWidth a value.
            if (BTContentWidth == 0)
            {
                return;
            }
            // The bitmap is at least one view plus a row tall, so the grid fills a short list: 3
            // rows in a 200-pixel control still render 10 row slots.
            int viewCount = (this.Height - 2 - TitleHeight - ToolBarHeight) / listItemHeight + 1;
            int itemCounts = LvItems.Count <= viewCount ? viewCount : LvItems.Count;
            if (BTContentHeight < (itemCounts) * listItemHeight)
            {
                BTContentHeight = (itemCounts) * listItemHeight;
            }
            // The bitmap is reallocated only when it is too small, so it can stay larger than
            // needed after rows or columns are removed.
            if (BTContent == null)
            {
                BTContent = new Bitmap(BTContentWidth, BTContentHeight);
            }
            if (BTContent.Width < BTContentWidth || BTContent.Height < BTContentHeight)
            {
                BTContent.Dispose();
                BTContent = new Bitmap(BTContentWidth, BTContentHeight);
            }
            Pen gry = new Pen(Color.Gray);
            Graphics g = Graphics.FromImage(BTContent);
            // RowStartY is rebuilt from scratch here with one top per row, replacing the entries
            // added or removed by Add, Insert and the Remove methods.
            RowStartY.Clear();
            int itemStartY = 0;
            int toLen = 0;
            Brush bbrush_ = new SolidBrush(this.BackColor);
            g.FillRectangle(bbrush_, toLen, itemStartY, BTContent.Width, BTContent.Height);
            bbrush_.Dispose();
            //绘制Item的线框
            if (GridLine)
            {
                int xLen = BTContent.Width;
                // itemCounts + 1 horizontal lines also close the bottom of the last slot. Vertical
                // lines go at each cumulative column width.
                for (int i = 0; i < itemCounts + 1; i++)
                {
                    g.DrawLine(gry, toLen, itemStartY, xLen, itemStartY);
                    itemStartY += listItemHeight;
                }
                itemStartY = 0;
                xLen = BTContent.Height;
                for (int i = 0; i < colHeader.Count; i++)
                {
                    toLen = toLen + colHeader[i].Width;
                    g.DrawLine(gry, toLen, itemStartY, toLen, xLen);
                }
            }

            //绘制Item的文本            
            toLen = startX + 1;
            // Text starts 4 pixels into each row and at startX + 1 in the first column. RowStartY
            // records itemStartY - 4, which gives tops 0, 18, 36 and so on at scale 1. Each row
            // needs a sub-item for every column, because j runs over all of colHeader.
            itemStartY = 4;
            RectangleF rectF1;
            Brush sBrush = new SolidBrush(Color.Black);
            for (int i = 0; i < LvItems.Count; i++)
            {
                for (int j = 0; j < colHeader.Count; j++)
                {
                    if (this.ColHeader[j].Width > 3)
                    {
                        rectF1 = new RectangleF(toLen, itemStartY, colHeader[j].Width - 3, listItemHeight - 3 > 0 ? listItemHeight - 3 : 0);
                        g.DrawString(LvItems[i].SubItems[j].Text, this.Font, sBrush, rectF1);
                    }
                    toLen = toLen + colHeader[j].Width;
                }
                RowStartY.Add(itemStartY - 4);
                toLen = startX + 1;
                itemStartY = itemStartY + listItemHeight;
            }
            sBrush.Dispose();
            gry.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 标题发生变化时调用
        /// </summary>
        public void OnTitleChanged()
        {
            // Renders the full-width header into BTTableHead, from which OnPaintBackground copies
            // a ContentAreaWidth slice starting at the scroll distance. It also records each
            // column's right edge in ColumnStartX.
            if (BTContentWidth == 0)
            {
                return;
            }
            if (BTTableHead == null)
            {
                BTTableHead = new Bitmap(BTContentWidth, listItemHeight);
            }
            if (BTTableHead.Width < BTContentWidth || BTTableHead.Height < listItemHeight)
            {
                BTTableHead.Dispose();
                BTTableHead = new Bitmap(BTContentWidth, listItemHeight);
            }
            ColumnStartX.Clear();
            Graphics g = Graphics.FromImage(BTTableHead);
            Brush sbrush = new SolidBrush(Color.Black);
            Pen gry = new Pen(columnHeaderRectColor);
            Brush sbrush_ = new SolidBrush(columnHeaderColor);
            RectangleF rectF1;
            int toLen = 0;
            int itemStartY = 0;
            int wid = listItemHeight;
            g.FillRectangle(sbrush_, toLen, itemStartY, BTContentWidth, wid);
            for (int i = 0; i < ColHeader.Count; i++)
            {
                // Columns 3 pixels wide or less get no outline and no text, but they still advance
                // the position.
                if (this.ColHeader[i].Width > 3)
                {
                    g.DrawRectangle(gry, toLen, itemStartY, ColHeader[i].Width, wid - 1);
                    rectF1 = new RectangleF(toLen + 2, itemStartY + 2, colHeader[i].Width - 3, wid - 3 > 0 ? wid - 3 : 0);
                    g.DrawString(colHeader[i].Text, this.Font, sbrush, rectF1);
                }
                toLen = toLen + colHeader[i].Width;
                ColumnStartX.Add(toLen);
            }
            // Frames the header with a line on its top row and one at startY - 2, which is 17 with
            // FixedSingle at scale 1, the bitmap's last row.
            g.DrawLine(gry, startX, 0, BTContentWidth + startX, 0);
            g.DrawLine(gry, startX, startY - 2, BTContentWidth + startX, startY - 2);
            sbrush.Dispose();
            gry.Dispose();
            sbrush_.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 选中项发生变化调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectItemsChanged(object sender, EventArgs e)
        {
            // Renders only the selected rows into BTSelectItems, stacked from the top in list
            // order; OnPaintBackground places this band at the first selected row. It returns
            // early when there are no rows, no selection, or a last index beyond the rows, leaving
            // the old bitmap in place. The guards in OnPaintBackground keep that old bitmap from
            // being drawn in those cases.
            if (BTContentWidth == 0 || BTContentHeight == 0)
            {
                return;
            }
            if (SelectRowIndexList.Count == 0)
            {
                return;
            }
            if (this.SelectRowIndexList[SelectRowIndexList.Count - 1] >= this.listLvItems.Count)
            {
                return;
            }
            // One row of height per selected index: 3 selected rows need 54 pixels at scale 1.
            int height = SelectRowIndexList.Count * listItemHeight;
            if (BTSelectItems == null)
            {
                BTSelectItems = new Bitmap(BTContentWidth, height);
            }
            if (BTSelectItems.Width < BTContentWidth || BTSelectItems.Height < height)
            {
                BTSelectItems.Dispose();
                BTSelectItems = new Bitmap(BTContentWidth, height);
            }
            Brush sbrush_ = new SolidBrush(SystemColors.Highlight);
            Pen gry = new Pen(Color.Gray);
            Brush sbrush_1 = new SolidBrush(Color.White);
            Graphics g = Graphics.FromImage(BTSelectItems);
            if (BTContentWidth == 0)
            {
                foreach (subItem item in this.ColHeader)
                {
                    BTContentWidth += item.Width;
                }
            }
            g.FillRectangle(sbrush_, 0, 0, BTSelectItems.Width, BTSelectItems.Height);

            int itemStartY = 0;
            int toLen = 0;
            //绘制Item的线框
            if (GridLine)
            {
                for (int i = 0; i < SelectRowIndexList.Count; i++)
                {
                    itemStartY += listItemHeight;
                    g.DrawLine(gry, toLen, itemStartY, BTContentWidth, itemStartY);
                }
                itemStartY = 0;
                for (int i = 0; i < colHeader.Count; i++)
                {
                    toLen = toLen + colHeader[i].Width;
                    g.DrawLine(gry, toLen, itemStartY, toLen, BTContentHeight);
                }
            }

            //绘制Item的文本            
            toLen = startX + 1;
            // Text is inset 3 pixels here, against 4 in BTContent, and the band is placed 1 pixel
            // lower on screen, so both texts line up.
            itemStartY = 3;
            RectangleF rectF1;
            foreach (int index in SelectRowIndexList)
            {
                for (int j = 0; j < colHeader.Count; j++)
                {
                    if (this.ColHeader[j].Width > 3)
                    {
                        rectF1 = new RectangleF(toLen, itemStartY, colHeader[j].Width - 3, listItemHeight - 3 > 0 ? listItemHeight - 3 : 0);
                        g.DrawString(LvItems[index].SubItems[j].Text, this.Font, sbrush_1, rectF1);
                    }
                    toLen = toLen + colHeader[j].Width;
                }
                toLen = startX + 1;
                itemStartY += listItemHeight;
            }
            sbrush_.Dispose();
            gry.Dispose();
            sbrush_1.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 按钮背景发生变化时调用,(未实际实现)
        /// </summary>
        public void OnHScrollBKChanged()
        {

        }

        /// <summary>
        /// 按钮背景发生变化时调用，(未实际实现)
        /// </summary>
        public void OnVScrollBKChanged()
        {

        }

        /// <summary>
        /// 横向滚动条内容发生变化时调用
        /// </summary>
        public void OnHScrollBlockChanged()
        {
            // Renders the horizontal thumb: a light gray bitmap with a lighter top half, a darker
            // lower part, and a gray outline whose lines stop short of the corners. It does
            // nothing before colHeader_DataChanged has set BTContentWidth, or while the thumb
            // length is 0.
            if (BTContentWidth == 0 || ScrollBarLengthX == 0)
            {
                return;
            }
            if (BTHScrollBlock == null)
            {
                BTHScrollBlock = new Bitmap(ScrollBarLengthX, ToolBarHeight);
            }
            // Reallocated only when too small, so a shrinking thumb reuses a wider bitmap, which
            // OnPaintBackground crops to ScrollBarLengthX.
            if (BTHScrollBlock.Width < ScrollBarLengthX || BTHScrollBlock.Height < ToolBarHeight)
            {
                BTHScrollBlock.Dispose();
                BTHScrollBlock = new Bitmap(ScrollBarLengthX, ToolBarHeight);
            }
            Graphics g = Graphics.FromImage(BTHScrollBlock);
            g.Clear(Color.LightGray);
            Brush sbrush_ = new SolidBrush(Color.FromArgb(0, 0, 191));
            Brush wbrush_ = new SolidBrush(Color.FromArgb(220, 220, 220));
            Brush gbrush_ = new SolidBrush(Color.FromArgb(240, 240, 240));
            int toLen = 0;
            int itemStartY = 0;
            //绘制矩形背景
            g.FillRectangle(gbrush_, toLen + 1, itemStartY + 1, ScrollBarLengthX - 2, (ToolBarHeight - 2) / 2);
            g.FillRectangle(wbrush_, toLen + 1, itemStartY + 1 + (ToolBarHeight - 2) / 2, ScrollBarLengthX - 2, ToolBarHeight - 2);
            Pen gry = new Pen(Color.Gray);
            //绘制矩形边框
            g.DrawLine(gry, toLen + 1, itemStartY, ScrollBarLengthX - 2, itemStartY);
            g.DrawLine(gry, toLen + 1, ToolBarHeight - 1, ScrollBarLengthX - 2, ToolBarHeight - 1);
            g.DrawLine(gry, toLen, itemStartY + 1, toLen, ToolBarHeight - 2);
            g.DrawLine(gry, ScrollBarLengthX - 1, itemStartY + 1, ScrollBarLengthX - 1, ToolBarHeight - 2);
            wbrush_.Dispose();
            gbrush_.Dispose();
            gry.Dispose();
            sbrush_.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 纵向滚动条内容发生变化时调用
        /// </summary>
        public void OnVScrollBlockChanged()
        {
            // Renders the vertical thumb split into a lighter left half and a darker right half.
            // It also sets VscrollFlag, turning the thumb off when BTContentHeight is below
            // ContentAreaHeight.
            if (ScrollBarLengthY == 0)
            {
                return;
            }
            if (BTContentHeight < ContentAreaHeight)
            {
                VscrollFlag = false;
                return;
            }
            VscrollFlag = true;
            if (BTVScrollBlock == null)
            {
                BTVScrollBlock = new Bitmap(ToolBarHeight, ScrollBarLengthY);
            }
            if (BTVScrollBlock.Width < ToolBarHeight || BTVScrollBlock.Height < ScrollBarLengthY)
            {
                BTVScrollBlock.Dispose();
                BTVScrollBlock = new Bitmap(ToolBarHeight, ScrollBarLengthY);
            }
            Brush wbrush_ = new SolidBrush(Color.FromArgb(220, 220, 220));
            Brush gbrush_ = new SolidBrush(Color.FromArgb(240, 240, 240));
            Graphics g = Graphics.FromImage(BTVScrollBlock);
            g.Clear(Color.LightGray);
            Brush sbrush_ = new SolidBrush(scrollBarRectColor);
            int toLen = 0;
            int itemStartY = 0;
            Pen gry = new Pen(Color.Gray);
            //绘制矩形背景
            g.FillRectangle(gbrush_, toLen + 1, itemStartY + 1, (ToolBarHeight - 2) / 2, ScrollBarLengthY - 2);
            g.FillRectangle(wbrush_, toLen + 1 + (ToolBarHeight - 2) / 2, itemStartY + 1, (ToolBarHeight - 2) / 2, ScrollBarLengthY - 2);
            g.DrawLine(gry, toLen + 1, itemStartY, ToolBarHeight - 2, itemStartY);
            g.DrawLine(gry, toLen + 1, ScrollBarLengthY - 2, ToolBarHeight - 2, ScrollBarLengthY - 2);
            g.DrawLine(gry, toLen, itemStartY + 1, toLen, ScrollBarLengthY - 3);
            g.DrawLine(gry, ToolBarHeight - 1, itemStartY + 1, ToolBarHeight - 1, ScrollBarLengthY - 3);
            wbrush_.Dispose();
            gbrush_.Dispose();
            gry.Dispose();
            sbrush_.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 按钮背景发生变化时调用
        /// </summary>
        public void OnTrianglesChanged()
        {

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases only components and the base control. The cached bitmaps and the back
            // buffer are released by DisposeByHand or by the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // CustomListView
            // 
            this.components = new System.ComponentModel.Container();

        }

        #endregion

        #region 内部委托
        #region 容器被修改的各种事件的处理委托
        /// <summary>
        /// Signatures of the private change events declared below, which the constructor connects
        /// to the render methods.
        /// </summary>
        delegate void ContentChanged();
        delegate void TableHeadChanged();
        delegate void SelectItemsChanged();
        delegate void HScrollBlockChanged();
        delegate void VScrollBlockChanged();
        #endregion
        #endregion

        #region 内部变量

        /// <summary>
        /// 鼠标动作的类型
        /// </summary>
        private enum PointArea
        {
            /// <summary>
            /// OnMouseDown sets this, OnMouseMove reads it to choose the drag behaviour, and
            /// OnMouseUp resets it to None. The ForDrag values mean the press landed on a thumb;
            /// DownScrollBar and RightScrollBar mean a click elsewhere on the bottom or right bar.
            /// </summary>
            None,
            ColHeader,
            ContentArea,
            DownScrollBar,
            DownScrollBarForDrag,
            RightScrollBar,
            RightScrollBarForDrag
        }
        #endregion

        #region 控件中涉及更改其外观过程中的状态设置
        /// <summary>
        /// Raised after data or layout changes. Each has exactly one subscriber, added in the
        /// constructor: the method that re-renders the matching bitmap.
        /// </summary>
        private event ContentChanged ContentChangedEvent;
        private event TableHeadChanged TableHeadChangedEvent;
        private event HScrollBlockChanged HScrollBlockChangedEvent;
        private event VScrollBlockChanged VScrollBlockChangedEvent;
        /// <summary>
        /// _graphic draws into _bmpBuffer, a back buffer the size of the control. Both are replaced
        /// together whenever the size changes.
        /// </summary>
        private Graphics _graphic;
        private Bitmap _bmpBuffer;

        /// <summary>
        /// The BackColor seen at the previous paint; a difference makes OnPaintBackground re-render
        /// the content bitmap.
        /// </summary>
        private Color LastBackColor;

        /// <summary>
        /// 控件内容的显示区域宽度
        /// </summary>
        private int contentAreaWidth;
        /// <summary>
        /// 控件内容的显示区域长度
        /// </summary>
        private int contentAreaHeight;
        /// <summary>
        /// 初始点的X坐标
        /// </summary>
        private int startX;
        /// <summary>
        /// 初始点的Y坐标
        /// </summary>
        private int startY;
        /// <summary>
        /// 当前的文档的X坐标位置，相对起点
        /// </summary>
        private int offX;
        /// <summary>
        /// 当前的文档的Y坐标位置，相对起点
        /// </summary>
        private int offY;
        /// <summary>
        /// 横向工具栏上滚动块的起始X坐标位置
        /// </summary>
        private int scrollBarPositionX;
        /// <summary>
        /// 纵向工具栏上滚动块的起始Y坐标位置
        /// </summary>
        private int scrollBarPositionY;
        /// <summary>
        /// 最近一次鼠标操作类型
        /// </summary>
        private PointArea ptClickArea;
        //最近一次单击位置
        private Point LastPoint;
        /// <summary>
        /// 最近一次鼠标按下的位置，主要是用于在横向纵向拖动时，实现拖动的同时不引起滚动块在另外的转台下回滚的情况
        /// </summary>
        private Point ptMouseDown;
        /// <summary>
        /// 鼠标全部动作抬起时，最后的操作位置--主要用于畅显滚动条中拖动滚动块时的坐标位置
        /// </summary>
        private Point clickPosition;
        /// <summary>
        /// 当前是否应该绘制选框
        /// </summary>
        private bool isDrawRect = false;
        /// <summary>
        /// True from a press on a header column edge until OnMouseUp. While it is set, paints reuse
        /// the last frame and colHeader_DataChanged holds back its render events.
        /// </summary>
        private bool isShowChangedLine = false;

        /// <summary>
        /// 表头背景
        /// </summary>
        private Color columnHeaderColor;
        // 页面显示设置。
        private Bitmap BTContent = null;// 用于表中数据可能的存储位置。
        private Bitmap BTTableHead = null;// 用于表头可能的存储位置。
        private Bitmap BTSelectItems = null;//用于显示被选中列
        /// <summary>
        /// The thumb bitmaps are grown but never shrunk by their render methods, and are cropped to
        /// the current length when drawn.
        /// </summary>
        private Bitmap BTHScrollBlock = null;// 用于横向滚动条滚动块可能的存储位置。
        private Bitmap BTVScrollBlock = null;// 用于纵向滚动条滚动块可能的存储位置。
        /// <summary>
        /// Total column width, never less than the control width, and 0 until colHeader_DataChanged
        /// first runs. The render methods skip their work while it is 0.
        /// </summary>
        private int BTContentWidth = 0;// 用于显示集合中所有项的宽区域。
        /// <summary>
        /// The row total from listLvItems_DataChanged, which OnContentChanged may raise to a full
        /// view plus one row, so it can be larger than the rows actually present.
        /// </summary>
        private int BTContentHeight = 0;// 用于显示集合中所有项的长度。

        /// <summary>
        /// 当前是否应该显示选中的背景
        /// </summary>
        private bool SelectItemsflag = false;
        /// <summary>
        /// HscrollFlag and VscrollFlag gate the drawing of the thumb bitmaps in OnPaintBackground.
        /// The data-change methods set them from whether the content overflows, and the mouse
        /// handlers set them to true.
        /// </summary>
        private bool HscrollFlag = false;
        private bool VscrollFlag = false;

        //记录压缩前的border style，用于解压时恢复成原来的状态
        BorderStyle oldbord = BorderStyle.FixedSingle;
        //记录压缩前是否显示scrol，用于解压时恢复成原来的状态
        bool isShowScrolBarold = true;

        /// <summary>
        /// Created in InitializeComponent and released in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion 控件中涉及更改其外观过程中的状态设置
    }
}
