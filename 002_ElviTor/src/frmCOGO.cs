/*
 * Hosts several COGO tool panels behind one menu button in a borderless form. Each menu entry
 * except the calculator routes through MenuClick, which creates the matching control on first use,
 * caches it in a field, labels the menu button with the entry's text and hands it to
 * DisplayControl. The calculator entry opens a new modal dialog instead. The constructor selects
 * the indirect tool at start, and hot keys open the menu or, on Escape, a nine-patch dialog whose
 * OK result closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using QUADATIA.UI.Controls;


namespace ElviTor{
	/// <summary>
	/// frmCOGO 的摘要说明
	/// </summary>
	public class frmCOGO : QUADATIA.UI.Controls.FormEx{
		#region win
		private System.ComponentModel.IContainer components;
		#endregion	
		
		#region pub
		#endregion
		
		#region pri		
		private ContextMenu contextMenu1;
		private MenuItem menuItem2;
		private MenuItem menuItem1;
		private MenuItem menuItem7;
		private MenuItem menuItem5;
		private MenuItem menuItem4;
		private MenuItem menuItem3;
		private MenuItem menuItemAreaCount;
		private MenuItem menuItemIndirect;
		private QUADATIA.UI.Controls.QUADATIAButton buttonMenu;
		private QUADATIA.UI.Controls.PanelEx Title;
		private QUADATIA.UI.Controls.QUADATIAButton buttonClose;
		private MenuItem menuItemLength;
		private MenuItem menuItemDms;
		private MenuItem menuItemCoordShow;
		private MenuItem menuItemArea;
		private MenuItem menuItemAreaInView;
		private MenuItem menuItemIncludeAngle;
		private MenuItem menuItemCalculater;
		
		/// <summary>
		/// Each tool control is created once and reused on later selections, so its state survives
		/// switching between tools.
		/// </summary>
		private ctlLength _ctlLength;
		private ctlArea _ctlArea;
		private ctlAreaInView _ctlAreaInView;
		private ctlIndirect _ctlIndirect;
		private ctlDms _ctlDms;
		private ctlCoordShow _ctlCoordShow;
		private ctlIncludedAngle _ctlIncludeAngle;
		
		private frmCalculater _frmCalculater;
		#endregion

		#region 构造函数,析构函数,窗口处理函数
		public frmCOGO(){
			InitializeComponent();
			
			this.buttonClose.Visible = true;
			
			// Must follow InitializeComponent, since MenuClick compares against menuItemIndirect
			// and writes to buttonMenu, both null before it.
			this.MenuClick(this.menuItemIndirect,new EventArgs());
		}
		
		///显示九宫格
		void ShowNinePatch(Object sender,EventArgs e){
			// Only an OK result closes this form; any other result leaves it open.
			if(frmNinePatch.MyShowDialog(this,OneofNinePatch.COGO)==DialogResult.OK){
				this.buttonClose_Click(this,new EventArgs());
			}
		}
		
		void buttonMenu_Click(object sender, System.EventArgs e)
		{
			// Offsetting by the button's height drops the menu just below the button.
			this.contextMenu1.Show(this.buttonMenu,new Point(0,this.buttonMenu.Height));
		}
		
		///菜单点击是触发
		void MenuClick(object sender,EventArgs e){
			System.Windows.Forms.Cursor.Current= System.Windows.Forms.Cursors.WaitCursor;
			
			// If sender matches no branch below, ctl stays null and DisplayControl receives null.
			Control ctl=null;

			if(sender==this.menuItemLength) //长度
			{
				if(this._ctlLength==null){this._ctlLength=new ctlLength();}
				ctl=this._ctlLength;
			}
			else if (sender==this.menuItemArea)
			{
				if (this._ctlArea == null) { _ctlArea = new ctlArea(); }
				ctl = this._ctlArea;				
			}
			else if(sender==this.menuItemAreaInView)
			{
				if (this._ctlAreaInView == null) { _ctlAreaInView = new ctlAreaInView(); }
				ctl = this._ctlAreaInView;
			}
			else if (sender == this.menuItemCoordShow)
			{
				if (this._ctlCoordShow == null) { _ctlCoordShow = new ctlCoordShow(); }
				ctl = this._ctlCoordShow;
			}
			else if(sender==this.menuItemDms) //角度
			{
				if(this._ctlDms==null){this._ctlDms=new ctlDms();}
				ctl=this._ctlDms;
			}	
			else if(sender==this.menuItemIncludeAngle) //角度
			{
				if(this._ctlIncludeAngle==null){this._ctlIncludeAngle=new ctlIncludedAngle();}
				ctl=this._ctlIncludeAngle;
			}	
			else if(sender==this.menuItemIndirect)
			{
				if(this._ctlIndirect==null){this._ctlIndirect=new ctlIndirect();}
				ctl=this._ctlIndirect;

			}
			
			((Control)this.buttonMenu).Text=(sender as MenuItem).Text;
			
			DisplayControl(ctl);
			
			System.Windows.Forms.Cursor.Current= System.Windows.Forms.Cursors.Default;
		}
		
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		///注册热键
		protected override void RegistAccelerator(){
			this.AddKey(this.buttonMenu,Keys.Print,new EventHandler(buttonMenu_Click));
			// Escape is bound to the form itself, so it does not depend on a focused button.
			this.AddKey(this,Keys.Escape,new EventHandler(ShowNinePatch));
		}
		#endregion
		
		#region 专用函数		
		private void menuItemCalculater_Click(object sender, System.EventArgs e)
		{
			// A fresh dialog is built on every click; Boss is set before ShowDialog, which blocks
			// until the calculator closes.
			this._frmCalculater=new frmCalculater();
			
			this._frmCalculater.Boss=this;
			
			this._frmCalculater.ShowDialog();
		}
		#endregion

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCOGO));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemDms = new System.Windows.Forms.MenuItem();
			this.menuItemCoordShow = new System.Windows.Forms.MenuItem();
			this.menuItemAreaCount = new System.Windows.Forms.MenuItem();
			this.menuItemArea = new System.Windows.Forms.MenuItem();
			this.menuItemAreaInView = new System.Windows.Forms.MenuItem();
			this.menuItemLength = new System.Windows.Forms.MenuItem();
			this.menuItemIndirect = new System.Windows.Forms.MenuItem();
			this.menuItemIncludeAngle = new System.Windows.Forms.MenuItem();
			this.menuItemCalculater = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.buttonMenu = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.Title = new QUADATIA.UI.Controls.PanelEx(this.components);
			this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
			this.Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDms,
            this.menuItemCoordShow,
            this.menuItemAreaCount,
            this.menuItemLength,
            this.menuItemIndirect,
            this.menuItemIncludeAngle,
            this.menuItemCalculater});
			// 
			// menuItemDms
			// 
			resources.ApplyResources(this.menuItemDms, "menuItemDms");
			this.menuItemDms.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemCoordShow
			// 
			resources.ApplyResources(this.menuItemCoordShow, "menuItemCoordShow");
			this.menuItemCoordShow.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemAreaCount
			// 
			resources.ApplyResources(this.menuItemAreaCount, "menuItemAreaCount");
			this.menuItemAreaCount.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemArea,
            this.menuItemAreaInView});
			// 
			// menuItemArea
			// 
			resources.ApplyResources(this.menuItemArea, "menuItemArea");
			this.menuItemArea.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemAreaInView
			// 
			resources.ApplyResources(this.menuItemAreaInView, "menuItemAreaInView");
			this.menuItemAreaInView.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemLength
			// 
			resources.ApplyResources(this.menuItemLength, "menuItemLength");
			this.menuItemLength.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemIndirect
			// 
			resources.ApplyResources(this.menuItemIndirect, "menuItemIndirect");
			this.menuItemIndirect.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemIncludeAngle
			// 
			resources.ApplyResources(this.menuItemIncludeAngle, "menuItemIncludeAngle");
			this.menuItemIncludeAngle.Click += new System.EventHandler(this.MenuClick);
			// 
			// menuItemCalculater
			// 
			resources.ApplyResources(this.menuItemCalculater, "menuItemCalculater");
			this.menuItemCalculater.Click += new System.EventHandler(this.menuItemCalculater_Click);
			// 
			// menuItem2
			// 
			resources.ApplyResources(this.menuItem2, "menuItem2");
			// 
			// menuItem1
			// 
			resources.ApplyResources(this.menuItem1, "menuItem1");
			// 
			// menuItem7
			// 
			resources.ApplyResources(this.menuItem7, "menuItem7");
			// 
			// menuItem5
			// 
			resources.ApplyResources(this.menuItem5, "menuItem5");
			// 
			// menuItem4
			// 
			resources.ApplyResources(this.menuItem4, "menuItem4");
			// 
			// menuItem3
			// 
			resources.ApplyResources(this.menuItem3, "menuItem3");
			// 
			// buttonMenu
			// 
			resources.ApplyResources(this.buttonMenu, "buttonMenu");
			this.buttonMenu.AsSwitch = false;
			this.buttonMenu.ButtonBackground = null;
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
			this.buttonMenu.Tag = "更换菜单";
			this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
			// 
			// Title
			// 
			resources.ApplyResources(this.Title, "Title");
			this.Title.BoardColor = System.Drawing.Color.Black;
			this.Title.BoardLine = true;
			this.Title.Controls.Add(this.buttonClose);
			this.Title.Controls.Add(this.buttonMenu);
			this.Title.Name = "Title";
			this.Title.Tag = "置顶";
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
			this.buttonClose.Tag = "退出";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// frmCOGO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.Title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCOGO";
			this.Title.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}



}
