/*
 * Shows a hue/saturation wheel image with a small square marker and turns left-button clicks and
 * drags into a color. PickColor maps a point inside the 91-pixel radius to a hue from its angle
 * and a saturation from its distance. It moves the marker with SetPoint and sets ColorCurrent,
 * which raises ColorChanged. SetPoint(HSBColor) does the reverse mapping, so code can place the
 * marker without changing the color. All drawing happens in the background paint, through an
 * off-screen bitmap that is reused between paints.
 */
namespace QUADATIA.UI.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using QUADATIA.UI.Drawing;

    public class MyColorWheel : PictureBox
    {
        private Color colorCurrent = Color.Black;
        private Point pNow;
        private Point pLast;

        public MyColorWheel()
        {
            // 0xb6 is 182 pixels square; 0x5b, 91, is its center and also the wheel radius used in
            // the hit test.
            base.Size = new Size(0xb6, 0xb6);
            this.pNow = new Point(0x5b, 0x5b);
            this.pLast = this.pNow;
        }

        private Image buffer;
        public void SetPoint(Point p)
        {
            int height;
            this.pLast = this.pNow;
            this.pNow = p;
            int x = Math.Min(this.pLast.X, this.pNow.X);
            int y = Math.Min(this.pLast.Y, this.pNow.Y);
            int width = Math.Max(this.pLast.X, this.pNow.X) - x;
            height = Math.Max(this.pLast.Y, this.pNow.Y) - y;
            // Invalidates only the box spanning the old and new marker: the marker is drawn from
            // p-2 and is 4 wide, so padding 2 before and adding 5 to the size covers both squares.
            base.Invalidate(new Rectangle(x - 2, y - 2, width + 5, height + 5));
        }

        public void SetPoint(HSBColor c)
        {
            // Hue in degrees becomes radians; saturation 0 to 100 becomes a radius of 0 to 91.
            // Example: H 90, S 100 puts the marker at (91, 182), straight down, because screen y
            // grows downward.
            double num = ((((double)c.H) / 360.0) * 3.1415926535897931) * 2.0;
            double num2 = ((double)c.S) * 0.91;
            int x = ((int)Math.Round((double)(Math.Cos(num) * num2))) + 0x5b;
            int y = ((int)Math.Round((double)(Math.Sin(num) * num2))) + 0x5b;
            this.SetPoint(new Point(x, y));
        }

        /// <summary>
        /// Does nothing, so all drawing comes from OnPaintBackground.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            Graphics g = e.Graphics;
            if (this.buffer == null)
            {
                this.buffer = new Bitmap(this.Width, this.Height);
            }
            // Recreated on resize so the bitmap always matches the control's size.
            if ((this.buffer.Width != this.Width) || (this.buffer.Height != this.Height))
            {
                this.buffer.Dispose();
                this.buffer = new Bitmap(this.Width, this.Height);
            }
            Graphics graphics = Graphics.FromImage(this.buffer);
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                graphics.FillRectangle(brush, rect);
            }
            // Drawn at its natural size from the top-left; the marker and hit-test math take (91,
            // 91) as the wheel's center.
            graphics.DrawImage(QUADATIA.UI.Properties.Resources.ColorWheel, 0, 0);
            using (Pen pen = new Pen(Color.Black))
            {
                graphics.DrawRectangle(pen, this.pNow.X - 2, this.pNow.Y - 2, 4, 4);
            }
            g.DrawImage(this.buffer, this.ClientRectangle, rect, GraphicsUnit.Pixel);
            graphics.Dispose();
        }

        private void PickColor(int x, int y)
        {
            x -= 0x5b;
            y -= 0x5b;
            double num3 = Math.Sqrt((double)((x * x) + (y * y)));
            // Points at or beyond radius 91 are ignored, leaving the color and marker unchanged.
            if (num3 < 91.0)
            {
                double num = Math.Atan2((double)y, (double)x);
                if (num < 0.0)
                {
                    // Atan2 returns -π to π; adding 2π maps negative angles into 0 to 2π, so the
                    // hue runs from 0 to 359.
                    num += 6.2831853071795862;
                }
                int h = (int)((num / 6.2831853071795862) * 360.0);
                // Example: a click at (136, 91) gives offset (45, 0), hue 0 and saturation
                // 45/91*100 truncated to 49; brightness is always 100.
                int num5 = (int)Math.Min(100.0, (double)((num3 / 91.0) * 100.0));
                this.SetPoint(new Point(x + 0x5b, y + 0x5b));

                ColorCurrent = HSBColor.ToRGB(HSBColor.FromHSB(h, num5, 100.0));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.PickColor(e.X, e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                this.PickColor(e.X, e.Y);
            }
        }

        public Color ColorCurrent
        {
            get
            {
                return this.colorCurrent;
            }
            set
            {
                this.colorCurrent = value;
                // Raised on every set, even when the value is unchanged.
                if (this.ColorChanged != null)
                {
                    this.ColorChanged(this.colorCurrent);
                }
            }
        }

        /// <summary>
        /// Hides the inherited Image property behind a private getter, so it cannot be reached
        /// through a MyColorWheel reference.
        /// </summary>
        private new Image Image
        {
            get
            {
                return base.Image;
            }
        }

        public event ColorChangedHandler ColorChanged;

        public delegate void ColorChangedHandler(Color c);
    }
}
