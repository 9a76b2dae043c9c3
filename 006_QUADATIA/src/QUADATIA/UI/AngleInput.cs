namespace QUADATIA.UI
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Attaches to a TextBox through Regist and keeps its text an angle in degrees, minutes and
    /// seconds, "+123°04′05.67″". The first character is the sign slot that the input boxes flip;
    /// every part may be left out while typing ("+12°3" is 12°03′).
    /// </summary>
    public class AngleInput
    {
        private static readonly Regex AnglePattern = new Regex(
            "^([+-]?)([0-9]{0,3})(?:°([0-5]?[0-9])?(?:′((?:[0-5]?[0-9])?(?:[.][0-9]*)?)″?)?)?$");

        private double _radian;
        private string _text = string.Empty;
        private TextBox _host;

        /// <summary>
        /// Reads an angle written as above; false when the text is none.
        /// </summary>
        private static bool TryParse(string s, out double radian)
        {
            radian = 0.0;
            Match match = AnglePattern.Match(s);
            if (!match.Success)
            {
                return false;
            }
            double degree = Part(match.Groups[2].Value) + Part(match.Groups[3].Value) / 60.0 + Part(match.Groups[4].Value) / 3600.0;
            radian = degree * Math.PI / 180.0;
            if (match.Groups[1].Value == "-")
            {
                radian = -radian;
            }
            return true;
        }

        private static double Part(string s)
        {
            return (s.Length == 0 || s == ".") ? 0.0 : double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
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
            string text = this._host.Text;
            int start = this._host.SelectionStart;
            // A sign key sets the sign slot wherever the caret is.
            if ((e.KeyChar == '+') || (e.KeyChar == '-'))
            {
                if ((text.Length > 0) && ((text[0] == '+') || (text[0] == '-')))
                {
                    this._host.Text = e.KeyChar.ToString() + text.Substring(1);
                }
                else
                {
                    this._host.Text = e.KeyChar.ToString() + text;
                    start++;
                }
                this._host.SelectionStart = start;
                e.Handled = true;
                return;
            }
            // The text as it would read after this key, typed over the selection.
            string candidate = text.Substring(0, start) + e.KeyChar.ToString() + text.Substring(start + this._host.SelectionLength);
            if (!AnglePattern.IsMatch(candidate))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reads the angle back after every key and puts back the last angle if the text is none.
        /// </summary>
        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            double radian;
            if (TryParse(this._host.Text, out radian))
            {
                this._text = this._host.Text;
                this._radian = radian;
            }
            else
            {
                this._host.Text = this._text;
            }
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

        public double Radian
        {
            get
            {
                return this._radian;
            }
            set
            {
                this._radian = value;
                // Rounded to hundredths of a second before it is split, so 30° never shows as
                // 29°59′60.00″.
                long hundredths = (long)Math.Round(Math.Abs(value) * 180.0 / Math.PI * 360000.0);
                this._text = (value < 0 ? "-" : "+") + (hundredths / 360000).ToString() + "°"
                    + (hundredths / 6000 % 60).ToString("00") + "′" + (hundredths % 6000 / 100.0).ToString("00.00") + "″";
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }

        /// <summary>
        /// Text that is no angle is dropped; empty text stays empty and counts as 0.
        /// </summary>
        public string strText
        {
            get
            {
                return this._text;
            }
            set
            {
                double radian;
                if ((value != null) && TryParse(value, out radian))
                {
                    this._text = value;
                    this._radian = radian;
                }
                else
                {
                    this._text = string.Empty;
                    this._radian = 0.0;
                }
                if (this._host != null)
                {
                    this._host.Text = this._text;
                }
            }
        }
    }
}
