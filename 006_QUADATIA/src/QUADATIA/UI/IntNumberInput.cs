/*
 * Restricts a TextBox to whole numbers between minvalue and maxvalue. Regist hooks two handlers.
 * KeyPress rejects a keystroke when the text it would produce fails CheckValid. KeyUp replaces any
 * invalid result with a fixed string, which catches text that skipped the KeyPress check, such as
 * a paste. Number and strText keep _number and _text in step and write the result back to the
 * attached box when one is registered.
 */
namespace QUADATIA.UI
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class IntNumberInput
    {
        private int _number;
        private string _text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1f6);
        private TextBox _host;
        /// <summary>
        /// Inclusive bounds used by CheckValid and the Number setter; the defaults span the full
        /// int range.
        /// </summary>
        public int maxvalue = 0x7fffffff;
        public int minvalue = -2147483648;
        public bool sign = true;

        /// <summary>
        /// A string passes only if it matches the pattern, parses as an int and lies within the
        /// bounds; a value beyond the int range fails the parse and returns false.
        /// </summary>
        public bool CheckValid(string s)
        {
            bool flag;
            if (!Regex.IsMatch(s, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1dc)))
            {
                return false;
            }
            int num = this.minvalue;
            try
            {
                num = int.Parse(s);
            }
            catch
            {
                return false;
            }
            if (num < this.minvalue)
            {
                flag = false;
            }
            else
            {
                flag = num <= this.maxvalue;
            }
            return flag;
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string text;
                if (this._host.ReadOnly)
                {
                    // A read-only box accepts no typed characters.
                    e.Handled = true;
                    return;
                }
                // Backspace and the ASCII control codes for Ctrl+V, Ctrl+X and Ctrl+C (0x16, 0x18,
                // 0x03) pass unchecked; pasted text is checked later in KeyUp.
                if ((e.KeyChar == '\b') || (e.KeyChar == '\x0016'))
                {
                    return;
                }
                if (e.KeyChar == '\x0018')
                {
                    return;
                }
                if (e.KeyChar == '\x0003')
                {
                    return;
                }
                // Any other character must appear in the allowed-character string, or the key is
                // swallowed.
                if (SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1b4).IndexOf(e.KeyChar) == -1)
                {
                    e.Handled = true;
                    return;
                }
                // Builds the text as it would read after the key: the part before the selection,
                // the new character, then the part after the selection. Example: "12" with the
                // caret after the 1 and key 5 gives "152".
                text = string.Empty;
                if (this._host.Text.Length > 0)
                {
                    text = this._host.Text.Substring(0, this._host.SelectionStart);
                }
                text = text + e.KeyChar.ToString();
                if ((this._host.SelectionStart + this._host.SelectionLength) < this._host.Text.Length)
                {
                    text = text + this._host.Text.Substring(this._host.SelectionStart + this._host.SelectionLength);
                }
                if (!this.CheckValid(text))
                {
                    e.Handled = true;
                }
            }
            catch
            {
                // On any exception the box is reset to a fixed string.
                this._host.Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1d0);
            }
        }

        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs after every key release, so text that bypassed KeyPress is still checked.
            if (!this.CheckValid(this._host.Text))
            {
                this._host.Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1d6);
            }
        }

        public void Regist(TextBox hostTextbox)
        {
            this._host = hostTextbox;
            // Pushes the box's current text through strText, which validates it, sets _number and
            // writes the result back to the box.
            this.strText = this._host.Text;
            this._host.KeyPress += new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp += new KeyEventHandler(this._host_KeyUp);
        }

        public void UnRegist()
        {
            if (this._host != null)
            {
                // Removing a freshly created delegate works because delegates for the same method
                // and target compare equal.
                this._host.KeyPress -= new KeyPressEventHandler(this._host_KeyPress);
                this._host.KeyUp -= new KeyEventHandler(this._host_KeyUp);
                this._host = null;
            }
        }

        public int Number
        {
            get
            {
                return this._number;
            }
            set
            {
                // Out-of-range values are replaced by minvalue, not by the nearer bound: with
                // bounds 0 to 10, setting 15 stores 0.
                if ((value < this.minvalue) || (value > this.maxvalue))
                {
                    this._number = this.minvalue;
                }
                else
                {
                    this._number = value;
                }
                this._text = this._number.ToString();
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }

        public string strText
        {
            get
            {
                return this._text;
            }
            set
            {
                // Empty, invalid and valid input each leave a string in _text; _number is then
                // parsed from it, with minvalue used if parsing fails.
                if ((value == null) || (value.Length == 0))
                {
                    this._text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1a8);
                }
                else if (this.CheckValid(value))
                {
                    this._text = value;
                }
                else
                {
                    this._text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(0x1ae);
                }
                try
                {
                    this._number = int.Parse(this._text);
                }
                catch
                {
                    this._number = this.minvalue;
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }
    }
}
