/*
 * A single modal input dialog, created once in a static field and driven through static members,
 * edits one text box with an on-screen Keyboard or the system input panel. Callers set Boss,
 * InputType, CaptionText, InputText and IsShowPanelNumeric, call ShowDialog, then read InputText
 * back. InputType attaches one format helper to the text box. Keyboard keys reach the text box as
 * posted WM_CHAR messages, with minus and backspace first adjusted for signed and degree-style
 * formats. Outside Windows CE the dialog takes the boss form's place and size while open and hands
 * them back on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Win32;

namespace QUADATIA.UI.Controls
{
    public class MyInputBox : Form
    {
        private IContainer components;
        private Label CaptionLabel;
        private TextBox ReturnTextBox;
        private CheckBox checkBoxSystem;
        private QUADATIAButton buttonCE;
        private QUADATIAButton buttonCancel;
        private QUADATIAButton buttonOkay;
       

        /// <summary>
        /// 数字面板是否可见
        /// </summary>
        private bool _isShowPanelNumeric;
        private Panel panelEx1;
        private Keyboard keyboard;

        /// <summary>
        /// 输入框的唯一实例
        /// </summary>
        private static MyInputBox s_InputBox = new MyInputBox();
        /// <summary>
        /// The form the dialog covers while open outside Windows CE; set through the Boss property.
        /// </summary>
        private Form boss;

        /// <summary>
        /// Current input format; buttonCE_Click, BackspaceKey and NegativeKey read it to choose
        /// format-specific behaviour.
        /// </summary>
        private QUADATIA.UI.InputType _inputType;

        /// <summary>
        /// One helper per format; the InputType setter leaves at most one of them registered on
        /// ReturnTextBox.
        /// </summary>
        private AngleInput _angleInput = new AngleInput();
        private LatitudeInput _latitudeInput = new LatitudeInput();
        private LongitudeInput _longitudeInput = new LongitudeInput();
        private NumberInput _numbericInput = new NumberInput();
        private IntNumberInput _intInput = new IntNumberInput();


        private MyInputBox()
        {
            this.InitializeComponent();
            // The handler returns at once here because the form is not visible yet; s_InputBox is
            // also still null while this constructor runs.
            this.checkBoxSystem_CheckStateChanged(null, null);
            // On Windows CE the dialog fills the screen with no border; elsewhere it is a fixed
            // window that can be minimised.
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
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {

                // The dialog is placed exactly over the boss form and the boss is hidden, so only
                // one window shows; Boss is read here without a check, so it must be set before
                // showing.
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.Location = Boss.Location;
                this.Size = Boss.Size;
                Boss.Hide();

            }
            // Selecting the whole text lets the first typed key replace the starting value.
            s_InputBox.ReturnTextBox.SelectAll();
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                // The boss takes the dialog's final position and size, so moving the dialog
                // carries over to the form it stood in for.
                Boss.Location = this.Location;
                Boss.Size = this.Size;
                Boss.Show();
            }
            base.OnClosed(e);
        }

        #region 静态成员

        /// <summary>
        /// 输入框的托管窗口
        /// </summary>
        public static Control Boss
        {
            get { return s_InputBox.boss; }
            set
            {
                Control tmp = value;
                // Walks up the Parent chain from the given control to the first Form, so any
                // control inside a form can be passed; if none is found, including for null, a
                // NullReferenceException is thrown and the previous boss stays.
                while (tmp != null)
                {
                    if (tmp is Form)
                    {
                        s_InputBox.boss = tmp as Form;
                        return;
                    }
                    tmp = tmp.Parent;
                }
                throw new NullReferenceException("请提供托管窗口");
            }
        }

        /// <summary>
        /// 对话框的输入形式
        /// </summary>
        public static QUADATIA.UI.InputType InputType
        {
            get { return s_InputBox._inputType; }
            set
            {
                // Every helper is unregistered first, so switching formats never leaves two
                // helpers attached to the text box.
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
                    case InputType.Longtitude:
                        s_InputBox._longitudeInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.Number:
                        s_InputBox._numbericInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.AngleAndDistance:
                        s_InputBox._angleInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    case InputType.IntNumber:
                        s_InputBox._intInput.Regist(s_InputBox.ReturnTextBox);
                        break;
                    // Other formats, such as String, leave no helper registered.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 标题文字
        /// </summary>
        public static string CaptionText
        {
            get { return s_InputBox.CaptionLabel.Text; }
            set { s_InputBox.CaptionLabel.Text = value; }
        }

        /// <summary>
        /// 输入的文字
        /// </summary>
        public static string InputText
        {
            // Reads and writes the text box directly, so the value set before ShowDialog is what
            // the user starts editing, and the text left after it closes is the result.
            get { return s_InputBox.ReturnTextBox.Text; }
            set { s_InputBox.ReturnTextBox.Text = value; }
        }

        /// <summary>
        /// 用于选择显示字母键盘还是数字键盘
        /// </summary>
        public static bool IsShowPanelNumeric
        {
            get { return s_InputBox._isShowPanelNumeric; }
            set { s_InputBox._isShowPanelNumeric = value; }
        }

       
        #endregion

        #region 外部调用的方法

        /// <summary>
        /// Prepares the keyboard, runs the modal loop, then resets the per-call settings before
        /// returning the button's result.
        /// </summary>
        public static DialogResult ShowDialog()
        {
            // The check-state handler does nothing while the form is hidden, so this only unticks
            // the box, and the lines below set the layout themselves.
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

            // NumOnly is set only for InputType.Number; IntNumber leaves it false.
            s_InputBox.keyboard.NumOnly = (InputType == InputType.Number);

            s_InputBox.ReturnTextBox.SelectAll();

            DialogResult res = DialogResult.None;



            // OK and Cancel carry DialogResult OK and Cancel, so either one ends this blocking
            // call and supplies its result.
            res = s_InputBox.MyShowDialog();
            // Hides the system input panel in case the user switched to it while editing.
            Win32API.SipShowIM(Win32API.SipShowStatus.Hide);
            s_InputBox.checkBoxSystem.Checked = false;
            s_InputBox.checkBoxSystem_CheckStateChanged(s_InputBox.checkBoxSystem, new EventArgs());

            // Caption and layout choice are cleared after every call, so callers set them again
            // for each dialog; InputType and InputText are kept.
            s_InputBox.CaptionLabel.Text = string.Empty;
            IsShowPanelNumeric = false;
            return res;
        }

        #endregion

        #region 显示
        private void Show()
        {
            base.Show();
            
        }

        private DialogResult MyShowDialog()
        {
            // The scheme is applied first so that the green and red set for OK and Cancel are not
            // overwritten by it.
            ColorSchemes.CurrentScheme.ApplyToControl(this);
            buttonOkay.BackColor = Color.Green;
            buttonCancel.BackColor = Color.Red;
            return base.ShowDialog();
        }
        #endregion

        #region 与键盘的事件（KeyClick，CheckedChanged）
        /// <summary>
        /// Posting WM_CHAR, rather than editing Text, makes the character behave as if typed: it
        /// lands at the caret and replaces any selection. PostMessage only queues the message, so
        /// the character arrives after this method returns.
        /// </summary>
        private void CharKey(KeyPressEventArgs e)
        {
            Win32API.PostMessage(this.ReturnTextBox.Handle.ToInt32(),
                (int)Win32API.WindowsMessages.WM_CHAR, (int)e.KeyChar, 0);
            this.ReturnTextBox.Focus();
        }

        

        private void buttonCE_Click(object sender, EventArgs e)
        {
            // CE resets the text to the empty template of the current format. Angles get a sign
            // with degree, minute and second marks, and latitude and longitude get a hemisphere
            // letter with marks. Number formats get "0", and any other format gets empty text.
            switch (s_InputBox._inputType)
            {
                case InputType.AngleAndDistance:
                    ReturnTextBox.Text = "+°′″";
                    break;
                case InputType.Latitude:
                    ReturnTextBox.Text = "N.°′″";
                    break;
                case InputType.Longtitude:
                    ReturnTextBox.Text = "E.°′″";
                    break;
                case InputType.Number:
                case InputType.IntNumber:
                    ReturnTextBox.Text = "0";
                    break;
                default:
                    ReturnTextBox.Text = string.Empty;
                    break;
            }
            this.ReturnTextBox.Focus();
        }

        /// <summary>
        /// '-' and '&lt;' are intercepted here and every other character is typed as is, so this
        /// path cannot insert a literal '&lt;'.
        /// </summary>
        private void keyboard_KeyClick(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '-':
                    NegativeKey(e);
                    break;
                case '<':
                    this.BackspaceKey();
                    break;
                default:
                    CharKey(e);
                    break;
            }
        }
        #endregion

        #region 单选框事件

        /// <summary>
        /// 选择系统键盘的CheckBox，实现两种键盘的显示与隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSystem_CheckStateChanged(object sender, EventArgs e)
        {
            //尚未显示时，调用这个方法
            if (!Visible)
            {
                // Calls from the constructor and from ShowDialog run while the form is hidden and
                // change nothing.
                return;
            }
            // Checking the box hides the on-screen keyboard and shows the system input panel
            // below; unchecking restores the on-screen keyboard with the layout chosen by
            // IsShowPanelNumeric.
            this.keyboard.Visible = !this.checkBoxSystem.Checked;
            if (!this.checkBoxSystem.Checked)
            {
                //显示数字键盘
                if (s_InputBox != null && IsShowPanelNumeric)
                {

                    s_InputBox.keyboard.Type = Keyboard.KeyboardType.Numberic;
                    s_InputBox.keyboard.NumOnly = (InputType == InputType.Number);
                }
                //显示字母键盘
                else if (s_InputBox != null && !IsShowPanelNumeric)
                {
                    s_InputBox.keyboard.Type = Keyboard.KeyboardType.Alphabet;
                    s_InputBox.keyboard.NumOnly = false;

                }
            }
            Win32API.SipShowIM(this.checkBoxSystem.Checked ? Win32API.SipShowStatus.Show : Win32API.SipShowStatus.Hide);
            this.ReturnTextBox.Focus();
        }
        #endregion

        #region 键盘上各个键的属性

        private void ReturnTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For degree-style formats the caret steps left over fixed marks instead of deleting them,
        /// so the template from CE keeps its structure. Any selection is collapsed first, leaving
        /// the caret at its start, so a selected block is never deleted at once in these formats.
        /// </summary>
        private void BackspaceKey()
        {
            switch (s_InputBox._inputType)
            {
                case InputType.AngleAndDistance:
                    if (ReturnTextBox.SelectionLength > 0)
                    {
                        ReturnTextBox.SelectionLength = 0;
                    }
                    // Example: in "+12°30′″" with the caret just after "°", the caret moves back
                    // one and nothing is deleted. With the caret at index 1, right after the sign,
                    // it also only moves, so the sign survives.
                    if (ReturnTextBox.SelectionStart > 0 && (ReturnTextBox.Text.Substring(ReturnTextBox.SelectionStart - 1, 1).Equals("°")
                        || ReturnTextBox.Text.Substring(ReturnTextBox.SelectionStart - 1, 1).Equals("′"))
                        || ReturnTextBox.SelectionStart == 1)
                    {
                        ReturnTextBox.SelectionStart = ReturnTextBox.SelectionStart - 1;
                    }
                    else
                    {
                        IntPtr handle = this.ReturnTextBox.Handle;
                        Win32API.PostMessage(handle.ToInt32(),
                                             (int)Win32API.WindowsMessages.WM_CHAR, (int)Keys.Back, 0);
                    }
                    break;
                case InputType.Longtitude:
                case InputType.Latitude:
                    if (ReturnTextBox.SelectionLength > 0)
                    {
                        ReturnTextBox.SelectionLength = 0;
                    }
                    if (ReturnTextBox.SelectionStart > 0)
                    {
                        // Latitude and longitude step over "°" and "." the same way; at index 0
                        // the posted backspace has nothing before the caret to remove.
                        if (ReturnTextBox.Text.Substring(ReturnTextBox.SelectionStart - 1, 1).Equals("°")
                            || ReturnTextBox.Text.Substring(ReturnTextBox.SelectionStart - 1, 1).Equals("."))
                        {
                            ReturnTextBox.SelectionStart = ReturnTextBox.SelectionStart - 1;
                        }
                        else
                        {
                            IntPtr handle = this.ReturnTextBox.Handle;
                            Win32API.PostMessage(handle.ToInt32(),
                                                 (int)Win32API.WindowsMessages.WM_CHAR, (int)Keys.Back, 0);
                        }
                    }
                    else
                    {
                        IntPtr handle = this.ReturnTextBox.Handle;
                        Win32API.PostMessage(handle.ToInt32(),
                                                 (int)Win32API.WindowsMessages.WM_CHAR, (int)Keys.Back, 0);
                    }
                    break;
                default:
                    // Other formats post a plain backspace, which removes the selection if there
                    // is one, otherwise the character before the caret.
                    Win32API.PostMessage(this.ReturnTextBox.Handle.ToInt32(),
                                                (int)Win32API.WindowsMessages.WM_CHAR, (int)Keys.Back, 0);
                    break;
            }
            ReturnTextBox.Focus();
        }

        /// <summary>
        /// For String input '-' is typed like any character, and for latitude and longitude it is
        /// ignored. For other formats it toggles the sign at the start of non-empty text.
        /// </summary>
        private void NegativeKey(KeyPressEventArgs e)
        {
            if (s_InputBox._inputType == InputType.String)
            {
                CharKey(e);
                return;
            }

            // The caret is saved first because assigning Text moves it; it is restored afterwards,
            // shifted by any character added or removed.
            int tempSelectionStart = ReturnTextBox.SelectionStart;

            if (s_InputBox._inputType == InputType.Latitude || s_InputBox._inputType == InputType.Longtitude)
            {
                this.ReturnTextBox.Focus();
                return;
            }


            if (ReturnTextBox.Text.Length > 0)
            {
                if (ReturnTextBox.Text[0] == '-')
                {
                    // Angle text starts with a sign character, so that character is swapped
                    // between '-' and '+' in place and the caret stays where it was.
                    if (s_InputBox._inputType == InputType.AngleAndDistance)
                    {
                        ReturnTextBox.Text = "+" + ReturnTextBox.Text.Substring(1);
                        ReturnTextBox.SelectionStart = tempSelectionStart;
                    }
                    else
                    {
                        ReturnTextBox.Text = ReturnTextBox.Text.Substring(1);
                        // Clamped at 0 so a caret that sat before the removed '-' does not go
                        // negative.
                        ReturnTextBox.SelectionStart = tempSelectionStart - 1 < 0 ? 0 : tempSelectionStart - 1;
                    }
                }
                else
                {
                    if (s_InputBox._inputType == InputType.AngleAndDistance)
                    {
                        // The first character is replaced rather than prefixed, treating it as the
                        // '+' from the template.
                        ReturnTextBox.Text = "-" + ReturnTextBox.Text.Substring(1);
                        ReturnTextBox.SelectionStart = tempSelectionStart;
                    }
                    else
                    {
                        // Number example: "12" with the caret at 2 becomes "-12" with the caret at
                        // 3; pressing again gives "12" with the caret back at 2.
                        ReturnTextBox.Text = "-" + ReturnTextBox.Text;
                        ReturnTextBox.SelectionStart = tempSelectionStart + 1;
                    }
                }
            }
            ReturnTextBox.Focus();
        }
        #endregion



        # region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyInputBox));
            this.CaptionLabel = new System.Windows.Forms.Label();
            this.ReturnTextBox = new System.Windows.Forms.TextBox();
            this.checkBoxSystem = new System.Windows.Forms.CheckBox();
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.buttonOkay = new QUADATIAButton(this.components);
            this.buttonCancel = new QUADATIAButton(this.components);
            this.buttonCE = new QUADATIAButton(this.components);
            this.keyboard = new Keyboard();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CaptionLabel
            // 
            resources.ApplyResources(this.CaptionLabel, "CaptionLabel");
            this.CaptionLabel.Name = "CaptionLabel";
            // 
            // ReturnTextBox
            // 
            resources.ApplyResources(this.ReturnTextBox, "ReturnTextBox");
            this.ReturnTextBox.Name = "ReturnTextBox";
            this.ReturnTextBox.TextChanged += new System.EventHandler(this.ReturnTextBox_TextChanged);
            // 
            // checkBoxSystem
            // 
            resources.ApplyResources(this.checkBoxSystem, "checkBoxSystem");
            this.checkBoxSystem.Name = "checkBoxSystem";
            this.checkBoxSystem.CheckStateChanged += new System.EventHandler(this.checkBoxSystem_CheckStateChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.buttonOkay);
            this.panelEx1.Controls.Add(this.checkBoxSystem);
            this.panelEx1.Controls.Add(this.buttonCancel);
            this.panelEx1.Controls.Add(this.buttonCE);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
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
            this.keyboard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.keyboard, "keyboard");
            this.keyboard.LandscapeMode = false;
            this.keyboard.Name = "keyboard";
            this.keyboard.NumOnly = false;
            this.keyboard.Type = QUADATIA.UI.Controls.Keyboard.KeyboardType.Alphabet;
            this.keyboard.UpperCase = false;
            this.keyboard.KeyClick += new System.Windows.Forms.KeyPressEventHandler(this.keyboard_KeyClick);
            // 
            // MyInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.keyboard);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.ReturnTextBox);
            this.Controls.Add(this.CaptionLabel);
            this.Name = "MyInputBox";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
