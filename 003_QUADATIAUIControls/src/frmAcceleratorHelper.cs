/*
 * A borderless popup that shows a key combination beside its description. The constructor stores
 * both strings, walks up from the given control to its nearest Form, then sizes the popup to the
 * measured text and centres it over that form. Painting goes through an off-screen bitmap, and the
 * separate background pass is suppressed. The user can drag the popup with the left button and
 * close it with Escape, Return or a double-click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    public class frmAcceleratorHelper : Form
    {
        public frmAcceleratorHelper()
        {
            InitializeComponent();
        }

        private void Adjust()
        {
            // Both sizes are kept in fields because OnPaint uses txtSize1.Width to place the
            // description after the keys.
            txtSize1 = CreateGraphics().MeasureString(_strKeys, Font).ToSize();
            txtSize2 = CreateGraphics().MeasureString(_strDescription, Font).ToSize();

            // With keys 40 px and description 100 px wide, Width is 165: 4 px left margin, 40, a
            // 15 px gap (19 - 4), 100, and 6 px on the right.
            Width = txtSize1.Width + txtSize2.Width + 25;
            Height = Math.Max(txtSize1.Height, txtSize2.Height) + 10;

            // With caller Left 100, Width 300 and a popup 165 wide, Left is 100 + 135/2 = 167
            // (integer division). Without a caller form, it centres against a fixed 240.
            Left = caller == null ?
               (240 - Width) / 2 :
               caller.Left + (caller.Width - Width) / 2;

            Top = caller == null ?
               (240 - Height) / 2 :
               caller.Top + (caller.Height - Height) / 2;
        }

        public frmAcceleratorHelper(Control caller, string strKeys, string strDescription)
            : this()
        {
            _strKeys = strKeys;
            _strDescription = strDescription;
            FindCaller(caller);
            // Adjust reads the caller field, so FindCaller must run first; this() has already run
            // InitializeComponent, so Font is set before measuring.
            Adjust();
        }

        private void FindCaller(Control caller)
        {
            // The given control itself counts if it is a Form; if no ancestor is a Form, the last
            // cast leaves caller null.
            while (caller != null)
            {
                this.caller = caller as Form;

                if (this.caller != null)
                    return;

                caller = caller.Parent;
            }
        }

        #region Event Handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The whole surface is drawn in one DrawImage call from the bitmap, which covers every
            // pixel.
            using (Bitmap bmp = new Bitmap(Width, Height))
            using (Graphics bmpGraphics = Graphics.FromImage(bmp))
            using (SolidBrush blackBrush = new SolidBrush(ColorSchemes.CurrentScheme.ColorList[18]))
            {
                Drawing.Border.FillShadowBorder(
                   bmpGraphics,
                   ColorSchemes.CurrentScheme.ColorList[14],
                   new Point(0, 0),
                   Size,
                   true);

                bmpGraphics.DrawString(_strKeys, this.Font, blackBrush, 4, 4);
                // x = 19 + key width leaves a 15 px gap after the keys, which start at x 4.
                bmpGraphics.DrawString(
                   _strDescription, this.Font, blackBrush, 19 + txtSize1.Width, 4);

                g.DrawImage(bmp, 0, 0);
            }
        }

        /// <summary>
        /// Left empty so the LightGray BackColor is never painted under the bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Stores the grab point relative to the form so dragging keeps it under the
                // cursor.
                mousePos.X = e.X;
                mousePos.Y = e.Y;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates; with no border, the client origin
                // matches the form origin, so subtracting the grab offset gives the new location.
                Left = Control.MousePosition.X - mousePos.X;
                Top = Control.MousePosition.Y - mousePos.Y;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyData includes modifiers, so Shift+Escape or Ctrl+Return does not close.
            if (e.KeyData == Keys.Escape || e.KeyData == Keys.Return)
            {
                Close();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Close();
        }

        #endregion

        #region component designer
        private System.ComponentModel.IContainer components = null;
        private string _strKeys;
        private string _strDescription;
        private Form caller = null;
        private Size txtSize1;
        private Size txtSize2;
        private Point mousePos;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmAcceleratorHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAcceleratorHelper";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
