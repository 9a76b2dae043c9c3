/*
 * Presents software settings backed by Document.EnvironmentSet, Document.GpsMsg and
 * AcceleratorManager. Initialize copies the current values into check boxes and paired radio
 * buttons and decides whether gbElec and groupBox5 appear. Release writes every control state
 * back, applies the backlight choice at once, and sends a setzenith line over Document.Comm when
 * the gbElec selection differs from the one Initialize saw. Initialize must therefore run before
 * Release, because Release compares against rbCheckedIndex. Dispose calls Release only on explicit
 * disposal with a non-null components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// 软件设置
    /// </summary>
    public class ctl_Parameter_SoftSetting : UserControlEx
    {
        #region 属性

        #region 成员
        /// <summary>
        /// The gbElec choice seen by Initialize: 0 for rbNorth, 1 for rbSouth, 2 otherwise
        /// (rbTaiwan).
        /// </summary>
        private int rbCheckedIndex;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBoxUseVirtualKeyboard;
        private System.Windows.Forms.CheckBox checkBoxUseAccelerator;
        private System.Windows.Forms.RadioButton rbStart;
        private System.Windows.Forms.RadioButton rbRun;
        private QUADATIA.UI.Controls.GroupBox groupBox1;
        private QUADATIA.UI.Controls.GroupBox groupBox2;
        private QUADATIA.UI.Controls.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radio_Message;
        private System.Windows.Forms.RadioButton radio_Normal;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private QUADATIA.UI.Controls.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxPtControlLib;
        private System.Windows.Forms.CheckBox checkBoxPtStakeLib;
        private QUADATIA.UI.Controls.GroupBox gbElec;
        private System.Windows.Forms.RadioButton rbTaiwan;
        private System.Windows.Forms.RadioButton rbSouth;
        private System.Windows.Forms.RadioButton rbNorth;
        private QUADATIA.UI.Controls.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rb99;
        private System.Windows.Forms.RadioButton rb95;
        private QUADATIA.UI.Controls.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbNoShow;
        private System.Windows.Forms.RadioButton rbShow;
        private QUADATIA.UI.Controls.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox checkBoxKeepLightUp;
        #endregion

        #endregion

        #region 方法

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ctl_Parameter_SoftSetting()
        {
            InitializeComponent();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            // Both groups start hidden and stay hidden unless every condition below holds.
            this.gbElec.Visible = this.groupBox5.Visible = false;
            // Requires the zh-CN culture and a connected GPS; the analyzer must also be a
            // ProtocolNovatel.
            if (CultureInfo.CurrentCulture.Name == "zh-CN" && Document.Gps.IsConnected)
            {
                ProtocolNovatel protocol = Document.Analyzer as ProtocolNovatel;
                if (protocol != null)
                {
                    this.gbElec.Visible = this.groupBox5.Visible = true;
                }
            }

            // Captures the selection before the user can change it; Release sends a command only
            // on a difference. Example: rbSouth checked here gives 1; the user picks rbNorth, so
            // Release sees index 1, not 0, and sends "setzenith 0".
            if (this.rbNorth.Checked)
            {
                this.rbCheckedIndex = 0;
            }
            else if (this.rbSouth.Checked)
            {
                this.rbCheckedIndex = 1;
            }
            else
            {
                this.rbCheckedIndex = 2;
            }
            // rb95 and rb99 are set as exact opposites, so only one is checked whatever IsVerified
            // holds.
            this.rb95.Checked = !Document.GpsMsg.IsVerified;
            this.rb99.Checked = Document.GpsMsg.IsVerified;
            this.checkBoxUseVirtualKeyboard.Checked = Document.EnvironmentSet.IsUsingVirtualKeyBoard;
            this.rbShow.Checked = Document.EnvironmentSet.IsShowHpcConfig;
            this.rbNoShow.Checked = !Document.EnvironmentSet.IsShowHpcConfig;
            // The accelerator check box reflects AcceleratorManager.Enabled, not EnvironmentSet.
            this.checkBoxUseAccelerator.Checked = AcceleratorManager.Enabled;
            this.rbStart.Checked = Document.EnvironmentSet.SpeedForStart;
            this.rbRun.Checked = !Document.EnvironmentSet.SpeedForStart;
            this.radio_Normal.Checked = !Document.EnvironmentSet.MessageMode;
            this.radio_Message.Checked = Document.EnvironmentSet.MessageMode;
            this.checkBoxPtControlLib.Checked = Document.EnvironmentSet.IsUpdataControlPtLib;
            this.checkBoxPtStakeLib.Checked = Document.EnvironmentSet.IsUpdataStakePtLib;
            this.checkBoxKeepLightUp.Checked = Document.EnvironmentSet.IsKeepBackLightOn;
        }

        #endregion

        #region 释放

        /// <summary>
        /// 释放
        /// </summary>
        protected override void Release()
        {
            // Commands go out only if the GPS is still connected and the group was shown by
            // Initialize.
            if (Document.Gps.IsConnected && this.gbElec.Visible)
            {
                // The else-if chain sends at most one command, and none when the checked button
                // matches rbCheckedIndex.
                if (this.rbNorth.Checked && this.rbCheckedIndex != 0)
                {
                    Document.Comm.WriteLine("setzenith 0");
                }
                else if (this.rbSouth.Checked && this.rbCheckedIndex != 1)
                {
                    Document.Comm.WriteLine("setzenith ");
                }
                else if (this.rbTaiwan.Checked && this.rbCheckedIndex != 2)
                {
                    Document.Comm.WriteLine("setzenith 4");
                }
            }

            // Every control is written back on each Release, whether or not the user changed it.
            Document.GpsMsg.IsVerified = this.rb99.Checked;
            Document.EnvironmentSet.IsUsingVirtualKeyBoard = this.checkBoxUseVirtualKeyboard.Checked;
            Document.EnvironmentSet.IsShowHpcConfig = this.rbShow.Checked;
            AcceleratorManager.Enabled = this.checkBoxUseAccelerator.Checked;
            Document.EnvironmentSet.SpeedForStart = this.rbStart.Checked;
            Document.EnvironmentSet.MessageMode = this.radio_Message.Checked;
            Document.EnvironmentSet.IsUpdataControlPtLib = this.checkBoxPtControlLib.Checked;
            Document.EnvironmentSet.IsUpdataStakePtLib = this.checkBoxPtStakeLib.Checked;
            Document.EnvironmentSet.IsKeepBackLightOn = this.checkBoxKeepLightUp.Checked;
            // The stored backlight setting is applied to the device at once instead of waiting for
            // a restart.
            if (Document.EnvironmentSet.IsKeepBackLightOn == true)
            {
                StaticMethods.DisableBacklightOff();
            }
            else
            {
                StaticMethods.EnableBacklightOff();
            }

            // The base release runs after all settings are saved.
            base.Release();
        }
        #endregion

        #region 释放资源时调用

        /// <summary>
        /// 释放资源时调用
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    // Saving the settings happens during disposal, before the designer container
                    // is disposed.
                    this.Release();
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_Parameter_SoftSetting));
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new QUADATIA.UI.Controls.GroupBox();
            this.checkBoxKeepLightUp = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new QUADATIA.UI.Controls.GroupBox();
            this.rb99 = new System.Windows.Forms.RadioButton();
            this.rb95 = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new QUADATIA.UI.Controls.GroupBox();
            this.rbNoShow = new System.Windows.Forms.RadioButton();
            this.rbShow = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new QUADATIA.UI.Controls.GroupBox();
            this.checkBoxPtControlLib = new System.Windows.Forms.CheckBox();
            this.checkBoxPtStakeLib = new System.Windows.Forms.CheckBox();
            this.gbElec = new QUADATIA.UI.Controls.GroupBox();
            this.rbTaiwan = new System.Windows.Forms.RadioButton();
            this.rbSouth = new System.Windows.Forms.RadioButton();
            this.rbNorth = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new QUADATIA.UI.Controls.GroupBox();
            this.radio_Message = new System.Windows.Forms.RadioButton();
            this.radio_Normal = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new QUADATIA.UI.Controls.GroupBox();
            this.rbRun = new System.Windows.Forms.RadioButton();
            this.rbStart = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new QUADATIA.UI.Controls.GroupBox();
            this.checkBoxUseVirtualKeyboard = new System.Windows.Forms.CheckBox();
            this.checkBoxUseAccelerator = new System.Windows.Forms.CheckBox();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbElec.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox7.Controls.Add(this.checkBoxKeepLightUp);
            this.groupBox7.Name = "groupBox7";
            // 
            // checkBoxKeepLightUp
            // 
            resources.ApplyResources(this.checkBoxKeepLightUp, "checkBoxKeepLightUp");
            this.checkBoxKeepLightUp.Name = "checkBoxKeepLightUp";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox5.Controls.Add(this.rb99);
            this.groupBox5.Controls.Add(this.rb95);
            this.groupBox5.Name = "groupBox5";
            // 
            // rb99
            // 
            resources.ApplyResources(this.rb99, "rb99");
            this.rb99.Name = "rb99";
            this.rb99.TabStop = false;
            // 
            // rb95
            // 
            resources.ApplyResources(this.rb95, "rb95");
            this.rb95.Checked = true;
            this.rb95.Name = "rb95";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox6.Controls.Add(this.rbNoShow);
            this.groupBox6.Controls.Add(this.rbShow);
            this.groupBox6.Name = "groupBox6";
            // 
            // rbNoShow
            // 
            resources.ApplyResources(this.rbNoShow, "rbNoShow");
            this.rbNoShow.Name = "rbNoShow";
            // 
            // rbShow
            // 
            resources.ApplyResources(this.rbShow, "rbShow");
            this.rbShow.Name = "rbShow";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox4.Controls.Add(this.checkBoxPtControlLib);
            this.groupBox4.Controls.Add(this.checkBoxPtStakeLib);
            this.groupBox4.Name = "groupBox4";
            // 
            // checkBoxPtControlLib
            // 
            resources.ApplyResources(this.checkBoxPtControlLib, "checkBoxPtControlLib");
            this.checkBoxPtControlLib.Name = "checkBoxPtControlLib";
            // 
            // checkBoxPtStakeLib
            // 
            resources.ApplyResources(this.checkBoxPtStakeLib, "checkBoxPtStakeLib");
            this.checkBoxPtStakeLib.Name = "checkBoxPtStakeLib";
            // 
            // gbElec
            // 
            resources.ApplyResources(this.gbElec, "gbElec");
            this.gbElec.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.gbElec.Controls.Add(this.rbTaiwan);
            this.gbElec.Controls.Add(this.rbSouth);
            this.gbElec.Controls.Add(this.rbNorth);
            this.gbElec.Name = "gbElec";
            // 
            // rbTaiwan
            // 
            resources.ApplyResources(this.rbTaiwan, "rbTaiwan");
            this.rbTaiwan.Name = "rbTaiwan";
            this.rbTaiwan.TabStop = false;
            // 
            // rbSouth
            // 
            resources.ApplyResources(this.rbSouth, "rbSouth");
            this.rbSouth.Checked = true;
            this.rbSouth.Name = "rbSouth";
            // 
            // rbNorth
            // 
            resources.ApplyResources(this.rbNorth, "rbNorth");
            this.rbNorth.Name = "rbNorth";
            this.rbNorth.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox3.Controls.Add(this.radio_Message);
            this.groupBox3.Controls.Add(this.radio_Normal);
            this.groupBox3.Name = "groupBox3";
            // 
            // radio_Message
            // 
            resources.ApplyResources(this.radio_Message, "radio_Message");
            this.radio_Message.Name = "radio_Message";
            // 
            // radio_Normal
            // 
            resources.ApplyResources(this.radio_Normal, "radio_Normal");
            this.radio_Normal.Name = "radio_Normal";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox2.Controls.Add(this.rbRun);
            this.groupBox2.Controls.Add(this.rbStart);
            this.groupBox2.Name = "groupBox2";
            // 
            // rbRun
            // 
            resources.ApplyResources(this.rbRun, "rbRun");
            this.rbRun.Name = "rbRun";
            this.rbRun.TabStop = false;
            // 
            // rbStart
            // 
            resources.ApplyResources(this.rbStart, "rbStart");
            this.rbStart.Checked = true;
            this.rbStart.Name = "rbStart";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BorderStyle = default(QUADATIA.UI.Controls.GroupBox.BorderStyleType);
            this.groupBox1.Controls.Add(this.checkBoxUseVirtualKeyboard);
            this.groupBox1.Controls.Add(this.checkBoxUseAccelerator);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkBoxUseVirtualKeyboard
            // 
            resources.ApplyResources(this.checkBoxUseVirtualKeyboard, "checkBoxUseVirtualKeyboard");
            this.checkBoxUseVirtualKeyboard.Name = "checkBoxUseVirtualKeyboard";
            // 
            // checkBoxUseAccelerator
            // 
            resources.ApplyResources(this.checkBoxUseAccelerator, "checkBoxUseAccelerator");
            this.checkBoxUseAccelerator.Name = "checkBoxUseAccelerator";
            // 
            // ctl_Parameter_SoftSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.gbElec);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ctl_Parameter_SoftSetting";
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.gbElec.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
