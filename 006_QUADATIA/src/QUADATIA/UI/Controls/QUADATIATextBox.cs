/*
 * Extends TextBox with an input mode chosen through InputType. Five helper objects are created up
 * front, and changing the mode unregisters all of them and registers only the matching one on this
 * box; the plain Text mode registers none. The data, Text, Sign, Max and Min members then dispatch
 * on the mode, reading or writing the active helper, or the box's own text in Text mode. A
 * mouse-up reassigns the text, so it passes through the active helper again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.UI.Controls
{
	/// <summary>
	/// Summary description for QUADATIAText.
	/// </summary>
	public class QUADATIATextBox : TextBox
	{
		private System.ComponentModel.IContainer components;

		private InputType _inputType;

		/// <summary>
		/// One helper per mode, all created eagerly and kept for the box's lifetime; at most one is
		/// registered at a time.
		/// </summary>
		private AngleInput _angleInput=new AngleInput();
		private LatitudeInput _latitudeInput=new LatitudeInput();
		private LongitudeInput _longitudeInput=new LongitudeInput();
		private NumberInput _numbericInput=new NumberInput();
		private IntNumberInput _intInput=new IntNumberInput();

		private string _captionText=string.Empty;

		#region Initialize

		//DLL Constructor:
		public QUADATIATextBox()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion 
		[DefaultValue("")]
		public string CaptionText
		{
			get
			{
				return this._captionText;
			}
			set
			{
				this._captionText=value;
			}
		}

		public InputType InputType
		{
			get
			{
				return this._inputType;
			}
			set
			{
				// An unchanged value returns early, so the active helper is not unregistered and
				// registered again.
				if(this._inputType==value)
				{
					return;
				}
				this._inputType=value;
				// Every helper is unregistered before the new one is registered, so no earlier
				// mode stays attached.
				this._angleInput.UnRegist(); 
				this._latitudeInput.UnRegist(); 
				this._longitudeInput.UnRegist();
				this._numbericInput.UnRegist();
				this._intInput.UnRegist();
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
						this._angleInput.Regist(this);
						break;
					case QUADATIA.UI.InputType.Latitude:
						this._latitudeInput.Regist(this);
						break;
					case QUADATIA.UI.InputType.Longitude:
						this._longitudeInput.Regist(this);
						break;
					case QUADATIA.UI.InputType.Numeric:
						this._numbericInput.Regist(this);
						break;
					case QUADATIA.UI.InputType.Int:
						this._intInput.Regist(this);
						break;
				} 
			}
		}

		public double data
		{
			get
			{ 
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
						return this._angleInput.Radian;
					case QUADATIA.UI.InputType.Latitude:
						return this._latitudeInput.latRadian;
					case QUADATIA.UI.InputType.Longitude:
						return this._longitudeInput.longRadian;
					case QUADATIA.UI.InputType.Numeric:
						return this._numbericInput.Number;
					case QUADATIA.UI.InputType.Int:
						return this._intInput.Number;
					case QUADATIA.UI.InputType.Text:
					default:
						// Text mode parses only plain decimals, using the invariant culture, so
						// '.' is the separator whatever the locale: "-12.5" gives -12.5 and "3."
						// gives 3, while ".5", "1e3" or "1,5" fail the pattern and give 0.0.
						if(Regex.Match(this.Text,"^[+-]?[0-9]+[.]?[0-9]*$").Success)
						{
							return double.Parse(this.Text, System.Globalization.CultureInfo.InvariantCulture);
						}
						break;
				} 
				return 0.0;
			}
			set
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
						this._angleInput.Radian=value;
						break;
					case QUADATIA.UI.InputType.Latitude:
						this._latitudeInput.latRadian=value;
						break;
					case QUADATIA.UI.InputType.Longitude:
						this._longitudeInput.longRadian=value;
						break;
					case QUADATIA.UI.InputType.Numeric:
						this._numbericInput.Number=value;
						break;
					case QUADATIA.UI.InputType.Int:
						// The cast truncates toward zero: 3.9 stores 3 and -3.9 stores -3.
						this._intInput.Number=(int)value;
						break;
					// In Text mode the value is discarded, and only the invalidate runs.
					case QUADATIA.UI.InputType.Text:
						break;
				}
				this.Invalidate();
			}
		}
		/// <summary>
		/// Declared with new, so the routing below applies only through a QUADATIATextBox
		/// reference, while a TextBox reference reaches base.Text directly; the getter always
		/// returns the displayed text.
		/// </summary>
		public new string Text
		{
			get 
			{
				return base.Text;
			}
			set
			{
				// In an input mode the value goes to the helper's strText instead of straight into
				// the box.
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
						this._angleInput.strText=value;
						break;
					case QUADATIA.UI.InputType.Latitude:
						this._latitudeInput.strText=value;
						break;
					case QUADATIA.UI.InputType.Longitude:
						this._longitudeInput.strText=value;
						break;
					case QUADATIA.UI.InputType.Numeric:
						this._numbericInput.strText=value;
						break;
					case QUADATIA.UI.InputType.Int:
						this._intInput.strText=value;
						break;
					case QUADATIA.UI.InputType.Text:
					default:
						base.Text=value;
						break;
				} 
			}
		}
		
		public bool Sign
		{
			get
			{
				// Only Int mode has a settable sign; every other mode reports true.
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
						return true;
					case QUADATIA.UI.InputType.Int:
						return this._intInput.sign;
					case QUADATIA.UI.InputType.Text:
					default:
						break;
				} 
				return true;				
			}
			set
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
						break;
					case QUADATIA.UI.InputType.Int:
						this._intInput.sign=value;
						break;
					case QUADATIA.UI.InputType.Text:
						break;
				} 
			}
		}
		public double Max
		{
			get
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
						// Non-integer modes report double.MaxValue.
						return double.MaxValue;
					case QUADATIA.UI.InputType.Int:
						return this._intInput.maxvalue;
					case QUADATIA.UI.InputType.Text:
					default:
						break;
				} 
				return 0.0;
			}
			set
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
					// Every numeric mode stores the limit in the int helper, truncated to an int.
					case QUADATIA.UI.InputType.Int:
						this._intInput.maxvalue=(int)value;
						break;
					case QUADATIA.UI.InputType.Text:
						break;
				} 
			}
		}
		public double Min
		{
			get
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
					case QUADATIA.UI.InputType.Int:
						// Every numeric mode reads the limit from the int helper; Text mode gives
						// 0.
						return this._intInput.minvalue;
					case QUADATIA.UI.InputType.Text:
					default:
						break;
				} 
				return 0.0;
			}
			set
			{
				switch(this._inputType)
				{ 
					case QUADATIA.UI.InputType.Angle:
					case QUADATIA.UI.InputType.Latitude:
					case QUADATIA.UI.InputType.Longitude:
					case QUADATIA.UI.InputType.Numeric:
					case QUADATIA.UI.InputType.Int:
						this._intInput.minvalue=(int)value;
						break;
					case QUADATIA.UI.InputType.Text:
						break;
				} 
			}
		}

		#region Event overrides:
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Selecting all on focus lets typing replace the whole value.
			this.SelectAll();
		}

		// Needed to get Text sanitized:
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The getter returns base.Text and the setter hands that text to the active helper, so
			// typed or pasted text passes through it again; in Text mode this is a plain
			// reassignment.
			Text = Text;
			base.OnMouseUp (e);
		}
		#endregion 
	}
}
