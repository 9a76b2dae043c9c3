/*
 * A wizard page that edits the base-station settings kept in Document.EnvironmentSet.OemBaseSet:
 * base type, output reference type, cutoff and GLONASS reference use. Initialize fills the
 * controls from those settings and from the live receiver data in Document.GpsMsg. Release writes
 * the control values back through GetViewData, so edits are committed whenever the page is
 * released. The GLONASS option can be saved as on only when the receiver data reports GLONASS.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
namespace ElviTor
{
	public class ctlBaseDifferenceWizard : UserControlEx, IGetViewData
	{
		private IContainer components;
		public ComboBox cbRefType;
		public Label label5;
		public Label label4;
		public ComboBox cbBaseType;
		private CheckBox cbIsUsingGlonassRef;
		private ComboBox cbGPScutoff;
		private Label label1;
		public ctlBaseDifferenceWizard()
		{
			this.InitializeComponent();
		}
		protected override void Initialize()
		{
			base.Initialize();
			// The checkbox is usable only when the receiver reports GLONASS; the checked state set
			// here is replaced at the end of Initialize.
			this.cbIsUsingGlonassRef.Enabled = (this.cbIsUsingGlonassRef.Checked = Document.GpsMsg.GpsInformation.Data.Glonass);
			this.cbRefType.Items.Clear();
			// The reference-type list is rebuilt on every Initialize, so its entries and their
			// order follow Document.Analyzer.SupportRefType.
			foreach (QUADATIA.CommunicationLibrary.RefType current in Document.Analyzer.SupportRefType)
			{
				this.cbRefType.Items.Add(QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(current));
			}
			// The enum value is used directly as the list index; GetViewData maps indices 0, 1 and
			// 2 back to Point, Line and Temp.
			int selectedIndex = (int)Document.EnvironmentSet.OemBaseSet.BaseType;
			this.cbBaseType.SelectedIndex = selectedIndex;
			// Magellan receiver data forces the MgnCMR reference type and a cutoff of 30 instead
			// of the stored settings; if MgnCMR is not in the supported list, IndexOf returns -1
			// and nothing is selected.
			if (Document.GpsMsg is QUADATIA.CommunicationLibrary.MagellanData)
			{
				string text = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(QUADATIA.CommunicationLibrary.RefType.MgnCMR);
				this.cbRefType.SelectedIndex = this.cbRefType.Items.IndexOf(text);
				this.cbGPScutoff.Text = "30";
			}
			else
			{
				string text = QUADATIA.CommunicationLibrary.ProtocolGps.RefType2Str(Document.EnvironmentSet.OemBaseSet.RefType_Out);
				this.cbRefType.SelectedIndex = this.cbRefType.Items.IndexOf(text);
				// A stored type that is not in the supported list falls back to the first entry.
				if (this.cbRefType.SelectedIndex == -1)
				{
					this.cbRefType.SelectedIndex = 0;
				}
				this.cbGPScutoff.Text = Document.EnvironmentSet.OemBaseSet.ecutoff.ToString();
			}
			this.cbIsUsingGlonassRef.Checked = (Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef && Document.GpsMsg.GpsInformation.Data.Glonass);
		}
		protected override void Release()
		{
			// Saving before the base release means leaving the page always writes the current
			// control values to the settings.
			this.GetViewData();
			base.Release();
		}
		private void cbIsUsingGlonassRef_Click(object sender, EventArgs e)
		{
			// The G accelerator toggles the box directly, even while it is disabled; GetViewData
			// therefore also checks Enabled before saving.
			this.cbIsUsingGlonassRef.Checked = !this.cbIsUsingGlonassRef.Checked;
		}
		protected override void RegistAccelerator()
		{
			base.AddKey(this.cbIsUsingGlonassRef, Keys.G, new EventHandler(this.cbIsUsingGlonassRef_Click));
		}
		public bool GetViewData()
		{
			// Any other index, such as -1 when nothing is selected, leaves BaseType unchanged.
			switch (this.cbBaseType.SelectedIndex)
			{
			case 0:
				Document.EnvironmentSet.OemBaseSet.BaseType = QUADATIA.CommunicationLibrary.BaseType.Point;
				break;
			case 1:
				Document.EnvironmentSet.OemBaseSet.BaseType = QUADATIA.CommunicationLibrary.BaseType.Line;
				break;
			case 2:
				Document.EnvironmentSet.OemBaseSet.BaseType = QUADATIA.CommunicationLibrary.BaseType.Temp;
				break;
			}
			Document.EnvironmentSet.OemBaseSet.RefType_Out = QUADATIA.CommunicationLibrary.ProtocolGps.Str2RefType(this.cbRefType.Text);
			// An empty or non-numeric cutoff keeps the previous value.
			int cutoff;
			if (this.cbGPScutoff.Text.Length > 0 && int.TryParse(this.cbGPScutoff.Text, out cutoff))
			{
				Document.EnvironmentSet.OemBaseSet.ecutoff = cutoff;
			}
			// A disabled checkbox, meaning no GLONASS in the receiver data, always saves false
			// even if it is checked.
			Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef = (this.cbIsUsingGlonassRef.Checked && this.cbIsUsingGlonassRef.Enabled);
			return true;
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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ctlBaseDifference));
			this.cbRefType = new ComboBox();
			this.label5 = new Label();
			this.label4 = new Label();
			this.cbBaseType = new ComboBox();
			this.cbIsUsingGlonassRef = new CheckBox();
			this.cbGPScutoff = new ComboBox();
			this.label1 = new Label();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.cbRefType, "cbRefType");
			this.cbRefType.Name = "cbRefType";
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.cbBaseType.Items.Add(componentResourceManager.GetString("cbBaseType.Items"));
			this.cbBaseType.Items.Add(componentResourceManager.GetString("cbBaseType.Items1"));
			this.cbBaseType.Items.Add(componentResourceManager.GetString("cbBaseType.Items2"));
			componentResourceManager.ApplyResources(this.cbBaseType, "cbBaseType");
			this.cbBaseType.Name = "cbBaseType";
			componentResourceManager.ApplyResources(this.cbIsUsingGlonassRef, "cbIsUsingGlonassRef");
			this.cbIsUsingGlonassRef.Name = "cbIsUsingGlonassRef";
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items1"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items2"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items3"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items4"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items5"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items6"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items7"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items8"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items9"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items10"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items11"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items12"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items13"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items14"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items15"));
			this.cbGPScutoff.Items.Add(componentResourceManager.GetString("cbGPScutoff.Items16"));
			componentResourceManager.ApplyResources(this.cbGPScutoff, "cbGPScutoff");
			this.cbGPScutoff.Name = "cbGPScutoff";
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.Controls.Add(this.cbBaseType);
			base.Controls.Add(this.cbGPScutoff);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.cbIsUsingGlonassRef);
			base.Controls.Add(this.cbRefType);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Name = "ctlBaseDifferenceWizard";
			componentResourceManager.ApplyResources(this, "$this");
			base.ResumeLayout(false);
		}
	}
}
