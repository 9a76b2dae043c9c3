/*
 * Abstract base for the on-screen keys. It holds each key's rectangle, in the same coordinates as
 * the mouse events it is tested against, along with colours and font taken from the owning
 * Keyboard and a pressed state. Setting Pressing also sets a pixel offset that subclasses add when
 * drawing, so a held key's face shifts down and right. KeyDown and KeyUp drive that state,
 * KeyPress is the hook subclasses use to report input, and OnMouseDrag keeps the pressed look in
 * step with the pointer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    abstract class Key
    {
        protected Rectangle rectClient;
        protected Keyboard parent;
        protected Color baseColor;
        protected bool pressing;
        protected int offset;
        protected Color textColor;
        protected Font textFont;
        private bool visible;

        public abstract void DrawKeySurface(Graphics g);

        public Key(int x, int y, int width, int height, Keyboard kbd)
        {
            this.rectClient = new Rectangle(x, y, width, height);
            this.parent = kbd;
            this.baseColor = (parent == null) ? SystemColors.Control : parent.KeyBackColor;
            this.textColor = kbd.KeyTextColor;
            this.textFont = kbd.Font;
            this.visible = true;
        }

        public Rectangle ClientRectangle
        {
            get { return this.rectClient; }
        }

        public Size Size
        {
            get { return this.rectClient.Size; }
            set { this.rectClient.Size = value; }
        }

        public Point Location
        {
            get { return this.rectClient.Location; }
            set { this.rectClient.Location = value; }
        }

        public Keyboard Parent
        {
            get { return this.parent; }
            set { parent = value; }
        }

        public virtual bool Pressing
        {
            get { return pressing; }
            set
            {
                pressing = value;
                // With a scale of 2 a pressed key's face is drawn 2 pixels right and down; a
                // released key draws at offset 0.
                offset = (pressing) ? (int)(1d * Keyboard.scale) : 0;
            }
        }
        public bool Visible
        {
            set
            {
                // XOR of two bools is true only when they differ, so assigning the current value
                // does nothing, and only a change to visible asks the keyboard to redraw the key.
                if (this.visible ^ value)
                {
                    this.visible = value;
                    if (this.visible && parent != null)
                        parent.RedrawKey(this);
                }
            }
            get
            {
                return this.visible;
            }
        }
        public virtual void KeyDown()
        {
            Pressing = true;
        }

        public virtual void KeyUp()
        {
            Pressing = false;
        }

        public virtual void KeyPress()
        { }

        public virtual void OnMouseDrag(MouseEventArgs e)
        {
            bool mouseInside = this.rectClient.Contains(new Point(e.X, e.Y));
            // Redraws only when the pointer crosses the key's edge: dragging out of a pressed key
            // releases it, and dragging back in presses it again.
            if (pressing ^ mouseInside)
            {
                Pressing = mouseInside;
                parent.RedrawKey(this);
            }
        }
    }
}
