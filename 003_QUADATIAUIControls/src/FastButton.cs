/*
 * Draws a lightweight button onto a Graphics supplied by the host, and reports state changes
 * through events so the host decides when to repaint. Property setters store a value and raise
 * AppearanceChanged, or RectangleChanged for position and size, unless SuspendDrawing is in
 * effect. DrawButton runs the paint pass in a fixed order: it fills the background, MakeBoxes
 * computes the image and text rectangles in host coordinates, and then the image, text, border and
 * focus rectangle are drawn over it. Whether the pressed look is used comes from DrawPressedStyle,
 * which reads either the check state or the down and hover flags.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
	/// <summary>
	/// 说明：这是一个快速的按钮控件
	/// </summary>
	public class FastButton
	{
		/// <summary>
		/// 按钮边框样式
		/// </summary>
		public enum BorderStyleType
		{
			///<summary>
			///平面
			///</summary>
			Flat,
			///<summary>
			///标准效果
			///</summary>
			Standard,
			///<summary>
			///细边
			///</summary>
			Thin,
			///<summary>
			///单色
			///</summary>
			Single,
			///<summary>
			///无
			///</summary>
			None
		}
		/// <summary>
		/// 按钮显示样式
		/// </summary>
		public enum ButtonStyleType
		{
			///<summary>
			///图像
			///</summary>
			Image,
			///<summary>
			///文字
			///</summary>
			Text,
			///<summary>
			///文字和图像
			///</summary>
			ImageAndText,
			///<summary>
			///无
			///</summary>
			None
		}

		/// <summary>
		/// 当单击时产生。
		/// </summary>
		public event System.EventHandler Clicked;
		/// <summary>
		/// 当外观改变时产生
		/// </summary>
		public event System.EventHandler AppearanceChanged;
		/// <summary>
		/// 当位置或大小改变时产生
		/// </summary>
		public event System.EventHandler RectangleChanged;
		/// <summary>
		/// 当快捷键改变时发生
		/// </summary>
		public event System.EventHandler HotKeyChanged;
		/// <summary>
		/// 当描述改变时发生
		/// </summary>
		public event System.EventHandler DescriptionChanged;


		/// <summary>
		/// 按钮的图像对齐方式和文字的关系
		/// </summary>
		public enum Align
		{
			///<summary>
			///上
			///</summary>
			Top,
			///<summary>
			///下
			///</summary>
			Bottom,
			///<summary>
			///左
			///</summary>
			Left,
			///<summary>
			///右
			///</summary>
			Right,
			///<summary>
			///覆盖
			///</summary>
			Center
		}

		/// <summary>
		/// Standard passes drawing to Drawing.Border.DrawShadowBorder, and Standard and Thin are
		/// the only styles whose content shifts one pixel when pressed.
		/// </summary>
		private BorderStyleType _borderStyle=BorderStyleType.Standard;
		private ButtonStyleType _buttonStyle=ButtonStyleType.Text;
		private Align			_alignImage=Align.Left; 
		private int				_space=0;
		/// <summary>
		/// _rectImage and _rectText are rebuilt by MakeBoxes on every DrawButton call and
		/// afterwards hold host coordinates, already offset by the button position and any pressed
		/// shift.
		/// </summary>
		private Rectangle 		_rectImage=new Rectangle();
		private Rectangle 		_rectText=new Rectangle();
		/// <summary>
		/// Index 0 belongs to the enabled image and index 1 to the disabled image in both arrays;
		/// each source rectangle spans the whole of its image and is set when that image is
		/// assigned.
		/// </summary>
		private Rectangle[]		_rectImageSrc= new Rectangle[2];
		private Size 			_imageSize=new Size();
		private Image[]			_images= new Image[2];
		/// <summary>
		/// Stays black until ImageEnabled is assigned, which replaces it with the top-left pixel of
		/// that image.
		/// </summary>
		private Color			_TColor=Color.Black; //默认透明图像的透明颜色
		private Color			_clNormalTransparence;
		private Color 			_clDisableTransparence;
		/// <summary>
		/// Scratch value used only inside MakeBoxes for the combined image-plus-text extent in
		/// ImageAndText mode.
		/// </summary>
		private Size			_allSize=new Size();
		/// <summary>
		/// Static, so one ImageAttributes is shared by every button; DrawImage sets the colour key
		/// right before each transparent draw, overwriting whatever key the previous call left.
		/// </summary>
		private static ImageAttributes _imgAttrib=new ImageAttributes(); //图像属性
		private Color 			_pressedColorForSingleBorder=Color.DarkGray;
		private Color 			_borderColor=Color.Black;
		private bool			_drawFocusLine=true;

		/// <summary>
		/// 获取或设置按钮的字体
		/// </summary>
		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮在非按下状态时字符绘制的颜色
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return foreColor;
			}
			set
			{
				foreColor=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮在非按下状态时背景绘制的颜色
		/// </summary>
		public Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				backColor=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮的边框颜色（单色风格时）
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮在按下时背景绘制的颜色
		/// </summary>
		public Color PressedColorForSingleBorder
		{
			get
			{
				return _pressedColorForSingleBorder;
			}
			// Unlike the other colour setters this raises no event. Despite its name, DrawButton
			// uses it as the pressed fill for every border style, not only Single.
			set
			{
				_pressedColorForSingleBorder=value;
			}
		}

		/// <summary>
		/// 获取或设置按钮的边框样式
		/// </summary>
		public BorderStyleType BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮的显示样式
		/// </summary>
		public ButtonStyleType ButtonStyle
		{
			get
			{
				return _buttonStyle;
			}
			set
			{
				_buttonStyle=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮的图像相对文字的对齐方式
		/// </summary>
		public Align ImageAlign
		{
			get
			{
				return _alignImage;
			}
			set
			{
				_alignImage=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置按钮的图像是否透明绘制
		/// </summary>
		public bool TransparenceImage
		{
			get
			{
				return _transparenceImage;
			}
			set
			{
				_transparenceImage=value;
				RaiseAppearanceChangedEvent();
			}
		}

		/// <summary>
		/// 获取或设置按钮是否为可检查按钮
		/// 默认按钮使用单击进行处理，可检查按钮使用选择状态来显示结果 
		/// </summary>
		public bool IsCheckButton
		{
			get
			{
				return _isCheckButton;
			}
			set
			{
				_isCheckButton=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 指示按钮是否处于选中状态
		/// </summary>
		public bool Checked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				_isChecked=value;
				RaiseAppearanceChangedEvent();
			}
		}


		/// <summary>
		/// 是否按下
		/// </summary>
		public bool IsDown
		{
			get
			{
				return isDown;
			}
			set
			{
				isDown=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 鼠标是否在按钮区域内
		/// </summary>
		public bool IsInRegion
		{
			get
			{
				return isInRegion;
			}
			set
			{
				// Only a real change raises AppearanceChanged, so a host can set this on every
				// mouse move without a repaint each time.
				if(IsInRegion!=value)
				{
					isInRegion=value;
					RaiseAppearanceChangedEvent();
				}
			}
		}

		/// <summary>
		/// 按照按钮属性配置完后，获取或设置按钮的图像-标准图像
		/// </summary>
		public Image ImageEnabled
		{
			get
			{
				return _images[0];
			}
			set
			{	
				// The button owns the image it holds: assigning a new image, or null, disposes the
				// previous one, so a caller must not keep using an image it has replaced.
				if(_images[0]!=null)_images[0].Dispose();//销毁现有图像
				_images[0]=value;
				if(value!=null)
				{
					//获得图像资源
					_rectImageSrc[0].X=0;
					_rectImageSrc[0].Y=0;
					if(value!=null)
					{
						_rectImageSrc[0].Width=value.Width;
						_rectImageSrc[0].Height=value.Height;
						
						// This pixel becomes the colour key used when TransparenceImage is true;
						// the value is cast to Bitmap to read it.
						_TColor=(value as Bitmap).GetPixel(0,0);//确定透明颜色
					}
				}
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 按照按钮属性配置完后，获取或设置按钮的图像-禁用图像
		/// </summary>
		public Image ImageDisabled
		{
			get
			{
				// The getter falls back to the enabled image, but DrawImage reads the array
				// directly, so a disabled button with no disabled image draws no image.
				if(_images[1]==null) //无禁用图像时
				{
					return _images[0]; //就是标准图像
				}
				return _images[1];
			}
			set
			{
				// Same ownership rule as ImageEnabled; no colour key is sampled here because the
				// disabled image is never drawn with transparency.
				if(_images[1]!=null)_images[1].Dispose();//销毁现有图像
				_images[1]=value;
				if(value!=null)
				{
					//获得图像资源
					_rectImageSrc[1].X=0;
					_rectImageSrc[1].Y=0;
					_rectImageSrc[1].Width=value.Width;
					_rectImageSrc[1].Height=value.Height;
				}
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 按照按钮属性控件所要显示的图像的大小 
		/// </summary>
		public Size ImageSize
		{
			get
			{
				return _imageSize;
			}
			set
			{
				// Read only by MakeBoxes in ImageAndText mode with Top, Left, Bottom or Right
				// alignment; Image mode and Center alignment stretch the picture over the whole
				// button.
				_imageSize=value;
				RaiseAppearanceChangedEvent();
			}
		}

		/// <summary>
		/// 按钮图像和文字的间距
		/// </summary>
		public int Space
		{
			get
			{
				return _space;
			}
			set
			{
				_space=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 按钮可操作性状态，同Control
		/// </summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if(enabled!=value)
				{
					enabled=value;
					RaiseAppearanceChangedEvent(); //激活重绘		
				}
			}
		}

		/// <summary>
		/// 按钮文本，同Control
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text=value;
				RaiseAppearanceChangedEvent();
			}
		}

		private string _description=string.Empty;
		/// <summary>
		/// 文字描述
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				// Description and HotKey raise their own events instead of AppearanceChanged, and
				// SuspendDrawing does not hold them back.
				if(_description!=value)
				{
					_description=value;
					if(DescriptionChanged!=null)
						DescriptionChanged(this,new System.EventArgs());
				}
			}
		}


		/// <summary>
		/// 绘制焦点线
		/// </summary>
		public bool DrawFocusLine
		{
			get
			{
				return _drawFocusLine;
			}
			set
			{
				_drawFocusLine=value;
				RaiseAppearanceChangedEvent();
			}
		}

		private bool _focused=false;
		/// <summary>
		/// 判断按钮是否处于聚焦状态
		/// </summary>
		public bool Focused
		{
			get
			{
				return _focused;
			}
			internal set
			{
				_focused=value;
				RaiseAppearanceChangedEvent();
			}
		}
		/// <summary>
		/// 获取或设置控件的绘制矩形区域
		/// </summary>
		public Rectangle ButtonRectangle
		{
			get
			{
				return buttonRectangle;
			}
			set
			{
				// Position and size changes raise RectangleChanged rather than AppearanceChanged,
				// and they also set the flag that makes ResumeDrawing report a rectangle change.
				buttonRectangle = value;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮宽度，此属性为ButtonRectangle.Width的快捷方式
		/// </summary>
		public int Width
		{
			get
			{
				return ButtonRectangle.Width;
			}
			set
			{
				// Writes the backing field because ButtonRectangle returns a copy of the Rectangle
				// struct, and changing a member of that copy would be lost.
				buttonRectangle.Width=value;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮高度，此属性为ButtonRectangle.Height的快捷方式
		/// </summary>
		public int Height
		{
			get
			{
				return ButtonRectangle.Height;
			}
			set
			{
				buttonRectangle.Height=value;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮大小，此属性为ButtonRectangle.Size的快捷方式
		/// </summary>
		public Size Size
		{
			get
			{
				return new Size(Width,Height);
			}
			set
			{
				buttonRectangle.Width=value.Width;
				buttonRectangle.Height=value.Height;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮左边位置，此属性为ButtonRectangle.Left的快捷方式
		/// </summary>
		public int Left
		{
			get
			{
				return buttonRectangle.Left;
			}
			set
			{
				buttonRectangle.X=value;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮右边位置，此属性为ButtonRectangle.Right的快捷方式
		/// </summary>
		public int Right
		{
			get
			{
				return buttonRectangle.Right;
			}
			set
			{
				// Right and Bottom keep the current Left and Top and resize instead of moving:
				// with Left 10, setting Right to 50 gives Width 40. Set Left or Top first when
				// moving and sizing together.
				buttonRectangle.Width=value-Left;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮顶部位置，此属性为ButtonRectangle.Top的快捷方式
		/// </summary>
		public int Top
		{
			get
			{
				return buttonRectangle.Top;
			}
			set
			{
				buttonRectangle.Y=value;
				RaiseRectangleChangedEvent();
			}
		}
		/// <summary>
		/// 按钮底部位置，此属性为ButtonRectangle.Bottom的快捷方式
		/// </summary>
		public int Bottom
		{
			get
			{
				return buttonRectangle.Bottom;
			}
			set
			{
				buttonRectangle.Height=value-Top;
				RaiseRectangleChangedEvent();
			}
		}

		private Keys _hotKey=Keys.None;
		/// <summary>
		/// 获取或设置按钮的快捷键，默认为None
		/// </summary>
		public Keys HotKey
		{
			get
			{
				return _hotKey;
			}
			set
			{
				if(_hotKey!=value)
				{
					_hotKey=value;
					if(HotKeyChanged!=null)
						HotKeyChanged(this,new System.EventArgs());
				}
			}
		}

		/// <summary>
		/// 获取或设置与该控件相关的用户定义数据
		/// </summary>
		public string Tag
		{
			get 
			{
				return tag;
			}
			set 
			{
				tag = value;
			}
		}
		
		/// <summary>
		/// Defaults to 24 by 24 at the host origin; all drawing uses this rectangle's Left and Top
		/// as its offset.
		/// </summary>
		private Rectangle buttonRectangle = new Rectangle(0, 0, 24, 24);
		private bool enabled = true;
		private string text = string.Empty;
		private Color backColor = Color.LightGray;
		private Color foreColor = Color.Black;
		private Font font = new Font("宋体", 10, FontStyle.Regular);
		/// <summary>
		/// Holds the font this instance created; the finalizer disposes it only if it is still the
		/// current Font, so a font assigned by the caller is never disposed here.
		/// </summary>
		private Font _ownedFont;
		private string tag = string.Empty;

		/// <summary>
		/// 构造函数
		/// </summary>
		public FastButton()
		{
			_ownedFont=font;
		}

		/// <summary>
		/// 析构函数
		/// </summary>
		~FastButton() 
		{
			//系统资源回收
			if(font==_ownedFont)font.Dispose();
		}

		/// <summary>
		/// 绘制按钮界面
		/// </summary>
		/// <param name="g">目标GDI++图像对象</param>
		public void DrawButton(Graphics g)
		{
			//绘制底色
			Color brushColor;
			// A disabled button always gets a light grey fill, ignoring BackColor and the pressed
			// state.
			if(Enabled)
			{
				if(DrawPressedStyle)
				{
					brushColor=PressedColorForSingleBorder;
				}
				else
				{
					brushColor=BackColor;
				}
			}
			else
			{
				brushColor=Color.LightGray;
			}
			// After this fill, MakeBoxes must run before DrawImage and DrawText because they read
			// the rectangles it writes; the border and focus rectangle are drawn last so they lie
			// on top of the content.
			using(Brush brush=new SolidBrush(brushColor))
				g.FillRectangle(brush,ButtonRectangle);
			//存储按钮各部分矩形区域
			MakeBoxes(g);
			//绘制图像
			DrawImage(g);
			//绘制文本
			DrawText(g);
			//绘制边框
			DrawBorder(g);
			//绘制辅助焦点
			DrawFocusedRectangle(g);
		}
		/// <summary>
		/// 绘制边框
		/// </summary>
		/// <param name="g"></param>
		private void DrawBorder(Graphics g)
		{
			// The three pens are created on every call and disposed at the end whichever branch
			// ran; Single makes its own pen from BorderColor.
			Pen penDark=new Pen(System.Drawing.Color.Black);
			Pen penNormal=new Pen(System.Drawing.Color.Gray);
			Pen penLight=new Pen(System.Drawing.Color.White);
			switch(BorderStyle)
			{
				case BorderStyleType.Single:
				{
					Pen single=new Pen(_borderColor);
					// DrawRectangle covers one pixel more than the width it is given, so Width-1
					// and Height-1 keep the outline inside a button of Width by Height.
					g.DrawRectangle(single,Left,Top,Width-1,Height-1);
					single.Dispose();
					break;
				}
				case BorderStyleType.Flat:
				{
					if(DrawPressedStyle)
					{
						// Both states draw the same grey outer frame; only the inner frame
						// differs, dark when pressed and light otherwise.
						g.DrawRectangle(penNormal,1+this.Left,1+this.Top,Width-2,Height-2);
						g.DrawRectangle(penDark,2+this.Left,2+this.Top,Width-4,Height-4);
					}
					else
					{
						g.DrawRectangle(penNormal,1+this.Left,1+this.Top,Width-2,Height-2);
						g.DrawRectangle(penLight,2+this.Left,2+this.Top,Width-4,Height-4);
					}
					break;
				}
				case BorderStyleType.Standard:
				{
					// A disabled button hands a fixed colour to the border helper instead of
					// BackColor; the last argument is true when the button is not drawn pressed.
					System.Drawing.Color bk=(Enabled)?
						BackColor:System.Drawing.Color.FromArgb(212,208,200);
					Drawing.Border.DrawShadowBorder(
						g,
						new Point(this.Left,Top),
						this.Size,bk,
						(!DrawPressedStyle));
					break;
				}
				case BorderStyleType.Thin:
				{
					if(DrawPressedStyle)
					{
						// Pressed puts dark lines on the top and left edges and light lines on the
						// bottom and right; the released branch swaps the pens, giving the sunken
						// versus raised look.
						g.DrawLine(penDark,1+this.Left,1+this.Top,Width-2+Left,1+Top);
						g.DrawLine(penDark,1+this.Left,1+this.Top,1+Left,Height-2+Top);
						g.DrawLine(penLight,Width-1+Left,1+Top,Width-1+Left,Height-1+Top);
						g.DrawLine(penLight,1+this.Left,Height-1+Top,Width-1+Left,Height-1+Top);
					}
					else
					{
						g.DrawLine(penLight,1+this.Left,1+this.Top,Width-2+Left,1+Top);
						g.DrawLine(penLight,1+this.Left,1+this.Top,1+Left,Height-2+Top);
						g.DrawLine(penDark,Width-1+Left,1+Top,Width-1+Left,Height-1+Top);
						g.DrawLine(penDark,1+this.Left,Height-1+Top,Width-1+Left,Height-1+Top);
					}
					break;
				}
				case BorderStyleType.None:
				{
					break;
				}
				default:
					break;
			}
			penDark.Dispose();
			penNormal.Dispose();
			penLight.Dispose();			
		}
		/// <summary>
		/// 绘制文字
		/// </summary>
		/// <param name="g">图层对象</param>
		private void DrawText(Graphics g)
		{
			// Only X and Y of _rectText are used, so the string is drawn from that point and is
			// not clipped to its measured size.
			if(_buttonStyle!=ButtonStyleType.Text && _buttonStyle!=ButtonStyleType.ImageAndText)
				return;
			//画按钮文字
			Brush brush=new SolidBrush((Enabled?ForeColor:Color.Gray)); 
			g.DrawString(Text,Font,brush,_rectText.X,_rectText.Y);		
			brush.Dispose();
		}
		/// <summary>
		/// 绘制图片
		/// </summary>
		/// <param name="g">图层对象</param>
		private void DrawImage(Graphics g)
		{
			if(_buttonStyle!=ButtonStyleType.Image && _buttonStyle!=ButtonStyleType.ImageAndText)
				return;

			if(Enabled) //正常状态
			{
				// Transparency applies only to the enabled image; the colour key hides every pixel
				// equal to _TColor.
				if(_images[0]==null)return; //无按钮有效图像
				if(TransparenceImage)
				{
					//设置透明颜色
					_imgAttrib.SetColorKey(_TColor,_TColor);		
					// Both draw calls scale the full source image into _rectImage, so in Image
					// mode the picture is stretched to the whole button.
					g.DrawImage(_images[0],_rectImage,0,0,_rectImageSrc[0].Width,_rectImageSrc[0].Height,GraphicsUnit.Pixel,_imgAttrib);
				}
				else
				{
					g.DrawImage(_images[0],_rectImage,_rectImageSrc[0],GraphicsUnit.Pixel);	
				}				
			}
			else //禁用状态
			{
				if(_images[1]==null)return; //无禁用图像		
				g.DrawImage(_images[1],_rectImage,_rectImageSrc[1],GraphicsUnit.Pixel);				
			}
		}
		/// <summary>
		/// 组合每部分的边框参数
		/// </summary>
		/// <param name="g">图层对象</param>
		private void MakeBoxes(Graphics g)
		{
			//文字区
			SizeF sizeText=g.MeasureString(Text,Font);	
			// The switch works relative to the button's top-left corner, since the centring uses
			// only Width and Height; the host offset and the pressed shift are added after it.
			switch(_buttonStyle)
			{
				// Text is centred by rounding to nearest: Width 80 and a measured width of 31.4
				// give X = (80-31.4)/2+0.5 = 24.8, stored as 24. The stored width (int)(31.4+0.9)
				// = 32 rounds any fraction from 0.1 upward so the area is not cut short.
				case ButtonStyleType.Text:
				{
					//存储文字区域
					_rectText.X=(int)((Width-sizeText.Width)/2+0.5);
					_rectText.Y=(int)((Height-sizeText.Height)/2+0.5);
					 //文字宽度不足会显示不正常
					_rectText.Width=(int)(sizeText.Width+0.9);
					_rectText.Height=(int)(sizeText.Height+0.9);
					break;
				}
				// Image mode ignores ImageSize and ImageAlign, and _rectText keeps its old value
				// because DrawText skips this mode.
				case ButtonStyleType.Image:
				{
					//存储图像区域
					_rectImage.X=_rectImage.Y=0;
					_rectImage.Width=ButtonRectangle.Width;
					_rectImage.Height=ButtonRectangle.Height;
					break;
				}
				case ButtonStyleType.ImageAndText:
				{
					//存储图像区域
					_rectImage.Width=_imageSize.Width;
					_rectImage.Height=_imageSize.Height;

					//存储文字区域
					//文字宽度不足会显示不正常
					_rectText.Width=(int)(sizeText.Width+0.9);
					_rectText.Height=(int)(sizeText.Height+0.9);

					//总占用区域，预计算
					switch(_alignImage)
					{
						//图像在上
						case Align.Top:
						{		
							// Image above text, with the pair centred vertically: with Height 40,
							// image height 16, text height 13 and Space 2 the total is 31, the
							// image starts at (40-31)/2+0.9 = 5.4, stored as 5, and the text at
							// 5+16+2 = 23. Each part is centred horizontally on its own.
							_allSize.Width=Math.Max(_rectImage.Width,_rectText.Width);
							_allSize.Height=_rectImage.Height+_rectText.Height+Space;

							_rectImage.X=(int)((Width-_imageSize.Width)/2+0.9);
							_rectImage.Y=(int)((Height-_allSize.Height)/2+0.9);
							_rectText.X=(int)((Width-sizeText.Width)/2+0.9);
							_rectText.Y=_rectImage.Bottom+Space;
							break;
						}
						//图像在左
						case Align.Left:
						{
							// Side by side: the combined width is centred, the text starts Space
							// pixels after the image's right edge, and each part is centred
							// vertically on its own.
							_allSize.Width=_rectImage.Width+_rectText.Width+Space;
							_allSize.Height=Math.Max(_rectImage.Height,_rectText.Height);
							
							_rectImage.X=(int)((Width-_allSize.Width)/2+0.9);
							_rectImage.Y=(int)((Height-_imageSize.Height)/2+0.9);
							_rectText.X=_rectImage.Right+Space;
							_rectText.Y=(int)((Height-sizeText.Height)/2+0.9);
							break;
						}
						//图像在下
						case Align.Bottom:
						{
							// Mirror of Top with the text first; the image starts Space pixels
							// below the text's bottom edge.
							_allSize.Width=Math.Max(_rectImage.Width,_rectText.Width);
							_allSize.Height=_rectImage.Height+_rectText.Height+Space;

							_rectText.X=(int)((Width-sizeText.Width)/2+0.9);
							_rectText.Y=(int)((Height-_allSize.Height)/2+0.9);
							_rectImage.X=(int)((Width-_imageSize.Width)/2+0.9);
							_rectImage.Y=_rectText.Bottom+Space;
							break;
						}
						//图像在右
						case Align.Right:
						{
							// Mirror of Left with the text on the left and the image Space pixels
							// after it.
							_allSize.Width=_rectImage.Width+_rectText.Width+Space;
							_allSize.Height=Math.Max(_rectImage.Height,_rectText.Height);

							_rectText.X=(int)((Width-_allSize.Width)/2+0.9);
							_rectText.Y=(int)((Height-sizeText.Height)/2+0.9);
							_rectImage.X=_rectText.Right+Space;
							_rectImage.Y=(int)((Height-_imageSize.Height)/2+0.9);
							break;
						}
						//图像覆盖
						case Align.Center:
						{
							// Center lays the text over an image stretched across the whole
							// button, ignoring ImageSize and Space; the text is centred as in Text
							// mode.
							_rectImage=new Rectangle(0,0,Width,Height);
							//文字区
							//存储文字区域
							_rectText.X=(int)((Width-sizeText.Width)/2+0.5);
							_rectText.Y=(int)((Height-sizeText.Height)/2+0.5);
							 //文字宽度不足会显示不正常
							_rectText.Width=(int)(sizeText.Width+0.9);
							_rectText.Height=(int)(sizeText.Height+0.9);
							break;
						}
					}
					break;
				}
				case ButtonStyleType.None:
				default:
				{
					// None and any other value zero both rectangles; the offset below still moves
					// them to the button's corner, but DrawImage and DrawText skip this mode
					// anyway.
					_rectImage.X=_rectImage.Y=_rectImage.Width=_rectImage.Height=_rectText.X=_rectText.Y=_rectText.Width=_rectText.Height=0;
					break;
				}
			}
			//计算相对绘画控件的区域
			_rectImage.X+=buttonRectangle.Left;
			_rectImage.Y+=buttonRectangle.Top;
			_rectText.X+=buttonRectangle.Left;
			_rectText.Y+=buttonRectangle.Top;
			//如果按下
			if(DrawPressedStyle)
			{
				// Only Standard and Thin move content one pixel right and down when pressed; Flat,
				// Single and None draw it in place.
				if(_borderStyle==BorderStyleType.Standard || _borderStyle==BorderStyleType.Thin)
				{
					//按下时图像和文字有下沉现象
					_rectImage.X+=1;
					_rectImage.Y+=1;
					_rectText.X+=1;
					_rectText.Y+=1;
				}
			}
		}
		public static Point DownPoint=new Point();

		/// <summary>
		/// 绘制辅助焦点框
		/// </summary>
		/// <param name="g">图层对象</param>
		private void DrawFocusedRectangle(Graphics g)
		{
			if(Focused && DrawFocusLine) //焦点线
			{
				// XOR with 0x00FFFFFF inverts red, green and blue and keeps alpha, so the dashed
				// line contrasts with BackColor: LightGray (211,211,211) becomes (44,44,44).
				Pen pen=new Pen(Color.FromArgb(BackColor.ToArgb() ^ 0x00FFFFFF));//反色
					pen.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;//虚线样式
				g.DrawRectangle(pen,this.Left+2,this.Top+2,this.Width-5,this.Height-5);
				pen.Dispose();
			}
		}

		/// <summary>
		/// 执行单击操作
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="e">事件参数</param>
		public void PerformClick(object sender,System.EventArgs e)
		{
			// sender and e are ignored, and Clicked is always raised with this button as sender;
			// nothing here checks Enabled or IsCheckButton, so the caller decides when a click
			// counts.
			if(Clicked!=null)
				Clicked(this,new System.EventArgs());
		}

		/// <summary>
		/// 当外观改变时产生
		/// </summary>
		private void RaiseAppearanceChangedEvent()
		{
			// While drawing is suspended the event is dropped, not queued; ResumeDrawing raises a
			// single event in its place.
			if(AppearanceChanged!=null && !_suspendDrawing)
				AppearanceChanged(this,new System.EventArgs());
		}
		/// <summary>
		/// 当位置或大小改变时产生
		/// </summary>
		private void RaiseRectangleChangedEvent()
		{
			// The flag is set even when drawing is not suspended; SuspendDrawing clears it so that
			// only changes made during the suspension count.
			_drawWholeWhenSuspend=true;
			if(RectangleChanged!=null && !_suspendDrawing)
				RectangleChanged(this,new System.EventArgs());
		}
		private bool _suspendDrawing=false;
		private bool _drawWholeWhenSuspend=false;
		/// <summary>
		/// 挂起，停止绘制工作（可节约系统资源），直到ResumeDrawing
		/// </summary>
		public void SuspendDrawing()
		{
			_drawWholeWhenSuspend=false;
			_suspendDrawing=true;
		}
		/// <summary>
		/// 恢复绘制工作
		/// </summary>
		public void ResumeDrawing()
		{
			_suspendDrawing=false;
			// A rectangle change made while suspended wins, and RectangleChanged is raised alone.
			// Otherwise one AppearanceChanged is raised even if nothing changed, and the same
			// happens when the flag is set but RectangleChanged has no handler.
			if(RectangleChanged!=null && _drawWholeWhenSuspend)
			{
				RectangleChanged(this,new System.EventArgs());
			}
			else
			{
				if(AppearanceChanged!=null)
					AppearanceChanged(this,new System.EventArgs());
			}
		}


		private bool _transparenceImage=false;
		private bool _isCheckButton=false;
		private bool _isChecked=false;
		private bool isDown=false;
		private bool isInRegion=false;

		/// <summary>
		/// A check button looks pressed exactly when Checked. A normal button looks pressed only
		/// while the mouse is down and still over it, so dragging off the button pops it back up
		/// before release.
		/// </summary>
		private bool DrawPressedStyle
		{	
			get
			{
				if(IsCheckButton)
				{
					return Checked;
				}
				else
				{
					return IsDown && IsInRegion;
				}
			}
		}
	}
}
