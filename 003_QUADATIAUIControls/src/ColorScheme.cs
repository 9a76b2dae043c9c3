/*
 * Holds a palette of 19 colors and paints Windows Forms control trees with it. ColorScheme carries
 * the palette with an id and a custom flag. FromColors builds a scheme from hex strings, and
 * CreateCopy clones a scheme with its own array. ApplyToControl picks palette slots by control
 * type and Tag, then recurses into the child controls. ColorSchemes keeps four built-in palettes
 * (ids 0 to 3), resolves ids to them, and stores the current scheme as a copy, so the value
 * assigned to CurrentScheme does not share its array with the stored one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// Value type, so assigning a ColorScheme copies the id and flag, but both copies point to the
    /// same Color array. Use CreateCopy when the colors must change independently. A
    /// default-constructed instance has a null ColorList.
    /// </summary>
    public struct ColorScheme
    {
        private int schemeID;
        private bool isCustomScheme;
        /// <summary>
        /// Palette indexed by slot. ApplyToControl reads slots 0 to 18, so the array needs at least
        /// 19 entries.
        /// </summary>
        private Color[] colorList;
        public int SchemeID { get { return schemeID; } set { schemeID = value; } }
        public bool IsCustomScheme { get { return isCustomScheme; } set { isCustomScheme = value; } }
        public Color[] ColorList { get { return colorList; } set { colorList = value; } }
        /// <summary>
        /// Stores the array reference as given, with no length check.
        /// </summary>
        public ColorScheme(int id, bool custom, Color[] colors)
        {
            schemeID = id;
            isCustomScheme = custom;
            colorList = colors;
        }
        /// <summary>
        /// Parses each of the first NumberOfColors strings as a base-16 ARGB value. For example
        /// "FF000000" becomes -16777216 and then opaque black, while "FF0000" has alpha 0 and so is
        /// fully transparent. The result is custom with id -1. Any failure, such as a null or short
        /// array or a non-hex string, returns built-in scheme 0 instead and drops the partly filled
        /// array.
        /// </summary>
        public static ColorScheme FromColors(string[] colors)
        {
            ColorScheme scheme = new ColorScheme();
            scheme.schemeID = -1;
            scheme.isCustomScheme = true;
            scheme.colorList = new Color[NumberOfColors];
            try
            {
                for (int i = 0; i < NumberOfColors; i++)
                    scheme.colorList[i] = Color.FromArgb(Convert.ToInt32(colors[i], 16));
                return scheme;
            }
            catch { return ColorSchemes.FromID(0); }
        }
        /// <summary>
        /// Gives the copy a fresh array of NumberOfColors entries. A longer source array makes
        /// CopyTo throw, a shorter one leaves the tail as Color.Empty, and a null list throws.
        /// </summary>
        public ColorScheme CreateCopy()
        {
            ColorScheme ret = new ColorScheme();
            ret.SchemeID = SchemeID;
            ret.IsCustomScheme = IsCustomScheme;
            ret.ColorList = new Color[NumberOfColors];
            colorList.CopyTo(ret.ColorList, 0);
            return ret;
        }
        /// <summary>
        /// Global switch: when false, ApplyToControl returns without touching any control.
        /// </summary>
        public static bool IsUsing = true;
        /// <summary>
        /// Length used by FromColors and CreateCopy. ApplyToControl indexes slots directly up to 18
        /// whatever this value is.
        /// </summary>
        public static int NumberOfColors = 19;
        /// <summary>
        /// Paints ctl by the first matching branch below, so branch order decides which rule a
        /// control gets, and then recurses into its children. Unmatched control types only get the
        /// text color from slot 1.
        /// </summary>
        public void ApplyToControl(Control ctl)
        {
            if (ctl == null || !IsUsing) return;
            // A control whose Tag text equals this localized string is skipped along with its
            // whole subtree, because the return comes before the recursion at the end.
            if (ctl.Tag != null && ctl.Tag.ToString() == Lang.GetUIText(3616)) return;
            if (ctl is System.Windows.Forms.Form)
            {
                // Forms tagged with this localized string take the title-bar pair (slot 2
                // background, slot 18 text) instead of the normal background.
                if (ctl.Tag != null && ctl.Tag.Equals(Lang.GetUIText(3624)))
                {
                    ctl.BackColor = colorList[2];
                    ctl.ForeColor = colorList[18];
                }
                else
                {
                    ctl.BackColor = colorList[0];
                    ctl.ForeColor = colorList[1];
                    if (ctl is FastFormEx)
                    {
                        FastFormEx fo = ctl as FastFormEx;
                        if (fo.Buttons != null)
                            foreach (FastButton btn in fo.Buttons)
                            {
                                // Base slot c picks a group. An untagged or unknown tag uses 14
                                // (back 14, pressed 15 or 14, border 16, text 18). "DialogOK" uses
                                // 5 (5, 6 or 5, 7, text 9). "TopControlButton" uses 10 (10, 11 or
                                // 10, 12, text left unchanged).
                                int c = 14;
                                if (btn.Tag != null)
                                    switch ((string)btn.Tag)
                                    {
                                        case "DialogOK":
                                            {
                                                c = 5;
                                                // OK buttons lose their images and image
                                                // transparency before the slot colors are set.
                                                btn.ImageEnabled = btn.ImageDisabled = null;
                                                btn.TransparenceImage = false;
                                                break;
                                            }
                                        case "TopControlButton":
                                            {
                                                c = 10;
                                                break;
                                            }
                                    }
                                btn.BackColor = colorList[c];
                                // The pressed color is slot c+1 only for the Single border style;
                                // other styles reuse the background slot.
                                btn.PressedColorForSingleBorder = colorList[(btn.BorderStyle == FastButton.BorderStyleType.Single || btn.BorderStyle == FastButton.BorderStyleType.Single ? c + 1 : c)];
                                c += 2;
                                btn.BorderColor = colorList[c];
                                // After the shift, c is 12 only for the top-control group, whose
                                // text color is left as it was.
                                if (c != 12)
                                {
                                    btn.ForeColor = colorList[c + 2];
                                }
                            }
                    }
                }
            }
            else if (ctl is System.Windows.Forms.Label)
            {
                // Labels with this localized Tag take the title-bar pair: slot 2 background and
                // slot 18 text.
                if (ctl.Tag != null && ctl.Tag.Equals(Lang.GetUIText(3688)))
                {
                    ctl.BackColor = colorList[2];
                    ctl.ForeColor = colorList[18];
                }
                else
                {
                    // Other labels copy the parent's BackColor. That color is already the new one,
                    // because the parent is painted before recursion reaches its children. A label
                    // with no parent uses slot 3.
                    ctl.BackColor = ctl.Parent == null ? colorList[3] : ctl.Parent.BackColor;
                    ctl.ForeColor = colorList[1];
                }
            }
            else if (ctl is BorderedPanel || ctl is System.Windows.Forms.GroupBox)
            {
                // Bordered panels and group boxes share slot 3 for background and slot 4 for text.
                ctl.BackColor = colorList[3];
                ctl.ForeColor = colorList[4];
            }
            else if (ctl is System.Windows.Forms.Panel)
            {
                // Panels with this localized Tag take the title-bar color (slot 2); other panels
                // take the form background (slot 0).
                if (ctl.Tag != null && ctl.Tag.Equals(Lang.GetUIText(3702)))
                {
                    ctl.BackColor = colorList[2];
                }
                else
                {
                    ctl.BackColor = colorList[0];
                }
            }
            else if (ctl is QUADATIAButton)
            {
                QUADATIAButton btn = ctl as QUADATIAButton;
                // ci walks four consecutive slots for background, pressed, border and pressed
                // border. Starting at 14 gives slots 14 to 17 with text 18. "FormButtonOK" gives 5
                // to 8 with text 9, and "Title" gives 10 to 13.
                int ci = 14;
                if (ctl.Tag != null)
                    switch (ctl.Tag as string)
                    {
                        case "FormButtonOK":
                            {
                                ci = 5;
                                btn.ButtonBackground = null;
                                btn.ButtonTransparanceBackground = false;
                                break;
                            }
                        case "Title":
                            {
                                ci = 10;
                                break;
                            }
                    }
                btn.BackColor = colorList[ci++];
                btn.ButtonPressedColor = colorList[ci++];
                btn.ButtonBorderColor = colorList[ci++];
                btn.ButtonBorderPressedColor = colorList[ci++];
                // ci ends at 14 only when it started at 10 (the "Title" case), which leaves that
                // button's text color unchanged.
                if (ci != 14)
                {
                    btn.ForeColor = colorList[ci];
                }
            }
            else if (ctl is ImageButton)
            {
                ImageButton btn = ctl as ImageButton;
                // Image buttons use the default button group whatever their Tag: slots 14, 15 and
                // 16, with text from 18.
                btn.BackColor = colorList[14];
                btn.PressedColorForSingleBorder = colorList[15];
                btn.BorderColor = colorList[16];
                btn.ForeColor = colorList[18];
            }
            else if (ctl is System.Windows.Forms.UserControl||ctl is ctlSolutionTypeIndicator)
            {
                // Color blocks keep their own colors, and keyboards paint themselves through
                // ApplyColorScheme. In both cases the children are still visited by the recursion
                // at the end.
                if (ctl is ctlColorBlock)
                {

                }
                else if (ctl is Keyboard)
                {
                    (ctl as Keyboard).ApplyColorScheme(this);
                }
                else
                {
                    // Same button coloring as for FastFormEx forms, with the same slot groups per
                    // Tag.
                    if (ctl is FastUserControlEx)
                    {
                        FastUserControlEx fo = ctl as FastUserControlEx;
                        if (fo.Buttons != null)
                            foreach (FastButton btn in fo.Buttons)
                            {
                                int c = 14;
                                if (btn.Tag != null)
                                    switch ((string)btn.Tag)
                                    {
                                        case "DialogOK":
                                            {
                                                c = 5;
                                                btn.ImageEnabled = btn.ImageDisabled = null;
                                                btn.TransparenceImage = false;
                                                break;
                                            }
                                        case "TopControlButton":
                                            {
                                                c = 10;
                                                break;
                                            }
                                    }
                                btn.BackColor = colorList[c];
                                btn.PressedColorForSingleBorder = colorList[(btn.BorderStyle == FastButton.BorderStyleType.Single || btn.BorderStyle == FastButton.BorderStyleType.Single ? c + 1 : c)];
                                c += 2;
                                btn.BorderColor = colorList[c];
                                if (c != 12)
                                {
                                    btn.ForeColor = colorList[c + 2];
                                }
                            }
                    }
                    // The user control follows its parent's colors, which are already updated by
                    // the time recursion reaches it. Without a parent it takes slots 0 and 1.
                    if (ctl.Parent == null)
                    {
                        ctl.BackColor = colorList[0];
                        ctl.ForeColor = colorList[1];
                    }
                    else
                    {
                        ctl.BackColor = ctl.Parent.BackColor;
                        ctl.ForeColor = ctl.Parent.ForeColor;
                    }
                }
            }
            else
            {
                // Any other control type keeps its background and only takes its text color from
                // slot 1.
                ctl.ForeColor = colorList[1];
            }
            // Children are painted after their parent, which is what lets labels and user controls
            // copy the parent's new colors.
            if (ctl.Controls.Count > 0)
            {
                foreach (Control c in ctl.Controls)
                    ApplyToControl(c);
            }
        }
    }
    public static class ColorSchemes
    {
        /// <summary>
        /// Built-in palettes indexed by id. FromID returns a struct copy whose Color array is this
        /// table's own, so changing its elements changes the preset itself.
        /// </summary>
        private static readonly ColorScheme[] schemes;
        static ColorSchemes()
        {
            // Each preset lists the 19 slots in the order ApplyToControl indexes them. Each id
            // matches its array position, which FromID relies on.
            schemes = new ColorScheme[]{
                //ice
                new ColorScheme(0,false, new Color[] { 
                    Color.FromArgb(189, 239, 255), //背景
					Color.Black,//按钮标题
					Color.FromArgb(16,82,181),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(189, 239, 255),//具有边框的面板的背景
					Color.Navy,//具有边框的面板的边框颜色

					Color.FromArgb(41, 148, 231),//普通面板的背景
					Color.FromArgb(33, 107, 189),//大小不可调整对话框的标题栏背景
					Color.Black,//对话框上按钮的文本

					Color.Black,//标题为红色的标签的文本
					Color.Black,//标题为蓝色的钱签的文本
					Color.OrangeRed,//带颜色按钮的底色

					Color.FromArgb(255, 204, 204),//带颜色按钮的边框
					Color.FromArgb(255, 204, 204),//带颜色按钮被按下的底色
					Color.OrangeRed,//带颜色按钮被按下的边框
					
					Color.FromArgb(16, 82, 181),//按钮的底色
					Color.FromArgb(41, 148, 231),//按钮被按下的底色
					Color.FromArgb(41, 148, 231),//按钮的边框
					Color.FromArgb(16, 82, 181),//按钮被按下的边框
					Color.White//按钮的文本
				}),
                new ColorScheme(1,false, new Color[] { 
                    Color.FromArgb(189, 255, 239),//背景
					Color.Black,//按钮标题
					Color.FromArgb(16,181,82),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(189, 255, 239),//具有边框的面板的背景
					Color.Green,//具有边框的面板的边框颜色

					Color.FromArgb(41, 231, 148),//普通面板的背景
					Color.FromArgb(33, 189, 107),//大小不可调整对话框的标题栏背景
					Color.Black,//对话框上按钮的文本

					Color.Black,//标题为红色的标签的文本
					Color.Black,//标题为蓝色的钱签的文本
					Color.FromArgb(255,0,69),//带颜色按钮的底色

					Color.FromArgb(255, 204, 204),//带颜色按钮的边框
					Color.FromArgb(255, 204, 204),//带颜色按钮被按下的底色
					Color.FromArgb(255,0,69),//带颜色按钮被按下的边框
					
					Color.FromArgb(16, 181, 82),//按钮的底色
					Color.FromArgb(41, 231, 148),//按钮被按下的底色
					Color.FromArgb(41, 231, 148),//按钮的边框
					Color.FromArgb(16, 181, 82),//按钮被按下的边框
					Color.White//按钮的文本
				}),
                new ColorScheme(2,false, new Color[] { 
                    Color.FromArgb(255, 189, 189),//背景
					Color.Black,//按钮标题
					Color.FromArgb(181,16,16),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(255, 189, 189),//具有边框的面板的背景
					Color.Maroon,//具有边框的面板的边框颜色

					Color.FromArgb(231, 41, 41),//普通面板的背景
					Color.FromArgb(189, 33, 33),//大小不可调整对话框的标题栏背景
					Color.Black,//对话框上按钮的文本

					Color.Black,//标题为红色的标签的文本
					Color.Black,//标题为蓝色的钱签的文本
					Color.FromArgb(128,0,255),//带颜色按钮的底色

					Color.FromArgb(192,128,255),//带颜色按钮的边框
					Color.FromArgb(192,128,255),//带颜色按钮被按下的底色
					Color.FromArgb(128,0,255),//带颜色按钮被按下的边框
					
					Color.FromArgb(181,16,16),//按钮的底色
					Color.FromArgb(231, 41, 41),//按钮被按下的底色
					Color.FromArgb(231, 41, 41),//按钮的边框
					Color.FromArgb(181,16,16),//按钮被按下的边框
					Color.White//按钮的文本
				}),
                new ColorScheme(3,false, new Color[] { 
                    Color.FromArgb(255, 189, 255),//背景
					Color.Black,//按钮标题
					Color.FromArgb(181,16,181),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(255, 189, 255),//具有边框的面板的背景
					Color.Purple,//具有边框的面板的边框颜色

					Color.FromArgb(231, 41, 231),//普通面板的背景
					Color.FromArgb(189, 33, 189),//大小不可调整对话框的标题栏背景
					Color.Black,//对话框上按钮的文本

					Color.Black,//标题为红色的标签的文本
					Color.White,//标题为蓝色的钱签的文本
					Color.FromArgb(0,128,255),//带颜色按钮的底色

					Color.FromArgb(128,192,255),//带颜色按钮的边框
					Color.FromArgb(128,192,255),//带颜色按钮被按下的底色
					Color.FromArgb(0,128,255),//带颜色按钮被按下的边框
					
					Color.FromArgb(181,16,181),//按钮的底色
					Color.FromArgb(231, 41, 231),//按钮被按下的底色
					Color.FromArgb(231, 41, 231),//按钮的边框
					Color.FromArgb(181,16,181),//按钮被按下的边框
					Color.White//按钮的文本
				})
            };
            // Must run after schemes is assigned, since FromID reads it. The copy keeps later
            // edits to the current scheme from reaching preset 0.
            currentScheme = ColorSchemes.FromID(0).CreateCopy();
        }
        /// <summary>
        /// Clamps any id outside 0..3 to 0. For example FromID(-1) and FromID(7) both give the
        /// first palette, so custom schemes with id -1 resolve to it.
        /// </summary>
        public static ColorScheme FromID(int id)
        {
            if (id < 0 || id > 3)
                id = 0;
            return schemes[id];
        }
        /// <summary>
        /// Written only by the static constructor and the setter, each storing a copy.
        /// </summary>
        private static ColorScheme currentScheme;
        public static ColorScheme CurrentScheme
        {
            get
            {
                // Returns the stored struct, which shares its Color array with the stored scheme,
                // so editing those elements changes the current scheme directly.
                return currentScheme;
            }
            set
            {
                // The copy follows CreateCopy's rules: value's ColorList must not be null or
                // longer than NumberOfColors.
                currentScheme = value.CreateCopy();
            }
        }
        /// <summary>
        /// Builds a new custom palette with id -1 on every read, so edits to one result do not
        /// affect later reads. FromID(-1) does not return this palette.
        /// </summary>
        public static ColorScheme WYZ1
        {
            get
            {
                return new ColorScheme(-1, true, new Color[] {
                     Color.FromArgb(155,175,255),//背景
					Color.FromArgb(0,0,0),//按钮标题
					Color.FromArgb(21,100,170),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(29,127,214),//具有边框的面板的背景
					Color.FromArgb(255,255,255),//具有边框的面板的边框颜色

					Color.FromArgb(153,135,255),//普通面板的背景
					Color.FromArgb(153,162,255),//大小不可调整对话框的标题栏背景
					Color.FromArgb(0,0,0),//对话框上按钮的文本

					Color.FromArgb(0,0,0),//标题为红色的标签的文本
					Color.FromArgb(0,0,0),//标题为蓝色的钱签的文本
					Color.FromArgb(255,69,0),//带颜色按钮的底色

					Color.FromArgb(255, 204, 204),//带颜色按钮的边框
					Color.FromArgb(255, 204, 204),//带颜色按钮被按下的底色
					Color.FromArgb(255,69,0),//带颜色按钮被按下的边框
					
					Color.FromArgb(19,101,224),//按钮的底色
					Color.FromArgb(41, 148, 231),//按钮被按下的底色
					Color.FromArgb(41, 148, 231),//按钮的边框
					Color.FromArgb(16, 82, 181),//按钮被按下的边框
					Color.FromArgb(255,255,255)//按钮的文本
                });
            }
        }
        public static ColorScheme WYZ2
        {
            get
            {
                // Like WYZ1, a fresh custom instance with id -1 is built on each read.
                return new ColorScheme(-1, true, new Color[] {
					Color.FromArgb(213,204,201),//背景
					Color.FromArgb(0,0,0),//按钮标题
					Color.FromArgb(114,147,201),//标题栏背景，标题栏边框，只建立分割线
					Color.FromArgb(209,209,209),//具有边框的面板的背景
					Color.FromArgb(0,0,0),//具有边框的面板的边框颜色

					Color.FromArgb(127,127,127),//普通面板的背景
					Color.FromArgb(181,181,181),//大小不可调整对话框的标题栏背景
					Color.FromArgb(0,0,0),//对话框上按钮的文本

					Color.FromArgb(255,255,255),//标题为红色的标签的文本
					Color.FromArgb(255,255,255),//标题为蓝色的钱签的文本
					Color.FromArgb(226,226,226),//带颜色按钮的底色

					Color.FromArgb(232, 232, 232),//带颜色按钮的边框
					Color.FromArgb(255, 204, 204),//带颜色按钮被按下的底色
					Color.FromArgb(255,69,0),//带颜色按钮被按下的边框
					
					Color.FromArgb(109,109,109),//按钮的底色
					Color.FromArgb(41, 148, 231),//按钮被按下的底色
					Color.FromArgb(41, 148, 231),//按钮的边框
					Color.FromArgb(16, 82, 181),//按钮被按下的边框
					Color.FromArgb(255,255,255)//按钮的文本
                });
            }
        }
    }
}
