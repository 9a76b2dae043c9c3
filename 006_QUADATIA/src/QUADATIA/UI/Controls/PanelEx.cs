/*
 * A Panel that can draw a one-pixel frame around its client area, after its background is painted,
 * when BoardLine is true, using BoardColor as the pen color. Neither setter invalidates the
 * control, so a change only shows on the next repaint. Both constructors create the components
 * container, and the one taking an IContainer first adds the panel to that container.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 增加了边框控制的Panel
    /// </summary>
    public class PanelEx : Panel
    {
        private IContainer components;
        private bool _boardLine;
        private Color _boardColor = Color.Black;

        /// <summary>
        /// Only the components container is released here, and only when disposing is true;
        /// everything else goes to Panel.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            return;
        }

        private void InitializeComponent()
        {
            components = new Container();
            return;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
		public PanelEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
		public PanelEx(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 是否含边框线
        /// </summary>
        public bool BoardLine
        {
            set
            {
                _boardLine = value;
            }
            get
            {
                return _boardLine;
            }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BoardColor
        {
            set
            {
                _boardColor = value;
            }
            get
            {
                return _boardColor;
            }
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_boardLine)//画边框线
            {
                Pen p = new Pen(_boardColor);
                // The width and height are reduced by one so that the right and bottom edges fall
                // inside the client area; a 100x50 panel draws from (0,0) to (99,49).
                e.Graphics.DrawRectangle(p, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            }
        }
    }
}
