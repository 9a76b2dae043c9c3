using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Jobs.Project
{
    /// <summary>
    /// The stake, store and cross-section library pages of the project screen, their buttons
    /// pressed and their dialogs answered on the desktop's UI thread. The project's libraries are
    /// pointed at files of the test's own and put back after.
    /// </summary>
    [Collection("Desktop")]
    public class LibraryTests : IDisposable
    {
        readonly Desktop desktop;
        // Beside the program, not in /tmp, where other programs' folders come and go while the
        // file dialog lists them.
        readonly string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lib-" + Guid.NewGuid().ToString("N"));
        readonly string stake = Document.ProjectData.ListStake.FileFullPath;
        readonly string store = Document.ProjectData.ListStore.FileFullPath;
        readonly string cross = Document.ProjectData.ListCrossSection.FileFullPath;
        readonly string control = Document.ProjectData.ListControl.FileFullPath;
        readonly Form project;

        public LibraryTests(Desktop desktop)
        {
            this.desktop = desktop;
            Directory.CreateDirectory(dir);
            project = desktop.Invoke(() => (Form)Activator.CreateInstance(typeof(frmProject), true));
        }

        public void Dispose()
        {
            desktop.Invoke(() => project.Dispose());
            ProjectDocument data = Document.ProjectData;
            data.ListStake.FileFullPath = stake;
            data.ListStake.LoadFile();
            data.ListStore.FileFullPath = store;
            data.ListStore.LoadFile();
            data.ListCrossSection.FileFullPath = cross;
            data.ListCrossSection.LoadFile();
            data.ListControl.FileFullPath = control;
            data.ListControl.LoadFile();
            Directory.Delete(dir, true);
        }

        /// <summary>The path the program's file dialog gives for a file of the test's folder.</summary>
        string Named(string name)
        {
            return "/" + dir.Substring(1).Replace('/', '\\') + "\\" + name;
        }

        /// <summary>A library page as the project screen's menu opens it.</summary>
        T Open<T>(string menuItem, string page)
        {
            return desktop.Invoke(() =>
            {
                Ui.Call(project, "MenuItem_Click", Ui.Get<MenuItem>(project, menuItem), EventArgs.Empty);
                return Ui.Get<T>(project, page);
            });
        }

        /// <summary>
        /// Taps a button on the UI thread; the file dialog gets file (under filter), the other
        /// dialogs go to other, message boxes get Yes. Returns the message boxes' texts.
        /// </summary>
        List<string> Press(object screen, string handler, string file = null, int filter = 0, Action<Form> other = null)
        {
            return desktop.Invoke(() => Ui.Dialogs(() => ControlLibTests.Tap(screen, handler), DialogResult.Yes, f =>
            {
                if (f is MyFileDialog)
                    Pick((MyFileDialog)f, file, filter);
                else
                    other(f);
            }));
        }

        /// <summary>
        /// What a window manager's activation does to a dialog (FormEx.OnActivated): it initializes
        /// once, so an activation that comes later leaves the user's input alone.
        /// </summary>
        static void Activate(Form dialog)
        {
            Ui.Call(dialog, "OnActivated", EventArgs.Empty);
        }

        /// <summary>
        /// Picks the file in the program's file dialog as a user does: the type, the folder unless
        /// the dialog keeps to its own, the name.
        /// </summary>
        static void Pick(MyFileDialog dialog, string file, int filter)
        {
            Activate(dialog);
            Ui.Get<ComboBox>(dialog, "comboFilter").SelectedIndex = filter;
            List<string> path = file.Split('/').ToList();
            if (dialog.IsSave)
                path.RemoveAt(path.Count - 1);
            if (dialog.TvEnable)
                Ui.Call(dialog, "SelectPath", path, Ui.Get<TreeView>(dialog, "treeFolder").Nodes);
            if (dialog.IsSave)
                Ui.Get<TextBox>(dialog, "tbFileName").Text = Path.GetFileName(file);
            Ui.Click(dialog, "btnOK_Click");
        }

        /// <summary>Fills the stake point editor and presses OK.</summary>
        static Action<Form> StakeEditor(string name, double x, double y, double h, double milestone)
        {
            return f =>
            {
                Activate(f);
                Ui.Get<QUADATIATextBox>(f, "textBoxName").Text = name;
                Ui.Box(f, "textBoxX", x);
                Ui.Box(f, "textBoxY", y);
                Ui.Box(f, "textBoxH", h);
                Ui.Box(f, "textBoxMilestone", milestone);
                Ui.Click(f, "btOK_Click");
            };
        }

        /// <summary>Runs act with the program's main window there, which dialogs centre on (frmCrossPtSetting).</summary>
        void OnMainWindow(Action act)
        {
            MainForm old = Program.MainFrame;
            Program.MainFrame = desktop.Invoke(() => new MainForm());
            try
            {
                act();
            }
            finally
            {
                desktop.Invoke(() => Program.MainFrame.Dispose());
                Program.MainFrame = old;
            }
        }

        static void Select(object screen, string list, int row)
        {
            Ui.Get<CustomListView>(screen, list).SelectRowIndex = row;
        }

        [Fact]
        public void StakePointsAreAddedInsertedEditedAndDeletedInTheLibraryFile()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            Press(lib, "btnAppend_Click", other: StakeEditor("S1", 100, 200, 5, 10));
            Press(lib, "btnAppend_Click", other: StakeEditor("S2", 110, 210, 6, 20));
            // Newest first: row 1 is S1; the inserted point follows it.
            desktop.Invoke(() => Select(lib, "listviewPoints", 1));
            Press(lib, "btnInsert_Click", other: StakeEditor("S3", 105, 205, 5.5, 15));
            desktop.Invoke(() => Select(lib, "listviewPoints", 0));
            Press(lib, "btnUpdate_Click", other: StakeEditor("S9", 119, 219, 9, 29));
            desktop.Invoke(() => Select(lib, "listviewPoints", 2));
            Press(lib, "btnRemove_Click");

            Assert.Equal(new[] { "#StakePoints,File Version:1", "S3,105.000000,205.000000,5.500000,0,15", "S9,119.000000,219.000000,9.000000,0,29" },
                File.ReadAllLines(dir + "/job.stp"));
        }

        /// <summary>
        /// With the list narrowed by a name search, the point deleted from the library is the one
        /// selected on screen.
        /// </summary>
        [Fact]
        public void AStakePointDeletedFromASearchedListIsTheOneSelected()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            Press(lib, "btnAppend_Click", other: StakeEditor("A1", 100, 200, 5, 10));
            Press(lib, "btnAppend_Click", other: StakeEditor("B1", 110, 210, 6, 20));
            Press(lib, "btnAppend_Click", other: StakeEditor("A2", 120, 220, 7, 30));
            Press(lib, "btnSearch_Click", other: f =>
            {
                Activate(f);
                Ui.Get<CheckBox>(f, "checkBoxName").Checked = true;
                Ui.Get<QUADATIATextBox>(f, "txbName").Text = "A";
                Ui.Click(f, "btnOK_Click");
            });
            // Newest first: row 0 is A2.
            desktop.Invoke(() => Select(lib, "listviewPoints", 0));
            Press(lib, "btnRemove_Click");

            Assert.Equal(new[] { "#StakePoints,File Version:1", "A1,100.000000,200.000000,5.000000,0,10", "B1,110.000000,210.000000,6.000000,0,20" },
                File.ReadAllLines(dir + "/job.stp"));
        }

        /// <summary>
        /// The stake point editor left in latitude/longitude opens again on grid values: a new
        /// name keeps the point where it is.
        /// </summary>
        [Fact]
        public void TheStakePointEditorLeftInLatitudeOpensAgainOnGridValues()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            Press(lib, "btnAppend_Click", other: StakeEditor("S1", 100, 200, 5, 10));
            desktop.Invoke(() => Select(lib, "listviewPoints", 0));
            Press(lib, "btnUpdate_Click", other: f =>
            {
                Activate(f);
                Ui.Get<RadioButton>(f, "rbBLH").Checked = true;
                Ui.Click(f, "btOK_Click");
            });
            Press(lib, "btnUpdate_Click", other: f =>
            {
                Activate(f);
                Ui.Get<QUADATIATextBox>(f, "textBoxName").Text = "S2";
                Ui.Click(f, "btOK_Click");
            });

            Assert.Equal(new[] { "#StakePoints,File Version:1", "S2,100.000000,200.000000,5.000000,0,10" },
                File.ReadAllLines(dir + "/job.stp"));
        }

        /// <summary>The nodes of the file dialog's tree that show: those whose folders are open.</summary>
        static IEnumerable<TreeNode> Shown(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.IsExpanded ? Shown(n.Nodes) : Enumerable.Empty<TreeNode>()));
        }

        /// <summary>Taps the node of the tree with this text, scrolled into sight.</summary>
        void TapNode(TreeView tree, string text)
        {
            Rectangle at = desktop.Invoke(() =>
            {
                TreeNode node = Shown(tree.Nodes).First(n => n.Text == text);
                node.EnsureVisible();
                // The project's folders lie deep: the tree is scrolled across to the node too.
                ScrollBar across = Ui.Get<ScrollBar>(tree, "hbar");
                if (across.Visible)
                    across.Value = Math.Min(Math.Max(0, node.Bounds.X + across.Value - 20), across.Maximum - across.LargeChange + 1);
                return node.Bounds;
            });
            desktop.Click(tree, new Point(at.X + at.Width / 2, at.Y + at.Height / 2));
        }

        /// <summary>Taps the screen's open button and waits for the file dialog with a folder selected in its tree.</summary>
        MyFileDialog ShowLoadDialog(object screen)
        {
            desktop.Start(() => Ui.Dialogs(() => ControlLibTests.Tap(screen, "btnFileLoad_Click"), DialogResult.Yes, Activate));
            MyFileDialog dialog = null;
            Assert.True(desktop.WaitFor(() => (dialog = Application.OpenForms.OfType<MyFileDialog>().FirstOrDefault(f => f.Visible)) != null
                && Ui.Get<TreeView>(dialog, "treeFolder").SelectedNode != null));
            return dialog;
        }

        /// <summary>
        /// Opens a library as the user does: taps open; in the file dialog's tree, which shows the
        /// point library's folder, taps the folder, opens it with the Right key, taps the file, then OK.
        /// </summary>
        void OpenFromTheTree(object screen, string folder, string file)
        {
            // The dialog takes the project screen's place, which the desktop puts in sight.
            desktop.Invoke(() => project.Location = new Point(40, 40));
            MyFileDialog dialog = ShowLoadDialog(screen);
            TreeView tree = Ui.Get<TreeView>(dialog, "treeFolder");
            try
            {
                TapNode(tree, folder);
                Assert.True(desktop.WaitFor(() => tree.SelectedNode.Text == folder));
                desktop.Press(tree, 0xff53); // XK_Right
                TapNode(tree, file);
                Assert.True(desktop.WaitFor(() => tree.SelectedNode.Text == file));
                Control ok = Ui.Get<Control>(dialog, "btnOK");
                desktop.Click(ok, new Point(ok.Width / 2, ok.Height / 2));
                Assert.True(desktop.WaitFor(() => !dialog.Visible));
            }
            finally
            {
                desktop.Invoke(() =>
                {
                    if (dialog.Visible)
                        dialog.DialogResult = DialogResult.Cancel;
                });
            }
            // The library is read on the UI thread before this runs.
            desktop.Invoke(() => { });
        }

        [Fact]
        public void ANewStakeLibraryIsMadeAndAnotherOpened()
        {
            // The dialog keeps to the project's point library; the user types the name.
            string name = "new" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".stp", made = Document.EnvironmentSet.PointLibraryPath + "\\" + name;
            string other = "o" + Guid.NewGuid().ToString("N").Substring(0, 6), folder = Document.EnvironmentSet.PointLibraryPath + "\\" + other;
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            try
            {
                Press(lib, "btnFileNew_Click", name);
                Assert.Equal(name, Document.ProjectData.ListStake.FileName);
                Assert.Equal(new[] { "#StakePoints,File Version:1,Item Count:0" }, File.ReadAllLines(made));

                // A library from a folder of its own is picked in the tree, read, and a copy of it
                // kept with the project's.
                File.Delete(made);
                Directory.CreateDirectory(folder);
                File.WriteAllLines(folder + "\\" + name, new[] { "#StakePoints,File Version:1", "K1,1.000000,2.000000,3.000000,1,40" });
                OpenFromTheTree(lib, other, name);
                Assert.Equal("K1", Document.ProjectData.ListStake.Single().PointName);
                Assert.True(Document.ProjectData.ListStake.Single().IsStaked);
                Assert.Equal(File.ReadAllLines(folder + "\\" + name), File.ReadAllLines(made));
            }
            finally
            {
                File.Delete(made);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>Sets the separator and adds the fields at these places of the list, in order, then OK.</summary>
        static Action<Form> Columns(string separator, params int[] fields)
        {
            return f =>
            {
                Activate(f);
                Ui.Get<TextBox>(f, "tbSplitChar").Text = separator;
                foreach (int i in fields)
                {
                    Ui.Get<ListBox>(f, "listBoxIn").SelectedIndex = i;
                    ControlLibTests.Tap(f, "btnAdd_Click");
                }
                ControlLibTests.Tap(f, "btnOK_Click");
            };
        }

        [Fact]
        public void StakePointsAreImportedFromACustomTextFile()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            HDPoint.Isxyh = true;
            StakePoint.StakeImportList = new List<int>();
            File.WriteAllLines(dir + "/in.gsp", new[] { "G1;2.5;300.25;500.5", "", "bad line", "G2;3;301;501" });
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            // The file's columns: name, H, X, Y.
            List<string> boxes = Press(lib, "btnFileImport_Click", dir + "/in.gsp", other: Columns(";", 0, 3, 1, 2));

            Assert.Equal(ElviTor.Properties.Resources.Msg_ReadFileSucceed, boxes.Single());
            Assert.Equal(new[] { "#StakePoints,File Version:1", "G1,300.250000,500.500000,2.500000,0,0", "G2,301.000000,501.000000,3.000000,0,0" },
                File.ReadAllLines(dir + "/job.stp"));
            Assert.Equal(new List<int> { 0, 3, 1, 2 }, StakePoint.StakeImportList);
        }

        [Fact]
        public void StakePointsGoOutAsADrawingScriptAndAsAStakeFile()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            StakePoint p = new StakePoint { PointName = "S'1", Milestone = 12 };
            p.Xyh.x = 100;
            p.Xyh.y = 200;
            p.Xyh.h = 5;
            Document.ProjectData.ListStake.Add(p);
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            Press(lib, "btnFileExport_Click", dir + "/out", 0);
            Press(lib, "btnFileExport_Click", dir + "/out", 1);

            // Between the script's own header and end (PureH, PureE, which bring blank lines), a
            // layer for each point and each label.
            Assert.Equal(new[] { "HEADER", "LIST,LAYER,'3', 'ON'", "LAYL,SET,'135'", "PTLB3D,   0,200,    0,100,5,1", "LAYL,SET,'136'",
                "TEXT3D, 1,   0.050000,   0.000000,200.5,100,5,'S1',Draw=1", "LAYL,SET,1", "END" }, File.ReadAllLines(dir + "/out.dat").Where(l => l.Length > 0));
            string[] lines = File.ReadAllLines(dir + "/out.stp");
            Assert.Equal("control,2", lines[0]);
            Assert.StartsWith("RECORD/TYPE=STK", lines[1]);
            Assert.Equal("S'1,100.000000,200.000000,5.000000,0,12", lines[2]);
        }

        [Fact]
        public void AStoreLibraryIsOpenedEditedAndPrunedAndANewOneMade()
        {
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".zdz", kept = Document.EnvironmentSet.PointLibraryPath + "\\" + name;
            StorePointCollection field = new StorePointCollection();
            field.CreateFile(Named(name));
            foreach (string n in new[] { "P7", "TP8" })
            {
                StorePoint p = new StorePoint { PointName = n, Blh84 = new BLH { B = 0.52, L = 2.03, H = 60 } };
                field.AppendFile(p);
            }
            ctl_Project_StoreLib lib = Open<ctl_Project_StoreLib>("menuItemStorePointLibrary", "_ctlStoreLib");
            try
            {
                Press(lib, "btnFileLoad_Click", dir + "/" + name);
                Assert.Equal(new[] { "P7", "TP8" }, Document.ProjectData.ListStore.Select(p => p.PointName));
                // The next point is numbered on from the last one.
                Assert.Equal("TP", Document.SurveySet.PointFamilyName);
                Assert.Equal(9, Document.SurveySet.PointID);

                // Newest first: row 0 is TP8, row 1 P7.
                desktop.Invoke(() => Select(lib, "listviewPoints", 0));
                Press(lib, "btnUpdate_Click", other: f =>
                {
                    Activate(f);
                    Ui.Get<QUADATIATextBox>(f, "tbPointFamilyName").Text = "TP80";
                    Ui.Click(f, "btnOK_Click");
                });
                desktop.Invoke(() => Select(lib, "listviewPoints", 1));
                Press(lib, "btnRemove_Click");
                field.LoadFile();
                Assert.Equal("TP80", field.Single().PointName);

                Press(lib, "btnFileNew_Click", "new" + name);
                Assert.Empty(Document.ProjectData.ListStore);
                Assert.Equal("new" + name, Document.ProjectData.ListStore.FileName);
                Assert.True(File.Exists(Document.EnvironmentSet.PointLibraryPath + "\\new" + name));
            }
            finally
            {
                foreach (string f in new[] { kept, Document.EnvironmentSet.PointLibraryPath + "\\new" + name })
                {
                    File.Delete(f);
                    File.Delete(f + ".backup");
                }
            }
        }

        static CrossSectionPoint Section(string name, double station, double offset, double h)
        {
            CrossSectionPoint p = new CrossSectionPoint { PointName = name, Station = station, DistanceOfCenter = offset };
            p.Xyh.h = h;
            return p;
        }

        [Fact]
        public void CrossSectionPointsAreOpenedEditedAndDeletedAndANewFileTakesRecordedOnes()
        {
            string name = "c" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".pF2Cs", lib = Document.EnvironmentSet.PointLibraryPath + "\\";
            CrossSectionPointCollection field = new CrossSectionPointCollection();
            field.FileFullPath = Named(name);
            field.AddRange(new[] { Section("C", 100, 0, 10), Section("L1", 100, -5, 10.5), Section("R1", 100, 3, 9.8) });
            field.SaveFile();
            ctl_Project_CrossSectionTable table = Open<ctl_Project_CrossSectionTable>("menuItemCrossSectionLib", "_ctlCrossSectionTable");
            try
            {
                // Opened, it is kept with the project's libraries; edits and deletions go there.
                Press(table, "btnFileLoad_Click", dir + "/" + name);
                desktop.Invoke(() => Select(table, "lvCS", 1));
                Press(table, "btnUpdate_Click", other: f =>
                {
                    Ui.Get<QUADATIATextBox>(f, "tbPointFamilyName").Text = "L9";
                    Ui.Click(f, "btSave_Click");
                });
                desktop.Invoke(() => Select(table, "lvCS", 2));
                Press(table, "btnRemove_Click");
                field.FileFullPath = lib + name;
                field.LoadFile();
                Assert.Equal(new[] { "C", "L9" }, field.Select(p => p.PointName));

                // A new file takes the points the cross-section survey appends, and reads them back.
                Press(table, "btnFileNew_Click", "new" + name);
                Document.ProjectData.ListCrossSection.AppendFile(Section("C2", 120, 0, 11));
                field.FileFullPath = lib + "new" + name;
                Assert.True(field.LoadFile());
                Assert.Equal("C2", field.Single().PointName);
            }
            finally
            {
                File.Delete(lib + name);
                File.Delete(lib + "new" + name);
            }
        }

        [Fact]
        public void CrossSectionsGoOutByStationAndInAFormatOfTheUsersOwn()
        {
            Document.ProjectData.ListCrossSection.CreateFile(Named("job.pF2Cs"));
            // Station 120 has no centre point: it is left out of the section formats.
            Document.ProjectData.ListCrossSection.AddRange(new[] { Section("C", 100, 0, 10), Section("R1", 100, 3, 9.8), Section("L1", 100, -5, 10.5), Section("N1", 120, 2, 11) });
            new CrossSectionPoint().IndexList = new List<int>();
            ctl_Project_CrossSectionTable table = Open<ctl_Project_CrossSectionTable>("menuItemCrossSectionLib", "_ctlCrossSectionTable");
            // 2: one "station,offset,H" line a point.
            List<string> boxes = null;
            OnMainWindow(() => boxes = Press(table, "btnFileExport_Click", dir + "/sections", 2, f =>
            {
                Activate(f);
                Ui.Get<RadioButton>(f, "rbBH").Checked = true;
                Ui.Click(f, "btOK_Click");
            }));
            Assert.False(Document.SurveySet.IsReCountCrossPtByStation);
            Assert.Equal(new[] { "100,-5.000,10.500", "100,0.000,10.000", "100,3.000,9.800" }, File.ReadAllLines(dir + "/sections.csv"));
            Assert.Equal(ElviTor.Properties.Resources.Msg_WriteFileSucceed, boxes.Single());

            // 4: the columns the user picks (name, station, offset), to one decimal.
            Press(table, "btnFileExport_Click", dir + "/custom", 4, f =>
            {
                Activate(f);
                Ui.Get<TextBox>(f, "tbSplitChar").Text = ",";
                Ui.Get<ComboBox>(f, "cbBoxPrecesion").SelectedIndex = 1;
                foreach (int i in new[] { 1, 21, 22 })
                {
                    Ui.Get<ListBox>(f, "listBoxIn").SelectedIndex = i;
                    Ui.Click(f, "btnAdd_Click");
                }
                Ui.Click(f, "btnOK_Click");
            });
            Assert.Equal(new[] { "点名," + ElviTor.Properties.Resources.Txt_Station + "," + ElviTor.Properties.Resources.Txt_Offset, "L1,100.0,-5.0", "C,100.0,0.0", "R1,100.0,3.0", "N1,120.0,2.0" },
                File.ReadAllLines(dir + "/custom.csv"));
        }

        [Fact]
        public void AfterACoordinateSystemChangeTheLibrariesAreWorkedOutAgainFromTheirLatitudes()
        {
            ProjectDocument data = Document.ProjectData;
            TruckPoint truck = data.truckpt;
            bool control = Document.EnvironmentSet.IsUpdataControlPtLib;
            BLH blh = new BLH { B = 0.52, L = 2.03, H = 60 };
            StorePoint measured = new StorePoint { PointName = "M1", Blh84 = blh };
            ControlPoint known = new ControlPoint { PointName = "K1", TrueType = 0, Blh = blh };
            data.ListStore.CreateFile(Named("job.zdz"));
            data.ListControl.CreateFile(Named("job.Pt"));
            data.ListStore.Add(measured);
            data.ListControl.Add(known);
            data.truckpt = new TruckPoint { Dx = 1, Dy = 2, Dh = 3, IsUsing = true };
            Document.EnvironmentSet.IsUpdataControlPtLib = true;
            try
            {
                List<string> boxes = Press(project, "menuItemUpdateLib_Click");
                Assert.Equal(ElviTor.Properties.Resources.MSG_PRO_UPDATEDONE, boxes.Last());
                XYH grid = new XYH();
                Document.BLH2XYh(blh, ref grid);
                StorePointCollection saved = new StorePointCollection { FileFullPath = Named("job.zdz") };
                saved.LoadFile();
                Assert.Equal(grid.x - 1, saved.Single().Xyh.x, 6);
                Assert.Equal(grid.y - 2, saved.Single().Xyh.y, 6);
                Assert.Equal(grid.h - 3, saved.Single().Xyh.h, 6);
                Assert.Equal(grid.x, known.Xyh.x, 6);
                // The worked-out control point is saved, not only kept in memory.
                ControlPointCollection savedControl = new ControlPointCollection { FileFullPath = Named("job.Pt") };
                savedControl.LoadFile();
                Assert.Equal(grid.x, savedControl.Single().Xyh.x, 3);
            }
            finally
            {
                data.ListControl.Remove(known);
                data.truckpt = truck;
                Document.EnvironmentSet.IsUpdataControlPtLib = control;
            }
        }

        [Fact]
        public void AStakePointWithoutANameIsRefused()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            List<string> boxes = desktop.Invoke(() => Ui.Dialogs(() => Ui.Click(lib, "btnAppend_Click"), DialogResult.No, f =>
            {
                StakeEditor("", 1, 2, 3, 0)(f);
                // Still open: the user gives up, and does not keep the changes.
                Ui.Click(f, "btnCancel_Click");
            }));
            Assert.Equal(ElviTor.Properties.Resources.Msg_InvalidInput, boxes[0]);
            Assert.Empty(Document.ProjectData.ListStake);
            Assert.Single(File.ReadAllLines(dir + "/job.stp"));
        }

        [Fact]
        public void ANewStakeLibraryDoesNotReplaceAnExistingFile()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            string existing = Document.EnvironmentSet.PointLibraryPath + "\\" + Document.ProjectData.ListStake.DefaultFileName;
            string before = File.ReadAllText(existing);
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            // The dialog asks whether to replace it (Yes); the library page refuses all the same.
            List<string> boxes = Press(lib, "btnFileNew_Click", Document.ProjectData.ListStake.DefaultFileName);
            Assert.Equal(ElviTor.Properties.Resources.Msg_StakePoint, boxes.Last());
            Assert.Equal("job.stp", Document.ProjectData.ListStake.FileName);
            Assert.Equal(before, File.ReadAllText(existing));
        }

        [Fact]
        public void AFileThatIsNoStoreLibraryIsNotOpened()
        {
            string name = "b" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".zdz";
            File.WriteAllText(dir + "/" + name, "not a library\r\n");
            ctl_Project_StoreLib lib = Open<ctl_Project_StoreLib>("menuItemStorePointLibrary", "_ctlStoreLib");
            try
            {
                List<string> boxes = Press(lib, "btnFileLoad_Click", dir + "/" + name);
                Assert.Equal(ElviTor.Properties.Resources.MSG_ERROR_OPEN_STORELIB, boxes.Single());
                Assert.Empty(Document.ProjectData.ListStore);
            }
            finally
            {
                File.Delete(Document.EnvironmentSet.PointLibraryPath + "\\" + name);
            }
        }

        /// <summary>The store library page on a new library of P0 to P(count-1).</summary>
        ctl_Project_StoreLib StoreLib(int count)
        {
            StorePointCollection store = Document.ProjectData.ListStore;
            store.CreateFile(Named("job.zdz"));
            for (int i = 0; i < count; i++)
                store.Add(new StorePoint { PointName = "P" + i, Blh84 = new BLH { B = 0.52, L = 2.03, H = 60 } });
            return Open<ctl_Project_StoreLib>("menuItemStorePointLibrary", "_ctlStoreLib");
        }

        [Fact]
        public void EditingOnAnEarlierPageOfTheStoreLibraryReachesThePointShown()
        {
            StorePointCollection store = Document.ProjectData.ListStore;
            ctl_Project_StoreLib lib = StoreLib(150);
            // It opens on the last page (P149 to P100); the page before shows P99 to P0, newest first.
            desktop.Invoke(() => Ui.Click(lib, "buttonPrevious_Click"));
            Press(lib, "btnUpdate_Click", other: f =>
            {
                Activate(f);
                Ui.Get<QUADATIATextBox>(f, "tbPointFamilyName").Text = "Q99";
                Ui.Click(f, "btnOK_Click");
            });
            store.LoadFile();
            Assert.Equal("Q99", store[99].PointName);
            Assert.Equal(149, store.Count(p => p.PointName.StartsWith("P")));
        }

        [Fact]
        public void AStorePointDeletedAfterACancelledEditLeavesTheLibrary()
        {
            // Row 0 is P1, edited and given up, then deleted.
            ctl_Project_StoreLib lib = StoreLib(2);
            Press(lib, "btnUpdate_Click", other: f =>
            {
                Activate(f);
                Ui.Get<QUADATIATextBox>(f, "tbPointFamilyName").Text = "Q1";
                Ui.Click(f, "btCancel_Click");
            });
            Press(lib, "btnRemove_Click");
            StorePointCollection store = Document.ProjectData.ListStore;
            store.LoadFile();
            Assert.Equal(new[] { "P0" }, store.Select(p => p.PointName));
        }

        [Fact]
        public void AStationsSecondCentrePointIsRefused()
        {
            Document.ProjectData.ListCrossSection.CreateFile(Named("job.pF2Cs"));
            Document.ProjectData.ListCrossSection.AddRange(new[] { Section("C", 100, 0, 10), Section("N1", 120, 2, 11) });
            ctl_Project_CrossSectionTable table = Open<ctl_Project_CrossSectionTable>("menuItemCrossSectionLib", "_ctlCrossSectionTable");
            desktop.Invoke(() => Select(table, "lvCS", 1));
            List<string> boxes = Press(table, "btnUpdate_Click", other: f =>
            {
                // N1 made the centre of station 100, which has one.
                Ui.Get<CheckBox>(f, "cbIsCenterPoint").Checked = true;
                Ui.Get<QUADATIATextBox>(f, "tbCrossSectionStation").Text = "100";
                Ui.Click(f, "btSave_Click");
                Ui.Click(f, "btCancel_Click");
            });
            Assert.Equal(ElviTor.Properties.Resources.MSG_CROSS_STATION_CENTER_ALREADY_EXIST, boxes.Single());
            CrossSectionPoint n1 = Document.ProjectData.ListCrossSection[1];
            Assert.Equal(120, n1.Station);
            Assert.Equal(2, n1.DistanceOfCenter);
        }

        [Fact]
        public void ACrossSectionExportCancelledInItsSettingsWritesNothing()
        {
            Document.ProjectData.ListCrossSection.CreateFile(Named("job.pF2Cs"));
            Document.ProjectData.ListCrossSection.Add(Section("C", 100, 0, 10));
            ctl_Project_CrossSectionTable table = Open<ctl_Project_CrossSectionTable>("menuItemCrossSectionLib", "_ctlCrossSectionTable");
            List<string> boxes = null;
            OnMainWindow(() => boxes = Press(table, "btnFileExport_Click", dir + "/sections", 0, f =>
            {
                Activate(f);
                Ui.Click(f, "btCancel_Click");
            }));
            Assert.Equal(ElviTor.Properties.Resources.Msg_WriteFileFailed, boxes.Single());
            Assert.False(File.Exists(dir + "/sections.dmx"));
        }

        [Fact]
        public void AnExportNamedWithoutItsExtensionAsksBeforeReplacingTheFileOfThatName()
        {
            Document.ProjectData.ListStake.CreateFile(Named("job.stp"));
            Document.ProjectData.ListStake.Add(new StakePoint { PointName = "S1" });
            File.WriteAllText(dir + "/out.dat", "");
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            // The user types "out"; the drawing script goes to out.dat, which is there.
            List<string> boxes = Press(lib, "btnFileExport_Click", dir + "/out", 0);
            Assert.Equal(ElviTor.Properties.Resources.MSG_FILE_EXIST_COVER + "out.dat", boxes.FirstOrDefault());
        }

        [Fact]
        public void ThePointLibraryButtonShowsItsFolderWhileADriveIsPicked()
        {
            string bds = Path.GetFullPath(@".\Bds");
            bool made = !Directory.Exists(bds);
            Directory.CreateDirectory(bds);
            ctl_Project_StakeLib lib = Open<ctl_Project_StakeLib>("menuItemStakePointLibrary", "_ctlStakeLib");
            MyFileDialog dialog = ShowLoadDialog(lib);
            TreeView tree = Ui.Get<TreeView>(dialog, "treeFolder");
            try
            {
                desktop.Invoke(() =>
                {
                    // The drive of the tree's root, picked in the drive list as Windows fills it.
                    ComboBox drives = Ui.Get<ComboBox>(dialog, "cbDrivers");
                    drives.SelectedIndex = drives.Items.Add(tree.Nodes[0].Text);
                    ControlLibTests.Tap(dialog, "btnPointLib_Click");
                });
                Assert.Equal(bds, desktop.Invoke(() => tree.Nodes[0].Text));
            }
            finally
            {
                desktop.Invoke(() => dialog.DialogResult = DialogResult.Cancel);
                if (made)
                    Directory.Delete(bds, true);
            }
        }
    }
}
