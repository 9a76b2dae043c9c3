using System.Drawing;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;

namespace ElviTor.Tests.Jobs.Cogo
{
    /// <summary>The area on the map (ctlAreaInView): the user taps the project's points on the map.</summary>
    [Collection("Desktop")]
    public class AreaInViewTests
    {
        readonly Desktop desktop;

        public AreaInViewTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        [Fact]
        public void TappedPointsGiveTheAreaOfTheirPolygon()
        {
            StorePoint[] points = new StorePoint[3];
            for (int i = 0; i < 3; i++)
            {
                points[i] = new StorePoint { PointName = "M" + i };
                points[i].Xyh.x = 5000 + (i == 1 ? 10 : 0);
                points[i].Xyh.y = 7000 + (i == 2 ? 20 : 0);
                Document.ProjectData.ListStore.Add(points[i]);
            }
            Form page = desktop.Show(() => new Form());
            try
            {
                ctlAreaInView view = desktop.Invoke(() => new ctlAreaInView { Parent = page });
                MapCE map = Get<MapCE>(view, "mapCE");
                desktop.Invoke(() =>
                {
                    Call(view, "Initialize");
                    map.UpdateConvert(5005, 7010, 5);
                });
                foreach (StorePoint p in points)
                {
                    int x = 0, y = 0;
                    map.PosConvertor.ToClientPoint(p.Xyh.x, p.Xyh.y, ref x, ref y);
                    desktop.Click(map, new Point(x, y));
                }
                Assert.True(desktop.WaitFor(() => Get<Label>(view, "label1").Text.Contains("100.000")));
                Assert.Contains((10 + 20 + System.Math.Sqrt(500)).ToString("F3"), desktop.Invoke(() => Get<Label>(view, "label1").Text));
            }
            finally
            {
                foreach (StorePoint p in points)
                {
                    Document.ProjectData.ListStore.Remove(p);
                }
                desktop.Invoke(() => page.Close());
            }
        }
    }
}
