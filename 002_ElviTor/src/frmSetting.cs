/*
 * A settings dialog that is created once and reused, and that shows one parameter panel at a time.
 * The panel is picked from the title-bar context menu. MenuItemClicked creates each panel the
 * first time its item is chosen and reuses it afterwards, passing it to DisplayControl, which
 * re-registers focus tracking for the keyboard button. Initialize and Release both return the view
 * to the survey-settings panel. The import item loads a coordinate-system file into the project's
 * position converter, copying .dam files into the project folder first, and can then rebuild the
 * point library. With no separate owner, the form moves off-screen and closes itself through a
 * posted message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ElviTor
{
    public partial class frmSetting : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Set on the first MyShowDialog call and never cleared here, so every later opening reuses
        /// the same form and the panels it already built.
        /// </summary>
        private static frmSetting s_instance;
        /// <summary>
        /// Each panel field starts null, is created the first time its menu item is chosen in
        /// MenuItemClicked, and is reused after that.
        /// </summary>
        private ctl_Setting_Survey ctlSurveyParam;
        private ctl_Setting_CalcSurveyParam ctlCalcuParam;
        private ctl_Setting_CheckPointParameter ctlCheckPointParam;
        private ctl_Setting_TruckPointParameter ctlTruckPointParam;
        private ctl_Setting_CalcPlanePara ctlPlaneParam;
        private ctlHeightFix ctlHFixParam;
        private ctl_Setting_Survey_Secret ctlSurveyParamSecret;

        /// <summary>
        /// Private, so instances come only from MyShowDialog.
        /// </summary>
        private frmSetting()
        {
            this.Visible = false;
            InitializeComponent();
            this.KeepWhenClosing = true;
            // Once this item is removed, the context menu holds eight of the nine designer items,
            // and the encryption branch in MenuItemClicked cannot be reached from a menu click.
            this.contextMenu1.MenuItems.Remove(mi_EncryptConvert);
        }

        /// <summary>
        /// 打开模式对话框之前的初始化，包括控件显示的赋值以及条件确定
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The GPS connection state is read on each opening, not once at construction.
            this.mi_EncryptConvert.Enabled = Document.Gps.IsConnected;
            QUADATIA.StaticMethod.Win32Wrap.ShowSystemIM(false);
            // Each opening starts on the survey-settings panel. From the second opening on, that
            // panel already exists, so this call refreshes it through UpdateCtl.
            s_instance.MenuItemClicked(s_instance.menuItemSurveySetting, new EventArgs());
            // With no separate owner, the form hooks its message filter and posts message 0x502 to
            // itself. GetNewMessage then closes it once that message is processed, after the
            // survey panel has been shown or refreshed. Adjust keeps the form off-screen in the
            // same case.
            if (this.Boss == this || this.Boss == null)
            {
                QUADATIA.StaticMethod.MessageFilterManager.MsgFilterMap[this.Handle].GetNewMessage += new QUADATIA.Win32.Win32API.WndProc(GetNewMessage);
                QUADATIA.Win32.Win32API.PostMessage((int)this.Handle, 0x502, 0, 0);
            }
        }

        /// <summary>
        /// Message-filter callback. It returns 1 for the close message it handles and 0 for
        /// everything else. It unhooks itself before closing, so the next opening that adds the
        /// handler leaves exactly one attached.
        /// </summary>
        private int GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {

            if (msg == 0x502)//关闭窗体
            {
                QUADATIA.StaticMethod.MessageFilterManager.MsgFilterMap[this.Handle].GetNewMessage -= new QUADATIA.Win32.Win32API.WndProc(GetNewMessage);
                this.Close();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 关闭模式对话框之后的释放操作
        /// </summary>
        protected override void Release()
        {
            // Closing also switches back to the survey panel, so that panel is refreshed with
            // UpdateCtl both here and on the next Initialize.
            QUADATIA.StaticMethod.Win32Wrap.ShowSystemIM(false);
            this.MenuItemClicked(s_instance.menuItemSurveySetting, new EventArgs());
            base.Release();
        }

        /// <summary>
        /// 打开模式对话框（改写基类的方法）
        /// </summary>
        /// <param name="b">Boss/父对话框</param>
        /// <returns>对话框返回的控制属性</returns>
        public static new DialogResult MyShowDialog(System.Windows.Forms.Control b)
        {
            // The wait cursor covers the first-time construction, which builds every designer
            // control.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (s_instance == null)
            {
                s_instance = new frmSetting();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // Boss must be set before ShowDialog because Initialize and Adjust both test it.
            s_instance.Boss = b;
            return s_instance.ShowDialog();
        }

        protected override void Adjust()
        {
            // With no separate owner, the form is moved up and left by its own size plus 100
            // pixels. For example, a 240x320 form is placed at (-340,-420), entirely outside the
            // screen.
            if (this.Boss == this || this.Boss == null)
            {
                this.Location = new Point(-this.Width - 100, -this.Height - 100);
            }
            else
            {
                base.Adjust();
            }
        }

        #region 响应/处理事件
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // Opens the menu directly below the menu button, with their left edges aligned.
            this.contextMenu1.Show(this.buttonMenu, new Point(0, this.buttonMenu.Height));
        }

        /// <summary>
        /// 菜单选项被点击后的事件处理
        /// </summary>
        /// <param name="sender">出发者</param>
        /// <param name="e">未知参数</param>
        private void MenuItemClicked(object sender, EventArgs e)
        {
            // Stays null for any sender that matches no branch below, which leads to the
            // not-implemented message.
            System.Windows.Forms.Control panel = null;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            #region 如果是“测量选项”
            if (sender == this.menuItemSurveySetting)
            {
                if (this.ctlSurveyParam == null)
                {
                    this.ctlSurveyParam = new ctl_Setting_Survey();
                }
                else
                {
                    // Only the survey panel is refreshed when reused; the other panels keep
                    // whatever state they last showed.
                    this.ctlSurveyParam.UpdateCtl();
                }
                panel = this.ctlSurveyParam;
            }
            #endregion
            #region 如果是“测量参数”
            else if (sender == this.menuItemSurveyCalcu)
            {
                if (this.ctlCalcuParam == null)
                {
                    this.ctlCalcuParam = new ctl_Setting_CalcSurveyParam();
                }
                panel = this.ctlCalcuParam;
            }
            #endregion
            #region 如果是“平面改正”
            else if (sender == this.menuItemPlanePar)
            {
                if (this.ctlPlaneParam == null)
                {
                    this.ctlPlaneParam = new ctl_Setting_CalcPlanePara();
                }
                panel = this.ctlPlaneParam;
            }
            #endregion
            #region 如果是“高程整饰”
            else if (sender == this.menuItemHeightFit)
            {
                if (this.ctlHFixParam == null)
                {
                    this.ctlHFixParam = new ctlHeightFix();
                }
                panel = this.ctlHFixParam;
            }
            #endregion
            #region 如果是“检查点解算参数”
            else if (sender == this.menuItemCheckPoint)
            {
                if (this.ctlCheckPointParam == null)
                {
                    this.ctlCheckPointParam = new ctl_Setting_CheckPointParameter();
                }
                panel = this.ctlCheckPointParam;
            }
            #endregion
            #region 如果是“采集点解算参数”
            else if (sender == this.menuItemTruckPoint)
            {
                if (this.ctlTruckPointParam == null)
                {
                    this.ctlTruckPointParam = new ctl_Setting_TruckPointParameter();
                }
                panel = this.ctlTruckPointParam;
            }
            #endregion
            #region 如果是“数据加密”
            else if (sender == this.mi_EncryptConvert)
            {
                if (this.ctlSurveyParamSecret == null)
                {
                    this.ctlSurveyParamSecret = new ctl_Setting_Survey_Secret();
                }
                panel = this.ctlSurveyParamSecret;
            }
            #endregion
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (panel == null)
            {
                MessageBox.Show("Sorry, but not implemented!");
                return;
            }
            // The caption is the menu text from its first space onward, including that space, or
            // the whole text when there is no space. For example, "1 Survey" becomes " Survey" and
            // "Survey" stays "Survey".
            string txt = (sender as MenuItem).Text;
            int TxtIndex = txt.IndexOf(' ');
            if (TxtIndex < 0)
            {
                TxtIndex = 0;
            }

            // The menu button's caption changes only when DisplayControl reports that the panel
            // was shown.
            if (this.DisplayControl(panel))//显示对应的面板
            {
                this.buttonMenu.Text = txt.Substring(TxtIndex);
            }
        }

        private void menuItem_ImportCoordSys_Click(object sender, EventArgs e)
        {
            this.Show_FileLoadDialog();
        }

        /// <summary>
        /// Tracks the control that last had focus. DisplayControl registers it again for each new
        /// panel, so the keyboard button can return focus to the field being edited.
        /// </summary>
        QUADATIA.UI.PreviousFocusedControl pfc = new QUADATIA.UI.PreviousFocusedControl();

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            // btnKeyboard works as a switch. On Windows CE, with a remembered control, the system
            // input panel follows the switch state and focus goes back to that control. In every
            // other case, the switch is forced back off.
            if (Environment.OSVersion.Platform == PlatformID.WinCE &&
                pfc.PreviousControl != null)
            {
                QUADATIA.StaticMethod.Win32Wrap.ShowSystemIM(this.btnKeyboard.Checked);
                pfc.PreviousControl.Focus();
            }
            else
            {
                this.btnKeyboard.Checked = false;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Only when closing was cancelled is the nine-patch target reset to Nothing.
            if (e.Cancel)
            {
                frmNinePatch.NinePatchGoal = OneofNinePatch.Nothing;
            }
        }
        #endregion

        /// <summary>
        /// 坐标系文件加载窗口
        /// </summary>
        private void Show_FileLoadDialog()
        {
            // Starting folder for the file picker. Directory.CreateDirectory does nothing when the
            // folder already exists.
            string BasePath = Document.GetPath(Document.EnvironmentSet.ApplicationPath) + "Data\\Master";
            // The program's installation brought this folder; the list reads it.
            Directory.CreateDirectory(BasePath);
            ListFileDialogResult stcFileDialogResult = new ListFileDialogResult();

            DialogResult res = Document.SelectFile(this, ElviTor.Properties.Resources.Txt_FileFilter_CoordSys2, ElviTor.Properties.Resources.Txt_Title_ImportCoordSys, BasePath, ref stcFileDialogResult);
            if (res == DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                bool IsValid = false;
                string extension = Path.GetExtension(stcFileDialogResult.SelectedFileFullPath);

                // Path.GetExtension("*.dam") gives ".dam", and the comparison ignores case, so
                // ".DAM" files take this branch too.
                if (string.Compare(extension, Path.GetExtension("*.dam"), true) == 0)
                {
                    // Both names gain ".dam" when they lack it. For example, datum name "Local"
                    // and chosen file "New" give CopiedFileName "Local.dam" and OriginFileName
                    // "New.dam".
                    string CopiedFileName = Document.ProjectData.PosConvert.DatumName;
                    if (string.Compare(extension, Path.GetExtension(CopiedFileName), true) != 0)
                    {
                        CopiedFileName += ".dam";
                    }

                    string OriginFileName = stcFileDialogResult.SelectedFileName;
                    if (string.Compare(extension, Path.GetExtension(OriginFileName), true) != 0)
                    {
                        OriginFileName += ".dam";
                    }

                    string CopiedSelFilePath = Document.EnvironmentSet.ProjectPath + "\\" + CopiedFileName;
                    string SelFileFullPath = stcFileDialogResult.SelectedFileFullPath.Trim();
                    string TargetSelFilePath = Document.EnvironmentSet.ProjectPath + "\\" + OriginFileName;

                    // If the chosen file is already the project's current datum file, it is only
                    // reloaded. Otherwise it is copied into the project folder under its own name,
                    // unless it is already there. Continuing the example, New.dam is copied to the
                    // project folder, DatumName becomes "New", and the project's Local.dam is
                    // deleted before Load.
                    if (string.Compare(SelFileFullPath, CopiedSelFilePath, true) != 0)
                    {
                        if (string.Compare(SelFileFullPath, TargetSelFilePath, true) != 0)
                        {
                            File.Copy(SelFileFullPath, TargetSelFilePath, true);
                        }
                        if (string.Compare(CopiedFileName, OriginFileName, true) != 0)
                        {
                            // The datum name is stored without its extension, and ".dam" is added
                            // back when building paths.
                            Document.ProjectData.PosConvert.DatumName = Path.GetFileNameWithoutExtension(OriginFileName);
                            if (File.Exists(CopiedSelFilePath))
                            {
                                File.Delete(CopiedSelFilePath);
                            }
                        }
                        IsValid = Document.ProjectData.PosConvert.Load();
                    }
                    else
                    {
                        IsValid = Document.ProjectData.PosConvert.Load();
                    }
                }
                else if (string.Compare(extension, Path.GetExtension("*.dc"), true) == 0)
                {
                    // A .dc file is loaded directly from the chosen path and is not copied. Any
                    // other extension leaves IsValid false and leads to the read-failed message.
                    IsValid = Document.ProjectData.PosConvert.LoadTrimbleDC(stcFileDialogResult.SelectedFileFullPath);
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (IsValid)
                {
                    // The survey panel is refreshed and saved only if it has been created.
                    if (this.ctlSurveyParam != null)
                    {
                        this.ctlSurveyParam.UpdateCtl();
                        this.ctlSurveyParam.Save(false);
                    }

                    // Rebuilding the point library happens only if the user answers Yes; Yes is
                    // the default button.
                    DialogResult ResUpdate = System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_Project_Update, ElviTor.Properties.Resources.TxtDescription_Import,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (ResUpdate == System.Windows.Forms.DialogResult.Yes)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        frmProject.UpdatePointLib();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ElviTor.Properties.Resources.Msg_ReadFileFailed + ElviTor.Properties.Resources.Msg_PRJ_CreateDefaultCoordSys);
                }
            }
        }

        /// <summary>
        /// 弹出ninePatch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowNinePatch(object sender, EventArgs e)
        {
            // Escape opens the nine-patch dialog with the Setting target, and an OK result from it
            // closes this dialog.
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Setting) == DialogResult.OK)
            {
                this.buttonClose_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// 显示功能面板，并重新登记焦点跟踪
        /// </summary>
        /// <param name="functionControl">面板(控件容器)对象</param>
        /// <returns>布尔型结果</returns>
        protected override bool DisplayControl(Control functionControl)
        {
            // Focus tracking is dropped before the base class swaps panels and registered on the
            // whole form again afterwards, whether or not the swap succeeded.
            this.pfc.UnRegist();
            bool res = base.DisplayControl(functionControl);
            this.pfc.Regist(this);
            return res;
        }

        /// <summary>
        /// 注册快捷按键的内容【覆盖基类方法】
        /// </summary>
        protected override void RegistAccelerator()
        {
            // The Print key opens the menu just as the menu button does; Escape goes to
            // ShowNinePatch.
            this.AddKey(this.buttonMenu, Keys.Print, this.buttonMenu_Click);
            this.AddKey(this, Keys.Escape, ShowNinePatch);
        }

        private void mi_LoadHDPowerParameter_Click(object sender, EventArgs e)
        {
            FileDialogResult stcFileDialogResult = new FileDialogResult();
            DialogResult res = Document.SelectFile(this, true, "选择HDPower工程文件(*.psz)", ElviTor.Properties.Resources.TXT_FILTER_HDPOWER_PROJECT, ref stcFileDialogResult);
            if (res != DialogResult.OK)
            {
                return;
            }
            // Reads the whole chosen file into one string, fetches the four parameter arrays of
            // the plane datum parameters, and then closes the reader.
            StreamReader reader = File.OpenText(stcFileDialogResult.SelectedFileFullPath);
            string str_total = reader.ReadToEnd();

            string[] F_Array = Document.ProjectData.PosConvert.PanDatumPar.FPs;
            string[] S_array = Document.ProjectData.PosConvert.PanDatumPar.SPs;
            string[] P_array = Document.ProjectData.PosConvert.PanDatumPar.PPs;
            string[] H_array = Document.ProjectData.PosConvert.PanDatumPar.HPs;

            reader.Close();
        }

        private string GetText(string tag, string whole_text)
        {
            // Captures the value after "tag =", with optional spaces around '='. The value may
            // contain letters, digits, underscore and the characters - + . [ ] : ?, and stops at
            // the first other character. For example, tag "Scale" in "Scale = 1.0002;" gives
            // "1.0002". Only the first match counts, and the tag is read as a regex pattern. Empty
            // is returned when nothing matches.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(whole_text, tag + @"\s*=\s*([-+\w.\[\]:?]*)");
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            return string.Empty;
        }
    }
}
