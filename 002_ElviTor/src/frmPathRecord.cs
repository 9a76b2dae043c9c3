/*
 * Dialog that edits the path-recording settings held in Document.SurveySet: the two paces, point
 * family name, point ID, description and initial speed. The constructor copies the current values
 * into the text boxes. OK validates them and writes them back before closing with OK. Cancel
 * closes with Cancel and writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElviTor.Properties;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public class frmPathRecord : FormEx
	{
		private IContainer components;

		private Label label5;

		private Label label1;

		private Label label3;

		private Label label7;

		private Label label4;

		private Label label8;

		private QUADATIATextBox tbDescription;

		private QUADATIATextBox tbpace;

		private QUADATIATextBox tbPointFamilyName;

		private QUADATIATextBox tbPointID;

		private QUADATIAButton btCancel;

		private QUADATIAButton btOK;

		private Label label2;

		private Label label6;

		private QUADATIATextBox tbSpeed;

		private Label label9;

		private Label label10;

		private Label label11;

		private QUADATIATextBox tbStorePace;

		private Label label12;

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
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElviTor.frmPathRecord));
			label5 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			tbDescription = new QUADATIA.UI.Controls.QUADATIATextBox();
			tbpace = new QUADATIA.UI.Controls.QUADATIATextBox();
			tbPointFamilyName = new QUADATIA.UI.Controls.QUADATIATextBox();
			tbPointID = new QUADATIA.UI.Controls.QUADATIATextBox();
			btCancel = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btOK = new QUADATIA.UI.Controls.QUADATIAButton(components);
			label2 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			tbSpeed = new QUADATIA.UI.Controls.QUADATIATextBox();
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			tbStorePace = new QUADATIA.UI.Controls.QUADATIATextBox();
			label12 = new System.Windows.Forms.Label();
			SuspendLayout();
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			resources.ApplyResources(tbDescription, "tbDescription");
			tbDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbDescription.CaptionText = "";
			tbDescription.data = 0.0;
			tbDescription.InputType = QUADATIA.UI.InputType.Text;
			tbDescription.Max = 0.0;
			tbDescription.Min = 0.0;
			tbDescription.Name = "tbDescription";
			tbDescription.Sign = true;
			tbDescription.Tag = "";
			resources.ApplyResources(tbpace, "tbpace");
			tbpace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbpace.CaptionText = "";
			tbpace.data = 0.0;
			tbpace.InputType = QUADATIA.UI.InputType.Double;
			tbpace.Max = 1.7976931348623157E+308;
			tbpace.Min = -2147483648.0;
			tbpace.Name = "tbpace";
			tbpace.Sign = true;
			tbpace.Tag = "";
			resources.ApplyResources(tbPointFamilyName, "tbPointFamilyName");
			tbPointFamilyName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbPointFamilyName.CaptionText = "";
			tbPointFamilyName.data = 0.0;
			tbPointFamilyName.InputType = QUADATIA.UI.InputType.Text;
			tbPointFamilyName.Max = 0.0;
			tbPointFamilyName.Min = 0.0;
			tbPointFamilyName.Name = "tbPointFamilyName";
			tbPointFamilyName.Sign = true;
			tbPointFamilyName.Tag = "";
			resources.ApplyResources(tbPointID, "tbPointID");
			tbPointID.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbPointID.CaptionText = "";
			tbPointID.data = 0.0;
			tbPointID.InputType = QUADATIA.UI.InputType.Double;
			tbPointID.Max = 1.7976931348623157E+308;
			tbPointID.Min = -2147483648.0;
			tbPointID.Name = "tbPointID";
			tbPointID.Sign = true;
			tbPointID.Tag = "";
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
			btCancel.Tag = "";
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
			btOK.Tag = "";
			btOK.Click += new System.EventHandler(btSave_Click);
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			resources.ApplyResources(tbSpeed, "tbSpeed");
			tbSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbSpeed.CaptionText = "";
			tbSpeed.data = 0.0;
			tbSpeed.InputType = QUADATIA.UI.InputType.Double;
			tbSpeed.Max = 1.7976931348623157E+308;
			tbSpeed.Min = -2147483648.0;
			tbSpeed.Name = "tbSpeed";
			tbSpeed.Sign = true;
			tbSpeed.Tag = "";
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			resources.ApplyResources(label10, "label10");
			label10.Name = "label10";
			resources.ApplyResources(label11, "label11");
			label11.Name = "label11";
			resources.ApplyResources(tbStorePace, "tbStorePace");
			tbStorePace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tbStorePace.CaptionText = "";
			tbStorePace.data = 0.0;
			tbStorePace.InputType = QUADATIA.UI.InputType.Double;
			tbStorePace.Max = 1.7976931348623157E+308;
			tbStorePace.Min = -2147483648.0;
			tbStorePace.Name = "tbStorePace";
			tbStorePace.Sign = true;
			tbStorePace.Tag = "";
			resources.ApplyResources(label12, "label12");
			label12.Name = "label12";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(label2);
			base.Controls.Add(label6);
			base.Controls.Add(btCancel);
			base.Controls.Add(btOK);
			base.Controls.Add(tbPointID);
			base.Controls.Add(tbPointFamilyName);
			base.Controls.Add(tbSpeed);
			base.Controls.Add(tbStorePace);
			base.Controls.Add(tbpace);
			base.Controls.Add(tbDescription);
			base.Controls.Add(label8);
			base.Controls.Add(label3);
			base.Controls.Add(label7);
			base.Controls.Add(label11);
			base.Controls.Add(label10);
			base.Controls.Add(label1);
			base.Controls.Add(label9);
			base.Controls.Add(label4);
			base.Controls.Add(label12);
			base.Controls.Add(label5);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.Name = "frmPathRecord";
			ResumeLayout(false);
		}

		public frmPathRecord()
		{
			InitializeComponent();
			tbpace.Text = Document.SurveySet.PathRecordPace.ToString();
			tbStorePace.Text = Document.SurveySet.AutoRecordPace.ToString();
			tbPointFamilyName.Text = Document.SurveySet.PointFamilyName;
			tbPointID.Text = Document.SurveySet.PointID.ToString();
			tbDescription.Text = Document.SurveySet.PointDescription;
			tbSpeed.Text = Document.SurveySet.InitialSpeed.ToString();
		}

		private void btSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Name and ID are checked only for being empty; the three numeric boxes are
				// checked through their data value, so zero or negative values are rejected.
				if (tbPointID.Text == "" || tbPointFamilyName.Text == "" || tbSpeed.data <= 0.0 || tbpace.data <= 0.0 || tbStorePace.data <= 0.0)
				{
					MessageBox.Show(Resources.Msg_InvalidInput);
					return;
				}
				// A parse failure goes to the catch after the earlier assignments have already
				// been made. For example, an ID of "1.5" fails int.Parse after both paces and the
				// family name were stored. DialogResult stays unset, so the form stays open.
				Document.SurveySet.PathRecordPace = double.Parse(tbpace.Text);
				Document.SurveySet.AutoRecordPace = double.Parse(tbStorePace.Text);
				Document.SurveySet.PointFamilyName = tbPointFamilyName.Text;
				Document.SurveySet.PointID = int.Parse(tbPointID.Text);
				Document.SurveySet.PointDescription = tbDescription.Text;
				Document.SurveySet.InitialSpeed = double.Parse(tbSpeed.Text);
				// Both buttons have DialogResult None, so only these assignments close the modal
				// form.
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch
			{
				MessageBox.Show(Resources.Msg_InvalidInput);
			}
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void RegistAccelerator()
		{
			// Return and Escape call the same handlers as the OK and Cancel buttons.
			AddKey(btOK, System.Windows.Forms.Keys.Return, btSave_Click);
			AddKey(btCancel, System.Windows.Forms.Keys.Escape, btCancel_Click);
		}
	}
}
