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
    /// <summary>The point picker (从点库选点): its name list opens where the user can click every name.</summary>
    [Collection("Desktop")]
    public class PagedComboBoxTests
    {
        readonly Desktop desktop;

        public PagedComboBoxTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        [Fact]
        public void TheThirdNameOfTheStakeLibraryIsClickedInTheOpenList()
        {
            StakePoint[] points = Enumerable.Range(1, 12).Select(i => new StakePoint { PointName = "P" + i }).ToArray();
            Document.ProjectData.ListStake.AddRange(points);
            frmPointFromList picker = desktop.Invoke(() => frmPointFromList.Instance);
            try
            {
                desktop.Invoke(() => picker.DefatultListSelectIndex = 2);
                desktop.Start(() => picker.ShowDialog(new Control()));
                PagedComboBox names = Get<PagedComboBox>(picker, "comboxPointName");
                Assert.True(desktop.WaitFor(() => picker.Visible && names.Text == "P1"));
                desktop.Invoke(() => Get<Button>(names, "buttonList").PerformClick());
                ListView list = names.pagedListbox.listView1;
                Rectangle third = desktop.Invoke(() => list.Items[2].Bounds);
                desktop.Click(list, new Point(third.X + 10, third.Y + third.Height / 2));
                Assert.Equal("P3", desktop.Invoke(() => names.Text));
                Assert.Same(points[2], picker.ReturnPt);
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
