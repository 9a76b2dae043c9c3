/*
 * Binds to a TextBox and keeps a longitude in three linked forms: display text, degrees and
 * radians. Setting longRadian or longAngle splits the value into degrees, minutes and seconds and
 * formats the text. Setting strText normalizes and parses text and recomputes both angles. Regist
 * fixes the box at 16 characters, loads its text through strText and hooks the key events: typing
 * overwrites characters in place, and KeyUp re-parses the box text into the angles. Each setter
 * writes _host.Text only when a box is bound, but the non-empty branch of strText reads
 * _host.MaxLength and so expects Regist to have run.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace QUADATIA.UI
{
	/// <summary>
	/// 本类为一个特殊格式TextBox控件提供后台支持,为
	/// 编辑方便对于与本类 Regist 的控件不允许移动光标,
	/// 光标只能随经纬度的编辑规则(当前WGS84椭球中的输入方式)移动,并检查输入的合法性
	/// 控件仅适用于坐标系改变，椭球参数改变等要求调用此类时。
	/// 控件不支持换行、不支持回车
	/// </summary>
	public class LongitudeInput
	{
		#region 接口定义和说明
		/// <summary>
		/// Display text, kept in step with _longAngle and _longRad by every setter and by KeyUp.
		/// </summary>
		string _text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2614); // 保存要显示的文本

		/// <summary>
		/// 经纬度的弧度值
		/// </summary>
		public double longRadian
		{
			get { return _longRad; }
			set
			{
				// Whole turns are added or removed until the value lies in [-pi, pi]; 4 rad
				// becomes about -2.283 rad.
				while (value > Math.PI)
					value -= (2 * Math.PI);

				while (value < -Math.PI)
					value += (2 * Math.PI);

				_longRad = value;

				// The ±1e-9 degree nudge away from zero stops truncation from falling one unit
				// short when the conversion lands just below a whole value; 29.9999999999 would
				// otherwise split into 29 degrees 59 minutes.
				_longAngle = _longRad * 180 / Math.PI + (_longRad < 0 ? -1e-9 : 1e-9);

				double d = _longAngle;

				if (_longAngle < 0)
					d = -_longAngle;

				// With d = 30.5125, degree is 30, minute is (int)30.75 = 30, and second is 0.0125
				// * 3600 = 45.
				int degree = (int)d;
				int minute = (int)((d - degree) * 60);
				double second = (d - degree - minute / 60.0) * 3600;

				// Negative and non-negative values are formatted with separate looked-up strings;
				// the sign itself is never printed from the number, since d is the absolute value.
				if (value < 0)
					_text = degree.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1022)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1032) + minute.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1038)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1046) + second.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1052)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1072);
				else
					_text = degree.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1078)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1088) + minute.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1094)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1102) + second.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1108)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1128);

				if (_host != null)
				{
					_host.Text = _text;
				}
			}


		}

		/// <summary>
		/// 经纬度角度值
		/// </summary>
		public double longAngle
		{
			get
			{
				return _longAngle;
			}
			set
			{
				// Out-of-range degrees throw here, whereas longRadian wraps instead; neither range
				// check nor nudge is applied when strText or KeyUp sets the angle.
				if (value > 180 || value < -180)
					throw new Exception(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1134));

				_longAngle = value;
				_longRad = value * Math.PI / 180;

				double d = value;

				if (value < 0)
					d = -value;

				int degree = (int)d;
				int minute = (int)((d - degree) * 60);
				double second = (d - degree - minute / 60.0) * 3600;

				if (value < 0)
					_text = degree.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1196)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1204) + minute.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1210)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1218) + second.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1224)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1244);
				else
					_text = degree.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1250)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1258) + minute.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1264)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1272) + second.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1278)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1298);

				if (_host != null)
				{
					_host.Text = _text;
				}

			}
		}

		/// <summary>
		/// 本控件要显示的字符串或用户编辑的字符串
		/// </summary>
		public string strText
		{
			get
			{
				return _text;
			}
			set
			{
				// Null or empty input resets the text to a looked-up default and both angles to
				// zero.
				if (value == null || value.Length == 0)
				{
					_text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1304);
					_longAngle = 0;
					_longRad = 0;
				}
				else
				{
					// Text at or over MaxLength (16 once registered) is cut back to MaxLength. It
					// drops either the first character or the character before the last, and
					// either keeps the last character or replaces it with a looked-up suffix; a
					// 17-character value becomes 15 kept characters plus one final one.
					if (value.Length >= _host.MaxLength)//光标超出某绑定控件设置的长度时，恰好处于正负“_”,“-”,“+”
					{
						if (value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1340)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1346)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1352)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1358)))
                        {
							if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1364)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1370)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1376)))
							{
								value = value.Substring(1, _host.MaxLength - 1) + value.Substring(value.Length - 1);//去掉控件前面的“_”,“-”,“+”
							}
							else
							{
								value = value.Substring(0, _host.MaxLength - 1) + value.Substring(value.Length - 1);//去掉控件后面的“_”,“-”,“+”
							}

						}
						else if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1382)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1388)))
						{
							value = value.Substring(1, _host.MaxLength - 1) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1394);
						}
						else if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1400)))
						{
							value = value.Substring(1, _host.MaxLength - 1) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1406);
						}
						else
						{
							value = value.Substring(0, _host.MaxLength - 1) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1412);
						}
					}
					else if (value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1418)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1424)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1430)) || value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1436)))
                    {
						// Below MaxLength, a value that already ends in one of the four looked-up
						// characters only loses a leading looked-up character. Other values get a
						// suffix appended, moved from the front when one of the three looked-up
						// leading characters is present.
						if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1442)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1448)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1454)))
						{
							value = value.Substring(1);//去掉控件前面的“_”,“-”,“+”
						}
                     }
					else if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1460)) || value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1466)))
					{
						value = value.Substring(1) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1472);
                    }
					else if (value.Substring(0, 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1478)))
                    {
						value = value.Substring(1) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1484);
					}
					else
					{
						value += SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1490);
                    }  

					Regex reg=new Regex(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1496));

					// Every branch above leaves a final character that is treated as the suffix,
					// so it is cut off before the numbers are split.
					string text = value.Substring(0, value.Length - 1);
					// Separators at either end are trimmed so that they do not yield empty fields
					// in Split.
					string str = text.Trim(new char[] { ':' });

					double Digree, Min, Sec;

					// The pattern is tested on the whole value, suffix included; a non-matching
					// value resets the text and both angles.
					if (reg.IsMatch(value))
                    {
						string[] strSp = new string[3];
						strSp = str.Split(':');
						int length = strSp.Length;
						// Three fields are degrees, minutes and seconds; two omit the seconds, one
						// omits both; any other count gives zero.
						switch (length)
						{
							case 3:
								Digree = double.Parse(strSp[0]);
								Min = double.Parse(strSp[1]);
								Sec = double.Parse(strSp[2]);
								break;
							case 2:
								Digree = double.Parse(strSp[0]);
								Min = double.Parse(strSp[1]);
								Sec = 0;
								break;
							case 1:
								Digree = double.Parse(strSp[0]);
								Min = 0;
								Sec = 0;
								break;
							default:
								Digree = 0;
								Min = 0;
								Sec = 0;
								break;
						}

					    // The text is rebuilt from the parsed numbers with looked-up formats, and
					    // the value's own final character is put back on the end.
					    _text = Digree.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1944)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1954) + Min.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1960)) + SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1968) + Sec.ToString(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1974)) + value.Substring(value.Length - 1);


						// For 120:30:36 this gives 120 + 0.5 + 0.01 = 120.51 degrees.
						_longAngle = Digree + Min / 60 + Sec / 3600;
						_longRad = _longAngle / 180 * Math.PI;

						// One looked-up final character marks a negative longitude, and both
						// angles are negated together.
						if (value.Substring(value.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(1994)))
                        {
							_longAngle = -_longAngle;
							_longRad = -_longRad;
						}

					}
					else
					{
						_text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2000);
						_longAngle=0;
						_longRad=0;
                    }
				}

				if (_host != null)
				{
					_host.Text = _text;
				}
			}
		}
		#endregion


		/// <summary>
		/// 将本对象绑定到TexBox控件,编辑方式限制在经纬度的输入方式
		/// </summary>
		/// <param name="hostTextbox"></param>
		public void Regist(TextBox hostTextbox)
		{
			_host = hostTextbox;
			// The key handlers rely on this fixed width: separators at indexes 3, 6 and 9, and the
			// final symbol at index 15.
			_host.MaxLength = 16;
			// Loading the box text through strText after MaxLength is set means it is normalized
			// against 16 characters.
			this.strText = _host.Text;

			_host.KeyDown += new KeyEventHandler(_host_KeyDown);
            _host.KeyPress += new KeyPressEventHandler(_host_KeyPress);
            _host.KeyUp += new KeyEventHandler(_host_KeyUp);
		}


		/// <summary>
		/// 取消绑定
		/// </summary>
		public void UnRegist()
		{
			if (_host == null)
				return;

			// Removing fresh delegates works because delegates with the same target and method
			// compare equal.
			_host.KeyDown -= new KeyEventHandler(_host_KeyDown);
			_host.KeyPress -= new KeyPressEventHandler(_host_KeyPress);
			_host.KeyUp -= new KeyEventHandler(_host_KeyUp);
            // 32767 is the TextBox default MaxLength, so the box is left unlimited again.
            _host.MaxLength = 32767;
			_host = null;
		}

		#region 封装绑定到TexBox的KeyDown、KeyPress和KeyUp事件

		/// <summary>
		/// 处理编辑显示的相关函数，限制其的光标移动和对删除的控制
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void _host_KeyDown(object sender, KeyEventArgs e)
        {
			// Only Delete is marked handled; every other key passes on to KeyPress.
			if (e.KeyData == (Keys.Delete))//限制delete键
				e.Handled = true;
		}

		/// <summary>
		/// KeyPress事件的函数，处理编辑经纬度时的细节问题
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void _host_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 检查是否只读
			if (_host.ReadOnly)
			{
				// A read-only box swallows every character, including Backspace.
				e.Handled = true;
				return;
			}


			// Ctrl+V (22) and Ctrl+C (3) return without setting Handled, so the TextBox's own
			// paste and copy still run.
			if (e.KeyChar == 22 || e.KeyChar == 3)//ctrl +v或ctrl +c不响应
				return;

			// Dropping the selection makes each keystroke act on one character instead of
			// replacing a range.
			if (_host.SelectionLength > 0)
				_host.SelectionLength = 0;

			string orgText = _host.Text; // 保存TexBox的原始Text
			int DLSloTag = _host.SelectionStart; // 光标所在处

			//不是退格键
			if (e.KeyChar != 8)
			{
				//输入的是数值键
				if (char.IsNumber(e.KeyChar))
				{
					// Digits are accepted only before index 15, which holds the final symbol; a
					// digit typed at 15 or beyond is left to the TextBox.
					if (DLSloTag < _host.MaxLength - 1)//不是输入的最后一位
					{
						// A digit typed on a separator slot lands one place to the right; with the
						// cursor at 3 it is written at 4.
						if (DLSloTag == 3 || DLSloTag == 6 || DLSloTag == 9)					
							DLSloTag++;//跳过分隔符号



						// The candidate text has the typed digit replacing the character at the
						// cursor; it is checked before the box is changed.
						string Txt1 = orgText.Substring(0, DLSloTag) + e.KeyChar.ToString() + orgText.Substring(DLSloTag + 1); // 要编辑的字符串

						Regex reg1 = new Regex(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2036));
						// A rejected candidate is swallowed. If the second pattern matches, the
						// whole text is replaced by a looked-up string with the cursor at 2.
						if (!(reg1.IsMatch(Txt1)))
						{
							Regex reg2 = new Regex(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2484));
							if (reg2.IsMatch(Txt1))
                            {
								_host.Text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2506);
								_host.SelectionStart = 2;
							}
							e.Handled = true;         
						}
						else
						{
							// An accepted digit is not marked handled. Removing the character here
							// lets the TextBox's normal insert put the digit in its place, so the
							// length stays fixed.
							orgText = orgText.Remove(DLSloTag, 1); // 替换前的删除一个字符
							_host.Text = orgText;
							_host.SelectionStart = DLSloTag;
						}

                    }
                }
                //输入的符号
                else if (DLSloTag == _host.MaxLength - 1)
                {
                    // At index 15 only four looked-up characters are taken, upper-cased, as the
                    // final symbol; any other non-digit anywhere is left to the TextBox.
                    if (e.KeyChar.ToString().Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2542)) || e.KeyChar.ToString().Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2548)) || e.KeyChar.ToString().Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2554)) || e.KeyChar.ToString().Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2560)))
                    {
                        _host.Text = orgText.Substring(0, DLSloTag) + e.KeyChar.ToString().ToUpper();
                        _host.SelectionStart = DLSloTag + 1;
                        e.Handled = true;
                    }
                }
            }
			//按下退格键时候的情况
			else 
			{
				// Backspace at the far right only steps the cursor to 15, so the final symbol
				// cannot be erased.
				if (DLSloTag == _host.MaxLength) // 光标在控件最右面
				{
					_host.SelectionStart = _host.MaxLength - 1;
					e.Handled = true;
				}
				else
				{
					//执行退格操作
					if (DLSloTag > 0)
					{
						// A cursor just after a separator moves before it, so 4 becomes 3. A
						// looked-up filler is then inserted at the cursor and the unhandled
						// Backspace removes the character to its left. The net effect is that that
						// character becomes filler, and the length and separator positions do not
						// change.
						if (DLSloTag == 4)
							DLSloTag = 3;
						else if (DLSloTag == 7)
							DLSloTag = 6;
						else if (DLSloTag == 10)
							DLSloTag = 9;
					
						// 退格操作为左面添加一个空格，还是限制光标的

						orgText = orgText.Insert(DLSloTag, SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2566));
						_host.Text = orgText;
						_host.SelectionStart = DLSloTag;
					}
				}
			}	
		}

		/// <summary>
		/// KeyUp事件的函数，限制编辑中的字符
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _host_KeyUp(object sender, KeyEventArgs e)
        {
			// This runs on every key release, including arrows and Ctrl combinations, and always
			// rebuilds both angles from the box text.
			_text = _host.Text;

			double Degre, Mins, Secon;
			string[] strtmp = new string[3];
			// Drops the final symbol before splitting; empty text gives no fields.
			strtmp = _text.Length > 0 ? _text.Substring(0, _text.Length - 1).Split(':') : new string[0];

			// Anything other than exactly three numeric fields resets the text, the box and the angle to zero.
			if (strtmp.Length != 3 || !double.TryParse(strtmp[0], out Degre) || !double.TryParse(strtmp[1], out Mins) || !double.TryParse(strtmp[2], out Secon))
            {
				Degre = Mins = Secon = 0;
				// After the reset the box text and _text match again, so the sign check below
				// reads the reset string.
				_text = SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2572); // 重置
				_host.Text = _text;
            }

			// For 120:30:36 the degrees are 120.51 and the radians about 2.1033.
			_longAngle = Degre + Mins / 60 + Secon / 3600;
			_longRad = _longAngle / 180 * Math.PI;


			// The same looked-up final character that strText treats as negative flips both angles
			// here.
			if (_text.Substring(_text.Length - 1).Equals(SuE2vCbawhOowkovDA.B4eSPuE92vRcdUdF5N.E9VEmTJ6Q(2608)))
            {
				_longAngle = -_longAngle;
				_longRad = -_longRad;
			}
		}
		#endregion

		#region 私有成员
		/// <summary>
		/// _longRad and _longAngle are always written as a pair, by the two angle setters, strText
		/// and KeyUp; _host is null until Regist and again after UnRegist.
		/// </summary>
		private double _longRad;
		private double _longAngle;
		private System.Windows.Forms.TextBox _host;
		#endregion
	}
}
