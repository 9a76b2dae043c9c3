namespace QUADATIA.UI
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Attaches to a TextBox through Regist and filters its keystrokes so the text stays a decimal
    /// number: an optional sign, digits and at most one point.
    /// </summary>
    public class NumberInput
    {
        private double _number;
        private string _text = string.Empty;
        private TextBox _host;

        /// <summary>
        /// True for a whole number or for one being typed ("", "-", "12.").
        /// </summary>
        public bool CheckValid(string s)
        {
            return Regex.IsMatch(s, "^[+-]?[0-9]*[.]?[0-9]*$");
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._host.ReadOnly)
            {
                e.Handled = true;
                return;
            }
            // Backspace, Ctrl+V, Ctrl+X and Ctrl+C pass; KeyUp rechecks the text afterwards.
            if ((e.KeyChar == '\b') || (e.KeyChar == '\x0016') || (e.KeyChar == '\x0018') || (e.KeyChar == '\x0003'))
            {
                return;
            }
            // The text as it would read after this key, typed over the selection.
            string text = this._host.Text.Substring(0, this._host.SelectionStart) + e.KeyChar.ToString()
                + this._host.Text.Substring(this._host.SelectionStart + this._host.SelectionLength);
            if (!this.CheckValid(text))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reads the number back after every key and replaces text that is no number.
        /// </summary>
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.CheckValid(this._host.Text))
            {
                this._host.Text = this._text;
                return;
            }
            this._text = this._host.Text;
            this._number = ParseNumber(this._text);
        }

        private static double ParseNumber(string s)
        {
            double number;
            return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0.0;
        }

        public void Regist(TextBox hostTextbox)
        {
            this._host = hostTextbox;
            this.strText = this._host.Text;
            this._host.KeyPress += new KeyPressEventHandler(this._host_KeyPress);
            this._host.KeyUp += new KeyEventHandler(this._host_KeyUp);
        }

        public void UnRegist()
        {
            if (this._host != null)
            {
                this._host.KeyPress -= new KeyPressEventHandler(this._host_KeyPress);
                this._host.KeyUp -= new KeyEventHandler(this._host_KeyUp);
                this._host = null;
            }
        }

        public double Number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
                this._text = value.ToString("0.##########");
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }

        /// <summary>
        /// Text that is no number is dropped; empty text stays empty and counts as 0.
        /// </summary>
        public string strText
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = ((value != null) && this.CheckValid(value)) ? value : string.Empty;
                this._number = ParseNumber(this._text);
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }
    }
}
