/*
 * Owner-drawn button that shows text, an image or both, with one of several border styles and an
 * optional checked state. All painting happens in OnPaintBackground. It fills a shared off-screen
 * bitmap with a state colour and has MakeBoxes compute _rectImage and _rectText. It then draws the
 * image, text, border and focus rectangle in that order and copies the bitmap to the screen. The
 * pressed state is read live from the global mouse position and buttons through IsDown, while
 * mouse events only update _inRegion, toggle Checked and call Refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// ImageButton 的摘要说明。
    /// </summary>
    public class ImageButton : System.Windows.Forms.Control
    {
        #region 成员变量

        private BorderStyleType _borderStyle = BorderStyleType.Standard;
        private ButtonStyleType _buttonStyle = ButtonStyleType.Text;
        private Align _alignImage = Align.Left;

        /// <summary>
        /// MakeBoxes rewrites these rectangles during a paint, and DrawImage and DrawText then read
        /// them.
        /// </summary>
        private Rectangle		_rectImage		= new Rectangle();
        /// <summary>
        /// In both arrays, index 0 belongs to the enabled image and index 1 to the disabled one.
        /// Each source rectangle covers the whole bitmap.
        /// </summary>
        private Rectangle[]		_rectImageSrc	= new Rectangle[2];
        private Rectangle		_rectText		= new Rectangle();
        /// <summary>
        /// The size the image is scaled to in the ImageAndText and ImageAndText2 layouts.
        /// </summary>
        private Size		    _imageSize		= new Size();
        private Bitmap[]		_images			= new Bitmap[2];
        /// <summary>
        /// Combined extent of image, text and Space that the ImageAndText layouts use to center the
        /// group.
        /// </summary>
        private Size            _allSize        = new Size();
        /// <summary>
        /// Pixel gap between image and text. In ImageAndText2 it is also the gap between the image
        /// and the control edge.
        /// </summary>
        private int             _space          = 2;

        /// <summary>
        /// One ImageAttributes object serves every transparent draw, and its colour key is
        /// overwritten each time. _TColor holds the key taken from the enabled image's top-left
        /// pixel.
        /// </summary>
        private ImageAttributes _imgAttrib	= new ImageAttributes();
        private Color			_TColor		= Color.Black;

        private Color _borderColor = Color.Black;
        private Color _pressedColorForSingleBorder = Color.LightCyan;

        private bool _drawFocusLine = true;
        /// <summary>
        /// Set on mouse down and updated when a left-button drag crosses the control's edge, so a
        /// crossing triggers a repaint.
        /// </summary>
        private bool _inRegion;
        private bool _isCheckButton;
        private bool _isChecked;

        private bool _ChangeCheckWhenClick = true;
        private bool _MoveText = true;
        #endregion
        #region Enum
        /// <summary>
        /// Several names share each value, so a case on Top, Bottom, Left, Right or Center also
        /// covers its synonyms.
        /// </summary>
        public enum Align
        {
            Top,
            Bottom,
            Left,
            Right,
            Center,
            // 设计器中的同义名
            Up = Top, TopCenter = Top, topCenter = Top,
            BottomLeft = Bottom, BottomRight = Bottom,
            HORIZONTAL = Left, ImageBeforeText = Left,
            CENTER = Center, Middle = Center, MiddleCenter = Center, CenterWithText = Center
        }

        /// <summary>
        /// The synonyms share values with the five base styles, so DrawBorder handles each one
        /// through its base case.
        /// </summary>
        public enum BorderStyleType
        {
            Flat,
            Standard,
            Thin,
            Single,
            None,
            // 设计器中的同义名:单线边框、三维阴影、三维细边、无边框
            SingleBorder = Single, Single_Border = Single, SingleLine = Single, RECTANGULAR = Single, BORDER = Single,
            BorderVerySimple = Single, FirstAndLastHaveBorder = Single, SingleBackgroudLine = Single, Press = Single,
            Static = Single,
            BevelBorder3d = Standard, SingleFixed3D = Thin,
            NoBorder = None, PUSHED_BORDER_QUIT = None
        }


        /// <summary>
        /// Most extra names equal ImageAndText, and TextOnly equals Text. MakeBoxes, DrawImage and
        /// DrawText test only the five base values.
        /// </summary>
        public enum ButtonStyleType
        {
            Image,
            Text,
            ImageAndText,
            ImageAndText2,
            None,
            // 图片与文字按钮的常用名称
            Normal = ImageAndText,
            Flat = ImageAndText, Standard = ImageAndText, Single = ImageAndText, Rectangle = ImageAndText,
            RECTANGLE = ImageAndText, RectangleStyle = ImageAndText, ELLIPSE = ImageAndText, None_Ellipse = ImageAndText,
            Tab = ImageAndText, TextAndImage = ImageAndText, Transparence = ImageAndText, Xml = ImageAndText,
            ImageButtonStyle = ImageAndText, BlackWhiteBoarderChangeStyle = ImageAndText, OrangeStateButton = ImageAndText,
            // 这些名称的按钮都在资源里带文字、ImageSize 为 0,0:按图文样式画,文字才显示
            ImageOnly = ImageAndText, Image_Only = ImageAndText, Picture = ImageAndText, NoStyle = ImageAndText,
            NOTHING = ImageAndText, Button = ImageAndText, TrueColorMode = ImageAndText,
            // 只画文字
            TextOnly = Text
        }

        #endregion

        private System.ComponentModel.IContainer components;

        public ImageButton()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region 用户填写
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region 属性
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                this.Invalidate();
            }
        }

        public Color PressedColorForSingleBorder
        {
            get
            {
                return _pressedColorForSingleBorder;
            }
            set
            {
                _pressedColorForSingleBorder = value;
                this.Invalidate();
            }
        }

        public BorderStyleType BorderStyle
        {
            get
            {
                return _borderStyle;
            }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        public ButtonStyleType ButtonStyle
        {
            get
            {
                return _buttonStyle;
            }
            set
            {
                _buttonStyle = value;
                Invalidate();
            }
        }

        public bool TransparenceImage
        {
            get
            {
                return _transparenceImage;
            }
            // Re-samples the colour key from the enabled image's top-left pixel when that image is
            // set. Without one, _TColor keeps its earlier value.
            set
            {
                _transparenceImage = value;
                if(this.ImageEnabled != null)
                _TColor = ImageEnabled.GetPixel(0,0);
                Invalidate();
            }
        }

        public Align ImageAlign
        {
            get
            {
                return _alignImage;
            }
            set
            {
                _alignImage = value;
                Invalidate();
            }
        }

        public bool IsCheckButton
        {
            get
            {
                return _isCheckButton;
            }
            set
            {
                _isCheckButton = value;

                this.Invalidate();
            }
        }

        public bool Checked
        {
            get
            {
                return _isChecked;
            }
            // Checked can be set on any button. Painting shows the checked look only while
            // IsCheckButton is also true.
            set
            {
                _isChecked = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Reads the current screen position and button state rather than event arguments. It is
        /// true only while the pointer is inside the client area and exactly the left button is
        /// held. Any paint during that time draws the pressed look.
        /// </summary>
        private bool IsDown
        {
            get 
            {
                Point pos = this.PointToClient(Control.MousePosition);
                MouseButtons b = Control.MouseButtons;
                return base.ClientRectangle.Contains(pos.X, pos.Y) && b == MouseButtons.Left;
            }
        }

        public Size ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                _imageSize = value;
                Invalidate();
            }
        }

        public int Space
        {
            get
            {
                return _space;
            }
            // Does not invalidate, so the new gap shows on the next repaint. DrawFocusLine,
            // ChangeCheckWhenClick and MoveText behave the same way.
            set
            {
                _space = value;
            }
        }
        
        public Bitmap ImageEnabled
        {
            get
            {
                return _images[0];
            }
            // A non-null image records its full-size source rectangle and makes its top-left pixel
            // the transparency key. Null leaves both values from the previous image.
            set
            {
                _images[0] = value;

                if(value != null)
                {
                    _rectImageSrc[0] = new Rectangle(0,0,value.Width, value.Height);
                    _TColor = value.GetPixel(0,0);
                }
                Invalidate();
            }
        }

        public Bitmap ImageDisabled
        {
            get
            {
                return _images[1];
            }
            // Unlike ImageEnabled, no key is stored here; DrawImage samples the disabled image's
            // own top-left pixel each time.
            set
            {
                _images[1] = value;

                if(value != null)
                {
                    _rectImageSrc[1] = new Rectangle(0,0,value.Width, value.Height);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Hides the base property and adds an Invalidate, so the disabled colours are painted as
        /// soon as the value is set.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public bool DrawFocusLine
        {
            get
            {
                return _drawFocusLine;
            }
            set
            {
                _drawFocusLine = value;
            }
        }
        
        public bool ChangeCheckWhenClick
        {
            get
            {
                return _ChangeCheckWhenClick;
            }
            set
            {
                _ChangeCheckWhenClick = value;
            }
        }

        public bool MoveText
        {
            get
            {
                return _MoveText;
            }
            set
            {
                _MoveText = value;
            }
        }
        private bool _transparenceImage;
        #endregion

        #region Override
        /// <summary>
        /// Repaints so the dashed focus rectangle appears.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus (e);

            Refresh();
        }

        /// <summary>
        /// Repaints so the dashed focus rectangle disappears.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus (e);

            Refresh();
        }

        /// <summary>
        /// Takes focus first, so the repaint that follows also shows the focus rectangle.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown (e);
            this.Focus();
            _inRegion = this.ClientRectangle.Contains(e.X,e.Y);

            Refresh();
        }      

        /// <summary>
        /// Checked is toggled before Refresh, so the redraw already shows the new state. Releasing
        /// outside the control toggles nothing and raises no Click.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp (e);

            if(ChangeCheckWhenClick && _isCheckButton)		
            {
                Rectangle r = base.ClientRectangle;
                if(r.Contains(e.X, e.Y))
                {
                    this.Checked = !this.Checked;
                }
            }	

            Refresh();

            // Calls the base OnClick directly because this class overrides OnClick with an empty
            // method.
            if (this.ClientRectangle.Contains(e.X, e.Y))
                base.OnClick(e);
        }

        /// <summary>
        /// Moves without the left button return before base.OnMouseMove, so MouseMove handlers see
        /// only left-button drags. A repaint happens only when the pointer crosses the control's
        /// edge.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            base.OnMouseMove (e);
            if (_inRegion != this.ClientRectangle.Contains(e.X,e.Y))
            {
                _inRegion = this.ClientRectangle.Contains(e.X,e.Y);
                Refresh();
            }
        }

        /// <summary>
        /// Empty, so the framework's own click notifications raise no Click event; OnMouseUp and
        /// PerformClick raise it instead.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
        }

        /// <summary>
        /// Empty because OnPaintBackground does all the drawing. base.OnPaint is not called, so
        /// Paint event handlers do not run.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
        }

        /// <summary>
        /// Static, so every ImageButton shares one buffer. It grows to fit the largest control
        /// painted so far and never shrinks. The whole buffer is copied at 0,0, and any part larger
        /// than this control falls outside it.
        /// </summary>
        private static Bitmap _bmpBuffer = null;
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_bmpBuffer == null)
                _bmpBuffer = new Bitmap(Width, Height);

            if (_bmpBuffer.Width < Width || _bmpBuffer.Height < Height)
            {
                _bmpBuffer.Dispose();
                _bmpBuffer = new Bitmap(Width, Height);
            }

            Graphics szRuntimeBmpGraph;
            szRuntimeBmpGraph = Graphics.FromImage(_bmpBuffer);	

            Brush b = null;
            // Pressed Single-border buttons and checked check buttons get the pressed colour.
            // Other styles show a press only through their border and the one-pixel content shift.
            if ((IsDown && BorderStyle == ImageButton.BorderStyleType.Single) || (IsCheckButton && Checked))
            {
                b = new SolidBrush(PressedColorForSingleBorder);                                
            }
            else if (Enabled)
                b = new SolidBrush(BackColor);
            else
                b = new SolidBrush(Color.LightGray);

            szRuntimeBmpGraph.FillRectangle(b,      ClientRectangle);

            // MakeBoxes must run before DrawImage and DrawText because they read the rectangles it
            // sets. The border is drawn after both so it lies on top.
            MakeBoxes(szRuntimeBmpGraph);
            DrawImage(szRuntimeBmpGraph);
            DrawText(szRuntimeBmpGraph);
            DrawBorder(szRuntimeBmpGraph);

            // XOR with 0xffffff inverts the RGB parts and keeps alpha: white FFFFFFFF becomes
            // black FF000000, so the dashed rectangle contrasts with BackColor.
            if (this.Focused && DrawFocusLine)
            {
                //绘制焦点框
                Pen pen1 = new Pen(Color.FromArgb(this.BackColor.ToArgb()^0xffffff));
                pen1.DashStyle = DashStyle.Dash;
                szRuntimeBmpGraph.DrawRectangle(pen1, 2, 2, this.Width - 5, this.Height - 5);
                pen1.Dispose();
            }

            e.Graphics.DrawImage(_bmpBuffer, 0, 0);
            b.Dispose();
            szRuntimeBmpGraph.Dispose();
        }
		
        /// <summary>
        /// Shapes end at Width-1 and Height-1 so the right and bottom lines stay inside the
        /// control. Pressed means IsDown, or Checked on a check button.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            Pen penBlack = new Pen(Color.Black);
            Pen penGray = new Pen(Color.Gray);
            Pen penWhite = new Pen(Color.White);

            switch(this.BorderStyle)
            {
                case BorderStyleType.Single:
                    Pen borderColor = new Pen(_borderColor);
                    g.DrawRectangle(borderColor, 0, 0, this.Width - 1, this.Height - 1);
                    borderColor.Dispose();
                    break;

                case BorderStyleType.Flat:		//平面的边界
                    // Flat keeps a gray outer line and switches the inner line between black when
                    // pressed and white when raised.
                    if(IsDown || (IsCheckButton && Checked))
            {
                        //绘制按下的平面边界
                        g.DrawRectangle(penGray, 0, 0, this.Width - 1, this.Height - 1);
                        g.DrawRectangle(penBlack, 1, 1, this.Width - 2, this.Height - 2);
            }	
                else
                {
                        //绘制没按下的平面边界
                        g.DrawRectangle(penGray, 0, 0, this.Width - 1, this.Height - 1);
                        g.DrawRectangle(penWhite, 1, 1, this.Width - 2, this.Height - 2);
                }

                    break;

                case BorderStyleType.Standard:	//标准的windows阴影
                    // Disabled buttons use a fixed light gray. The last argument is true for the
                    // raised shadow and false while pressed or checked.
                    Color c = Enabled ? BackColor : Color.FromArgb(212,208,200);
                    QUADATIA.UI.Drawing.Border.DrawShadowBorder(g, new Point(0, 0), 
                        this.Size, c, (!IsDown && (!IsCheckButton || !Checked)));
                    break;

                case BorderStyleType.Thin:		//三维的细边界
                    // Black top and left lines with white bottom and right lines give a sunken
                    // look. The unpressed branch swaps the colours.
                    if(IsDown || (IsCheckButton && Checked))
                    {
                        // Outer Rectangle
                        g.DrawLine(penBlack,	1,				1,				this.Width - 2, 1);
                        g.DrawLine(penBlack,	1,				1,				1,				this.Height- 2);
                        g.DrawLine(penWhite,	this.Width - 1, 1,				this.Width - 1, this.Height - 1);
                        g.DrawLine(penWhite,	1,				this.Height - 1, this.Width - 1, this.Height - 1);
                    }
                    else
                    {
                        // Outer Rectangle
                        g.DrawLine(penWhite,	1,				1,				this.Width - 2, 1);
                        g.DrawLine(penWhite,	1,				1,				1,				this.Height- 2);
                        g.DrawLine(penBlack,	this.Width - 1, 1,				this.Width - 1, this.Height - 1);
                        g.DrawLine(penBlack,	1,				this.Height - 1, this.Width - 1, this.Height - 1);
                    }
                    break;

                case BorderStyleType.None:		//没边界
                    break;
            }

            penBlack.Dispose();
            penGray.Dispose();
            penWhite.Dispose();
        }

        private void DrawText(Graphics g)
        {
            // Text is drawn only for Text, ImageAndText and ImageAndText2; Image and None show
            // none.
            if(_buttonStyle != ButtonStyleType.Text && 
                _buttonStyle != ButtonStyleType.ImageAndText &&
                _buttonStyle != ButtonStyleType.ImageAndText2)
                return;

            Brush b = new SolidBrush(this.Enabled ? ForeColor : Color.Gray);
            // Drawn as one unwrapped run starting at the top-left of _rectText.
            g.DrawString(this.Text, this.Font, b, _rectText.Left, _rectText.Top);

            b.Dispose();
        }

        private void DrawImage(Graphics g)
        {
            if (_buttonStyle != ButtonStyleType.Image &&
                _buttonStyle != ButtonStyleType.ImageAndText &&
                _buttonStyle != ButtonStyleType.ImageAndText2) return;

            // The enabled image is scaled into _rectImage. With TransparenceImage, the colour key
            // leaves pixels matching _TColor undrawn.
            if(this.Enabled)
            {
                #region 绘制有效图片
                if (this.ImageEnabled != null)
                {
                    if(this.TransparenceImage)
                    {
                    _imgAttrib.SetColorKey(_TColor, _TColor);
                        g.DrawImage(this.ImageEnabled, _rectImage,
                            0,0,_rectImageSrc[0].Width,_rectImageSrc[0].Height,
                            GraphicsUnit.Pixel, _imgAttrib);
                    }
                    else
                    {
                        g.DrawImage(ImageEnabled, _rectImage, _rectImageSrc[0],
                            GraphicsUnit.Pixel);
                    }
                }
                #endregion
                return;
            }

            #region 绘制无效图片
            // Without a disabled image, a disabled button shows the enabled image unchanged, and
            // only the background and text turn gray.
            if(this.ImageDisabled == null)
            {
                if (this.ImageEnabled != null)
                {
                    if(this.TransparenceImage)
                    {
                    _imgAttrib.SetColorKey(_TColor, _TColor);
                        g.DrawImage(ImageEnabled, _rectImage,
                            0,0,_rectImageSrc[0].Width,_rectImageSrc[0].Height,
                            GraphicsUnit.Pixel, _imgAttrib);
                    }
                    else
                    {
                        g.DrawImage(ImageEnabled, _rectImage, _rectImageSrc[0],
                            GraphicsUnit.Pixel);
                    }
                }
            }
                        else
                        {
                            // The key here is the disabled image's own top-left pixel, independent
                            // of _TColor.
                            if(this.TransparenceImage)
                            {
                                Color t = this.ImageDisabled.GetPixel(0,0);
                                _imgAttrib.SetColorKey(t,t);
                                g.DrawImage(this.ImageDisabled, _rectImage,
                                    0,0,_rectImageSrc[1].Width,_rectImageSrc[1].Height,
                                    GraphicsUnit.Pixel, _imgAttrib);
                            }
                            else
                            {
                                g.DrawImage(this.ImageDisabled, _rectImage, _rectImageSrc[1],
                                    GraphicsUnit.Pixel);
                            }
            }
            #endregion
        }

        /// <summary>
        /// Sets the image and text rectangles from the control size, the measured text, ButtonStyle
        /// and ImageAlign. Most values are rounded by adding 0.5 before truncating.
        /// </summary>
        private void MakeBoxes(Graphics g)
        {
            SizeF textSize;
            
            textSize = g.MeasureString(Text, this.Font);

            switch (this.ButtonStyle)
            {
                case ButtonStyleType.Text:
                    // Text style centers the text. Width 100 with a measured width of 41.6 gives
                    // (58.4 / 2 + 0.5) = 29.7, so X = 29.
                    _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                    _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);

                    _rectText.Width = (int)(textSize.Width + 0.5);
                    _rectText.Height = (int)(textSize.Height + 0.5);
                    break;

                case ButtonStyleType.Image:
                    // Image style stretches the image over the whole client area.
                    _rectImage = this.ClientRectangle;
                    break;

                case ButtonStyleType.ImageAndText:
                    _rectImage.Width  = _imageSize.Width;
                    _rectImage.Height = _imageSize.Height;

                    _rectText.Width   = (int)(textSize.Width + 0.5);
                    _rectText.Height  = (int)(textSize.Height + 0.5);

                    // ImageAndText centers image, gap and text as one group. For Left, with width
                    // 100, image 16, text 40 and Space 2, the group is 58 wide, so image X = 21
                    // and text X = 21 + 16 + 2 = 39.
                    switch(_alignImage)
                    {
                        case Align.Top:
                            _allSize.Width = Math.Max(_rectImage.Width, _rectText.Width);
                            _allSize.Height = _rectImage.Height + _rectText.Height + this.Space;
                            _rectImage.X = (this.Width - _imageSize.Width) / 2;
                            _rectImage.Y = (this.Height - _allSize.Height) / 2;
                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            _rectText.Y = _rectImage.Bottom + this.Space;
                            break;
                        case Align.Left:
                            _allSize.Width = _rectImage.Width + _rectText.Width + this.Space;
                            _allSize.Height = Math.Max(_rectImage.Height, _rectText.Height);
                            _rectImage.X = (this.Width - _allSize.Width) / 2;
                            _rectImage.Y = (this.Height - _imageSize.Height) / 2;
                            _rectText.X = _rectImage.Right + this.Space;
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);
                            break;
                        // Bottom places the text first and the image Space pixels below it,
                        // mirroring Top.
                        case Align.Bottom:
                            _allSize.Width = Math.Max(_rectImage.Width, _rectText.Width);
                            _allSize.Height = _rectImage.Height + _rectText.Height + this.Space;
                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            _rectText.Y = (int)((this.Height - _allSize.Height) / 2 + 0.5);
                            _rectImage.X = (this.Width - _imageSize.Width) / 2;
                            _rectImage.Y = _rectText.Bottom + this.Space;
                            break;
                        // Right places the text first and the image Space pixels to its right,
                        // mirroring Left.
                        case Align.Right:
                            _allSize.Width = _rectImage.Width + _rectText.Width + this.Space;
                            _allSize.Height = Math.Max(_rectImage.Height, _rectText.Height);
                            _rectText.X = (int)((this.Width - _allSize.Width) / 2 + 0.5);
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);
                            _rectImage.X = _rectText.Right + this.Space;
                            _rectImage.Y = (this.Height - _imageSize.Height) / 2;
                            break;
                        case Align.Center:
                            // Center lays the text over an image that fills the client area.
                            _rectImage = this.ClientRectangle;
                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);

                            _rectText.Width = (int)(textSize.Width + 0.5);
                            _rectText.Height = (int)(textSize.Height + 0.5);                            
                            break;
                    }
                    break;

                case ButtonStyleType.ImageAndText2:
                    _rectImage.Width  = _imageSize.Width;
                    _rectImage.Height = _imageSize.Height;
                    
                    _rectText.Width   = (int)(textSize.Width + 0.5);
                    _rectText.Height  = (int)(textSize.Height + 0.5);

                    // ImageAndText2 pins the image Space pixels from one edge and centers the text
                    // in the remaining area. For Left, Space 2 and image 16 give image Right 18.
                    // Width 100 and text 40 then give text X = (100 - 18 - 40) / 2 + 0.5 = 21.5,
                    // truncated to 21, plus 18 = 39.
                    switch(_alignImage)
                    {
                        case Align.Top:
                            _allSize.Width = Math.Max(_rectImage.Width, _rectText.Width);
                            _allSize.Height = _rectImage.Height + _rectText.Height + this.Space;

                            _rectImage.X = (int)((this.Width - _rectImage.Width) / 2f + 0.5);
                            _rectImage.Y = this.Space;
                            
                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            // Centers the text vertically in the area below the image's bottom
                            // edge.
                            _rectText.Y = (int)((this.Height - _rectImage.Bottom - textSize.Height) / 2f + 0.5) + _rectImage.Bottom;
                            break;
                        case Align.Left:
                            _allSize.Width = _rectImage.Width + _rectText.Width + this.Space;
                            _allSize.Height = Math.Max(_rectImage.Height, _rectText.Height);
                            _rectImage.X = this.Space;
                            _rectImage.Y = (int)((this.Height - _rectImage.Height) / 2f + 0.5);
                            
                            _rectText.X = (int)((this.Width - _rectImage.Right - textSize.Width) / 2f + 0.5) + _rectImage.Right;
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);                            
                            break;
                        case Align.Bottom:
                            _allSize.Width = Math.Max(_rectImage.Width, _rectText.Width);
                            _allSize.Height = _rectImage.Height + _rectText.Height + this.Space;
                            _rectImage.X = (int)((this.Width - _rectImage.Width) / 2f + 0.5);
                            _rectImage.Y = this.Height - this.Space - _rectImage.Height;

                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            // Centers the text vertically in the area above the image.
                            _rectText.Y = (int)((_rectImage.Top - textSize.Height) / 2f + 0.5);
                            break;
                        case Align.Right:
                            _allSize.Width = _rectImage.Width + _rectText.Width + this.Space;
                            _allSize.Height = Math.Max(_rectImage.Height, _rectText.Height);
                            _rectImage.X = this.Width - this.Space - _rectImage.Width;
                            _rectImage.Y = (this.Height - _imageSize.Height) / 2;
                            // Centers the text horizontally in the area left of the image.
                            _rectText.X = (int)((_rectImage.Left - textSize.Width) / 2f + 0.5);
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);
                            break;
                        case Align.Center:
                            _rectImage = this.ClientRectangle;
                            _rectText.X = (int)((this.Width - textSize.Width) / 2f + 0.5);
                            _rectText.Y = (int)((this.Height - textSize.Height) / 2f + 0.5);

                            _rectText.Width = (int)(textSize.Width + 0.5);
                            _rectText.Height = (int)(textSize.Height + 0.5);                            
                            break;
                    }
                    break;
                
                default:
                    // None and any other value clear both rectangles to zero.
                    _rectImage.X = _rectImage.Y = _rectImage.Width = _rectImage.Height = _rectText.X = _rectText.Y = _rectText.Width = _rectText.Height = 0;
                    break;
            }

            // Pressed or checked content moves one pixel right and down to look pushed in.
            // MoveText decides whether the text moves with the image.
            if (IsDown || (IsCheckButton && Checked))
            {
                _rectImage.X += 1;
                _rectImage.Y += 1;

                if (MoveText)
                {
                    _rectText.X += 1;
                    _rectText.Y += 1;
                }
            }
        }        
        #endregion

        #region Misc
        /// <summary>
        /// Raises Click directly through the base OnClick, bypassing the empty override. The sender
        /// argument is not passed on.
        /// </summary>
        public void PerformClick(object sender, EventArgs e)
        {
            base.OnClick(e);
        }
        #endregion
    }

}
