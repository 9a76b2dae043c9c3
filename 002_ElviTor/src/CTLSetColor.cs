/*
 * ColorWheel is a picture box that shows its image with black pixels made transparent over the
 * parent's background color, and marks the current selection with a small square. SetPoint moves
 * that marker and repaints only the area spanning the old and new positions. The HSBColor overload
 * turns hue and saturation into polar coordinates around a center at 91 scaled pixels.
 * ColorTracker is a track bar that copies its value into a given text box and stops ValueChanged
 * from being raised while UnderControl is true.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using QUADATIA.UI.Drawing;

namespace ElviTor
{
    /// <summary>
    /// 调色板-色环
    /// </summary>
    public class ColorWheel : PictureBox
    {
        /// <summary>
        /// The marker starts at the wheel center, 91 pixels times the scale on both axes.
        /// </summary>
        private Point pNow = new Point((int)(91 * Program.scale), (int)(91 * Program.scale));
        private Point pLast;
 
        public ColorWheel()
        {
            pLast = pNow;
        }

        public void SetPoint(Point p)
        {
            pLast = pNow;
            pNow = p;

            // The bounding box of the old and new points is widened by 2 on the left and top and
            // by 5 in size, so both 5-pixel marker squares are erased and redrawn; e.g. (10,10) to
            // (20,15) invalidates (8,8,15,10).
            int x = Math.Min(pLast.X, pNow.X);
            int y = Math.Min(pLast.Y, pNow.Y);
            int width = Math.Max(pLast.X, pNow.X) - x;
            int height = Math.Max(pLast.Y, pNow.Y) - y;

            this.Invalidate(new Rectangle(x - 2, y - 2, width + 5, height + 5));
            // Update paints the invalidated area at once instead of waiting for the message queue.
            this.Update();
        }

        public void SetPoint(HSBColor c)
        {
            // Hue in degrees becomes radians; with H = 90, cos is 0 and sin is 1, so the point
            // lies straight below the center, because screen Y grows downward.
            double angle = c.H / 360 * Math.PI * 2;
            // With scale 1, S = 50 gives a radius of 45.5 pixels from the center.
            double radius = c.S * 0.91 * Program.scale;
            int x = (int)Math.Round(Math.Cos(angle) * radius) + (int)(91 * Program.scale);
            int y = (int)Math.Round(Math.Sin(angle) * radius) + (int)(91 * Program.scale);

            SetPoint(new Point(x, y));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Only the clip rectangle is redrawn, into an offscreen bitmap of the same size; r2 is
            // that rectangle moved to the origin.
            Rectangle r = e.ClipRectangle;
            Rectangle r2 = new Rectangle(0, 0, r.Width, r.Height);

            Graphics g1 = e.Graphics;
            System.Drawing.Image bmp = new Bitmap(r.Width, r.Height);
            System.Drawing.Graphics g = Graphics.FromImage(bmp);

            // The control takes its parent's background on each paint, so the transparent parts of
            // the wheel match the parent.
            if (this.BackColor != this.Parent.BackColor)
            {
                this.BackColor = this.Parent.BackColor;
            }
            using (SolidBrush sb = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(sb, r2);
            }

            ImageAttributes ia = new ImageAttributes();
            // The color key makes pure black pixels of Image transparent, so the filled background
            // shows through them.
            ia.SetColorKey(Color.Black, Color.Black);

            // The source region r of the image is copied to the bitmap's origin.
            g.DrawImage(this.Image, r2, r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel, ia);

            using (System.Drawing.Pen sb = new System.Drawing.Pen(Color.Black))
            {
                // The marker position is shifted by the clip origin because the bitmap starts at
                // r.X, r.Y.
                g.DrawRectangle(sb, pNow.X - r.X - 2, pNow.Y - r.Y - 2, 4, 4);
            }

            // The composed bitmap is drawn back onto the clip rectangle in one call.
            g1.DrawImage(bmp, r, r2, GraphicsUnit.Pixel);
            bmp.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// The background is left unpainted here because OnPaint fills it into the bitmap itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }

    /// <summary>
    /// 调色板-色条
    /// </summary>
    public class ColorTracker : TrackBar
    {
        private TextBox tb;
        private bool underControl;

        public bool UnderControl
        {
            get { return underControl; }
            set { underControl = value; }
        }

        public ColorTracker(TextBox t)
        {
            tb = t;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // The text box always gets the new value; only the event is suppressed while
            // underControl is set.
            tb.Text = Value.ToString();
            if (!underControl)
            {
                base.OnValueChanged(e);
            }
        }
    }
}
