/*
 * Hosts the system parameter window, which switches between a settings page, a color-scheme page
 * and an about page chosen from a drop-down menu. MenuItemClicked creates each page on first use,
 * keeps it in a field and hands it to DisplayControl, and the menu button's caption shows the
 * chosen item. The two comparers order directory and file entries by name, ignoring case.
 * FileDialogResult carries the outcome of a file choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace ElviTor
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public partial class frmParameter : QUADATIA.UI.Controls.FormEx
    {
        /// <summary>
        /// Each page is created once and then reused, so it keeps its state when the user switches
        /// away and back.
        /// </summary>
        private ctl_Parameter_SoftSetting _ctlSoftWareSetting;
        private ctlColorSchemeViewer _ctlColorSchemeViewer;
        private ctl_About _ctlAbout;

        public frmParameter()
        {
            InitializeComponent();

            // The window opens on the settings page, going through the same path as picking that
            // menu item.
            this.MenuItemClicked(this.menuItemSetting, new EventArgs());
        }

        private void ShowNinePatch(object sender, EventArgs e)
        {
            // Only an OK result from the nine-patch dialog closes this window.
            if (frmNinePatch.MyShowDialog(this, OneofNinePatch.Parameter) == DialogResult.OK)
            {
                this.buttonClose_Click(this, new EventArgs());
            }

        }

        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // The menu drops down just below the button's lower edge.
            contextMenu1.Show(buttonMenu, new Point(0, buttonMenu.Height));
        }

        private void MenuItemClicked(object sender, EventArgs e)
        {
            // The wait cursor covers building a page the first time it is shown.
            Cursor.Current = Cursors.WaitCursor;
            Control conTmp = null;

            if (sender == menuItemSetting)
            {
                if (_ctlSoftWareSetting == null)
                {
                    _ctlSoftWareSetting = new ctl_Parameter_SoftSetting();//创建新的参数配置
                }
                conTmp = _ctlSoftWareSetting;
            }
            else if (sender == menuItemColorScheme)
            {
                if (_ctlColorSchemeViewer == null)
                {
                    _ctlColorSchemeViewer = new ctlColorSchemeViewer();
                }
                conTmp = _ctlColorSchemeViewer;
            }
            else if (sender == menuItemAbout)
            {
                if (_ctlAbout == null)
                {
                    _ctlAbout = new ctl_About();
                }
                conTmp = _ctlAbout;
            }
            // Senders are the three menu items, including the one passed from the constructor, and
            // the chosen item's Text becomes the button caption.
            buttonMenu.Text = (sender as MenuItem).Text;
            DisplayControl(conTmp);
            Cursor.Current = Cursors.Default;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void RegistAccelerator()
        {
            // Print opens the page menu and Escape opens the nine-patch dialog.
            AddKey(buttonMenu, Keys.Print, buttonMenu_Click);
            AddKey(this, Keys.Escape, ShowNinePatch);
        }
    }

    /// <summary>
    /// 自定义序列比较器
    /// </summary>
    public class DirectoryInfoCompare : IComparer
    {
        #region IComparer 成员

        /// <summary>
        /// Either argument that is not a DirectoryInfo, null included, throws, because the as cast
        /// gives null. Otherwise only the names are compared, ignoring case, so "Data" and "data"
        /// compare equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            DirectoryInfo xInfo = x as DirectoryInfo;
            DirectoryInfo yInfo = y as DirectoryInfo;

            if (xInfo == null)
                throw new Exception("传入的对象类型不正确");
            if (yInfo == null)
                throw new Exception("传入的对象类型不正确");
            return string.Compare(xInfo.Name, yInfo.Name, true);

        }

        #endregion
    }
    /// <summary>
    /// 自定义序列比较器
    /// </summary>
    public class FileInfoCompare : IComparer
    {
        #region IComparer 成员

        /// <summary>
        /// Follows the same rule as DirectoryInfoCompare, for FileInfo: only the name counts,
        /// ignoring case, and the full path plays no part.
        /// </summary>
        public int Compare(object x, object y)
        {
            FileInfo xInfo = x as FileInfo;
            FileInfo yInfo = y as FileInfo;

            if (xInfo == null)
                throw new Exception("传入的对象类型不正确");
            if (yInfo == null)
                throw new Exception("传入的对象类型不正确");

            return string.Compare(xInfo.Name, yInfo.Name, true);

        }

        #endregion
    }

    /// <summary>
    /// 文件转移的返回结果
    /// </summary>
    public class FileDialogResult
    {
        /// <summary>
        /// 用户选择的文件扩展名如*.jpg
        /// </summary>
        public string SelectedFilterText;

        /// <summary>
        /// 选择的文件的全路径
        /// </summary>
        public string SelectedFileFullPath;

        /// <summary>
        /// 用户选择的文件的名称
        /// </summary>
        public string SelectedFileName;

        /// <summary>
        /// 选中的文件格式
        /// </summary>
        public int SelectedFilterIndex;

        /// <summary>
        /// 确定是否为托出文件
        /// </summary>
        public bool IsCovered;

        public FileDialogResult() { }

        /// <summary>
        /// Arguments are assigned in order: filter text, full path, file name, filter index and the
        /// IsCovered flag.
        /// </summary>
        public FileDialogResult(string ft, string ffp, string fn, int sfi, bool ic)
        {
            this.SelectedFilterText = ft;
            this.SelectedFileFullPath = ffp;
            this.SelectedFileName = fn;
            this.SelectedFilterIndex = sfi;
            this.IsCovered = ic;
        }
    }
}
