/*
 * Shows an on-screen keyboard that draws its 44 keys from prebuilt bitmaps rather than child
 * controls. Two layouts share one key array: an alphabet layout in slots 0 to 29 and a numeric pad
 * in slots 30 to 43. Each layout has portrait and landscape sizes, multiplied by a shared scale
 * factor. ApplyColorScheme and LandscapeMode rebuild the key geometry and then three
 * whole-keyboard images; OnPaint copies the image for the current mode and redraws only the
 * pressed key when that key alone is invalidated. PointToKey turns mouse coordinates into a key
 * with the same arithmetic used for layout, and the keys report typed characters through KeyClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Drawing;

namespace QUADATIA.UI.Controls
{
    public class Keyboard : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by every keyboard; all key sizes and offsets are
        /// multiplied by it.
        /// </summary>
        public static double scale = 1.0;
        /// <summary>
        /// Reference screen width for scale 1.0; on a 480-pixel-wide screen the constructor sets
        /// scale to 480 / 240 = 2.0.
        /// </summary>
        public static double BasicScreenWidth = 240;

        public enum KeyboardType
        {
            Alphabet,
            Numberic,
        }

        /// <summary>
        /// The color scheme must be applied last, because it builds the key array and buffer images
        /// using the current scale and control size.
        /// </summary>
        public Keyboard()
        {
            InitializeComponent();

            //变换到实际的分辨率
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // Only Windows CE devices change scale; on other platforms the shared value stays
                // as it is, 1.0 unless code elsewhere sets it.
                Keyboard.scale = Screen.PrimaryScreen.Bounds.Width / BasicScreenWidth;
            }

            this.ApplyColorScheme(ColorSchemes.CurrentScheme);
        }

        private KeyboardType _type = KeyboardType.Alphabet;
        private bool upperCase = false;
        private bool numOnly = false;
        private Color keyBackColor;
        private Color keyTextColor;
        /// <summary>
        /// Fixed slots: 0 to 25 are characters, 26 is the alphabet backspace, 27 shift, 28 space,
        /// 29 switch to numbers, 30 to 39 are digits 0 to 9, 40 switch to letters, 41 the dot, 42
        /// the negative key and 43 the numeric backspace. PointToKey and CreateBufferImages rely on
        /// these indexes.
        /// </summary>
        private Key[] keys;
        /// <summary>
        /// Key under the left button since the last mouse down, or null; it is cleared on mouse up.
        /// </summary>
        private Key focusedKey;

        Image[] keyBackgroundImages;    //按键的背景，pressed和normal总共10种
        Image bufferImgLowerCase;       //小写字母键盘的background和按键的image
        Image bufferImgUpperCase;       //大写字母键盘的background和按键的image
        Image bufferImgNumberic;        //数字键盘的background和按键的image

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Rebuilds all 44 keys from landscapeMode and scale. Call it before CreateBufferImages,
        /// which draws keys by index. Portrait at scale 1 gives letter keys of 22 by 30 and rows 38
        /// pixels apart.
        /// </summary>
        private void InitializeKeys()
        {
            keys = new Key[44];

            // Characters are taken in order by key index, so only the first 26 of this string are
            // used: 10 in the first row, 9 in the second and 7 in the third.
            string temp = "1234567890qwertyuiopasdfghjkl'zxcvbnm,.?";
            int keyIndex = 0;

            int keyWidth = 0;
            int keyHeight = 0;
            if (landscapeMode)
            {
                keyWidth = (int)(30 * scale);
                keyHeight = (int)(22 * scale);
            }
            else
            {
                keyWidth = (int)(22 * scale);
                keyHeight = (int)(30 * scale);
            }

            int lineGap = (int)(keyHeight + 8 * scale);
            int keyLeft = (int)(4 * scale);
            int keyTop = (int)(3 * scale);

            int keysInLine = 10;
            for (int row = 0; row < 3; row++)
            {
                // Each row starts half a key further right than the one above it. At scale 1
                // portrait the rows start at x = 4, 15 and 26.
                keyLeft = (int)(4 * scale) + keyWidth / 2 * row;
                // Because row is subtracted, the counts are 10, then 10 - 1 = 9, then 9 - 2 = 7.
                keysInLine -= row;
                for (int column = 0; column < keysInLine; column++)
                {
                    keys[keyIndex] = new CharKey(keyLeft, keyTop, keyWidth, keyHeight, temp[keyIndex], this);
                    keyIndex++;
                    keyLeft += keyWidth;
                }
                keyTop += lineGap;
            }
            // keyLeft and keyTop have already moved past the third row, so backspace sits just
            // right of the last key of that row, one line up.
            keys[26] = new BackspaceKey(keyLeft, keyTop - lineGap, keyWidth, keyHeight, this, false);
            // The bottom row spans ten key widths: shift is 2 wide, space 6 and the number switch
            // 2. These keys are 2 pixels taller than the rows above.
            keys[27] = new ShiftKey((int)(4 * scale), keyTop, 2 * keyWidth, keyHeight + 2, this);
            keys[28] = new CharKey(2 * keyWidth + (int)(4 * scale), keyTop, 6 * keyWidth, keyHeight + 2, ' ', this);
            keys[29] = new ToNumbersKey(8 * keyWidth + (int)(4 * scale), keyTop, 2 * keyWidth, keyHeight + 2, this);

            keyIndex = 30;
            if (landscapeMode)
            {
                keyWidth = (int)(55 * scale);
                keyHeight = (int)(33 * scale);
            }
            else
            {
                keyWidth = (int)(41 * scale);
                keyHeight = (int)(45 * scale);
            }
            int keyGap = 0;
            if (landscapeMode)
            {
                keyGap = (int)(7 * scale);
            }
            else
            {
                keyGap = (int)(4 * scale);
            }
            lineGap = (int)(keyHeight + 6 * scale);
            keyTop = (int)(3 * scale);
            for (int row = 0; row < 2; row++)
            {
                keyLeft = (int)(3 * scale);
                for (int column = 0; column < 5; column++)
                {
                    // Adding 48 turns 0 to 9 into the character codes of '0' to '9', so the two
                    // rows hold 0 to 4 and 5 to 9.
                    keys[keyIndex] = new CharKey(keyLeft, keyTop, keyWidth, keyHeight, Convert.ToChar(row * 5 + column + 48), this);
                    keyIndex++;
                    keyLeft += keyWidth + keyGap;
                }
                keyTop += lineGap;
            }
            // The wide keys at slots 40 and 43 are one and a half keys plus 3 scaled pixels wide.
            // GetButtonBackgroundImage matches this width to choose the wide background.
            keys[40] = new ToAlphabetKey((int)(3 * scale), keyTop, (int)(3 * keyWidth / 2.0 + 3 * scale), keyHeight, this);
            keys[41] = new CharKey((int)(3 * keyWidth / 2.0 + 6 * scale + keyGap), keyTop, keyWidth, keyHeight, '.', this);
            keys[42] = new NegtiveKey((int)(5 * keyWidth / 2.0 + 6 * scale + 2 * keyGap), keyTop, keyWidth, keyHeight, this);
            if (landscapeMode)
            {
                // The landscape backspace is moved 2 more pixels to the right than the portrait
                // one.
                keys[43] = new BackspaceKey((int)(7 * keyWidth / 2.0 + 6 * scale + 3 * keyGap + 2), keyTop, (int)(3 * keyWidth / 2.0 + 3 * scale), keyHeight, this, true);
            }
            else
            {
                keys[43] = new BackspaceKey((int)(7 * keyWidth / 2.0 + 6 * scale + 3 * keyGap), keyTop, (int)(3 * keyWidth / 2.0 + 3 * scale), keyHeight, this, true);
            }
        }

        /// <summary>
        /// Disposes every cached image but leaves the references in place; CreateBufferImages
        /// reuses the array and replaces each entry.
        /// </summary>
        private void DestroyBufferImages()
        {
            if (keyBackgroundImages != null)
            {
                foreach (Image img in keyBackgroundImages)
                {
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }
            }
            if (bufferImgLowerCase != null)
            {
                bufferImgLowerCase.Dispose();
            }
            if (bufferImgUpperCase != null)
            {
                bufferImgUpperCase.Dispose();
            }
            if (bufferImgNumberic != null)
            {
                bufferImgNumberic.Dispose();
            }
        }

        /// <summary>
        /// Builds two backgrounds for each of five key widths, then prerenders the lower-case,
        /// upper-case and numeric keyboards at the control's current size. Needs keys, scale,
        /// landscapeMode and KeyBackColor set first.
        /// </summary>
        private void CreateBufferImages()
        {
            DestroyBufferImages();

            #region 初始化按键背景图片
            if (keyBackgroundImages == null)
            {
                keyBackgroundImages = new Image[10];
            }

            int width1Key = 0;
            int height1Key = 0;
            int width2Key = 0;
            int height2Key = 0;
            int width3Key = 0;
            int height3Key = 0;
            int width4Key = 0;
            int height4Key = 0;
            int width5Key = 0;
            int height5Key = 0;
            if (landscapeMode)//横屏
            {
                width1Key = 30;
                height1Key = 22;
                width2Key = 60;
                height2Key = 22;
                width3Key = 180;
                height3Key = 22;
                width4Key = 55;
                height4Key = 33;
                width5Key = 85;
                height5Key = 33;
            }
            else
            {
                width1Key = 22;
                height1Key = 30;
                width2Key = 44;
                height2Key = 30;
                width3Key = 132;
                height3Key = 30;
                width4Key = 41;
                height4Key = 45;
                width5Key = 64;
                height5Key = 45;
            }
            // Slots come in pairs by width: 0 and 1 for a single letter key, 2 and 3 for double, 4
            // and 5 for space, 6 and 7 for a digit key, 8 and 9 for a wide numeric key.
            for (int i = 0; i < 2; i++)
            {
                keyBackgroundImages[i] = new Bitmap((int)(width1Key * scale), (int)(height1Key * scale));
                keyBackgroundImages[2 + i] = new Bitmap((int)(width2Key * scale), (int)(height2Key * scale));
                keyBackgroundImages[4 + i] = new Bitmap((int)(width3Key * scale), (int)(height3Key * scale));
                keyBackgroundImages[6 + i] = new Bitmap((int)(width4Key * scale), (int)(height4Key * scale));
                keyBackgroundImages[8 + i] = new Bitmap((int)(width5Key * scale), (int)(height5Key * scale));
            }

            Graphics g;
            // Even slots call FillShadowBorder with true and odd slots with false;
            // GetButtonBackgroundImage returns the odd slot for a pressed key.
            for (int i = 0; i < 10; i++)
            {
                g = Graphics.FromImage(keyBackgroundImages[i]);
                Border.FillShadowBorder(g,
                    this.KeyBackColor,
                    new Point(0, 0),
                    keyBackgroundImages[i].Size,
                    i % 2 == 0);
                g.Dispose();
            }
            #endregion

            #region 准备Buffer图像

            // 准备小写字母的BufferImage
            bufferImgLowerCase = new Bitmap(this.Width, this.Height);
            g = Graphics.FromImage(bufferImgLowerCase);
            g.Clear(this.BackColor);
            for (int i = 0; i < 30; i++)
            {
                this.DrawKey(g, keys[i]);
            }
            g.Dispose();

            // 准备大写字母的BufferImage
            upperCase = true;
            // upperCase and the shift key's Pressing flag are set only while the upper-case image
            // is drawn, then both are restored, so the image shows shift held down.
            keys[27].Pressing = true;
            bufferImgUpperCase = new Bitmap(this.Width, this.Height);
            g = Graphics.FromImage(bufferImgUpperCase);
            g.Clear(this.BackColor);
            for (int i = 0; i < 30; i++)
            {
                this.DrawKey(g, keys[i]);
            }
            g.Dispose();
            upperCase = false;
            keys[27].Pressing = false;

            // 数字键盘的BufferImage
            bufferImgNumberic = new Bitmap(this.Width, this.Height);
            g = Graphics.FromImage(bufferImgNumberic);
            g.Clear(this.BackColor);
            // The numeric image draws slots 30 to 43 with the visibility each key has at this
            // moment.
            for (int i = 30; i < 44; i++)
            {
                this.DrawKey(g, keys[i]);
            }
            g.Dispose();

            #endregion
        }

        /// <summary>
        /// Copy of the last applied scheme, compared by ApplyColorScheme to skip repeated work.
        /// </summary>
        ColorScheme cs;
        bool landscapeMode = false;
        /// <summary>
        /// Raised through KeyClicked with the KeyPressEventArgs it is given.
        /// </summary>
        public event KeyPressEventHandler KeyClick;

        public KeyboardType Type
        {
            get
            {
                return _type;
            }

            set
            {
                if (this._type != value)
                {
                    this._type = value;
                    // Exactly one of the two mode-switch keys is visible: slot 29 in the alphabet
                    // layout, slot 40 in the numeric layout.
                    keys[29].Visible = _type == KeyboardType.Alphabet;
                    keys[40].Visible = !keys[29].Visible;
                    this.Refresh();
                }
            }
        }

        public bool NumOnly
        {
            get { return numOnly; }

            set
            {
                // The exclusive or is true only when the value changes. Turning it on forces the
                // numeric layout; turning it off leaves the layout as it is.
                if (numOnly ^ value)
                {
                    numOnly = value;
                    if (numOnly)
                    {
                        this.Type = KeyboardType.Numberic;
                    }
                }
            }
        }

        /// <summary>
        /// Changing it repaints at once; OnPaint then chooses between the upper-case and lower-case
        /// images.
        /// </summary>
        public bool UpperCase
        {
            get
            {
                return upperCase;
            }

            set
            {
                if (upperCase != value)
                {
                    upperCase = value;
                    this.Refresh();
                }
            }
        }

        public Color KeyBackColor
        {
            get { return keyBackColor; }
        }

        public Color KeyTextColor
        {
            get { return keyTextColor; }
        }

        /// <summary>
        /// Every size and offset depends on orientation, so a change resizes the control first (308
        /// by 118 landscape, 228 by 153 portrait, both times scale) and then rebuilds the keys and
        /// images at the new size.
        /// </summary>
        public bool LandscapeMode
        {
            get { return landscapeMode; }

            set
            {
                if (landscapeMode != value)
                {
                    landscapeMode = value;
                    if (value)
                    {
                        this.SuspendLayout();
                        this.Size = new Size((int)(308 * scale), (int)(118 * scale));
                        this.ResumeLayout(false);
                    }
                    else
                    {
                        this.SuspendLayout();
                        this.Size = new Size((int)(228 * scale), (int)(153 * scale));
                        this.ResumeLayout(false);
                    }
                    InitializeKeys();
                    CreateBufferImages();
                    this.Refresh();
                }
            }
        }

        public void ApplyColorScheme(ColorScheme cs)
        {
            // Nothing is rebuilt when the new scheme matches the one applied last: custom schemes
            // are matched by SchemeID, built-in ones by comparing every colour. A first call,
            // while no colour list is stored yet, or a change between custom and built-in always
            // rebuilds.
            if (this.cs.ColorList != null && this.cs.IsCustomScheme == cs.IsCustomScheme)
            {
                if (cs.IsCustomScheme)
                {
                    if (cs.SchemeID == this.cs.SchemeID)
                        return;
                }
                else
                {
                    bool equal = true;
                    for (int i = 0; i < ColorScheme.NumberOfColors; i++)
                    {
                        if (!cs.ColorList[i].Equals(this.cs.ColorList[i]))
                        {
                            equal = false;
                            break;
                        }
                    }
                    if (equal)
                        return;
                }
            }
            // Stores a copy for the next comparison. Colour 0 becomes the control background, 14
            // the key face and 18 the key text.
            this.cs = cs.CreateCopy();
            this.BackColor = cs.ColorList[0];
            this.keyBackColor = cs.ColorList[14];
            this.keyTextColor = cs.ColorList[18];
            InitializeKeys();
            CreateBufferImages();
        }

        /// <summary>
        /// Hit-tests by reversing the layout arithmetic of InitializeKeys rather than checking
        /// every rectangle; it returns null for gaps between keys and for points outside the grid.
        /// </summary>
        private Key PointToKey(int x, int y)
        {
            int rowNum, columnNum;
            int keyWidth = 0;
            int keyHeight = 0;

            if (this._type == KeyboardType.Alphabet)
            {
                if (this.landscapeMode)//横屏
                {
                    keyWidth = (int)(30 * scale);
                    keyHeight = (int)(22 * scale);
                }
                else
                {
                    keyWidth = (int)(22 * scale);
                    keyHeight = (int)(30 * scale);
                }

                // Portrait at scale 1, point (50, 45): y becomes 42, row 42 / 38 = 1 with 4 left
                // over, inside the 30-pixel key height.
                y -= (int)(3 * scale);
                if (y < 0)
                {
                    return null;
                }
                rowNum = y / (int)(keyHeight + 8 * scale);
                y -= rowNum * (int)(keyHeight + 8 * scale);
                if (y >= keyHeight)
                {
                    return null;
                }

                // Removes the row's half-key indent. Continuing the example, x = 50 - (11 + 4) =
                // 35, which gives column 35 / 22 = 1.
                x -= rowNum % 3 * keyWidth / 2 + (int)(4 * scale);
                if (x < 0)
                {
                    return null;
                }
                columnNum = x / keyWidth;

                // Rows 0 to 2 allow columns 0 to 9, 0 to 8 and 0 to 7. Column 7 of the third row
                // lands on slot 19 + 7 = 26, the backspace placed right after that row.
                if (rowNum < 3)
                {
                    if (columnNum >= 10 - rowNum)
                    {
                        return null;
                    }

                    // The first slot of a row is the sum of the earlier rows' key counts: 0, 10,
                    // then 19. The example row 1, column 1 gives slot 11.
                    int index = 0;
                    for (int i = 0; i < rowNum; i++)
                    {
                        index += (10 - i);
                    }
                    return keys[index + columnNum];
                }
                else
                {
                    // Row offsets cycle every three rows, so the bottom row has no indent; its
                    // columns map onto the 2-, 6- and 2-wide keys.
                    switch (columnNum)
                    {
                        case 0:
                        case 1:
                            return keys[27];
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                            return this.keys[28];
                        case 8:
                        case 9:
                            return this.keys[29];
                    }
                    return null;
                }
            }
            else
            {
                int keyGap = (int)(4 * scale);
                if (this.landscapeMode)//横屏
                {
                    keyWidth = (int)(55 * scale);
                    keyHeight = (int)(33 * scale);
                    keyGap = (int)(7 * scale);
                }
                else
                {
                    keyWidth = (int)(41 * scale);
                    keyHeight = (int)(45 * scale);
                }

                // Both axes lose the 3-pixel margin first, so the first digit key starts at 0 in
                // both directions.
                x -= (int)(3 * scale);
                y -= (int)(3 * scale);

                if (x < 0 || y < 0)
                {
                    return null;
                }
                rowNum = y / (int)(keyHeight + 6 * scale);
                y -= rowNum * (int)(keyHeight + 6 * scale);
                if (y >= keyHeight)
                {
                    return null;
                }

                if (rowNum < 2)
                {
                    // Columns repeat every key width plus gap. Portrait at scale 1, x = 90 gives
                    // column 90 / 45 = 2 with 0 left over, so the point is inside that key.
                    columnNum = x / (keyWidth + keyGap);
                    x -= columnNum * (keyWidth + keyGap);
                    if (x >= keyWidth)
                    {
                        return null;
                    }

                    return keys[30 + rowNum * 5 + columnNum];
                }
                else
                {
                    // The bottom keys have uneven widths, so their rectangles are tested directly.
                    // The point is rebuilt in control coordinates by adding back the margin and
                    // two rows of key height plus spacing.
                    for (int index = 40; index < 44; index++)
                    {
                        if (keys[index].ClientRectangle.Contains(new Point((int)(x + 3 * scale), (int)(y + 2 * keyHeight + 15 * scale))))
                        {
                            // The switch to letters is skipped while the keyboard is numbers-only,
                            // so it cannot be pressed.
                            if (index == 40 && (this.numOnly))
                            {
                                continue;
                            }
                            return keys[index];
                        }
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Picks the background pair whose width equals the key's width exactly. Any other width
        /// falls back to the single-key pair.
        /// </summary>
        private Image GetButtonBackgroundImage(int width, bool pressed)
        {
            int index = 0;
            double width1 = 22 * scale;
            double width2 = 41 * scale;
            if (this.landscapeMode)
            {
                width1 = 30 * scale;
                width2 = 55 * scale;
            }
            // The candidates are in the same order as the slot pairs in keyBackgroundImages, so
            // candidate i maps to slot 2 * i.
            int[] widthArr = new int[] { (int)width1, 2 * (int)width1, 6 * (int)width1, (int)width2, (int)(3 * (int)width2 / 2.0 + 3 * scale) };
            for (int i = 0; i < widthArr.Length; i++)
            {
                if (width == widthArr[i])
                {
                    index = i * 2;
                    break;
                }
            }
            // A pressed key uses the second image of its pair.
            if (pressed)
                index += 1;
            return this.keyBackgroundImages[index];
        }

        /// <summary>
        /// 画按键
        /// </summary>
        /// <param name="g"></param>
        /// <param name="key"></param>
        private void DrawKey(Graphics g, Key key)
        {
            if (key.Visible)
            {
                Image img;
                Graphics gKey;

                // Each key is composed on its own bitmap, background first and then the surface
                // drawn by the key itself, and then copied to its place on the target.
                Size sizeKey = key.Size;
                img = new Bitmap(sizeKey.Width, key.Size.Height);
                gKey = Graphics.FromImage(img);
                gKey.DrawImage(GetButtonBackgroundImage(key.Size.Width, key.Pressing), 0, 0);
                key.DrawKeySurface(gKey);
                g.DrawImage(img, key.Location.X, key.Location.Y);

                gKey.Dispose();
                img.Dispose();
            }
        }

        /// <summary>
        /// Invalidate and then Update make this key's area repaint at once; OnPaint sees the clip
        /// rectangle matching the focused key and redraws only that key.
        /// </summary>
        internal void RedrawKey(Key key)
        {
            this.Invalidate(key.ClientRectangle);
            this.Update();
        }

        internal void KeyClicked(KeyPressEventArgs e)
        {
            if (KeyClick != null)
            {
                this.KeyClick(this, e);
            }
        }

        #region Overrides of Control

        /// <summary>
        /// The numeric image is drawn first and slot 40 on top, so that key shows its current
        /// visibility and pressed state.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Only a repaint whose clip equals the focused key's rectangle exactly takes this
            // shortcut; any other repaint copies the whole prebuilt image.
            if (focusedKey != null && e.ClipRectangle == focusedKey.ClientRectangle)
            {
                DrawKey(g, focusedKey);
                return;
            }

            if (this._type == KeyboardType.Alphabet)
            {
                g.DrawImage(upperCase ? bufferImgUpperCase : bufferImgLowerCase, 0, 0);
            }
            else
            {
                g.DrawImage(bufferImgNumberic, 0, 0);

                DrawKey(g, this.keys[40]);
            }
        }

        /// <summary>
        /// Nothing is drawn here, because OnPaint covers the whole control with a prebuilt image.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            ;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Only the left button is handled. The key found here stays the target until mouse up,
            // even if the pointer leaves it.
            focusedKey = PointToKey(e.X, e.Y);
            if (focusedKey != null)
            {
                focusedKey.KeyDown();
                this.RedrawKey(focusedKey);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (focusedKey != null)
            {
                // KeyPress and KeyUp run only when the pointer is released inside the key that was
                // pressed; otherwise the key is only redrawn.
                if (focusedKey.ClientRectangle.Contains(new Point(e.X, e.Y)))
                {
                    focusedKey.KeyPress();
                    focusedKey.KeyUp();
                }
                this.RedrawKey(focusedKey);
                focusedKey = null;
            }
        }

        /// <summary>
        /// While the left button is held, moves are passed to the pressed key.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || focusedKey == null)
                return;

            focusedKey.OnMouseDrag(e);
        }

        #endregion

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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Keyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("FONT_NAME_PLACEHOLDER", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "NAME_PLACEHOLDER";
            this.Size = new System.Drawing.Size(228, 153);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
