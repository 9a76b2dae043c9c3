/*
 * Draws a set of FastButton objects into one off-screen bitmap kept at the form's size, instead of
 * hosting them as child controls, and paints that bitmap as the form background. Mouse events are
 * hit-tested against each button's rectangle: pressing picks and focuses a button, moving tracks
 * whether the pointer is still inside, and releasing inside it calls PerformClick. Button events
 * redraw either one button or the whole bitmap. At load, buttons with a hot key are registered
 * through AddKey, and DispatchHotKey maps a key press back to matching buttons.
 * SuspendDrawingButtons and ResumeDrawingButtons bracket batches of changes so the bitmap is
 * redrawn once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Win32;
using System.ComponentModel;

namespace QUADATIA.UI.Controls
{
    /// <summary>    
    /// 以 Form 为基类，但不采用消息映射的按钮加速实现。
    /// </summary> 
    public class FastFormEx : FormEx
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The button that last received a mouse press or hot key; mouse move and mouse up act only
        /// on it.
        /// </summary>
        private FastButton focusedButton;
        /// <summary>
        /// Off-screen image holding the form background and every button; it stays null until
        /// Buttons is set or Buffer is first read.
        /// </summary>
        private Image buffer;
        private FastButton[] buttons = null;
        /// <summary>
        /// While true, colour changes and button events skip redrawing the bitmap; it is cleared by
        /// ResumeDrawingButtons or by the next OnPaintBackground.
        /// </summary>
        private bool _suspendDrawingButtons = false;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FastFormEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FastFormEx";
            this.Text = "足衡道CAN总线测试工具";
            this.ResumeLayout(false);

        }

        #endregion

        public FastFormEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the bitmap on first read and recreates it whenever the form size differs from
        /// it, disposing the old one. Only a new bitmap is redrawn here; an existing one of the
        /// right size is returned as it is.
        /// </summary>
        private Image Buffer
        {
            get
            {
                bool drawBuffer = false;

                if (buffer == null)
                {
                    buffer = new Bitmap(this.Width, this.Height);
                    drawBuffer = true;
                }

                if (buffer.Width != this.Width || buffer.Height != this.Height)
                {
                    buffer.Dispose();
                    buffer = new Bitmap(this.Width, this.Height);
                    drawBuffer = true;
                }

                if (drawBuffer)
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
        /// Setting the array makes sure a bitmap of the form's size exists, redraws it with the new
        /// buttons, subscribes to each button's appearance and rectangle events, and invalidates
        /// the form. A null array leaves only the background in the bitmap.
        /// </summary>
        public FastButton[] Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;

                if (buffer == null)
                    buffer = new Bitmap(this.Width, this.Height);

                if (buffer.Width != this.Width || buffer.Height != this.Height)
                {
                    buffer.Dispose();
                    buffer = new Bitmap(this.Width, this.Height);
                }

                DrawBuffer();

                if (buttons != null)
                {
                    foreach (FastButton btn in buttons)
                    {
                        btn.AppearanceChanged += new EventHandler(FastButton_AppearanceChanged);
                        btn.RectangleChanged += new EventHandler(FastButton_RectangleChanged);
                    }
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Keeps at most one button marked Focused: the previous one is cleared before the new one
        /// is set, and null simply clears the focus.
        /// </summary>
        public FastButton FocusedButton
        {
            get { return focusedButton; }
            set
            {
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

        /// <summary>
        /// Changing the colour redraws the bitmap at once unless drawing is suspended; setting the
        /// same colour does nothing.
        /// </summary>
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
                    if (!_suspendDrawingButtons)
                    {
                        DrawBuffer();
                    }
                }
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                if (base.Font != value)
                {
                    base.Font = value;
                }
            }
        }

        public override Color ForeColor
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
                    if (!_suspendDrawingButtons)
                    {
                        DrawBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// A pending suspension ends here: the flag is cleared and the bitmap is redrawn before it
        /// is copied, so a form left suspended still paints current content. Reading Buffer may
        /// also create or resize the bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_suspendDrawingButtons)
            {
                _suspendDrawingButtons = false;
                if (buffer != null)
                {
                    DrawBuffer();
                }
            }

            e.Graphics.DrawImage(this.Buffer, 0, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.Buttons == null)
                return;

            bool isClickButton = false;
            foreach (FastButton btn in this.Buttons)
            {
                // Only the first enabled button under the point is taken; a disabled button is
                // passed over even when it contains the point.
                if (btn.ButtonRectangle.Contains(e.X, e.Y) && btn.Enabled)
                {
                    // Pressing toggles Checked at once, on mouse down rather than on release. The
                    // four state changes are bracketed by SuspendDrawing and ResumeDrawing.
                    btn.SuspendDrawing();
                    btn.IsDown = true;
                    btn.IsInRegion = true;
                    btn.Checked = !btn.Checked;
                    this.FocusedButton = btn;
                    isClickButton = true;
                    btn.ResumeDrawing();
                    break;
                }
            }

            // A press on empty space clears the focus, so a later mouse up clicks nothing.
            if (!isClickButton)
            {
                this.FocusedButton = null;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.FocusedButton == null)
                return;

            // The pressed state follows the pointer only while the button is held, so dragging out
            // and back in turns the click on and off again.
            if (this.FocusedButton.IsDown)
            {
                this.FocusedButton.IsInRegion = this.FocusedButton.ButtonRectangle.Contains(e.X, e.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.FocusedButton == null)
                return;

            // The button is released wherever the pointer is, but PerformClick runs only if the
            // pointer is still inside its rectangle.
            this.FocusedButton.SuspendDrawing();
            this.FocusedButton.IsDown = false;
            this.FocusedButton.IsInRegion = this.FocusedButton.ButtonRectangle.Contains(e.X, e.Y);
            this.FocusedButton.ResumeDrawing();

            if (this.FocusedButton.IsInRegion)
            {
                this.FocusedButton.PerformClick(this.FocusedButton, new EventArgs());
            }
        }

        /// <summary>
        /// Hot keys are registered once, after the base load, and only for buttons already in the
        /// array at that time. Each key is labelled with the button text, or with its description
        /// when the text is empty.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //找到所有热键按钮，并向Form注册
            if (this.buttons != null)
            {
                foreach (FastButton fb in this.buttons)
                {
                    if (fb.HotKey != Keys.None)
                    {
                        AddKey(this, fb.HotKey, new EventHandler(this.DispatchHotKey),
                            fb.Text == string.Empty ? fb.Description : fb.Text);
                    }

                    // Every button is subscribed, including those with no hot key yet, so
                    // assigning a key later registers it through the change handler.
                    fb.DescriptionChanged += new EventHandler(btn_HotKeyOrDescriptionChanged);
                    fb.HotKeyChanged += new EventHandler(btn_HotKeyOrDescriptionChanged);
                }
            }
        }

        /// <summary>
        /// Pair with ResumeDrawingButtons, which redraws and invalidates once for every change made
        /// in between.
        /// </summary>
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

        // 热键描述或热键发生变化的处理方法
        private void btn_HotKeyOrDescriptionChanged(object sender, EventArgs e)
        {
            // Removes the registration for the button's current HotKey and adds it again with the
            // current label, so a new description takes effect.
            FastButton btn = sender as FastButton;
            AcceleratorManager.UnregistAccelerator(this, btn.HotKey);
            this.AddKey(this, btn.HotKey, new EventHandler(DispatchHotKey),
                (btn.Text == string.Empty) ? btn.Description : btn.Text);
        }

        /// <summary>
        /// Redraws just the sending button onto the existing bitmap rather than the whole image,
        /// then refreshes the form at once. Nothing is drawn before the bitmap exists or while
        /// drawing is suspended.
        /// </summary>
        private void FastButton_AppearanceChanged(object sender, EventArgs e)
        {
            if (_suspendDrawingButtons || buffer == null)
                return;

            FastButton btn = sender as FastButton;

            if (btn == null)
                return;

            using (Graphics g = Graphics.FromImage(this.Buffer))
            {
                btn.DrawButton(g);
            }
            this.Refresh();
        }

        /// <summary>
        /// A moved or resized button needs a full redraw, because its old area must be covered by
        /// the background again.
        /// </summary>
        private void FastButton_RectangleChanged(object sender, EventArgs e)
        {
            if (_suspendDrawingButtons || buffer == null)
                return;

            DrawBuffer();
            this.Refresh();
        }

        /// <summary>
        /// Full redraw order: fill with BackColor, then base background painting, then every button
        /// in array order, so later buttons cover earlier ones where they overlap.
        /// </summary>
        private void DrawBuffer()
        {
            if (buffer == null)
                return;

            using (Graphics g = Graphics.FromImage(buffer))
            {
                PaintEventArgs e = new PaintEventArgs(g, this.ClientRectangle);
                using (Brush brush = new SolidBrush(this.BackColor))
                {
                    g.FillRectangle(brush, this.ClientRectangle);
                }
                // Calls the base implementation, not this class's override, which itself draws the
                // bitmap and would call back into this method.
                base.OnPaintBackground(e);

                if (buttons != null)
                {
                    foreach (FastButton btn in buttons)
                    {
                        btn.DrawButton(g);
                    }
                }
            }
        }

        /// <summary>
        /// 根据按下的热键，找到对应的按钮，模拟按钮控件的点击过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatchHotKey(object sender, EventArgs e)
        {
            // Only KeyEventArgs are handled; any other argument type, or a form with no buttons,
            // does nothing.
            KeyEventArgs ke = e as KeyEventArgs;

            if (ke == null || this.buttons == null)
                return;

            foreach (FastButton fb in this.buttons)
            {
                // KeyData includes modifier keys, so Ctrl+A does not match a hot key of A. Every
                // matching button is clicked, not just the first, and the last match stays
                // focused.
                if (fb.HotKey == ke.KeyData)
                {
                    this.FocusedButton = fb;
                    fb.PerformClick(fb, new EventArgs());
                }
            }
        }
    }
}
