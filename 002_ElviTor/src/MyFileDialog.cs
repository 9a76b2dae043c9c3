/*
 * Shows a borderless open-or-save file dialog. Its folder tree is rooted at a drive or folder and
 * is filled lazily, one level at a time, as nodes expand. Initialize runs InitDialog, which parses
 * the filter string into listFilter and the filter combo, builds the root node and walks down to
 * InitPath; expanding a node calls FillSubNodes, which lists subfolders plus the files matching
 * the selected pattern. Each selection or file-name edit recomputes selectedFilePath and whether
 * OK is enabled, and OK wraps that path in a FileDialogResult. Release appends the filter's
 * extension when it is missing and unhooks the device-change listener that Initialize added, while
 * each node's state lives in its Tag as one of three sentinel objects compared by reference.
 */
using System;
using System.Collections.Generic;
using static ElviTor.Document;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Text.RegularExpressions;
using System.ComponentModel;
using QUADATIA.Win32;
using System.Resources;
using ElviTor.Properties;
using QUADATIA.UI.Controls;

namespace ElviTor
{
    /// <summary>
    /// IsSave, InitPath, Filter, Caption and TvEnable are read during Initialize, so they take
    /// effect only when set before it runs; InitDialog's guard keeps later calls from rebuilding
    /// the tree.
    /// </summary>
    public class MyFileDialog : FormEx
    {
        #region 类变量
        /// <summary>
        /// Starting folder that InitDialog walks to after turning forward slashes into backslashes;
        /// if it names a missing folder, the deepest node that matched stays selected.
        /// </summary>
        private string initPath = EnvironmentSet.PointLibraryPath;
        /// <summary>
        /// Parsed once by ParseFilterString; each entry needs the "Caption (*.ext)|pattern" shape,
        /// and text not in that shape yields no entry.
        /// </summary>
        private string filter = "XML文件 (*.xml)|*.xml|TXT文件 (*.txt)|*.txt|RTF文件 (*.rtf)|*.rtf|所有文件 (*.*)|*.*";

        /// <summary>
        /// Pairs a search pattern such as "*.xml" with the caption shown in the combo; the
        /// constructor takes the pattern first and the caption second.
        /// </summary>
        class FileDialogFilter
        {
            public string Caption = string.Empty;
            public string Filter = string.Empty;
            public FileDialogFilter(string f, string c)
            {
                this.Caption = c;
                this.Filter = f;
            }
        }

