/*
 * Implements a calculator dialog. Digit, point and sign keys build the operand string _in and show
 * it in tbResult, and tbResult_TextChanged parses each numeric display into resultRecord, the
 * operand that Calculate reads. Binary operator keys store the pending operator in functionRecord
 * and keep the running total in result; a second operator or the equals key calls GetResult, which
 * runs Calculate and shows the total. Square root, square and reciprocal apply at once to the
 * displayed number. Boolean flags shared by every handler track the last key, and isWrong holds an
 * error until CE calls Initial.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElviTor
{
    /// <summary>
    /// 计算器
    /// </summary>
    public class frmCalculater : QUADATIA.UI.Controls.FormEx
    {
        //字符计数
        private int keyFunctioncounter, keyFuncPressdownNums;
        //字符集合
        private char[] numKeyCollection;
        /// <summary>
        /// Calculate switches on these exact strings, so changing an entry here breaks that match.
        /// The handlers use indices 0 to 3 for the binary operators, 4 for "1/x", 5 for "sqrt" and
        /// 8 for "square".
        /// </summary>
        private string[] functionKeyCollection;
        //计算结果
        private double result, resultRecord;
        //运算符
        private string keyRecord, functionRecord;
        //输入字符
        private string _in;
        //是否曾经按过功能键
        private bool isHavefunction;
        /// <summary>
        /// True once a digit has been entered since the last operator. A second operator evaluates
        /// the pending operation only when this is set.
        /// </summary>
        private bool isHaveNum;
        /// <summary>
        /// True while the display holds a finished result from equals or a unary key. The next
        /// digit then clears everything through btCE_Click, backspace and equals are ignored, and
        /// the sign key also negates result.
        /// </summary>
        private bool isHaveCal;
        /// <summary>
        /// Error latch set by every catch block and by the division-by-zero and negative-root
        /// checks. Only Initial clears it, so after an error nothing but CE and OK has an effect.
        /// </summary>
        private bool isWrong;
        /// <summary>
        /// Operator, unary and equals keys do nothing until a number key has been pressed since the
        /// last clear.
        /// </summary>
        private bool firstNumkeyDown;
        /// <summary>
        /// Set when a point is appended while result still equals the displayed value, which
        /// happens right after a result is shown. The next operator then takes the edited display
        /// as its left operand instead of the old total.
        /// </summary>
        private bool isUpdateResult;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private QUADATIA.UI.Controls.QUADATIAButton bt1;
        private QUADATIA.UI.Controls.QUADATIAButton bt2;
        private QUADATIA.UI.Controls.QUADATIAButton bt7;
        private QUADATIA.UI.Controls.QUADATIAButton bt8;
        private QUADATIA.UI.Controls.QUADATIAButton bt9;
        private QUADATIA.UI.Controls.QUADATIAButton bt4;
        private QUADATIA.UI.Controls.QUADATIAButton bt5;
        private QUADATIA.UI.Controls.QUADATIAButton bt6;
        private QUADATIA.UI.Controls.QUADATIAButton bt3;
        private QUADATIA.UI.Controls.QUADATIAButton btPoint;
        private QUADATIA.UI.Controls.QUADATIAButton btPlusAndMinus;
        private QUADATIA.UI.Controls.QUADATIAButton bt0;
        private QUADATIA.UI.Controls.QUADATIAButton btSquare;
        private QUADATIA.UI.Controls.QUADATIAButton btMultiply;
        private QUADATIA.UI.Controls.QUADATIAButton btSubtract;
        private QUADATIA.UI.Controls.QUADATIAButton btSqrt;
        private QUADATIA.UI.Controls.QUADATIAButton btDivide;
        private QUADATIA.UI.Controls.QUADATIAButton btAdd;
        private QUADATIA.UI.Controls.QUADATIAButton btBackSpace;
        private QUADATIA.UI.Controls.QUADATIAButton btEqual;
        private QUADATIA.UI.Controls.QUADATIAButton btReciprocal;
        private QUADATIA.UI.Controls.QUADATIAButton btCE;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private QUADATIA.UI.Controls.QUADATIATextBox tbResult;
        private QUADATIA.UI.Controls.QUADATIAButton btOK;

        public frmCalculater()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the resource layout for the given name, then the shared button style, and
        /// attaches the handler. Each key group shares one handler, which tells keys apart by
        /// comparing sender with the fields.
        /// </summary>
        private void SetupButton(QUADATIA.UI.Controls.QUADATIAButton button, string name, System.ComponentModel.ComponentResourceManager resources, EventHandler click)
        {
            resources.ApplyResources(button, name);
            button.AsSwitch = false;
            button.BackColor = System.Drawing.Color.White;
            button.ButtonBackground = null;
            button.ButtonBorder = true;
            button.ButtonBorderColor = System.Drawing.Color.Empty;
            button.ButtonBorderPressedColor = System.Drawing.Color.DeepSkyBlue;
            button.ButtonBorderWidth = 2;
            button.ButtonPressedColor = System.Drawing.Color.Cyan;
            button.ButtonTransparanceBackground = false;
            button.Checked = false;
            button.DialogResult = System.Windows.Forms.DialogResult.None;
            button.FlatApperance = false;
            button.ForeColor = System.Drawing.Color.Red;
            button.Name = name;
            button.Click += click;
        }

        /// <summary>
        /// Creates the controls, styles them and adds them to the form. Digits, point and sign go
        /// to btNumber_Click; +, -, * and / go to btFunction_Click; square, root and reciprocal go
        /// to btResult_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalculater));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.bt1 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt2 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt7 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt8 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt9 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt4 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt5 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt6 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt3 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPoint = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btPlusAndMinus = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.bt0 = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSquare = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btMultiply = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSubtract = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSqrt = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btDivide = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btAdd = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btBackSpace = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btEqual = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btReciprocal = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCE = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbResult = new QUADATIA.UI.Controls.QUADATIATextBox();
            this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // 数字、功能键
            // 
            SetupButton(this.bt1, "bt1", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt2, "bt2", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt7, "bt7", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt8, "bt8", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt9, "bt9", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt4, "bt4", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt5, "bt5", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt6, "bt6", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt3, "bt3", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.btPoint, "btPoint", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.btPlusAndMinus, "btPlusAndMinus", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.bt0, "bt0", resources, new System.EventHandler(this.btNumber_Click));
            SetupButton(this.btSquare, "btSquare", resources, new System.EventHandler(this.btResult_Click));
            SetupButton(this.btMultiply, "btMultiply", resources, new System.EventHandler(this.btFunction_Click));
            SetupButton(this.btSubtract, "btSubtract", resources, new System.EventHandler(this.btFunction_Click));
            SetupButton(this.btSqrt, "btSqrt", resources, new System.EventHandler(this.btResult_Click));
            SetupButton(this.btDivide, "btDivide", resources, new System.EventHandler(this.btFunction_Click));
            SetupButton(this.btAdd, "btAdd", resources, new System.EventHandler(this.btFunction_Click));
            SetupButton(this.btBackSpace, "btBackSpace", resources, new System.EventHandler(this.btBackSpace_Click));
            SetupButton(this.btEqual, "btEqual", resources, new System.EventHandler(this.btEqual_Click));
            SetupButton(this.btReciprocal, "btReciprocal", resources, new System.EventHandler(this.btResult_Click));
            SetupButton(this.btCE, "btCE", resources, new System.EventHandler(this.btCE_Click));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbResult
            // 
            resources.ApplyResources(this.tbResult, "tbResult");
            this.tbResult.CaptionText = "";
            this.tbResult.data = 0D;
            this.tbResult.InputType = QUADATIA.UI.InputType.Text;
            this.tbResult.Max = 0D;
            this.tbResult.Min = 0D;
            this.tbResult.Name = "tbResult";
            this.tbResult.Sign = true;
            this.tbResult.TextChanged += new System.EventHandler(this.tbResult_TextChanged);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.AsSwitch = false;
            this.btOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btOK.ButtonBackground")));
            this.btOK.ButtonBorder = true;
            this.btOK.ButtonBorderColor = System.Drawing.Color.White;
            this.btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btOK.ButtonBorderWidth = 1;
            this.btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btOK.ButtonTransparanceBackground = true;
            this.btOK.Checked = false;
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.FlatApperance = false;
            this.btOK.ForeColor = System.Drawing.Color.White;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // frmCalculater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.bt1);
            this.Controls.Add(this.bt2);
            this.Controls.Add(this.bt7);
            this.Controls.Add(this.bt8);
            this.Controls.Add(this.bt9);
            this.Controls.Add(this.bt4);
            this.Controls.Add(this.bt5);
            this.Controls.Add(this.bt6);
            this.Controls.Add(this.bt3);
            this.Controls.Add(this.btPoint);
            this.Controls.Add(this.btPlusAndMinus);
            this.Controls.Add(this.bt0);
            this.Controls.Add(this.btSquare);
            this.Controls.Add(this.btMultiply);
            this.Controls.Add(this.btSubtract);
            this.Controls.Add(this.btSqrt);
            this.Controls.Add(this.btDivide);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btBackSpace);
            this.Controls.Add(this.btEqual);
            this.Controls.Add(this.btReciprocal);
            this.Controls.Add(this.btCE);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "frmCalculater";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The key tables must exist before any click handler indexes them, so they are filled
        /// here, then Initial resets the calculation state.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            //计数归零，存储
            numKeyCollection = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-'};
            functionKeyCollection = new string[]
                                        {"+", "-", "*", "/",
                                            "1/x", "sqrt", "sin", "cos", "square", "sqrt"
                                        };
            Initial();
        }

        // 初始化
        private void Initial()
        {
            // Returns every field to the state of a fresh calculator with "0" as the input. It
            // does not touch the display, so btCE_Click sets tbResult itself.
            result = 0;
            resultRecord = 0;
            keyRecord = string.Empty;
            functionRecord = string.Empty;
            _in = "0";
            isHavefunction = isHaveNum = isHaveCal = firstNumkeyDown = isUpdateResult = isWrong = false;
            keyFunctioncounter = keyFuncPressdownNums = 0;
        }
        #region click
        // 数字
        private void btNumber_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (isWrong)
                {
                    return;
                }
                //判断按数字之前是否有按过功能键
                if (isHavefunction)
                {
                    // An operator was the last key, so the digit starts a new operand. Setting the
                    // display to "0" also zeroes resultRecord through TextChanged and sends the
                    // key into the replace branch below.
                    _in = "";
                    this.tbResult.Text = "0";
                }
                // After a result, a new digit starts from scratch. The sign and point keys skip
                // this so they edit the shown result instead.
                if (isHaveCal && sender != btPlusAndMinus && sender != btPoint)
                {
                    this.btCE_Click(sender, e);
                }

                if (sender == this.bt0)
                {
                    keyRecord = numKeyCollection[0].ToString();
                }
                else if (sender == this.bt1)
                {
                    keyRecord = numKeyCollection[1].ToString();
                }
                else if (sender == this.bt2)
                {
                    keyRecord = numKeyCollection[2].ToString();
                }
                else if (sender == this.bt3)
                {
                    keyRecord = numKeyCollection[3].ToString();
                }
                else if (sender == this.bt4)
                {
                    keyRecord = numKeyCollection[4].ToString();
                }
                else if (sender == this.bt5)
                {
                    keyRecord = numKeyCollection[5].ToString();
                }
                else if (sender == this.bt6)
                {
                    keyRecord = numKeyCollection[6].ToString();
                }
                else if (sender == this.bt7)
                {
                    keyRecord = numKeyCollection[7].ToString();
                }
                else if (sender == this.bt8)
                {
                    keyRecord = numKeyCollection[8].ToString();
                }
                else if (sender == this.bt9)
                {
                    keyRecord = numKeyCollection[9].ToString();
                }
                else if (sender == this.btPoint)
                {
                    keyRecord = numKeyCollection[10].ToString();
                }
                else if (sender == this.btPlusAndMinus)
                {
                    // _in is empty straight after an operator (the display shows 0) and a lone
                    // "-" after backspace; these, like 0, have no sign to change.
                    double shown;
                    double.TryParse(_in, out shown);
                    if (shown > 0)
                    {
                        keyRecord = numKeyCollection[11].ToString();
                    }
                    else if (shown < 0)
                    {
                        keyRecord = "+";
                    }
                    else
                    {
                        keyRecord = string.Empty;
                    }
                }

                // A display of "0" means a fresh start or a new operand, so the key replaces the
                // text instead of being appended: "0" then "5" gives "5", and "." gives "0.".
                // Pressing 0 here changes nothing.
                if (this.tbResult.Text != "0")
                {
                    if (keyRecord == "-")
                    {
                        if (_in.Length >= 1)
                        {
                            _in = _in.Insert(0, keyRecord);
                        }
                        // While a result is on display, result equals the shown number. Negating
                        // it keeps the two in step: with 15 shown, ± then + 3 = gives -12, not 18.
                        if (isHaveCal)
                        {
                            result = -1 * result;
                        }
                    }
                    else if (keyRecord == "+")
                    {
                        _in = _in.Substring(1, _in.Length - 1);
                        if (isHaveCal)
                        {
                            result = -1 * result;
                        }
                    }
                    else if (keyRecord == ".")
                    {
                        if (_in.IndexOf('.') == -1)
                        {
                            _in = _in.Insert(_in.Length, keyRecord);
                            // With a result shown (say 5), pressing "." makes "5." and sets the
                            // flag. Typing 2 and then + uses 5.2, not 5, as the left operand.
                            if (Math.Abs(result - resultRecord) < 1e-7)
                            {
                                isUpdateResult = true;
                            }
                        }
                    }
                    else
                    {
                        _in = _in.Insert(_in.Length, keyRecord);//记录按下的num索引串
                    }
                }
                else if (keyRecord !="0" )
                {
                    if (keyRecord != ".")
                        _in = keyRecord;

                    else
                        _in = "0" + keyRecord;
                }
                // _in is empty only when 0 or the sign key is pressed straight after an operator. It
                // goes back to "0" without touching the display.
                if (_in != "")
                    this.tbResult.Text = _in;//输出到结果框中
                else _in = "0";
                // The digit leaves operator and result mode. firstNumkeyDown unlocks the operator,
                // unary and equals keys.
                isHavefunction = false;
                isHaveNum = true;
                isHaveCal = false;
                this.firstNumkeyDown = true;//当按下的键是数字时 为true
            }
            catch (Exception)
            {
                // Any exception latches the error state; the message text makes TextChanged set
                // resultRecord to 0.
                isWrong = true;
                this.tbResult.Text = "Something Wrong";
            }
        }

        //功能键
        private void btFunction_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (isWrong)
                {
                    return;
                }
                // Operators are ignored until a number has been typed since the last clear.
                if (!this.firstNumkeyDown)
                {
                    return;
                }
                isHaveCal = false;
                keyFunctioncounter++;
                // keyFunctioncounter is reset only by Initial, so only the first operator after a
                // clear seeds result from the displayed number. Later operators keep result as the
                // running total.
                if (keyFunctioncounter == 1)//第一次按下的按键附值到result中
                {
                    result = this.resultRecord;
                }
                keyFuncPressdownNums++;
                // Chained operators evaluate the pending one first: in 12 + 3 *, the * key
                // computes 15 and shows it. Two operators in a row with no digit between only swap
                // the operator, so 12 + * 3 = gives 36.
                if (keyFuncPressdownNums > 1 && isHaveNum)
                {
                    this.GetResult();
                }

                if (sender == this.btAdd)
                {
                    functionRecord = functionKeyCollection[0];
                }
                else if (sender == this.btSubtract)
                {
                    functionRecord = functionKeyCollection[1];
                }
                else if (sender == this.btMultiply)
                {
                    functionRecord = functionKeyCollection[2];
                }
                else if (sender == this.btDivide)
                {
                    functionRecord = functionKeyCollection[3];
                }
                isHavefunction = true;
                isHaveNum = false;
                // This runs after any pending evaluation above, so the edited display becomes
                // result.
                if (isUpdateResult == true)
                {
                    this.result = resultRecord;
                    isUpdateResult = false;
                }
            }
            catch (Exception)
            {
                isWrong = true;
                this.tbResult.Text = "Something Wrong";
            }
        }

        //结果
        private void btResult_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (isWrong)
                {
                    return;
                }
                if (!this.firstNumkeyDown)
                {
                    return;
                }
                isHaveCal = false;

                if (sender == this.btSqrt)
                {
                    functionRecord = functionKeyCollection[5];
                }
                else if (sender == this.btSquare)
                {
                    functionRecord = functionKeyCollection[8];
                }
                else if (sender == this.btReciprocal)
                {
                    functionRecord = functionKeyCollection[4];
                }

                // Calculate applies the unary operation to resultRecord and shows the value
                // itself. The new functionRecord replaces any pending binary operator, so 12 + 9
                // sqrt shows 3.
                this.Calculate();
                // Reset so that a later equals with no new operator treats the shown number as the
                // result.
                keyFuncPressdownNums = 0;
                if (isUpdateResult == true)
                {
                    isUpdateResult = false;
                }
            }
            catch (Exception)
            {
                isWrong = true;
                this.tbResult.Text = "Something Wrong";
            }
        }

        //等号
        private void btEqual_Click(object sender, System.EventArgs e)
        {
            // isHaveCal makes repeated presses of equals do nothing.
            if (isWrong || isHaveCal)
            {
                return;
            }
            if (!firstNumkeyDown)
            {
                return;
            }
            // With no operator since the last clear or finished result, the number shown is the result.
            if (this.keyFuncPressdownNums == 0)
            {
                // Without this, a leftover unary operator would run again. For example, 9 sqrt
                // shows 3, ± makes -3, and then = would take the root of -3; instead result simply
                // becomes -3.
                this.functionRecord = string.Empty;
            }
            // For 12 + 3 =, result is 12 and resultRecord is 3, so Calculate gives 15 and
            // GetResult shows it.
            this.GetResult();
            this.keyFuncPressdownNums = 0;
            this.isHaveCal = true;
        }

        //退格
        private void btBackSpace_Click(object sender, System.EventArgs e)
        {
            try
            {
                // After a result or an error, backspace has no effect.
                if (this.isHaveCal || isWrong)
                {
                    return;
                }
                // "123" becomes "12". A single character, including a lone "-", becomes "0". A
                // display of "-" parses to 0 in TextChanged.
                if (this._in.Length > 1)
                {
                    _in = _in.Substring(0, _in.Length - 1);
                    this.tbResult.Text = _in;
                }
                else
                {
                    this.tbResult.Text = this._in = "0";
                }
            }
            catch (Exception)
            {
                this.isWrong = true;
                this.tbResult.Text = "Something Wrong";
            }
        }

        //清空
        private void btCE_Click(object sender, System.EventArgs e)
        {
            // Setting the display first zeroes resultRecord through TextChanged; Initial then
            // resets the rest.
            this.tbResult.Text = "0";
            this.Initial();
        }

        #endregion

        //计算
        private void Calculate()
        {
            try
            {
                // The binary cases combine the running result with the displayed operand
                // resultRecord and leave the display to GetResult. The unary cases show their own
                // value and set isHaveCal.
                switch (functionRecord)
                {
                    case "+":
                        result += resultRecord;
                        break;

                    case "-":
                        result -= resultRecord;
                        break;

                    case "*":
                        result *= resultRecord;
                        break;

                    case "/":
                        if (resultRecord != 0)
                        {
                            result /= resultRecord;
                        }
                        else
                        {
                            // The message fails to parse, so TextChanged sets resultRecord to 0,
                            // and isWrong stops GetResult from overwriting the message.
                            this.tbResult.Text = "Not for 0";
                            isWrong = true;
                        }
                        break;

                    case "sqrt":
                        if (resultRecord >= 0)
                        {
                            result = Math.Sqrt(resultRecord);
                            this.tbResult.Text = _in = result.ToString();
                            this.isHaveCal = true;

                        }
                        else
                        {
                            // A negative operand shows an error message and latches isWrong.
                            this.tbResult.Text = "不能为负值";
                            this.isWrong = true;
                        }
                        break;
                    case "square":
                        result = resultRecord * resultRecord;
                        this.tbResult.Text = _in = result.ToString();
                        this.isHaveCal = true;
                        break;
                    case "1/x":
                        result = 1 / resultRecord;
                        this.tbResult.Text = _in = result.ToString();
                        this.isHaveCal = true;
                        break;
                    case "sin":
                        result = Math.Sin(resultRecord);
                        this.tbResult.Text = _in = result.ToString();
                        this.isHaveCal = true;
                        break;
                    case "cos":
                        result = Math.Cos(resultRecord);
                        this.tbResult.Text = _in = result.ToString();
                        this.isHaveCal = true;
                        break;
                    // An empty functionRecord, as equals sets with no pending operator, just takes
                    // the displayed number as the result.
                    default:
                        result = resultRecord;
                        break;
                }
            }
            catch (Exception)
            {
                isWrong = true;
                this.tbResult.Text = "Something Wrong";
            }
        }

        //当前点击等号或者一种计算结束
        private void GetResult()
        {
            this.Calculate();
            // If Calculate reported an error, its message stays on the display.
            if (!isWrong)
            {
                this.tbResult.Text = _in = result.ToString();
            }
        }

        // 结果文本框的内容发生改变时
        private void tbResult_TextChanged(object sender, System.EventArgs e)
        {
            // Every numeric text shown in tbResult is parsed into resultRecord here, so operands
            // reach Calculate through the display rather than through _in. The two signed-zero
            // forms leave resultRecord at its last value; a message such as "Not for 0" sets it to 0.
            if (this.tbResult.Text != "十 0" && this.tbResult.Text != " - 0")
                double.TryParse(this.tbResult.Text, out resultRecord);
        }

        // 确认
        private void btOK_Click(object sender, EventArgs e)
        {
            // Closes the dialog with an OK result for the caller that opened it.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
