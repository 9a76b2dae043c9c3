/*
 * Drives the control library page and the project page through reflection, as a user would. Each
 * test builds its page on a new form with Page, inside desktop.Invoke. It then taps buttons by
 * their fields and answers the resulting dialogs through Ui.Dialogs. Each test's files and
 * projects are named after a random tag in tmp, and NewLibrary adds each new library to made.
 * Because Document is shared, Dispose reopens the library that was open before and deletes the
 * tagged files. Tests that change the project name, history, truck or correction points, culture
 * or accelerator keys put them back in finally blocks. Results are checked in the written files
 * and in Document.ProjectData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Jobs.Project
{
    /// <summary>
    /// The control library page (ctl_Project_ControlLib) and the project page's new-as and open,
    /// run on the desktop's UI thread; their dialogs are answered there.
    /// </summary>
    [Collection("Desktop")]
    public class ControlLibTests : IDisposable
    {
        /// <summary>
        /// Provides Show and Invoke on the UI thread; Press and the dialog helpers run inside
        /// Invoke, so the idle handler that answers dialogs is hooked on the thread whose modal
        /// loops show them.
        /// </summary>
        readonly Desktop desktop;
        /// <summary>
        /// "/tmp/" plus the first 8 hex digits of a new GUID; tmp.Substring(5) drops the "/tmp/"
        /// prefix to give the bare tag (e.g. "/tmp/3f9a0c12" gives "3f9a0c12"), which names every
        /// library, project folder and scratch file a test makes.
        /// </summary>
        readonly string tmp = "/tmp/" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Captured when the instance is built, before any test body runs, so Dispose can point
        /// ListControl back at the library that was open before the test.
        /// </summary>
        readonly string oldLibrary = Document.ProjectData.ListControl.FileFullPath;
        /// <summary>
        /// Files created in the point library folder rather than under /tmp; the /tmp glob in
        /// Dispose would not find them, so they are listed here.
        /// </summary>
        readonly List<string> made = new List<string>();

        public ControlLibTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        public void Dispose()
        {
            // The path is restored and reloaded before anything is deleted, so ListControl no
            // longer refers to a library file that is about to go.
            Document.ProjectData.ListControl.FileFullPath = oldLibrary;
            Document.ProjectData.ListControl.LoadFile();
            // The glob matches every scratch file that starts with the tag, e.g. tag.Pt, tag.txt,
            // tag.pT, tagx.Pt and tag.scr.
            foreach (string f in made.Concat(Directory.GetFiles("/tmp", tmp.Substring(5) + "*")))
                File.Delete(f);
        }

        /// <summary>Opens the page (the control library or the project page) on a form of its own, runs the job on it, then lets it go.</summary>
        void Page<T>(Action<T> job) where T : UserControlEx, new()
        {
            // The form comes from desktop.Show; the page itself is built inside Invoke, because
            // controls must be made on the thread that owns their form.
            Form page = desktop.Show(() => new Form());
            try
            {
                desktop.Invoke(() =>
                {
                    T shown = new T { Parent = page };
                    // Initialize is found by name through Ui.Call, which walks up the base types
                    // until one declares it, and runs before the job touches any control.
                    Ui.Call(shown, "Initialize");
                    job(shown);
                });
            }
            finally
            {
                // Runs even when an assertion in the job throws, so a failing test does not leave
                // a form open for the next test in the Desktop collection.
                desktop.Invoke(() => page.Close());
            }
        }

        void Page(Action<ctl_Project_ControlLib> job)
        {
            Page<ctl_Project_ControlLib>(job);
        }

        /// <summary>
        /// Taps the screen's button (or menu item) that handler serves, as the user does: their
        /// names are among the hidden strings, so it is found by its field.
        /// </summary>
        internal static void Tap(object screen, string handler)
        {
            // The field name is the handler minus its "_Click" suffix, e.g. "btnAppend_Click"
            // gives "btnAppend"; a handler without that suffix or matching field would send Ui.Get
            // past the base types.
            object control = Ui.Get<object>(screen, handler.Substring(0, handler.Length - "_Click".Length));
            // Menu items are clicked directly and skip the Enabled check below.
            if (control is MenuItem)
            {
                ((MenuItem)control).PerformClick();
                return;
            }
            // A disabled button fails the test, naming the handler, because invoking by reflection
            // would not stop a click the user could not make.
            Assert.True(((Control)control).Enabled, handler);
            // Invoked by name with a sender and empty event args, so the control's type must
            // declare a PerformClick that takes those two arguments.
            Ui.Call(control, "PerformClick", control, EventArgs.Empty);
        }

        /// <summary>Presses a button; each message box is answered with box, each other dialog by answer.</summary>
        static List<string> Press(object page, string handler, Action<Form> answer, DialogResult box = DialogResult.OK)
        {
            // Message boxes are answered with box and their texts returned; every other modal form
            // is first activated, then given to answer.
            return Ui.Dialogs(() => Tap(page, handler), box, f =>
            {
                // Activated as a window manager would, so that Initialize has run before the answer.
                Ui.Call(f, "OnActivated", EventArgs.Empty);
                answer(f);
            });
        }

        /// <summary>Picks path in the program's file dialog.</summary>
        static Action<Form> Pick(string path)
        {
            return f =>
            {
                // The field is looked up on MyFileDialog itself, so the form passed in must be a
                // MyFileDialog for SetValue to succeed.
                typeof(MyFileDialog).GetField("selectedFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, path);
                Ui.Click(f, "btnOK_Click");
            };
        }

        /// <summary>Types a point into frmControlPointEditor and presses OK.</summary>
        static Action<Form> Enter(string name, double x, double y, double h)
        {
            return f =>
            {
                // The name goes through Text while the coordinates are set through Ui.Box's data
                // property, so no number is ever formatted or parsed as text.
                Ui.Get<QUADATIATextBox>(f, "textBoxName").Text = name;
                Ui.Box(f, "textBoxX", x);
                Ui.Box(f, "textBoxY", y);
                Ui.Box(f, "textBoxH", h);
                Ui.Click(f, "btOK_Click");
            };
        }

        static void Select(ctl_Project_ControlLib lib, int row)
        {
            // Rows count in the list's display order, which need not be the library's order; see
            // the insert and update steps of the points test.
            Ui.Get<CustomListView>(lib, "listviewPoints").SelectRowIndex = row;
        }

        string NewLibrary(ctl_Project_ControlLib lib, List<string> shown = null)
        {
            // The tag is the library name, so a second call in the same test names the same file,
            // which is how the overwrite test gets its clash.
            string name = tmp.Substring(5), folder = null;
            // The dialog opens on the project's point library and is kept there: only the name is typed.
            List<string> boxes = Press(lib, "btnFileNew_Click", f =>
            {
                // Read before anything is typed, to prove the dialog opened on the point library
                // folder without the test choosing it.
                folder = Ui.Get<TreeView>(f, "treeFolder").SelectedNode.Text;
                Ui.Get<TextBox>(f, "tbFileName").Text = name;
                Ui.Click(f, "btnOK_Click");
            }, DialogResult.Yes);
            Assert.Equal("PointLibrary.lib", folder);
            // The box texts are handed back only when the caller passes a list; otherwise they are
            // dropped.
            if (shown != null)
                shown.AddRange(boxes);
            // Built the way the page names new libraries, and added to made so Dispose deletes it
            // even when the test fails later.
            string file = Document.EnvironmentSet.PointLibraryPath + "\\" + name + ".Pt";
            made.Add(file);
            return file;
        }

        static ListView Projects(ProjectInfo info)
        {
            // Refreshed first, so a project folder created after the page opened is listed.
            Ui.Call(info, "UpdateControls");
            return Ui.Get<ListView>(info, "ListViewPrj");
        }

        [Fact]
        public void TheProjectPageShowsTheOpenProjectAndListsEveryProjectFolder()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            // An empty Project.prj in a new folder under ProjectRoot is enough for the folder to
            // be listed as a project.
            string name = "P" + tmp.Substring(5), folder = env.ProjectRoot + "\\" + name;
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "\\Project.prj", "");
            try
            {
                Page<ProjectInfo>(info =>
                {
                    // A project folder missing from the history comes after the history's entries.
                    ListView list = Projects(info);
                    // Only history entries and the new name are compared, so other folders in the
                    // root do not matter; the new folder must come last, after the history in its
                    // own order.
                    Assert.Equal(env.HistoryPrjList.Concat(new[] { name }), list.Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => env.HistoryPrjList.Contains(t) || t == name));
                    Assert.Equal(env.ProjectName, Ui.Get<Control>(info, "borderedPanel1").Text);
                    // EndsWith, because the labels carry a caption before the count.
                    Assert.EndsWith(Document.ProjectData.ListControl.Count.ToString(), Ui.Get<Label>(info, "lbKnwLibCount").Text);
                    Assert.EndsWith(Document.ProjectData.ListStore.Count.ToString(), Ui.Get<Label>(info, "lbStoreLibCount").Text);
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ANewProjectMadeFromTheOpenOneCarriesItsSettingsAndTheOldOneOpensAgain()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            string old = env.ProjectName, name = "N" + tmp.Substring(5);
            RegulatePoint regulate = Document.ProjectData.Regulate;
            // A distinctive Db value, so that the copy's project file and the reopened old project
            // can both be checked for the same correction point.
            Document.ProjectData.Regulate = new RegulatePoint { Db = 1e-6, IsUsing = true };
            try
            {
                Page<ProjectInfo>(info =>
                {
                    Projects(info).Items.Cast<ListViewItem>().First(i => i.Text == old).Selected = true;
                    // Yes to "open as", then the new name.
                    Ui.Dialogs(() => Ui.Click(info, "buttonNewAs_Click"), DialogResult.Yes, f =>
                    {
                        // The input box's text is a static that is set before OK, so the box hands
                        // back this name.
                        MyInputBox.InputText = name;
                        f.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal(name, env.ProjectName);
                    Assert.Equal(name, Document.ProjectData.PosConvert.DatumName);
                    Assert.Equal(name, env.HistoryPrjList[0]);
                    Assert.Contains("[Regulate]Point=" + Document.ProjectData.Regulate, File.ReadAllLines(env.ProjectFullPath));
                    // The new project starts with an empty control library even though its
                    // settings are carried over.
                    Assert.Equal(0, Document.ProjectData.ListControl.Count);

                    // Reset in memory, so the 1e-6 checked after reopening can only come from what
                    // opening the old project reads.
                    Document.ProjectData.Regulate = new RegulatePoint();
                    Projects(info).Items.Cast<ListViewItem>().First(i => i.Text == old).Selected = true;
                    Ui.Dialogs(() => Ui.Click(info, "buttonOpen_Click"));
                    Assert.Equal(old, env.ProjectName);
                    Assert.Equal(old, env.HistoryPrjList[0]);
                    Assert.Equal(1e-6, Document.ProjectData.Regulate.Db, 9);
                });
            }
            finally
            {
                // Reopens the old project only if the test stopped while the new one was open,
                // then saves the restored correction point into it.
                if (env.ProjectName != old)
                {
                    env.ProjectName = old;
                    Document.ProjectData.Open(old, env.ProjectPath, env.PointLibraryPath);
                }
                Document.ProjectData.Regulate = regulate;
                Document.ProjectData.SaveProject();
                // The new name is dropped from the history and its folder deleted, so later tests
                // see the root as it was.
                env.HistoryPrjList.Remove(name);
                if (Directory.Exists(env.ProjectRoot + "\\" + name))
                    Directory.Delete(env.ProjectRoot + "\\" + name, true);
            }
        }

        /// <summary>Under a culture that writes decimal commas, the project file keeps its truck and correction points.</summary>
        [Fact]
        public void UnderACommaCultureTheProjectKeepsItsTruckAndCorrectionPoints()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            ProjectDocument data = Document.ProjectData;
            TruckPoint truck = data.truckpt;
            RegulatePoint regulate = data.Regulate;
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Values with fractions (1.5, 10.25) would be written as "1,5" and "10,25" under
            // de-DE, which is what the round trip must survive.
            data.truckpt = new TruckPoint { Dx = 1.5, IsUsing = true, PtName = "T1" };
            data.Regulate = new RegulatePoint { SH = 10.25, IsUsing = true, PtName = "R1" };
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                data.SaveProject();
                Assert.True(data.Open(env.ProjectName, env.ProjectPath, env.PointLibraryPath));
                // Doubles and names go in one object array, so a single assertion compares all
                // four values.
                Assert.Equal(new object[] { 1.5, "T1", 10.25, "R1" }, new object[] { data.truckpt.Dx, data.truckpt.PtName, data.Regulate.SH, data.Regulate.PtName });
            }
            finally
            {
                // The culture is restored before the originals are saved, so the project file is
                // written back as it was.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                data.truckpt = truck;
                data.Regulate = regulate;
                data.SaveProject();
            }
        }

        [Fact]
        public void PointsAddedInsertedEditedAndDeletedLandInANewLibrary()
        {
            string file = null;
            Page(lib =>
            {
                file = NewLibrary(lib);
                Press(lib, "btnAppend_Click", Enter("K1", 100, 200, 10));
                Press(lib, "btnAppend_Click", Enter("K3", 300, 400, 30));
                // Row 1 is K1: the inserted point goes after it in the library.
                Select(lib, 1);
                Press(lib, "btnInsert_Click", Enter("K2", 200, 300, 20));
                // After the insert the rows read K3, K2, K1, so row 0 turns K3 into K3b and row 2
                // then removes K1, leaving K2 and K3b.
                Select(lib, 0);
                Press(lib, "btnUpdate_Click", Enter("K3b", 310, 410, 31));
                Select(lib, 2);
                Press(lib, "btnRemove_Click", f => { }, DialogResult.Yes);
            });
            // Header line plus one line per point; the header's item count is left empty.
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("#ControlPoints,File Version:1,Item Count:", lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("K2,200.0000,300.0000,20.0000,1,", lines[1]);
            Assert.StartsWith("K3b,310.0000,410.0000,31.0000,1,", lines[2]);
            // The new library stays open as the project's control library.
            Assert.Equal(file, Document.ProjectData.ListControl.FileFullPath);
        }

        [Fact]
        public void AnOpenedLibraryIsCopiedIntoTheProjectUnderAFreeName()
        {
            // The library folder path plus the tag, without an extension; the first copy lands at
            // lib + ".Pt".
            string name = tmp.Substring(5), lib = Document.EnvironmentSet.PointLibraryPath + "\\" + name;
            File.WriteAllLines(tmp + ".Pt", new[] { "#ControlPoints,File Version:1,Item Count:", "G1,10.0000,20.0000,3.0000,1,0:00:00.00000N,0:00:00.00000E,0.0000" });
            Page(page =>
            {
                Press(page, "btnFileLoad_Click", Pick("/tmp\\" + name + ".Pt"));
                // The first load copies the file under its own name, so that copy is listed for
                // deletion.
                made.Add(lib + ".Pt");
                // The second time the name is taken: the copy gets the time before its extension.
                Press(page, "btnFileLoad_Click", Pick("/tmp\\" + name + ".Pt"));
                Assert.Equal("G1", Ui.Get<List<ControlPoint>>(page, "listPoints").Single().PointName);
            });
            string copy = Document.ProjectData.ListControl.FileFullPath;
            made.Add(copy);
            Assert.True(File.Exists(lib + ".Pt"));
            // The second copy's name is the tag followed by 14 digits and ".Pt", because the plain
            // name is already taken.
            Assert.Matches("^" + name + "[0-9]{14}\\.Pt$", Document.ProjectData.ListControl.FileName);
            // The copy holds exactly the lines of the source file.
            Assert.Equal(File.ReadAllLines(tmp + ".Pt"), File.ReadAllLines(copy));
        }

        [Fact]
        public void AFileWithAnotherExtensionIsRefusedAndTheOpenLibraryStays()
        {
            string name = tmp.Substring(5), file = null;
            List<string> shown = new List<string>();
            File.WriteAllText(tmp + ".txt", "");
            // The mixed-case ".pT" file and the ".txt" file each raise one read failure, as
            // checked after the page closes.
            File.WriteAllText(tmp + ".pT", "");
            Page(page =>
            {
                file = NewLibrary(page);
                Press(page, "btnAppend_Click", Enter("K1", 1, 2, 3));
                // The dialog gives "x.txt" back as "x.txt.Pt", which is not there; "x.pT" keeps its ending.
                shown.AddRange(Press(page, "btnFileLoad_Click", Pick("/tmp\\" + name + ".txt")));
                shown.AddRange(Press(page, "btnFileLoad_Click", Pick("/tmp\\" + name + ".pT")));
                // K1 is still the only listed point, so neither failed load replaced the open
                // list.
                Assert.Equal("K1", Ui.Get<List<ControlPoint>>(page, "listPoints").Single().PointName);
            });
            Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_ReadFileFailed, ElviTor.Properties.Resources.Msg_ReadFileFailed }, shown);
            Assert.Equal(file, Document.ProjectData.ListControl.FileFullPath);
        }

        [Fact]
        public void AnOpenedFileThatIsNoLibraryIsReportedAndTheOpenLibraryStays()
        {
            string name = tmp.Substring(5), file = null;
            List<string> shown = null;
            // Points without the library's first line.
            File.WriteAllLines(tmp + "x.Pt", new[] { "G1,10.0000,20.0000,3.0000" });
            Page(page =>
            {
                file = NewLibrary(page);
                Press(page, "btnAppend_Click", Enter("K1", 1, 2, 3));
                shown = Press(page, "btnFileLoad_Click", Pick("/tmp\\" + name + "x.Pt"));
                // Listed for deletion in case the failed load left a copy in the library folder.
                made.Add(Document.EnvironmentSet.PointLibraryPath + "\\" + name + "x.Pt");
                Press(page, "btnAppend_Click", Enter("K2", 4, 5, 6));
            });
            Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_ReadFileFailed }, shown);
            Assert.Equal(file, Document.ProjectData.ListControl.FileFullPath);
            // Header, K1 and K2: the append after the failure still went into the library made
            // first.
            Assert.Equal(3, File.ReadAllLines(file).Length);
        }

        [Fact]
        public void ImportedTextFillsTheMissingSideOfEachPoint()
        {
            // Name, x, y, h, true type, B, L, H: the first point is given on the grid, the second by latitude and longitude.
            File.WriteAllLines(tmp + ".txt", new[] { "I1,2500000,500000,12,1,0,0,0", "I2,0,0,0,2,30,120,50" });
            Page(lib =>
            {
                NewLibrary(lib);
                Press(lib, "btnFileImport_Click", f =>
                {
                    // The import shows the file dialog first and then the field chooser; both
                    // reach this answer, told apart by type.
                    if (f is MyFileDialog)
                    {
                        Pick(tmp + ".txt")(f);
                        return;
                    }
                    ListBox fields = Ui.Get<ListBox>(f, "listBoxIn"), chosen = Ui.Get<ListBox>(f, "listBoxOut");
                    // Removes the chosen fields one at a time, always the first, until none are
                    // left, so the list is rebuilt from scratch.
                    while (chosen.Items.Count > 0)
                    {
                        chosen.SelectedIndex = 0;
                        Tap(f, "btnDelete_Click");
                    }
                    // Adds the first eight fields in order, so the chosen columns match the file's
                    // name, x, y, h, type, B, L, H.
                    for (int i = 0; i < 8; i++)
                    {
                        fields.SelectedIndex = i;
                        Tap(f, "btnAdd_Click");
                    }
                    Ui.Get<TextBox>(f, "tbSplitChar").Text = ",";
                    Tap(f, "btnOK_Click");
                });
            });
            ControlPoint[] read = Document.ProjectData.ListControl.ToArray();
            Assert.Equal(new[] { "I1", "I2" }, read.Select(p => p.PointName));
            XYH grid = new XYH();
            // Converting I1's computed latitude and longitude back to the grid must give the typed
            // x and y to three places.
            Document.BLH2XYh(read[0].Blh, ref grid);
            Assert.Equal(2500000, grid.x, 3);
            Assert.Equal(500000, grid.y, 3);
            BLH blh = new BLH();
            Document.xyh2BLH(read[1].Xyh, ref blh);
            // 30 and 120 degrees are π/6 and 2π/3 radians, checked to nine places after converting
            // I2's computed grid back.
            Assert.Equal(Math.PI / 6, blh.B, 9);
            Assert.Equal(Math.PI * 2 / 3, blh.L, 9);
            // The library is saved with both.
            Assert.Equal(3, File.ReadAllLines(Document.ProjectData.ListControl.FileFullPath).Length);
        }

        [Fact]
        public void ExportWritesTheListedPointsAsADrawingScript()
        {
            Page(lib =>
            {
                NewLibrary(lib);
                Press(lib, "btnAppend_Click", Enter("K1", 100, 200, 10));
                Press(lib, "btnAppend_Click", Enter("K2", 300, 400, 30));
                Press(lib, "btnFileExport_Click", Pick(tmp + ".scr"));
            });
            // The coordinates' formats are among the program's hidden strings, so only the entries' ids and names show.
            string script = File.ReadAllText(tmp + ".scr", Document.SystemEncoding);
            // The script must start with the PureH resource, then the drawing lines for K1 and K2
            // in the order they were appended.
            Assert.StartsWith(ElviTor.Properties.Resources.PureH + "Site,PETW\r\nP135,A136,\"K1\"\r\nP137,A138,\"K2\"\r\nLine Off\r\n", script);
            Assert.EndsWith(ElviTor.Properties.Resources.PureE, script);
        }

        /// <summary>A new library of A1, B2 and a3 at x 100, 200 and 300, filtered by x and name when the name is given.</summary>
        void Filtered(ctl_Project_ControlLib lib, double least, string name)
        {
            NewLibrary(lib);
            Press(lib, "btnAppend_Click", Enter("A1", 100, 0, 0));
            Press(lib, "btnAppend_Click", Enter("B2", 200, 0, 0));
            Press(lib, "btnAppend_Click", Enter("a3", 300, 0, 0));
            Press(lib, "btnSearch_Click", f =>
            {
                Ui.Get<CheckBox>(f, "checkBoxXBigger").Checked = true;
                Ui.Get<CheckBox>(f, "checkBoxName").Checked = name != null;
                // The bound goes in as text in the current culture, as a user would type it.
                Ui.Get<QUADATIATextBox>(f, "txbXBigger").Text = least.ToString();
                Ui.Get<QUADATIATextBox>(f, "txbName").Text = name;
                Ui.Click(f, "btnOK_Click");
            });
        }

        [Fact]
        public void TheFilterListsOnlyMatchingPointsAndReopensWithItsConditions()
        {
            Page(lib =>
            {
                Filtered(lib, 150, "A");
                // With x over 150 and name "A" only a3 passes: A1 has x 100, B2 lacks the letter
                // and a3 matches in either case, so the name match ignores case.
                Assert.Equal(new[] { "a3" }, Ui.Get<List<ControlPoint>>(lib, "listPoints").Select(p => p.PointName));
                Assert.Equal(1, Ui.Get<CustomListView>(lib, "listviewPoints").LvItemCount);
                // Filtering changes only what is listed; the library still holds all three points.
                Assert.Equal(3, Document.ProjectData.ListControl.Count);
                bool kept = false;
                Press(lib, "btnSearch_Click", f =>
                {
                    // Reopening the filter must show the box still ticked with the same bound;
                    // Cancel leaves the filter as it was.
                    kept = Ui.Get<CheckBox>(f, "checkBoxXBigger").Checked && Ui.Get<QUADATIATextBox>(f, "txbXBigger").Text == "150";
                    Ui.Click(f, "btnCancel_Click");
                });
                Assert.True(kept);
            });
        }

        [Fact]
        public void DeletingAFilteredPointTakesThatPointFromTheLibrary()
        {
            Page(lib =>
            {
                // Only a3, at x 300, passes x over 250, so row 0 is a3.
                Filtered(lib, 250, null);
                Select(lib, 0);
                Press(lib, "btnRemove_Click", f => { }, DialogResult.Yes);
            });
            // The delete takes a3 out of the library itself, not just out of the filtered list.
            Assert.Equal(new[] { "A1", "B2" }, Document.ProjectData.ListControl.Select(p => p.PointName));
        }

        [Fact]
        public void APointWithoutANameIsRefused()
        {
            List<string> shown = null;
            Page(lib =>
            {
                NewLibrary(lib);
                shown = Press(lib, "btnAppend_Click", f =>
                {
                    // Only x is filled in; the empty name makes OK show the invalid-input box.
                    Ui.Box(f, "textBoxX", 5);
                    Ui.Click(f, "btOK_Click");
                    // The editor stays open; the user leaves it.
                    f.DialogResult = DialogResult.Cancel;
                });
            });
            Assert.Equal(new[] { ElviTor.Properties.Resources.Msg_InvalidInput }, shown);
            // Nothing was added to the library.
            Assert.Empty(Document.ProjectData.ListControl);
        }

        [Fact]
        public void AnEditCancelledAfterTakingAListedPointLeavesTheLibrarysPoint()
        {
            Page(lib =>
            {
                NewLibrary(lib);
                Press(lib, "btnAppend_Click", Enter("K1", 100, 200, 10));
                Press(lib, "btnAppend_Click", Enter("K2", 300, 400, 30));
                Select(lib, 0);
                // K1 is taken from the control library into K2's editor, which is then cancelled.
                Press(lib, "btnUpdate_Click", f =>
                {
                    // The editor's list button opens this picker; index 1 picks K1 into the editor
                    // that K2 was opened in.
                    if (f is frmPointFromList)
                    {
                        Ui.Get<ComboBox>(f, "comboxPointList").SelectedIndex = 1;
                        Ui.Click(f, "buttonOK_Click");
                        return;
                    }
                    Ui.Click(f, "btnList_Click");
                    Ui.Click(f, "btnCancel_Click");
                });
            });
            Survey.SurveyTests.Forget(desktop, typeof(frmPointFromList));
            // Index 1 in the library is K2, which still has the 300, 400, 30 it was appended with.
            Assert.Equal(new[] { 300.0, 400.0, 30.0 }, new[] { Document.ProjectData.ListControl[1].Xyh.x, Document.ProjectData.ListControl[1].Xyh.y, Document.ProjectData.ListControl[1].Xyh.h });
        }

        [Fact]
        public void ALatitudeKeptOnCancelIsRecordedAsEnteredByLatitude()
        {
            string file = null;
            Page(lib =>
            {
                file = NewLibrary(lib);
                Press(lib, "btnAppend_Click", Enter("K1", 100, 200, 10));
                Select(lib, 0);
                // Switched to B, L, H and edited, then Cancel is answered Yes: the edit is kept.
                Press(lib, "btnUpdate_Click", f =>
                {
                    Ui.Get<RadioButton>(f, "rbBLH").Checked = true;
                    Ui.Box(f, "textBoxH", 50);
                    Ui.Click(f, "btnCancel_Click");
                }, DialogResult.Yes);
            });
            string[] fields = File.ReadAllLines(file)[1].Split(',');
            Assert.Equal(new[] { "K1", "0" }, new[] { fields[0], fields[4] });
        }

        [Fact]
        public void ANewLibraryIsNotMadeOverAnExistingOne()
        {
            List<string> shown = new List<string>();
            string file = null;
            Page(lib =>
            {
                file = NewLibrary(lib);
                Press(lib, "btnAppend_Click", Enter("K1", 1, 2, 3));
                // The same tag gives the same file name, so the dialog asks to overwrite and the
                // page then refuses.
                NewLibrary(lib, shown);
            });
            // The dialog asks first (answered Yes), then the page refuses.
            Assert.Equal(new[] { ElviTor.Properties.Resources.MSG_FILE_EXIST_COVER + Path.GetFileName(file), ElviTor.Properties.Resources.Msg_ControlPoint }, shown);
            // Header and K1: the existing library was not overwritten.
            Assert.Equal(2, File.ReadAllLines(file).Length);
            Assert.Equal("K1", Document.ProjectData.ListControl.Single().PointName);
        }

        [Fact]
        public void AProjectThatCannotBeOpenedLeavesTheOpenOneOpen()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            string old = env.ProjectName, name = "F" + tmp.Substring(5), folder = env.ProjectRoot + "\\" + name;
            Directory.CreateDirectory(folder);
            // An empty Project.prj makes the folder appear in the list.
            File.WriteAllText(folder + "\\Project.prj", "");
            List<string> shown = null;
            try
            {
                Page<ProjectInfo>(info =>
                {
                    Projects(info).Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                    // The project goes while it is listed.
                    File.Delete(folder + "\\Project.prj");
                    shown = Ui.Dialogs(() => Ui.Click(info, "buttonOpen_Click"));
                });
                Assert.Equal(new[] { ElviTor.Properties.Resources.MSG_PRJ_INFO_OPENFAILD }, shown);
                Assert.Equal(old, env.ProjectName);
                // The failed project is not put into the history.
                Assert.DoesNotContain(name, env.HistoryPrjList);
            }
            finally
            {
                // Restored unconditionally, so the project name is put back however the test ends.
                env.ProjectName = old;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ANewProjectNameTheSystemCannotTakeIsRefusedAndTheKeysWorkAgain()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            string old = env.ProjectName;
            // Saved before the dialogs so the finally block can restore it whatever the test
            // leaves.
            bool keys = AcceleratorManager.Enabled;
            List<string> shown = null;
            try
            {
                Page<ProjectInfo>(info =>
                {
                    Projects(info).Items.Cast<ListViewItem>().First(i => i.Text == old).Selected = true;
                    shown = Ui.Dialogs(() => Ui.Click(info, "buttonNewAs_Click"), DialogResult.Yes, f =>
                    {
                        // "a/b" holds a path separator, which the file system cannot take in a
                        // folder name.
                        MyInputBox.InputText = "a/b";
                        f.DialogResult = DialogResult.OK;
                    });
                });
                // The error is the last box shown, after the Yes to open the copy.
                Assert.Equal(ElviTor.Properties.Resources.MSG_PROJECT_INFO_ERRINPUTNAME, shown.Last());
                Assert.Equal(old, env.ProjectName);
                // The keys are switched back on after the refused name.
                Assert.True(AcceleratorManager.Enabled);
            }
            finally
            {
                AcceleratorManager.Enabled = keys;
            }
        }
    }
}
