/*
 * Lets the user pick which kind of road section to define: a line, a curve or a spiral. The choice
 * opens the matching editor dialog, and if that dialog returns OK, the editor's values are copied
 * into a new RoadAlgorithm.RoadSection. That section then replaces the staking alignment held in
 * Document.SurveySet. The form is reached only through the lazily created Instance and is shown
 * with ShowDialog(Control). Buttons and keyboard accelerators lead to the same click handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Controls;

namespace ElviTor
{
	/// <summary>
	/// Choice of the road section type to define.
	/// </summary>
	public class frmSectionData : FormEx
	{
		/// <summary>
		/// Created on the first read of Instance and never cleared here, so every later caller gets
		/// the same form object and its controls.
		/// </summary>
		static frmSectionData s_Instance = null;

		public static frmSectionData Instance
		{
			get
			{
				if (s_Instance == null)
					s_Instance = new frmSectionData();

				return s_Instance;
			}
		}
        /// <summary>
        /// Stores the caller in Boss before the modal loop starts, then returns whatever
        /// DialogResult closes the form.
        /// </summary>
        public DialogResult ShowDialog(Control boss)
        {
            Boss = boss;
            return base.ShowDialog();
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		private QUADATIAButton btLine;
		private QUADATIAButton btCurve;
		private QUADATIAButton btSpiral;
		private QUADATIAButton btCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;

		/// <summary>
		/// Private, so the only way to obtain the form is through Instance.
		/// </summary>
		private frmSectionData()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			KeepWhenClosing = true;
		}

        /// <summary>
        /// Adds nothing to the base initialization; kept as an override point.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

		/// <summary>
		/// Runs on a click or on the L accelerator; nothing changes unless the line editor closes
		/// with OK.
		/// </summary>
		private void btLine_Click(object sender, System.EventArgs e)
		{
			if (frmSectionLineEditor.Instance.ShowDialog(this) == DialogResult.OK)
			{
				RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();

				// X and Y are assigned without parsing. The other values are text read with
				// double.Parse, which throws on empty or non-numeric text and uses the current
				// culture's decimal separator.
				// The direction text gives -1 when it starts with 左 (left) and 1 otherwise.
				section.XA = frmSectionLineEditor.Instance.X;
				section.YA = frmSectionLineEditor.Instance.Y;
				section.L0 = double.Parse(frmSectionLineEditor.Instance.S);
				section.Length = double.Parse(frmSectionLineEditor.Instance.LS);
				section.KA = double.Parse(frmSectionLineEditor.Instance.K1);
				section.KB = double.Parse(frmSectionLineEditor.Instance.K2);
				section.aA = double.Parse(frmSectionLineEditor.Instance.A);
				section.Direction = frmSectionLineEditor.Instance.Direct.StartsWith("左") ? -1.0 : 1.0;

                // Any earlier alignment is dropped for a one-element array. InitSectionBoundBox
                // runs after the assignment so that it sees the new section. The sampling station
                // starts at the section's start station, and GetPosAtL writes that station's
                // coordinates by ref into the staking point. For example, with L0 = 100 both the
                // sampling station and the staking point sit at station 100.
                Document.SurveySet.StakingSection.Sections = new RoadAlgorithm.RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
			}	
		}

		private void btCurve_Click(object sender, System.EventArgs e)
		{
			if (frmSectionCurveEditor.Instance.ShowDialog(this) == DialogResult.OK)
			{
				RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();

                // The curve editor offers two input modes: a start point with length and the value
                // stored in aA, or a start point with an end point.
                if (!frmSectionCurveEditor.Instance.is2Pt)
                {
                    // Same field set as the line case, but here X and Y are text and are parsed.
                    section.Is2PtCur = false;

                    section.XA = double.Parse(frmSectionCurveEditor.Instance.X);
                    section.YA = double.Parse(frmSectionCurveEditor.Instance.Y);
                    section.L0 = double.Parse(frmSectionCurveEditor.Instance.S);
                    section.Length = double.Parse(frmSectionCurveEditor.Instance.LS);
                    section.KA = double.Parse(frmSectionCurveEditor.Instance.K1);
                    section.KB = double.Parse(frmSectionCurveEditor.Instance.K2);
                    section.aA = double.Parse(frmSectionCurveEditor.Instance.A);
                    section.Direction = frmSectionCurveEditor.Instance.Direct.StartsWith("左") ? -1.0 : 1.0;
                }
                else
                {
                    // In two-point mode XB and YB replace Length and aA. Direction has to be set
                    // before Set1PtTo2Pt, which receives it as the integer -1 or 1.
                    section.Is2PtCur = true;
                    section.XA = double.Parse(frmSectionCurveEditor.Instance.X);
                    section.YA = double.Parse(frmSectionCurveEditor.Instance.Y);
                    section.XB = double.Parse(frmSectionCurveEditor.Instance.Xend);
                    section.YB = double.Parse(frmSectionCurveEditor.Instance.Yend);
                    section.L0 = double.Parse(frmSectionCurveEditor.Instance.S);
                    section.KA = double.Parse(frmSectionCurveEditor.Instance.K1);
                    section.KB = double.Parse(frmSectionCurveEditor.Instance.K2);                    
                    section.Direction = frmSectionCurveEditor.Instance.Direct.StartsWith("左") ? -1.0 : 1.0;
                    section.Set1PtTo2Pt((int)section.Direction);
                }

                // The same replacement sequence as in the line handler, so the bound box and
                // staking point again follow the new single section.
                Document.SurveySet.StakingSection.Sections = new RoadAlgorithm.RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
			}		
		}

		/// <summary>
		/// Runs on a click or on the C accelerator. It mirrors the line handler, except that X and
		/// Y are parsed from text here.
		/// </summary>
		private void btSpiral_Click(object sender, System.EventArgs e)
		{
			if (frmSectionSpiralEditor.Instance.ShowDialog(this) == DialogResult.OK)
			{
				RoadAlgorithm.RoadSection section = new RoadAlgorithm.RoadSection();

				section.XA = double.Parse(frmSectionSpiralEditor.Instance.X);
				section.YA = double.Parse(frmSectionSpiralEditor.Instance.Y);
				section.L0 = double.Parse(frmSectionSpiralEditor.Instance.S);
				section.Length = double.Parse(frmSectionSpiralEditor.Instance.LS);
				section.KA = double.Parse(frmSectionSpiralEditor.Instance.K1);
				section.KB = double.Parse(frmSectionSpiralEditor.Instance.K2);
				section.aA = double.Parse(frmSectionSpiralEditor.Instance.A);
				section.Direction = frmSectionSpiralEditor.Instance.Direct.StartsWith("左") ? -1.0 : 1.0;

                Document.SurveySet.StakingSection.Sections = new RoadAlgorithm.RoadSection[1];
                Document.SurveySet.StakingSection.Sections[0] = section;
                Document.SurveySet.StakingSection.InitSectionBoundBox();
                Document.SurveySet.IsStakeLineDefined = true;
                Document.SurveySet.RoadStakePtSamplingStation = Document.SurveySet.StakingSection.Sections[0].L0;
                Document.SurveySet.StakingSection.GetPosAtL(section.L0, ref Document.SurveySet.StakingPointLine.Xyh.x, ref Document.SurveySet.StakingPointLine.Xyh.y);
			}	
		}
      

		/// <summary>
		/// Reached from btCancel and from the Escape key. It ends the modal loop by setting
		/// DialogResult to OK, which is the value ShowDialog then returns.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Maps L to the line handler, A to the curve handler, C to the spiral handler and Escape
		/// to btOK_Click, each paired with its button.
		/// </summary>
		protected override void RegistAccelerator()
		{
			AddKey(btLine, Keys.L, new EventHandler(btLine_Click));
			AddKey(btCurve, Keys.A, new EventHandler(btCurve_Click));
			AddKey(btSpiral, Keys.C, new EventHandler(btSpiral_Click));
			
			AddKey(btCancel, Keys.Escape, new EventHandler(btOK_Click));
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the four buttons because they were constructed with it. The labels
			// belong only to Controls and are disposed along with the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSectionData));
            this.btLine = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCurve = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btSpiral = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.btCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btLine
            // 
            resources.ApplyResources(this.btLine, "btLine");
            this.btLine.AsSwitch = false;
            this.btLine.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btLine.ButtonBackground")));
            this.btLine.ButtonBorder = true;
            this.btLine.ButtonBorderColor = System.Drawing.Color.Black;
            this.btLine.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btLine.ButtonBorderWidth = 1;
            this.btLine.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btLine.ButtonTransparanceBackground = true;
            this.btLine.Checked = false;
            this.btLine.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btLine.FlatApperance = false;
            this.btLine.Name = "btLine";
            this.btLine.Click += new System.EventHandler(this.btLine_Click);
            // 
            // btCurve
            // 
            resources.ApplyResources(this.btCurve, "btCurve");
            this.btCurve.AsSwitch = false;
            this.btCurve.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btCurve.ButtonBackground")));
            this.btCurve.ButtonBorder = true;
            this.btCurve.ButtonBorderColor = System.Drawing.Color.Black;
            this.btCurve.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btCurve.ButtonBorderWidth = 1;
            this.btCurve.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btCurve.ButtonTransparanceBackground = true;
            this.btCurve.Checked = false;
            this.btCurve.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btCurve.FlatApperance = false;
            this.btCurve.Name = "btCurve";
            this.btCurve.Click += new System.EventHandler(this.btCurve_Click);
            // 
            // btSpiral
            // 
            resources.ApplyResources(this.btSpiral, "btSpiral");
            this.btSpiral.AsSwitch = false;
            this.btSpiral.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btSpiral.ButtonBackground")));
            this.btSpiral.ButtonBorder = true;
            this.btSpiral.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSpiral.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSpiral.ButtonBorderWidth = 1;
            this.btSpiral.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSpiral.ButtonTransparanceBackground = true;
            this.btSpiral.Checked = false;
            this.btSpiral.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btSpiral.FlatApperance = false;
            this.btSpiral.Name = "btSpiral";
            this.btSpiral.Click += new System.EventHandler(this.btSpiral_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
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
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "0";
            this.btCancel.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // frmSectionData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSpiral);
            this.Controls.Add(this.btCurve);
            this.Controls.Add(this.btLine);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmSectionData";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
