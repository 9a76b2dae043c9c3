/*
 * WinForms control that lays out image cells in a 3×3 grid, paints them into an off-screen bitmap
 * and copies that bitmap to the screen, and keeps one pressed cell that mouse clicks and arrow
 * keys move. Assigning Items allocates the back buffer, and OnPaint only clears the control until
 * that buffer exists. Each paint recomputes every item's Top and Left from its Index inside
 * DrawNinePatchArea, and OnMouseDown hit-tests those stored positions. SelectedItem is the first
 * pressed item in list order, and key handling reaches other cells by indexing Items with Index
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using QUADATIA.Win32;

namespace ElviTor
{
    public class NinePatchMenu :System .Windows .Forms .Control 
    {
        /// <summary>
        /// Created on first read of Items; assigning Items through the setter also rebuilds the
        /// back buffer.
        /// </summary>
        private NinePatchItemCollections _items;
        /// <summary>
        /// Off-screen bitmap sized to the control when Items is assigned; null until then, which
        /// makes OnPaint only clear the control.
        /// </summary>
        Bitmap backBuffer;
        /// <summary>
        /// Empty means no area has been chosen yet; the property getter then falls back to the
        /// client rectangle.
        /// </summary>
        Rectangle rect_drawArea = Rectangle.Empty;
        /// <summary>
        /// Index of the cell that Escape restores; -1 turns that restore off.
        /// </summary>
        int first_press = -1;

        public Rectangle DrawNinePatchArea
        {
            get 
            {
                // The first read without an explicit area adopts the full client rectangle and
                // keeps it from then on.
                if (rect_drawArea == Rectangle.Empty)
                {
                    rect_drawArea = ClientRectangle; 
                }
                return this.rect_drawArea; 
            }
            set { rect_drawArea = value; }
        }
        

        public NinePatchItemCollections Items
        {
            get 
            {
                if (_items == null)
                {
                    _items = new NinePatchItemCollections();
                }
                return this._items; 
            } 
            set 
            {
                // The new buffer is sized from the current Width and Height, so Items should be
                // assigned once the control has its final size.
                _items = value;
                if (backBuffer != null)
                {
                    backBuffer.Dispose();
                    CreatenewBackground();
                }
                else CreatenewBackground();
            }
        }

        public NinePatchItem SelectedItem
        {
            get
            {
                NinePatchItem item = null;
                // Returns the first pressed item, or null when no item is pressed.
                for (int n = 0; n < this.Items.Count; n++)
                {
                    if (this.Items[n].Press)
                    {
                        item = this.Items[n];
                        break;
                    }
                }
                return item;
            }
        }

        public int First_PressIconIndex
        { get { return first_press; } set { first_press = value; } }

        public NinePatchMenu()
        {
        }

        /// <summary>
        /// The 2-pixel inset leaves room for the border OnPaint draws; a 240×262 menu gets the area
        /// (2, 2, 236, 258).
        /// </summary>
        public NinePatchMenu(int width,int height)
        {
            this.Width = width;
            this.Height =  height;
            this.Top = 0;
            this.Left = 0;
            
            if (this.rect_drawArea == Rectangle.Empty)
            {
                int gap = 2;
                this.rect_drawArea = new Rectangle(gap, gap, this.Width - 2 * gap, this.Height - 2 * gap);
            }
        }

        private void CreatenewBackground()
        {
            try
            {
                // A failure here, such as a zero width or height, is shown in a message box with
                // its stack trace instead of being thrown.
                this.backBuffer = new Bitmap(Width, Height, PixelFormat.Format32bppRgb);
                
            }
            catch(Exception ee)
            {
              MessageBox.Show(ee.Message + ee.StackTrace);
            }
        }

        /// <summary>
        /// Frees the back buffer and then disposes the control itself, so the instance cannot be
        /// used afterwards.
        /// </summary>
        public void Release()
        {
            if (backBuffer != null)
            {
                backBuffer.Dispose();
            }
            this.Dispose();
        }

        /// <summary>
        /// Row 0 and column 0 use the area's own Top and Left, while the other rows and columns are
        /// fractions of its size. Example, Index 5 on a 236×258 area: 5 / 3.0 ≈ 1.67 selects the
        /// middle row, Top = 258 / 3 = 86; 5 % 3 is 2 and 5 is in the third-column list, so Left =
        /// 236 * 2 / 3 = 157.
        /// </summary>
        private void TopAndLeft(NinePatchItem m_item)
        {
           if(m_item.Index / 3.0 >= 2)
           {
            m_item.Top = this.DrawNinePatchArea.Height * 2 / 3;  
           }
           else if (m_item.Index / 3.0 >= 1)
           {
               m_item.Top = this.DrawNinePatchArea.Height / 3; 
           }
           else
           {
               m_item.Top = this.DrawNinePatchArea.Top; 
           }

           if (m_item.Index % 3 == 0)
           {
               m_item.Left = this.DrawNinePatchArea.Left;
           }
           else if (m_item.Index == 2 || m_item.Index == 5 || m_item.Index == 8)
           {
               m_item.Left = this.DrawNinePatchArea.Width * 2 / 3; 
           }
           else
           {
               m_item.Left = this.DrawNinePatchArea.Width / 3; 
           }
           
        
        }
        /// <summary>
        /// A pressed item with a pressed image gets a gradient cell with a frame behind that image;
        /// every other item draws its normal Icon, which must therefore be set.
        /// </summary>
        private void DrawItem(NinePatchItem m_item, Graphics gOffScreen)
        {
            TopAndLeft(m_item);

            Bitmap bm = null;
            if (m_item.Press && m_item.PressIcon != null)
            {
                // Drawing from a new Bitmap copy lets the method dispose it afterwards without
                // touching the item's own image.
                bm = new Bitmap(m_item.PressIcon);
                Rectangle rect = new Rectangle(m_item.Left, m_item.Top, this.DrawNinePatchArea.Width / 3, this.DrawNinePatchArea.Height / 3);
                Win32API.GradientFill(gOffScreen, rect, Color.FromArgb(12451823), Color.DodgerBlue, Win32API.FillDirection.Vertical);
                gOffScreen.DrawRectangle(new Pen(Color.FromArgb(14548975), 2.5f), rect);
            }
            else
            {
                bm = new Bitmap(m_item.Icon);
            }

            

            ImageAttributes ia = new ImageAttributes();
            // The colour of the top-left pixel becomes transparent, so each icon's corner pixel
            // acts as its background key.
            ia.SetColorKey(bm.GetPixel(0, 0), bm.GetPixel(0, 0));

            // Centres the image in its cell: a 48-pixel-wide icon in a 78-pixel cell (236 / 3)
            // starts (78 − 48) / 2 = 15 pixels right of the cell's Left.
            int left = m_item.Left + (DrawNinePatchArea.Width / 3 - bm.Width) / 2;
            int top = m_item.Top + (DrawNinePatchArea.Height / 3 - bm.Height) / 2;
            Rectangle rectImage = new Rectangle(left, top, bm.Width, bm.Height);
            gOffScreen.DrawImage(bm, rectImage, 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, ia);
            bm.Dispose();
        }

        void DynamicIcon()
        {
            Timer t = new Timer();
            t.Interval = 1000;
            t.Tick += new EventHandler(this.ChangeIcon);
        }
        private void ChangeIcon(object sender,EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the whole picture on every paint: clear, white gradient background, each item,
        /// then the border, and only then copies the buffer to the screen in one call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (backBuffer != null)
            {
                Graphics extGraph = Graphics.FromImage(backBuffer);
                extGraph.Clear(this.BackColor);
                
                Win32API.GradientFill(extGraph, ClientRectangle, Color.White, Color.White, Win32API.FillDirection.Vertical);
                for (int n = 0; n < this.Items.Count; n++)
                {
                    DrawItem(this.Items[n], extGraph);
                }
                // width_ and height_ are the inset between the control and the draw area; with the
                // sized constructor, Left and Top are 0 and the inset is 2, so the border is drawn
                // at (1, 1) with size Width − 3 by Height − 3.
                int width_ = this.DrawNinePatchArea.Left - this.Left;
                int height_ = this.DrawNinePatchArea.Top - this.Top;
                extGraph.DrawRectangle(new System.Drawing.Pen(Color.DodgerBlue, 2f), this.Left + width_/2, this.Top + height_ / 2, this.Width - width_-1, this.Height - height_-1); 
                e.Graphics.DrawImage(backBuffer, 0, 0);
                extGraph.Dispose();

            }
            else
                e.Graphics.Clear(this.BackColor);
        }

        /// <summary>
        /// Hit-tests against each item's Top and Left from the last paint, with a cell one third of
        /// the control's size; the first hit becomes the only pressed item, and a click outside
        /// every cell changes nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            for (int n = 0; n < this.Items.Count; n++)
            {
                Rectangle rect = new Rectangle(this.Items[n].Left,this.Items[n].Top,this.Width/3,this.Height/3);
                if (rect.Contains(e.X, e.Y))
                {
                    this.Items[n].Press = true;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (i == n)
                        {
                            continue;
                        }
                        else 
                        {
                            this.Items[i].Press = false;
                        }
                    }
                    this.Invalidate();
                    break;
                }
            }  
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Left empty so no separate background erase runs before OnPaint, which paints or clears
        /// the whole surface itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
          
        }

        /// <summary>
        /// Arrow keys move the pressed cell with wrap-around: Down from the bottom row jumps to the
        /// top row (7 → 1), Up from the top row to the bottom row, Left from 0 to 8, Right from 8
        /// to 0, and otherwise Left and Right step by one across row ends (3 → 2). Each move needs
        /// an item at the position it reaches.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((int)e.KeyCode == 0)
            {
                return;
            }
            else
            { 
                if(this.SelectedItem != null)
                {
                    int index = this.SelectedItem.Index;  
                    switch (e.KeyCode)
                    {
                        case Keys.Down:
                        if(this.SelectedItem.Index >= 6)
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index - 6].Press = true;
                            this.Invalidate();
                        }
                        else 
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index + 3].Press = true;
                            this.Invalidate();
                        }break;
                        case Keys.Up:
                        if(this.SelectedItem.Index <= 2)
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index + 6].Press = true;
                            this.Invalidate();
                        }
                        else
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index - 3].Press = true;
                            this.Invalidate();
                        }break;
                        case Keys.Left:
                        if (this.SelectedItem.Index == 0)
                        {
                            this.SelectedItem.Press = false;
                            this.Items[8].Press = true;
                            this.Invalidate();
                        }
                        else
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index - 1].Press = true;
                            this.Invalidate();
                        }break;
                        case Keys.Right:
                        if (this.SelectedItem.Index == 8)
                        {
                            this.SelectedItem.Press = false;
                            this.Items[0].Press = true;
                            this.Invalidate();
                        }
                        else
                        {
                            this.SelectedItem.Press = false;
                            this.Items[index + 1].Press = true;
                            this.Invalidate();
                        }break;
                        case Keys.Enter:
                            // Enter raises Click so that handlers can act on SelectedItem.
                            this.OnClick(e);
                            break;
                        case Keys.Escape:
                            // Escape first moves the pressed state back to First_PressIconIndex
                            // when one is set, then raises Click just as Enter does.
                            if (this.first_press != -1)
                            {
                                if (this.SelectedItem.Index != first_press)
                                {
                                    this.SelectedItem.Press = false;
                                    this._items[first_press].Press = true;                               
                                }
                            }
                            this.OnClick(e);
                            break;                          
                        default:
                            break;
                    }
                
                }
                else 
                {
                    // With nothing pressed, any key with a non-zero code first selects item 0,
                    // which requires at least one item.
                    this.Items[0].Press = true;
                    this.Invalidate();
                }
                
            }
            base.OnKeyDown(e);

        }

        
    }
}
