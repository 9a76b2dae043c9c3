namespace ElviTor
{
    using QUADATIA.UI.Controls;

    public partial class ctlGpsStatus : UserControlEx
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Release();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlGpsStatus));
            this.panelExinfo = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.lvinfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.cbgps_2 = new System.Windows.Forms.CheckBox();
            this.cbglonass_2 = new System.Windows.Forms.CheckBox();
            this.cbsbas_2 = new System.Windows.Forms.CheckBox();
            this.ctlSkyPloter1 = new QUADATIA.CommunicationLibrary.ctlSkyPloter();
            this.panelExskyview = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.tbEcutoff = new System.Windows.Forms.TextBox();
            this.btSetEcutoff = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.cbgps = new System.Windows.Forms.CheckBox();
            this.cbsbas = new System.Windows.Forms.CheckBox();
            this.cbglonass = new System.Windows.Forms.CheckBox();
            this.trackBarLimitedEle = new System.Windows.Forms.TrackBar();
            this.btInfo = new QUADATIA.UI.Controls.ImageButton();
            this.btSkyview = new QUADATIA.UI.Controls.ImageButton();
            this.buttonDataLink = new QUADATIA.UI.Controls.ImageButton();
            this.imageButton1 = new QUADATIA.UI.Controls.ImageButton();
            this.panelExinfo.SuspendLayout();
            this.panelExskyview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExinfo
            // 
            this.panelExinfo.BoardColor = System.Drawing.Color.Black;
            this.panelExinfo.BoardLine = true;
            this.panelExinfo.Controls.Add(this.lvinfo);
            this.panelExinfo.Controls.Add(this.cbgps_2);
            this.panelExinfo.Controls.Add(this.cbglonass_2);
            this.panelExinfo.Controls.Add(this.cbsbas_2);
            resources.ApplyResources(this.panelExinfo, "panelExinfo");
            this.panelExinfo.Name = "panelExinfo";
            // 
            // lvinfo
            // 
            this.lvinfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            resources.ApplyResources(this.lvinfo, "lvinfo");
            this.lvinfo.FullRowSelect = true;
            this.lvinfo.Name = "lvinfo";
            this.lvinfo.SmallImageList = this.ctlSkyPloter1.Images;
            this.lvinfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // cbgps_2
            // 
            this.cbgps_2.Checked = true;
            this.cbgps_2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbgps_2, "cbgps_2");
            this.cbgps_2.Name = "cbgps_2";
            this.cbgps_2.CheckStateChanged += new System.EventHandler(this.cbgps_CheckStateChanged);
            // 
            // cbglonass_2
            // 
            this.cbglonass_2.Checked = true;
            this.cbglonass_2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbglonass_2, "cbglonass_2");
            this.cbglonass_2.Name = "cbglonass_2";
            this.cbglonass_2.CheckStateChanged += new System.EventHandler(this.cbglonass_CheckStateChanged);
            // 
            // cbsbas_2
            // 
            this.cbsbas_2.Checked = true;
            this.cbsbas_2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbsbas_2, "cbsbas_2");
            this.cbsbas_2.Name = "cbsbas_2";
            this.cbsbas_2.CheckStateChanged += new System.EventHandler(this.cbsbas_CheckStateChanged);
            // 
            // ctlSkyPloter1
            // 
            resources.ApplyResources(this.ctlSkyPloter1, "ctlSkyPloter1");
            this.ctlSkyPloter1.Name = "ctlSkyPloter1";
            // 
            // panelExskyview
            // 
            this.panelExskyview.BoardColor = System.Drawing.Color.Black;
            this.panelExskyview.BoardLine = true;
            this.panelExskyview.Controls.Add(this.tbEcutoff);
            this.panelExskyview.Controls.Add(this.btSetEcutoff);
            this.panelExskyview.Controls.Add(this.cbgps);
            this.panelExskyview.Controls.Add(this.ctlSkyPloter1);
            this.panelExskyview.Controls.Add(this.cbsbas);
            this.panelExskyview.Controls.Add(this.cbglonass);
            this.panelExskyview.Controls.Add(this.trackBarLimitedEle);
            resources.ApplyResources(this.panelExskyview, "panelExskyview");
            this.panelExskyview.Name = "panelExskyview";
            // 
            // tbEcutoff
            // 
            resources.ApplyResources(this.tbEcutoff, "tbEcutoff");
            this.tbEcutoff.Name = "tbEcutoff";
            // 
            // btSetEcutoff
            // 
            this.btSetEcutoff.AsSwitch = false;
            this.btSetEcutoff.ButtonBackground = null;
            this.btSetEcutoff.ButtonBorder = true;
            this.btSetEcutoff.ButtonBorderColor = System.Drawing.Color.Black;
            this.btSetEcutoff.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btSetEcutoff.ButtonBorderWidth = 1;
            this.btSetEcutoff.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btSetEcutoff.ButtonTransparanceBackground = true;
            this.btSetEcutoff.Checked = false;
            this.btSetEcutoff.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSetEcutoff.FlatApperance = false;
            resources.ApplyResources(this.btSetEcutoff, "btSetEcutoff");
            this.btSetEcutoff.Name = "btSetEcutoff";
            this.btSetEcutoff.Click += new System.EventHandler(this.btSetEcutoff_Click);
            // 
            // cbgps
            // 
            this.cbgps.Checked = true;
            this.cbgps.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbgps, "cbgps");
            this.cbgps.Name = "cbgps";
            this.cbgps.CheckStateChanged += new System.EventHandler(this.cbgps_CheckStateChanged);
            // 
            // cbsbas
            // 
            this.cbsbas.Checked = true;
            this.cbsbas.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbsbas, "cbsbas");
            this.cbsbas.Name = "cbsbas";
            this.cbsbas.CheckStateChanged += new System.EventHandler(this.cbsbas_CheckStateChanged);
            // 
            // cbglonass
            // 
            this.cbglonass.Checked = true;
            this.cbglonass.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbglonass, "cbglonass");
            this.cbglonass.Name = "cbglonass";
            this.cbglonass.CheckStateChanged += new System.EventHandler(this.cbglonass_CheckStateChanged);
            // 
            // trackBarLimitedEle
            // 
            resources.ApplyResources(this.trackBarLimitedEle, "trackBarLimitedEle");
            this.trackBarLimitedEle.Maximum = 30;
            this.trackBarLimitedEle.Name = "trackBarLimitedEle";
            this.trackBarLimitedEle.ValueChanged += new System.EventHandler(this.trackBarLimitedEle_ValueChanged);
            // 
            // btInfo
            // 
            this.btInfo.BorderColor = System.Drawing.Color.Black;
            this.btInfo.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BorderVerySimple;
            this.btInfo.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.BlackWhiteBoarderChangeStyle;
            this.btInfo.ChangeCheckWhenClick = false;
            this.btInfo.Checked = false;
            this.btInfo.DrawFocusLine = false;
            resources.ApplyResources(this.btInfo, "btInfo");
            this.btInfo.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CenterWithText;
            this.btInfo.ImageDisabled = null;
            this.btInfo.ImageEnabled = null;
            this.btInfo.ImageSize = new System.Drawing.Size(0, 0);
            this.btInfo.IsCheckButton = true;
            this.btInfo.MoveText = true;
            this.btInfo.Name = "btInfo";
            this.btInfo.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btInfo.Space = 2;
            this.btInfo.TransparenceImage = false;
            this.btInfo.Click += new System.EventHandler(this.btInfo_Click);
            // 
            // btSkyview
            // 
            this.btSkyview.BorderColor = System.Drawing.Color.Black;
            this.btSkyview.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BorderVerySimple;
            this.btSkyview.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.BlackWhiteBoarderChangeStyle;
            this.btSkyview.ChangeCheckWhenClick = false;
            this.btSkyview.Checked = true;
            this.btSkyview.DrawFocusLine = false;
            resources.ApplyResources(this.btSkyview, "btSkyview");
            this.btSkyview.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CenterWithText;
            this.btSkyview.ImageDisabled = null;
            this.btSkyview.ImageEnabled = null;
            this.btSkyview.ImageSize = new System.Drawing.Size(0, 0);
            this.btSkyview.IsCheckButton = true;
            this.btSkyview.MoveText = true;
            this.btSkyview.Name = "btSkyview";
            this.btSkyview.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btSkyview.Space = 2;
            this.btSkyview.TransparenceImage = false;
            this.btSkyview.Click += new System.EventHandler(this.btSkyview_Click);
            // 
            // buttonDataLink
            // 
            this.buttonDataLink.BorderColor = System.Drawing.Color.Black;
            this.buttonDataLink.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BorderVerySimple;
            this.buttonDataLink.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.BlackWhiteBoarderChangeStyle;
            this.buttonDataLink.ChangeCheckWhenClick = false;
            this.buttonDataLink.Checked = true;
            this.buttonDataLink.DrawFocusLine = false;
            resources.ApplyResources(this.buttonDataLink, "buttonDataLink");
            this.buttonDataLink.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CenterWithText;
            this.buttonDataLink.ImageDisabled = null;
            this.buttonDataLink.ImageEnabled = null;
            this.buttonDataLink.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonDataLink.IsCheckButton = true;
            this.buttonDataLink.MoveText = true;
            this.buttonDataLink.Name = "buttonDataLink";
            this.buttonDataLink.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.buttonDataLink.Space = 2;
            this.buttonDataLink.TransparenceImage = false;
            // 
            // imageButton1
            // 
            this.imageButton1.BorderColor = System.Drawing.Color.Black;
            this.imageButton1.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BorderVerySimple;
            this.imageButton1.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.BlackWhiteBoarderChangeStyle;
            this.imageButton1.ChangeCheckWhenClick = false;
            this.imageButton1.Checked = false;
            this.imageButton1.DrawFocusLine = false;
            resources.ApplyResources(this.imageButton1, "imageButton1");
            this.imageButton1.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CenterWithText;
            this.imageButton1.ImageDisabled = null;
            this.imageButton1.ImageEnabled = null;
            this.imageButton1.ImageSize = new System.Drawing.Size(0, 0);
            this.imageButton1.IsCheckButton = true;
            this.imageButton1.MoveText = true;
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.imageButton1.Space = 2;
            this.imageButton1.TransparenceImage = false;
            // 
            // ctlGpsStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btInfo);
            this.Controls.Add(this.btSkyview);
            this.Controls.Add(this.panelExinfo);
            this.Controls.Add(this.panelExskyview);
            this.Name = "ctlGpsStatus";
            resources.ApplyResources(this, "$this");
            this.panelExinfo.ResumeLayout(false);
            this.panelExskyview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private PanelEx panelExinfo;
        private PanelEx panelExskyview;
        private System.Windows.Forms.CheckBox cbgps;
        private QUADATIA.CommunicationLibrary.ctlSkyPloter ctlSkyPloter1;
        private System.Windows.Forms.CheckBox cbsbas;
        private System.Windows.Forms.CheckBox cbglonass;
        private System.Windows.Forms.CheckBox cbgps_2;
        private System.Windows.Forms.CheckBox cbglonass_2;
        private System.Windows.Forms.CheckBox cbsbas_2;
        private System.Windows.Forms.TextBox tbEcutoff;
        private QUADATIAButton btSetEcutoff;
        private System.Windows.Forms.TrackBar trackBarLimitedEle;
        private ImageButton btInfo;
        private ImageButton btSkyview;
        private ImageButton buttonDataLink;
        private ImageButton imageButton1;
        private System.Windows.Forms.ListView lvinfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
    }
}
