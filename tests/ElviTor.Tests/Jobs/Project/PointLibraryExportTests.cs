using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Jobs.Project
{
    /// <summary>
    /// The store library page's export, through the program's file dialog (Document.SelectFile).
    /// </summary>
    [Collection("Desktop")]
    public class PointLibraryExportTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Desktop desktop;

        public PointLibraryExportTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        static void Call(object o, string method, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(method, Any | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            t.GetMethod(method, Any | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        /// <summary>Adds E1 to the store library, exports the library in the dialog's format index and returns the file's lines.</summary>
        string[] Export(int format, string extension)
        {
            StorePoint point = new StorePoint { PointName = "E1", Description = "kerb" };
            point.Xyh.x = 2560123.456;
            point.Xyh.y = 438765.432;
            point.Xyh.h = 12.5;
            Document.ProjectData.ListStore.Add(point);
            string name = "x" + Guid.NewGuid().ToString("N").Substring(0, 8), written = null;
            Form page = desktop.Show(() => new Form());
            try
            {
                ctl_Project_StoreLib lib = desktop.Invoke(() => new ctl_Project_StoreLib { Parent = page });
                desktop.Invoke(() => Call(lib, "Initialize"));
                desktop.Start(() => Call(lib, "btnFileExport_Click", null, EventArgs.Empty));
                MyFileDialog dialog = null;
                Assert.True(desktop.WaitFor(() => (dialog = Application.OpenForms.OfType<MyFileDialog>().FirstOrDefault(f => f.Visible)) != null
                    && Get<TreeView>(dialog, "treeFolder").Nodes.Count > 0));
                desktop.Invoke(() =>
                {
                    TreeView tree = Get<TreeView>(dialog, "treeFolder");
                    // The tree starts at the file system's root; the user opens it and picks tmp.
                    tree.Nodes[0].Expand();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "tmp");
                    Get<TextBox>(dialog, "tbFileName").Text = name;
                    Get<ComboBox>(dialog, "comboFilter").SelectedIndex = format;
                    Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                });
                Form done = null;
                Assert.True(desktop.WaitFor(() => (done = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                desktop.Invoke(() => done.Close());
                written = "/tmp/" + name + extension;
                return File.ReadAllLines(written);
            }
            finally
            {
                Document.ProjectData.ListStore.Remove(point);
                if (written != null)
                    File.Delete(written);
                desktop.Invoke(() => page.Close());
            }
        }

        [Fact]
        public void MeasuredPointsGoOutAsNamedCoordinates()
        {
            // 3: CSV of name and coordinates. Points stored by earlier tests in this project go out too, one line each.
            string[] lines = Export(3, ".csv");
            Assert.Equal(Document.ProjectData.ListStore.Count + 1, lines.Length);
            Assert.Equal("E1,438765.43200000,2560123.45600000,12.5000,kerb", lines.Last());
        }

        [Fact]
        public void DrawingScriptAndHdlExportsHoldTheValues()
        {
            // 0: drawing script, y x h to three decimals and the label half a metre along y.
            string script = string.Join("\n", Export(0, ".txt"));
            Assert.Contains("(438765.432,2560123.456,12.500)\n0\n", script);
            Assert.Contains("(438765.932,2560123.456,12.500)\n0\n\"E1 kerb\n\"", script);
            // 9: HDL, the last point's line carries its index, x and y.
            string[] hdl = Export(9, ".txt");
            Assert.Equal(Document.ProjectData.ListStore.Count + ",2560123.456,438765.432,,,,,,1,1,0,,,0,NewSurveyControl=finished", hdl.Last());
        }
    }
}
