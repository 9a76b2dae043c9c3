namespace ElviTor
{
    partial class frmSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemSurveySetting = new System.Windows.Forms.MenuItem();
            this.menuItemSurveyCalcu = new System.Windows.Forms.MenuItem();
            this.menuItemPlanePar = new System.Windows.Forms.MenuItem();
            this.menuItemHeightFit = new System.Windows.Forms.MenuItem();
            this.menuItemCheckPoint = new System.Windows.Forms.MenuItem();
            this.menuItemTruckPoint = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mi_EncryptConvert = new System.Windows.Forms.MenuItem();
            this.menuItem_ImportCoordSys = new System.Windows.Forms.MenuItem();
            this.Title = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnKeyboard = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonMenu = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemSurveySetting);
            this.contextMenu1.MenuItems.Add(this.menuItemSurveyCalcu);
            this.contextMenu1.MenuItems.Add(this.menuItemPlanePar);
            this.contextMenu1.MenuItems.Add(this.menuItemHeightFit);
            this.contextMenu1.MenuItems.Add(this.menuItemCheckPoint);
            this.contextMenu1.MenuItems.Add(this.menuItemTruckPoint);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.mi_EncryptConvert);
            this.contextMenu1.MenuItems.Add(this.menuItem_ImportCoordSys);
            // 
            // menuItemSurveySetting
            // 
            resources.ApplyResources(this.menuItemSurveySetting, "menuItemSurveySetting");
            this.menuItemSurveySetting.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemSurveyCalcu
            // 
            resources.ApplyResources(this.menuItemSurveyCalcu, "menuItemSurveyCalcu");
            this.menuItemSurveyCalcu.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemPlanePar
            // 
            resources.ApplyResources(this.menuItemPlanePar, "menuItemPlanePar");
            this.menuItemPlanePar.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemHeightFit
            // 
            resources.ApplyResources(this.menuItemHeightFit, "menuItemHeightFit");
            this.menuItemHeightFit.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemCheckPoint
            // 
            resources.ApplyResources(this.menuItemCheckPoint, "menuItemCheckPoint");
            this.menuItemCheckPoint.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItemTruckPoint
            // 
            resources.ApplyResources(this.menuItemTruckPoint, "menuItemTruckPoint");
            this.menuItemTruckPoint.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // mi_EncryptConvert
            // 
            resources.ApplyResources(this.mi_EncryptConvert, "mi_EncryptConvert");
            this.mi_EncryptConvert.Click += new System.EventHandler(this.MenuItemClicked);
            // 
            // menuItem_ImportCoordSys
            // 
            resources.ApplyResources(this.menuItem_ImportCoordSys, "menuItem_ImportCoordSys");
            this.menuItem_ImportCoordSys.Click += new System.EventHandler(this.menuItem_ImportCoordSys_Click);
            // 
            // Title
            // 
            resources.ApplyResources(this.Title, "Title");
            this.Title.BoardColor = System.Drawing.Color.Black;
            this.Title.BoardLine = true;
            this.Title.Controls.Add(this.btnKeyboard);
            this.Title.Controls.Add(this.buttonClose);
            this.Title.Controls.Add(this.buttonMenu);
            this.Title.Name = "Title";
            // 
            // btnKeyboard
            // 
            resources.ApplyResources(this.btnKeyboard, "btnKeyboard");
            this.btnKeyboard.AsSwitch = true;
            this.btnKeyboard.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnKeyboard.ButtonBackground")));
            this.btnKeyboard.ButtonBorder = true;
            this.btnKeyboard.ButtonBorderColor = System.Drawing.Color.Black;
            this.btnKeyboard.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.btnKeyboard.ButtonBorderWidth = 1;
            this.btnKeyboard.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.btnKeyboard.ButtonTransparanceBackground = true;
            this.btnKeyboard.Checked = false;
            this.btnKeyboard.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKeyboard.FlatApperance = false;
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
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
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Title);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSetting";
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private QUADATIA.UI.Controls.PanelEx Title;
        private QUADATIA.UI.Controls.QUADATIAButton buttonClose;
        private QUADATIA.UI.Controls.QUADATIAButton buttonMenu;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemSurveySetting;
        private System.Windows.Forms.MenuItem menuItemSurveyCalcu;
        private QUADATIA.UI.Controls.QUADATIAButton btnKeyboard;
        private System.Windows.Forms.MenuItem menuItemCheckPoint;
        private System.Windows.Forms.MenuItem menuItemPlanePar;
        private System.Windows.Forms.MenuItem menuItemHeightFit;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mi_EncryptConvert;
        private System.Windows.Forms.MenuItem menuItem_ImportCoordSys;
        private System.Windows.Forms.MenuItem menuItemTruckPoint;
    }
}
