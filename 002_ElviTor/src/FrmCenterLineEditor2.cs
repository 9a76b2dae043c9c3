/*
 * Edits one centre-line section as a dialog. The second constructor loads the section kind, two
 * radius strings, a length and a direction into the controls. The radio-button and checkbox
 * handlers then enable, clear or fill the radius boxes to suit each kind. When OK is pressed, the
 * OK handler copies the controls back into the public fields and sets DialogResult to OK only if
 * the values pass its checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using ElviTor.Properties;

namespace ElviTor
{
	public class frmCenterLineEditor2 : FormEx
	{
		/// <summary>
		/// These public fields hold the values passed to the second constructor. The OK handler
		/// overwrites them, even when it then rejects the input.
		/// </summary>
		public string SectionName;

		public string R1;

		public string R2;

		public string LS;

		public string Direct;

		private IContainer components = null;

		private Label label8;

		private Label label9;

		private Label label3;

		private Label lbDirection;

		private ComboBox comboBoxDirection;

		private CheckBox cbR1;

		private CheckBox cbR2;

		private QUADATIATextBox textBoxR1;

		private QUADATIATextBox textBoxR2;

		private QUADATIATextBox textBoxLS;

		private QUADATIAButton btCancel;

		private QUADATIAButton btOK;

		private Label label6;

		private Label label7;

		private RadioButton rbLine;

		private RadioButton rbCurve;

		private RadioButton rbSpiral;

		private Label label1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCenterLineEditor2));
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			lbDirection = new System.Windows.Forms.Label();
			comboBoxDirection = new System.Windows.Forms.ComboBox();
			cbR1 = new System.Windows.Forms.CheckBox();
			cbR2 = new System.Windows.Forms.CheckBox();
			textBoxR1 = new QUADATIA.UI.Controls.QUADATIATextBox();
			textBoxR2 = new QUADATIA.UI.Controls.QUADATIATextBox();
			textBoxLS = new QUADATIA.UI.Controls.QUADATIATextBox();
			btCancel = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btOK = new QUADATIA.UI.Controls.QUADATIAButton(components);
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			rbLine = new System.Windows.Forms.RadioButton();
			rbCurve = new System.Windows.Forms.RadioButton();
			rbSpiral = new System.Windows.Forms.RadioButton();
			label1 = new System.Windows.Forms.Label();
			SuspendLayout();
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(lbDirection, "lbDirection");
			lbDirection.Name = "lbDirection";
			resources.ApplyResources(comboBoxDirection, "comboBoxDirection");
			comboBoxDirection.Items.Add(resources.GetString("comboBoxDirection.Items"));
			comboBoxDirection.Items.Add(resources.GetString("comboBoxDirection.Items1"));
			comboBoxDirection.Name = "comboBoxDirection";
			resources.ApplyResources(cbR1, "cbR1");
			cbR1.Name = "cbR1";
			// CheckedChanged: Mono raises CheckStateChanged only on a click, not when the code sets Checked.
			cbR1.CheckedChanged += new System.EventHandler(cbR1_CheckStateChanged);
			resources.ApplyResources(cbR2, "cbR2");
			cbR2.Name = "cbR2";
			cbR2.CheckedChanged += new System.EventHandler(cbR2_CheckStateChanged);
			resources.ApplyResources(textBoxR1, "textBoxR1");
			textBoxR1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBoxR1.CaptionText = "";
			textBoxR1.data = 0.0;
			textBoxR1.InputType = QUADATIA.UI.InputType.Int;
			textBoxR1.Name = "textBoxR1";
			textBoxR1.Tag = "0";
			resources.ApplyResources(textBoxR2, "textBoxR2");
			textBoxR2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBoxR2.CaptionText = "";
			textBoxR2.data = 0.0;
			textBoxR2.InputType = QUADATIA.UI.InputType.Int;
			textBoxR2.Name = "textBoxR2";
			textBoxR2.Tag = "0";
			resources.ApplyResources(textBoxLS, "textBoxLS");
			textBoxLS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			textBoxLS.CaptionText = "";
			textBoxLS.data = 0.0;
			textBoxLS.InputType = QUADATIA.UI.InputType.Float;
			textBoxLS.Name = "textBoxLS";
			textBoxLS.Tag = "4";
			resources.ApplyResources(btCancel, "btCancel");
			btCancel.AsSwitch = false;
			btCancel.ButtonBackground = (System.Drawing.Image)resources.GetObject("btCancel.ButtonBackground");
			btCancel.ButtonBorder = true;
			btCancel.ButtonBorderColor = System.Drawing.Color.White;
			btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
			btCancel.ButtonBorderWidth = 1;
			btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btCancel.ButtonTransparanceBackground = true;
			btCancel.Checked = false;
			btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			btCancel.FlatApperance = false;
			btCancel.ForeColor = System.Drawing.Color.White;
			btCancel.Name = "btCancel";
			btCancel.Tag = "0;0;36;36;35;#1caaeb;1;#1caaeb;black;2;";
			btCancel.Click += new System.EventHandler(btCancel_Click);
			resources.ApplyResources(btOK, "btOK");
			btOK.AsSwitch = false;
			btOK.ButtonBackground = (System.Drawing.Image)resources.GetObject("btOK.ButtonBackground");
			btOK.ButtonBorder = true;
			btOK.ButtonBorderColor = System.Drawing.Color.White;
			btOK.ButtonBorderPressedColor = System.Drawing.Color.Black;
			btOK.ButtonBorderWidth = 1;
			btOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
			btOK.ButtonTransparanceBackground = true;
			btOK.Checked = false;
			btOK.DialogResult = System.Windows.Forms.DialogResult.None;
			btOK.FlatApperance = false;
			btOK.ForeColor = System.Drawing.Color.White;
			btOK.Name = "btOK";
			btOK.Tag = "0;0;36;36;35;#1caaeb;1;#1caaeb;black;2;";
			btOK.Click += new System.EventHandler(buttonOK_Click);
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			resources.ApplyResources(rbLine, "rbLine");
			rbLine.Name = "rbLine";
			rbLine.CheckedChanged += new System.EventHandler(rbLine_CheckedChanged);
			resources.ApplyResources(rbCurve, "rbCurve");
			rbCurve.Name = "rbCurve";
			rbCurve.CheckedChanged += new System.EventHandler(rbCurve_CheckedChanged);
			resources.ApplyResources(rbSpiral, "rbSpiral");
			rbSpiral.Name = "rbSpiral";
			rbSpiral.CheckedChanged += new System.EventHandler(rbSpiral_CheckedChanged);
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			ControlBox = false;
			Controls.Add(rbSpiral);
			Controls.Add(rbCurve);
			Controls.Add(rbLine);
			Controls.Add(btCancel);
			Controls.Add(btOK);
			Controls.Add(textBoxR2);
			Controls.Add(textBoxR1);
			Controls.Add(textBoxLS);
			Controls.Add(cbR2);
			Controls.Add(cbR1);
			Controls.Add(comboBoxDirection);
			Controls.Add(lbDirection);
			Controls.Add(label3);
			Controls.Add(label8);
			Controls.Add(label1);
			Controls.Add(label9);
			Controls.Add(label6);
			Controls.Add(label7);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			MaximizeBox = false;
			Name = "frmCenterLineEditor2";
			ResumeLayout(false);
		}

		public frmCenterLineEditor2()
		{
			InitializeComponent();
			// This line fires rbLine_CheckedChanged, which fills both radius boxes with their
			// marker values. Index 0 of the direction box maps to "Right" in the OK handler.
			rbLine.Checked = true;
			comboBoxDirection.SelectedIndex = 0;
		}

		public frmCenterLineEditor2(string iName, string iR1, string iR2, string iLS, string iDirect)
			: this()
		{
			SectionName = iName;
			R1 = iR1;
			R2 = iR2;
			LS = iLS;
			Direct = iDirect;
			// Each QUADATIATextBox's Tag holds an InputType value as an integer string. int.Parse
			// throws if a Tag is not numeric.
			foreach (Control ctr in base.Controls)
			{
				if (ctr is QUADATIATextBox)
				{
					(ctr as QUADATIATextBox).InputType = (InputType)int.Parse(ctr.Tag.ToString());
				}
			}
			// The section kind is set before the radius boxes are filled, because the radio
			// handlers clear those boxes. An unknown name leaves rbLine checked.
			switch (SectionName)
			{
			case "Line":
				rbLine.Checked = true;
				break;
			case "Curve":
				rbCurve.Checked = true;
				break;
			case "Spiral":
				rbSpiral.Checked = true;
				break;
			}
			// The MaxValue marker checks cbR1, whose handler puts the marker into the disabled
			// box. Any other string goes into the box unchanged.
			if (R1 == StringEntity.MaxValue)
			{
				cbR1.Checked = true;
			}
			else
			{
				textBoxR1.Text = R1;
			}
			if (R2 == StringEntity.MaxValue)
			{
				cbR2.Checked = true;
			}
			else
			{
				textBoxR2.Text = R2;
			}
			textBoxLS.Text = LS;
			// Every value other than StringEntity.Right selects index 1, and a null iDirect throws
			// here.
			if (Direct.Equals(StringEntity.Right))
			{
				comboBoxDirection.SelectedIndex = 0;
			}
			else
			{
				comboBoxDirection.SelectedIndex = 1;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (rbLine.Checked)
				{
					SectionName = "Line";
				}
				else if (rbCurve.Checked)
				{
					SectionName = "Curve";
					// A curve has one radius, so R1 is copied into R2: an R1 of "250" also gives
					// R2 "250".
					textBoxR2.Text = textBoxR1.Text;
				}
				else
				{
					SectionName = "Spiral";
				}
				LS = textBoxLS.Text;
				// An empty box becomes the MaxValue marker. Other text is parsed and reformatted,
				// so "250.50" becomes "250.5". Text that cannot be parsed goes to the catch.
				if (textBoxR1.Text == "")
				{
					R1 = StringEntity.MaxValue;
				}
				else
				{
					double num = double.Parse(textBoxR1.Text);
					R1 = num.ToString();
				}
				if (textBoxR2.Text == "")
				{
					R2 = StringEntity.MaxValue;
				}
				else
				{
					double num = double.Parse(textBoxR2.Text);
					R2 = num.ToString();
				}
				Direct = ((comboBoxDirection.SelectedIndex != 0) ? "Left" : "Right");
				// The dialog stays open unless both radius boxes hold text and textBoxLS.data is
				// above zero.
				if (textBoxR1.Text.Length == 0 || textBoxR2.Text.Length == 0 || textBoxLS.data <= 0.0)
				{
					MessageBox.Show(Resources.Msg_InvalidInput, Resources.Msg_Title_Warning);
				}
				else
				{
					base.DialogResult = DialogResult.OK;
				}
			}
			catch
			{
				MessageBox.Show(Resources.Msg_InvalidInput);
			}
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}

		private void cbR1_CheckStateChanged(object sender, EventArgs e)
		{
			// When checked, the box shows the marker and is locked. When unchecked, the box is
			// cleared and takes Float input.
			if (cbR1.Checked)
			{
				textBoxR1.InputType = InputType.Int;
				textBoxR1.Text = StringEntity.MaxValue;
				textBoxR1.Enabled = false;
			}
			else
			{
				textBoxR1.InputType = InputType.Float;
				textBoxR1.Text = "";
				textBoxR1.Enabled = true;
			}
		}

		private void cbR2_CheckStateChanged(object sender, EventArgs e)
		{
			if (cbR2.Checked)
			{
				textBoxR2.InputType = InputType.Int;
				// This writes IntMaxValue into the box, not MaxValue.
				textBoxR2.Text = StringEntity.IntMaxValue;
				textBoxR2.Enabled = false;
			}
			else
			{
				textBoxR2.InputType = InputType.Float;
				textBoxR2.Text = "";
				textBoxR2.Enabled = true;
			}
		}

		private void rbLine_CheckedChanged(object sender, EventArgs e)
		{
			// A line uses both radius markers and hides the direction controls. Even so, the OK
			// handler still reads Direct from the combo box.
			cbR1.Enabled = false;
			cbR1.Checked = true;
			textBoxR1.Text = StringEntity.MaxValue;
			textBoxR1.Enabled = false;
			cbR2.Enabled = false;
			cbR2.Checked = true;
			textBoxR2.Text = StringEntity.IntMaxValue;
			textBoxR2.Enabled = false;
			comboBoxDirection.Enabled = false;
			comboBoxDirection.Visible = false;
			lbDirection.Visible = false;
		}

		private void rbCurve_CheckedChanged(object sender, EventArgs e)
		{
			cbR1.Enabled = true;
			cbR1.Checked = false;
			textBoxR1.Text = "";
			textBoxR1.Enabled = true;
			comboBoxDirection.Enabled = true;
			comboBoxDirection.Visible = true;
			lbDirection.Visible = true;
			// R2 stays empty and disabled because the OK handler copies R1 into it.
			cbR2.Enabled = false;
			cbR2.Checked = false;
			textBoxR2.InputType = InputType.Int;
			textBoxR2.Text = "";
			textBoxR2.Enabled = false;
		}

		private void rbSpiral_CheckedChanged(object sender, EventArgs e)
		{
			cbR1.Enabled = true;
			cbR1.Checked = false;
			textBoxR1.Text = "";
			textBoxR1.Enabled = true;
			comboBoxDirection.Enabled = true;
			comboBoxDirection.Visible = true;
			lbDirection.Visible = true;
			// A spiral has two radius boxes, each of which can be edited or set to its marker.
			cbR2.Enabled = true;
			cbR2.Checked = false;
			textBoxR2.InputType = InputType.Float;
			textBoxR2.Text = "";
			textBoxR2.Enabled = true;
		}

		protected override void RegistAccelerator()
		{
			// Enter runs the OK handler and Escape runs the Cancel handler.
			AddKey(btOK, Keys.Return, buttonOK_Click);
			AddKey(btCancel, Keys.Escape, btCancel_Click);
		}
	}
}
