/*
 * Opens the parameter screen's About page through its menu handler and checks the version and date
 * labels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ElviTor.Tests.Jobs.Ui;

namespace ElviTor.Tests.Jobs.Parameter
{
    public class AboutTests
    {
        /// <summary>The parameter screen's About page gives the program's version and release date.</summary>
        [Fact]
        public void AboutShowsTheVersionAndTheReleaseDate()
        {
            using (frmParameter form = new frmParameter())
            {
                // Calls the menu handler directly with the About item as sender, which adds the
                // ctl_About page to the form.
                Call(form, "MenuItemClicked", Get<MenuItem>(form, "menuItemAbout"), EventArgs.Empty);
                ctl_About page = form.Controls.OfType<ctl_About>().Single();
                // The label ends with ":" and the program assembly's version to three parts.
                Assert.EndsWith(":" + typeof(Program).Assembly.GetName().Version.ToString(3), Get<Label>(page, "lbVer").Text);
                // The date is formatted with the current culture's long date pattern, as the label
                // shows it.
                Assert.EndsWith(":" + new DateTime(2011, 12, 20).ToString("D"), Get<Label>(page, "lbUpdate").Text);
            }
        }
    }
}
