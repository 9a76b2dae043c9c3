using System;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Start
{
    [Collection("Desktop")]
    public class NinePatchTests
    {
        readonly Desktop desktop;

        public NinePatchTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Esc in a module shows the nine-patch grid: its own cell keeps the module open; another
        /// cell closes it, and the main window opens that module.
        /// </summary>
        [Fact]
        public void EscJumpsFromOneModuleToAnother()
        {
            desktop.Invoke(() =>
            {
                using (MainForm main = new MainForm())
                {
                    main.ShowSubForm<frmParameter>();
                    frmParameter parameter = Application.OpenForms.OfType<frmParameter>().Single();
                    Action<OneofNinePatch> tap = cell => Tap(parameter, cell);

                    tap(OneofNinePatch.Parameter);
                    Assert.True(parameter.Visible);
                    Assert.Empty(Application.OpenForms.OfType<frmCOGO>());

                    tap(OneofNinePatch.COGO);
                    Assert.False(parameter.Visible);
                    frmCOGO cogo = Application.OpenForms.OfType<frmCOGO>().Single();
                    Assert.Same(main, cogo.Boss);
                    Assert.Equal(OneofNinePatch.Nothing, frmNinePatch.NinePatchGoal);
                    cogo.Close();
                }
            });
        }

        /// <summary>Esc in Parameter, then the cell in the nine-patch grid.</summary>
        static void Tap(frmParameter parameter, OneofNinePatch cell)
        {
            Dialogs(() => Call(parameter, "ShowNinePatch", null, EventArgs.Empty), answer: grid =>
            {
                if (!(grid is frmNinePatch))
                    return;
                NinePatchMenu menu = Get<NinePatchMenu>(grid, "NPM");
                menu.SelectedItem.Press = false;
                menu.Items[(int)cell].Press = true;
                Click(grid, "NPM_Click");
            });
        }

        /// <summary>
        /// The jump opens 工程 as Parameter closes; a window manager may then refuse 工程 the
        /// focus: 工程 still shows its page in place of the main window.
        /// </summary>
        [Fact]
        public void JumpToProjectShowsItsPageWithoutTheFocus()
        {
            MainForm main = desktop.Show(() => new MainForm());
            desktop.Invoke(() => main.ShowSubForm<frmParameter>());
            frmParameter parameter = WindowLayerTests.Shown<frmParameter>(desktop);
            desktop.RefusesFocus = true;
            try
            {
                desktop.Start(() => Tap(parameter, OneofNinePatch.Project));
                frmProject project = WindowLayerTests.Shown<frmProject>(desktop);
                Assert.True(desktop.WaitFor(() => project.Controls.OfType<ProjectInfo>().Any() && !main.Visible));
                desktop.Invoke(() => project.Close());
            }
            finally
            {
                desktop.RefusesFocus = false;
            }
            Assert.True(desktop.WaitFor(() => main.Visible));
            desktop.Invoke(() => main.Dispose());
        }
    }
}
