/*
 * Drives the map-area page of the COGO screen on the shared desktop UI thread. Tests put points
 * into the project's shared store, open the page, and read the map's bitmap or the result label.
 * Each test removes its points in a finally block so other tests see the store as it was. Private
 * fields and handlers are reached by name through the ScreenDriver helpers.
 */
using System;
using System.Drawing;
using System.Linq;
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
        /// <summary>
        /// Shared through the "Desktop" collection; Show, Invoke, Click and WaitFor run their work
        /// on that desktop's UI thread.
        /// </summary>
        readonly Desktop desktop;

        public AreaInViewTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Ten first openings from the COGO menu of a project with many points: each map shows the
        /// point at its centre (the first paint made the map's picture anew while the render still
        /// drew into the old one, which ended the program, or after it, which left the map blank).
        /// </summary>
        [Fact]
        public void EachFirstOpeningDrawsTheProjectsPoints()
        {
            // 3000 points laid out in a grid of 60 columns, 2 m apart: point 61 sits at x = 5000 +
            // 1·2 = 5002, y = 7000 + 1·2 = 7002.
            StorePoint[] points = Enumerable.Range(0, 3000).Select(i => new StorePoint { PointName = "G" + i }).ToArray();
            for (int i = 0; i < points.Length; i++)
            {
                points[i].Xyh.x = 5000 + i % 60 * 2;
                points[i].Xyh.y = 7000 + i / 60 * 2;
            }
            // The points go into the project's shared store, so each opening of the page draws
            // them; the finally block takes them out again.
            Document.ProjectData.ListStore.AddRange(points);
            try
            {
                for (int n = 0; n < 10; n++)
                {
                    frmCOGO cogo = desktop.Show(() => new frmCOGO());
                    // Calls the menu handler directly, with the area-in-view menu item as sender,
                    // just as a tap on that item would.
                    desktop.Invoke(() => Call(cogo, "MenuClick", Get<MenuItem>(cogo, "menuItemAreaInView"), EventArgs.Empty));
                    MapCE map = Get<MapCE>(Get<ctlAreaInView>(cogo, "_ctlAreaInView"), "mapCE");
                    // The pixel can only be read after the map is initialised and its render has
                    // finished, or the bitmap may still be empty or being replaced.
                    Assert.True(desktop.WaitFor(() => map.Isinitial && !Get<bool>(map, "_drawing")));
                    // The point at the middle index of the store, which the first drawing is
                    // expected to place at the map's centre.
                    StorePoint centre = Document.ProjectData.ListStore[Document.ProjectData.ListStore.Count / 2];
                    int x = 0, y = 0;
                    map.PosConvertor.ToClientPoint(centre.Xyh.x, centre.Xyh.y, ref x, ref y);
                    // Reads the pixel at that point's client position in the map's background
                    // bitmap, on the UI thread; black means the point was drawn there.
                    Assert.Equal(Color.Black.ToArgb(), desktop.Invoke(() => Get<Bitmap>(map, "_bkImage").GetPixel(x, y).ToArgb()));
                    desktop.Invoke(() => cogo.Close());
                }
            }
            finally
            {
                // Removes only the points this test added and leaves any others in the store.
                Document.ProjectData.ListStore.RemoveAll(p => points.Contains(p));
            }
        }

        [Fact]
        public void TappedPointsGiveTheAreaOfTheirPolygon()
        {
            StorePoint[] points = new StorePoint[3];
            for (int i = 0; i < 3; i++)
            {
                points[i] = new StorePoint { PointName = "M" + i };
                // Three points forming a right triangle: (5000, 7000), (5010, 7000) and (5000,
                // 7020), with legs 10 and 20.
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
                    // Centres the map on the middle of the triangle's bounding box, (5005, 7010),
                    // so all three points fall inside the control.
                    map.UpdateConvert(5005, 7010, 5);
                });
                foreach (StorePoint p in points)
                {
                    int x = 0, y = 0;
                    map.PosConvertor.ToClientPoint(p.Xyh.x, p.Xyh.y, ref x, ref y);
                    // Each point is tapped at the client position the map's own converter gives
                    // for it.
                    desktop.Click(map, new Point(x, y));
                }
                // Area 10·20/2 = 100, shown to three decimals.
                Assert.True(desktop.WaitFor(() => Get<Label>(view, "label1").Text.Contains("100.000")));
                // The perimeter is 10 + 20 + √500 ≈ 52.361, formatted the same way as the label.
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
