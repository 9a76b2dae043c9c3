/*
 * Loads the three road design inputs (center line, profile and template) into the shared
 * Document.SurveySet, shows their file paths, and lets the user view or clear each one. The form
 * exists once: Instance creates it on first use, and ShowDialog(Control) sets Boss, refreshes the
 * path labels from SurveySet, and then shows it modally. Loading a center line also sets the
 * sampling station, the cross-section survey station and the staking point's x and y from the
 * start of the first section. A profile load then reads the staking point height at that station,
 * so the center line should be loaded before the profile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	public class frmRoadData : QUADATIA.UI.Controls.FormEx
	{
		/// <summary>
		/// Container that owns every QUADATIAButton, so Dispose releases them together.
		/// </summary>
		private IContainer components;

		private Label lbCenterLineFilePath;

		private QUADATIA.UI.Controls.QUADATIAButton btCenterLine;

		private QUADATIA.UI.Controls.QUADATIAButton btProfile;

		private QUADATIA.UI.Controls.QUADATIAButton btTemplate;

		private Label lbProfileFilePath;

		private Label lbTemplateFilePath;

		private QUADATIA.UI.Controls.QUADATIAButton btViewCenterLine;

		private QUADATIA.UI.Controls.QUADATIAButton btViewProfile;

		private QUADATIA.UI.Controls.QUADATIAButton btViewTemplate;

		private QUADATIA.UI.Controls.QUADATIAButton btOK;

		private Label label3;

		private Label label6;

		private QUADATIA.UI.Controls.QUADATIAButton btclsCL;

		private QUADATIA.UI.Controls.QUADATIAButton btclsProfile;

		private QUADATIA.UI.Controls.QUADATIAButton btclsTemplate;

		/// <summary>
		/// Holds the single form instance. It is never cleared in this class, so every ShowDialog
		/// call reuses the same controls.
		/// </summary>
		private static frmRoadData s_Instance;

		/// <summary>
		/// The only way to get the form, because the constructor is private. The instance is built
		/// on first read and returned from then on.
		/// </summary>
		public static frmRoadData Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new frmRoadData();
				}
				return s_Instance;
			}
		}

		/// <summary>
		/// Disposes the button container only on explicit disposal, then lets the base form clean
		/// up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, positions and sizes come from the resource file through ApplyResources, so the
		/// code here sets only button styling and click handlers. The form has no border or control
		/// box, so closing it depends on btOK setting DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmRoadData));
			lbCenterLineFilePath = new Label();
			btCenterLine = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btProfile = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btTemplate = new QUADATIA.UI.Controls.QUADATIAButton(components);
			lbProfileFilePath = new Label();
			lbTemplateFilePath = new Label();
			btViewCenterLine = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btViewProfile = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btViewTemplate = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btOK = new QUADATIA.UI.Controls.QUADATIAButton(components);
			label3 = new Label();
			label6 = new Label();
			btclsCL = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btclsProfile = new QUADATIA.UI.Controls.QUADATIAButton(components);
			btclsTemplate = new QUADATIA.UI.Controls.QUADATIAButton(components);
			SuspendLayout();
			componentResourceManager.ApplyResources(lbCenterLineFilePath, "lbCenterLineFilePath");
			lbCenterLineFilePath.Name = "lbCenterLineFilePath";
			componentResourceManager.ApplyResources(btCenterLine, "btCenterLine");
			btCenterLine.AsSwitch = false;
			btCenterLine.ButtonBackground = null;
			btCenterLine.ButtonBorder = true;
			btCenterLine.ButtonBorderColor = Color.Black;
			btCenterLine.ButtonBorderPressedColor = Color.Black;
			btCenterLine.ButtonBorderWidth = 1;
			btCenterLine.ButtonPressedColor = Color.LightBlue;
			btCenterLine.ButtonTransparanceBackground = true;
			btCenterLine.Checked = false;
			btCenterLine.DialogResult = DialogResult.None;
			btCenterLine.FlatApperance = false;
			btCenterLine.Name = "btCenterLine";
			btCenterLine.Click += new EventHandler(btCenterLine_Click);
			componentResourceManager.ApplyResources(btProfile, "btProfile");
			btProfile.AsSwitch = false;
			btProfile.ButtonBackground = null;
			btProfile.ButtonBorder = true;
			btProfile.ButtonBorderColor = Color.Black;
			btProfile.ButtonBorderPressedColor = Color.Black;
			btProfile.ButtonBorderWidth = 1;
			btProfile.ButtonPressedColor = Color.LightBlue;
			btProfile.ButtonTransparanceBackground = true;
			btProfile.Checked = false;
			btProfile.DialogResult = DialogResult.None;
			btProfile.FlatApperance = false;
			btProfile.Name = "btProfile";
			btProfile.Click += new EventHandler(btProfile_Click);
			componentResourceManager.ApplyResources(btTemplate, "btTemplate");
			btTemplate.AsSwitch = false;
			btTemplate.ButtonBackground = null;
			btTemplate.ButtonBorder = true;
			btTemplate.ButtonBorderColor = Color.Black;
			btTemplate.ButtonBorderPressedColor = Color.Black;
			btTemplate.ButtonBorderWidth = 1;
			btTemplate.ButtonPressedColor = Color.LightBlue;
			btTemplate.ButtonTransparanceBackground = true;
			btTemplate.Checked = false;
			btTemplate.DialogResult = DialogResult.None;
			btTemplate.FlatApperance = false;
			btTemplate.Name = "btTemplate";
			btTemplate.Click += new EventHandler(btTemplate_Click);
			componentResourceManager.ApplyResources(lbProfileFilePath, "lbProfileFilePath");
			lbProfileFilePath.Name = "lbProfileFilePath";
			componentResourceManager.ApplyResources(lbTemplateFilePath, "lbTemplateFilePath");
			lbTemplateFilePath.Name = "lbTemplateFilePath";
			componentResourceManager.ApplyResources(btViewCenterLine, "btViewCenterLine");
			btViewCenterLine.AsSwitch = false;
			btViewCenterLine.ButtonBackground = null;
			btViewCenterLine.ButtonBorder = true;
			btViewCenterLine.ButtonBorderColor = Color.Black;
			btViewCenterLine.ButtonBorderPressedColor = Color.Black;
			btViewCenterLine.ButtonBorderWidth = 1;
			btViewCenterLine.ButtonPressedColor = Color.LightBlue;
			btViewCenterLine.ButtonTransparanceBackground = true;
			btViewCenterLine.Checked = false;
			btViewCenterLine.DialogResult = DialogResult.None;
			btViewCenterLine.FlatApperance = false;
			btViewCenterLine.Name = "btViewCenterLine";
			btViewCenterLine.Click += new EventHandler(btViewCenterLine_Click);
			componentResourceManager.ApplyResources(btViewProfile, "btViewProfile");
			btViewProfile.AsSwitch = false;
			btViewProfile.ButtonBackground = null;
			btViewProfile.ButtonBorder = true;
			btViewProfile.ButtonBorderColor = Color.Black;
			btViewProfile.ButtonBorderPressedColor = Color.Black;
			btViewProfile.ButtonBorderWidth = 1;
			btViewProfile.ButtonPressedColor = Color.LightBlue;
			btViewProfile.ButtonTransparanceBackground = true;
			btViewProfile.Checked = false;
			btViewProfile.DialogResult = DialogResult.None;
			btViewProfile.FlatApperance = false;
			btViewProfile.Name = "btViewProfile";
			btViewProfile.Click += new EventHandler(btViewProfile_Click);
			componentResourceManager.ApplyResources(btViewTemplate, "btViewTemplate");
			btViewTemplate.AsSwitch = false;
			btViewTemplate.ButtonBackground = null;
			btViewTemplate.ButtonBorder = true;
			btViewTemplate.ButtonBorderColor = Color.Black;
			btViewTemplate.ButtonBorderPressedColor = Color.Black;
			btViewTemplate.ButtonBorderWidth = 1;
			btViewTemplate.ButtonPressedColor = Color.LightBlue;
			btViewTemplate.ButtonTransparanceBackground = true;
			btViewTemplate.Checked = false;
			btViewTemplate.DialogResult = DialogResult.None;
			btViewTemplate.FlatApperance = false;
			btViewTemplate.Name = "btViewTemplate";
			btViewTemplate.Click += new EventHandler(btViewTemplate_Click);
			componentResourceManager.ApplyResources(btOK, "btOK");
			btOK.AsSwitch = false;
			btOK.ButtonBackground = (Image)componentResourceManager.GetObject("btOK.ButtonBackground");
			btOK.ButtonBorder = true;
			btOK.ButtonBorderColor = Color.Transparent;
			btOK.ButtonBorderPressedColor = Color.Black;
			btOK.ButtonBorderWidth = 0;
			btOK.ButtonPressedColor = Color.LightBlue;
			btOK.ButtonTransparanceBackground = true;
			btOK.Checked = false;
			btOK.DialogResult = DialogResult.None;
			btOK.FlatApperance = false;
			btOK.Name = "btOK";
			btOK.Tag = "sys_import";
			btOK.Click += new EventHandler(btOK_Click);
			componentResourceManager.ApplyResources(label3, "label3");
			label3.Name = "label3";
			componentResourceManager.ApplyResources(label6, "label6");
			label6.Name = "label6";
			componentResourceManager.ApplyResources(btclsCL, "btclsCL");
			btclsCL.AsSwitch = false;
			btclsCL.ButtonBackground = null;
			btclsCL.ButtonBorder = true;
			btclsCL.ButtonBorderColor = Color.Black;
			btclsCL.ButtonBorderPressedColor = Color.Black;
			btclsCL.ButtonBorderWidth = 1;
			btclsCL.ButtonPressedColor = Color.LightBlue;
			btclsCL.ButtonTransparanceBackground = true;
			btclsCL.Checked = false;
			btclsCL.DialogResult = DialogResult.None;
			btclsCL.FlatApperance = false;
			btclsCL.Name = "btclsCL";
			btclsCL.Click += new EventHandler(btclsCL_Click);
			componentResourceManager.ApplyResources(btclsProfile, "btclsProfile");
			btclsProfile.AsSwitch = false;
			btclsProfile.ButtonBackground = null;
			btclsProfile.ButtonBorder = true;
			btclsProfile.ButtonBorderColor = Color.Black;
			btclsProfile.ButtonBorderPressedColor = Color.Black;
			btclsProfile.ButtonBorderWidth = 1;
			btclsProfile.ButtonPressedColor = Color.LightBlue;
			btclsProfile.ButtonTransparanceBackground = true;
			btclsProfile.Checked = false;
			btclsProfile.DialogResult = DialogResult.None;
			btclsProfile.FlatApperance = false;
			btclsProfile.Name = "btclsProfile";
			btclsProfile.Click += new EventHandler(btclsProfile_Click);
			componentResourceManager.ApplyResources(btclsTemplate, "btclsTemplate");
			btclsTemplate.AsSwitch = false;
			btclsTemplate.ButtonBackground = null;
			btclsTemplate.ButtonBorder = true;
			btclsTemplate.ButtonBorderColor = Color.Black;
			btclsTemplate.ButtonBorderPressedColor = Color.Black;
			btclsTemplate.ButtonBorderWidth = 1;
			btclsTemplate.ButtonPressedColor = Color.LightBlue;
			btclsTemplate.ButtonTransparanceBackground = true;
			btclsTemplate.Checked = false;
			btclsTemplate.DialogResult = DialogResult.None;
			btclsTemplate.FlatApperance = false;
			btclsTemplate.Name = "btclsTemplate";
			btclsTemplate.Click += new EventHandler(btclsTemplate_Click);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			componentResourceManager.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(label3);
			base.Controls.Add(label6);
			base.Controls.Add(btOK);
			base.Controls.Add(btViewTemplate);
			base.Controls.Add(btViewProfile);
			base.Controls.Add(btclsTemplate);
			base.Controls.Add(btclsProfile);
			base.Controls.Add(btclsCL);
			base.Controls.Add(btViewCenterLine);
			base.Controls.Add(btTemplate);
			base.Controls.Add(btProfile);
			base.Controls.Add(btCenterLine);
			base.Controls.Add(lbTemplateFilePath);
			base.Controls.Add(lbProfileFilePath);
			base.Controls.Add(lbCenterLineFilePath);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.Name = "frmRoadData";
			ResumeLayout(false);
		}

		/// <summary>
		/// Boss is set and Initialize refreshes the labels before the modal show. Because the form
		/// is reused, this refresh keeps it in step with loads or clears made elsewhere.
		/// </summary>
		public DialogResult ShowDialog(Control boss)
		{
			base.Boss = boss;
			Initialize();
			return ShowDialog();
		}

		private frmRoadData()
		{
			InitializeComponent();
			// Set once, after the controls exist.
			KeepWhenClosing = true;
		}

		/// <summary>
		/// Copies the three stored paths into the labels. An empty path leaves a label blank.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			lbCenterLineFilePath.Text = Document.SurveySet.RoadAlignmentFilePath;
			lbProfileFilePath.Text = Document.SurveySet.RoadProfileFilePath;
			lbTemplateFilePath.Text = Document.SurveySet.RoadTransectsFilePath;
		}

		/// <summary>
		/// Cancelling the file dialog changes nothing. Otherwise SelectedFilterIndex picks the file
		/// format: 0 is section data, 1 is the LoadFile format, 2 is the XY format, and 3 is poling
		/// data. Any other index does nothing. The stored path and its label change only when the
		/// whole chain for that format succeeds.
		/// </summary>
		private void btCenterLine_Click(object sender, EventArgs e)
		{
			FileDialogResult fileDialogResult = new FileDialogResult();
			DialogResult dialogResult = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_CL, Properties.Resources.Txt_CenterLine, ref fileDialogResult);
			if (dialogResult != DialogResult.OK)
			{
				return;
			}
			// The file is read, then JD data is built, then alignment sections are built. The
			// success message appears as soon as the read works. For example, if the read succeeds
			// but MakeJDData returns false, the user sees a success message and then an
			// invalid-input message, and the path stays as it was.
			if (fileDialogResult.SelectedFilterIndex == 1)
			{
				if (Document.SurveySet.RoadAlignment.LoadFile(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					if (Document.SurveySet.RoadAlignment.MakeJDData())
					{
						if (Document.SurveySet.RoadAlignment.MakeAlignmentSections())
						{
							Document.SurveySet.RoadAlignment.InitSectionBoundBox();
							// Sections[0].L0 is the first section's start value. It becomes the
							// sampling station, frmStakeSamplePoint's oldStation and the
							// cross-section survey station.
							Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
							frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
							Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
							// GetPosAtL writes x and y straight into the staking point's
							// coordinate fields through ref arguments. The height is not touched
							// here.
							Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.y);
							Document.SurveySet.RoadAlignmentFilePath = fileDialogResult.SelectedFileFullPath;
							lbCenterLineFilePath.Text = Document.SurveySet.RoadAlignmentFilePath;
							// Copies the survey set's JD drawing setting onto the newly loaded
							// alignment.
							Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
						}
						else
						{
							MessageBox.Show(Properties.Resources.Msg_InvalidInput);
						}
					}
					else
					{
						MessageBox.Show(Properties.Resources.Msg_InvalidInput);
					}
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
			// Section files need no JD step, so JDdata is replaced with an empty array before the
			// section data is built. The result of MakeSectionData is not checked.
			if (fileDialogResult.SelectedFilterIndex == 0)
			{
				if (Document.SurveySet.RoadAlignment.LoadFileSec(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					Document.SurveySet.RoadAlignment.JDdata = new RoadAlgorithm.JDData[0];
					Document.SurveySet.RoadAlignment.MakeSectionData();
					Document.SurveySet.RoadAlignment.InitSectionBoundBox();
					Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
					frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
					Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
					Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.y);
					Document.SurveySet.RoadAlignmentFilePath = fileDialogResult.SelectedFileFullPath;
					lbCenterLineFilePath.Text = Document.SurveySet.RoadAlignmentFilePath;
					Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
			// Same chain as index 1, but the file is read with LoadFileXY.
			if (fileDialogResult.SelectedFilterIndex == 2)
			{
				if (Document.SurveySet.RoadAlignment.LoadFileXY(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					if (Document.SurveySet.RoadAlignment.MakeJDData())
					{
						if (Document.SurveySet.RoadAlignment.MakeAlignmentSections())
						{
							Document.SurveySet.RoadAlignment.InitSectionBoundBox();
							Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
							frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
							Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
							Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.y);
							Document.SurveySet.RoadAlignmentFilePath = fileDialogResult.SelectedFileFullPath;
							lbCenterLineFilePath.Text = Document.SurveySet.RoadAlignmentFilePath;
							Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
						}
						else
						{
							MessageBox.Show(Properties.Resources.Msg_InvalidInput);
						}
					}
					else
					{
						MessageBox.Show(Properties.Resources.Msg_InvalidInput);
					}
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
			// Poling data builds its sections in one step, with no JD data in between.
			if (fileDialogResult.SelectedFilterIndex == 3)
			{
				if (Document.SurveySet.RoadAlignment.LoadFilePolingData(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					if (Document.SurveySet.RoadAlignment.MakeAlignmentSectionsPolingData())
					{
						Document.SurveySet.RoadAlignment.InitSectionBoundBox();
						Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
						frmStakeSamplePoint.Instance.oldStation = Document.SurveySet.RoadStakePtSamplingStation;
						Document.MySet.RoadCrossSectionSurveyStation = Document.SurveySet.RoadAlignment.Sections[0].L0;
						Document.SurveySet.RoadAlignment.GetPosAtL(Document.SurveySet.RoadAlignment.Sections[0].L0, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.x, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.y);
						Document.SurveySet.RoadAlignmentFilePath = fileDialogResult.SelectedFileFullPath;
						lbCenterLineFilePath.Text = Document.SurveySet.RoadAlignmentFilePath;
						Document.SurveySet.RoadAlignment.IsDrawJDs = Document.SurveySet.IsDrawJDs;
					}
					else
					{
						MessageBox.Show(Properties.Resources.Msg_InvalidInput);
					}
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
		}

		/// <summary>
		/// On a successful read, the path is stored and the staking point height is recomputed at
		/// the current sampling station. Its x and y stay as the center line set them.
		/// </summary>
		private void btProfile_Click(object sender, EventArgs e)
		{
			FileDialogResult fileDialogResult = new FileDialogResult();
			DialogResult dialogResult = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_PVI, Properties.Resources.Txt_Profile, ref fileDialogResult);
			if (dialogResult == DialogResult.OK)
			{
				if (Document.SurveySet.RoadProfile.LoadFile(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					Document.SurveySet.RoadProfileFilePath = fileDialogResult.SelectedFileFullPath;
					lbProfileFilePath.Text = Document.SurveySet.RoadProfileFilePath;
					Document.SurveySet.RoadProfile.GetHeightAtL(Document.SurveySet.RoadStakePtSamplingStation, ref ((HDPoint)Document.SurveySet.StakingPointRoad).Xyh.h);
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
		}

		/// <summary>
		/// A template load only stores the data and its path. No station or staking point value
		/// depends on it here.
		/// </summary>
		private void btTemplate_Click(object sender, EventArgs e)
		{
			FileDialogResult fileDialogResult = new FileDialogResult();
			DialogResult dialogResult = Document.SelectFile(this, true, Properties.Resources.Txt_FileFilter_TPL, Properties.Resources.Txt_Template, ref fileDialogResult);
			if (dialogResult == DialogResult.OK)
			{
				if (Document.SurveySet.RoadTransect.LoadFile(fileDialogResult.SelectedFileFullPath))
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileSucceed);
					Document.SurveySet.RoadTransectsFilePath = fileDialogResult.SelectedFileFullPath;
					lbTemplateFilePath.Text = Document.SurveySet.RoadTransectsFilePath;
				}
				else
				{
					MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
				}
			}
		}

		/// <summary>
		/// The viewer opens only when alignment sections exist. The wait cursor covers only the
		/// viewer's construction and is reset before the modal show.
		/// </summary>
		private void btViewCenterLine_Click(object sender, EventArgs e)
		{
			if (Document.SurveySet.RoadAlignment.Sections != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				frmShowCenterLine frmShowCenterLine = new frmShowCenterLine(Document.SurveySet.RoadAlignment);
				Cursor.Current = Cursors.Default;
				frmShowCenterLine.Boss = this;
				frmShowCenterLine.ShowDialog();
			}
		}

		/// <summary>
		/// The profile viewer is shown only when profile data is present.
		/// </summary>
		private void btViewProfile_Click(object sender, EventArgs e)
		{
			if (Document.SurveySet.RoadProfile.ProfData != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				frmShowProfile frmShowProfile = new frmShowProfile();
				Cursor.Current = Cursors.Default;
				frmShowProfile.roadProfile = Document.SurveySet.RoadProfile;
				frmShowProfile.Boss = this;
				frmShowProfile.ShowDialog();
			}
		}

		/// <summary>
		/// The template viewer is shown only when the template has left-side data.
		/// </summary>
		private void btViewTemplate_Click(object sender, EventArgs e)
		{
			if (Document.SurveySet.RoadTransect.LeftData.Length != 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				frmShowTransect frmShowTransect = new frmShowTransect();
				Cursor.Current = Cursors.Default;
				frmShowTransect.roadTransect = Document.SurveySet.RoadTransect;
				frmShowTransect.Boss = this;
				frmShowTransect.ShowDialog();
			}
		}

		/// <summary>
		/// Setting DialogResult closes the modal form. The road is marked as defined only when
		/// sections exist. Otherwise the flag keeps its earlier value.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			if (Document.SurveySet.RoadAlignment.Sections != null)
			{
				Document.SurveySet.IsStakeRoadDefined = true;
			}
		}

		/// <summary>
		/// H, V and C load the center line, profile and template, and Ctrl with the same letter
		/// opens the matching viewer. The last argument joins the view and load button texts into
		/// one name for each shortcut.
		/// </summary>
		protected override void RegistAccelerator()
		{
			AddKey(btOK, Keys.Return, btOK_Click);
			AddKey(btCenterLine, Keys.H, btCenterLine_Click);
			AddKey(btProfile, Keys.V, btProfile_Click);
			AddKey(btTemplate, Keys.C, btTemplate_Click);
			AddKey(btViewCenterLine, Keys.H | Keys.Control, btViewCenterLine_Click, btViewCenterLine.Text + btCenterLine.Text);
			AddKey(btViewProfile, Keys.V | Keys.Control, btViewProfile_Click, btViewProfile.Text + btProfile.Text);
			AddKey(btViewTemplate, Keys.C | Keys.Control, btViewTemplate_Click, btViewTemplate.Text + btTemplate.Text);
		}

		/// <summary>
		/// Replaces the alignment with a new, empty object, clears its path and marks the road
		/// undefined. The stations and staking point set by an earlier load are left as they are.
		/// </summary>
		private void btclsCL_Click(object sender, EventArgs e)
		{
			Document.SurveySet.RoadAlignment = new RoadAlgorithm.RoadAlignment();
			Document.SurveySet.RoadAlignmentFilePath = "";
			lbCenterLineFilePath.Text = "";
			Document.SurveySet.IsStakeRoadDefined = false;
		}

		/// <summary>
		/// Resets the profile and its path. The staking point height and the road-defined flag are
		/// not changed.
		/// </summary>
		private void btclsProfile_Click(object sender, EventArgs e)
		{
			Document.SurveySet.RoadProfile = new RoadAlgorithm.RoadProfile();
			Document.SurveySet.RoadProfileFilePath = "";
			lbProfileFilePath.Text = "";
		}

		/// <summary>
		/// Resets the template and its path. Nothing else depends on it here.
		/// </summary>
		private void btclsTemplate_Click(object sender, EventArgs e)
		{
			Document.SurveySet.RoadTransect = new RoadAlgorithm.RoadTransect();
			Document.SurveySet.RoadTransectsFilePath = "";
			lbTemplateFilePath.Text = "";
		}
	}
}
