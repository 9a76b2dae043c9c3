/*
 * A borderless splash form that centres itself on the primary screen and shows a version type, a
 * version and an update time through write-only properties. Display shows it, brings it to the
 * front and, unless SpeedForStart is set, opens five application forms in turn through
 * MyShowDialog(null), processing pending window messages after each one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElviTor
{
    public class frmLogo : Form
    {
        private PictureBox pictureBox1;
        private IContainer components;

        public frmLogo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each of these setters only writes a label's text; none can be read back.
        /// </summary>
        public string VersionType
        {
            set
            {
                this.lbName.Text = value;
            }
        }

        public string Version
        {
            set
            {
                lbVersion.Text = value;
            }
        }

        public string UpdateTime
        {
            set
            {
                lbUpdateTo.Text = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Centres on the primary screen: with a screen height of 480 and a form height of 200,
            // Top becomes 140.
            this.Top = Screen.PrimaryScreen.Bounds.Top + (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
            this.Left = Screen.PrimaryScreen.Bounds.Left + (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
        }

        public void Display()
        {
            this.Show();

            // Brings the splash in front of other windows before the startup forms are opened.
            QUADATIA.Win32.Win32API.SetForegroundWindow(Handle);
            Application.DoEvents();

            // When SpeedForStart is true, none of the five forms is opened here.
            if (!Document.EnvironmentSet.SpeedForStart)
            {
                // 启动星历状态查看
                frmSatInfo.MyShowDialog(null);
                Application.DoEvents();

                // 启动 项目管理
                frmProject.MyShowDialog(null);
                Application.DoEvents();

                // 启动 接收机设置
                frmGPS.MyShowDialog(null);
                Application.DoEvents();

                // 启动 采集信息
                frmSurvey.MyShowDialog(null);
                Application.DoEvents();

                // 启动 采集设置
                frmSetting.MyShowDialog(null);
                Application.DoEvents();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Pen pen = new Pen(Color.Black, 2);
            // Draws a 2-pixel black frame around the borderless form, starting at -1 so the left
            // and top lines sit partly outside the client area.
            e.Graphics.DrawRectangle(pen, -1, -1, this.Width, this.Height);
            pen.Dispose();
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
        public System.Windows.Forms.Label lbVersion;
        public System.Windows.Forms.Label lb_Version;
        public System.Windows.Forms.Label lbName;
        public System.Windows.Forms.Label lb_UpdateTo;
        public System.Windows.Forms.Label lbUpdateTo;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElviTor.frmLogo));
            this.lbVersion = new System.Windows.Forms.Label();
            this.lb_Version = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lb_UpdateTo = new System.Windows.Forms.Label();
            this.lbUpdateTo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lbVersion
            // 
            resources.ApplyResources(this.lbVersion, "lbVersion");
            this.lbVersion.Name = "lbVersion";
            // 
            // lb_Version
            // 
            resources.ApplyResources(this.lb_Version, "lb_Version");
            this.lb_Version.Name = "lb_Version";
            // 
            // lbName
            // 
            resources.ApplyResources(this.lbName, "lbName");
            this.lbName.Name = "lbName";
            // 
            // lb_UpdateTo
            // 
            resources.ApplyResources(this.lb_UpdateTo, "lb_UpdateTo");
            this.lb_UpdateTo.Name = "lb_UpdateTo";
            // 
            // lbUpdateTo
            // 
            resources.ApplyResources(this.lbUpdateTo, "lbUpdateTo");
            this.lbUpdateTo.Name = "lbUpdateTo";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name="pictureBox1";
            // 
            // frmLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this,"$this");
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbUpdateTo);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lb_UpdateTo);
            this.Controls.Add(this.lb_Version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogo";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
