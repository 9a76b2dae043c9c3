/*
 * Binds one TextBox to a latitude kept in three forms at once: radians, signed degrees with north
 * positive, and fifteen-character text in the layout DD:MM:SS.fffffH. Each property setter derives
 * the other two forms from the one it is given and, once a box is registered, writes the text into
 * that box. Regist caps the box at fifteen characters, normalises its current text through strText
 * and attaches three key handlers. KeyDown and KeyPress keep typing in overwrite mode inside the
 * fixed layout, and KeyUp parses the box text back into the numeric fields. UnRegist detaches the
 * handlers and lifts the cap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.UI
{
    /// <summary>
    /// 纬度输入框的工具类
    /// </summary>
    /// <example>
    /// 不作为控件使用输入框时，直接把输入框交给本类的对象监视处理即可
    /// 作为已有输入框的一个关联逻辑处理，方便纬度的输入和输出操作
    /// 数据的使用读写，直接调用，latRadian(弧度浮点型) 或者 latAngle(角度浮点型) 即可
    /// latRadian 取值 -1.57 to +1.57
    /// latAngle 取值 -90 to +90
    /// <code>
    /// private LatitudeInput ipA = new LatitudeInput();
    /// 
    /// ipA.Regist(textbox1);  // 注册控制，接管控件中的输入处理
    /// 
    /// double pData = 90.0;   
    /// ipA.latAngle = pData ;      // 此句执行将使控件中显示一个有效的纬度
    ///                             // 好处是LatitudeInput 数据和 控件显示同时改变
    /// textbox1.Text = ipA.strText ;  // 方便 控件显示文本的使用
    /// 
    /// pData = ipA.latAngle ;      // 读取当前的纬度值 浮点型
    /// 
    /// </code>
    /// </example>
    public class LatitudeInput
    {
        double _latRad = 0.0;   // 弧度浮点型 范围在 -π / 2 to π / 2
        double _latAng = 0.0;   // 角度浮点型 范围在 -90 to 90
        /// <summary>
        /// The default text is fifteen characters long, the same length that Regist sets as the
        /// box's MaxLength.
        /// </summary>
        string _text = "00:00:00.00000N"; // 控件显示文本
        /// <summary>
        /// _host is null until Regist and again after UnRegist. In that state the setters only
        /// update the fields, apart from the strText case that reads MaxLength.
        /// </summary>
        TextBox _host;

        #region 属性访问器

        public double latRadian
        {
            get 
            {
                return _latRad;
            }
            // Values outside -π/2 to π/2 are shifted by whole multiples of π until they fit. For
            // example, 2.0 becomes about -1.1416 and is then shown with S.
            set 
            {
                // 约束纬度区间
                for (; value > Math.PI / 2;     value -= Math.PI) ;
                for (; value < (-Math.PI / 2);  value += Math.PI) ;

                _latRad = value;
                // The extra 1e-9 degree, away from zero, lifts results such as 29.999999999999996
                // just above 30, so the truncation below gives 30:0:... rather than 29:59:59.99....
                // The getter returns this nudged value.
                _latAng = _latRad * 180.0 / Math.PI + (_latRad < 0 ? -1 : 1)/Math.Pow(10,9) ;

                // Degrees, minutes and seconds come from the magnitude, and the sign is carried
                // only by the letter. About 45.5125° gives d 45, m 30 (truncated from 30.75) and s
                // 45.0, so the text reads 45:30:45.00000N.
                double Lat = _latAng;
                if (_latAng < 0)
                    Lat = (0 - _latAng);

                int d = (int)Lat;
                int m = (int)((Lat - d) * 60);
                double s = (Lat - d - (m / 60.0))* 3600.0;
                
                // The text takes the box layout DD:MM:SS.fffffH, so 5°3′ shows as "05:03:...".
                if (value < 0)
                    _text = d.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00.00000") + "S";
                else
                    _text = d.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00.00000") + "N";

                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
        }

        public double latAngle
        {
            get 
            {
                return _latAng;
            }
            set 
            {
                // Out-of-range degrees throw here instead of being folded as in the radian setter.
                // No 1e-9 is added, so the getter returns exactly the value that was set.
                if ((value > 90.0) || (value < -90.0)) // 纬度约束
                    throw new Exception(" Invalid Latitude Parameter ");

                _latAng = value;
                _latRad = value * Math.PI / 180.0;


                double Lat = value;
                if (value < 0)
                    Lat = (0 - value);

                // -30.25 gives Lat 30.25, d 30, m 15 and s 0, producing 30:15:00.00000S; 90
                // produces 90:00:00.00000N.
                int d = (int)Lat;
                int m = (int)((Lat - d) * 60);
                double s = (Lat - d - (m / 60.0)) * 3600.0;

                if (value < 0)
                    _text = d.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00.00000") + "S";
                else
                    _text = d.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00.00000") + "N";

                if (_host != null)
                {
                    _host.Text = _text;
                }
            }
        }

        public string strText
        {
            get 
            {
                return _text;
            }
            set 
            {
                // 从主机文本框内获取初始数值
                if (value == null || value.Length == 0)
                {
                    // Null or empty text resets all three forms to zero north.
                    _text = "00:00:00.00000N";
                    _latAng = 0.0;
                    _latRad = 0.0;
                }
                else
                {
                    // Normalising rules: the string is cut to the box length, a leading 1, 2 or 3
                    // is dropped, and a missing letter is added (E after a leading 3, otherwise
                    // N).
                    // Text already in the box layout DD:MM:SS.fffffH is taken as it is.
                    Regex r = new Regex("^[0-9][0-9]:[0-5][0-9]:[0-5][0-9][.][0-9]{5}[NSEW]$");
                    // This if governs the whole if/else that follows, so normalising runs only for
                    // text not already in the layout. The length test reads _host.MaxLength, so
                    // such text throws NullReferenceException unless a box is registered.
                    if (!r.IsMatch(value))
                    if (value.Length >= _host.MaxLength)
                    {
                        if (value.Substring(value.Length-1).Equals("N") ||
                            value.Substring(value.Length - 1).Equals("S") ||
                            value.Substring(value.Length - 1).Equals("E") ||
                            value.Substring(value.Length - 1).Equals("W"))
                        {
                            if (value.Substring(0, 1).Equals("1") ||
                                value.Substring(0, 1).Equals("2") ||
                                value.Substring(0, 1).Equals("3"))
                            {
                                // With MaxLength 15, 145:30:45.00000N keeps its last letter, loses
                                // the leading 1 and keeps 14 characters, giving 45:30:45.00000N.
                                value = value.Substring(1, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                            }
                            else
                            {
                                // Other long text keeps its first 14 characters plus its last, so
                                // 45:30:45.000009N becomes 45:30:45.00000N.
                                value = value.Substring(0, _host.MaxLength - 1) + value.Substring(value.Length - 1);
                            }
                        }
                        else
                        {
                            if (value.Substring(0, 1).Equals("1") || value.Substring(0, 1).Equals("2"))
                                value = value.Substring(1, _host.MaxLength - 1) + "N";
                            else
                                if (value.Substring(0, 1).Equals("3"))
                                    value = value.Substring(1, _host.MaxLength - 1) + "E";
                                else
                                    value = value.Substring(0, _host.MaxLength - 1) + "N";
                        }
                    }
                    else
                    {
                        // Shorter text keeps its digits: 45:30:45.00000 typed without a letter
                        // becomes 45:30:45.00000N, which then parses as 45.5125° north.
                        if (value.Substring(value.Length - 1).Equals("N") ||
                            value.Substring(value.Length - 1).Equals("S") ||
                            value.Substring(value.Length - 1).Equals("E") ||
                            value.Substring(value.Length - 1).Equals("W"))
                        {
                            if (value.Substring(0, 1).Equals("1") ||
                                value.Substring(0, 1).Equals("2") ||
                                value.Substring(0, 1).Equals("3"))
                            {
                                value = value.Substring(1);
                            }
                        }
                        else
                            if (value.Substring(0, 1).Equals("1") || value.Substring(0, 1).Equals("2"))
                                value = value.Substring(1) + "N";
                            else
                                if (value.Substring(0, 1).Equals("3"))
                                    value = value.Substring(1) + "E";
                                else
                                    value = value + "N";
                    }

                    // Accepted text is the box layout, e.g. "45:30:45.00000N". Anything else resets to
                    // zero north.
                    // Trim removes only colons at either end, so inner colons still split the
                    // fields.
                    string temp = value.Substring(0, value.Length - 1).Trim(new char[] { ':' });

                    // Parsing follows only if the normalised text fits the layout, which admits E
                    // and W as well as N and S.
                    if (r.IsMatch(value))
                    {
                        string[] mid = new string[3];
                        mid = temp.Split(':');
                        double Dd, Mm, Ss;
                        switch (mid.Length)
                        {
                            case 3:
                                Dd = double.Parse(mid[0]);
                                Mm = double.Parse(mid[1]);
                                Ss = double.Parse(mid[2]);
                                break;
                            case 2:
                                Dd = double.Parse(mid[0]);
                                Mm = double.Parse(mid[1]);
                                Ss = 0;
                                break;
                            case 1:
                                Dd = double.Parse(mid[0]);
                                Mm = 0;
                                Ss = 0;
                                break;
                            default:
                                Dd = 0;
                                Mm = 0;
                                Ss = 0;
                                break;
                        }
        
                        // The rebuilt text keeps whichever letter was accepted, E or W included.
                        _text = Dd.ToString("00") + ":" + Mm.ToString("00") + ":" + Ss.ToString("00.00000") + value.Substring(value.Length - 1);
        
                        // 45:30:45.00000S gives 45.5125°, about 0.7943 rad, and both are then
                        // negated. Any letter other than S leaves the value positive.
                        _latAng = Dd + (Mm / 60) + (Ss / 3600);
                        _latRad = (_latAng / 180) * Math.PI;
        
                        if (value.Substring(value.Length - 1).Equals("S"))
                        {
                            _latAng = 0 - _latAng;
                            _latRad = 0 - _latRad;
                        }
                    }
                    else
                    {
                        _text = "00:00:00.00000N";
                        _latAng = 0;
                        _latRad = 0;
                    }
                }

                if (_host != null)
                {
                    // The normalised text replaces whatever the box held, so both registering and
                    // assigning leave the box showing the layout form.
                    _host.Text = _text;
                }
            }
        }

        #endregion // end of 属性访问器 


        /// <summary>
        /// 把外面的文本输入控件拿到这里处理
        /// </summary>
        /// <param name="hostTextbox"></param> 外部的文本输入控件
        public void Regist(TextBox hostTextbox)
        {
            _host = hostTextbox;
            // Fifteen is the length of the DD:MM:SS.fffffH layout, and the key handlers rely on it
            // to place the letter at position 14.
            _host.MaxLength = 15;
            // Must run after MaxLength is set, because the strText setter reads MaxLength when it
            // normalises text. It also writes the result back into the box.
            this.strText = _host.Text;

            #region 窗口事件

            _host.KeyDown += (_host_KeyDown);
            _host.KeyPress += (_host_KeyPress);
            _host.KeyUp += (_host_KeyUp);

            #endregion 
        }

        /// <summary>
        /// 退出对外部输入空间的监视
        /// 断绝联系，监视器不再执行任何动作
        /// </summary>
        public void UnRegist()
        {
            // Calling this with no box registered does nothing.
            if (_host == null)
                return;

            _host.KeyDown -= (_host_KeyDown);
            _host.KeyPress -= (_host_KeyPress);
            _host.KeyUp -= (_host_KeyUp);

            // 32767 is the TextBox default MaxLength; restoring it lets the box take free text
            // again.
            _host.MaxLength = 32767;
            _host = null;
        }

        #region 输入框(textbox)事件处理模块

        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes any modifier keys in its string form, so only an unmodified Delete
            // matches.
            if (e.KeyData.ToString() == "Delete")
            {
                // 阻止 delete 键
                e.Handled = true;
            }
        }

        private void _host_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_host.ReadOnly) 
            {
                // A read-only box swallows every character, including codes 22 and 3.
                e.Handled = true;
                return ;
            }

            // Character codes 22 and 3 leave without Handled being set, so the box processes them
            // itself.
            if (((int)e.KeyChar) == 22 || (int)e.KeyChar == 3)
                return;

            if (_host.SelectionLength > 0)
            {

                // Collapsing any selection makes typing overwrite one position instead of
                // replacing the selected span.
                _host.SelectionLength = 0;
            } 

            string Temp = _host.Text;
            int Location = _host.SelectionStart;     // 光标的初始位置

            if ((int)e.KeyChar != 8)   // back space 删除
            {
                if (Char.IsNumber(e.KeyChar) )   // 输入是数字时
                {
                    // Digits are handled here only before the letter at position 14.
                    if (Location < (_host.MaxLength - 1))   //已经到达最后一个字符了，就是不可编辑状态了
                    {
                        // Positions 2, 5 and 8 hold the two colons and the dot, so the caret skips
                        // over them to the next digit.
                        if (Location == 2 || Location == 5 || Location == 8)    // 判断是不是分割符号
                            Location++;

                        // xx is the text as it would read with the digit overwriting the character
                        // at Location. Caret 3 in 45:30:45.00000N with key 7 gives
                        // 45:70:45.00000N, which breaks the minutes rule and is swallowed.
                        string xx = Temp.Substring(0, Location) + e.KeyChar.ToString() + Temp.Substring(Location + 1);
                        Regex r = new Regex("^[0-9][0-9]:[0-5][0-9]:[0-5][0-9][.][0-9]{5}(N|S|E|W)$");
                        if (r.IsMatch(xx) != true)
                        {
                            Regex rr = new Regex("^(4|5|6|7|8|9)(0|1|2|3|4|5|6|7|8|9)(0|1|2|3|4|5|6|7|8|9):(0|1|2|3|4|5|6|7|8|9)(0|1|2|3|4|5|6|7|8|9):(0|1|2|3|4|5|6|7|8|9)(0|1|2|3|4|5|6|7|8|9)[.](0|1|2|3|4|5|6|7|8|9)(N|S|E|W)$");
                            // A rejected candidate is written back only if it matches rr, with a
                            // leading 0 added and the caret placed after it. The key is swallowed
                            // either way.
                            if (rr.IsMatch(xx))
                            {
                                _host.Text = "0" + xx;
                                _host.SelectionStart = 1;                   
                            }
                            e.Handled = true;
                            return;
                        }

                        // For an accepted digit, the character at Location is removed and the key
                        // is left unhandled, so the box inserts the typed digit in its place and
                        // the length stays fifteen.
                        Temp = Temp.Remove(Location, 1);    // 删除光标所在位置的字符
                        _host.Text = Temp;
                        _host.SelectionStart = Location;   // 定位光标

                        return;
                    } // end of < 最大长度
                } // end of 判断输入是否为数字
                else // 判断输入是否为 NSEW
                {
                    // Only lowercase n, s, e and w at the final position are handled here; each
                    // replaces the old letter in upper case. Other characters fall through without
                    // Handled being set.
                    if (Location == (_host.MaxLength - 1)) // 最后一个字符位置
                    {
                        if (e.KeyChar.ToString().Equals("n") ||
                            e.KeyChar.ToString().Equals("s") ||
                            e.KeyChar.ToString().Equals("e") ||
                            e.KeyChar.ToString().Equals("w"))
                        {
                            _host.Text = Temp.Substring(0, Location) + e.KeyChar.ToString().ToUpper();
                            _host.SelectionStart = Location + 1;

                            e.Handled = true;

                            return;
                        }
                    }  
                }
            }  // end of 普通输入
            else 
            { 
                // 控制back space 输入
                if (Location == _host.MaxLength)
                {
                    // 光标在最后一个字符上
                    _host.SelectionStart = _host.MaxLength - 1;
                    // Swallowing this backspace keeps the hemisphere letter from being erased.
                    e.Handled = true;
                    return;
                }

                if (Location > 0)
                {
                    // Just after a separator, Location moves onto that separator, so the digit
                    // before it is the one zeroed: caret 3 turns 45:30:45.00000N into
                    // 40:30:45.00000N.
                    if (Location == 3)
                    {
                        Location = 2;
                    }
                    else if (Location == 6)
                    {
                        Location = 5;
                    }
                    else if (Location == 9)
                    {
                        Location = 8;
                    }                        

                    // A 0 is inserted at Location and the key is left unhandled, so the box's own
                    // backspace removes the character before the caret. That position becomes 0
                    // and the length stays fifteen: caret 4 in 45:30:45.00000N gives
                    // 45:00:45.00000N.
                    Temp = Temp.Insert(Location, "0");

                    _host.Text = Temp;                    
                    _host.SelectionStart = Location;
                }
            }
        }

        private void _host_KeyUp(object sender, KeyEventArgs e)
        {
            // Re-reads the box after every key. The text needs three colon-separated numeric parts
            // and a trailing letter. Otherwise _text and the box reset to zero north.
            _text = _host.Text;

            double Dd, Mm, Ss;
            string[] mid = new string[3];

            // Dropping the last character before the split removes the letter; an empty box yields
            // no parts and therefore resets.
            mid = _text.Length > 0 ? _text.Substring(0, _text.Length - 1).Split(':') : new string[0];

            if (mid.Length != 3 || !double.TryParse(mid[0], out Dd) || !double.TryParse(mid[1], out Mm) || !double.TryParse(mid[2], out Ss))
            {
                Ss = Mm = Dd = 0.0;
                _text = "00:00:00.00000N"; 
                _host.Text = _text;
            }

            // Ranges and the letter are not checked, and _text keeps the box text as typed.
            // 45:30:45.00000W reads as +45.5125, because only a final S makes the value negative.
            _latAng = Dd + (Mm / 60) + (Ss / 3600);
            _latRad = (_latAng / 180) * Math.PI;

            // After a reset, _text holds the default, so the text is never empty at this point.
            if (_text.Substring(_text.Length - 1).Equals("S"))
            {
                //北纬为正//            
                _latAng = 0 - _latAng;
                _latRad = 0 - _latRad;
            }
        }


        #endregion


        /// <summary>
        /// Creates a converter with no box. Until Regist is called, only the fields change.
        /// </summary>
        public LatitudeInput()
        {
        }
    }
}
