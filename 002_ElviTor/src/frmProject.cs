/*
 * A single reusable project form that shows one function panel at a time, either project info,
 * datum settings or one of the point or cross-section libraries, chosen from a context menu on the
 * title button. MyShowDialog creates the instance on first use and shows it modally for the given
 * owner. Panels are built the first time they are chosen and kept in fields, so later choices show
 * the same panel again. The form can also recompute the stored point coordinates with the current
 * conversion parameters and save the libraries, and it can write a text report of those parameters
 * and the stored points.
 */
namespace ElviTor
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using QUADATIA.Data;
	using QUADATIA.CoordLib;
	using QUADATIA.StaticMethod;
	using QUADATIA.UI;
	using QUADATIA.UI.Controls;
	using QUADATIA.Win32;

	/// <summary>
	/// “工程”窗体
	/// </summary>
	public class frmProject : FormEx
	{
		/// <summary>
		/// Created by the first MyShowDialog call and reused by every later call.
		/// </summary>
		private static frmProject s_instance;
		/// <summary>
		/// Unregistered and registered again around each DisplayControl, so btnKeyboard_Click can
		/// return focus to the control that last had it.
		/// </summary>
		private PreviousFocusedControl pfc = new PreviousFocusedControl();
		private PanelEx Title;
		private QUADATIAButton buttonMenu;
		private QUADATIAButton buttonClose;
		private ContextMenu contextMenu1;
		private MenuItem menuItemProjectInfo;
		private MenuItem menuItemReport;
		private MenuItem menuItemDatumSet;
		private MenuItem menuItem2;
		private MenuItem menuItemControlPointLibrary;
		private MenuItem menuItemStakePointLibrary;
		private MenuItem menuItemStorePointLibrary;
		private MenuItem menuItem1;
		private MenuItem menuItemUpdateLib;
		private MenuItem menuItemCrossSectionLib;
		private MenuItem menuItem4;
		private QUADATIAButton btnKeyboard;
		private ProjectInfo _ctlProjectInfo;

		/// <summary>
		/// The cached panels stay null until MenuItem_Click first picks them.
		/// </summary>
		private ctl_Project_ControlLib _ctlControlLib;
		private ctl_Project_StakeLib _ctlStakeLib;
		private ctl_Project_StoreLib _ctlStoreLib;
		private ctl_Setting_Survey _ctlSettingSurvey;
		private ctl_Project_CrossSectionTable _ctlCrossSectionTable;

		/// <summary>
		/// The constructor is private, so MyShowDialog is the only way to get an instance.
		/// </summary>
		private frmProject()
		{
			this.Visible = false;
			this.InitializeComponent();
			this.KeepWhenClosing = true;
		}

		#region Public
		/// <summary>
		/// The wait cursor covers the cost of building the form on the first call. Boss is set
		/// again on every call, so Adjust and Initialize see the current owner.
		/// </summary>
		public static DialogResult MyShowDialog(Form boss)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (frmProject.s_instance == null)
			{
				frmProject.s_instance = new frmProject();
			}
			Cursor.Current = Cursors.Default;
			frmProject.s_instance.Boss = boss;
			return frmProject.s_instance.ShowDialog();
		}
		#endregion

		#region protected
		protected override void Initialize()
		{
			base.Initialize();
			Win32Wrap.ShowSystemIM(false);
			// The project info panel is always the starting panel.
			this.MenuItem_Click(this.menuItemProjectInfo, new EventArgs());//默认显示工程信息
			// With no owner, or the form as its own owner, it listens for message 1282 and posts
			// that message to itself. GetNewMessage then closes the form once the message is
			// handled, and Adjust keeps the form off screen meanwhile.
			if ((this.Boss == this) || (this.Boss == null))
			{
				MessageFilterManager.MsgFilterMap[this.Handle].GetNewMessage += new Win32API.WndProc(this.GetNewMessage);
				Win32API.PostMessage(this.Handle.ToInt32(), (uint)1282, 0, 0);
			}
		}

		private int GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
		{
			if (msg == 1282u)
			{
				// Unsubscribes before closing so the handler runs only once. It returns 1 only for
				// this message.
				MessageFilterManager.MsgFilterMap[this.Handle].GetNewMessage -= new Win32API.WndProc(this.GetNewMessage);
				this.Close();
				return 1;
			}
			return 0;
		}

		protected override void Release()
		{
			// Removes only the first UserControlEx found. The break also stops the loop before the
			// collection changes under the enumeration again.
			foreach (Control control in Controls)
			{
				QUADATIA.UI.Controls.UserControlEx item = control as QUADATIA.UI.Controls.UserControlEx;
				if (item != null)
				{
					Controls.Remove(item);
					break;
				}
			}
			Win32Wrap.ShowSystemIM(false);
			base.Release();
		}

		protected override void Adjust()
		{
			if ((this.Boss == this) || (this.Boss == null))
			{
				// Puts the whole form 100 px past the top-left screen corner. For example, a
				// 240×320 form goes to (-340, -420).
				this.Location = new Point(-this.Width - 100, -this.Height - 100);
			}
			else
			{
				base.Adjust();
			}
		}

		private void ShowNinePatch(object sender, EventArgs e)
		{
			// Escape opens the nine-patch navigator. If it returns OK, this form closes too.
			if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Project) == DialogResult.OK)
			{
				this.frmCloseMe();
			}
		}

		private void buttonMenu_Click(object sender, EventArgs e)
		{
			this.contextMenu1.Show(this.buttonMenu, new Point(0, this.buttonMenu.Height));
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			// Close works in two steps. From any other panel the first press goes back to project
			// info, and only a press while project info is shown closes the form.
			bool flag = false;
			foreach (Control control in this.Controls)
			{
				if (control is ProjectInfo)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				this.MenuItem_Click(this.menuItemProjectInfo, new EventArgs());//默认显示工程信息
			}
			else
			{
				frmCloseMe();
			}
		}

		/// <summary>
		/// 关闭窗体
		/// </summary>
		private void frmCloseMe()
		{
			this.Close();
		}

		/// <summary>
		/// Maps the menu item that sent the event to its cached panel and builds the panel if
		/// needed.
		/// </summary>
		private void MenuItem_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Control control = null;
			if (sender == menuItemProjectInfo)
			{
				if (_ctlProjectInfo == null)
				{
					_ctlProjectInfo = new ProjectInfo();
				}
				control = _ctlProjectInfo;
			}
			else if (sender == menuItemDatumSet)
			{
				if (_ctlSettingSurvey == null)
				{
					_ctlSettingSurvey = new ctl_Setting_Survey();
				}
				else
				{
					// Only the datum settings panel is refreshed when it is reused. The other
					// panels come back in the state they were left in.
					_ctlSettingSurvey.UpdateCtl();
				}
				control = _ctlSettingSurvey;
			}
			else if (sender == menuItemControlPointLibrary)
			{
				if (_ctlControlLib == null)
				{
					_ctlControlLib = new ctl_Project_ControlLib();
				}
				control = _ctlControlLib;
			}
			else if (sender == menuItemStakePointLibrary)
			{

				if (_ctlStakeLib == null)
				{
					_ctlStakeLib = new ctl_Project_StakeLib();
				}
				control = _ctlStakeLib;
			}
			else if (sender == menuItemStorePointLibrary)
			{
				if (_ctlStoreLib == null)
				{
					_ctlStoreLib = new ctl_Project_StoreLib();
				}
				control = _ctlStoreLib;
			}
			else if (sender == menuItemCrossSectionLib)
			{
				if (_ctlCrossSectionTable == null)
				{
					_ctlCrossSectionTable = new ctl_Project_CrossSectionTable();
				}
				control = _ctlCrossSectionTable;
			}
			else
			{
				// An unknown sender shows an empty message box and returns without changing the
				// panel.
				MessageBox.Show(null);
				return;
			}
			// The menu button caption shows the text of the chosen item and serves as the form
			// title.
			buttonMenu.Text = (sender as MenuItem).Text;
			this.DisplayControl(control);
			Cursor.Current = Cursors.Default;
		}

		private void frmProject_Closing(object sender, CancelEventArgs e)
		{
		}

		private void btnKeyboard_Click(object sender, EventArgs e)
		{
			// The input panel toggle works only on Windows CE when some control had focus before.
			// Otherwise the switch is reset to unchecked.
			if ((Environment.OSVersion.Platform == PlatformID.WinCE) && (this.pfc.PreviousControl != null))
			{
				Win32Wrap.ShowSystemIM(this.btnKeyboard.Checked);
				this.pfc.PreviousControl.Focus();
			}
			else
			{
				this.btnKeyboard.Checked = false;
			}
		}

		private void menuItemUpdateLib_Click(object sender, EventArgs e)
		{
			// Recomputes the libraries only after the user confirms. The store library list is
			// then reloaded at its current page, if that panel has been created.
			if (MessageBox.Show(ElviTor.Properties.Resources.Msg_Project_UpdateConfirm, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				frmProject.UpdatePointLib();
				if (this._ctlStoreLib != null)
				{
					this._ctlStoreLib.RefreshList(this._ctlStoreLib.CurPage);
				}
				Cursor.Current = Cursors.Default;
				MessageBox.Show(Properties.Resources.MSG_PRO_UPDATEDONE);
			}
		}

		/// <summary>
		/// 根据当前坐标系参数重新计算采集点库的数据
		/// </summary>
		public static void UpdatePointLib()
		{
			// Each store point's plane coordinates are rebuilt from its Blh84 value and then
			// shifted by the truckpt offsets. For example, a computed x of 1000.0 with Dx 0.5
			// gives 999.5.
			foreach (StorePoint point in Document.ProjectData.ListStore)
			{
				Document.BLH2XYh(point.Blh84, ref point.Xyh);		//重新计算，避免精度损失
				point.Xyh.x -= Document.ProjectData.truckpt.Dx;
				point.Xyh.y -= Document.ProjectData.truckpt.Dy;
				point.Xyh.h -= Document.ProjectData.truckpt.Dh;
			}
			// Control points are recomputed only when this setting is on. TrueType 0 derives Xyh
			// from Blh, and any other value derives Blh from Xyh.
			if (Document.EnvironmentSet.IsUpdataControlPtLib)
			{
				foreach (ControlPoint point2 in Document.ProjectData.ListControl)
				{
					if (point2.TrueType == 0)
					{
						Document.BLH2XYh(point2.Blh, ref point2.Xyh);
					}
					else
					{
                        Document.xyh2BLH(point2.Xyh, ref point2.Blh);
					}
				}
				Document.ProjectData.ListControl.SaveFile();
			}
			// The store library is always saved. The control library is saved only when it was
			// recomputed.
			Document.ProjectData.ListStore.SaveFile();
		}

        private void menuItemReport_Click(object sender, EventArgs e)
        {
            FileDialogResult folder = new FileDialogResult();
            // Cancelling the file dialog returns before anything is written.
            DialogResult dr = Document.SelectFile(this, false, "txt", Properties.Resources.TXT_PRJ_REPORT_TITLE,ref folder);
            if (dr != DialogResult.OK)
                return;
            // File.CreateText replaces any existing file at that path.
            StreamWriter sw = File.CreateText(folder.SelectedFileFullPath);
            sw.NewLine = "\r\n";
            sw.WriteLine(Document.EnvironmentSet.ProjectName + Properties.Resources.TXT_PRJ_REPORT);
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_PRJ);
            sw.WriteLine("");
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_PAR);
            QUADATIADatumPar mZHDcoord = Document.ProjectData.PosConvert.PanDatumPar;
            QUADATIATempPar m_L = Document.ProjectData.PosConvert.PanTemPar;
            // Writes the name, semi-major axis a and flattening f of the ellipsoid selected by
            // LocalEllips.
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_ELLIPSE + "\t{0}\ta:{1}\tf:{2}", m_L.pEllipser[mZHDcoord.LocalEllips].Name, m_L.pEllipser[mZHDcoord.LocalEllips].A, m_L.pEllipser[mZHDcoord.LocalEllips].F);
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_PROJECT);
            sw.WriteLine(mZHDcoord.PPs.GetString());
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_CONVERT);
            sw.WriteLine(mZHDcoord.SPs.GetString());
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_CONVERT_PT);
            // If the point-pair file for the conversion exists, its text is copied into the report
            // as is, framed by line breaks.
            string pttxt = Document.EnvironmentSet.PointLibraryPath + QUADATIAConstant.FilePointLibRule;
            if (File.Exists(pttxt))
            {
                StreamReader reader = File.OpenText(pttxt);
                string str = reader.ReadToEnd();
                reader.Close();
                sw.WriteLine();
                sw.Write(str);
                sw.WriteLine();
            }
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_CONVERT_PLANE);
            // Plane parameters are written only for PaneModel 1, 4 or 2, each with its own
            // parameter set. Any other value leaves just the heading.
            if (mZHDcoord.PaneModel == 1)
            {
                sw.WriteLine(mZHDcoord.FPs.GetString());
            }
            else if (mZHDcoord.PaneModel == 4)
            {
                sw.WriteLine(mZHDcoord.FFPs.GetString());
            }
            else if (mZHDcoord.PaneModel == 2)
            {
                sw.WriteLine(mZHDcoord.TFPs.GetString());
            }
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_PLANE_PT);
            pttxt = Document.EnvironmentSet.PointLibraryPath + QUADATIAConstant.FilePlanPointLibRule;
            if (File.Exists(pttxt))
            {
                StreamReader reader = File.OpenText(pttxt);
                string str = reader.ReadToEnd();
                reader.Close();
                sw.WriteLine();
                sw.Write(str);
                sw.WriteLine();
            }
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_CONVERT_HIGH);
            // Height fitting parameters are written only when HFixModel is 1.
            if (mZHDcoord.HFixModel == 1)
            {
                sw.WriteLine(mZHDcoord.HPs.GetString());
            }
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_HIGH_PT);
            pttxt = Document.EnvironmentSet.PointLibraryPath + QUADATIAConstant.FileHighPointLibRule;
            if (File.Exists(pttxt))
            {
                StreamReader reader = File.OpenText(pttxt);
                string str = reader.ReadToEnd();
                reader.Close();
                sw.WriteLine();
                sw.Write(str);
                sw.WriteLine();
            }
            sw.WriteLine(string.Empty);
            sw.WriteLine(Properties.Resources.TXT_PRJ_REPORT_STORELIB);
           
            // Writes one line per stored point, from that point's ToString.
            foreach (StorePoint point in Document.ProjectData.ListStore)
            {
               sw.WriteLine(point.ToString());
            }
            sw.Close();
            MessageBox.Show(Properties.Resources.TXT_PRJ_REPORT_ACCOMPLISHED);
        }
		#endregion

		#region override
		protected override void RegistAccelerator()
		{
			// The Print key opens the function menu, and Escape opens the nine-patch navigator.
			this.AddKey(this.buttonMenu, Keys.Print, new EventHandler(this.buttonMenu_Click));
			this.AddKey(this, Keys.Escape, new EventHandler(this.ShowNinePatch));
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// If closing was cancelled, the pending nine-patch goal is cleared so no navigation
			// happens.
			if (e.Cancel)
			{
				frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
			}
		}

		protected override bool DisplayControl(Control functionControl)
		{
			// Focus tracking is dropped before the panel swap and registered on the form again
			// afterwards, so it follows the newly shown panel.
			this.pfc.UnRegist();
			bool bSuccess = base.DisplayControl(functionControl);
			this.pfc.Regist(this);
			return bSuccess;
		}
		#endregion

		#region Win Form Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not rename
		/// or remove the content of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProject));
            this.menuItemProjectInfo = new System.Windows.Forms.MenuItem();
            this.menuItemStorePointLibrary = new System.Windows.Forms.MenuItem();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemDatumSet = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemControlPointLibrary = new System.Windows.Forms.MenuItem();
            this.menuItemStakePointLibrary = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemCrossSectionLib = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemUpdateLib = new System.Windows.Forms.MenuItem();
            this.menuItemReport = new System.Windows.Forms.MenuItem();
            this.Title = new QUADATIA.UI.Controls.PanelEx(this.components);
            this.btnKeyboard = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonClose = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonMenu = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuItemProjectInfo
            // 
            resources.ApplyResources(this.menuItemProjectInfo, "menuItemProjectInfo");
            this.menuItemProjectInfo.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // menuItemStorePointLibrary
            // 
            resources.ApplyResources(this.menuItemStorePointLibrary, "menuItemStorePointLibrary");
            this.menuItemStorePointLibrary.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemProjectInfo);
            this.contextMenu1.MenuItems.Add(this.menuItemDatumSet);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItemControlPointLibrary);
            this.contextMenu1.MenuItems.Add(this.menuItemStakePointLibrary);
            this.contextMenu1.MenuItems.Add(this.menuItemStorePointLibrary);
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItemCrossSectionLib);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            this.contextMenu1.MenuItems.Add(this.menuItemUpdateLib);
            this.contextMenu1.MenuItems.Add(this.menuItemReport);
            // 
            // menuItemDatumSet
            // 
            resources.ApplyResources(this.menuItemDatumSet, "menuItemDatumSet");
            this.menuItemDatumSet.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItemControlPointLibrary
            // 
            resources.ApplyResources(this.menuItemControlPointLibrary, "menuItemControlPointLibrary");
            this.menuItemControlPointLibrary.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // menuItemStakePointLibrary
            // 
            resources.ApplyResources(this.menuItemStakePointLibrary, "menuItemStakePointLibrary");
            this.menuItemStakePointLibrary.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItemCrossSectionLib
            // 
            resources.ApplyResources(this.menuItemCrossSectionLib, "menuItemCrossSectionLib");
            this.menuItemCrossSectionLib.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // menuItem4
            // 
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // menuItemUpdateLib
            // 
            resources.ApplyResources(this.menuItemUpdateLib, "menuItemUpdateLib");
            this.menuItemUpdateLib.Click += new System.EventHandler(this.menuItemUpdateLib_Click);
            // 
            // menuItemReport
            // 
            resources.ApplyResources(this.menuItemReport, "menuItemReport");
            this.menuItemReport.Click += new System.EventHandler(this.menuItemReport_Click);
            // 
            // Title
            // 
            resources.ApplyResources(this.Title, "Title");
            this.Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Title.BoardColor = System.Drawing.Color.Black;
            this.Title.BoardLine = true;
            this.Title.Controls.Add(this.btnKeyboard);
            this.Title.Controls.Add(this.buttonClose);
            this.Title.Controls.Add(this.buttonMenu);
            this.Title.Name = "Title";
            this.Title.Tag = "1";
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
            this.buttonClose.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderPressedColor = System.Drawing.Color.Black;
            this.buttonClose.ButtonBorderWidth = 1;
            this.buttonClose.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonClose.ButtonTransparanceBackground = true;
            this.buttonClose.Checked = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClose.FlatApperance = false;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Tag = "1";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonMenu
            // 
            resources.ApplyResources(this.buttonMenu, "buttonMenu");
            this.buttonMenu.AsSwitch = false;
            this.buttonMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonMenu.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("buttonMenu.ButtonBackground")));
            this.buttonMenu.ButtonBorder = true;
            this.buttonMenu.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonMenu.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.buttonMenu.ButtonBorderWidth = 1;
            this.buttonMenu.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonMenu.ButtonTransparanceBackground = false;
            this.buttonMenu.Checked = false;
            this.buttonMenu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonMenu.FlatApperance = false;
            this.buttonMenu.ForeColor = System.Drawing.Color.White;
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Tag = "1";
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // frmProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmProject";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProject_Closing);
            this.Title.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
