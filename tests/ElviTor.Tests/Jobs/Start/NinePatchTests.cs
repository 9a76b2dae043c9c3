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
                    Action<OneofNinePatch> tap = cell => Dialogs(() => Call(parameter, "ShowNinePatch", null, EventArgs.Empty), answer: grid =>
                    {
                        NinePatchMenu menu = Get<NinePatchMenu>(grid, "NPM");
                        menu.SelectedItem.Press = false;
                        menu.Items[(int)cell].Press = true;
                        Click(grid, "NPM_Click");
                    });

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
    }
}
