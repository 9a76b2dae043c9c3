/*
 * Lists the projects under the project root and lets the user create, copy, open or delete them,
 * while showing free storage and the current project's counts and datum. New, copy and open first
 * save the current project. They then work through the shared Document.ProjectData and
 * Document.EnvironmentSet, and finish with UpdateControls, which rebuilds the labels and the list.
 * The New and copy handlers turn AcceleratorManager off while the shared MyInputBox dialog is up,
 * and turn it back on at each return after that point. The first refresh comes from Initialize,
 * which overrides the UserControlEx hook.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QUADATIA.Data;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using QUADATIA.Win32;

namespace ElviTor
{
    public class ProjectInfo : UserControlEx
    {
        /// <summary>
        /// Flipped on each ListViewPrj_ItemActivate call, so only every other activation event
        /// reaches buttonOpen_Click.
        /// </summary>
        public bool runOnce;

        public ProjectInfo()
        {
            InitializeComponent();
        }
        #region    控件
        /// <summary>
        /// Sizes, texts and positions come from the resource file through ApplyResources. The four
        /// buttons are created with components so Dispose frees them. The list is a header-less
        /// details view with one column, and every item shows the single icon in imageList1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectInfo));
            this.labelSystemInfo = new System.Windows.Forms.Label();
            this.ListViewPrj = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.buttonNew = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonNewAs = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonOpen = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.buttonDelete = new QUADATIA.UI.Controls.QUADATIAButton(this.components);
            this.borderedPanel1 = new QUADATIA.UI.Controls.BorderedPanel();
            this.lbDatum = new System.Windows.Forms.Label();
            this.lbKnwLibCount = new System.Windows.Forms.Label();
            this.lbStakeLibCount = new System.Windows.Forms.Label();
            this.lbStoreLibCount = new System.Windows.Forms.Label();
            this.borderedPanel2 = new QUADATIA.UI.Controls.BorderedPanel();
            this.borderedPanel1.SuspendLayout();
            this.borderedPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSystemInfo
            // 
            resources.ApplyResources(this.labelSystemInfo, "labelSystemInfo");
            this.labelSystemInfo.Name = "labelSystemInfo";
            // 
            // ListViewPrj
            // 
            this.ListViewPrj.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            resources.ApplyResources(this.ListViewPrj, "ListViewPrj");
            this.ListViewPrj.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.ListViewPrj.FullRowSelect = true;
            this.ListViewPrj.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListViewPrj.Name = "ListViewPrj";
            this.ListViewPrj.SmallImageList = this.imageList1;
            this.ListViewPrj.View = System.Windows.Forms.View.Details;
            this.ListViewPrj.ItemActivate += new System.EventHandler(this.ListViewPrj_ItemActivate);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.AsSwitch = false;
            this.buttonNew.ButtonBackground = null;
            this.buttonNew.ButtonBorder = true;
            this.buttonNew.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonNew.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.buttonNew.ButtonBorderWidth = 1;
            this.buttonNew.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonNew.ButtonTransparanceBackground = true;
            this.buttonNew.Checked = false;
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNew.FlatApperance = false;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonNewAs
            // 
            resources.ApplyResources(this.buttonNewAs, "buttonNewAs");
            this.buttonNewAs.AsSwitch = false;
            this.buttonNewAs.ButtonBackground = null;
            this.buttonNewAs.ButtonBorder = true;
            this.buttonNewAs.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonNewAs.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.buttonNewAs.ButtonBorderWidth = 1;
            this.buttonNewAs.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonNewAs.ButtonTransparanceBackground = true;
            this.buttonNewAs.Checked = false;
            this.buttonNewAs.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNewAs.FlatApperance = false;
            this.buttonNewAs.Name = "buttonNewAs";
            this.buttonNewAs.Click += new System.EventHandler(this.buttonNewAs_Click);
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.AsSwitch = false;
            this.buttonOpen.ButtonBackground = null;
            this.buttonOpen.ButtonBorder = true;
            this.buttonOpen.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonOpen.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.buttonOpen.ButtonBorderWidth = 1;
            this.buttonOpen.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonOpen.ButtonTransparanceBackground = true;
            this.buttonOpen.Checked = false;
            this.buttonOpen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOpen.FlatApperance = false;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.AsSwitch = false;
            this.buttonDelete.ButtonBackground = null;
            this.buttonDelete.ButtonBorder = true;
            this.buttonDelete.ButtonBorderColor = System.Drawing.Color.Black;
            this.buttonDelete.ButtonBorderPressedColor = System.Drawing.Color.White;
            this.buttonDelete.ButtonBorderWidth = 1;
            this.buttonDelete.ButtonPressedColor = System.Drawing.Color.LightBlue;
            this.buttonDelete.ButtonTransparanceBackground = true;
            this.buttonDelete.Checked = false;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.FlatApperance = false;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // borderedPanel1
            // 
            resources.ApplyResources(this.borderedPanel1, "borderedPanel1");
            this.borderedPanel1.Controls.Add(this.lbDatum);
            this.borderedPanel1.Controls.Add(this.lbKnwLibCount);
            this.borderedPanel1.Controls.Add(this.lbStakeLibCount);
            this.borderedPanel1.Controls.Add(this.lbStoreLibCount);
            this.borderedPanel1.FlatAppearance = false;
            this.borderedPanel1.Name = "borderedPanel1";
            // 
            // lbDatum
            // 
            resources.ApplyResources(this.lbDatum, "lbDatum");
            this.lbDatum.ForeColor = System.Drawing.Color.Blue;
            this.lbDatum.Name = "lbDatum";
            // 
            // lbKnwLibCount
            // 
            resources.ApplyResources(this.lbKnwLibCount, "lbKnwLibCount");
            this.lbKnwLibCount.ForeColor = System.Drawing.Color.Blue;
            this.lbKnwLibCount.Name = "lbKnwLibCount";
            // 
            // lbStakeLibCount
            // 
            resources.ApplyResources(this.lbStakeLibCount, "lbStakeLibCount");
            this.lbStakeLibCount.ForeColor = System.Drawing.Color.Blue;
            this.lbStakeLibCount.Name = "lbStakeLibCount";
            // 
            // lbStoreLibCount
            // 
            resources.ApplyResources(this.lbStoreLibCount, "lbStoreLibCount");
            this.lbStoreLibCount.ForeColor = System.Drawing.Color.Blue;
            this.lbStoreLibCount.Name = "lbStoreLibCount";
            // 
            // borderedPanel2
            // 
            resources.ApplyResources(this.borderedPanel2, "borderedPanel2");
            this.borderedPanel2.Controls.Add(this.buttonNewAs);
            this.borderedPanel2.Controls.Add(this.ListViewPrj);
            this.borderedPanel2.Controls.Add(this.buttonNew);
            this.borderedPanel2.Controls.Add(this.buttonDelete);
            this.borderedPanel2.Controls.Add(this.buttonOpen);
            this.borderedPanel2.FlatAppearance = false;
            this.borderedPanel2.Name = "borderedPanel2";
            // 
            // ProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.borderedPanel2);
            this.Controls.Add(this.borderedPanel1);
            this.Controls.Add(this.labelSystemInfo);
            this.Name = "ProjectInfo";
            this.borderedPanel1.ResumeLayout(false);
            this.borderedPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelSystemInfo;
        private System.Windows.Forms.ListView ListViewPrj;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private QUADATIAButton buttonNew;
        private QUADATIAButton buttonNewAs;
        private QUADATIAButton buttonOpen;
        private QUADATIAButton buttonDelete;
        private BorderedPanel borderedPanel1;
        private BorderedPanel borderedPanel2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lbKnwLibCount;
        private System.Windows.Forms.Label lbStakeLibCount;
        private System.Windows.Forms.Label lbStoreLibCount;
        private System.Windows.Forms.Label lbDatum;

        protected override void Dispose(bool disposing)
        {
            // components holds the QUADATIAButtons created with it, so they are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Runs the base setup first so Document state is ready before the labels and list are
        /// filled.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            UpdateControls();
        }

        /// <summary>
        /// Creates an empty project. The current one is saved first so switching to the new project
        /// does not drop unsaved work.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            Document.ProjectData.SaveProject();

            AcceleratorManager.Enabled = false;
            MyInputBox.CaptionText = Properties.Resources.InputPanel_ProjectName;
            DateTime currentTime = DateTime.Now;
            // Default name is the date as yyyymmdd; for 5 March 2024 this gives "20240305".
            string DefaultPrjName = currentTime.Year.ToString() + currentTime.Month.ToString().PadLeft(2, '0') + currentTime.Day.ToString().PadLeft(2, '0');
            string PrjFilename = Document.EnvironmentSet.ProjectRoot + "\\" + DefaultPrjName + "\\Project.prj";
            // If that name is taken, one underscore is appended ("20240305_"). If that name also
            // exists, the check after the dialog rejects it.
            if (System.IO.File.Exists(PrjFilename))
                DefaultPrjName += "_";
            MyInputBox.InputText = DefaultPrjName;
            MyInputBox.InputType = QUADATIA.UI.InputType.Text;
            MyInputBox.Boss = this;

            if (MyInputBox.ShowDialog() == DialogResult.OK)
            {
                // Trimmed in place so the checks below and the project name all use the same text.
                MyInputBox.InputText = MyInputBox.InputText.Trim();

                // 工程名有误
                if (String.Empty == MyInputBox.InputText)
                {
                    MessageBox.Show(Properties.Resources.Msg_NoDataInputed);
                    AcceleratorManager.Enabled = true;
                    return;
                }
                else if (MyInputBox.InputText.StartsWith("_") || MyInputBox.InputText.IndexOfAny(@"\/:*?<>|".ToCharArray()) != -1)
                {
                    MessageBox.Show(Properties.Resources.MSG_PROJECT_INFO_ERRINPUTNAME);//系统不支持该项目名！
                    AcceleratorManager.Enabled = true;
                    return;
                }
                // An existing Project.prj under that name blocks creation; the user must press New
                // again.
                if (System.IO.File.Exists(Document.EnvironmentSet.ProjectRoot + "\\" + MyInputBox.InputText + "\\Project.prj"))//说明文件异常
                {
                    MessageBox.Show(string.Format(Properties.Resources.Msg_ProjectNameExist, MyInputBox.InputText));
                    AcceleratorManager.Enabled = true;
                    return;
                }

                // Cleared so the new project's datum takes the project's name.
                Document.ProjectData.PosConvert.DatumName = string.Empty;
                Document.EnvironmentSet.ProjectName = MyInputBox.InputText;
                Document.ProjectData.Create(Document.EnvironmentSet.ProjectName, Document.EnvironmentSet.ProjectPath,
                    Document.EnvironmentSet.PointLibraryPath, Document.ProjectData.PosConvert.DatumName);

                // 添加到历史记录列表
                Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);

                // Refreshes the labels and the list so the new project and its zero counts show at
                // once.
                UpdateControls();
            }

            AcceleratorManager.Enabled = true;
        }

        /// <summary>
        /// Copies the selected project into a new one: it loads the selected project's data, then
        /// calls Create under the entered name with that data still loaded.
        /// </summary>
        private void buttonNewAs_Click(object sender, EventArgs e)
        {
            if (ListViewPrj.SelectedIndices.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected);
                return;
            }
            // The save runs before the confirmation, so it happens even when the user answers No.
            Document.ProjectData.SaveProject();

            string SelectedName = ListViewPrj.Items[ListViewPrj.SelectedIndices[0]].Text;
            string disp = Properties.Resources.MSG_PRJ_OPENAS_ENSUREOPEN + "\n" + SelectedName + "\n" + Properties.Resources.MSG_PRJ_ARE_YOU_SURE;
            // YesNo offers only Yes or No, so No is the only way to back out here.
            if (System.Windows.Forms.MessageBox.Show(disp, Properties.Resources.MSG_PRJ_OPENAS, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            AcceleratorManager.Enabled = false;
            DateTime currentTime = DateTime.Now;
            // Same date-based default as buttonNew_Click, e.g. "20240305", or "20240305_" if
            // taken.
            string DefaultPrjName = currentTime.Year.ToString() + currentTime.Month.ToString().PadLeft(2, '0') + currentTime.Day.ToString().PadLeft(2, '0');
            string PrjFilename = Document.EnvironmentSet.ProjectRoot + "\\" + DefaultPrjName + "\\Project.prj";
            if (System.IO.File.Exists(PrjFilename))
                DefaultPrjName += "_";
            MyInputBox.InputText = DefaultPrjName;
            MyInputBox.CaptionText = Properties.Resources.InputPanel_ProjectName;
            MyInputBox.InputType = QUADATIA.UI.InputType.Text;
            MyInputBox.Boss = this;

            if (MyInputBox.ShowDialog() == DialogResult.OK)
            {
                MyInputBox.InputText = MyInputBox.InputText.Trim();
                // 工程名有误

                if (String.Empty == MyInputBox.InputText)
                {
                    MessageBox.Show(Properties.Resources.Msg_NoDataInputed);
                    AcceleratorManager.Enabled = true;
                    return;
                }
                else if (MyInputBox.InputText.StartsWith("_") || MyInputBox.InputText.IndexOfAny(@"\/:*?<>|".ToCharArray()) != -1)
                {
                    MessageBox.Show(Properties.Resources.MSG_PROJECT_INFO_ERRINPUTNAME);//系统不支持该项目名！
                    AcceleratorManager.Enabled = true;
                    return;
                }

                // Unlike New, a taken name does not end the command. The dialog reopens with two
                // digits added, e.g. Next() = 184467 turns "20240305" into "2024030518". This
                // repeats until the name is free or the user cancels.
                while (System.IO.File.Exists(Document.EnvironmentSet.ProjectRoot + "\\" + MyInputBox.InputText + "\\Project.prj"))//说明文件异常
                {
                    MessageBox.Show(string.Format(Properties.Resources.Msg_ProjectNameExist, MyInputBox.InputText));

                    Random ran = new Random(System.Environment.TickCount);
                    string tick = ran.Next().ToString();
                    // A one-digit random value (0–9) is appended whole.
                    MyInputBox.InputText += (tick.Length >= 2 ? tick.Substring(0, 2) : tick);
                    MyInputBox.Boss = this;
                    if (MyInputBox.ShowDialog() != DialogResult.OK)
                    {
                        AcceleratorManager.Enabled = true;
                        return;
                    }
                }
                string pathName = Document.EnvironmentSet.ProjectRoot + "\\" + SelectedName;
                // The config file path is the GetPath result for the project folder with ".cnfg"
                // appended.
                string cnfgFile = Document.GetPath(pathName) + ".cnfg";
                // 打开别的工程
                bool ret = Document.ProjectData.LoadProject(SelectedName, pathName, cnfgFile);
                if (!ret)
                {
                    MessageBox.Show(Properties.Resources.Msg_ReadFileFailed);
                    AcceleratorManager.Enabled = true;
                    return;
                }
                Document.EnvironmentSet.ProjectName = MyInputBox.InputText.Trim();
                // Unlike buttonNew_Click, which clears it, the datum name is set to the new
                // project name.
                Document.ProjectData.PosConvert.DatumName = MyInputBox.InputText.Trim();

                Document.ProjectData.Create(Document.EnvironmentSet.ProjectName, Document.EnvironmentSet.ProjectPath,
                    Document.EnvironmentSet.PointLibraryPath, Document.ProjectData.PosConvert.DatumName);

                // 添加到历史记录列表
                Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
                UpdateControls();
            }

            AcceleratorManager.Enabled = true;
        }

        /// <summary>
        /// Opens the selected project after saving the current one.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (ListViewPrj.SelectedIndices.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected);
                return;
            }
            Document.ProjectData.SaveProject();

            // Kept so the previous project can be reopened if opening the selection fails.
            string oldName = Document.EnvironmentSet.ProjectName;
            // The name is set before Open so the ProjectPath and PointLibraryPath passed in are
            // read for the selected project.
            Document.EnvironmentSet.ProjectName = ListViewPrj.Items[ListViewPrj.SelectedIndices[0]].Text;
            bool ret = Document.ProjectData.Open(Document.EnvironmentSet.ProjectName,
                Document.EnvironmentSet.ProjectPath, Document.EnvironmentSet.PointLibraryPath);
            if (ret)    // 打开成功
            {
                MessageBox.Show(Properties.Resources.MSG_PRJ_INFO_OPENSECCEEED);

                // 添加到历史记录列表
                Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);

                // 更新界面
                UpdateControls();
            }
            else        // 打开失败
            {
                MessageBox.Show(Properties.Resources.MSG_PRJ_INFO_OPENFAILD);
                // Restores the old name and reopens that project. The list and labels are not
                // refreshed on this path.
                Document.EnvironmentSet.ProjectName = oldName;
                Document.ProjectData.Open(Document.EnvironmentSet.ProjectName,
                    Document.EnvironmentSet.ProjectPath, Document.EnvironmentSet.PointLibraryPath);
            }
        }

        /// <summary>
        /// Removes a project folder, optionally zipping it first. The project currently open is
        /// refused.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (ListViewPrj.SelectedIndices.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Msg_NoItemSelected);
                return;
            }
            int selIdx = ListViewPrj.SelectedIndices[0];
            string PrjName = ListViewPrj.Items[selIdx].Text;
            if (PrjName == Document.EnvironmentSet.ProjectName)
            {
                MessageBox.Show(Properties.Resources.Msg_DelCurrentProjectNotAllowed);
                return;
            }

            // 删除目录
            string PrjPath = Document.EnvironmentSet.ProjectRoot + "\\" + PrjName;
            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(PrjPath);

            // Three choices with No as the default: Cancel aborts, Yes deletes without a backup,
            // No zips the folder into ALLPROJECTS before deleting.
            DialogResult dialogResulte = MessageBox.Show(Properties.Resources.Msg_RemoveProject + PrjName + Properties.Resources.Msg_RemoveAttion, Properties.Resources.Msg_Title_Warning,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dialogResulte == DialogResult.Cancel)
            {
                return;
            }

            if (dirInfo.Exists)
            {
                if (dialogResulte == DialogResult.No)
                {
                    string DBdir = Document.EnvironmentSet.ProjectRoot + "\\ALLPROJECTS";
                    if (!System.IO.Directory.Exists(DBdir))
                        System.IO.Directory.CreateDirectory(DBdir);

                    // Backup is named "<name>_备份.zip". If that exists, the month and day are
                    // added, e.g. on 5 March "<name>_备份0305_all.zip".
                    string zipName = DBdir + "\\" + PrjName + "_" + "备份" + ".zip";
                    if (System.IO.File.Exists(zipName))
                    {
                        DateTime currTime = DateTime.Now;
                        string currTimeStr = currTime.Month.ToString().PadLeft(2, '0') + currTime.Day.ToString().PadLeft(2, '0');
                        zipName = DBdir + "\\" + PrjName + "_" + "备份" + currTimeStr + "_all.zip";
                    }

                    Program.ZipDir(PrjPath, zipName, string.Empty);
                }

                // Recursive delete: every file and subfolder goes, not only the project file.
                dirInfo.Delete(true);
            }

            // 删除历史记录列表
            int nPrj = Document.EnvironmentSet.HistoryPrjList.IndexOf(dirInfo.Name);
            if (nPrj != -1)
            {
                Document.EnvironmentSet.HistoryPrjList.RemoveAt(nPrj);
            }

            // 更新界面
            UpdateControls();
        }

        /// <summary>
        /// Because runOnce toggles, the first activation opens the project and the next one only
        /// resets the flag. Opening goes through the same handler as the Open button.
        /// </summary>
        private void ListViewPrj_ItemActivate(object sender, EventArgs e)
        {
            if (runOnce)
            {
                runOnce = false;
                return;
            }
            runOnce = true;
            buttonOpen_Click(buttonOpen, new EventArgs());
        }

        /// <summary>
        /// Binds shortcut keys to the handlers. Delete is bound to both D and the Delete key, and
        /// N, T and O map to new, copy and open.
        /// </summary>
        protected override void RegistAccelerator()
        {
            AddKey(buttonNew, Keys.N, new EventHandler(buttonNew_Click), Properties.Resources.TXT_NEW);
            AddKey(buttonNewAs, Keys.T, new EventHandler(buttonNewAs_Click), Properties.Resources.MSG_PRJ_OPENAS);
            AddKey(buttonOpen, Keys.O, new EventHandler(buttonOpen_Click), Properties.Resources.TXT_OPEN);
            AddKey(buttonDelete, Keys.D, new EventHandler(buttonDelete_Click), Properties.Resources.TXT_DELETE);
            AddKey(buttonDelete, Keys.Delete, new EventHandler(buttonDelete_Click), Properties.Resources.TXT_DELETE);
        }

        /// <summary>
        /// Rebuilds all shown state from Document. CheckHistoryList is called before the list is
        /// read.
        /// </summary>
        private void UpdateControls()
        {
            Document.EnvironmentSet.CheckHistoryList();

            // 显示存储空间信息
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // On WinCE the cached EnvironmentSet.spaceAvailable is used instead of querying
                // the disk.
                this.labelSystemInfo.Text = Properties.Resources.Txt_StoragesSpace + MainForm.StorageSpace(Document.EnvironmentSet.spaceAvailable);
            }
            else
            {
                // 当前工程所在的存储设备
                string drive = System.IO.Path.GetPathRoot(Document.EnvironmentSet.ProjectFullPath);
                long spaceAvailable, spaceTotal, spaceFree;
                // If GetDiskFreeSpaceEx fails, the label keeps its previous text.
                if (Win32API.GetDiskFreeSpaceEx(drive, out spaceAvailable, out spaceTotal, out spaceFree))
                {
                    this.labelSystemInfo.Text = Properties.Resources.Txt_StoragesSpace + MainForm.StorageSpace(spaceAvailable);
                }
            }

            // 显示工程信息
            this.borderedPanel1.Text = Document.EnvironmentSet.ProjectName;
            // Counts come from the currently loaded ProjectData lists, so they describe the open
            // project, not the selected list item.
            this.lbStoreLibCount.Text = Properties.Resources.Label_Store + Document.ProjectData.ListStore.Count;
            this.lbStakeLibCount.Text = Properties.Resources.Label_Stake + Document.ProjectData.ListStake.Count;
            this.lbKnwLibCount.Text = Properties.Resources.Label_Control + Document.ProjectData.ListControl.Count;
            this.lbDatum.Text = Properties.Resources.TXT_PROJECT_INFO_DAMFILE + Document.ProjectData.PosConvert.DatumName;

            // 根据存储记录绘制工程列表(DocumentToProject)
            ListViewPrj.SuspendLayout();
            // The list is rebuilt from scratch: history entries first in history order, then
            // folders found on disk that are not in history.
            ListViewPrj.Items.Clear();

            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Document.EnvironmentSet.ProjectRoot);
            System.Collections.Generic.List<string> unRecordList = new List<string>();

            System.IO.DirectoryInfo[] dirs = dirInfo.GetDirectories();
            foreach (System.IO.DirectoryInfo tempDir in dirs)
            {
                // A folder counts as a project only if it holds at least one file ending in
                // MainForm.PROJECT_EXTENSION.
                if (tempDir.GetFiles("*" + MainForm.PROJECT_EXTENSION).Length > 0 &&
                        !Document.EnvironmentSet.HistoryPrjList.Contains(tempDir.Name))
                {
                    unRecordList.Add(tempDir.Name);
                }
            }

            // The index advances only when nothing is removed, so an entry that shifts into slot i
            // after RemoveAt is still checked. For example, with ["a", "", "b"], i stays 1 after
            // the removal and then lists "b".
            for (int i = 0; i < Document.EnvironmentSet.HistoryPrjList.Count; )
            {
                if (Document.EnvironmentSet.HistoryPrjList[i] == string.Empty)
                {
                    Document.EnvironmentSet.HistoryPrjList.RemoveAt( i );
                    continue;
                }
                ListViewItem item = new ListViewItem(Document.EnvironmentSet.HistoryPrjList[i]);
                item.ImageIndex = 0;
                ListViewPrj.Items.Add(item);
                i++;
            }

            // Projects found on disk but missing from history go at the end, in directory
            // enumeration order, and are not added to history.
            for (int i = 0; i < unRecordList.Count ; i++)
            {
                ListViewItem item = new ListViewItem(unRecordList[i]);
                item.ImageIndex = 0;
                ListViewPrj.Items.Add(item);
            }

            ListViewPrj.ResumeLayout();
        }
    }
}
