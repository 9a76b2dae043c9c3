/*
 * Drives the point picker on the shared desktop fixture. Twelve stake points are added to the
 * project list, and the picker is shown modally through desktop.Start. Its name list is opened and
 * the third row is clicked with a real pointer. The test then expects both the combo text and
 * ReturnPt to be that point. The finally block closes the picker and removes the added points
 * again.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.Jobs.Survey;
using ElviTor.Tests.UIControls;
using PagedCombobox;
using QUADATIA.Data;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;

namespace ElviTor.Tests.UI
{
    /// <summary>The point picker (从点库选点): its name list opens inside the form, where every name can be clicked.</summary>
    [Collection("Desktop")]
    public class PagedComboBoxTests
    {
        readonly Desktop desktop;

        public PagedComboBoxTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        [Fact]
        public void TheThirdNameIsClickedInTheOpenList()
        {
            StakePoint[] points = Enumerable.Range(1, 12).Select(i => new StakePoint { PointName = "P" + i }).ToArray();
            Document.ProjectData.ListStake.AddRange(points);
            // Kept as a reference so that the last assert checks identity and not just the name.
            StakePoint third = Document.ProjectData.ListStake[2];
            frmPointFromList picker = desktop.Invoke(() => frmPointFromList.Instance);
            try
            {
                desktop.Invoke(() => picker.DefatultListSelectIndex = 2);
                desktop.Start(() => picker.ShowDialog(new Control()));
                PagedComboBox names = Get<PagedComboBox>(picker, "comboxPointName");
                // Before the list opens, the combo shows the first point's name.
                Assert.True(desktop.WaitFor(() => picker.Visible && names.Text == Document.ProjectData.ListStake[0].PointName));
                desktop.Invoke(() => Get<Button>(names, "buttonList").PerformClick());
                ListView list = names.pagedListbox.listView1;
                Rectangle row = desktop.Invoke(() => list.Items[2].Bounds);
                // Clicks 10 pixels into the row at half its height, using bounds read on the UI
                // thread.
                desktop.Click(list, new Point(row.X + 10, row.Y + row.Height / 2));
                Assert.Equal(third.PointName, desktop.Invoke(() => names.Text));
                Assert.Same(third, picker.ReturnPt);
            }
            finally
            {
                desktop.Invoke(() => picker.Close());
                SurveyTests.Forget(desktop, typeof(frmPointFromList));
                foreach (StakePoint p in points)
                    Document.ProjectData.ListStake.Remove(p);
            }
        }
    }
}
