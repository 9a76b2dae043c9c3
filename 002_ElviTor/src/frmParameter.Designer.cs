namespace ElviTor
{
    partial class frmParameter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParameter));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemSetting = new System.Windows.Forms.MenuItem();
            this.menuItemColorScheme = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.Title = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonMenu = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemSetting);
            this.contextMenu1.MenuItems.Add(this.menuItemColorScheme);
            this.contextMenu1.MenuItems.Add(this.menuItemAbout);
            // 
            // menuItemSetting
            // 
            resources.ApplyResources(this.menuItemSetting, "menuItemSetting");
            this.menuItemSetting.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemColorScheme
            // 
            resources.ApplyResources(this.menuItemColorScheme, "menuItemColorScheme");
            this.menuItemColorScheme.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemAbout
            // 
            resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
            this.menuItemAbout.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItem4
            // 
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // menuItem3
            // 
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // Title
            // 
            resources.ApplyResources(this.Title, "Title");
            this.Title.BoardColor = System.Drawing.Color.Black;
            this.Title.BoardLine = true;
            this.Title.Controls.Add(this.buttonClose);
            this.Title.Controls.Add(this.buttonMenu);
            this.Title.Name = "Title";
            this.Title.Tag = "Title";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.AsSwitch = false;
            this.buttonClose.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonClose.ButtonBackground")));
            this.buttonClose.ButtonBorder = true;
            this.buttonClose.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderWidth = 1;
            this.buttonClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonClose.ButtonTransparanceBackground = true;
            this.buttonClose.Checked = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.FlatApperance = false;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Tag = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonMenu
            // 
            resources.ApplyResources(this.buttonMenu, "buttonMenu");
            this.buttonMenu.AsSwitch = false;
            this.buttonMenu.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonMenu.ButtonBackground")));
            this.buttonMenu.ButtonBorder = true;
            this.buttonMenu.ButtonBorderColor = System.Drawing.Color.Gray;
            this.buttonMenu.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonMenu.ButtonBorderWidth = 1;
            this.buttonMenu.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonMenu.ButtonTransparanceBackground = false;
            this.buttonMenu.Checked = false;
            this.buttonMenu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMenu.FlatApperance = false;
            this.buttonMenu.ForeColor = System.Drawing.Color.Black;
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Tag = "buttonMenu";
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // frmParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmParameter";
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem1;
        private QUADATIA.UI.Controls.PanelEx Title;
        private QUADATIA.UI.Controls.QUADATIAButton buttonClose;
        private QUADATIA.UI.Controls.QUADATIAButton buttonMenu;
        private System.Windows.Forms.MenuItem menuItemSetting;
        private System.Windows.Forms.MenuItem menuItemColorScheme;
        private System.Windows.Forms.MenuItem menuItemAbout;
    }
}