        /// <summary>
        /// Kept in step with comboFilter's items, one entry per item at the same index, so
        /// nSelFilterIndex indexes both.
        /// </summary>
        List<FileDialogFilter> listFilter = new List<FileDialogFilter>();
        /// <summary>
        /// Sentinels stored in TreeNode.Tag and compared by reference: tagFile marks a file node,
        /// tagDirInit a folder to be listed on its next expand, tagDirFillColplete a folder whose
        /// children have been listed.
        /// </summary>
        object tagFile = new object();
        object tagDirInit = new object();
        object tagDirFillColplete = new object();
        /// <summary>
        /// Path the OK button acts on; set by GetCurrentSelect and extended with the filter's
        /// extension by Release.
        /// </summary>
        string selectedFilePath = string.Empty;
        /// <summary>
        /// Starts as an empty result, so a dialog closed without OK reports this default unless
        /// Release sets its path.
        /// </summary>
        FileDialogResult returnResult = new FileDialogResult();
        /// <summary>
        /// Set by InitDialog so the tree and filter list are built once per dialog.
        /// </summary>
        bool isInited = false;
        #endregion
        #region 控件
        private System.ComponentModel.IContainer components = null;
        private TreeView treeFolder;
        private ImageButton btnOK;
        private ImageButton btnCancel;
        private TextBox tbFileName;
        private ComboBox comboFilter;
        private ImageButton btnTitle;
        private ImageList imageList1;
        private ComboBox cbDrivers;
        private ImageButton btnDesktop;
        private ImageButton btnPointLib;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their localized layout and images from the form's
        /// resources, and wires the tree, combo, text box and button events to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyFileDialog));
            this.treeFolder = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.btnOK = new QUADATIA.UI.Controls.ImageButton();
            this.btnCancel = new QUADATIA.UI.Controls.ImageButton();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.btnTitle = new QUADATIA.UI.Controls.ImageButton();
            this.cbDrivers = new System.Windows.Forms.ComboBox();
            this.btnDesktop = new QUADATIA.UI.Controls.ImageButton();
            this.btnPointLib = new QUADATIA.UI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // treeFolder
            // 
            resources.ApplyResources(this.treeFolder, "treeFolder");
            this.treeFolder.ImageList = this.imageList1;
            this.treeFolder.Name = "treeFolder";
            this.treeFolder.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFolder_BeforeExpand);
            this.treeFolder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolder_AfterSelect);
            // 
            // imageList1
            // 
            resources.ApplyResources(this.imageList1, "imageList1");
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnOK.BorderColor = System.Drawing.Color.Black;
            this.btnOK.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnOK.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Standard;
            this.btnOK.ChangeCheckWhenClick = true;
            this.btnOK.Checked = false;
            this.btnOK.DrawFocusLine = false;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnOK.ImageDisabled = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.ImageDisabled")));
            this.btnOK.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnOK.ImageEnabled")));
            this.btnOK.ImageSize = new System.Drawing.Size(20, 20);
            this.btnOK.IsCheckButton = false;
            this.btnOK.MoveText = true;
            this.btnOK.Name = "btnOK";
            this.btnOK.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnOK.Space = 2;
            this.btnOK.Tag = "01";
            this.btnOK.TransparenceImage = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnCancel.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Standard;
            this.btnCancel.ChangeCheckWhenClick = true;
            this.btnCancel.Checked = false;
            this.btnCancel.DrawFocusLine = false;
            this.btnCancel.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnCancel.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnCancel.ImageEnabled")));
            this.btnCancel.ImageSize = new System.Drawing.Size(20, 20);
            this.btnCancel.IsCheckButton = false;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.MoveText = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnCancel.Space = 2;
            this.btnCancel.Tag = "02";
            this.btnCancel.TransparenceImage = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbFileName
            // 
            resources.ApplyResources(this.tbFileName, "tbFileName");
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.TextChanged += new System.EventHandler(this.tbFileName_TextChanged);
            // 
            // comboFilter
            // 
            resources.ApplyResources(this.comboFilter, "comboFilter");
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // btnTitle
            // 
            this.btnTitle.BackColor = System.Drawing.Color.FromArgb(0, 128, 255);
            this.btnTitle.BorderColor = System.Drawing.Color.Black;
            this.btnTitle.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.NoBorder;
            this.btnTitle.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Flat;
            this.btnTitle.ChangeCheckWhenClick = true;
            this.btnTitle.Checked = false;
            this.btnTitle.DrawFocusLine = false;
            resources.ApplyResources(this.btnTitle, "btnTitle");
            this.btnTitle.ForeColor = System.Drawing.Color.White;
            this.btnTitle.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnTitle.ImageSize = new System.Drawing.Size(0, 0);
            this.btnTitle.IsCheckButton = false;
            this.btnTitle.MoveText = false;
            this.btnTitle.Name = "btnTitle";
            this.btnTitle.PressedColorForSingleBorder = System.Drawing.Color.FromArgb(0, 128, 255);
            this.btnTitle.Space = 2;
            this.btnTitle.Tag = "03";
            this.btnTitle.TransparenceImage = false;
            // 
            // cbDrivers
            // 
            resources.ApplyResources(this.cbDrivers, "cbDrivers");
            this.cbDrivers.Name = "cbDrivers";
            this.cbDrivers.SelectedIndexChanged += new System.EventHandler(this.cbDrivers_SelectedIndexChanged);
            // 
            // btnDesktop
            // 
            this.btnDesktop.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnDesktop.BorderColor = System.Drawing.Color.Black;
            this.btnDesktop.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnDesktop.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Standard;
            this.btnDesktop.ChangeCheckWhenClick = true;
            this.btnDesktop.Checked = false;
            this.btnDesktop.DrawFocusLine = false;
            this.btnDesktop.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnDesktop.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnDesktop.ImageEnabled")));
            this.btnDesktop.ImageSize = new System.Drawing.Size(20, 20);
            this.btnDesktop.IsCheckButton = false;
            resources.ApplyResources(this.btnDesktop, "btnDesktop");
            this.btnDesktop.MoveText = true;
            this.btnDesktop.Name = "btnDesktop";
            this.btnDesktop.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnDesktop.Space = 0;
            this.btnDesktop.Tag = "04";
            this.btnDesktop.TransparenceImage = true;
            this.btnDesktop.Click += new System.EventHandler(this.btnDesktop_Click);
            // 
            // btnPointLib
            // 
            this.btnPointLib.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnPointLib.BorderColor = System.Drawing.Color.Black;
            this.btnPointLib.BorderStyle = QUADATIA.UI.Controls.ImageButton.BorderStyleType.Single;
            this.btnPointLib.ButtonStyle = QUADATIA.UI.Controls.ImageButton.ButtonStyleType.Standard;
            this.btnPointLib.ChangeCheckWhenClick = true;
            this.btnPointLib.Checked = false;
            this.btnPointLib.DrawFocusLine = false;
            this.btnPointLib.ImageAlign = QUADATIA.UI.Controls.ImageButton.Align.Left;
            this.btnPointLib.ImageEnabled = ((System.Drawing.Bitmap)(resources.GetObject("btnPointLib.ImageEnabled")));
            this.btnPointLib.ImageSize = new System.Drawing.Size(20, 20);
            this.btnPointLib.IsCheckButton = false;
            resources.ApplyResources(this.btnPointLib, "btnPointLib");
            this.btnPointLib.MoveText = true;
            this.btnPointLib.Name = "btnPointLib";
            this.btnPointLib.PressedColorForSingleBorder = System.Drawing.Color.LightCyan;
            this.btnPointLib.Space = 0;
            this.btnPointLib.Tag = "05";
            this.btnPointLib.TransparenceImage = true;
            this.btnPointLib.Click += new System.EventHandler(this.btnPointLib_Click);
            // 
            // MyFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnPointLib);
            this.Controls.Add(this.btnDesktop);
            this.Controls.Add(this.cbDrivers);
            this.Controls.Add(this.btnTitle);
            this.Controls.Add(this.comboFilter);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyFileDialog";
            this.ResumeLayout(false);
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Only builds the controls and stores b in Boss; the tree and filter list are built later,
        /// when Initialize runs InitDialog.
        /// </summary>
        public MyFileDialog(Control b)
        {
            InitializeComponent();
            this.Boss = b;
        }
        #endregion
        #region 成员变量
        public string InitPath
        {
            get { return initPath; }
            set { initPath = value; }
        }

        /// <summary>
        /// Kept in btnTitle's text; off Windows CE, Initialize copies it to the form's Text, so it
        /// must be set before that.
        /// </summary>
        public string Caption
        {
            get { return btnTitle.Text; }
            set { btnTitle.Text = value; }
        }

        /// <summary>
        /// Only replaces the raw string; it has no effect once InitDialog has parsed it.
        /// </summary>
        public string Filter
        {
            set { filter = value; }
        }

        bool isSave = false;
        public bool IsSave
        {
            get { return isSave; }
            set { isSave = value; }
        }

        /// <summary>
        /// Index into both listFilter and comboFilter; updated by the combo's selection handler.
        /// </summary>
        int nSelFilterIndex = 0;
        public int SelectedType
        {
            get { return nSelFilterIndex; }
        }

        /// <summary>
        /// Indexes listFilter, so reading it before ParseFilterString has added an entry throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string SelectedFilter
        {
            get { return listFilter[nSelFilterIndex].Filter; }
        }

        public string SelectedFilePath
        {
            get { return selectedFilePath; }
        }

        /// <summary>
        /// When false, Initialize disables the tree and, off Windows CE, the drive combo and both
        /// shortcut buttons.
        /// </summary>
        private bool _tvEnable = true;
        public bool TvEnable
        {
            get { return _tvEnable; }
            set { _tvEnable = value; }
        }

        public FileDialogResult MyResult
        {
            get
            {
                return this.returnResult;
            }
        }
        #endregion
        #region 成员函数
        /// <summary>
        /// InitDialog runs before the isSave check so the tree exists before its height changes; in
        /// open mode the hidden file-name box's space goes to the tree, stretched down to the box's
        /// bottom edge.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.InitDialog();
            if (isSave == false)
            {
                tbFileName.Visible = false;
                treeFolder.Height = tbFileName.Bottom - treeFolder.Top;
            }
            treeFolder.Focus();
            // On Windows CE the title button stands in for the form's caption and the drive and
            // shortcut controls are hidden; elsewhere the caption moves to the form's title bar.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                btnTitle.Visible = true;
                btnDesktop.Visible = false;
                btnPointLib.Visible = false; 
                cbDrivers.Visible = false;
            }
            else
            {
                this.Text = btnTitle.Text;
                btnTitle.Visible = false;
                cbDrivers.Visible = true;
                btnDesktop.Visible = true;
                btnPointLib.Visible = true;
                // Scans drive letters A to Z; 65 is 'A', so the paths run "A:\" to "Z:\". Linux has
                // no drive letters (and no kernel32): the tree's root stands alone there.
                for (int i = 0; i < 26 && Environment.OSVersion.Platform != PlatformID.Unix; i++)
                {
                    char c = (char)(i + 65);
                    string path = c + @":\";
                    int iDT = GetDriveType(path);
                    // Drives reporting any other type code are left out of the combo.
                    if (iDT == DRIVE_FIXED || iDT == DRIVE_REMOVABLE)
                    {
                        cbDrivers.Items.Add(path);
                    }
                    // The combo is pointed at the drive whose text equals the tree root's, e.g.
                    // "C:\", with its handler detached so the tree is not rebuilt; a root not in
                    // the list gives index -1, which clears the selection.
                    cbDrivers.SelectedIndexChanged -= new EventHandler(cbDrivers_SelectedIndexChanged);
                    cbDrivers.SelectedIndex = cbDrivers.Items.IndexOf(treeFolder.Nodes[0].Text);
                    cbDrivers.SelectedIndexChanged += new EventHandler(cbDrivers_SelectedIndexChanged);
                }

                // Hooks the window messages routed through the shared filter so drives plugged in
                // or removed update the combo; Release removes the same handler.
                QUADATIA.StaticMethod.MessageFilterManager.AllMessageFilter += new Win32API.WndProc(MyFileDialog_GetNewMessage);
            }

            if (!TvEnable)
            {
                treeFolder.Enabled = false;
                if (Environment.OSVersion.Platform != PlatformID.WinCE)
                {
                    cbDrivers.Enabled = false;
                    btnDesktop.Enabled = false;
                    btnPointLib.Enabled = false;
                }
            }

        }

        /// <summary>
        /// On any of the three message values it rescans A: to Z:, adds newly present fixed or
        /// removable drives and removes listed drives that no longer report those types, leaving
        /// the tree untouched; it returns 0 for every message.
        /// </summary>
        int MyFileDialog_GetNewMessage(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            const int WM_DEVICECHANGE = 0x0219;
            const int WM_DEVICEARRVIAL = 0x8000;
            const int WM_DEVICEMOVECOMPLETE = 0x8004;

            switch (msg)
            {
                case WM_DEVICECHANGE:
                case WM_DEVICEARRVIAL:
                case WM_DEVICEMOVECOMPLETE:
                    for (int i = 0; i < 26; i++)
                    {
                        char c = (char)(i + 65);
                        string path = c + @":\";
                        int iDT = GetDriveType(path);
                        int iTmp = this.cbDrivers.Items.IndexOf(path);
                        if (iDT == DRIVE_FIXED || iDT == DRIVE_REMOVABLE)
                        {
                            if (iTmp == -1)
                            {
                                cbDrivers.Items.Add(path);
                                // Adding a drive can shift indexes, so the combo is re-pointed at
                                // the tree root's drive with the handler detached, as in
                                // Initialize.
                                cbDrivers.SelectedIndexChanged -= new EventHandler(cbDrivers_SelectedIndexChanged);
                                cbDrivers.SelectedIndex = cbDrivers.Items.IndexOf(treeFolder.Nodes[0].Text);
                                cbDrivers.SelectedIndexChanged += new EventHandler(cbDrivers_SelectedIndexChanged);
                            }
                        }
                        else
                        {
                            if (iTmp != -1)
                            {
                                cbDrivers.Items.RemoveAt(iTmp);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// With "*.*" the result takes the path as is; otherwise a missing extension is appended,
        /// taken from the pattern minus its star, e.g. "C:\Data\a" with "*.xml" becomes
        /// "C:\Data\a.xml". A path already ending in the extension leaves the result's path
        /// unchanged.
        /// </summary>
        protected override void Release()
        {
            if (this.SelectedFilter == "*.*")
            {
                returnResult.SelectedFileFullPath = this.SelectedFilePath;
            }
            else
            {
                if (this.selectedFilePath.EndsWith(this.SelectedFilter.Substring(1), StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    this.selectedFilePath += this.SelectedFilter.Substring(1);
                    returnResult.SelectedFileFullPath = this.selectedFilePath;
                }
            }

            // A new delegate over the same method and target compares equal to the one added in
            // Initialize, so this removal finds it.
            QUADATIA.StaticMethod.MessageFilterManager.AllMessageFilter -= new Win32API.WndProc(MyFileDialog_GetNewMessage);
            base.Release();
        }

        void ParseFilterString()
        {
            // Each entry is read from text shaped "Caption (*.ext)|": a space before the
            // parenthesis and a bar after it are required, and the pattern after the bar is never
            // read (a caption holds no bar, so it is passed over). For example, "Text (*.txt)|*.txt|"
            // gives caption "Text" and search pattern "*.txt".
            MatchCollection mc = Regex.Matches(filter, @"(?<Caption>[^|]+?) \((?<Filter>\*\..+?)\)\|");
            if (mc.Count > 0)
            {
                FileDialogFilter f;
                foreach (Match ma in mc)
                {
                    f = new FileDialogFilter(ma.Groups["Filter"].Value, ma.Groups["Caption"].Value);
                    listFilter.Add(f);
                    comboFilter.Items.Add(f.Caption);
                }
            }
            else
            {
                // With no well-formed entry the list falls back to one catch-all pattern, so
                // listFilter is not empty after parsing.
                FileDialogFilter f = new FileDialogFilter("*.*", "All Files (*.*)");
                listFilter.Add(f);
                comboFilter.Items.Add(f.Caption);
            }
            if (comboFilter.Items.Count > 0)
            {
                // Selecting index 0 raises comboFilter_SelectedIndexChanged; InitDialog parses
                // before adding the root, so the tree is still empty and no refresh runs yet.
                comboFilter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Asks the shell for the path's icon, draws it onto a white bitmap sized to imageList1,
        /// appends it and returns the new image's index; each call adds a new image, even for a
        /// path drawn before.
        /// </summary>
        private int AppendIcon(string path)
        {
            Win32API.FileInfomation fi = new Win32API.FileInfomation();
            Win32API.GetFileInfo(path, Win32API.FILE_ATTRIBUTE_NORMAL, ref fi, Marshal.SizeOf(fi), 0x103);
          
            Bitmap iconImage = new Bitmap(imageList1.ImageSize.Width, imageList1.ImageSize.Height);
            using (Graphics g = Graphics.FromImage(iconImage))
            {
                g.Clear(Color.White);

                IntPtr hDc = g.GetHdc();
                Win32API.DrawIconEx(hDc, 0, 0, fi.hIcon, imageList1.ImageSize.Width, imageList1.ImageSize.Height, 0, 0, (int)QUADATIA.Win32.Win32API.DI_NORMAL);

                g.ReleaseHdc(hDc);
            }
            imageList1.Images.Add(iconImage);
            return imageList1.Images.Count - 1;
        }

        /// <summary>
        /// Lists one folder level under nodeParent, replacing any placeholder child. File nodes and
        /// folders already listed are left alone, and the Tag is set before listing so later
        /// BeforeExpand events for the node do no work.
        /// </summary>
        void FillSubNodes(TreeNode nodeParent)
        {
            if (nodeParent.Tag == tagFile || nodeParent.Tag == tagDirFillColplete)
            {
                return;
            }
            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            nodeParent.Tag = tagDirFillColplete;
            nodeParent.Nodes.Clear();
            DirectoryInfo di = new DirectoryInfo(this.GetSafeFullPath(nodeParent));
            DirectoryInfo[] subs;
            FileInfo[] fis;
            try
            {
                subs = di.GetDirectories();
                // Only files matching the selected pattern are listed; a later filter change is
                // handled by RefreshFiles.
                fis = di.GetFiles(this.SelectedFilter);
            }
            catch (Exception)
            {
                // A drive with no media or a folder that cannot be read lists nothing and is not
                // marked filled, so a filter change passes it by and the next fill tries again.
                nodeParent.Tag = tagDirInit;
                Cursor.Current = Cursors.Default;
                this.ResumeLayout();
                return;
            }
            Array.Sort(subs, new DirectoryInfoCompare());
            Array.Sort(fis, new FileInfoCompare());
            TreeNode tn;
            foreach (DirectoryInfo d in subs)
            {
                // Folders with the System attribute are hidden; files are not checked for it.
                if ((d.Attributes & FileAttributes.System) == 0)
                {
                    tn = new TreeNode(d.Name);
                    tn.ImageIndex = tn.SelectedImageIndex = this.AppendIcon(d.FullName);
                    tn.Tag = tagDirInit;
                    // The placeholder is the first file or folder of any type, ignoring the
                    // filter. It only makes the expand mark appear, so a folder can show the mark
                    // and then open empty. A subfolder that cannot be read gets no mark.
                    try
                    {
                        if (d.GetFiles().Length > 0)
                        {
                            tn.Nodes.Add(d.GetFiles()[0].Name);
                        }
                        else if (d.GetDirectories().Length > 0)
                        {
                            tn.Nodes.Add(d.GetDirectories()[0].Name);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    nodeParent.Nodes.Add(tn);
                }
            }

            TreeNode tnF;
            foreach (FileInfo f in fis)
            {
                tnF = new TreeNode(f.Name);
                tnF.ImageIndex = tnF.SelectedImageIndex = this.AppendIcon(f.FullName);
                tnF.Tag = tagFile;
                nodeParent.Nodes.Add(tnF);
            }
            Cursor.Current = Cursors.Default;
            this.ResumeLayout();
        }

        /// <summary>
        /// Brings tn's file nodes in line with the current filter: file nodes whose file no longer
        /// matches on disk are removed, and newly matching files are appended after the existing
        /// children rather than in sorted place. It recurses into filled folders that are expanded
        /// or empty, and a filled, collapsed folder with children is reset to tagDirInit so its
        /// next expand lists it afresh.
        /// </summary>
        void RefreshFiles(TreeNode tn)
        {
            Cursor.Current = Cursors.WaitCursor;
            DirectoryInfo di = new DirectoryInfo(this.GetSafeFullPath(tn));
            FileInfo[] fs = di.GetFiles(this.SelectedFilter);
            Array.Sort(fs, new FileInfoCompare());
            List<TreeNode> lstFNode = new List<TreeNode>();
            List<FileInfo> tmpList = new List<FileInfo>();
            tmpList.AddRange(fs);
            bool needRemove = false;
            foreach (TreeNode n in tn.Nodes)
            {
                if (n.Tag == tagDirFillColplete)
                {
                    if (n.IsExpanded)
                    {
                        RefreshFiles(n);
                    }
                    else if (n.Nodes.Count == 0)
                    {
                        // An empty filled folder may have gained matching files, so after
                        // refreshing it is expanded, selected and scrolled into view.
                        RefreshFiles(n);
                        n.Expand();
                        treeFolder.SelectedNode = n;
                        n.EnsureVisible();
                    }
                    else
                    {
                        n.Tag = tagDirInit;
                    }
                }
                else if (n.Tag == tagFile)
                {
                    needRemove = false;
                    foreach (FileInfo f in fs)
                    {
                        // Paths are compared ignoring case; a match drops the file from tmpList so
                        // it is not added a second time.
                        if (string.Compare(f.FullName, this.GetSafeFullPath(n), true) == 0)
                        {
                            tmpList.Remove(f);
                            needRemove = true;
                            break;
                        }
                    }
                    if (!needRemove)
                    {
                        lstFNode.Add(n);
                    }
                }
            }
            // Removal waits until the loop over tn.Nodes ends, since removing a node inside that
            // loop would change the collection being enumerated.
            foreach (TreeNode n in lstFNode)
            {
                n.Remove();
            }
            TreeNode tnF;
            foreach (FileInfo f in tmpList)
            {
                tnF = new TreeNode(f.Name);
                tnF.ImageIndex = tnF.SelectedImageIndex = this.AppendIcon(f.FullName);
                tnF.Tag = tagFile;
                tn.Nodes.Add(tnF);
            }
            Cursor.Current = Cursors.Default;
            treeFolder.Focus();
        }

        /// <summary>
        /// Walks path segments down the tree, one level per call. A node whose text, minus a
        /// trailing separator, equals the first segment is expanded (filling it through
        /// BeforeExpand) and selected, and the rest is searched among its children. The comparison
        /// is case-sensitive, the walk stops silently at the first unmatched segment with the last
        /// match selected, and the list is consumed as it goes.
        /// </summary>
        void SelectPath(List<string> p, TreeNodeCollection tc)
        {
          
            // Callers pass the result of Split, which has at least one element, and recursion runs
            // only while elements remain, so p[0] exists.
            string s = p[0];
            TreeNode tn = null;

            foreach (TreeNode n in tc)
            {
                // Trimming lets a root such as "C:\" match "C:", the first segment of
                // "C:\Data\Lib" split on backslashes.
                string nText = n.Text.TrimEnd(Path.DirectorySeparatorChar);
                if (nText == s)
                {
                    n.Expand();
                    tn = n;
                    break;
                }
            }

            if (tn == null)
            {
                return;
            }
            this.treeFolder.SelectedNode = tn;
            treeFolder.SelectedNode.EnsureVisible();
            p.RemoveAt(0);
            if (p.Count > 0)
            {
                this.SelectPath(p, tn.Nodes);
            }
            treeFolder.Focus();
        }
        /// <summary>
        /// Filters are parsed before the root exists; then the root, the current drive's root from
        /// GetFullPath of "\" such as "C:\", is added and filled, and initPath is walked to select
        /// the start folder.
        /// </summary>
        public void InitDialog()
        {
            if (this.isInited)
            {
                return;
            }
            this.isInited = true;
            this.ParseFilterString();
            this.treeFolder.SuspendLayout();
            TreeNode tn = new TreeNode(Path.GetFullPath(@"\"));
            tn.ImageIndex = tn.SelectedImageIndex = this.AppendIcon(tn.Text);
            tn.Tag = tagDirInit;
            this.treeFolder.Nodes.Add(tn);
            this.FillSubNodes(tn);
            List<string> p = new List<string>();
            // On Linux the program's folder has '/' and ends in one ("/bin/\Projects"): levels part at one '\'.
            p.AddRange(initPath.Replace('/', '\\').Replace(@"\\", @"\").Split('\\'));
            this.SelectPath(p, treeFolder.Nodes);
            this.treeFolder.ResumeLayout();
        }

        /// <summary>
        /// Sets selectedFilePath and the OK button from the tree selection and file name. Open mode
        /// accepts only a file node; a folder disables OK and leaves the path as it was. Save mode
        /// joins a folder (the selected folder, or the selected file's folder) with the typed name,
        /// e.g. "C:\Data" and "out" give "C:\Data\out".
        /// </summary>
        void GetCurrentSelect()
        {
            if (this.treeFolder.SelectedNode == null)
            {
                btnOK.Enabled = false;
                return;
            }
            if (isSave)
            {
                // With no name typed, a selected file yields just its folder;
                // treeFolder_AfterSelect then copies the file's name into the box, and the
                // TextChanged handler calls back here to build the full file path.
                if (tbFileName.Text == string.Empty)
                {
                    if (treeFolder.SelectedNode.Tag == tagFile)
                    {
                        selectedFilePath = Path.GetDirectoryName(GetSafeFullPath(treeFolder.SelectedNode));
                        btnOK.Enabled = true;
                    }
                    else
                    {
                        selectedFilePath = string.Empty;
                        btnOK.Enabled = false;
                    }
                    return;
                }
                if (treeFolder.SelectedNode.Tag == tagFile)
                {
                    selectedFilePath = Path.GetDirectoryName(GetSafeFullPath(treeFolder.SelectedNode)) + @"\" + tbFileName.Text;
                    btnOK.Enabled = true;
                }
                else
                {
                    selectedFilePath = GetSafeFullPath(treeFolder.SelectedNode) + @"\" + tbFileName.Text;
                    btnOK.Enabled = true;
                }
            }
            else
            {
                if (treeFolder.SelectedNode.Tag == tagFile)
                {
                    selectedFilePath = GetSafeFullPath(treeFolder.SelectedNode);
                    btnOK.Enabled = true;
                }
                else
                {
                    btnOK.Enabled = false;
                }
            }
        }
        #endregion
        #region 其  他

        string GetSafeFullPath(TreeNode tn)
        {
            // FullPath joins the root text "C:\" and the children with a backslash, giving
            // "C:\\Data\a.xml"; collapsing the double backslash gives "C:\Data\a.xml". This relies
            // on the tree's path separator being a backslash. A root of "/" (Linux) gives "/\tmp",
            // collapsed the same way to "/tmp".
            return tn.FullPath.Replace(@"\\", @"\").Replace(@"/\", "/");
        }
        #endregion Regist
        #region 事件
        /// <summary>
        /// Rebuilds the tree with the chosen drive as root, lists its first level and expands it;
        /// images made for the old nodes stay in imageList1.
        /// </summary>
        private void cbDrivers_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.treeFolder.SuspendLayout();
            {
                this.treeFolder.Nodes.Clear();
                TreeNode tn = new TreeNode(cbDrivers.Text);
                tn.ImageIndex = tn.SelectedImageIndex = this.AppendIcon(tn.Text);
                tn.Tag = tagDirInit;
                this.treeFolder.Nodes.Add(tn);
                this.FillSubNodes(tn);
                this.treeFolder.Nodes[0].Expand();
            }
            this.treeFolder.ResumeLayout();
        }

        /// <summary>
        /// Gets the desktop folder's path from the shell. If the tree is rooted elsewhere it is
        /// rebuilt at that path's drive root, with the combo moved silently so its handler does not
        /// rebuild again; the path's segments are then walked to select the folder.
        /// </summary>
        private void btnDesktop_Click(object sender, EventArgs e)
        {
            IntPtr pidl = ShellNotifications.GetPidlFromFolderID(IntPtr.Zero, ShellNotifications.CSIDL.CSIDL_DESKTOPDIRECTORY);
            string path = ShellNotifications.GetPathFromPidl(pidl);
            string root = Path.GetPathRoot(path);
            this.treeFolder.SuspendLayout();
            {
                if (this.treeFolder.Nodes[0].Text != root)
                {
                    cbDrivers.SelectedIndexChanged -= new EventHandler(cbDrivers_SelectedIndexChanged);
                    this.cbDrivers.SelectedIndex = this.cbDrivers.Items.IndexOf(root);
                    cbDrivers.SelectedIndexChanged += new EventHandler(cbDrivers_SelectedIndexChanged);
                    {
                        this.treeFolder.Nodes.Clear();
                        TreeNode tn = new TreeNode(root);
                        tn.ImageIndex = tn.SelectedImageIndex = this.AppendIcon(tn.Text);
                        tn.Tag = tagDirInit;
                        this.treeFolder.Nodes.Add(tn);
                        this.FillSubNodes(tn);
                    }
                }
                List<string> p = new List<string>();
                p.AddRange(path.Split('\\'));
                this.SelectPath(p, this.treeFolder.Nodes);
            }
            this.treeFolder.ResumeLayout();
            this.treeFolder.Focus();
        }

        /// <summary>
        /// Roots the tree at the Bds folder under the current working directory, then walks
        /// initPath's segments from that root. The combo is set with its handler detached; a folder
        /// that is not a listed drive gives index -1 and clears its selection.
        /// </summary>
        private void btnPointLib_Click(object sender, EventArgs e)
        {
            string path = Path.GetFullPath(@".\Bds");
            
            this.treeFolder.SuspendLayout();
            {
                if (this.treeFolder.Nodes[0].Text != path)
                {
                    cbDrivers.SelectedIndexChanged -= new EventHandler(cbDrivers_SelectedIndexChanged);
                    this.cbDrivers.SelectedIndex = this.cbDrivers.Items.IndexOf(path);
                    cbDrivers.SelectedIndexChanged += new EventHandler(cbDrivers_SelectedIndexChanged);
                    {
                        this.treeFolder.Nodes.Clear();
                        TreeNode tn = new TreeNode(path);
                        tn.ImageIndex = tn.SelectedImageIndex = this.AppendIcon(tn.Text);
                        tn.Tag = tagDirInit;
                        this.treeFolder.Nodes.Add(tn);
                        this.FillSubNodes(tn);
                    }
                }
                List<string> p = new List<string>();
                p.AddRange(initPath.Split('\\'));
                this.SelectPath(p, this.treeFolder.Nodes);
            }
            this.treeFolder.ResumeLayout();
            this.treeFolder.Focus();
        }

        /// <summary>
        /// Lists the node's children just before it opens; FillSubNodes returns early for nodes
        /// already listed.
        /// </summary>
        private void treeFolder_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            this.FillSubNodes(e.Node);
        }

        /// <summary>
        /// Recomputes the path first; copying a file's name into tbFileName then raises TextChanged
        /// when the text differs, which recomputes it again with that name.
        /// </summary>
        private void treeFolder_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.GetCurrentSelect();
            if (e.Node.Tag == tagFile)
            {
                this.tbFileName.Text = e.Node.Text;
            }
        }

        /// <summary>
        /// Records the new index before refreshing, because RefreshFiles and FillSubNodes read the
        /// pattern through SelectedFilter.
        /// </summary>
        private void comboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.nSelFilterIndex = comboFilter.SelectedIndex;
            if (treeFolder.Nodes.Count > 0)
            {
                RefreshFiles(treeFolder.Nodes[0]);
            }
        }

        /// <summary>
        /// An empty path does nothing, and in save mode answering No to the overwrite prompt leaves
        /// the dialog open. The result stores selectedFilePath without the appended extension,
        /// which Release adds later; the last constructor argument and IsCovered are true only when
        /// the user agreed to overwrite.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (selectedFilePath == string.Empty)
            {
                return;
            }
            if (isSave)
            {
                // The file checked is the one Release will give back, with the filter's extension.
                string path = this.SelectedFilePath;
                if (this.SelectedFilter != "*.*" && path.EndsWith(this.SelectedFilter.Substring(1), StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    path += this.SelectedFilter.Substring(1);
                }
                if (File.Exists(path))
                {
                    // The prompt's default is the second button, No, so pressing Enter at the
                    // prompt does not overwrite.
                    if (MessageBox.Show(ElviTor.Properties.Resources.MSG_FILE_EXIST_COVER + Path.GetFileName(path),
                        ElviTor.Properties.Resources.Msg_Title_Warning,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                        DialogResult.Yes)
                    {
                        this.returnResult = new FileDialogResult(this.comboFilter.Items[nSelFilterIndex].ToString(), this.selectedFilePath, Path.GetFileName(this.SelectedFilePath), this.nSelFilterIndex, true);
                        this.returnResult.IsCovered = true;
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    this.returnResult = new FileDialogResult(this.comboFilter.Items[nSelFilterIndex].ToString(), this.selectedFilePath, Path.GetFileName(this.SelectedFilePath), this.nSelFilterIndex, false);
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                this.returnResult = new FileDialogResult(this.comboFilter.Items[nSelFilterIndex].ToString(), this.selectedFilePath, Path.GetFileName(this.SelectedFilePath), this.nSelFilterIndex, false);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            this.GetCurrentSelect();
        }

        /// <summary>
        /// Enter and Escape act as OK and Cancel through the base form's key table.
        /// </summary>
        protected override void RegistAccelerator()
        {
            base.AddKey(btnOK, Keys.Return, new EventHandler(btnOK_Click));
            base.AddKey(btnCancel, Keys.Escape, new EventHandler(btnCancel_Click));
        }

        /// <summary>
        /// Delegates to MyListFileDialog; callers here compare the result with DRIVE_FIXED and
        /// DRIVE_REMOVABLE.
        /// </summary>
        public static int GetDriveType(string nDrive)
        {
            return MyListFileDialog.GetDriveType(nDrive);
        }

        /// <summary>
        /// The Windows drive-type codes for a removable and a fixed drive.
        /// </summary>
        public const int DRIVE_REMOVABLE = 2;
        public const int DRIVE_FIXED = 3;
        #endregion
    }
}
