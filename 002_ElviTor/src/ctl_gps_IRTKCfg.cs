/*
 * A WinForms panel that keeps up to four receiver configuration snapshots in files named A to D
 * under a CfgFiles folder beside the application, one row of controls per slot. Saving asks the
 * receiver for its current configuration and writes the payload to the slot's file; loading reads
 * the file back, applies the mode picked on screen and sends it to the receiver. After a
 * successful send, the panel queries the receiver in three stages and copies the reported settings
 * into the shared base or rover setup. All slot code passes a slot index from 0 to 3; the button
 * handlers map each button to that index.
 */
using System;
using System.Windows.Forms;
using System.IO;

using QUADATIA.CommunicationLibrary;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// The base Initialize override runs InitialUI for every slot, so each row's buttons and mode
    /// radios reflect its file when the control is set up.
    /// </summary>
    public class ctl_gps_IRTKCfg : QUADATIA.UI.Controls.UserControlEx
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private QUADATIA.UI.Controls.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private QUADATIA.UI.Controls.ImageButton btnA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private QUADATIA.UI.Controls.ImageButton btnB;
        private System.Windows.Forms.Label label5;
        private QUADATIA.UI.Controls.ImageButton btnC;
        private System.Windows.Forms.Label label6;
        private QUADATIA.UI.Controls.ImageButton btnD;
        private System.Windows.Forms.RadioButton rbBaseA;
        private System.Windows.Forms.RadioButton rbRoverA;
        private System.Windows.Forms.RadioButton rbStaticA;
        private QUADATIA.UI.Controls.ImageButton btnDownA;
        private QUADATIA.UI.Controls.ImageButton btnLoadA;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.RadioButton rbBaseB;
        private System.Windows.Forms.RadioButton rbRoverB;
        private System.Windows.Forms.RadioButton rbStaticB;
        private QUADATIA.UI.Controls.ImageButton btnDownB;
        private QUADATIA.UI.Controls.ImageButton btnLoadB;
        private System.Windows.Forms.RadioButton rbBaseC;
        private System.Windows.Forms.RadioButton rbRoverC;
        private System.Windows.Forms.RadioButton rbStaticC;
        private QUADATIA.UI.Controls.ImageButton btnDownC;
        private QUADATIA.UI.Controls.ImageButton btnLoadC;
        private System.Windows.Forms.RadioButton rbBaseD;
        private System.Windows.Forms.RadioButton rbRoverD;
        private System.Windows.Forms.RadioButton rbStaticD;
        private QUADATIA.UI.Controls.ImageButton btnDownD;
        private QUADATIA.UI.Controls.ImageButton btnLoadD;
        private QUADATIA.UI.Controls.GroupBox groupBox2;
        private QUADATIA.UI.Controls.GroupBox groupBox3;
        private QUADATIA.UI.Controls.GroupBox groupBox4;

        /// <summary>
        /// Shared buffer holding the bytes of whichever slot file was read last; GetMode,
        /// ShowCfgInfo and LoadCfg each overwrite it.
        /// </summary>
        private byte[] cfgFileData;

        public ctl_gps_IRTKCfg()
        {
            this.InitializeComponent();
            // Shows the same folder that GetPath builds, but unlike GetPath this line does not
            // create the folder.
            this.labelFilePath.Text = Document.EnvironmentSet.ApplicationPath + "CfgFiles\\";
        }

        #region 重载

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Release is called here, from the base class, before the designer components are
                // disposed.
                this.Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Indexes 0 to 3 are the slots A to D; GetPath turns each index into its file name.
            for (int i = 0; i < 4; i++)
            {
                InitialUI(i);
            }
        }



        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Each slot's three mode radios share their own group box, so they are exclusive within a
        /// slot and rover starts checked. groupBox3 holds the D radios and groupBox4 the C radios.
        /// All info, save and load buttons share the three click handlers, which tell the slots
        /// apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_gps_IRTKCfg));
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new QUADATIA.UI.Controls.GroupBox();
            this.rbBaseA = new System.Windows.Forms.RadioButton();
            this.rbRoverA = new System.Windows.Forms.RadioButton();
            this.rbStaticA = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btnA = new QUADATIA.UI.Controls.ImageButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnB = new QUADATIA.UI.Controls.ImageButton();
            this.label5 = new System.Windows.Forms.Label();
            this.btnC = new QUADATIA.UI.Controls.ImageButton();
            this.label6 = new System.Windows.Forms.Label();
            this.btnD = new QUADATIA.UI.Controls.ImageButton();
            this.btnDownA = new QUADATIA.UI.Controls.ImageButton();
            this.btnLoadA = new QUADATIA.UI.Controls.ImageButton();
            this.label7 = new System.Windows.Forms.Label();
            this.labelFilePath = new System.Windows.Forms.Label();
            this.rbBaseB = new System.Windows.Forms.RadioButton();
            this.rbRoverB = new System.Windows.Forms.RadioButton();
            this.rbStaticB = new System.Windows.Forms.RadioButton();
            this.btnDownB = new QUADATIA.UI.Controls.ImageButton();
            this.btnLoadB = new QUADATIA.UI.Controls.ImageButton();
            this.rbBaseC = new System.Windows.Forms.RadioButton();
            this.rbRoverC = new System.Windows.Forms.RadioButton();
            this.rbStaticC = new System.Windows.Forms.RadioButton();
            this.btnDownC = new QUADATIA.UI.Controls.ImageButton();
            this.btnLoadC = new QUADATIA.UI.Controls.ImageButton();
            this.rbBaseD = new System.Windows.Forms.RadioButton();
            this.rbRoverD = new System.Windows.Forms.RadioButton();
            this.rbStaticD = new System.Windows.Forms.RadioButton();
            this.btnDownD = new QUADATIA.UI.Controls.ImageButton();
            this.btnLoadD = new QUADATIA.UI.Controls.ImageButton();
            this.groupBox2 = new QUADATIA.UI.Controls.GroupBox();
            this.groupBox3 = new QUADATIA.UI.Controls.GroupBox();
            this.groupBox4 = new QUADATIA.UI.Controls.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox1.Controls.Add(this.rbBaseA);
            this.groupBox1.Controls.Add(this.rbRoverA);
            this.groupBox1.Controls.Add(this.rbStaticA);
            this.groupBox1.Name = "groupBox1";
            // 
            // rbBaseA
            // 
            resources.ApplyResources(this.rbBaseA, "rbBaseA");
            this.rbBaseA.Name = "rbBaseA";
            this.rbBaseA.TabStop = false;
            // 
            // rbRoverA
            // 
            resources.ApplyResources(this.rbRoverA, "rbRoverA");
            this.rbRoverA.Checked = true;
            this.rbRoverA.Name = "rbRoverA";
            // 
            // rbStaticA
            // 
            resources.ApplyResources(this.rbStaticA, "rbStaticA");
            this.rbStaticA.Name = "rbStaticA";
            this.rbStaticA.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnA
            // 
            resources.ApplyResources(this.btnA, "btnA");
            this.btnA.BorderColor = System.Drawing.Color.Black;
            this.btnA.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnA.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Text;
            this.btnA.ChangeCheckWhenClick = true;
            this.btnA.Checked = false;
            this.btnA.DrawFocusLine = true;
            this.btnA.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnA.ImageDisabled = null;
            this.btnA.ImageEnabled = null;
            this.btnA.ImageSize = new System.Drawing.Size(0, 0);
            this.btnA.IsCheckButton = false;
            this.btnA.MoveText = true;
            this.btnA.Name = "btnA";
            this.btnA.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnA.Space = 2;
            this.btnA.TransparenceImage = false;
            this.btnA.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnB
            // 
            resources.ApplyResources(this.btnB, "btnB");
            this.btnB.BorderColor = System.Drawing.Color.Black;
            this.btnB.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnB.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Text;
            this.btnB.ChangeCheckWhenClick = true;
            this.btnB.Checked = false;
            this.btnB.DrawFocusLine = true;
            this.btnB.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnB.ImageDisabled = null;
            this.btnB.ImageEnabled = null;
            this.btnB.ImageSize = new System.Drawing.Size(0, 0);
            this.btnB.IsCheckButton = false;
            this.btnB.MoveText = true;
            this.btnB.Name = "btnB";
            this.btnB.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnB.Space = 2;
            this.btnB.TransparenceImage = false;
            this.btnB.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnC
            // 
            resources.ApplyResources(this.btnC, "btnC");
            this.btnC.BorderColor = System.Drawing.Color.Black;
            this.btnC.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnC.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Text;
            this.btnC.ChangeCheckWhenClick = true;
            this.btnC.Checked = false;
            this.btnC.DrawFocusLine = true;
            this.btnC.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnC.ImageDisabled = null;
            this.btnC.ImageEnabled = null;
            this.btnC.ImageSize = new System.Drawing.Size(0, 0);
            this.btnC.IsCheckButton = false;
            this.btnC.MoveText = true;
            this.btnC.Name = "btnC";
            this.btnC.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnC.Space = 2;
            this.btnC.TransparenceImage = false;
            this.btnC.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnD
            // 
            resources.ApplyResources(this.btnD, "btnD");
            this.btnD.BorderColor = System.Drawing.Color.Black;
            this.btnD.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnD.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Text;
            this.btnD.ChangeCheckWhenClick = true;
            this.btnD.Checked = false;
            this.btnD.DrawFocusLine = true;
            this.btnD.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnD.ImageDisabled = null;
            this.btnD.ImageEnabled = null;
            this.btnD.ImageSize = new System.Drawing.Size(0, 0);
            this.btnD.IsCheckButton = false;
            this.btnD.MoveText = true;
            this.btnD.Name = "btnD";
            this.btnD.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnD.Space = 2;
            this.btnD.TransparenceImage = false;
            this.btnD.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnDownA
            // 
            resources.ApplyResources(this.btnDownA, "btnDownA");
            this.btnDownA.BorderColor = System.Drawing.Color.Black;
            this.btnDownA.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDownA.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnDownA.ChangeCheckWhenClick = true;
            this.btnDownA.Checked = false;
            this.btnDownA.DrawFocusLine = true;
            this.btnDownA.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDownA.ImageDisabled = null;
            this.btnDownA.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnDownA.ImageEnabled");
            this.btnDownA.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDownA.IsCheckButton = false;
            this.btnDownA.MoveText = true;
            this.btnDownA.Name = "btnDownA";
            this.btnDownA.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDownA.Space = 2;
            this.btnDownA.TransparenceImage = false;
            this.btnDownA.Click += new System.EventHandler(this.btnSaveCfg_Click);
            // 
            // btnLoadA
            // 
            resources.ApplyResources(this.btnLoadA, "btnLoadA");
            this.btnLoadA.BorderColor = System.Drawing.Color.Black;
            this.btnLoadA.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLoadA.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnLoadA.ChangeCheckWhenClick = true;
            this.btnLoadA.Checked = false;
            this.btnLoadA.DrawFocusLine = true;
            this.btnLoadA.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnLoadA.ImageDisabled = null;
            this.btnLoadA.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnLoadA.ImageEnabled");
            this.btnLoadA.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLoadA.IsCheckButton = false;
            this.btnLoadA.MoveText = true;
            this.btnLoadA.Name = "btnLoadA";
            this.btnLoadA.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLoadA.Space = 2;
            this.btnLoadA.TransparenceImage = false;
            this.btnLoadA.Click += new System.EventHandler(this.btnLoadCfg_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelFilePath
            // 
            resources.ApplyResources(this.labelFilePath, "labelFilePath");
            this.labelFilePath.Name = "labelFilePath";
            // 
            // rbBaseB
            // 
            resources.ApplyResources(this.rbBaseB, "rbBaseB");
            this.rbBaseB.Name = "rbBaseB";
            this.rbBaseB.TabStop = false;
            // 
            // rbRoverB
            // 
            resources.ApplyResources(this.rbRoverB, "rbRoverB");
            this.rbRoverB.Checked = true;
            this.rbRoverB.Name = "rbRoverB";
            // 
            // rbStaticB
            // 
            resources.ApplyResources(this.rbStaticB, "rbStaticB");
            this.rbStaticB.Name = "rbStaticB";
            this.rbStaticB.TabStop = false;
            // 
            // btnDownB
            // 
            resources.ApplyResources(this.btnDownB, "btnDownB");
            this.btnDownB.BorderColor = System.Drawing.Color.Black;
            this.btnDownB.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDownB.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnDownB.ChangeCheckWhenClick = true;
            this.btnDownB.Checked = false;
            this.btnDownB.DrawFocusLine = true;
            this.btnDownB.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDownB.ImageDisabled = null;
            this.btnDownB.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnDownB.ImageEnabled");
            this.btnDownB.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDownB.IsCheckButton = false;
            this.btnDownB.MoveText = true;
            this.btnDownB.Name = "btnDownB";
            this.btnDownB.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDownB.Space = 2;
            this.btnDownB.TransparenceImage = false;
            this.btnDownB.Click += new System.EventHandler(this.btnSaveCfg_Click);
            // 
            // btnLoadB
            // 
            resources.ApplyResources(this.btnLoadB, "btnLoadB");
            this.btnLoadB.BorderColor = System.Drawing.Color.Black;
            this.btnLoadB.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLoadB.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnLoadB.ChangeCheckWhenClick = true;
            this.btnLoadB.Checked = false;
            this.btnLoadB.DrawFocusLine = true;
            this.btnLoadB.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnLoadB.ImageDisabled = null;
            this.btnLoadB.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnLoadB.ImageEnabled");
            this.btnLoadB.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLoadB.IsCheckButton = false;
            this.btnLoadB.MoveText = true;
            this.btnLoadB.Name = "btnLoadB";
            this.btnLoadB.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLoadB.Space = 2;
            this.btnLoadB.TransparenceImage = false;
            this.btnLoadB.Click += new System.EventHandler(this.btnLoadCfg_Click);
            // 
            // rbBaseC
            // 
            resources.ApplyResources(this.rbBaseC, "rbBaseC");
            this.rbBaseC.Name = "rbBaseC";
            this.rbBaseC.TabStop = false;
            // 
            // rbRoverC
            // 
            resources.ApplyResources(this.rbRoverC, "rbRoverC");
            this.rbRoverC.Checked = true;
            this.rbRoverC.Name = "rbRoverC";
            // 
            // rbStaticC
            // 
            resources.ApplyResources(this.rbStaticC, "rbStaticC");
            this.rbStaticC.Name = "rbStaticC";
            this.rbStaticC.TabStop = false;
            // 
            // btnDownC
            // 
            resources.ApplyResources(this.btnDownC, "btnDownC");
            this.btnDownC.BorderColor = System.Drawing.Color.Black;
            this.btnDownC.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDownC.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnDownC.ChangeCheckWhenClick = true;
            this.btnDownC.Checked = false;
            this.btnDownC.DrawFocusLine = true;
            this.btnDownC.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDownC.ImageDisabled = null;
            this.btnDownC.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnDownC.ImageEnabled");
            this.btnDownC.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDownC.IsCheckButton = false;
            this.btnDownC.MoveText = true;
            this.btnDownC.Name = "btnDownC";
            this.btnDownC.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDownC.Space = 2;
            this.btnDownC.TransparenceImage = false;
            this.btnDownC.Click += new System.EventHandler(this.btnSaveCfg_Click);
            // 
            // btnLoadC
            // 
            resources.ApplyResources(this.btnLoadC, "btnLoadC");
            this.btnLoadC.BorderColor = System.Drawing.Color.Black;
            this.btnLoadC.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLoadC.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnLoadC.ChangeCheckWhenClick = true;
            this.btnLoadC.Checked = false;
            this.btnLoadC.DrawFocusLine = true;
            this.btnLoadC.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnLoadC.ImageDisabled = null;
            this.btnLoadC.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnLoadC.ImageEnabled");
            this.btnLoadC.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLoadC.IsCheckButton = false;
            this.btnLoadC.MoveText = true;
            this.btnLoadC.Name = "btnLoadC";
            this.btnLoadC.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLoadC.Space = 2;
            this.btnLoadC.TransparenceImage = false;
            this.btnLoadC.Click += new System.EventHandler(this.btnLoadCfg_Click);
            // 
            // rbBaseD
            // 
            resources.ApplyResources(this.rbBaseD, "rbBaseD");
            this.rbBaseD.Name = "rbBaseD";
            this.rbBaseD.TabStop = false;
            // 
            // rbRoverD
            // 
            resources.ApplyResources(this.rbRoverD, "rbRoverD");
            this.rbRoverD.Checked = true;
            this.rbRoverD.Name = "rbRoverD";
            // 
            // rbStaticD
            // 
            resources.ApplyResources(this.rbStaticD, "rbStaticD");
            this.rbStaticD.Name = "rbStaticD";
            this.rbStaticD.TabStop = false;
            // 
            // btnDownD
            // 
            resources.ApplyResources(this.btnDownD, "btnDownD");
            this.btnDownD.BorderColor = System.Drawing.Color.Black;
            this.btnDownD.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDownD.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnDownD.ChangeCheckWhenClick = true;
            this.btnDownD.Checked = false;
            this.btnDownD.DrawFocusLine = true;
            this.btnDownD.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDownD.ImageDisabled = null;
            this.btnDownD.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnDownD.ImageEnabled");
            this.btnDownD.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDownD.IsCheckButton = false;
            this.btnDownD.MoveText = true;
            this.btnDownD.Name = "btnDownD";
            this.btnDownD.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDownD.Space = 2;
            this.btnDownD.TransparenceImage = false;
            this.btnDownD.Click += new System.EventHandler(this.btnSaveCfg_Click);
            // 
            // btnLoadD
            // 
            resources.ApplyResources(this.btnLoadD, "btnLoadD");
            this.btnLoadD.BorderColor = System.Drawing.Color.Black;
            this.btnLoadD.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnLoadD.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ImageAndText;
            this.btnLoadD.ChangeCheckWhenClick = true;
            this.btnLoadD.Checked = false;
            this.btnLoadD.DrawFocusLine = true;
            this.btnLoadD.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnLoadD.ImageDisabled = null;
            this.btnLoadD.ImageEnabled = (System.Drawing.Bitmap)resources.GetObject("btnLoadD.ImageEnabled");
            this.btnLoadD.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLoadD.IsCheckButton = false;
            this.btnLoadD.MoveText = true;
            this.btnLoadD.Name = "btnLoadD";
            this.btnLoadD.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnLoadD.Space = 2;
            this.btnLoadD.TransparenceImage = false;
            this.btnLoadD.Click += new System.EventHandler(this.btnLoadCfg_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox2.Controls.Add(this.rbBaseB);
            this.groupBox2.Controls.Add(this.rbRoverB);
            this.groupBox2.Controls.Add(this.rbStaticB);
            this.groupBox2.Name = "groupBox2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox3.Controls.Add(this.rbRoverD);
            this.groupBox3.Controls.Add(this.rbBaseD);
            this.groupBox3.Controls.Add(this.rbStaticD);
            this.groupBox3.Name = "groupBox3";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BorderStyle = QUADATIA.UI.Controls.GroupBox.BorderStyleType.None;
            this.groupBox4.Controls.Add(this.rbRoverC);
            this.groupBox4.Controls.Add(this.rbBaseC);
            this.groupBox4.Controls.Add(this.rbStaticC);
            this.groupBox4.Name = "groupBox4";
            // 
            // ctl_gps_IRTKCfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnLoadA);
            this.Controls.Add(this.btnDownA);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnLoadD);
            this.Controls.Add(this.btnLoadC);
            this.Controls.Add(this.btnLoadB);
            this.Controls.Add(this.btnDownD);
            this.Controls.Add(this.btnDownC);
            this.Controls.Add(this.btnDownB);
            this.Controls.Add(this.btnD);
            this.Controls.Add(this.labelFilePath);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label6);
            this.Name = "ctl_gps_IRTKCfg";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region 事件处理

        /// <summary>
        /// Maps the pressed save button to its slot index; a sender that matches none of the four
        /// does nothing.
        /// </summary>
        private void btnSaveCfg_Click(object sender, EventArgs e)
        {
            if (sender == this.btnDownA)
            {
                SaveCfg(0);
            }
            else if (sender == this.btnDownB)
            {
                SaveCfg(1);
            }
            else if (sender == this.btnDownC)
            {
                SaveCfg(2);
            }
            else if (sender == this.btnDownD)
            {
                SaveCfg(3);
            }
        }

        private void btnLoadCfg_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on through the file read, the send and the receiver queries
            // that follow.
            Cursor.Current = Cursors.WaitCursor;
            bool loadSucceed = false;
            if (sender == this.btnLoadA)
            {
                loadSucceed = LoadCfg(0);
            }
            else if (sender == this.btnLoadB)
            {
                loadSucceed = LoadCfg(1);
            }
            else if (sender == this.btnLoadC)
            {
                loadSucceed = LoadCfg(2);
            }
            else if (sender == this.btnLoadD)
            {
                loadSucceed = LoadCfg(3);
            }

            if (loadSucceed)
            {
                // Blocks the UI thread for one second after the send before the first query, so
                // the form does not respond during this wait.
                System.Threading.Thread.Sleep(1000);
                int i = 0;
                loadSucceed = false;
                // Each of the three query stages tries at most three times and stops at the first
                // success; a later stage runs only if the one before it succeeded, and loadSucceed
                // carries the result from stage to stage.
                while (i < 3)
                {
                    loadSucceed = Document.EnvironmentSet.Gps.QuadatiaCmd.GetDataLink();
                    if (loadSucceed)
                    {
                        break;
                    }
                    i++;
                }
                if (loadSucceed)
                {
                    loadSucceed = false;
                    i = 0;
                    while (i < 3)
                    {
                        loadSucceed = Document.EnvironmentSet.Gps.QuadatiaCmd.GetSetting();
                        if (loadSucceed)
                        {
                            break;
                        }
                        i++;
                    }
                }
                if (loadSucceed)
                {
                    loadSucceed = false;
                    i = 0;
                    while (i < 3)
                    {
                        loadSucceed = Document.EnvironmentSet.Gps.QuadatiaCmd.GetGPSSetting();
                        if (loadSucceed)
                        {
                            break;
                        }
                        i++;
                    }
                    if (loadSucceed)
                    {
                        // Only base and rover results are copied into the shared setup; for any
                        // other work mode nothing is copied, but the success message is still
                        // shown.
                        if (Document.Gps.QuadatiaCmd.Setting.WorkMode == QUADATIA.CommunicationLibrary.WorkMode.Base)
                        {
                            //基准站模式
                            //架设基准站 与 基准站功能页面关联
                            Document.EnvironmentSet.OemBaseSet.BLH84 = Document.Gps.QuadatiaCmd.Setting.GpsProperty.BasePosition;
                            Document.EnvironmentSet.OemBaseSet.BaseType = Document.Gps.QuadatiaCmd.Setting.GpsProperty.RTKType;
                            // The chained assignment writes the elevation cutoff to both the base
                            // setup and the live GPS information data in one step.
                            Document.EnvironmentSet.OemBaseSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff = Document.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff;
                            // For a base the data type goes to OutType, while the rover branch
                            // below writes it to InType.
                            Document.EnvironmentSet.OemBaseSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.OutType = Document.Gps.QuadatiaCmd.Setting.GpsProperty.GpsDataType;
                            Document.EnvironmentSet.OemBaseSet.IsUsingGlonassRef = Document.GpsMsg.GpsInformation.Data.Glonass = Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsUseGLONASS;
                            if (Document.Gps.QuadatiaCmd.Setting.GpsBordType == GPSBordType.Trimble)
                            {
                                ((TrimbleData)Document.Gps.DataAnalyzer.Msg).m_bl_IsBase = true;//告诉天宝，现在是基准站模式
                            }
                        }
                        else if (Document.Gps.QuadatiaCmd.Setting.WorkMode == QUADATIA.CommunicationLibrary.WorkMode.Rover)
                        {
                            //流动站模式
                            //架设流动站 与 流动站功能页面关联
                            Document.EnvironmentSet.OemRoverSet.ecutoff = Document.GpsMsg.GpsInformation.Data.Ecutoff = Document.Gps.QuadatiaCmd.Setting.GpsProperty.EcutOff;
                            Document.EnvironmentSet.OemRoverSet.IsUsingGlonass = Document.Gps.QuadatiaCmd.Setting.GpsProperty.IsUseGLONASS;
                            Document.EnvironmentSet.OemRoverSet.RefType_Out = Document.GpsMsg.GpsInformation.Data.InType = Document.Gps.QuadatiaCmd.Setting.GpsProperty.GpsDataType;
                            // A GGA interval of 0 or less turns GGA off. Example: an interval of 0
                            // gives GgaNeed false and a stored interval of 5; an interval of 10
                            // gives true and 10.
                            bool bNeedGGA = (Document.Gps.QuadatiaCmd.Setting.GpsProperty.GGAInterval > 0);
                            Document.EnvironmentSet.OemRoverSet.GgaNeed = bNeedGGA;
                            Document.EnvironmentSet.OemRoverSet.GgaInterval = bNeedGGA ? Document.Gps.QuadatiaCmd.Setting.GpsProperty.GGAInterval : 5;
                            if (Document.Gps.QuadatiaCmd.Setting.GpsBordType == GPSBordType.Trimble)
                            {
                                ((TrimbleData)Document.Gps.DataAnalyzer.Msg).m_bl_IsBase = false;//告诉天宝，现在是流动站模式
                            }
                        }
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(Properties.Resources.Msg_SetSucceed);
                    }
                }
                // Reached when any query stage ran out of its three tries; the message text is a
                // fixed literal rather than a resource.
                if (!loadSucceed)
                {
                    MessageBox.Show("设置失败，或未能从接收机获取返回信息！");
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
                // This branch covers both a missing file for the slot and a send that SetIRTKCfg
                // reported as failed.
                MessageBox.Show(Properties.Resources.Msg_SetFailed);
            }

        }

        /// <summary>
        /// Maps the pressed info button to its slot index for ShowCfgInfo.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            if (sender == this.btnA)
            {
                ShowCfgInfo(0);
            }
            else if (sender == this.btnB)
            {
                ShowCfgInfo(1);
            }
            else if (sender == this.btnC)
            {
                ShowCfgInfo(2);
            }
            else if (sender == this.btnD)
            {
                ShowCfgInfo(3);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitialUI(int type)
        {
            //根据文件判断按钮状态：使能是否、模式是否
            int mode = 0;
            // If the file is missing, has the wrong size or has an unknown mode byte, the row is
            // left unchanged, so its controls keep whatever state they had.
            if (GetMode(GetPath(type), ref mode))
            {
                UpdateUI(type, mode);
            }
        }

        /// <summary>
        /// 获取模式
        /// </summary>
        /// <param name="path"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool GetMode(string path, ref int index)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            // Reading goes through the shared cfgFileData field, so calling this also replaces the
            // buffer that LoadCfg and ShowCfgInfo use.
            FileStream stream = File.OpenRead(path);
            if (stream == null)
            {
                return false;
            }
            BinaryReader reader = new BinaryReader(stream);
            this.cfgFileData = reader.ReadBytes((int)stream.Length);//从文件中读取数据
            reader.Close();
            stream.Close();

            // 271 bytes is the size SaveCfg writes for a full payload; a file of any other length
            // is not treated as a valid slot.
            if (this.cfgFileData.Length != 271)//如果数据不完整，不能配置
            {
                return false;
            }
            // Byte 1 of the file holds the mode code; here it is compared with the literals 0, 1
            // and 2 and not with the RTKReceverMode enum.
            if (this.cfgFileData[1] == 0)//基准站
            {
                index = 0;
            }
            else if (this.cfgFileData[1] == 1)//流动站
            {
                index = 1;
            }
            else if (this.cfgFileData[1] == 2)//静态
            {
                index = 2;
            }
            else//其它模式
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更改界面
        /// </summary>
        /// <param name="type"></param>
        /// <param name="index"></param>
        private void UpdateUI(int type, int index)
        {
            // UpdateUI is the only shown code that enables a slot's info and load buttons, so a
            // slot without a valid file never gets them enabled here.
            switch (type)
            {
                case 0:
                    this.btnA.Enabled = this.btnLoadA.Enabled = true;//使能
                    if (index == 0)//基准站
                    {
                        // For a base or rover file both base and rover radios are shown, so the
                        // user can send the snapshot in the other of the two modes; static is
                        // hidden.
                        this.rbBaseA.Visible = this.rbRoverA.Visible = this.rbBaseA.Checked = true;
                        this.rbStaticA.Visible = false;
                    }
                    else if (index == 1)//流动站
                    {
                        this.rbBaseA.Visible = this.rbRoverA.Visible = this.rbRoverA.Checked = true;
                        this.rbStaticA.Visible = false;
                    }
                    else if (index == 2)//静态
                    {
                        // A static file shows only the static radio, so a static snapshot can be
                        // loaded only as static.
                        this.rbStaticA.Visible = this.rbStaticA.Checked = true;
                        this.rbBaseA.Visible = this.rbRoverA.Visible = false;
                    }
                    break;
                case 1:
                    this.btnB.Enabled = this.btnLoadB.Enabled = true;//使能
                    if (index == 0)//基准站
                    {
                        this.rbBaseB.Visible = this.rbRoverB.Visible = this.rbBaseB.Checked = true;
                        this.rbStaticB.Visible = false;
                    }
                    else if (index == 1)//流动站
                    {
                        this.rbBaseB.Visible = this.rbRoverB.Visible = this.rbRoverB.Checked = true;
                        this.rbStaticB.Visible = false;
                    }
                    else if (index == 2)//静态
                    {
                        this.rbStaticB.Visible = this.rbStaticB.Checked = true;
                        this.rbBaseB.Visible = this.rbRoverB.Visible = false;
                    }
                    break;
                case 2:
                    this.btnC.Enabled = this.btnLoadC.Enabled = true;//使能
                    if (index == 0)//基准站
                    {
                        this.rbBaseC.Visible = this.rbRoverC.Visible = this.rbBaseC.Checked = true;
                        this.rbStaticC.Visible = false;
                    }
                    else if (index == 1)//流动站
                    {
                        this.rbBaseC.Visible = this.rbRoverC.Visible = this.rbRoverC.Checked = true;
                        this.rbStaticC.Visible = false;
                    }
                    else if (index == 2)//静态
                    {
                        this.rbStaticC.Visible = this.rbStaticC.Checked = true;
                        this.rbBaseC.Visible = this.rbRoverC.Visible = false;
                    }
                    break;
                case 3:
                    this.btnD.Enabled = this.btnLoadD.Enabled = true;//使能
                    if (index == 0)//基准站
                    {
                        this.rbBaseD.Visible = this.rbRoverD.Visible = this.rbBaseD.Checked = true;
                        this.rbStaticD.Visible = false;
                    }
                    else if (index == 1)//流动站
                    {
                        this.rbBaseD.Visible = this.rbRoverD.Visible = this.rbRoverD.Checked = true;
                        this.rbStaticD.Visible = false;
                    }
                    else if (index == 2)//静态
                    {
                        this.rbStaticD.Visible = this.rbStaticD.Checked = true;
                        this.rbBaseD.Visible = this.rbRoverD.Visible = false;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="type"></param>
        private void SaveCfg(int type)
        {
            // GetIRTKCfg fills this 512-byte buffer with the receiver's reply; bytes 4 and 5 give
            // its length and the payload starts at byte 6.
            byte[] data = new byte[512];//存储获取到的信息
            if (Document.Gps.QuadatiaCmd.GetIRTKCfg(ref data))//获取配置信息
            {
                // Only a CORS setup on a NovAtel board prompts for a station entry; if the dialog
                // is cancelled, byte 50 keeps the receiver's value.
                if (data[7] == (byte)RTKReceverMode.CORS && data[8] == (byte)GPSBordType.NovAtel)
                {
                    frmMsgInputBox inBox = new frmMsgInputBox(base.Parent as Form);//输入CORS接收机站名
                    if (inBox.ShowDialog() == DialogResult.OK)
                    {
                        // The entered value is cast to a single byte and stored at buffer offset
                        // 50, which becomes file byte 44 after the 6-byte header is skipped.
                        data[50] = (byte)inBox.Data;
                    }
                }
                // FileMode.Create replaces any earlier file for this slot.
                FileStream fStream = File.Open(GetPath(type), FileMode.Create);//写入文件
                if (fStream == null)
                {
                    MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
                    return;
                }
                BinaryWriter writer = new BinaryWriter(fStream);
                // Bytes 4 and 5 form a little-endian total length that includes the 6-byte header.
                // Example: data[4] = 21 and data[5] = 1 give 21 + 256 = 277, so 271 bytes are
                // written, which is the size GetMode accepts.
                writer.Write(data, 6, data[4] + data[5] * 256 - 6);//写入文件
                writer.Close();
                fStream.Close();
                // Re-reads the file just written so the row's buttons and radios match the new
                // snapshot.
                InitialUI(type);//初始化界面
                MessageBox.Show(Properties.Resources.Msg_Static_OperSuccess);//保存成功
            }
            else
            {
                MessageBox.Show(Properties.Resources.Msg_Static_OperFail);
            }
        }

        /// <summary>
        /// 显示配置
        /// </summary>
        /// <param name="type"></param>
        private void ShowCfgInfo(int type)
        {
            // The file is passed on at any length; the 271-byte check applies only in GetMode.
            string path = GetPath(type);
            if (!File.Exists(path))
            {
                return;
            }
            FileStream stream = File.OpenRead(path);
            if (stream == null)
            {
                return;
            }
            BinaryReader reader = new BinaryReader(stream);
            this.cfgFileData = reader.ReadBytes((int)stream.Length);
            reader.Close();
            stream.Close();
            if (this.cfgFileData == null)
            {
                return;
            }

            frmIRTKCfgDetail frm = new frmIRTKCfgDetail(this.cfgFileData);
            // The detail form is given this control through its Boss property and is shown
            // modally.
            frm.Boss = this;
            frm.ShowDialog();
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool LoadCfg(int type)
        {

            // The file is read again at send time, so the send uses its current contents on disk.
            string path = GetPath(type);
            if (!File.Exists(path))
            {
                return false;
            }
            FileStream stream = File.OpenRead(path);
            if (stream == null)
            {
                return false;
            }
            BinaryReader reader = new BinaryReader(stream);
            this.cfgFileData = reader.ReadBytes((int)stream.Length);
            reader.Close();
            stream.Close();

            if (this.cfgFileData == null)//没有数据则不用继续执行
            {
                return false;
            }

            // File byte 1 is replaced with the mode picked on screen before sending, so a saved
            // base setup can be sent as rover and the other way round. The change stays in memory
            // and the file on disk is not rewritten.
            this.cfgFileData[1] = (byte)GetRadioCheckedState(type);
            // File byte 2 holds the board type; a rover setup for a Java board is sent as NovAtel,
            // again only in memory.
            if (this.cfgFileData[1] == (byte)RTKReceverMode.Rover && this.cfgFileData[2] == (byte)GPSBordType.Java)//目前软件暂不支持流动站下的JAVA板卡
            {
                this.cfgFileData[2] = (byte)GPSBordType.NovAtel;
            }

            // The method's result is whatever SetIRTKCfg returns; btnLoadCfg_Click treats true as
            // permission to start the receiver queries.
            return Document.Gps.QuadatiaCmd.SetIRTKCfg(this.cfgFileData);
        }

        /// <summary>
        /// 获取复选按钮选中状态
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetRadioCheckedState(int type)
        {
            // Values are taken from RTKReceverMode and become the new mode byte in LoadCfg. If
            // neither base nor rover is checked in a slot, static is returned.
            switch (type)
            {
                case 0:
                    if (this.rbBaseA.Checked)
                    {
                        return (byte)RTKReceverMode.Base;
                    }
                    else if (this.rbRoverA.Checked)
                    {
                        return (byte)RTKReceverMode.Rover;
                    }
                    else
                    {
                        return (byte)RTKReceverMode.Static;
                    }
                case 1:
                    if (this.rbBaseB.Checked)
                    {
                        return (byte)RTKReceverMode.Base;
                    }
                    else if (this.rbRoverB.Checked)
                    {
                        return (byte)RTKReceverMode.Rover;
                    }
                    else
                    {
                        return (byte)RTKReceverMode.Static;
                    }
                case 2:
                    if (this.rbBaseC.Checked)
                    {
                        return (byte)RTKReceverMode.Base;
                    }
                    else if (this.rbRoverC.Checked)
                    {
                        return (byte)RTKReceverMode.Rover;
                    }
                    else
                    {
                        return (byte)RTKReceverMode.Static;
                    }
                case 3:
                    if (this.rbBaseD.Checked)
                    {
                        return (byte)RTKReceverMode.Base;
                    }
                    else if (this.rbRoverD.Checked)
                    {
                        return (byte)RTKReceverMode.Rover;
                    }
                    else
                    {
                        return (byte)RTKReceverMode.Static;
                    }
                default:
                    // An index outside 0 to 3 yields 0, which LoadCfg would write as the mode
                    // byte.
                    return 0;
            }
        }

        private string GetPath(int type)
        {
            // The slot index becomes a letter by offset from 'A'. Example: type 2 gives 'C' and
            // the path CfgFiles\C.cfg under the application path.
            char n = (char)('A' + type);
            string path = Document.EnvironmentSet.ApplicationPath + "CfgFiles\\";
            // Creating the folder here means every caller that builds a slot path also makes sure
            // the folder exists, even a read that then finds no file.
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            return path + n + ".cfg";
        }
        #endregion
    }
}
