using System;
using System.IO;
using System.Windows.Forms;
using ElviTor.Tests.Receiver;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Wizard
{
    [Collection("Receiver")]
    public class WizardTests : IClassFixture<StandIn>
    {
        readonly StandIn receiver;

        public WizardTests(StandIn receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// Step 1 creates and opens the project; keeping the connected receiver, the wizard goes on
        /// to its information, expiry date included. Cancel reopens the old project and deletes
        /// the new one.
        /// </summary>
        [Fact]
        public void CreatesTheProjectShowsTheReceiverAndCancelTakesItBack()
        {
            using (Use(receiver))
            {
                string old = Document.EnvironmentSet.ProjectName;
                string name = "W" + DateTime.Now.Ticks % 1000000;
                frmFrameWizard wizard = new frmFrameWizard();
                wizard.Show();
                ctlCreateProject create = Get<ctlCreateProject>(wizard, "_ctlCreateProject");
                Get<QUADATIATextBox>(create, "New_ProjectName").Text = name;

                Dialogs(() => Click(wizard, "buttonNext_Click"), DialogResult.No);
                Assert.Equal(name, Document.EnvironmentSet.ProjectName);
                string folder = Document.EnvironmentSet.ProjectPath;
                Assert.True(Directory.Exists(folder));
                ctlGpsInformation info = Get<ctlGpsInformation>(wizard, "_ctlGpsInfo");
                Assert.Same(info, wizard.CurrentControl);
                // The page reads the receiver when it paints.
                info.Refresh();
                Assert.Equal("2015-06-30", Get<Label>(info, "lb22").Text);
                Assert.Equal("3.900", Get<Label>(info, "lb55").Text);

                Dialogs(() => Click(wizard, "btCancel_Click"), DialogResult.Yes);
                Assert.Equal(old, Document.EnvironmentSet.ProjectName);
                Assert.False(Directory.Exists(folder));
                Assert.DoesNotContain(name, Document.EnvironmentSet.HistoryPrjList);
            }
        }
    }
}
