namespace ElviTor
{
    partial class ctl_gps_Console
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl_gps_Console));
            this.tbSend = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnList = new System.Windows.Forms.Button();
            this.cbNewline = new System.Windows.Forms.CheckBox();
            this.cbRefresh = new System.Windows.Forms.CheckBox();
            this.tbGet = new System.Windows.Forms.TextBox();
            this.panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.cbSave = new System.Windows.Forms.CheckBox();
            this.cbHex = new System.Windows.Forms.CheckBox();
            this.cbZDA = new System.Windows.Forms.CheckBox();
            this.cbRMC = new System.Windows.Forms.CheckBox();
            this.cbVTG = new System.Windows.Forms.CheckBox();
            this.cbGGA = new System.Windows.Forms.CheckBox();
            this.cbClear = new System.Windows.Forms.CheckBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.panelEx2 = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSend
            // 
            resources.ApplyResources(this.tbSend, "tbSend");
            this.tbSend.Name = "tbSend";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnList
            // 
            resources.ApplyResources(this.btnList, "btnList");
            this.btnList.Name = "btnList";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // cbNewline
            // 
            resources.ApplyResources(this.cbNewline, "cbNewline");
            this.cbNewline.Checked = true;
            this.cbNewline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNewline.Name = "cbNewline";
            // 
            // cbRefresh
            // 
            resources.ApplyResources(this.cbRefresh, "cbRefresh");
            this.cbRefresh.Checked = true;
            this.cbRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRefresh.Name = "cbRefresh";
            this.cbRefresh.CheckStateChanged += new System.EventHandler(this.cbRefresh_CheckChanged);
            // 
            // tbGet
            // 
            resources.ApplyResources(this.tbGet, "tbGet");
            this.tbGet.Name = "tbGet";
            this.tbGet.ReadOnly = true;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BoardColor = System.Drawing.Color.Black;
            this.panelEx1.BoardLine = true;
            this.panelEx1.Controls.Add(this.cbSave);
            this.panelEx1.Controls.Add(this.cbRefresh);
            this.panelEx1.Controls.Add(this.cbHex);
            this.panelEx1.Controls.Add(this.cbNewline);
            this.panelEx1.Name = "panelEx1";
            // 
            // cbSave
            // 
            resources.ApplyResources(this.cbSave, "cbSave");
            this.cbSave.Name = "cbSave";
            this.cbSave.CheckStateChanged += new System.EventHandler(this.cbSave_CheckChanged);
            // 
            // cbHex
            // 
            resources.ApplyResources(this.cbHex, "cbHex");
            this.cbHex.Name = "cbHex";
            this.cbHex.CheckStateChanged += new System.EventHandler(this.cbHex_CheckChanged);
            // 
            // cbZDA
            // 
            resources.ApplyResources(this.cbZDA, "cbZDA");
            this.cbZDA.Name = "cbZDA";
            this.cbZDA.CheckStateChanged += new System.EventHandler(this.cbGGA_CheckStateChanged);
            // 
            // cbRMC
            // 
            resources.ApplyResources(this.cbRMC, "cbRMC");
            this.cbRMC.Name = "cbRMC";
            this.cbRMC.CheckStateChanged += new System.EventHandler(this.cbGGA_CheckStateChanged);
            // 
            // cbVTG
            // 
            resources.ApplyResources(this.cbVTG, "cbVTG");
            this.cbVTG.Name = "cbVTG";
            this.cbVTG.CheckStateChanged += new System.EventHandler(this.cbGGA_CheckStateChanged);
            // 
            // cbGGA
            // 
            resources.ApplyResources(this.cbGGA, "cbGGA");
            this.cbGGA.Name = "cbGGA";
            this.cbGGA.CheckStateChanged += new System.EventHandler(this.cbGGA_CheckStateChanged);
            // 
            // cbClear
            // 
            resources.ApplyResources(this.cbClear, "cbClear");
            this.cbClear.Name = "cbClear";
            this.cbClear.CheckStateChanged += new System.EventHandler(this.cbGGA_CheckStateChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.BoardColor = System.Drawing.Color.Black;
            this.panelEx2.BoardLine = true;
            this.panelEx2.Controls.Add(this.cbZDA);
            this.panelEx2.Controls.Add(this.cbClear);
            this.panelEx2.Controls.Add(this.cbGGA);
            this.panelEx2.Controls.Add(this.cbRMC);
            this.panelEx2.Controls.Add(this.cbVTG);
            this.panelEx2.Name = "panelEx2";
            // 
            // ctl_gps_Console
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.tbGet);
            this.Controls.Add(this.btnList);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.tbSend);
            this.Name = "ctl_gps_Console";
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbSend;
        private System.Windows.Forms.Button   btnSend;
        private System.Windows.Forms.Button   btnList;
        private System.Windows.Forms.CheckBox cbNewline;
        private System.Windows.Forms.CheckBox cbRefresh;
        private System.Windows.Forms.TextBox  tbGet;
        private QUADATIA.UI.Controls.PanelEx panelEx1;
        private System.Windows.Forms.CheckBox cbSave;
        private System.Windows.Forms.CheckBox cbHex;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.CheckBox cbZDA;
        private System.Windows.Forms.CheckBox cbVTG;
        private System.Windows.Forms.CheckBox cbGGA;
        private System.Windows.Forms.CheckBox cbRMC;
        private System.Windows.Forms.CheckBox cbClear;
        private System.Windows.Forms.MenuItem menuItem1;
        private QUADATIA.UI.Controls.PanelEx panelEx2;
    }
}
