/*
 * Draws a set of FastButton objects into one off-screen bitmap and shows it in OnPaintBackground,
 * instead of using a child control per button. DrawBuffer rebuilds the bitmap in full when it is
 * created or resized, or when the button set, colors or button rectangles change. An appearance
 * change redraws only the button that raised it. Mouse handlers hit-test the button rectangles and
 * track one focused button from press to release, clicking it only if the release lands inside it.
 * The buttons' hot keys go through the base class key list whenever the control gets a parent, and
 * DispatchHotKey clicks the matching buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    [ToolboxItem(false)]
    public partial class FastUserControlEx : UserControlEx
    {
        public FastUserControlEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置缓存图像的信息。
        /// </summary>
        private Image Buffer
        {
            get
            {
                // Set only when a new bitmap is made, so a full redraw happens then and not on
                // every read.
                bool f = false;
                if (buffer == null)
                {
                    buffer = new Bitmap(Width, Height);
                    f = true;
                }
                // After a resize the old bitmap is the wrong size: for example, at 240x293 growing
                // to 300x293 it is disposed and replaced with a blank one that must be drawn
                // again.
                if (buffer.Width != this.Width || buffer.Height != this.Height)
                {
                    buffer.Dispose();
                    buffer = new Bitmap(Width, Height);
                    f = true;
                }
                if (f)
                {
                    DrawBuffer();
                }

                return buffer;
            }
            set
            {
                buffer = value;
            }
        }
        /// <summary>
        /// 获取或设置包含在控件内的按钮的列表。
        /// </summary>
        [Category("Setting")]
        [Description("设置按钮列表。")]
        public FastButton[] Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;
                // The bitmap is made here because DrawBuffer does nothing while it is null.
                if (buffer == null)
                {
                    buffer = new Bitmap(Width, Height);
                }
                if (buffer.Width != this.Width || buffer.Height != this.Height)
                {
                    buffer.Dispose();
                    buffer = new Bitmap(Width, Height);
                }
                // Redraws every time, even when the size matched and no bitmap was made.
                DrawBuffer();
                if (buttons != null)
                {
                    foreach (FastButton button in buttons)
                    {
                        // Appearance changes redraw one button; rectangle changes redraw all,
                        // since a moved button leaves its old area behind.
                        button.AppearanceChanged += new EventHandler(FastButton_AppearanceChanged);
                        button.RectangleChanged += new EventHandler(FastButton_RectangleChanged);
                    }
                }
                // Placed already: OnParentChanged will not run for these buttons.
                if (this.Parent != null)
                {
                    RegistButtonHotKeys();
                }
                Invalidate();
            }
        }
        /// <summary>
        /// 获取或设置拥有焦点的按钮。
        /// </summary>
        public FastButton FocusedButton
        {
            get { return focusedButton; }
            set
            {
                // Only one button shows focus at a time: the previous one is cleared before the
                // new one is marked, and assigning null just clears it.
                if (focusedButton != null)
                {
                    focusedButton.Focused = false;
                }
                focusedButton = value;
                if (focusedButton != null)
                {
                    focusedButton.Focused = true;
                }
            }
        }
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    // While drawing is suspended the buffer keeps its old colors until the next
                    // paint or ResumeDrawingButtons redraws it.
                    if (!this._suspendDrawingButtons)
                    {
                        DrawBuffer();
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置控件的字体。
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // A font change does not redraw the buffer.
                if (base.Font != value)
                {
                    base.Font = value;
                }
            }
        }

        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor != value)
                {
                    base.ForeColor = value;
                    if (!this._suspendDrawingButtons)
                    {
                        DrawBuffer();
                    }
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A paint ends a suspension by itself, so SuspendDrawingButtons only holds until the
            // next paint even if ResumeDrawingButtons is never called.
            if (_suspendDrawingButtons)
            {
                _suspendDrawingButtons = false;
                if (buffer != null)
                {
                    DrawBuffer();
                }
            }
            // The whole control, buttons included, is drawn here from the buffer; reading Buffer
            // first creates or resizes the bitmap if needed.
            e.Graphics.DrawImage(Buffer, 0, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Buttons == null)
            {
                return;
            }
            bool found = false;
            // Buttons are tested in array order and the first enabled one under the cursor wins,
            // so an earlier button takes the press where rectangles overlap.
            foreach (FastButton fb in Buttons)
            {
                if (fb.ButtonRectangle.Contains(e.X, e.Y) && fb.Enabled)
                {
                    fb.SuspendDrawing();
                    fb.IsDown = true;
                    fb.IsInRegion = true;
                    // Checked flips on the press, not on the release, so a press that is then
                    // dragged off still toggles it.
                    fb.Checked = !fb.Checked;
                    FocusedButton = fb;
                    found = true;
                    fb.ResumeDrawing();
                    break;
                }
            }
            if (!found)
            {
                // A press outside every button clears the focus.
                FocusedButton = null;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (FocusedButton == null)
            {
                return;
            }
            // While held, IsInRegion follows whether the cursor is still over the pressed button.
            if (FocusedButton.IsDown)
            {
                FocusedButton.IsInRegion = FocusedButton.ButtonRectangle.Contains(e.X, e.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (FocusedButton == null)
            {
                return;
            }
            FocusedButton.SuspendDrawing();
            FocusedButton.IsDown = false;
            FocusedButton.IsInRegion = FocusedButton.ButtonRectangle.Contains(e.X, e.Y);
            FocusedButton.ResumeDrawing();
            // The click runs only when the release is inside the pressed button's rectangle; the
            // button keeps the focus either way.
            if (FocusedButton.IsInRegion)
            {
                FocusedButton.PerformClick(FocusedButton, new EventArgs());
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The base handler runs first; when a parent is set it unregisters the keys listed so
            // far and calls RegistAccelerator, after which the buttons' keys are added again.
            RegistButtonHotKeys();
        }

        /// <summary>
        /// Registers each button's hot key and follows changes of its key or description.
        /// </summary>
        private void RegistButtonHotKeys()
        {
            if (buttons != null)
            {
                foreach (FastButton fb in buttons)
                {
                    // Buttons with no hot key are left out; the label sent with the key is the
                    // button's Text, or its Description when Text is empty.
                    if (fb.HotKey != System.Windows.Forms.Keys.None)
                    {
                        this.AddKey(this, fb.HotKey, new EventHandler(DispatchHotKey),fb.Text == string.Empty ? fb.Description:fb.Text);
                    }
                    fb.DescriptionChanged += new EventHandler(btn_HotKeyOrDescriptionChanged);
                    fb.HotKeyChanged += new EventHandler(btn_HotKeyOrDescriptionChanged);
                }
            }
        }

        public void SuspendDrawingButtons()
        {
            this._suspendDrawingButtons = true;
        }

        public void ResumeDrawingButtons()
        {
            this._suspendDrawingButtons = false;
            DrawBuffer();
            this.Invalidate();
        }

        private void btn_HotKeyOrDescriptionChanged(object sender, EventArgs e)
        {
            FastButton fb = sender as FastButton;
            // The key is removed and added back so the registration carries the button's current
            // key and label.
            AcceleratorManager.UnregistAccelerator(this, fb.HotKey);
            AddKey(this, fb.HotKey, new EventHandler(DispatchHotKey), fb.Text == string.Empty ? fb.Description : fb.Text);
        }

        /// <summary>
        /// 响应按钮的外观更改事件。
        /// </summary>
        /// <param name="sender">事件的源。</param>
        /// <param name="e">一个 EventArgs，它包含事件数据。</param>
        private void FastButton_AppearanceChanged(object sender, EventArgs e)
        {
            // Nothing is drawn before the buffer exists; the first paint builds it with every
            // button in its current state.
            if (_suspendDrawingButtons || buffer == null)
            {
                return;
            }
            FastButton fb = sender as FastButton;
            if (fb == null)
            {
                return;
            }
            // Reading Buffer here can first resize and fully redraw, after which only this button
            // is drawn over its area.
            using (Graphics g = Graphics.FromImage(Buffer))
            {
                fb.DrawButton(g);
            }
            // Refresh repaints at once, rather than waiting for a later paint as Invalidate would.
            this.Refresh();
        }
        /// <summary>
        /// 响应按钮的矩形区域更改事件。
        /// </summary>
        /// <param name="sender">事件的源。</param>
        /// <param name="e">一个 EventArgs，它包含事件数据。</param>
        private void FastButton_RectangleChanged(object sender, EventArgs e)
        {
            if (_suspendDrawingButtons || buffer == null)
            {
                return;
            }
            // Everything is redrawn so the button's old area is covered with background again.
            DrawBuffer();
            this.Refresh();
        }

        /// <summary>
        /// 重绘控件内容。
        /// </summary>
        private void DrawBuffer()
        {
            if (buffer == null)
            {
                return;
            }
            using (Graphics g = Graphics.FromImage(buffer))
            {
                PaintEventArgs pe = new PaintEventArgs(g, ClientRectangle);
                using (Brush b = new SolidBrush(BackColor))
                {
                    // Filled with BackColor first so the base background painting and the buttons
                    // draw on a clean area.
                    g.FillRectangle(b, ClientRectangle);
                }
                // The base background is painted into the buffer, through a PaintEventArgs built
                // on the buffer's Graphics, not onto the screen.
                base.OnPaintBackground(pe);
                if (buttons != null)
                {
                    foreach (FastButton fb in buttons)
                    {
                        // Later buttons in the array draw over earlier ones.
                        fb.DrawButton(g);
                    }
                }
            }
        }
        private void DispatchHotKey(object sender, EventArgs e)
        {
            KeyEventArgs ke = e as KeyEventArgs;
            if (ke == null || buttons == null)
            {
                return;
            }
            foreach (FastButton fb in buttons)
            {
                // KeyData includes modifier keys, so only an exact match clicks; every matching
                // button is clicked and the last one keeps the focus.
                if (fb.HotKey == ke.KeyData)
                {
                    FocusedButton = fb;
                    fb.PerformClick(fb, new EventArgs());
                }
            }
        }

        private FastButton focusedButton;
        /// <summary>
        /// 缓存的图像。
        /// </summary>
        private Image buffer;
        /// <summary>
        /// 包含在控件内的按钮的列表。
        /// </summary>
        private FastButton[] buttons;

        /// <summary>
        /// Set by SuspendDrawingButtons and cleared by ResumeDrawingButtons or the next
        /// OnPaintBackground; while set, color and button events skip redrawing.
        /// </summary>
        private bool _suspendDrawingButtons;
    }
}
