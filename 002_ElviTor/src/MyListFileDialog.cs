/*
 * Shows a borderless modal picker that lists the files of one folder, filtered by extension, and
 * hands back the chosen path. The caller sets InitPath, Filter, IsSave and Caption. Initialize
 * then runs InitDialog once, which parses the filter string into listFilter and comboFilter and
 * fills ListViewFile with the matching files and their system icons. Clicking an item runs
 * GetCurrentSelect, which picks the filter that fits the item's extension and builds
 * selectedFilePath. btnOK then packs a ListFileDialogResult and closes with OK, and Release makes
 * sure the path ends with the selected filter's extension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Runtime.InteropServices;

using QUADATIA.UI.Controls;
using QUADATIA.Win32;
using QUADATIA.StaticMethod;

namespace ElviTor
{
    public class MyListFileDialog : FormEx
    {
        /// <summary>
        /// What kernel32's GetDriveType answers, from the drive as the running system sees it:
        /// 1 for a root that does not exist, 2 removable, 3 fixed, 4 network, 5 optical, 6 RAM.
        /// </summary>
        public static int GetDriveType(string nDrive)
        {
            // Looks through the drives .NET reports and matches the name exactly, so "C:\\" is
            // found but "c:\\" or "C:" is not.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.Name == nDrive && drive.IsReady)
                    return (int)drive.DriveType;
            }
            // A drive that is missing and one that is present but not ready both fall to 1, so
            // callers drop either.
            return 1;
        }

        /// <summary>
        /// Only these two kinds go into cbDrivers, both at start and on a device change.
        /// </summary>
        public const int DRIVE_REMOVABLE = 2;
        public const int DRIVE_FIXED = 3;

        #region 变量定义
        //WM_DEVICECHANGE 消息的代码
        private const int WM_DEVICECHANGE = 0x219;
        private const int WM_DEVICEARRVIAL = 0x8000;
        private const int WM_DEVICEMOVECOMPLETE = 0x8004;
        /// <summary>
        /// Set it before the form first initialises, because InitDialog copies it into currentPath
        /// only once; RefreshFiles reads it again on every refresh.
        /// </summary>
        public string InitPath
        {
            get { return initPath; }
            set { initPath = value; }
        }
        public string Caption
        {
            get { return btnTitle.Text; }
            set { btnTitle.Text = value; }
        }
        /// <summary>
        /// Expected as caption|pattern| pairs, e.g. "Text|*.txt|All|*.*|". It is parsed only once,
        /// by InitDialog, so set it before then.
        /// </summary>
        public string Filter
        {
            set { filter = value; }
        }
        /// <summary>
        /// When true, GetCurrentSelect leaves btnOK as it is and btnOK_Click returns at once, so no
        /// result is built here in save mode.
        /// </summary>
        public bool IsSave
        {
            get { return isSave; }
            set { isSave = value; }
        }
        public int SelectedType
        {
            get { return nSelFilterIndex; }
        }
        /// <summary>
        /// Indexes listFilter, which stays empty until ParseFilterString runs; reading it earlier
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string SelectedFilter
        {
            get { return listFilter[nSelFilterIndex].Filter; }
        }
        public string SelectedFilePath
        {
            get { return selectedFilePath; }
        }
        public ListFileDialogResult MyResult
        {
            get { return returnResult; }
        }

        /// <summary>
        /// Read from the environment settings when the dialog is constructed; InitPath can replace
        /// it.
        /// </summary>
        private string initPath = Document.EnvironmentSet.PointLibraryPath;
        private string currentPath = string.Empty;

        private string filter = "文本文件（*.txt）|*.txt|";

        private bool isSave = false;
        /// <summary>
        /// Index into both listFilter and comboFilter. The combo changes it, and so does
        /// GetCurrentSelect, from the clicked file's extension.
        /// </summary>
        private int nSelFilterIndex = 0;

        /// <summary>
        /// Guards InitDialog, so filters are parsed and appended to listFilter only once.
        /// </summary>
        private bool isInited = false;
        //文件类型菜单过滤条件
        private System.Collections.Generic.List<ListFileDialogFilter> listFilter = new System.Collections.Generic.List<ListFileDialogFilter>();

        //选择的文件全路径名
        private string selectedFilePath = string.Empty;
        //返回值
        private ListFileDialogResult returnResult = new ListFileDialogResult();



        /// <summary>
        /// One parsed filter; only the extension of its Filter pattern, such as ".txt" from
        /// "*.txt", takes part in matching.
        /// </summary>
        class ListFileDialogFilter
        {
            public string Caption = string.Empty;
            public string Filter = string.Empty;
            public ListFileDialogFilter(string f, string c)
            {
                Caption = c;
                Filter = f;
            }
        }
        #endregion

        #region 构造释放函数
        /// <summary>
        /// The controls must exist before Boss is set or before Initialize touches them.
        /// </summary>
        public MyListFileDialog(Control b)
        {
            InitializeComponent();

            Boss = b;
        }

        /// <summary>
        /// InitDialog runs before the platform branch, so the filters and the file list exist on
        /// every platform. btnOK starts disabled until a file is picked.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SuspendLayout();

            InitDialog();

            btnOK.Enabled = false;

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                btnTitle.Visible = true;
                btnDesktop.Visible = false;
                btnPointLib.Visible = false;
                cbDrivers.Visible = false;
                comboFilter.Visible = false;
            }
            else
            {
                Text = btnTitle.Text;
                btnTitle.Visible = false;
                cbDrivers.Visible = false;
                btnDesktop.Visible = false;
                btnPointLib.Visible = false;
                comboFilter.Visible = false;

                // Scans A: to Z: (65 is 'A') and keeps only removable (2) and fixed (3) drives.
                // Linux has no drive letters (and no kernel32): the list's folder stands alone there.
                for (int i = 0; i < 26 && Environment.OSVersion.Platform != PlatformID.Unix; i++)
                {
                    char cCurrentDriver = (char)(i + 65);
                    string sCurrentDriver = cCurrentDriver.ToString() + ":\\";
                    int nCurrentDriver = MyListFileDialog.GetDriveType(sCurrentDriver);
                    if (nCurrentDriver == MyListFileDialog.DRIVE_REMOVABLE || nCurrentDriver == MyListFileDialog.DRIVE_FIXED)
                    {
                        cbDrivers.Items.Add(sCurrentDriver);
                    }
                }
            }
            ListViewFile.Focus();
            ResumeLayout();
        }
        /// <summary>
        /// Keeps cbDrivers in step with the attached drives. On a device-change message it rechecks
        /// A: to Z:, adds removable or fixed drives not yet listed, and removes listed ones that no
        /// longer qualify or are not ready. Its signature fits
        /// MessageFilterManager.AllMessageFilter, from which Release removes it.
        /// </summary>
        private int MyFileDialog_GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            if (msg == WM_DEVICECHANGE || msg == WM_DEVICEARRVIAL || msg == WM_DEVICEMOVECOMPLETE)
            {
                for (int i = 0; i < 26; i++)
                {
                    char cCurrentDriver = (char)(i + 65);
                    string sCurrentDriver = cCurrentDriver.ToString() + ":\\";
                    int nCurrentDriver = MyListFileDialog.GetDriveType(sCurrentDriver);
                    // -1 means the drive is not in the combo yet.
                    int n = cbDrivers.Items.IndexOf(sCurrentDriver);
                    if (nCurrentDriver == MyListFileDialog.DRIVE_REMOVABLE || nCurrentDriver == MyListFileDialog.DRIVE_FIXED)
                    {
                        if (n == -1)
                        {
                            cbDrivers.Items.Add(sCurrentDriver);
                        }
                    }
                    else
                    {
                        if (n != -1)
                        {
                            cbDrivers.Items.RemoveAt(n);
                        }
                    }
                }
            }

            return 0;
        }

        protected override void Release()
        {
            // With "*.*" the path is kept exactly as chosen.
            if (SelectedFilter == "*.*")
            {
                returnResult.SelectedFileFullPath = SelectedFilePath;
            }
            else if (!selectedFilePath.EndsWith(SelectedFilter.Substring(1), StringComparison.CurrentCultureIgnoreCase))
            {
                // Substring(1) drops the leading asterisk, so "*.txt" gives ".txt" and
                // "D:\\lib\\a" becomes "D:\\lib\\a.txt". A path already ending in ".TXT" is left
                // alone because case is ignored, while an empty path becomes just ".txt".
                selectedFilePath += SelectedFilter.Substring(1);
                returnResult.SelectedFileFullPath = selectedFilePath;
            }
            // Detaches the device-change handler before the base release runs.
            MessageFilterManager.AllMessageFilter -= MyFileDialog_GetNewMessage;

            base.Release();
        }
        #endregion
        #region 私有函数
        //解析请求筛选
        private void ParseFilterString()
        {
            // Each match is a pipe, a run of non-pipe characters and a pipe. Matches do not
            // overlap, so in "Text|*.txt|All|*.*|" the captions are skipped and "*.txt" and "*.*"
            // are taken.
            MatchCollection mc = Regex.Matches(filter, @"\|(?<filter>[^\|]+)\|");
            ListFileDialogFilter lff;
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    lff = new ListFileDialogFilter(m.Groups["filter"].Value, m.Groups["caption"].Value);
                    listFilter.Add(lff);
                    comboFilter.Items.Add(lff.Caption);
                }
            }
            else
            {
                // With no pipe-enclosed pattern, every file is shown through a single "*.*" entry.
                lff = new ListFileDialogFilter("*.*", "所有文件（*.*）");
                listFilter.Add(lff);
                comboFilter.Items.Add(lff.Caption);
            }

            if (comboFilter.Items.Count > 0)
            {
                // Selecting index 0 raises comboFilter_SelectedIndexChanged, but nSelFilterIndex
                // is already 0, so the list is not filled a second time.
                comboFilter.SelectedIndex = 0;
            }
        }

        //找到文件名对应的图标 加入ImageList中. 返回图标的序号
        private int AppendIcon(string path)
        {
            // Asks Win32API.GetFileInfo for the file's small icon handle, returned in
            // fileInfo.hIcon.
            Win32API.FileInfomation fileInfo = new Win32API.FileInfomation();
            Win32API.GetFileInfo(path, Win32API.FILE_ATTRIBUTE_NORMAL, ref fileInfo, Marshal.SizeOf(fileInfo), Win32API.SHGFI_ICON | Win32API.SHGFI_SMALLICON);

            // Every icon is drawn onto a white bitmap sized to imageList1, so all images in the
            // list share one size.
            Bitmap b = new Bitmap(imageList1.ImageSize.Width, imageList1.ImageSize.Height);
            Graphics g = Graphics.FromImage(b);

            try
            {
                g.Clear(Color.White);
                // GetHdc locks the Graphics until ReleaseHdc; the disposal sits in finally, so it
                // runs even if drawing throws.
                IntPtr hdc = g.GetHdc();
                Win32API.DrawIconEx(hdc, 0, 0, fileInfo.hIcon, imageList1.ImageSize.Width, imageList1.ImageSize.Height, 0, 0, Win32API.DI_NORMAL);
                g.ReleaseHdc(hdc);
            }
            finally
            {
                if (g != null) g.Dispose();
            }

            // A new image is added for every file, even one that shares an extension with another,
            // and the index returned is its position at the end.
            imageList1.Images.Add(b);
            return imageList1.Images.Count - 1;
        }

        //初始化对话框
        public void InitDialog()
        {
            // Public and also called from Initialize; the flag turns every later call into a
            // no-op.
            if (isInited)
            {
                return;
            }
            isInited = true;

            cbDrivers.Enabled = false;
            btnDesktop.Enabled = false;
            btnPointLib.Enabled = false;

            // currentPath fixes the folder that selected names are joined to.
            currentPath = initPath;

            //加载所有文件和驱动器
            ParseFilterString();
            // Must follow ParseFilterString, because MyFilterCompare reads listFilter; with that
            // list empty, no file would be shown.
            InitListViewFile();
        }

        //载入listview中的数据
        private void InitListViewFile()
        {
            FillListView(initPath);
        }

        //填写LISTVIEW
        private void FillListView(string filepath)
        {
            // BeginUpdate and EndUpdate keep the list from redrawing for each added item.
            ListViewFile.BeginUpdate();
            ListViewFile.Items.Clear();

            DirectoryInfo di = new DirectoryInfo(filepath);
            // A folder not made yet lists nothing (GetFiles would throw DirectoryNotFoundException).
            foreach (FileInfo f in di.Exists ? di.GetFiles() : new FileInfo[0])
            {
                // Only files directly in the folder are checked, so subfolders never appear. The
                // extension is upper-cased here, but MyFilterCompare ignores case anyway.
                if (MyFilterCompare(f.Extension.ToUpper()))
                {
                    ListViewItem item = new ListViewItem(f.Name);
                    item.ImageIndex = AppendIcon(f.FullName);
                    ListViewFile.Items.Add(item);
                }
            }

            ListViewFile.EndUpdate();
        }

        //比较是否符合
        private bool MyFilterCompare(string sfilter)
        {
            foreach (ListFileDialogFilter f in listFilter)
            {
                // A file is listed when its extension matches any parsed filter, not only the one
                // selected in comboFilter, or when the filter is "*.*". The comparison ignores case.
                if (f.Filter == "*.*" || string.Compare(sfilter, Path.GetExtension(f.Filter), true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        //获得目前的套选定的目录
        private void GetCurrentSelect()
        {
            // Each early return leaves the current choice as it was. Only a first selected item
            // that really is selected turns btnOK on.
            if (ListViewFile.SelectedIndices == null)
            {
                btnOK.Enabled = false;
                return;
            }

            // In save mode btnOK keeps the state Initialize gave it.
            if (isSave)
            {
                return;
            }

            if (ListViewFile.SelectedIndices.Count == 0)
            {
                btnOK.Enabled = false;
                return;
            }

            if (ListViewFile.Items[ListViewFile.SelectedIndices[0]].Selected)
            {
                // The filter is chosen from the item's own extension and falls back to 0 when none
                // matches; comboFilter is not moved to match it.
                nSelFilterIndex = GetSelFilterIndex(ListViewFile.Items[ListViewFile.SelectedIndices[0]].Text);
                if (nSelFilterIndex == -1)
                {
                    nSelFilterIndex = 0;
                }

                // GetSafeFullPath reads the same first selected item and the filter just chosen.
                selectedFilePath = GetSafeFullPath(currentPath);
                btnOK.Enabled = true;
                return;
            }
            btnOK.Enabled = false;
        }

        //根据已选择的文件过滤条件得到当前选择
        private int GetSelFilterIndex(string sname)
        {
            // For "a.csv" with filters *.txt then *.csv this returns 1. A "*.*" entry yields ".*",
            // which matches no real extension.
            string ext = Path.GetExtension(sname);
            for (int i = 0; i < listFilter.Count; i++)
            {
                if (string.Compare(ext, Path.GetExtension(listFilter[i].Filter), true) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        //文件名称
        private string GetSafeFullPath(string path)
        {
            return GetSafeFullPath(path, ListViewFile.Items[ListViewFile.SelectedIndices[0]].Text);
        }

        //保存扩展名
        private string GetSafeFullPath(string path, string filename)
        {
            // When GetCurrentSelect has picked the filter from this very name, the extensions
            // already agree and the name is kept; "*.*" never changes it.
            if (SelectedFilter != "*.*" && string.Compare(Path.GetExtension(filename), Path.GetExtension(SelectedFilter), true) != 0)
            {
                filename += SelectedFilter;
            }
            return Document.GetPath(currentPath) + filename;
        }
        #endregion

        #region 响应事件函数
        private void comboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old index is saved first, so the list refills only when the index really moved.
            int n = nSelFilterIndex;
            nSelFilterIndex = comboFilter.SelectedIndex;
            if (n != nSelFilterIndex)
            {
                RefreshFiles();
            }
        }

        private void RefreshFiles()
        {
            // Always lists initPath again. Because MyFilterCompare accepts any parsed filter, the
            // same files reappear whichever entry is selected.
            FillListView(initPath);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing has been picked yet, so the click, or Enter through RegistAccelerator, is
            // ignored.
            if (selectedFilePath == string.Empty)
            {
                return;
            }

            if (isSave)
            {
                return;
            }

            // The filter text is read from the combo at nSelFilterIndex, which is in range because
            // listFilter and comboFilter were filled together. IsCovered is passed as false, and
            // setting DialogResult closes the modal form.
            returnResult = new ListFileDialogResult(comboFilter.Items[nSelFilterIndex].ToString(), selectedFilePath, Path.GetFileName(selectedFilePath), nSelFilterIndex, false);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region 消息响应
        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            // Any edit re-runs the selection check; the typed text itself is not read.
            GetCurrentSelect();
        }

        private void ListViewFile_ItemActivate(object sender, EventArgs e)
        {
            // With Activation set to OneClick, a single click activates an item.
            GetCurrentSelect();
        }
        #endregion
        #endregion



        protected override void RegistAccelerator()
        {
            // Enter and Escape reach the same handlers as the two buttons.
            AddKey(btnOK, Keys.Enter, new EventHandler(btnOK_Click));
            AddKey(btnCancel, Keys.Escape, new EventHandler(btnCancel_Click));
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyListFileDialog));
            imageList1 = new System.Windows.Forms.ImageList();
            tbFileName = new System.Windows.Forms.TextBox();
            comboFilter = new System.Windows.Forms.ComboBox();
            btnTitle = new QUADATIA.UI.Controls.ImageButton();
            cbDrivers = new System.Windows.Forms.ComboBox();
            btnDesktop = new QUADATIA.UI.Controls.ImageButton();
            btnPointLib = new QUADATIA.UI.Controls.ImageButton();
            ListViewFile = new System.Windows.Forms.ListView();
            Txt_Tips = new System.Windows.Forms.TextBox();
            panelEx1 = new QUADATIA.UI.Controls.PanelEx(this.components);
            lableCaption = new System.Windows.Forms.Label();
            btnOK = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            btnCancel = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            resources.ApplyResources(imageList1, "imageList1");
            // 
            // tbFileName
            // 
            resources.ApplyResources(tbFileName, "tbFileName");
            tbFileName.Name = "tbFileName";
            tbFileName.TextChanged += new System.EventHandler(this.tbFileName_TextChanged);
            // 
            // comboFilter
            // 
            resources.ApplyResources(comboFilter, "comboFilter");
            comboFilter.Name = "comboFilter";
            comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // btnTitle
            // 
            resources.ApplyResources(btnTitle, "btnTitle");
            this.btnTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            btnTitle.BorderColor = System.Drawing.Color.Black;
            btnTitle.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.PUSHED_BORDER_QUIT;
            btnTitle.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.RECTANGLE;
            btnTitle.ChangeCheckWhenClick = true;
            btnTitle.Checked = false;
            btnTitle.DrawFocusLine = false;
            this.btnTitle.ForeColor = System.Drawing.Color.White;
            btnTitle.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CENTER;
            btnTitle.ImageDisabled = null;
            btnTitle.ImageEnabled = null;
            btnTitle.ImageSize = new System.Drawing.Size(0, 0);
            btnTitle.IsCheckButton = false;
            btnTitle.MoveText = false;
            this.btnTitle.Name = "btnTitle";
            btnTitle.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            btnTitle.Space = 2;
            this.btnTitle.Tag = "";
            btnTitle.TransparenceImage = false;
            // 
            // cbDrivers
            // 
            resources.ApplyResources(cbDrivers, "cbDrivers");
            cbDrivers.Name = "cbDrivers";
            // 
            // btnDesktop
            // 
            resources.ApplyResources(btnDesktop, "btnDesktop");
            this.btnDesktop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnDesktop.BorderColor = System.Drawing.Color.Black;
            btnDesktop.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BORDER;
            btnDesktop.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ELLIPSE;
            btnDesktop.ChangeCheckWhenClick = true;
            btnDesktop.Checked = false;
            btnDesktop.DrawFocusLine = false;
            btnDesktop.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CENTER;
            btnDesktop.ImageDisabled = null;
            btnDesktop.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnDesktop.ImageEnabled")));
            btnDesktop.ImageSize = new System.Drawing.Size(20, 20);
            btnDesktop.IsCheckButton = false;
            btnDesktop.MoveText = true;
            this.btnDesktop.Name = "btnDesktop";
            btnDesktop.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            btnDesktop.Space = 0;
            this.btnDesktop.Tag = "";
            btnDesktop.TransparenceImage = true;
            // 
            // btnPointLib
            // 
            resources.ApplyResources(btnPointLib, "btnPointLib");
            this.btnPointLib.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            btnPointLib.BorderColor = System.Drawing.Color.Black;
            btnPointLib.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.BORDER;
            btnPointLib.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.ELLIPSE;
            btnPointLib.ChangeCheckWhenClick = true;
            btnPointLib.Checked = false;
            btnPointLib.DrawFocusLine = false;
            btnPointLib.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.CENTER;
            btnPointLib.ImageDisabled = null;
            btnPointLib.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnPointLib.ImageEnabled")));
            btnPointLib.ImageSize = new System.Drawing.Size(20, 20);
            btnPointLib.IsCheckButton = false;
            btnPointLib.MoveText = true;
            this.btnPointLib.Name = "btnPointLib";
            btnPointLib.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            btnPointLib.Space = 0;
            this.btnPointLib.Tag = "";
            btnPointLib.TransparenceImage = true;
            // 
            // ListViewFile
            // 
            this.ListViewFile.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(ListViewFile, "ListViewFile");
            this.ListViewFile.LargeImageList = this.imageList1;
            this.ListViewFile.Name = "ListViewFile";
            this.ListViewFile.SmallImageList = this.imageList1;
            this.ListViewFile.View = System.Windows.Forms.View.List;
            this.ListViewFile.ItemActivate += new System.EventHandler(this.ListViewFile_ItemActivate);
            // 
            // Txt_Tips
            // 
            resources.ApplyResources(Txt_Tips, "Txt_Tips");
            Txt_Tips.Name = "Txt_Tips";
            Txt_Tips.ReadOnly = true;
            // 
            // panelEx1
            // 
            resources.ApplyResources(panelEx1, "panelEx1");
            panelEx1.BoardColor = System.Drawing.Color.Black;
            panelEx1.BoardLine = false;
            panelEx1.Controls.Add(lableCaption);
            panelEx1.Controls.Add(btnOK);
            panelEx1.Controls.Add(btnCancel);
            panelEx1.Name = "panelEx1";
            // 
            // lableCaption
            // 
            resources.ApplyResources(lableCaption, "lableCaption");
            lableCaption.Name = "lableCaption";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.AsSwitch = false;
            btnOK.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnOK.ButtonBackground")));
            btnOK.ButtonBorder = true;
            btnOK.ButtonBorderColor = System.Drawing.Color.Black;
            btnOK.ButtonBorderPressedColor = System.Drawing.Color.White;
            btnOK.ButtonBorderWidth = 1;
            btnOK.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btnOK.ButtonTransparanceBackground = true;
            btnOK.Checked = false;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            btnOK.FlatApperance = false;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AsSwitch = false;
            btnCancel.ButtonBackground = ((System.Drawing.Image)(resources.GetObject("btnCancel.ButtonBackground")));
            btnCancel.ButtonBorder = true;
            btnCancel.ButtonBorderColor = System.Drawing.Color.Black;
            btnCancel.ButtonBorderPressedColor = System.Drawing.Color.White;
            btnCancel.ButtonBorderWidth = 1;
            btnCancel.ButtonPressedColor = System.Drawing.Color.LightBlue;
            btnCancel.ButtonTransparanceBackground = true;
            btnCancel.Checked = false;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            btnCancel.FlatApperance = false;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MyListFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(ListViewFile);
            this.Controls.Add(Txt_Tips);
            this.Controls.Add(panelEx1);
            this.Controls.Add(comboFilter);
            this.Controls.Add(tbFileName);
            this.Controls.Add(btnTitle);
            this.Controls.Add(btnDesktop);
            this.Controls.Add(btnPointLib);
            this.Controls.Add(cbDrivers);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyListFileDialog";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.ComboBox comboFilter;
        private QUADATIA.UI.Controls.ImageButton btnTitle;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ComboBox cbDrivers;
        private QUADATIA.UI.Controls.ImageButton btnDesktop;
        private QUADATIA.UI.Controls.ImageButton btnPointLib;
        private System.Windows.Forms.ListView ListViewFile;
        private System.Windows.Forms.TextBox Txt_Tips;
        private QUADATIA.UI.Controls.PanelEx panelEx1;
        private System.Windows.Forms.Label lableCaption;
        public QUADATIA.UI.Controls.QUADATIAButton btnOK;
        public QUADATIA.UI.Controls.QUADATIAButton btnCancel;
        #endregion

    }

    /// <summary>
    /// Plain result holder. The parameterless form leaves the strings null, the index 0 and
    /// IsCovered false until btnOK_Click or Release fills it in.
    /// </summary>
    public class ListFileDialogResult
    {
        public string SelectedFilterText;
        public string SelectedFileFullPath;
        public string SelectedFileName;
        public int SelectedFilterIndex;
        public bool IsCovered;
        public ListFileDialogResult()
        {

        }
        public ListFileDialogResult(string ft, string ffp, string fn, int sfi, bool ic)
        {
            SelectedFilterText = ft;
            SelectedFileFullPath = ffp;
            SelectedFileName = fn;
            SelectedFilterIndex = sfi;
            IsCovered = ic;
        }
    }
}
