/*
 * Drives the road pages ctlCenterLine and ctlTransect the way a user would. Each test builds a
 * page, clicks its handlers, fills in the editors and file dialogs they open, and then checks
 * three things: the files written, the rows shown, and the alignment or template that
 * Document.SurveySet takes on. The page work runs inside desktop.Invoke, so pages, editors and
 * messages live on the desktop's UI thread. Answers for an editor, a file name or a message are
 * arranged before the click that brings it up. Each test instance works in its own temporary
 * folder, made in the constructor and removed with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Screens.ScreensTests;
using static ElviTor.Tests.Jobs.Road.RoadTests;

namespace ElviTor.Tests.Jobs.Road
{
    /// <summary>
    /// The centre line by elements and by coordinates, its view, and the cross-section template,
    /// each through its page and the dialogs it opens, on the desktop's UI thread. The line runs
    /// north 100 m from (0, 0), then turns right on R 50 for a quarter circle.
    /// </summary>
    [Collection("Desktop")]
    public class CenterLineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this Guid keeps the files of one test out
        /// of another's folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-cl-" + Guid.NewGuid().ToString("N"));
        readonly Desktop desktop;

        public CenterLineTests(Desktop desktop)
        {
            this.desktop = desktop;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Survey.SurveyTests.Forget(desktop, typeof(frmStakeSamplePoint));
            // Recursive, so the .sec, .phi and .tpl files a test left behind go with the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>Types 0 into the start fields of the elements page, or of the coordinates page.</summary>
        static void StartAtZero(ctlCenterLine page, bool coordinates)
        {
            // Four fields on the elements page and three on the coordinates page; both pages then
            // save the start as "0,0,0,0", which the file checks below expect.
            foreach (string box in coordinates ? new[] { "textBoxCX", "textBoxCY", "textBoxCL0" } : new[] { "textBoxX", "textBoxY", "textBoxL0", "textBoxA" })
                Type(page, box, "0");
        }

        /// <summary>Adds one element on the elements page: its type, radius, length; direction right.</summary>
        static void AddElement(ctlCenterLine page, string type, string radius, string length)
        {
            // The editor's answer is arranged before the buttonAdd_Click below. type is the name
            // of the radio button to check, such as rbLine or rbCurve.
            Answer<frmCenterLineEditor2>(editor =>
            {
                Get<RadioButton>(editor, type).Checked = true;
                // A straight takes no radius, so null leaves textBoxR1 untouched.
                if (radius != null) Type(editor, "textBoxR1", radius);
                Type(editor, "textBoxLS", length);
                Click(editor, "buttonOK_Click");
            });
            Click(page, "buttonAdd_Click");
        }

        /// <summary>
        /// Station 150 is 50 m into the R 50 curve, a turn of 50 / 50 = 1 rad. The curve starts at
        /// (100, 0) heading north, with its centre 50 m to the right at (100, 50). The point is
        /// therefore x = 100 + 50·sin 1 ≈ 142.074 and y = 50 − 50·cos 1 ≈ 22.985, with x north and
        /// y east.
        /// </summary>
        static void AssertOnTheQuarterCircle()
        {
            double x = 0, y = 0;
            // GetPosAtL reads the alignment that the last Load gave Document.SurveySet, so each
            // caller must click Load first.
            Document.SurveySet.RoadAlignment.GetPosAtL(150, ref x, ref y);
            Assert.Equal(100 + 50 * Math.Sin(1), x, 3);
            Assert.Equal(50 - 50 * Math.Cos(1), y, 3);
        }

        /// <summary>The start fields of the elements tab, hidden when the page is made, take a user's click once it is chosen.</summary>
        [Fact]
        public void TheElementsTabsStartFieldTakesAClick()
        {
            Form host = desktop.Show(() => new Form());
            ctlCenterLine page = desktop.Invoke(() => new ctlCenterLine());
            desktop.Invoke(() => host.Controls.Add(page));
            desktop.Invoke(() => Click(page, "btSection_Click"));
            Control x = Get<Control>(page, "textBoxX");
            // A real pointer click at (5, 5) inside the box, sent through the desktop rather than
            // by calling a handler; focus is then read on the UI thread.
            desktop.Click(x, new Point(5, 5));
            Assert.True(desktop.Invoke(() => x.Focused));
            desktop.Invoke(() => host.Close());
        }

        /// <summary>
        /// Saves two elements, imports the file into a second, fresh page, then loads it as the
        /// road. The file, the imported rows and the road must all agree.
        /// </summary>
        [Fact]
        public void ElementsSavedImportedAndLoadedBecomeTheRoadToStake()
        {
            string file = Path.Combine(dir, "line.sec");
            string[] rows = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                StartAtZero(page, false);
                AddElement(page, "rbLine", null, "100");
                // 78.5398 ≈ 50·π/2, the length of a quarter circle of R 50.
                AddElement(page, "rbCurve", "50", "78.5398");
                // The file name is arranged before btSave_Click asks for it.
                SaveAs(file);
                Click(page, "btSave_Click");

                ctlCenterLine imported = new ctlCenterLine();
                Click(imported, "btSection_Click");
                Pick(file);
                Click(imported, "btImport_Click");
                // Each row is flattened to its cells joined by commas, the same form the element
                // lines of the file take.
                rows = Get<ListView>(imported, "listViewBlock").Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                CloseMessage();
                Click(imported, "BtLoad_Click");
            });
            // The start "0,0,0,0" sits between two blank lines. A straight has no radius and is
            // written with int.MaxValue, 2147483647, in both radius columns.
            Assert.Equal(new[] { "", "0,0,0,0", "", "Line,2147483647,2147483647,100,Right", "Curve,50,50,78.5398,Right" }, File.ReadAllLines(file));
            // Skip(3) drops the header, so the imported rows must match the element lines cell by
            // cell.
            Assert.Equal(File.ReadAllLines(file).Skip(3), rows);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            AssertOnTheQuarterCircle();
        }

        /// <summary>The turn the user picks by its caption is the turn the element is saved with.</summary>
        [Theory]
        [InlineData("右偏", "Right")]
        [InlineData("左偏", "Left")]
        public void TheTurnPickedByItsCaptionIsSaved(string caption, string turn)
        {
            string saved = desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                Answer<frmCenterLineEditor2>(editor =>
                {
                    Get<RadioButton>(editor, "rbCurve").Checked = true;
                    Type(editor, "textBoxR1", "50");
                    Type(editor, "textBoxLS", "78.5398");
                    // SelectedItem matches by value, so the combo box must hold these exact
                    // captions.
                    Get<ComboBox>(editor, "comboBoxDirection").SelectedItem = caption;
                    Click(editor, "buttonOK_Click");
                });
                Click(page, "buttonAdd_Click");
                // Cell 4 of the first row is the turn, the same column the file lines carry.
                return Get<ListView>(page, "listViewBlock").Items[0].SubItems[4].Text;
            });
            Assert.Equal(turn, saved);
        }

        /// <summary>Adds one element on the coordinates page, from where the last one ends to (x, y).</summary>
        static string AddByCoordinates(ctlCenterLine page, string x, string y, string radius)
        {
            string start = null;
            Answer<frmCenterLineEditor3>(editor =>
            {
                // tbfx and tbfy are read before anything is typed, so they show where the editor
                // begins the new element.
                start = Get<Control>(editor, "tbfx").Text + "," + Get<Control>(editor, "tbfy").Text;
                if (radius != null)
                {
                    Get<RadioButton>(editor, "rbCurve").Checked = true;
                    Type(editor, "textBoxR1", radius);
                    Get<ComboBox>(editor, "comboBoxDirection").SelectedIndex = 1;
                }
                // Only the end point is typed; the saved length (100.000 for the straight, 78.540
                // for the quarter circle) follows from the start, the end and the radius.
                Type(editor, "tbex", x);
                Type(editor, "tbey", y);
                Click(editor, "buttonOK_Click");
            });
            Click(page, "buttonAdd_Click");
            return start;
        }

        /// <summary>A spiral into a straight (end radius infinite) opens in the editor as it is, and OK keeps it.</summary>
        [Fact]
        public void EditingASpiralIntoAStraightKeepsIt()
        {
            string[] before = null, after = null;
            List<string> boxes = null;
            Form host = desktop.Show(() => new Form());
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                host.Controls.Add(page);
                Click(page, "btSection_Click");
                Answer<frmCenterLineEditor2>(editor =>
                {
                    Get<RadioButton>(editor, "rbSpiral").Checked = true;
                    Type(editor, "textBoxR1", "50");
                    // OnClick is called rather than a mouse click. Its effect shows in the saved
                    // row as 2147483647 in the end-radius column.
                    Call(Get<CheckBox>(editor, "cbR2"), "OnClick", EventArgs.Empty);
                    Type(editor, "textBoxLS", "30");
                    Click(editor, "buttonOK_Click");
                });
                Click(page, "buttonAdd_Click");
                ListView rows = Get<ListView>(page, "listViewBlock");
                before = rows.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray();
                rows.Items[0].Selected = true;
                // Cancel closes the editor only when OK did not, so the Edit click returns in
                // either case.
                boxes = Ui.Dialogs(() => Click(page, "buttonEdit_Click"), DialogResult.OK, editor =>
                {
                    Click(editor, "buttonOK_Click");
                    if (editor.DialogResult != DialogResult.OK)
                        Click(editor, "btCancel_Click");
                });
                after = rows.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray();
                host.Close();
            });
            Assert.Equal(new[] { "Spiral", "50", "2147483647", "30", "Right" }, before);
            // No messages means OK raised no complaint about the infinite end radius.
            Assert.Empty(boxes);
            Assert.Equal(before, after);
        }

        /// <summary>
        /// Loading unsaved rows saves them first; an import of that file goes on from where its
        /// last element ends.
        /// </summary>
        [Fact]
        public void CoordinateElementsAreSavedWhenLoadedAndAnImportGoesOnFromTheirEnd()
        {
            string file = Path.Combine(dir, "xy.sec");
            string next = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btCoordinate_Click");
                StartAtZero(page, true);
                // A straight 100 m north, from (0, 0) to (100, 0).
                AddByCoordinates(page, "100", "0", null);
                // Then R 50 on to (150, 50). The centre is at (100, 50), so this is the same
                // quarter circle of 78.540 m.
                AddByCoordinates(page, "150", "50", "50");
                CloseMessage();
                SaveAs(file);
                // The rows are unsaved here; the message and the file name were both set up before
                // this click.
                Click(page, "BtLoad_Click");

                ctlCenterLine imported = new ctlCenterLine();
                Click(imported, "btCoordinate_Click");
                Pick(file);
                Click(imported, "btImport_Click");
                // The new element's start must come from the imported file's last end, (150, 50).
                next = AddByCoordinates(imported, "150", "150", null);
            });
            // The coordinates page writes its own captions, puts × where a straight has no radius,
            // and gives lengths to three decimals.
            Assert.Equal(new[] { "", "0,0,0,0", "", "直线,×,×,100.000,左转", "圆曲线,50,50,78.540,右转" }, File.ReadAllLines(file));
            Assert.Equal("150.000,50.000", next);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            AssertOnTheQuarterCircle();
        }

        /// <summary>
        /// The view of the PI line of RoadTests gives the point 5 m right of station 150 (on the
        /// straight east, past the curve's tangent of 50 m) and, on Yes, adds it to the stake
        /// library; its detail lists the PIs with their curves and the key stations.
        /// </summary>
        [Fact]
        public void AStationAndOffsetOnTheViewedLineBecomeAStakePoint()
        {
            string[] jd = null;
            string key = null;
            List<string> boxes = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                ListView rows = Get<ListView>(page, "listViewNode");
                // Each PI row gets two more zero cells. JD1 at (100, 0) carries radius 50 and JD2
                // lies at (100, 100), so the line goes north and then east.
                foreach (string pi in new[] { "JD0,0,0,0,0", "JD1,0,100,0,50", "JD2,0,100,100,0" })
                    rows.Items.Add(new ListViewItem((pi + ",0,0").Split(',')));
                boxes = Ui.Dialogs(() => Click(page, "btView_Click"), DialogResult.Yes, form =>
                {
                    if (form is frmViewCenterLineDetail)
                    {
                        jd = Get<ListView>(form, "listViewNode").Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray();
                        key = Get<ListView>(form, "listViewKeystations").Items[0].Text;
                        Click(form, "buttonOK_Click");
                        return;
                    }
                    // The tangent is R·tan 45° = 50, so the curve starts at station 50 and runs
                    // 25π ≈ 78.540 m to station 128.540, ending at (100, 50). Station 150 is
                    // 21.460 m further east, giving y ≈ 71.460. 5 m right of an eastward line is 5
                    // m south, so x = 95.
                    Type(form, "tbStation", "150");
                    Get<Control>(form, "tbPD").Text = "5";
                    Click(form, "btCheckSta_Click");
                    Click(form, "btViewDetail_Click");
                    Click(form, "buttonOK_Click");
                });
            });
            // The last stake row is the one that answering Yes added.
            StakePoint stake = Document.ProjectData.ListStake[Document.ProjectData.ListStake.Count - 1];
            Assert.Equal("1505", stake.PointName);
            Assert.Equal(95, stake.Xyh.x, 3);
            Assert.Equal(50 + 150 - 50 - 25 * Math.PI, stake.Xyh.y, 3);
            // The single message must show the computed y to three decimals.
            Assert.Contains(stake.Xyh.y.ToString("F3"), Assert.Single(boxes));
            Assert.StartsWith("1505,", File.ReadLines(Document.ProjectData.ListStake.FileFullPath).Last());
            // The first cell names the PI. Cells 10 and 11 both hold 50, which is R·tan(90°/2) for
            // R 50 and this right-angle turn.
            Assert.Equal(new[] { "JD1", "50.0000", "50.0000" }, jd.Take(1).Concat(jd.Skip(10).Take(2)));
            // The first key station is named after JD1 with the Txt_HY suffix.
            Assert.Equal("JD1." + Properties.Resources.Txt_HY, key);
        }

        /// <summary>
        /// Two segments mirrored right: a lane of 3.5 m at -2 % and a shoulder of 1 m at -4 %,
        /// saved, viewed, opened in a new page and applied as the road's template.
        /// </summary>
        [Fact]
        public void TemplateSavedAndOpenedGivesTheRoadsSideHeights()
        {
            string file = Path.Combine(dir, "road.tpl");
            string[] rows = null;
            bool drawn = false;
            desktop.Invoke(() =>
            {
                ctlTransect page = new ctlTransect();
                // After this click each segment added goes to both sides, which is why the file
                // below has two equal lines.
                Click(page, "checkBoxRasL_Click");
                foreach (string[] segment in new[] { new[] { "3.5", "-2" }, new[] { "1", "-4" } })
                {
                    Answer<frmTransectEditor>(editor =>
                    {
                        Type(editor, "tbDist", segment[0]);
                        // The slope is typed in percent.
                        Type(editor, "tbSlope", segment[1]);
                        Click(editor, "buttonOK_Click");
                    });
                    Click(page, "buttonAdd_Click");
                }
                SaveAs(file);
                Click(page, "btSave_Click");
                Ui.Dialogs(() => Click(page, "btView_Click"), DialogResult.OK, form =>
                {
                    Control map = Get<Control>(form, "mapCE1");
                    // Waits up to 100 × 20 ms, about 2 s, pumping messages so the map can finish.
                    // drawn needs _drawing to be off and a blue pixel somewhere on the bitmap's
                    // middle row.
                    for (int i = 0; i < 100 && !drawn; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                        drawn = !Get<bool>(map, "_drawing") && Enumerable.Range(0, map.Width).Any(x => Get<Bitmap>(map, "_bkImage").GetPixel(x, map.Height / 2).ToArgb() == Color.Blue.ToArgb());
                    }
                    Click(form, "buttonOK_Click");
                });

                ctlTransect opened = new ctlTransect();
                Pick(file);
                Click(opened, "btLoad_Click");
                // Each right-side row as distance,slope. Slopes come back in percent even though
                // the file holds fractions.
                rows = Get<ListView>(opened, "lvRightSurface").Items.Cast<ListViewItem>().Select(i => i.Text + "," + i.SubItems[1].Text).ToArray();
                CloseMessage();
                Click(opened, "BtLoad_Click");
            });
            // The header, then the left side and the right side, each as distance,slope pairs with
            // slopes as fractions: −2 % is −0.02.
            Assert.Equal(new[] { "Transections:", "3.5,-0.02,1,-0.04", "3.5,-0.02,1,-0.04" }, File.ReadAllLines(file));
            Assert.Equal(new[] { "3.5,-2", "1,-4" }, rows);
            Assert.True(drawn);
            Assert.Equal(file, Document.SurveySet.RoadTransectsFilePath);
            double h = 0;
            Document.SurveySet.RoadTransect.MileStoneH = "100";
            // With station height 100, the height at distance 4 drops 3.5·0.02 = 0.07 over the
            // lane and 0.5·0.04 = 0.02 into the shoulder, so 100 − 0.09 = 99.91.
            Document.SurveySet.RoadTransect.GetSideHeighAtD(4, 1, ref h);
            Assert.Equal(99.91, h, 9);
        }

        /// <summary>
        /// A template with a left side only, applied before it was saved, is saved with an empty
        /// right side and becomes the road's template.
        /// </summary>
        [Fact]
        public void AOneSidedTemplateAppliedUnsavedIsSavedAndApplied()
        {
            string file = Path.Combine(dir, "left.tpl");
            desktop.Invoke(() =>
            {
                ctlTransect page = new ctlTransect();
                Answer<frmTransectEditor>(editor =>
                {
                    Type(editor, "tbDist", "3.5");
                    Type(editor, "tbSlope", "-2");
                    Click(editor, "buttonOK_Click");
                });
                Click(page, "buttonAdd_Click");
                CloseMessage();
                SaveAs(file);
                Click(page, "BtLoad_Click");
            });
            // The header, the left side, then an empty line for the right side.
            Assert.Equal(new[] { "Transections:", "3.5,-0.02", "" }, File.ReadAllLines(file));
            Assert.Equal(file, Document.SurveySet.RoadTransectsFilePath);
        }

        /// <summary>Runs the page's Add with its editor answered by fill, then cancelled; returns the messages shown.</summary>
        List<string> AddRefused(ctlCenterLine page, string tab, Action<Form> fill)
        {
            return desktop.Invoke(() =>
            {
                Click(page, tab);
                return Ui.Dialogs(() => Click(page, "buttonAdd_Click"), DialogResult.OK, editor =>
                {
                    fill(editor);
                    Click(editor, "buttonOK_Click");
                    // Cancel ends the editor whatever OK did, so the Add click returns with
                    // nothing added.
                    Click(editor, "btCancel_Click");
                });
            });
        }

        [Fact]
        public void ACurveWithoutARadiusOrAnArcShorterThanItsChordIsRefused()
        {
            ctlCenterLine page = desktop.Invoke(() => new ctlCenterLine());
            desktop.Invoke(() => StartAtZero(page, true));
            List<string> curve = AddRefused(page, "btSection_Click", editor =>
            {
                Get<RadioButton>(editor, "rbCurve").Checked = true;
                // No radius is typed, and a curve needs one.
                Type(editor, "textBoxLS", "50");
            });
            List<string> arc = AddRefused(page, "btCoordinate_Click", editor =>
            {
                Get<RadioButton>(editor, "rbCurve").Checked = true;
                Type(editor, "textBoxR1", "50");
                // From (0, 0) to (200, 0) the chord is 200 m, more than the 100 m diameter of R
                // 50, so no arc of that radius joins the two points.
                Type(editor, "tbex", "200");
                Type(editor, "tbey", "0");
            });
            Assert.Equal(new[] { Properties.Resources.Msg_InvalidInput }, curve);
            Assert.Equal(new[] { Properties.Resources.Msg_InvalidInput }, arc);
            // The sum is zero only if neither the elements list nor the coordinates list got a
            // row.
            Assert.Equal(0, desktop.Invoke(() => Get<ListView>(page, "listViewBlock").Items.Count + Get<ListView>(page, "listViewClock").Items.Count));
        }

        /// <summary>
        /// Add on the coordinates page, and Insert before its first element, with an empty start
        /// field are refused with a message instead of failing.
        /// </summary>
        [Fact]
        public void CoordinateElementsWithAnEmptyStartFieldAreRefused()
        {
            List<string> add = null, insert = null;
            Form host = desktop.Show(() => new Form());
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                host.Controls.Add(page);
                Click(page, "btCoordinate_Click");
                // Nothing has been typed yet, so every start field is empty.
                add = Ui.Dialogs(() => Click(page, "buttonAdd_Click"));
                StartAtZero(page, true);
                AddByCoordinates(page, "100", "0", null);
                // Clears only the start's x. The list still holds one element, which is selected
                // so Insert goes before it.
                Type(page, "textBoxCX", "");
                Get<ListView>(page, "listViewClock").Items[0].Selected = true;
                insert = Ui.Dialogs(() => Click(page, "buttonInsert_Click"));
                host.Close();
            });
            Assert.Equal(new[] { Properties.Resources.Msg_NoDataInputed }, add);
            Assert.Equal(add, insert);
        }

        /// <summary>A template file that does not parse is refused and the rows on the page stay.</summary>
        [Fact]
        public void ATemplateThatDoesNotParseLeavesTheRows()
        {
            string file = Path.Combine(dir, "bad.tpl");
            // "wide" is not a number, so the second segment's distance does not parse.
            File.WriteAllLines(file, new[] { "Transections:", "3.5,-0.02", "wide,-0.02" });
            List<string> boxes = null;
            string[] rows = null;
            desktop.Invoke(() =>
            {
                ctlTransect page = new ctlTransect();
                ListView left = Get<ListView>(page, "lvLeftSurface");
                // A row already on the page; it must survive the refused load.
                left.Items.Add(new ListViewItem(new[] { "7", "-1.5" }));
                Pick(file);
                boxes = Ui.Dialogs(() => Click(page, "btLoad_Click"));
                rows = left.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            });
            Assert.Equal(new[] { Properties.Resources.Msg_ReadFileFailed }, boxes);
            Assert.Equal(new[] { "7" }, rows);
        }

        /// <summary>
        /// An element file with a line that does not parse is refused: the start field, the rows
        /// and the file that Load reads stay those of the file imported before.
        /// </summary>
        [Fact]
        public void AnElementFileThatDoesNotParseLeavesTheRowsAndTheFileToLoad()
        {
            string good = Path.Combine(dir, "good.sec"), bad = Path.Combine(dir, "bad.sec");
            File.WriteAllLines(good, new[] { "", "0,0,0,0", "", "Line,,,100,Right" });
            // The good file starts at 0,0. The bad one starts at 5,5 and has an empty line between
            // its elements, so a 5 in textBoxX would show that the bad start had been taken in.
            File.WriteAllLines(bad, new[] { "", "5,5,0,0", "", "Line,,,100,Right", "", "Curve,50,50,78.5398,Right" });
            List<string> boxes = null;
            string[] rows = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                Pick(good);
                Click(page, "btImport_Click");
                Pick(bad);
                boxes = Ui.Dialogs(() => Click(page, "btImport_Click"));
                // The start's x, followed by the first cell of each row.
                rows = new[] { Get<Control>(page, "textBoxX").Text }.Concat(Get<ListView>(page, "listViewBlock").Items.Cast<ListViewItem>().Select(i => i.Text)).ToArray();
                CloseMessage();
                Click(page, "BtLoad_Click");
            });
            Assert.Equal(new[] { Properties.Resources.Msg_ReadFileFailed }, boxes);
            Assert.Equal(new[] { "0", "Line" }, rows);
            Assert.Equal(good, Document.SurveySet.RoadAlignmentFilePath);
        }

        /// <summary>
        /// A coordinate file without elements, or with a line that does not parse, is refused and
        /// the element on the page stays, with the next one going on from its end.
        /// </summary>
        [Fact]
        public void ACoordinateFileWithoutElementsOrThatDoesNotParseLeavesTheElements()
        {
            string empty = Path.Combine(dir, "empty.sec"), bad = Path.Combine(dir, "bad.sec");
            File.WriteAllLines(empty, new[] { "", "0,0,0,0", "" });
            // One file has no element lines at all; the other has a straight without its turn
            // column.
            File.WriteAllLines(bad, new[] { "", "0,0,0,0", "", "Line,,,100" });
            List<string> boxes = new List<string>();
            string next = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btCoordinate_Click");
                StartAtZero(page, true);
                AddByCoordinates(page, "100", "0", null);
                foreach (string file in new[] { empty, bad })
                {
                    Pick(file);
                    // With No as the answer, each import shows the clear-list question and then
                    // the read failure, which is why the refused pair is expected twice.
                    boxes.AddRange(Ui.Dialogs(() => Click(page, "btImport_Click"), DialogResult.No));
                }
                next = AddByCoordinates(page, "200", "0", null);
            });
            string[] refused = { Properties.Resources.Msg_ClearListViewConfirm, Properties.Resources.Msg_ReadFileFailed };
            Assert.Equal(refused.Concat(refused), boxes);
            // The page's element still ends at (100, 0), so the next one begins there.
            Assert.Equal("100.000,0.000", next);
        }

        /// <summary>A PI file that does not parse leaves the PI file imported before as the one Load reads.</summary>
        [Fact]
        public void APIFileThatDoesNotParseLeavesTheFileToLoad()
        {
            string good = Path.Combine(dir, "good.phi"), bad = Path.Combine(dir, "bad.phi");
            File.WriteAllLines(good, new[] { "", "JD0,0,0,0,0,0,0", "JD1,100,0,0,50,0,0", "JD2,100,100,0,0,0,0" });
            // It differs from the good file only by an empty line after JD0.
            File.WriteAllLines(bad, new[] { "", "JD0,0,0,0,0,0,0", "", "JD1,100,0,0,50,0,0", "JD2,100,100,0,0,0,0" });
            List<string> boxes = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Pick(good);
                Click(page, "btImport_Click");
                Pick(bad);
                boxes = Ui.Dialogs(() => Click(page, "btImport_Click"));
                CloseMessage();
                Click(page, "BtLoad_Click");
            });
            Assert.Equal(new[] { Properties.Resources.Msg_ReadFileFailed }, boxes);
            Assert.Equal(good, Document.SurveySet.RoadAlignmentFilePath);
        }

        /// <summary>
        /// PIs edited and then left unsaved while the element list is saved are still asked to be
        /// saved on Load, and the saved PIs become the road.
        /// </summary>
        [Fact]
        public void EditedPIsAreSavedOnLoadAfterTheElementListWasSaved()
        {
            string file = Path.Combine(dir, "line.phi");
            Form host = desktop.Show(() => new Form());
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                host.Controls.Add(page);
                ListView rows = Get<ListView>(page, "listViewNode");
                // JD1 starts with radius 40; the edit below makes it 50.
                foreach (string pi in new[] { "JD0,0,0,0,0", "JD1,0,100,0,40", "JD2,0,100,100,0" })
                    rows.Items.Add(new ListViewItem((pi + ",0,0").Split(',')));
                // Selected so that Edit opens JD1.
                rows.Items[1].Selected = true;
                Answer<frmCenterLineEditor>(editor =>
                {
                    Type(editor, "textBoxR", "50");
                    Click(editor, "buttonOK_Click");
                });
                Click(page, "buttonEdit_Click");
                Click(page, "btSection_Click");
                StartAtZero(page, false);
                AddElement(page, "rbLine", null, "100");
                SaveAs(Path.Combine(dir, "line.sec"));
                Click(page, "btSave_Click");
                // Back on the PI tab after the element list was saved to line.sec.
                Click(page, "btJD_Click");
                CloseMessage();
                SaveAs(file);
                Click(page, "BtLoad_Click");
                host.Close();
            });
            // Index 2 comes after the empty first line and JD0. JD1 holds the edited radius 50,
            // and its coordinates are written as 100,0, where the page's row held 0,100.
            Assert.Equal("JD1,100,0,0,50,0,0", File.ReadAllLines(file)[2]);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
        }

        /// <summary>The element list loads its own file after a coordinate list was saved to another.</summary>
        [Fact]
        public void ElementsLoadTheirOwnFileAfterTheCoordinatesWereSavedToAnother()
        {
            string file = Path.Combine(dir, "line.sec");
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                StartAtZero(page, false);
                AddElement(page, "rbLine", null, "100");
                SaveAs(file);
                Click(page, "btSave_Click");
                Click(page, "btCoordinate_Click");
                StartAtZero(page, true);
                AddByCoordinates(page, "0", "100", null);
                SaveAs(Path.Combine(dir, "xy.sec"));
                Click(page, "btSave_Click");
                // Back on the elements tab; Load must take line.sec, not the xy.sec saved last.
                Click(page, "btSection_Click");
                CloseMessage();
                Click(page, "BtLoad_Click");
            });
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
        }

        /// <summary>
        /// Elements or coordinates saved with an empty start field do not load as the road, and
        /// Load says so.
        /// </summary>
        [Fact]
        public void ALoadOfAListSavedWithAnEmptyStartFieldSaysItFailed()
        {
            List<string> elements = null, coordinates = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                // No StartAtZero here, so the start fields stay empty.
                AddElement(page, "rbLine", null, "100");
                SaveAs(Path.Combine(dir, "line.sec"));
                Click(page, "btSave_Click");
                elements = Ui.Dialogs(() => Click(page, "BtLoad_Click"));
                Click(page, "btCoordinate_Click");
                StartAtZero(page, true);
                AddByCoordinates(page, "100", "0", null);
                // Emptied after the add, so the saved start lacks its x.
                Type(page, "textBoxCX", "");
                SaveAs(Path.Combine(dir, "xy.sec"));
                Click(page, "btSave_Click");
                coordinates = Ui.Dialogs(() => Click(page, "BtLoad_Click"));
            });
            Assert.Equal(new[] { Properties.Resources.Txt_LoadFailure }, elements);
            Assert.Equal(elements, coordinates);
        }

        /// <summary>The save key on the elements tab saves the element list, as the Save button does.</summary>
        [Fact]
        public void TheSaveKeySavesTheListOnScreen()
        {
            // 0x73 is the X11 keysym of the letter s.
            const ulong XK_s = 0x73;
            string file = Path.Combine(dir, "key.sec");
            Form host = desktop.Show(() => new Form());
            ctlCenterLine page = desktop.Invoke(() => new ctlCenterLine());
            desktop.Invoke(() =>
            {
                host.Controls.Add(page);
                Click(page, "btSection_Click");
                StartAtZero(page, false);
                AddElement(page, "rbLine", null, "100");
                SaveAs(file);
            });
            // Sent outside Invoke as a key event to the list view, not as a call to a handler.
            desktop.Press(Get<Control>(page, "listViewBlock"), XK_s);
            // The file is written before the save's message shows: wait for that to be answered too.
            Assert.True(desktop.WaitFor(() => File.Exists(file) && !Application.OpenForms.Cast<Form>().Any(f => f.Modal)));
            desktop.Invoke(() => host.Close());
        }
    }
}
