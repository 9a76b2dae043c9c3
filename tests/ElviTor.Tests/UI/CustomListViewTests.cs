/*
 * Checks the program's list view: adding, inserting and removing rows, moving the selection with
 * its change events, painting, and renaming and scaling column headers. CustomListView.scale is
 * static and shared, so the scaling test restores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UI
{
    public class CustomListViewTests
    {
        static CustomListViewItem Row(string name)
        {
            // A point-name cell plus X and Y cells.
            CustomListViewItem item = new CustomListViewItem(name);
            item.SubItems.Add(new Item("1.000"));
            item.SubItems.Add(new Item("2.000"));
            return item;
        }

        [Fact]
        public void PointTableSelectsMovesAndRemovesRows()
        {
            using (Form form = new Form())
            {
                CustomListView lv = new CustomListView();
                lv.Size = new Size(230, 200);
                form.Controls.Add(lv);
                lv.AddColHeader(new List<subItem> { new subItem("点名", 85), new subItem("X", 85), new subItem("Y", 85) });
                List<CustomListViewItem> rows = new List<CustomListViewItem>();
                for (int i = 0; i < 20; i++)
                {
                    rows.Add(Row("K" + i));
                }
                lv.Add(rows);
                int changed = 0;
                // Counts each raise of SelectedIndexChanged.
                lv.SelectedIndexChanged += (s, e) => changed++;
                form.Show();

                lv.SelectRowIndex = 0;
                lv.MoveDown(null, EventArgs.Empty);
                Assert.Equal(1, lv.SelectRowIndex);
                // Setting the index and moving down each raise the event.
                Assert.True(changed >= 2);
                // Removes K1 and K2 from the selected row on; inserting K99 at the top then leaves
                // 20 − 2 + 1 = 19 rows, starting K99, K0, K3.
                lv.RemoveRange(lv.SelectRowIndex, 2);
                lv.Insert(0, Row("K99"));
                Assert.Equal(19, lv.LvItemCount);
                Assert.Equal("K99", lv.zItems[0].SubItems[0].Text);
                Assert.Equal("K3", lv.zItems[2].SubItems[0].Text);
                for (int i = 0; i < 30; i++)
                {
                    lv.MoveDown(null, EventArgs.Empty);
                }
                // Thirty moves stop on the last row, index 18.
                Assert.Equal(18, lv.SelectRowIndex);
                // The table, its header, the scroll bars and their arrow images paint.
                form.Refresh();
            }
        }

        [Fact]
        public void ColumnHeadersAreRenamedInPlaceAndScaled()
        {
            CustomListView lv = new CustomListView();
            lv.zColItems = new subItem[] { new subItem("X", 60), new subItem("Y", 60) };
            // NEZcoordinate renames X/Y to N/E through zColItems.
            lv.zColItems[0].Text = "N";
            Assert.Equal("N", lv.zColItems[0].Text);
            double scale = CustomListView.scale;
            try
            {
                CustomListView.scale = 2.0;
                // Widths are multiplied by the static scale when a header is made: 60 × 2 = 120.
                Assert.Equal(120, new subItem("H", 60).Width);
            }
            finally
            {
                // Restores the static scale that other code reads.
                CustomListView.scale = scale;
            }
        }
    }
}
