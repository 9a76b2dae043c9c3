/*
 * Draws a framed panel whose caption sits over the top edge of an etched rectangle. GetColor
 * computes the two frame colours whenever the background colour or border style changes and stores
 * them in fields that OnPaint reads. Standard derives them from the background in Lab space, while
 * the other styles use fixed colours. OnPaint draws a dark rectangle plus offset light lines, then
 * paints the caption over a strip filled with the background colour so the frame line is hidden
 * behind the text.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 带标题文字的分组框
    /// </summary>
    public class GroupBox : ContainerControl
    {
        public enum BorderStyleType
        {
            /// <summary>
            /// 标准轮廓
            /// </summary>
            Standard,

            /// <summary>
            /// 加阴影
            /// </summary>
            Shadow,

            /// <summary>
            /// 高对比度
            /// </summary>
            Contrast,
            /// <summary>
            /// None shares Standard's value, so selecting it draws the standard etched frame.
            /// </summary>
            None = Standard
        }

        /// <summary>
        /// Fraction (about 0.707) of the lightness gap that GetColor moves toward white for the
        /// light edge and toward black for the dark edge.
        /// </summary>
        private const double sqr2 = .70710678;

        #region 设计器定义组件
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码由设计器生成
        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion

        #region 变量
        /// <summary>
        /// Light and dark frame colours; GetColor writes them and OnPaint reads them.
        /// </summary>
        private Color bright;
        private Color dark;

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置控件的颜色
        /// </summary>
        [Description("控件的颜色"), Category("外观")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            // Recomputes the frame colours so a Standard frame tracks the new background.
            set { base.BackColor = value; GetColor(); }
        }

        /// <summary>
        /// 设置或获取控件的文本
        /// </summary>
        [Description("控件的文本"), Category("外观")]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; this.Invalidate(); }
        }

        /// <summary>
        /// 获取或设置控件的边框样式
        /// </summary>
        [Description("控件的边框样式"), Category("外观"), DefaultValue(BorderStyleType.Standard)]
        public BorderStyleType BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; GetColor(); this.Refresh(); }
        }

        private BorderStyleType borderStyle = BorderStyleType.Standard;

        #endregion

        #region 构造和析构

        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupBox()
        {
            // 设计器支持的必需变量
            InitializeComponent();
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
            GetColor();
        }

        #endregion

        #region 方法
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Empty text is measured as a single space so the frame still drops by half a line of
            // the current font.
            SizeF size = e.Graphics.MeasureString(Text == string.Empty ? " " :
                Text, Font);
            // Half the text height, rounded up: a height of 13.3 gives (13.3 + 0.99999) / 2 =
            // 7.15, truncated to 7; the frame top sits at this y so it runs through the middle of
            // the caption.
            int height = (int)((size.Height + 0.99999) / 2);
            Pen dkpen = new Pen(dark);
            Pen brpen = new Pen(bright);
            e.Graphics.DrawRectangle(dkpen, 0, height, Width - 2, Height - height - 2);
            // The light lines, one pixel inside on the left and top and on the outer right and
            // bottom, combine with the dark rectangle to give the etched look.
            e.Graphics.DrawLine(brpen, 1, height + 1, 1, Height - 3);
            e.Graphics.DrawLine(brpen, 1, height + 1, Width - 3, height + 1);
            e.Graphics.DrawLine(brpen, 0, Height - 1, Width - 1, Height - 1);
            e.Graphics.DrawLine(brpen, Width - 1, Height - 1, Width - 1, height);
            dkpen.Dispose();
            brpen.Dispose();
            if (Text != string.Empty)
            {
                Size textSize = size.ToSize();
                // Caption starts height + 5 pixels from the left and is centred vertically on the
                // frame's top line.
                Point textPos = new Point(height + 5, height - textSize.Height / 2);
                SolidBrush b = new SolidBrush(BackColor);
                // Filling with the background colour, one pixel wider on each side, blanks the
                // frame line behind the caption; the same brush is then recoloured for the text.
                e.Graphics.FillRectangle(b, textPos.X - 1, textPos.Y, textSize.Width + 2, textSize.Height);
                b.Color = ForeColor;
                e.Graphics.DrawString(Text, Font, b, textPos.X, textPos.Y);
                
                b.Dispose();
            }
        }

        /// <summary>
        /// 根据控件绘图类型取得控件绘图颜色
        /// </summary>
        private void GetColor()
        {
            switch (borderStyle)
            {
                // Standard keeps A and B and shifts only lightness: for L = 50 the light edge gets
                // 50 + 50 × 0.707 ≈ 85.4 and the dark edge 50 − 35.4 ≈ 14.6.
                case BorderStyleType.Standard:
                    LabColor labColor = LabColor.FromRGB(BackColor);
                    bright = LabColor.ToRGB(LabColor.FromLAB(labColor.L + (100 - labColor.L) * sqr2, labColor.A, labColor.B));
                    dark = LabColor.ToRGB(LabColor.FromLAB(labColor.L - (labColor.L) * sqr2, labColor.A, labColor.B));
                    break;
                case BorderStyleType.Shadow:
                    bright = Color.Gray;
                    dark = Color.Black;
                    break;
                case BorderStyleType.Contrast:
                    bright = Color.White;
                    dark = Color.Black;
                    break;
            }
        }
        #endregion
    }
}
