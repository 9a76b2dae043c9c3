/*
 * Shows receiver status and details and offers the set-base and set-rover actions. Nothing is
 * cached: every background paint reads Document.EnvironmentSet.Gps and Document.GpsQuadatiaMsg
 * afresh. Invalidating the page is therefore how the labels are brought up to date. The two
 * buttons do no work themselves; they raise EsetBase or EsetRover with a menu item supplied by the
 * owner as sender, so one handler can serve both the page and the menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    /// <summary>
    /// GPS 界面的默认页：接收机信息（固件、注册截止日期、电压、工作模式、主板），以及设置基准站、
    /// 设置移动站两个按钮。按钮以 menuBase / menuRover 为 sender 引发 EsetBase / EsetRover，
    /// 与 frmGPS 的同名菜单项走同一处理。
    /// </summary>
    public class ctl_gps_Information : UserControlEx
    {
        /// <summary>
        /// Assigned by the owner; used only as the sender when the matching event is raised.
        /// </summary>
        public MenuItem menuBase;
        public MenuItem menuRover;
        public event EventHandler EsetBase;
        public event EventHandler EsetRover;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb4;
        private System.Windows.Forms.Label lb5;
        private System.Windows.Forms.Label lb11;
        private System.Windows.Forms.Label lb22;
        private System.Windows.Forms.Label lb33;
        private System.Windows.Forms.Label lb44;
        private System.Windows.Forms.Label lb55;
        public QUADATIAButton Setbase;
        public QUADATIAButton Setrover;

        public ctl_gps_Information()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Concatenating with an empty string turns a missing resource into an empty caption;
            // lb5's caption comes only from the designer resources.
            lb1.Text = Properties.Resources.TXT_GPSINFO_FIRMWARE + "";
            lb2.Text = Properties.Resources.TXT_GPSINFO_EXPIRATION + "";
            lb3.Text = Properties.Resources.TXT_GPSINFO_VOLTAGE + "";
            lb4.Text = Properties.Resources.TXT_GPSINFO_WORKMODE + "";
        }

        // 重绘：frmGPS 连接、断开或退出演示后 Invalidate 本页，标签随之刷新
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            UpdateLabels(Document.EnvironmentSet.Gps);
        }

        private void UpdateLabels(DallaRia gps)
        {
            if (gps == null)
                return;

            // The buttons are enabled in demo mode too, although the detail labels below are then
            // blank.
            Setbase.Enabled = Setrover.Enabled = gps.IsConnected || gps.IsDemo;
            // Demo is checked first, so it takes priority over a live connection in the status
            // line.
            if (gps.IsDemo)
            {
                lbStatus.Text = Properties.Resources.TXT_GPSINFO_DEMO;
            }
            else if (gps.IsConnected)
            {
                lbStatus.Text = Document.GpsQuadatiaMsg.Id;
            }
            else
            {
                lbStatus.Text = Properties.Resources.Txt_Gps_Info_NotConnect;
            }

            // Details come only from a connected receiver. When disconnected or in demo mode, all
            // five value labels are cleared and the method stops.
            if (!gps.IsConnected)
            {
                lb11.Text = lb22.Text = lb33.Text = lb44.Text = lb55.Text = "";
                return;
            }

            DallaRiaSetting setting = Document.GpsQuadatiaMsg;
            // Two decimals, e.g. 3.5 shows as 3.50.
            lb11.Text = setting.FirmwareVersion.ToString("F02");
            lb22.Text = setting.RegistedDate.ToString("yyyy-MM-dd");
            lb33.Text = setting.VoltagePresent + " " + setting.VoltageValue + "  V";
            // Any other mode leaves lb44 with whatever text it held before.
            switch (setting.WorkMode)
            {
                case WorkMode.BaseStation:
                    lb44.Text = Properties.Resources.Txt_Mode_BaseStation;
                    break;
                case WorkMode.RoverStation:
                    lb44.Text = Properties.Resources.Txt_Mode_RoverStation;
                    break;
                case WorkMode.Static:
                    lb44.Text = Properties.Resources.Txt_Mode_Static;
                    break;
            }
            lb55.Text = setting.GpsBordType.ToString();
        }

        private void Setbase_Click(object sender, EventArgs e)
        {
            // Raised only when there is a subscriber; menuBase is passed as sender in place of the
            // button.
            if (EsetBase != null)
            {
                EsetBase(menuBase, e);
            }
        }

        private void Setrover_Click(object sender, EventArgs e)
        {
            // Same as the base button: menuRover replaces the button as sender, and nothing
            // happens without a subscriber.
            if (EsetRover != null)
            {
                EsetRover(menuRover, e);
            }
        }

        protected override void RegistAccelerator()
        {
            AddKey(Setbase, Keys.B, Setbase_Click);
            AddKey(Setrover, Keys.R, Setrover_Click);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_gps_Information));
            this.lbStatus = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb3 = new System.Windows.Forms.Label();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb5 = new System.Windows.Forms.Label();
            this.lb11 = new System.Windows.Forms.Label();
            this.lb22 = new System.Windows.Forms.Label();
            this.lb33 = new System.Windows.Forms.Label();
            this.lb44 = new System.Windows.Forms.Label();
            this.lb55 = new System.Windows.Forms.Label();
            this.Setbase = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.Setrover = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.SuspendLayout();
            // 
            // lbStatus
            // 
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lb1
            // 
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.Name = "lb1";
            // 
            // lb2
            // 
            resources.ApplyResources(this.lb2, "lb2");
            this.lb2.Name = "lb2";
            // 
            // lb3
            // 
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Name = "lb3";
            // 
            // lb4
            // 
            resources.ApplyResources(this.lb4, "lb4");
            this.lb4.Name = "lb4";
            // 
            // lb5
            // 
            resources.ApplyResources(this.lb5, "lb5");
            this.lb5.Name = "lb5";
            // 
            // lb11
            // 
            resources.ApplyResources(this.lb11, "lb11");
            this.lb11.Name = "lb11";
            // 
            // lb22
            // 
            resources.ApplyResources(this.lb22, "lb22");
            this.lb22.Name = "lb22";
            // 
            // lb33
            // 
            resources.ApplyResources(this.lb33, "lb33");
            this.lb33.Name = "lb33";
            // 
            // lb44
            // 
            resources.ApplyResources(this.lb44, "lb44");
            this.lb44.Name = "lb44";
            // 
            // lb55
            // 
            resources.ApplyResources(this.lb55, "lb55");
            this.lb55.Name = "lb55";
            // 
            // Setbase
            // 
            resources.ApplyResources(this.Setbase, "Setbase");
            this.Setbase.AsSwitch = false;
            this.Setbase.ButtonBackground = null;
            this.Setbase.ButtonBorder = true;
            this.Setbase.ButtonBorderColor = System.Drawing.Color.White;
            this.Setbase.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.Setbase.ButtonBorderWidth = 1;
            this.Setbase.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.Setbase.ButtonTransparanceBackground = true;
            this.Setbase.Checked = false;
            this.Setbase.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Setbase.Enabled = false;
            this.Setbase.FlatApperance = false;
            this.Setbase.Name = "Setbase";
            this.Setbase.Click += new System.EventHandler(this.Setbase_Click);
            // 
            // Setrover
            // 
            resources.ApplyResources(this.Setrover, "Setrover");
            this.Setrover.AsSwitch = false;
            this.Setrover.ButtonBackground = null;
            this.Setrover.ButtonBorder = true;
            this.Setrover.ButtonBorderColor = System.Drawing.Color.White;
            this.Setrover.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.Setrover.ButtonBorderWidth = 1;
            this.Setrover.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.Setrover.ButtonTransparanceBackground = true;
            this.Setrover.Checked = false;
            this.Setrover.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Setrover.Enabled = false;
            this.Setrover.FlatApperance = false;
            this.Setrover.Name = "Setrover";
            this.Setrover.Click += new System.EventHandler(this.Setrover_Click);
            // 
            // ctl_gps_Information
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Setrover);
            this.Controls.Add(this.Setbase);
            this.Controls.Add(this.lb55);
            this.Controls.Add(this.lb5);
            this.Controls.Add(this.lb44);
            this.Controls.Add(this.lb4);
            this.Controls.Add(this.lb33);
            this.Controls.Add(this.lb3);
            this.Controls.Add(this.lb22);
            this.Controls.Add(this.lb2);
            this.Controls.Add(this.lb11);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.lbStatus);
            this.Name = "ctl_gps_Information";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
