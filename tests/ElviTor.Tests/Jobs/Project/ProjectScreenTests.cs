/*
 * Runs a project through its life on the desktop's UI thread: it creates the project through the
 * project page's input box, edits its coordinate system on the survey setting page, then deletes
 * it with a backup zip. Clicks that open modal dialogs start through desktop.Start. The test then
 * polls until the dialog is visible, answers it, and waits again for the effect on disk or in the
 * settings. In finally, the old project is reopened and the folder, the history entry and the zip
 * are removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElviTor.Tests.Jobs.Setting;
using ElviTor.Tests.UIControls;
using ICSharpCode.SharpZipLib.Zip;
using QUADATIA.CoordSetCE;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Jobs.Project
{
    /// <summary>
    /// The project page (frmProject's ProjectInfo), its buttons pressed on the UI thread and its
    /// dialogs answered there.
    /// </summary>
    [Collection("Desktop")]
    public class ProjectScreenTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly Desktop desktop;

        public ProjectScreenTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Finds the first type up the chain that declares the method. It passes a null sender and
        /// EventArgs.Empty when the method takes parameters, so the same helper runs both
        /// UpdateControls and click handlers.
        /// </summary>
        static void Call(object o, string method)
        {
            Type t = o.GetType();
            while (t.GetMethod(method, Any | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            MethodInfo m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
            m.Invoke(o, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
        }

        T Dialog<T>(Func<Form, bool> which) where T : Form
        {
            T found = null;
            // The form found is assigned inside the polled condition, so the visible match is
            // kept. The test fails if WaitFor returns false.
            Assert.True(desktop.WaitFor(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && which(f))) != null));
            return found;
        }

        [Fact]
        public void ANewProjectIsMadeAndDeletedWithItsBackup()
        {
            EnvironmentSetting env = Document.EnvironmentSet;
            string old = env.ProjectName, name = "J" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The path where the delete is expected to leave its backup. The finally block removes
            // it.
            string zip = env.ProjectRoot + "/ALLPROJECTS/" + name + "_备份.zip";
            Form page = desktop.Show(() => new Form());
            ProjectInfo info = desktop.Invoke(() => new ProjectInfo { Parent = page });
            try
            {
                // Start is used rather than Invoke because the handler blocks in the modal input
                // box.
                desktop.Start(() => Call(info, "buttonNew_Click"));
                MyInputBox box = Dialog<MyInputBox>(f => true);
                // The name is padded with spaces, and the assertions expect it without them.
                desktop.Invoke(() => MyInputBox.InputText = " " + name + " ");
                // A real mouse click at (10, 10) inside the OK button, rather than setting the
                // dialog result.
                desktop.Click(desktop.Invoke(() => box.Controls.Find("buttonOkay", true)[0]), new System.Drawing.Point(10, 10));
                Assert.True(desktop.WaitFor(() => env.ProjectName == name));
                Assert.True(File.Exists(env.ProjectRoot + "/" + name + "/Project.prj"));
                Assert.Equal(name, env.HistoryPrjList[0]);
                // Its coordinate system, edited on the setting page (central meridian), is kept in its datum.
                desktop.Invoke(() =>
                {
                    ctl_Setting_Survey survey = new ctl_Setting_Survey();
                    ScreenDriver.Call(survey, "Initialize");
                    TabControl tabs = ScreenDriver.Get<CoordSetCE>(survey, "coordSetCE1").Controls.OfType<TabControl>().First();
                    // 114 degrees, in radians, typed into the first text box of the second tab. It
                    // is read back as the datum's Lo below.
                    tabs.TabPages[1].Controls.OfType<QUADATIATextBox>().First().data = 114 * Math.PI / 180;
                    // Arranged before CloseCheck, so the message box it raises is answered Yes.
                    ScreenDriver.AnswerMessage(text => { }, DialogResult.Yes);
                    Assert.True(survey.CloseCheck());
                });
                bool ok = false;
                // The value is compared to nine decimals.
                Assert.Equal(114 * Math.PI / 180, DatumReader.ReadProjectDatumPar(null, env.ProjectPath, name, ref ok).PPs.Lo, 9);

                // The open project cannot go; with the old one open again it can, and No keeps a zip of it.
                desktop.Invoke(() =>
                {
                    env.ProjectName = old;
                    Document.ProjectData.Open(old, env.ProjectPath, env.PointLibraryPath);
                    Call(info, "UpdateControls");
                    ListView list = (ListView)info.Controls.Find("ListViewPrj", true)[0];
                    list.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                });
                // Start again, because the delete blocks in its message box until the answer
                // below.
                desktop.Start(() => Call(info, "buttonDelete_Click"));
                Form ask = Dialog<Form>(f => f.GetType().Name == "MessageBoxForm");
                desktop.Invoke(() => ask.DialogResult = DialogResult.No);
                // Polled, because the delete finishes on the UI thread after the box closes.
                Assert.True(desktop.WaitFor(() => !Directory.Exists(env.ProjectRoot + "/" + name)));
                Assert.DoesNotContain(name, env.HistoryPrjList);
                // The zip must hold the project's Project.prj under its folder name.
                using (ZipFile backup = new ZipFile(zip))
                    Assert.NotNull(backup.GetEntry(name + "/Project.prj"));
            }
            finally
            {
                // The host form is closed before the project state is restored.
                desktop.Invoke(() => page.Close());
                if (env.ProjectName != old)
                {
                    env.ProjectName = old;
                    Document.ProjectData.Open(old, env.ProjectPath, env.PointLibraryPath);
                }
                env.HistoryPrjList.Remove(name);
                if (Directory.Exists(env.ProjectRoot + "/" + name))
                    Directory.Delete(env.ProjectRoot + "/" + name, true);
                File.Delete(zip);
            }
        }
    }
}
