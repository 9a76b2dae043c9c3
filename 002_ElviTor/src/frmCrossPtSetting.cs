/*
 * A borderless dialog, centred on the main frame, that edits two cross-section point settings in
 * Document.SurveySet: whether points are recounted by station, and a side-length value. OnLoad
 * copies the stored values into the radio buttons and text box. OK writes them back and returns
 * DialogResult.OK, while Cancel leaves them unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public class frmCrossPtSetting : FormEx
	{
		private RadioButton rbDH;
		private RadioButton rbBH;
		private Label label6;
		private QUADATIATextBox textBoxLS;
		private Label label3;
		private QUADATIAButton btCancel;
		private QUADATIAButton btOK;
		private Label label9;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrossPtSetting));
			this.rbDH = new System.Windows.Forms.RadioButton();
			this.rbBH = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxLS = new QUADATIA.UI.Controls.QUADATIATextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.btOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.label9 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rbDH
			// 
			resources.ApplyResources(this.rbDH, "rbDH");
			this.rbDH.Name = "rbDH";
			this.rbDH.CheckedChanged += new System.EventHandler(this.rbBH_CheckedChanged);
			// 
			// rbBH
			// 
			this.rbBH.Checked = true;
			resources.ApplyResources(this.rbBH, "rbBH");
			this.rbBH.Name = "rbBH";
			this.rbBH.CheckedChanged += new System.EventHandler(this.rbBH_CheckedChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// textBoxLS
			// 
			this.textBoxLS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxLS.CaptionText = "";
			this.textBoxLS.data = ((double)(0));
			this.textBoxLS.InputType = QUADATIA.UI.InputType.Double;
			resources.ApplyResources(this.textBoxLS, "textBoxLS");
			this.textBoxLS.Max = System.Double.MaxValue;
			this.textBoxLS.Min = -2147483648;
			this.textBoxLS.Name = "textBoxLS";
			this.textBoxLS.Sign = true;
			this.textBoxLS.Tag = "1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// btCancel
			// 
			this.btCancel.AsSwitch = false;
			this.btCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCancel.ButtonBackground")));
			this.btCancel.ButtonBorder = true;
			this.btCancel.ButtonBorderColor = System.Drawing.Color.White;
			this.btCancel.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btCancel.ButtonBorderWidth = 1;
			this.btCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btCancel.ButtonTransparanceBackground = true;
			this.btCancel.Checked = false;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btCancel.FlatApperance = false;
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.ForeColor = System.Drawing.Color.White;
			this.btCancel.Name = "btCancel";
			this.btCancel.Tag = "4";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btOK
			// 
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
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.ForeColor = System.Drawing.Color.White;
			this.btOK.Name = "btOK";
			this.btOK.Tag = "5";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// frmCrossPtSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxLS);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.rbBH);
			this.Controls.Add(this.rbDH);
			this.Controls.Add(this.label9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "frmCrossPtSetting";
			this.ResumeLayout(false);

		}
		#endregion
		public frmCrossPtSetting()
		{
			InitializeComponent();
		}

		protected override void Initialize()
		{
			base.Initialize ();
			// Centres the dialog over Program.MainFrame; e.g. frame Left 100, Width 800 and dialog
			// Width 400 give Left 100 + 200 = 300.
			this.Left = Program.MainFrame.Left+(Program.MainFrame.Width - this.Width)/2;
			this.Top = Program.MainFrame.Top+(Program.MainFrame.Height - this.Height)/2;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ColorSchemes.CurrentScheme.ApplyToControl(this);

			//横断面交互时,桩点起算,桩点计算间距还是边长计算间距?
			rbBH.Checked = !Document.SurveySet.IsReCountCrossPtByStation;
			// The two assignments are complementary, so exactly one radio button ends up checked.
			rbDH.Checked = Document.SurveySet.IsReCountCrossPtByStation;
			//横断线站距组成的边长值
			textBoxLS.data = Document.SurveySet.CrossPtSideValue;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
			Pen pen = new Pen(System.Drawing.Color.Black);
			// Subtracting 1 keeps the one-pixel outline inside the form, which has no border of
			// its own.
			e.Graphics.DrawRectangle (pen,0,0,this.Width-1,this.Height-1);
			pen.Dispose ();
		}
		
		private void rbBH_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons share this handler, and the side-length box and its label show
			// only while rbDH is checked.
			textBoxLS.Visible = label3.Visible = rbDH.Checked;
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			//横断面交互时,桩点起算,桩点计算间距还是边长计算间距?
			Document.SurveySet.IsReCountCrossPtByStation = rbDH.Checked;

			//横断线站距组成的边长值
			Document.SurveySet.CrossPtSideValue = textBoxLS.data;

			// Assigning DialogResult closes a modally shown form with that result.
			this.DialogResult = DialogResult.OK;
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		protected override void RegistAccelerator()
		{
			// Return and Escape call the same handlers as clicking OK and Cancel.
			this.AddKey (btOK,Keys.Return,new EventHandler (btOK_Click));
			this.AddKey (btCancel,Keys.Escape,new EventHandler (btCancel_Click));
		}
	}
}
