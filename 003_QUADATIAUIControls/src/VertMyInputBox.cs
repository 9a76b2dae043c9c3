/*
 * Provides one shared modal text-entry form that callers drive entirely through static members. A
 * caller sets Boss, InputType, CaptionText, InputText and IsShowPanelNumeric, calls ShowDialog,
 * and then reads InputText back. The on-screen Keyboard raises KeyClick, which sends '-' to sign
 * handling, '<' to a type-aware backspace and every other character to ReturnTextBox as a posted
 * WM_CHAR. Setting InputType attaches at most one of the typed input helpers to the text box. On
 * desktop the form takes over the Boss window's place and size while open; on Windows CE it runs
 * borderless and maximized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 竖屏输入框
    /// </summary>
    public class VertMyInputBox : Form
    {
        /// <summary>
        /// 输入窗口
        /// </summary>
        private static VertMyInputBox s_InputBox = new VertMyInputBox();

            /// <summary>
            /// Selects the numeric keyboard layout when true. ShowDialog and the checkbox handler
            /// read this flag, and ShowDialog resets it to false after every call, so each caller
            /// must set it again.
            /// </summary>
            private bool _isShowPanelNumeric;

        /// <summary>
        /// 父控件 
        /// </summary>
        private Form boss;
        /// <summary>
        /// 设置输入类型
        /// </summary>
        private InputType _inputType = InputType.General;

         
        /// <summary>   
        /// 获取或设置父控件。
        /// </summary>
        public static Control Boss
        {
            // Returns the form found by the setter, or null if Boss was never set.
            get { return s_InputBox.boss; }
            set
            {
                // Walks up the Parent chain to the nearest Form, so any nested control can be
                // passed. For example, a TextBox inside a Panel inside a Form stores that Form.
                while (value != null)
                {
                    if (value is Form)
                    {
                        s_InputBox.boss = value as Form;
                        return;
                    }
                    value = value.Parent;
                }
                // Reached for a null value and for any control with no Form among its ancestors.
                throw new NullReferenceException("不能将父控件设置为空");
            }
        }

        /// <summary>
        /// 小键盘
        /// </summary>
        private Keyboard keyboard;

        /// <summary>
        /// 选择功能面板
        /// </summary>
        private Panel pnFunc;

        /// <summary>
        /// 确定按钮
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton buttonOkay;

        /// <summary>
        /// 输入法小键盘选择框
        /// </summary>
        private CheckBox checkBoxSystem;

        /// <summary>
        /// 取消按钮
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton buttonCancel;

        /// <summary>
        /// 删除所有字符按钮 
        /// </summary>
        private QUADATIA.UI.Controls.QUADATIAButton buttonCE;

        /// <summary>
        /// 窗体显示控件 
        /// </summary>
        private PanelEx pnCaption;
        /// <summary>
        /// 输入内容面板
        /// </summary>
        private PanelEx pnTextBox;

        /// <summary>
        /// 所有输入内容均显示在这个文本框中 
        /// </summary> 
        private TextBox ReturnTextBox;

        /// <summary>
        /// 名称标签面板
        /// </summary>
        private PanelEx pnLabel;
        /// <summary>
        /// 提示标签
        /// </summary>
        private Label CaptionLabel;


        /// <summary>   
        /// 获取或设置输入框的输入类型
        /// </summary>
        public static QUADATIA.UI.InputType InputType
        {
            // Every helper is unregistered first, so an earlier type's helper stops acting on
            // ReturnTextBox before the new one is attached. General and other values attach none.
            set
            {
                s_InputBox._latitudeInput.UnRegist();
                s_InputBox._longitudeInput.UnRegist();
                s_InputBox._angleInput.UnRegist();
                s_InputBox._numbericInput.UnRegist();
                s_InputBox._intInput.UnRegist();   
                s_InputBox._inputType = value;
                switch (s_InputBox._inputType)
                {
                    case InputType.Latitude:
                        s_InputBox._latitudeInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.Longitude:
                        s_InputBox._longitudeInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.Number:
                        s_InputBox._numbericInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.Angle:
                        s_InputBox._angleInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.IntNumber:
                        s_InputBox._intInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    default:
                        break;
                }
            }
            get { return s_InputBox._inputType; }
        }

        /// <summary>
        /// Each typed mode has one helper instance, created with the shared form and reused across
        /// dialogs. The InputType setter attaches them to ReturnTextBox.
        /// </summary>
        private AngleInput _angleInput = new AngleInput();
        private LatitudeInput _latitudeInput = new LatitudeInput();
        private LongitudeInput _longitudeInput = new LongitudeInput();
        private NumberInput _numbericInput = new NumberInput();
        private IntNumberInput _intInput = new IntNumberInput();

        /// <summary>   
        /// 获取或设置输入框的提示字符串
        /// </summary>
        public static String CaptionText
        {
            // Setting the caption raises CaptionLabel_TextChanged, which shows pnLabel only for
            // non-empty text.
            set { s_InputBox.CaptionLabel.Text = value; }
            get { return s_InputBox.CaptionLabel.Text; }
        }
        /// <summary>
        /// 获取或设置输入框的输入字符串
        /// </summary>
        public static String InputText
        {
            // ShowDialog leaves this text in place, so a value persists into the next dialog
            // unless the caller overwrites it.
            set { s_InputBox.ReturnTextBox.Text = value; }
            get { return s_InputBox.ReturnTextBox.Text; }
        }
        /// <summary>
        /// 获取或设置是否显示数字键盘
        /// </summary>
        public static bool IsShowPanelNumeric
        {
            set
            {
                s_InputBox._isShowPanelNumeric = value;
            }
            get
            {
                return s_InputBox._isShowPanelNumeric;
            }
        }

        /// <summary>
        /// Runs once, for the static instance s_InputBox.
        /// </summary>
        public VertMyInputBox()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // The form is not yet visible here, so the handler's visibility guard returns before
            // changing anything.
            this.checkBoxSystem_CheckStateChanged(null, null);

            // Windows CE gets a borderless, maximized window. Other platforms get a normal
            // bordered window that OnLoad later sizes to Boss.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.MinimizeBox = false;
                this.MaximizeBox = false;

                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Fixed3D;
                this.MinimizeBox = true;
                this.MaximizeBox = false;

                this.WindowState = FormWindowState.Normal;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // On desktop the dialog is placed exactly over Boss and Boss is hidden, so the input
            // box appears to replace the parent window. Boss must be set before ShowDialog,
            // because its Location is read here without a null check.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.Location = VertMyInputBox.Boss.Location;
                this.Size = VertMyInputBox.Boss.Size;
 
                Boss.Hide();
            }
 
                // Selecting all the text makes the first typed character replace the previous
                // value rather than append to it.
                s_InputBox.ReturnTextBox.SelectAll();
 
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                // Copies any move or resize made while the dialog was open back to Boss before
                // showing it again, so the two windows stay aligned.
                Boss.Location = this.Location;
                Boss.Size = this.Size;
 
                    Boss.Show();
 
            }
            base.OnClosed(e);
        }

        public static DialogResult ShowDialog()
        {
            // The handler returns early while the form is hidden, so the keyboard type and NumOnly
            // are set directly below before the form is shown.
            s_InputBox.checkBoxSystem.Checked = false;
            s_InputBox.checkBoxSystem_CheckStateChanged(s_InputBox.checkBoxSystem, new EventArgs());
            
            if (IsShowPanelNumeric)
            {
                s_InputBox.keyboard.Type = Keyboard.KeyboardType.Numberic;
            }
            else
            {
                s_InputBox.keyboard.Type = Keyboard.KeyboardType.Alphabet;
            }

            // Limits the keyboard to digits only for InputType.Number; IntNumber and the other
            // types leave NumOnly false.
            s_InputBox.keyboard.NumOnly = InputType == InputType.Number;
 
            s_InputBox.ReturnTextBox.SelectAll();
            DialogResult result = s_InputBox.MyShowDialog();
            // Hides the system input panel after the modal loop ends, in case the checkbox turned
            // it on during the dialog.
            Win32.Win32API.SipShowIM(Win32.Win32API.SipShowStatus.Hide);
            s_InputBox.checkBoxSystem.Checked = false;
            s_InputBox.checkBoxSystem_CheckStateChanged(s_InputBox.checkBoxSystem, new EventArgs());
            // Clearing the caption hides pnLabel through CaptionLabel_TextChanged, so the next
            // caller starts without a caption.
            s_InputBox.CaptionLabel.Text = String.Empty;
            IsShowPanelNumeric = false;
            return result;
        }
        /// <summary>
        /// 显示窗体
        /// </summary>
        private new void Show()
        {
            // Within this class, Show forwards straight to Form.Show.
            base.Show();
        }
        /// <summary>
        /// 模态显示窗体
        /// </summary> 
        private DialogResult MyShowDialog()
        {
            // The colour scheme is applied first, and the OK and Cancel colours are set after it
            // so the scheme does not overwrite them.
            ColorSchemes.CurrentScheme.ApplyToControl(this);
            buttonOkay.BackColor = Color.Green;
            buttonCancel.BackColor = Color.Red;
            return base.ShowDialog();
        }
 

        /// <summary>
        /// 按下普通字符键
        /// </summary>
        private void CharKey(KeyPressEventArgs e)
        {
            // PostMessage queues the character, so ReturnTextBox handles it as if it had been
            // typed on the caret, replacing any selection. The handling happens later, not before
            // this method returns.
            Win32.Win32API.PostMessage(           
                  ReturnTextBox.Handle.ToInt32(),//目标窗体句柄
                  Win32.WindowsMessages.WM_CHAR,// 发送的消息 
                  (int)e.KeyChar, //附加信息
                  0);  //附加信息
            // Returns focus from the clicked keyboard to the text box, so the caret stays visible
            // and the posted character reaches it.
            this.ReturnTextBox.Focus();
        }

        /// <summary>
        /// 按下退格键
        /// </summary>
        private void BackspaceKey()
        {

            // Angle, latitude and longitude text contains fixed unit marks. Backspace steps the
            // caret left over a mark instead of deleting it; every other type gets a plain posted
            // backspace.
            switch (s_InputBox._inputType)
            {
                case InputType.Angle:
                    //第一步: 选择情况下取消选定
                    if (this.ReturnTextBox.SelectionLength > 0)
                    {
                        // Collapsing the selection keeps the posted backspace from erasing a whole
                        // selected range.
                        this.ReturnTextBox.SelectionLength = 0;
                    }
                    //第二步:如果光标前的字符是分、秒符号或光标位于第一个字符之后时，只将光标前移
                    if (this.ReturnTextBox.SelectionStart > 0
                        && (this.ReturnTextBox.Text.Substring(this.ReturnTextBox.SelectionStart - 1, 1).Equals("\"")
                        || this.ReturnTextBox.Text.Substring(this.ReturnTextBox.SelectionStart - 1, 1).Equals("'"))
                        || this.ReturnTextBox.SelectionStart == 1)
                    {
                        // The condition groups as (caret > 0 and mark before caret) or caret == 1.
                        // So with the caret right after the leading sign, it moves to 0 and the
                        // sign is kept.
                        this.ReturnTextBox.SelectionStart -= 1;
                    }
                    else
                    {
                        Win32.Win32API.PostMessage(           
                            this.ReturnTextBox.Handle.ToInt32(),//目标窗体句柄
                            Win32.WindowsMessages.WM_CHAR,// 发送的消息 
                            (int)Keys.Back,  //附加信息
                            0);  //附加信息
                    }
                    break;
                case InputType.Latitude:
                case InputType.Longitude:
                    //第一步: 选择情况下取消选定
                    if (this.ReturnTextBox.SelectionLength > 0)
                    {
                        this.ReturnTextBox.SelectionLength = 0;
                    }
                    //第二步:如果光标前的字符是度、分符号时，只将光标前移
                    if (this.ReturnTextBox.SelectionStart > 0)
                    {
                        if (this.ReturnTextBox.Text.Substring(this.ReturnTextBox.SelectionStart - 1, 1).Equals("°")
                            || this.ReturnTextBox.Text.Substring(this.ReturnTextBox.SelectionStart - 1, 1).Equals("'"))
                        {
                            // With the caret just after "°", for example, it moves before the mark
                            // and nothing is deleted.
                            this.ReturnTextBox.SelectionStart -= 1;
                        }
                        else
                        {
                            Win32.Win32API.PostMessage(           
                                this.ReturnTextBox.Handle.ToInt32(),//目标窗体句柄
                                Win32.WindowsMessages.WM_CHAR,// 发送的消息 
                                (int)Keys.Back,  //附加信息
                                0);  //附加信息
                        }
                    }
                    else
                    {
                        // With the caret at 0 the text box receives the backspace but has nothing
                        // before the caret to delete.
                        Win32.Win32API.PostMessage(           
                            this.ReturnTextBox.Handle.ToInt32(),//目标窗体句柄
                            Win32.WindowsMessages.WM_CHAR,// 发送的消息 
                            (int)Keys.Back,  //附加信息
                            0);  //附加信息
                    }
                    break;
                default:
                    Win32.Win32API.PostMessage(           
                        this.ReturnTextBox.Handle.ToInt32(),//目标窗体句柄
                        Win32.WindowsMessages.WM_CHAR,// 发送的消息 
                        (int)Keys.Back,  //附加信息
                        0);  //附加信息
                    break;
            }
            this.ReturnTextBox.Focus();

        }
        /// <summary>
        /// 按下取负则按键
        /// </summary>
        private void NegativeKey(KeyPressEventArgs e)
        {
            // The caret is saved before any Text assignment, because replacing Text resets the
            // caret position.
            int SelectPosition = 0;
            //第一步:如果是字母则直接打印字码并返回
            if (s_InputBox._inputType == InputType.General)
            {
                // In General mode '-' is just a character and is typed like any other key.
                CharKey(e);
                return;
            }

            SelectPosition = this.ReturnTextBox.SelectionStart;

            // 第二步:如果是经纬度时值返回，因为经纬度的输入中不允许取负
            if (s_InputBox._inputType == InputType.Latitude || s_InputBox._inputType == InputType.Longitude)
            {
                // Latitude and longitude ignore the minus key entirely.
                this.ReturnTextBox.Focus();
                return;
            }

            // 第三步:如果输入长度为0时则不用考虑替换第一个“-”字符
            if (this.ReturnTextBox.Text.Length > 0)
            {
                //如果第一个为负号
                if (this.ReturnTextBox.Text[0] == '-')
                {
                    //如果是角度 则将-符号设为"+"					
                    if (s_InputBox._inputType == InputType.Angle)
                    {

                        // Angle text keeps a leading sign character, so it is swapped in place and
                        // the length and caret stay the same.
                        this.ReturnTextBox.Text = "+" + this.ReturnTextBox.Text.Substring(1);
                        this.ReturnTextBox.SelectionStart = SelectPosition;

                    }
                    //如果是数字则替换第一个符号为空并且光标位置向前移
					else
					{
						this.ReturnTextBox.Text = this.ReturnTextBox.Text.Substring(1);
                        // Removing the leading '-' shortens the text by one, so the caret moves
                        // back one, clamped at 0. For example, "-12" with the caret at 0 becomes
                        // "12" with the caret still at 0.
                        this.ReturnTextBox.SelectionStart = SelectPosition - 1 < 0 ? 0 : SelectPosition - 1;

					}
                }
                else
                //如果第一个不为负号
                {
                    //如果是角度 则将+符号设为"-"	
                    if (s_InputBox._inputType == InputType.Angle)
                    {
                        // This replaces whatever the first character is, on the basis that angle
                        // text starts with its sign.
                        this.ReturnTextBox.Text = "-" + this.ReturnTextBox.Text.Substring(1);
                        this.ReturnTextBox.SelectionStart = SelectPosition;
                    }
                    //如果 数字则将符号变为"-"	光标向后移动
					else
					{
                        // For numbers a '-' is prepended and the caret moves right one to stay on
                        // the same digit. For example, "12.5" with the caret at 2 becomes "-12.5"
                        // with the caret at 3.
                        this.ReturnTextBox.Text = "-" + this.ReturnTextBox.Text;
                        this.ReturnTextBox.SelectionStart = SelectPosition + 1;

						
					}
                }
            }

            // Empty text falls through to here unchanged.
            this.ReturnTextBox.Focus();


        }

        /// <summary>
        /// 响应点击字符输入
        /// </summary>
        private void keyboard_KeyClick(object sender, KeyPressEventArgs e)
        {
            // The keyboard's '<' key char is taken as backspace, so a literal '<' can never be
            // typed through this keyboard.
            switch (e.KeyChar) 
            {
                case '-':
                    NegativeKey(e);
                    break;
                case '<':
                    BackspaceKey();
                    break;
                default:
                    CharKey(e);
                    break;
            }
        }

        /// <summary>
        /// 显示或隐藏小键盘
        /// </summary>
        private void checkBoxSystem_CheckStateChanged(object sender, EventArgs e)
        {
            // While the form is hidden, neither the keyboard nor the system input panel is
            // touched.
            if (!this.Visible)
            {
                return;
            }
            // Checked means the system input panel is used instead of the built-in keyboard, so
            // the two are never shown together.
            this.keyboard.Visible = !this.checkBoxSystem.Checked;

            if (!this.checkBoxSystem.Checked)
            {
                if (s_InputBox != null && IsShowPanelNumeric)
                {
                    s_InputBox.keyboard.Type = Keyboard.KeyboardType.Numberic;
                    // Digits-only applies just to InputType.Number in numeric layout; alphabet
                    // layout always allows every key.
                    s_InputBox.keyboard.NumOnly = InputType == InputType.Number;
                    
                }
                else if (s_InputBox != null && !IsShowPanelNumeric)
                {
                    s_InputBox.keyboard.Type = Keyboard.KeyboardType.Alphabet;
                    s_InputBox.keyboard.NumOnly = false;
                }
            }
            // The system input panel is shown exactly when the checkbox is checked and hidden
            // otherwise.
            Win32.Win32API.SipShowIM(this.checkBoxSystem.Checked ? Win32.Win32API.SipShowStatus.Show : Win32.Win32API.SipShowStatus.Hide);
            this.ReturnTextBox.Focus();
        }

        /// <summary>
        /// 清除按钮
        /// </summary>
        private void buttonCE_Click(object sender, EventArgs e)
        {
            // Clear resets the text to the zero form for the current type. Only General and
            // unknown types end up empty.
            switch (s_InputBox._inputType)
            {
                case InputType.Angle:
                    // Clear resets the text to the zero template for the current type instead of
                    // emptying it. Only General ends up empty. Latitude and longitude take the zero
                    // layout their input helpers read, which the helpers write themselves.
                    ReturnTextBox.Text = "+00°00′00.00″";
                    break;
                case InputType.Latitude:
                    // Latitude and longitude are cleared through their helper's strText instead of
                    // by writing ReturnTextBox directly.
                    _latitudeInput.strText = String.Empty;
                    break;
                case InputType.Longitude:
                    _longitudeInput.strText = String.Empty;
                    break;
                case InputType.Number:
                case InputType.IntNumber:
                    ReturnTextBox.Text = "0";
                    break;
                default:
                    ReturnTextBox.Text = String.Empty;
                    break;
            }
            // Focus returns to the text box so typing can continue straight after clearing.
            this.ReturnTextBox.Focus();

        }

        /// <summary>
        /// 标题文本显示时才显示标题标签面板
        /// </summary>
        private void CaptionLabel_TextChanged(object sender, EventArgs e)
        {
            // The label panel takes up space only while there is a caption to show.
            this.pnLabel.Visible = this.CaptionLabel.Text != String.Empty && this.CaptionLabel.Text != null;
        }

        #region 代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created buttons and panels, which are disposed only on
            // an explicit Dispose and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VertMyInputBox));
            this.pnFunc = new System.Windows.Forms.Panel();
            this.buttonOkay = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.checkBoxSystem = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonCE = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.keyboard = new QUADATIA.UI.Controls.Keyboard();
            this.pnCaption = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.pnTextBox = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.ReturnTextBox = new System.Windows.Forms.TextBox();
            this.pnLabel = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.pnFunc.SuspendLayout();
            this.pnCaption.SuspendLayout();
            this.pnTextBox.SuspendLayout();
            this.pnLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnFunc
            // 
            resources.ApplyResources(this.pnFunc, "pnFunc");
            this.pnFunc.Controls.Add(this.buttonOkay);
            this.pnFunc.Controls.Add(this.checkBoxSystem);
            this.pnFunc.Controls.Add(this.buttonCancel);
            this.pnFunc.Controls.Add(this.buttonCE);
            this.pnFunc.Name = "pnFunc";
            // 
            // buttonOkay
            // 
            resources.ApplyResources(this.buttonOkay, "buttonOkay");
            this.buttonOkay.AsSwitch = false;
            this.buttonOkay.ButtonBackground = null;
            this.buttonOkay.ButtonBorder = true;
            this.buttonOkay.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonOkay.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonOkay.ButtonBorderWidth = 1;
            this.buttonOkay.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOkay.ButtonTransparanceBackground = false;
            this.buttonOkay.Checked = false;
            this.buttonOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOkay.FlatApperance = false;
            this.buttonOkay.Name = "buttonOkay";
            // 
            // checkBoxSystem
            // 
            resources.ApplyResources(this.checkBoxSystem, "checkBoxSystem");
            this.checkBoxSystem.Name = "checkBoxSystem";
            this.checkBoxSystem.CheckStateChanged += new System.EventHandler(this.checkBoxSystem_CheckStateChanged);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AsSwitch = false;
            this.buttonCancel.ButtonBackground = null;
            this.buttonCancel.ButtonBorder = true;
            this.buttonCancel.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCancel.ButtonBorderWidth = 1;
            this.buttonCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCancel.ButtonTransparanceBackground = false;
            this.buttonCancel.Checked = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatApperance = false;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonCE
            // 
            resources.ApplyResources(this.buttonCE, "buttonCE");
            this.buttonCE.AsSwitch = false;
            this.buttonCE.ButtonBackground = null;
            this.buttonCE.ButtonBorder = true;
            this.buttonCE.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonCE.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonCE.ButtonBorderWidth = 1;
            this.buttonCE.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonCE.ButtonTransparanceBackground = false;
            this.buttonCE.Checked = false;
            this.buttonCE.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCE.FlatApperance = false;
            this.buttonCE.Name = "buttonCE";
            this.buttonCE.Click += new System.EventHandler(this.buttonCE_Click);
            // 
            // keyboard
            //
            resources.ApplyResources(this.keyboard, "keyboard");
            this.keyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.keyboard.LandscapeMode = true;
            this.keyboard.Name = "keyboard";
            this.keyboard.NumOnly = false;
            this.keyboard.Type = QUADATIA.UI.Controls.Keyboard.KeyboardType.Numberic;
            this.keyboard.UpperCase = false;
            this.keyboard.KeyClick += new System.Windows.Forms.KeyPressEventHandler(this.keyboard_KeyClick);
            // 
            // pnCaption
            // 
            resources.ApplyResources(this.pnCaption, "pnCaption");
            this.pnCaption.BoardColor = System.Drawing.Color.Black;
            this.pnCaption.BoardLine = false;
            this.pnCaption.Controls.Add(this.pnTextBox);
            this.pnCaption.Controls.Add(this.pnLabel);
            this.pnCaption.Name = "pnCaption";
            // 
            // pnTextBox
            // 
            resources.ApplyResources(this.pnTextBox, "pnTextBox");
            this.pnTextBox.BoardColor = System.Drawing.Color.Black;
            this.pnTextBox.BoardLine = false;
            this.pnTextBox.Controls.Add(this.ReturnTextBox);
            this.pnTextBox.Name = "pnTextBox";
            // 
            // ReturnTextBox
            // 
            resources.ApplyResources(this.ReturnTextBox, "ReturnTextBox");
            this.ReturnTextBox.Name = "ReturnTextBox";
            // 
            // pnLabel
            // 
            resources.ApplyResources(this.pnLabel, "pnLabel");
            this.pnLabel.BoardColor = System.Drawing.Color.Black;
            this.pnLabel.BoardLine = false;
            this.pnLabel.Controls.Add(this.CaptionLabel);
            this.pnLabel.Name = "pnLabel";
            // 
            // CaptionLabel
            // 
            resources.ApplyResources(this.CaptionLabel, "CaptionLabel");
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.TextChanged += new System.EventHandler(this.CaptionLabel_TextChanged);
            // 
            // VertInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pnFunc);
            this.Controls.Add(this.pnCaption);
            this.Controls.Add(this.keyboard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VertInputBox";
            this.pnFunc.ResumeLayout(false);
            this.pnCaption.ResumeLayout(false);
            this.pnTextBox.ResumeLayout(false);
            this.pnLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
