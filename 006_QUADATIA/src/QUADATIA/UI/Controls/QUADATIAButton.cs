/*
 * Draws an owner-painted button entirely in OnPaintBackground: each paint renders the fill, an
 * optional background image, the border, a focus rectangle and centred text into a bitmap shared
 * by all instances, then copies that bitmap to the screen, while OnPaint is left empty. Mouse
 * down, move and up set a private tapping flag, and each change of that flag triggers a repaint in
 * the pressed look. A click flips the Checked state, which is drawn pressed only when AsSwitch is
 * on. When DialogResult is set, a click also passes that result to the nearest enclosing Form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using QUADATIA.UI.Drawing;
using System.ComponentModel;

namespace QUADATIA.UI.Controls
{
	/// <summary>
	/// Summary description for QUADATIAButton.
	/// </summary>
	public class QUADATIAButton : System.Windows.Forms.Control
	{
		private IContainer components;

		/// <summary>
		/// Static, so all buttons share one buffer and each paint overwrites it.
		/// </summary>
		private static Bitmap _bufferImage=null;
		private Image _buttonBackGround=null;
		private Color _buttonPressedColor=Color.LightBlue;
		private bool  _buttonTransparanceBackGround=true;
		/// <summary>
		/// True while the left mouse button is held with the pointer inside the control; the paint
		/// code reads it.
		/// </summary>
		private bool tapping;
		private bool _flatApperance=false;
		/// <summary>
		/// Reused on each paint for the colour key of a transparent background image.
		/// </summary>
		private ImageAttributes _imgAtt=new ImageAttributes();
		private DialogResult _pressedDialogResult=DialogResult.None;
		private int _buttonBorderWidth=1;
		private Color _buttonBorderColor=Color.Black;
		private Color _buttonBorderPressedColor=Color.Black;
		private bool _buttonBorder=true;

		private bool _asSwitch=false;
		private bool _switch=false;



		#region Initialize

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion 

		public QUADATIAButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adding the button to the container makes the container's disposal dispose it too.
		/// </summary>
		public QUADATIAButton(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		#region Properties
		public override string Text
		{
			set
			{
				base.Text = value;
				Invalidate();
			}
			get
			{
				return base.Text;
			}
		}
		public Color ButtonBorderPressedColor
		{
			get
			{
				return this._buttonBorderPressedColor;
			}
			set
			{
				this._buttonBorderPressedColor=value;
				Invalidate();
			}
		}
		[DefaultValue(true)]
		public bool ButtonBorder
		{
			get
			{
				return this._buttonBorder;
			}
			set
			{
				this._buttonBorder=value;
				Invalidate();
			}
		}
		public bool FlatApperance
		{
			get
			{
				return this._flatApperance;
			}
			set
			{
				// Refreshes only on an actual change.
				if(this._flatApperance!=value)
				{
					this._flatApperance=value;
					this.Refresh();
				}
			}
		}
		public bool AsSwitch
		{
			get
			{
				return this._asSwitch;
			}
			set
			{
				// Any change of mode, or a set Checked state, resets Checked to false, so a mode
				// change always starts unpressed.
				if((this._switch!=false)||(this._asSwitch!=value))
				{
					this._switch=false;
					this._asSwitch=value;
					this.Refresh();
				}
			}
		}
		public bool Checked
		{
			get
			{
				return this._switch;
			}
			set
			{
				if(this._switch!=value)
				{
					this._switch=value;
					this.Refresh();
				}
			}
		}

		public Color ButtonBorderColor
		{
			get
			{
				return this._buttonBorderColor;
			}
			set
			{
				this._buttonBorderColor=value;
				Invalidate();
			}
		}
		public int ButtonBorderWidth
		{
			get
			{
				return this._buttonBorderWidth;
			}
			set
			{
				this._buttonBorderWidth=value;
				Invalidate();
			}
		}
		[DefaultValue(true)]
		public bool ButtonTransparanceBackground
		{
			get
			{
				return this._buttonTransparanceBackGround;
			}
			set
			{
				this._buttonTransparanceBackGround=value;
				Invalidate();
			}
		}
		public Image ButtonBackground
		{
			get
			{
				return this._buttonBackGround;
			}
			set
			{
				this._buttonBackGround = value;
				// Only a non-null image invalidates; clearing the image waits for the next paint.
				if(value!=null)
				{
					Invalidate();
				}
			}
		}
		public Color ButtonPressedColor
		{
			get
			{
				return this._buttonPressedColor;
			}
			set
			{
				this._buttonPressedColor=value;
				Invalidate();
			}
		}
		public DialogResult DialogResult
		{
			get
			{
				return this._pressedDialogResult;
			}
			set
			{
				this._pressedDialogResult=value;
			}
		}

		#endregion 

		#region private properties

		// Mouse pressed state on control (owner draw, so not automatic):
		private bool Tapping
		{
			set
			{
				// Repaints only on a change, so mouse moves that keep the same state cause no
				// paint.
				if( tapping != value )
				{
					tapping = value;
					Refresh();
				}
			}
		}

		#endregion 

		#region Events
		// State Changed:
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
			// Update after Invalidate paints at once instead of waiting for the message queue.
			Update();
		}
		// Tapping begins:
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Focus comes first, so the pressed paint that follows already shows the dashed focus
			// rectangle; only the left button counts as a press.
			Focus();
			Tapping = e.Button == MouseButtons.Left;
			base.OnMouseDown(e);
		}
		// Tapping done:
		protected override void OnMouseUp(MouseEventArgs e)
		{
			Tapping = false;
			base.OnMouseUp(e);
		}

		// Paint pressed if still tapping:
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Dragging outside the bounds while the button is held repaints it unpressed, and
			// coming back repaints it pressed.
			Tapping = ClientRectangle.Contains(e.X,e.Y) && e.Button == MouseButtons.Left;
			base.OnMouseMove(e);
		}

		#region Paint

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			int moveValue;
			// The one-pixel offset for the image and text applies only to a bordered, non-flat
			// button that is being tapped or is a checked switch.
			if(_flatApperance||(!_buttonBorder)||((!tapping)&&(!(_asSwitch&&_switch))))
			{
				moveValue=0;
			}
			else
			{
				moveValue=1;
			}
			if(_bufferImage!=null)
			{
				// Replaced by a bitmap of this button's size when too small in either dimension,
				// so it may shrink in the other; a larger buffer is kept, and its excess is
				// clipped when copied.
				if(_bufferImage.Width<this.Width || _bufferImage.Height<this.Height)
				{
					_bufferImage.Dispose();
					_bufferImage=new Bitmap(this.Width,this.Height);
				}
			}
			else
			{
				_bufferImage=new Bitmap(this.Width,this.Height);
			}

			using (Graphics bufferGraphics= Graphics.FromImage(_bufferImage))
			{
				SolidBrush textColorBrush;

				Rectangle imgRectangle=new Rectangle(moveValue,moveValue,Width+moveValue,Height+moveValue);
				SizeF textSize=bufferGraphics.MeasureString(this.Text,this.Font);
				// Centres the text: a 75-pixel-wide button with 31-pixel text starts it at (75 -
				// 31) / 2 = 22, plus the offset.
				Point textPoint=new Point((int)((Width-textSize.Width)/2)+moveValue,(int)((Height-textSize.Height)/2)+moveValue);

				if(Enabled)
				{
					if(tapping&&_flatApperance)
					{
						bufferGraphics.Clear(this._buttonPressedColor);
						if(this._buttonBackGround==null)
						{
							// XOR with 0xffffff inverts red, green and blue and keeps alpha: the
							// default LightBlue, ADD8E6, gives the text colour 522719.
							textColorBrush=new SolidBrush(Color.FromArgb(this._buttonPressedColor.ToArgb()^0xffffff));
						}
						else
						{
							textColorBrush=new SolidBrush(this.ForeColor);
						}
					}
					else
					{
						bufferGraphics.Clear(this.BackColor);
						textColorBrush=new SolidBrush(this.ForeColor);
					}
				}
				else
				{
					// A disabled button uses a fixed grey fill and white text, and when not flat
					// it uses the same grey for its border, whatever BackColor is.
					bufferGraphics.Clear(Color.FromArgb(212,208,200));
					textColorBrush=new SolidBrush(Color.White);
				}
				if(this._buttonBackGround!=null)
				{
					if(this._buttonTransparanceBackGround)
					{
						// The top-left pixel of the image is taken as its transparent colour;
						// ClearColorKey runs first because the attributes object is reused across
						// paints.
						Color transparantColor=(this._buttonBackGround as Bitmap).GetPixel(0,0);

						this._imgAtt.ClearColorKey();//清除域
						this._imgAtt.SetColorKey(transparantColor,transparantColor);
						bufferGraphics.DrawImage(this._buttonBackGround,imgRectangle,0,0,this._buttonBackGround.Width,this._buttonBackGround.Height,GraphicsUnit.Pixel,_imgAtt);
					}
					else
					{
						bufferGraphics.DrawImage(this._buttonBackGround,
							imgRectangle,
							new Rectangle(0,0,this._buttonBackGround.Width,this._buttonBackGround.Height),
							GraphicsUnit.Pixel);
					}
				}
				if(this._buttonBorder)
				{
					if(!this._flatApperance)
					{
						Color borderColor=Enabled?this.BackColor:Color.FromArgb(212,208,200);
						// Non-flat buttons get the shadow border, with the last argument true only
						// when the button is neither tapped nor a checked switch.
						Border.DrawShadowBorder(
							bufferGraphics,
							new Point(0,0),this.Size,borderColor,!tapping
							&&!(this._asSwitch&&this._switch));
					}
					else if(Enabled)
					{
						Pen penBorder;

						// The flat border uses the pressed colour only while tapping, not for a
						// checked switch.
						if(tapping)
						{
							penBorder=new Pen(this._buttonBorderPressedColor,this._buttonBorderWidth);
						}
						else
						{
							penBorder=new Pen(this._buttonBorderColor,this._buttonBorderWidth);
						}
						// Insets the rectangle by half the pen width: a 3-pixel pen draws at 1,1
						// with a size of client width - 3 by Height - 3.
						bufferGraphics.DrawRectangle(penBorder,
							(int)penBorder.Width/2,
							(int)penBorder.Width/2,
							this.ClientRectangle.Width-(int)penBorder.Width,
							this.Height-(int)penBorder.Width);
						penBorder.Dispose();

					}
				}
				if(this.Focused)
				{
					// The dashed focus rectangle is inset 3 pixels and uses the inverse of the
					// pressed colour while tapping, or of BackColor otherwise.
					using(Pen fp=new Pen(Color.FromArgb((tapping?this.ButtonPressedColor:this.BackColor).ToArgb()^0xffffff)))
					{
						fp.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;

						bufferGraphics.DrawRectangle(fp,3+moveValue,3+moveValue,this.Width-7,this.Height-7);
					}
				}
				bool isImageNull=true;
				if(ButtonBackground!=null)
				{
					// Text is drawn only when there is no image or the image is under 2 pixels
					// wide or high, so a real image replaces the caption.
					isImageNull=(ButtonBackground.Width<2 || ButtonBackground.Height<2);
				}
				if(Text!=null && Text!="")
				{
						if(isImageNull)
						{
							if(Enabled)
							{
								bufferGraphics.DrawString(this.Text,this.Font,textColorBrush,textPoint.X,textPoint.Y);
							}
							else
							{
								// Disabled text is drawn twice: white one pixel down and right,
								// then mid grey on top.
								bufferGraphics.DrawString(this.Text,this.Font,textColorBrush,textPoint.X+1,textPoint.Y+1);
								textColorBrush.Color=Color.FromArgb(128,128,128);
								bufferGraphics.DrawString(this.Text,this.Font,textColorBrush,textPoint.X,textPoint.Y);
							}
						}
				}
				textColorBrush.Dispose();
			}
			// Copies the whole shared bitmap at the origin; anything beyond the control's bounds
			// is clipped.
			e.Graphics.DrawImage(_bufferImage,0,0);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.Refresh();
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			Refresh();
		}
		/// <summary>
		/// Its signature matches EventHandler, so it can be attached to another control's event;
		/// sender is not used.
		/// </summary>
		public void PerformClick(object sender,EventArgs e)
		{
			OnClick(e);
		}
		protected override void OnClick(EventArgs e)
		{
			// Flips Checked on every click, even when AsSwitch is off, without refreshing.
			this._switch=!this._switch;
			base.OnClick(new EventArgs());
			if(this._pressedDialogResult!=DialogResult.None)
			{
				// Walks up the parents to the first Form and sets its DialogResult, which closes a
				// modally shown form; an InvalidOperationException from this is swallowed.
				try
				{
					Control tParent=this.Parent;
					while(tParent!=null)
					{
						if(tParent is Form)
						{
							(tParent as Form).DialogResult=this._pressedDialogResult;
							break;
						}
						tParent=tParent.Parent;
					}
				}
				catch(InvalidOperationException )
				{
				}
			}
		}

		// Don't paint, use OnPaintBackground instead!:
		protected override void OnPaint(PaintEventArgs e) 
		{
		}
		#endregion 

		#endregion 

	}
}
