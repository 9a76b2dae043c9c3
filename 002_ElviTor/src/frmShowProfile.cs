/*
 * A borderless dialog that draws a road profile on a MapCE view and lets the user look up the
 * elevation at a station. The caller assigns roadProfile before the form loads. On Load, the
 * profile's Draw method is attached to the map's paint event, and the map's conversion is set from
 * the first profile point and the survey scale settings. Buttons and keyboard accelerators zoom,
 * pan, fit the whole profile into view, and close the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.UI;
using ElviTor.Properties;
using RoadAlgorithm;
namespace ElviTor
{
	public class frmShowProfile : FormEx
	{
		private IContainer components;
		private MapCE mapCE1;
		private QUADATIAButton btCheckSta;
		private QUADATIAButton button5;
		private QUADATIAButton button4;
		private QUADATIAButton btOK;
		private QUADATIATextBox tbCheckSta;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private QUADATIAButton BtFullscreen;
		/// <summary>
		/// Load and BtFullscreen_Click both read ProfData[0], so the profile must hold at least one
		/// point by the time they run.
		/// </summary>
		private RoadProfile _roadProfile = new RoadProfile();
		public RoadProfile roadProfile
		{
			get
			{
				return this._roadProfile;
			}
			set
			{
				this._roadProfile = value;
			}
		}
		public frmShowProfile()
		{
			this.InitializeComponent();
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the form when it is shown modally and reports OK to the
			// caller.
			base.DialogResult = DialogResult.OK;
		}
		private void button5_Click(object sender, EventArgs e)
		{
			this.mapCE1.ZoomOut();
		}
		private void button4_Click(object sender, EventArgs e)
		{
			this.mapCE1.ZoomIn();
		}
		private void btCheckSta_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty box and any exception from parsing or from the height lookup both end
				// in the same invalid-input message.
				if (this.tbCheckSta.Text != "")
				{
					double num = double.Parse(this.tbCheckSta.Text);
					double num2 = 0.0;
					// GetHeightAtL writes the elevation into num2 through the ref argument; num2
					// stays 0.0 if the call leaves it untouched.
					this.roadProfile.GetHeightAtL(num, ref num2);
					MessageBox.Show(Resources.Txt_Station + num.ToString() + ",\t" + Resources.Txt_Elevation + num2.ToString("0.0000"));
				}
				else
				{
					MessageBox.Show(Resources.Msg_InvalidInput);
				}
			}
			catch
			{
				MessageBox.Show(Resources.Msg_InvalidInput);
			}
		}
		private void frmShowProfile_Load(object sender, EventArgs e)
		{
			if (this.roadProfile != null)
			{
				// The handler is attached on each load, so the profile draws itself on every map
				// repaint.
				this.mapCE1.PaintMapCE += new QUADATIA.Data.DrawObjectHandler(this.roadProfile.Draw);
				// The conversion starts from the first profile point, passing H before S, together
				// with the current survey scale factor.
				this.mapCE1.UpdateConvert(this.roadProfile.ProfData[0].H, this.roadProfile.ProfData[0].S, Document.SurveySet.CurrentScaleFactor);
				this.mapCE1.ScaleIndex = Document.SurveySet.CurrentScaleIndex;
			}
		}
		protected override void RegistAccelerator()
		{
			base.AddKey(this.btCheckSta, Keys.C, new EventHandler(this.btCheckSta_Click));
			base.AddKey(this.button4, Keys.D7, new EventHandler(this.button4_Click), Resources.TxtDescription_ZoomIn);
			base.AddKey(this.button5, Keys.D9, new EventHandler(this.button5_Click), Resources.TxtDescription_ZoomOut);
			base.AddKey(this.btOK, Keys.Return, new EventHandler(this.buttonOK_Click));
			base.AddKey(this.mapCE1, Keys.Left, new EventHandler(this.mapCE1.ViewLeft), Resources.TxtDescription_Left);
			base.AddKey(this.mapCE1, Keys.Right, new EventHandler(this.mapCE1.ViewRight), Resources.TxtDescription_Right);
			base.AddKey(this.mapCE1, Keys.Up, new EventHandler(this.mapCE1.ViewUp), Resources.TxtDescription_Up);
			base.AddKey(this.mapCE1, Keys.Down, new EventHandler(this.mapCE1.ViewDown), Resources.TxtDescription_Down);
			// Q runs the same fit-to-profile handler as the BtFullscreen button, registered
			// against the map control.
			base.AddKey(this.mapCE1, Keys.Q, new EventHandler(this.BtFullscreen_Click), Resources.TextFullScreen);
		}
		private void BtFullscreen_Click(object sender, EventArgs e)
		{
			// The scan starts from the first point and records the lowest and highest H and S. The
			// else branches are enough: both bounds begin at the same value, so a value that
			// raises a maximum cannot also be below the matching minimum.
			double num = this.roadProfile.ProfData[0].H;
			double num2 = this.roadProfile.ProfData[0].H;
			double num3 = this.roadProfile.ProfData[0].S;
			double num4 = this.roadProfile.ProfData[0].S;
			for (int i = 1; i < this.roadProfile.ProfData.Length; i++)
			{
				if (num < this.roadProfile.ProfData[i].H)
				{
					num = this.roadProfile.ProfData[i].H;
				}
				else
				{
					if (num2 > this.roadProfile.ProfData[i].H)
					{
						num2 = this.roadProfile.ProfData[i].H;
					}
				}
				if (num3 < this.roadProfile.ProfData[i].S)
				{
					num3 = this.roadProfile.ProfData[i].S;
				}
				else
				{
					if (num4 > this.roadProfile.ProfData[i].S)
					{
						num4 = this.roadProfile.ProfData[i].S;
					}
				}
			}
			// Only the S extents are scaled before fitting the view. For S from 100 to 500, the
			// map receives 2 to 10, while H is passed unscaled, each pair given minimum first.
			num3 *= 0.02;
			num4 *= 0.02;
			this.mapCE1.AutoAdjustView(num2, num, num4, num3);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmShowProfile));
			this.mapCE1 = new MapCE();
			this.btCheckSta = new QUADATIAButton(this.components);
			this.button5 = new QUADATIAButton(this.components);
			this.button4 = new QUADATIAButton(this.components);
			this.btOK = new QUADATIAButton(this.components);
			this.tbCheckSta = new QUADATIATextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.BtFullscreen = new QUADATIAButton(this.components);
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.mapCE1, "mapCE1");
			this.mapCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapCE1.Name = "mapCE1";
			this.mapCE1.ScaleIndex = 28;
			componentResourceManager.ApplyResources(this.btCheckSta, "btCheckSta");
			this.btCheckSta.AsSwitch = false;
			this.btCheckSta.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btCheckSta.ButtonBackground");
			this.btCheckSta.ButtonBorder = true;
			this.btCheckSta.ButtonBorderColor = System.Drawing.Color.Black;
			this.btCheckSta.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.btCheckSta.ButtonBorderWidth = 1;
			this.btCheckSta.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.btCheckSta.ButtonTransparanceBackground = true;
			this.btCheckSta.Checked = false;
			this.btCheckSta.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btCheckSta.FlatApperance = false;
			this.btCheckSta.Name = "btCheckSta";
			this.btCheckSta.Click += new System.EventHandler(this.btCheckSta_Click);
			componentResourceManager.ApplyResources(this.button5, "button5");
			this.button5.AsSwitch = false;
			this.button5.BackColor = System.Drawing.Color.White;
			this.button5.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("button5.ButtonBackground");
			this.button5.ButtonBorder = true;
			this.button5.ButtonBorderColor = System.Drawing.Color.Black;
			this.button5.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.button5.ButtonBorderWidth = 1;
			this.button5.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.button5.ButtonTransparanceBackground = false;
			this.button5.Checked = false;
			this.button5.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button5.FlatApperance = false;
			this.button5.Name = "button5";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			componentResourceManager.ApplyResources(this.button4, "button4");
			this.button4.AsSwitch = false;
			this.button4.BackColor = System.Drawing.Color.White;
			this.button4.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("button4.ButtonBackground");
			this.button4.ButtonBorder = true;
			this.button4.ButtonBorderColor = System.Drawing.Color.Black;
			this.button4.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.button4.ButtonBorderWidth = 1;
			this.button4.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.button4.ButtonTransparanceBackground = false;
			this.button4.Checked = false;
			this.button4.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button4.FlatApperance = false;
			this.button4.Name = "button4";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			componentResourceManager.ApplyResources(this.btOK, "btOK");
			this.btOK.AsSwitch = false;
			this.btOK.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("btOK.ButtonBackground");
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
			this.btOK.Tag = "OK";
			this.btOK.Click += new System.EventHandler(this.buttonOK_Click);
			componentResourceManager.ApplyResources(this.tbCheckSta, "tbCheckSta");
			this.tbCheckSta.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbCheckSta.CaptionText = "";
			this.tbCheckSta.data = 0.0;
			this.tbCheckSta.InputType = InputType.Double;
			this.tbCheckSta.Max = 1.7976931348623157E+308;
			this.tbCheckSta.Min = -2147483648.0;
			this.tbCheckSta.Name = "tbCheckSta";
			this.tbCheckSta.Sign = true;
			this.tbCheckSta.Tag = "测段长度";
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			componentResourceManager.ApplyResources(this.BtFullscreen, "BtFullscreen");
			this.BtFullscreen.AsSwitch = false;
			this.BtFullscreen.BackColor = System.Drawing.Color.White;
			this.BtFullscreen.ButtonBackground = (System.Drawing.Image)componentResourceManager.GetObject("BtFullscreen.ButtonBackground");
			this.BtFullscreen.ButtonBorder = true;
			this.BtFullscreen.ButtonBorderColor = System.Drawing.Color.Black;
			this.BtFullscreen.ButtonBorderPressedColor = System.Drawing.Color.Black;
			this.BtFullscreen.ButtonBorderWidth = 1;
			this.BtFullscreen.ButtonPressedColor = System.Drawing.Color.LightBlue;
			this.BtFullscreen.ButtonTransparanceBackground = false;
			this.BtFullscreen.Checked = false;
			this.BtFullscreen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.BtFullscreen.FlatApperance = false;
			this.BtFullscreen.Name = "BtFullscreen";
			this.BtFullscreen.Click += new System.EventHandler(this.BtFullscreen_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.BtFullscreen);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.tbCheckSta);
			base.Controls.Add(this.btCheckSta);
			base.Controls.Add(this.btOK);
			base.Controls.Add(this.mapCE1);
			base.Controls.Add(this.button5);
			base.Controls.Add(this.button4);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "frmShowProfile";
			base.Load += new System.EventHandler(this.frmShowProfile_Load);
			base.ResumeLayout(false);
		}
	}
}
