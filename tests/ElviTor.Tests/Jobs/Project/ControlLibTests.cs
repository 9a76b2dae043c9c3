using System;
using System.Collections.Generic;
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
        readonly Desktop desktop;
        readonly string tmp = "/tmp/" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly string oldLibrary = Document.ProjectData.ListControl.FileFullPath;
        readonly List<string> made = new List<string>();

        public ControlLibTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        public void Dispose()
        {
            Document.ProjectData.ListControl.FileFullPath = oldLibrary;
            Document.ProjectData.ListControl.LoadFile();
            foreach (string f in made.Concat(Directory.GetFiles("/tmp", tmp.Substring(5) + "*")))
                File.Delete(f);
        }

        /// <summary>Opens the page on a form of its own, runs the job on it, then lets it go.</summary>
        void Page(Action<ctl_Project_ControlLib> job)
        {
            Form page = desktop.Show(() => new Form());
            try
            {
                desktop.Invoke(() =>
                {
                    ctl_Project_ControlLib lib = new ctl_Project_ControlLib { Parent = page };
                    Ui.Call(lib, "Initialize");
                    job(lib);
                });
            }
            finally
            {
                desktop.Invoke(() => page.Close());
            }
        }

        /// <summary>Presses a button; each message box is answered with box, each other dialog by answer.</summary>
        static List<string> Press(object page, string handler, Action<Form> answer, DialogResult box = DialogResult.OK)
        {
            return Ui.Dialogs(() => Ui.Click(page, handler), box, f =>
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
                typeof(MyFileDialog).GetField("selectedFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, path);
                Ui.Click(f, "btnOK_Click");
            };
        }

        /// <summary>Types a point into frmControlPointEditor and presses OK.</summary>
        static Action<Form> Enter(string name, double x, double y, double h)
        {
            return f =>
            {
                Ui.Get<QUADATIATextBox>(f, "textBoxName").Text = name;
                Ui.Box(f, "textBoxX", x);
                Ui.Box(f, "textBoxY", y);
                Ui.Box(f, "textBoxH", h);
                Ui.Click(f, "btOK_Click");
            };
        }

        static void Select(ctl_Project_ControlLib lib, int row)
        {
            Ui.Get<CustomListView>(lib, "listviewPoints").SelectRowIndex = row;
        }

        string NewLibrary(ctl_Project_ControlLib lib)
        {
            string name = tmp.Substring(5);
            Press(lib, "btnFileNew_Click", Pick(tmp));
            string file = Document.EnvironmentSet.PointLibraryPath + "\\" + name + ".Pt";
            made.Add(file);
            return file;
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
                Select(lib, 0);
                Press(lib, "btnUpdate_Click", Enter("K3b", 310, 410, 31));
                Select(lib, 2);
                Press(lib, "btnRemove_Click", f => { }, DialogResult.Yes);
            });
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("#ControlPoints,File Version:1,Item Count:", lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("K2,200.0000,300.0000,20.0000,1,", lines[1]);
            Assert.StartsWith("K3b,310.0000,410.0000,31.0000,1,", lines[2]);
            Assert.Equal(file, Document.ProjectData.ListControl.FileFullPath);
        }
    }
}
