/*
 * Lets the user create a new project, create one from an existing project, or open an existing
 * project, and carries out that choice when SaveData is called. The constructor proposes a
 * date-based name and checks CreateProject; CheckedChanged then shows the panel for whichever
 * radio button is checked. UpdateControls fills the project list from the history list and the
 * project root folder. SaveData and ProjectRollBack read and change the shared state in
 * Document.EnvironmentSet and Document.ProjectData. After a create or new-as, prjNameWizard holds
 * the resulting project name, so a later SaveData or rollback can reuse that name or delete that
 * folder. When a create, load or open fails, the previous project name is restored and that
 * project is reopened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using QUADATIA.UI.Controls;
using QUADATIA.CommunicationLibrary;

namespace ElviTor
{
    public partial class ctlCreateProject : UserControlEx, SaveData
    {
        public ctlCreateProject()
        {
            this.InitializeComponent();
            // The open panel's label shows the project that is current when the control is built.
            this.label_CurrentPrj.Text = ElviTor.Document.EnvironmentSet.ProjectName;
            string tempPrjName;
            DateTime dt = DateTime.Now;
            // Builds a yyyyMMdd-style name: month and day are left-padded with zeros, so month 3
            // becomes "03" and the name always has eight digits for four-digit years.
            tempPrjName = dt.Year.ToString() +
                dt.Month.ToString().PadLeft(2, '0') +
                dt.Day.ToString().PadLeft(2, '0');
            string path = ElviTor.Document.EnvironmentSet.ProjectRoot + @"\" + tempPrjName + @"\Project." + ElviTor.Document.EnvironmentSet.Suffix_ProjectName;
            // Only one check is made. If the dated folder already holds a project file, "_1" is
            // appended without testing that name again; SaveData rejects any name whose project
            // file exists.
            if (File.Exists(path))
            {
                tempPrjName += "_1";
            }

            this.New_ProjectName.Text = tempPrjName;
            this.NewAs_ProjectName.Text = tempPrjName;
            // Checking CreateProject raises CheckedChanged, which shows the new-project panel
            // before UpdateControls fills the list.
            this.CreateProject.Checked = true;
            this.UpdateControls();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        private string CurrentPath = string.Empty;

        /// <summary>
        /// Shared handler for all three radio buttons. It reads the Checked states rather than the
        /// sender, so the layout comes out the same whether the event is raised by the button being
        /// cleared or the one being checked. When neither CreateProject nor NewAs is checked, the
        /// open layout is shown.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (this.CreateProject.Checked)
            {
                this.panelEx_New.Visible = true;
                this.panelEx_New.BringToFront();
                this.panelEx_NewAs.Visible = false;
                this.panelEx_Open.Visible = false;
                this.borderedPanel2.Visible = false;
                return;
            }
            if (this.NewAs.Checked)
            {
                this.panelEx_New.Visible = false;
                this.panelEx_NewAs.Visible = true;
                this.panelEx_Open.Visible = false;
                // The list is shown for new-as because the source project is taken from its
                // selection.
                this.borderedPanel2.Visible = true;
                return;
            }
            this.panelEx_New.Visible = false;
            this.panelEx_NewAs.Visible = false;
            this.panelEx_Open.Visible = true;
            this.borderedPanel2.Visible = true;
        }
        /// <summary>
        /// Switches back to OldProName and reopens it; if OldProName is empty, nothing happens.
        /// When prjNameWizard is set, the folder of that project is also deleted and its name
        /// dropped from the history list, and the list is then rebuilt.
        /// </summary>
        public void ProjectRollBack()
        {
            if (Document.EnvironmentSet.OldProName.Length == 0)
            {
                return;
            }
            Document.EnvironmentSet.ProjectName = Document.EnvironmentSet.OldProName;
            if (Document.EnvironmentSet.prjNameWizard.Length == 0)
            {
                Document.ProjectData.Open(
                    Document.EnvironmentSet.ProjectName,
                    Document.EnvironmentSet.ProjectPath,
                    Document.EnvironmentSet.PointLibraryPath);
                Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
            }
            else
            {
                Document.ProjectData.Open(
                    Document.EnvironmentSet.ProjectName,
                    Document.EnvironmentSet.ProjectPath,
                    Document.EnvironmentSet.PointLibraryPath);
                Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
                // DirectoryInfo.Name returns the last path segment, which is the prjNameWizard
                // name, so the history lookup below finds the entry by folder name.
                string path = Document.EnvironmentSet.ProjectRoot + "//" + Document.EnvironmentSet.prjNameWizard;
                DirectoryInfo directory = new DirectoryInfo(path);
                if (directory.Exists)
                {
                    // Recursive delete removes the folder together with all of its files and
                    // subfolders.
                    directory.Delete(true);
                }

                int index = Document.EnvironmentSet.HistoryPrjList.IndexOf(directory.Name);
                if (index != -1)
                {
                    Document.EnvironmentSet.HistoryPrjList.RemoveAt(index);
                }
            }
            this.UpdateControls();
        }
        #region SaveData 成员

        /// <summary>
        /// Returning false reports that the chosen action was not completed, after a message has
        /// been shown. Returning true means the action succeeded, nothing needed doing, or the open
        /// branch fell through.
        /// </summary>
        public bool SaveData(ref object ob)
        {
            if (this.CreateProject.Checked)
            {
                this.New_ProjectName.Text =
                    this.New_ProjectName.Text.Trim();
                if (this.New_ProjectName.Text == string.Empty)
                {
                    MessageBox.Show(Properties.Resources.TxtInputName);
                    return false;
                }
                // These are characters Windows forbids in file names. A leading dot is rejected as
                // well, because the name becomes a folder name.
                char[] c = @"\/:*?""<>|".ToCharArray();
                if (this.New_ProjectName.Text.StartsWith(".") ||
                    this.New_ProjectName.Text.IndexOfAny(c) != -1)
                {
                    MessageBox.Show(Properties.Resources.MSG_PROJECT_INFO_ERRINPUTNAME);
                    return false;
                }
                string path = Document.EnvironmentSet.ProjectRoot + @"\" +
                       this.New_ProjectName.Text + @"\Project." +
                       Document.EnvironmentSet.Suffix_ProjectName;
                if (File.Exists(path) && this.New_ProjectName.Text != Document.EnvironmentSet.prjNameWizard)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Msg_ProjectNameExist, this.New_ProjectName.Text));
                    return false;
                }

                if (this.New_ProjectName.Text != Document.EnvironmentSet.prjNameWizard)
                {
                    // The datum name is cleared so that Create receives an empty datum name for a
                    // brand-new project.
                    Document.ProjectData.PosConvert.DatumName = string.Empty;

                    // The old name is kept so that a failed Create can reopen the previous
                    // project.
                    string strPreProjectName = ElviTor.Document.EnvironmentSet.ProjectName;
                    ElviTor.Document.EnvironmentSet.ProjectName = this.New_ProjectName.Text;

                    bool bSucess = ElviTor.Document.ProjectData.Create(ElviTor.Document.EnvironmentSet.ProjectName,
                                Document.EnvironmentSet.ProjectPath,
                                Document.EnvironmentSet.PointLibraryPath,
                                ElviTor.Document.ProjectData.PosConvert.DatumName);

                    if (bSucess)
                    {
                        Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);

                        // After a successful create, the project made by an earlier run of this
                        // control is removed from disk and from the history. Example: create "A",
                        // go back and enter "B", and folder A is deleted once B exists.
                        if (Document.EnvironmentSet.prjNameWizard != string.Empty)
                        {
                            path = Document.EnvironmentSet.ProjectRoot + @"//" + Document.EnvironmentSet.prjNameWizard;
                            DirectoryInfo directory = new DirectoryInfo(path);

                            if (directory.Exists)
                            {
                                directory.Delete(true);
                            }

                            int index = Document.EnvironmentSet.HistoryPrjList.IndexOf(directory.Name);
                            if (index != -1)
                            {
                                Document.EnvironmentSet.HistoryPrjList.RemoveAt(index);
                            }

                            this.UpdateControls();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSG_PRJ_INFO_OPENFAILD);

                        ElviTor.Document.EnvironmentSet.ProjectName = strPreProjectName;
                        ElviTor.Document.ProjectData.Open(ElviTor.Document.EnvironmentSet.ProjectName,
                                Document.EnvironmentSet.ProjectPath,
                                Document.EnvironmentSet.PointLibraryPath);
                        return false;
                    }

                }

                // Records the new project as the one this control created. isDatumNameReadOnly
                // stays false only in this branch; new-as and open set it to true.
                Document.EnvironmentSet.prjNameWizard = Document.EnvironmentSet.ProjectName;
                Document.EnvironmentSet.updataPointLib = false;
                Document.EnvironmentSet.isDatumNameReadOnly = false;
            }
            else if (this.NewAs.Checked)
            {
                this.NewAs_ProjectName.Text =
                    this.NewAs_ProjectName.Text.Trim();
                if (this.NewAs_ProjectName.Text == string.Empty)
                {
                    MessageBox.Show(Properties.Resources.TxtInputName);
                    return false;
                }
                char[] c = @"\/:*?""<>|".ToCharArray();
                if (this.NewAs_ProjectName.Text.StartsWith(".") ||
                    this.NewAs_ProjectName.Text.IndexOfAny(c) != -1)
                {
                    MessageBox.Show(Properties.Resources.MSG_PROJECT_INFO_ERRINPUTNAME);
                    return false;
                }
                string path = Document.EnvironmentSet.ProjectRoot + @"\" +
                       this.NewAs_ProjectName.Text + @"\Project." +
                       Document.EnvironmentSet.Suffix_ProjectName;
                if (File.Exists(path) && this.NewAs_ProjectName.Text != Document.EnvironmentSet.prjNameWizard)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Msg_ProjectNameExist, this.NewAs_ProjectName.Text));
                    return false;
                }

                if (this.NewAs_ProjectName.Text != Document.EnvironmentSet.prjNameWizard)
                {
                    string strPreProjectName = ElviTor.Document.EnvironmentSet.ProjectName;
                    // The source project is the selected list item, or the first item when nothing
                    // is selected.
                    if (this.ListViewPrj.SelectedIndices.Count == 0)
                    {
                        ElviTor.Document.EnvironmentSet.ProjectName = this.ListViewPrj.Items[0].Text;
                    }
                    else
                    {
                        ElviTor.Document.EnvironmentSet.ProjectName = this.ListViewPrj.Items[this.ListViewPrj.SelectedIndices[0]].Text;
                    }

                    // The source project is loaded first; ProjectName is then switched to the new
                    // name, and Create is called under that name.
                    bool bSucess = ElviTor.Document.ProjectData.LoadProject(ElviTor.Document.EnvironmentSet.ProjectName,
                                                                               Document.EnvironmentSet.ProjectPath,
                                                                               Document.EnvironmentSet.PointLibraryPath);

                    if (bSucess)
                    {
                        Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSG_PRJ_INFO_OPENFAILD);
                        ElviTor.Document.EnvironmentSet.ProjectName = strPreProjectName;
                        ElviTor.Document.ProjectData.Open(ElviTor.Document.EnvironmentSet.ProjectName,
                            Document.EnvironmentSet.ProjectPath,
                            Document.EnvironmentSet.PointLibraryPath);
                        return false;
                    }

                    ElviTor.Document.EnvironmentSet.ProjectName = this.NewAs_ProjectName.Text;
                    // Unlike the create branch, which clears the datum name, new-as uses the new
                    // project name as its datum name.
                    ElviTor.Document.ProjectData.PosConvert.DatumName = this.NewAs_ProjectName.Text;
                    bool bSucess1 = ElviTor.Document.ProjectData.Create(ElviTor.Document.EnvironmentSet.ProjectName,
                                Document.EnvironmentSet.ProjectPath,
                                Document.EnvironmentSet.PointLibraryPath,
                                ElviTor.Document.ProjectData.PosConvert.DatumName
                                );
                    if (!bSucess1)
                    {
                        MessageBox.Show(Properties.Resources.TxtNewAsFailed);
                        ElviTor.Document.EnvironmentSet.ProjectName = strPreProjectName;
                        ElviTor.Document.ProjectData.Open(ElviTor.Document.EnvironmentSet.ProjectName,
                            Document.EnvironmentSet.ProjectPath,
                            Document.EnvironmentSet.PointLibraryPath);
                        return false;
                    }

                    // This cleanup is the same as in the create branch: the project left by an
                    // earlier run of this control is deleted and dropped from the history.
                    if (Document.EnvironmentSet.prjNameWizard != string.Empty)
                    {
                        path = Document.EnvironmentSet.ProjectRoot + @"//" + Document.EnvironmentSet.prjNameWizard;
                        DirectoryInfo directory = new DirectoryInfo(path);

                        if (directory.Exists)
                        {
                            directory.Delete(true);
                        }

                        int index = Document.EnvironmentSet.HistoryPrjList.IndexOf(directory.Name);
                        if (index != -1)
                        {
                            Document.EnvironmentSet.HistoryPrjList.RemoveAt(index);
                        }

                        this.UpdateControls();
                    }

                    Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
                    this.UpdateControls();


                }

                Document.EnvironmentSet.prjNameWizard = Document.EnvironmentSet.ProjectName;
                Document.EnvironmentSet.updataPointLib = false;
                Document.EnvironmentSet.isDatumNameReadOnly = true;
            }
            else
            {
                // With no selection, the current project stays open and only the flags are set.
                if (this.ListViewPrj.SelectedIndices.Count == 0)
                {
                    Document.EnvironmentSet.updataPointLib = true;
                    Document.EnvironmentSet.isDatumNameReadOnly = true;
                    return true;
                }
                string strPreProjectName = ElviTor.Document.EnvironmentSet.ProjectName;
                ElviTor.Document.EnvironmentSet.ProjectName = this.ListViewPrj.Items[this.ListViewPrj.SelectedIndices[0]].Text;

                bool bSuccess = ElviTor.Document.ProjectData.Open(ElviTor.Document.EnvironmentSet.ProjectName,
                                                                           Document.EnvironmentSet.ProjectPath,
                                                                           Document.EnvironmentSet.PointLibraryPath);

                // On success the list is rebuilt so that the opened project's history position is
                // shown. On failure the previous project is reopened, and execution still reaches
                // the flag settings and the return of true below.
                if (bSuccess)
                {
                    Document.EnvironmentSet.AddToProjectHistoryList(Document.EnvironmentSet.ProjectName);
                    UpdateControls();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.MSG_PRJ_INFO_OPENFAILD);
                    ElviTor.Document.EnvironmentSet.ProjectName = strPreProjectName;
                    ElviTor.Document.ProjectData.Open(ElviTor.Document.EnvironmentSet.ProjectName,
                                                    Document.EnvironmentSet.ProjectPath,
                                                    Document.EnvironmentSet.PointLibraryPath);
                }

                Document.EnvironmentSet.updataPointLib = true;
                Document.EnvironmentSet.isDatumNameReadOnly = true;
            }

            return true;
        }

        #endregion
        /// <summary>
        /// Rebuilds the list from scratch: history names come first, then any other project folders
        /// under the root.
        /// </summary>
        private void UpdateControls()
        {
            ElviTor.Document.EnvironmentSet.CheckHistoryList();

            this.ListViewPrj.SuspendLayout();
            this.ListViewPrj.Items.Clear();

            DirectoryInfo ProjectRoot =
                new DirectoryInfo(ElviTor.Document.EnvironmentSet.ProjectRoot);

            List<string> Projects = new List<string>();
            // Only direct subfolders of ProjectRoot are scanned, and a folder counts as a project
            // if it holds at least one file with the project suffix. Names already in the history
            // are skipped, so no project is listed twice.
            foreach (DirectoryInfo dir in ProjectRoot.GetDirectories())
            {
                if (dir.GetFiles("*." + Document.EnvironmentSet.Suffix_ProjectName).Length > 0)
                {
                    if (!ElviTor.Document.EnvironmentSet.HistoryPrjList.Contains(dir.Name))
                    {
                        Projects.Add(dir.Name);
                    }
                }
            }

            int i = 0;
            // A while loop is used because i is not advanced after RemoveAt: the next entry slides
            // into slot i. Example: with ["A", "", "B"], "" is removed at i = 1 and "B", now at
            // index 1, is still listed.
            while (i < ElviTor.Document.EnvironmentSet.HistoryPrjList.Count)
            {

                if (ElviTor.Document.EnvironmentSet.HistoryPrjList[i] == string.Empty)
                {
                    ElviTor.Document.EnvironmentSet.HistoryPrjList.RemoveAt(i);
                    continue;
                }
                ListViewItem item =
                    new System.Windows.Forms.ListViewItem(ElviTor.Document.EnvironmentSet.HistoryPrjList[i]);
                // Every item uses image 0 of the list's image list.
                item.ImageIndex = 0;
                ListViewPrj.Items.Add(item);
                ++i;
            }
            // Projects that are not in the history follow in the order GetDirectories returned
            // them.
            for (int n = 0; n < Projects.Count; ++n)
            {
                ListViewItem item =
                    new System.Windows.Forms.ListViewItem(Projects[n]);
                item.ImageIndex = 0;
                ListViewPrj.Items.Add(item);
            }
            this.ListViewPrj.ResumeLayout();
        }
    }
}
