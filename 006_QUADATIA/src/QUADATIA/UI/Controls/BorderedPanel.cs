/*
 * Draws a panel with a tab-shaped title area in its top-left corner that holds Text, and wraps the
 * title so no line is wider than half the control. Setting Text or resizing runs AdjustText, which
 * stores the reflowed title in the base text; the setter then repaints. OnPaint renders into an
 * off-screen bitmap and copies it over, and the empty OnPaintBackground keeps the area from being
 * erased first. WorkArea reports the part below the measured title text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
	/// <summary>
	/// Summary description for BorderedPanel.
	/// </summary>
    public class BorderedPanel : ScrollableControl
	{
		private bool flatAppearance = false;

		/// <summary>
		/// Title height is rounded up by adding 0.999 before truncating: 13.2 becomes 14, and an
		/// exact 14.0 stays 14. The rectangle starts at that Y and covers the rest of the control's
		/// height.
		/// </summary>
		[Localizable(false)]
		public Rectangle WorkArea
		{
			get
			{
				Graphics g = this.CreateGraphics();
				SizeF size = g.MeasureString(this.Text, this.Font);
				Rectangle r = new Rectangle(0, (int)(size.Height + 0.999), 
					this.Width, this.Height - (int)(size.Height + 0.999));
				g.Dispose();
				return r;
			}
		}

		[Localizable(false)]
		[Category("Appearance"), DefaultValue(false), Description("")]
		public bool FlatAppearance
		{
			get
			{
				return flatAppearance;
			}
			set
			{
				// The XOR is true only when the new value differs, so assigning the current value
				// does not repaint.
				if ((flatAppearance ^ value))
				{
					flatAppearance = value;
					this.Refresh();
				}
			}
		}		

		public override string Text
		{
			get
			{
				return base.Text;
			}
			// The stored text can differ from the assigned value, because AdjustText removes line
			// breaks and then inserts its own.
			set
			{
				AdjustText(value);
				this.Refresh();
			}
		}

		/// <summary>
		/// CR and LF characters are removed first, so earlier breaks never pile up; OnResize
		/// depends on this when it passes the already-wrapped Text back in.
		/// </summary>
		private void AdjustText(string src) 
		{
			if (null == src || src.Equals("")) 
			{
			    base.Text = "";
				return;
			}

			string str = src;
			int n = str.IndexOfAny("\r\n".ToCharArray());
			while (n != -1) 
			{
				str = str.Remove(n, 1);
				n = str.IndexOfAny("\r\n".ToCharArray());
			}

			// Wrapping happens only when half the width is at least twice the font size. Width 200
			// gives 100, enough for a 9-point font (18); width 30 gives 15, and the text stays on
			// one line.
			float maxWidth = this.Width / 2.0f;
			if (maxWidth < this.Font.Size * 2)
			{
				base.Text = str;
				return;
			}

			base.Text = str;
			if (this.Width == 0 || this.Height == 0) return;

			// The bitmap only supplies a Graphics for measuring.
			Image image = new Bitmap(this.Width, this.Height);
			Graphics g = Graphics.FromImage(image);

			int start = 1;

			float strWidth = g.MeasureString(str, this.Font).Width;
			// Each pass grows the prefix until its measured width exceeds maxWidth, then inserts
			// CRLF before the overflowing character. start is not reset, so the next pass resumes
			// after the last break. MeasureString reports the widest line of multi-line text.
			while (strWidth > maxWidth && start < str.Length) 
			{
				float linWidth = g.MeasureString(str.Substring(0, start), this.Font).Width;
				while (linWidth <= maxWidth) 
				{
					start++;
					linWidth = g.MeasureString(str.Substring(0, start), this.Font).Width;
				}
				str = str.Insert(start - 1, "\r\n");
				strWidth = g.MeasureString(str, this.Font).Width;
			}
			base.Text = str;
			g.Dispose();
			image.Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Font _textFont = this.Font;

			// A non-empty title selects the tabbed outline; empty text draws a plain flat or
			// shadowed rectangle over the whole control.
			if (!Text.Equals(""))
			{
				Graphics g = e.Graphics;				
				Image image = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
				Graphics ig = Graphics.FromImage(image);

				Color c = this.Enabled ? this.BackColor : Color.LightGray;
				SolidBrush b = new SolidBrush(c);
				ig.FillRectangle(b,		this.ClientRectangle);

				SizeF size = ig.MeasureString(Text, _textFont);
				// s is the tab width (text plus 8 px padding) and w the title height. w2, half of
				// w, sets the slant of the tab's right edge.
				int s = (int)size.Width + 8;
				int w = (int)size.Height;
				int w2 = w/2;
				int x3 = this.Width - 1;
				int y3 = this.Height - 1;

				// The outline runs from the bottom-left corner up the right side to the title
				// line, along the slanted and top edges of the tab starting at x = 10, and back
				// down to the title line at the left.
				Point[] points = 
					{
						new Point(0, y3),
						new Point(x3, y3),
						new Point(x3, w),
						new Point(10 + s + w2, w),
						new Point(10 + s, 0),
						new Point(10, 0),
						new Point(10, w),
						new Point(0, w)
					};

				// The areas outside the outline, left of the tab and right of its slanted edge,
				// take the parent's colour so the tab looks cut out.
				b.Color = this.Parent.BackColor;
				ig.FillRectangle(b, 0, 0, 10, w);

				// Raised to Width so the polygon fill reaches the right edge.
				x3++;
				ig.FillPolygon(b, new Point[]	{
													new Point(x3, w),
													new Point(10 + s + w2, w),
													new Point(10 + s, 0),
													new Point(x3, 0)
												});

				if (flatAppearance) 
				{
					// The flat outline uses the fill colour with its Lab lightness halved, giving
					// a darker shade of the same hue.
					LabColor outline = LabColor.FromRGB(c);
					outline.L = outline.L / 2;
					using (Pen outlinePen = new Pen(LabColor.ToRGB(outline))) 
					{
						ig.DrawLines(outlinePen, points);
						ig.DrawLine(outlinePen, 0, y3, 0, w);
					}
				}
				else
				{
					QUADATIA.UI.Drawing.Border.DrawShadowBorder(ig, points, c, true);
				}

				//Draw Title

				b.Color = this.Enabled ? this.ForeColor : Color.White;
				// When disabled, the text is drawn in white one pixel lower and to the right, then
				// in gray on top, for an engraved look.
				if (!this.Enabled) 
				{
					ig.DrawString(Text, _textFont, b, 18f, 4f);
					b.Color = Color.Gray;
				}
				ig.DrawString(Text, _textFont, b, 17f, 3f);		

				g.DrawImage(image, 0, 0);
				image.Dispose();
				b.Dispose();
				ig.Dispose();
			}
			else if (flatAppearance)
			{
				using (SolidBrush fill = new SolidBrush(this.BackColor))
				{
					e.Graphics.FillRectangle(fill, this.ClientRectangle);
				}
				using (Pen p = new Pen(Color.Gray))
				{
					e.Graphics.DrawRectangle(p, 0, 0, this.Width, this.Height);
				}
			}
			else
			{
				QUADATIA.UI.Drawing.Border.FillShadowBorder(e.Graphics, this.BackColor, new Point(0, 0), this.Size, true);
			}			

			base.OnPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AdjustText(Text);
		}

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Refresh();
        }
	}
}
