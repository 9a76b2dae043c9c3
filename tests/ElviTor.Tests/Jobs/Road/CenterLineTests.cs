using System;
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
            Directory.Delete(dir, true);
        }

        /// <summary>Adds one element on the elements page: its type, radius, length; direction right.</summary>
        static void AddElement(ctlCenterLine page, string type, string radius, string length)
        {
            Answer<frmCenterLineEditor2>(editor =>
            {
                Get<RadioButton>(editor, type).Checked = true;
                if (radius != null) Type(editor, "textBoxR1", radius);
                Type(editor, "textBoxLS", length);
                Click(editor, "buttonOK_Click");
            });
            Click(page, "buttonAdd_Click");
        }

        /// <summary>Types the text into the box, through its input checks as a key would.</summary>
        static void Type(object form, string box, string text)
        {
            Get<QUADATIATextBox>(form, box).Text = text;
        }

        /// <summary>Opens the file in the program's file dialog.</summary>
        static void Open(string path)
        {
            Answer<MyFileDialog>(dialog =>
            {
                Call(dialog, "Initialize");
                dialog.GetType().GetField("selectedFilePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dialog, path);
                Click(dialog, "btnOK_Click");
            });
        }

        static void AssertOnTheQuarterCircle()
        {
            double x = 0, y = 0;
            Document.SurveySet.RoadAlignment.GetPosAtL(150, ref x, ref y);
            Assert.Equal(100 + 50 * Math.Sin(1), x, 3);
            Assert.Equal(50 - 50 * Math.Cos(1), y, 3);
        }

        [Fact]
        public void ElementsSavedImportedAndLoadedBecomeTheRoadToStake()
        {
            string file = Path.Combine(dir, "line.sec");
            string[] rows = null;
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                Click(page, "btSection_Click");
                foreach (string box in new[] { "textBoxX", "textBoxY", "textBoxL0", "textBoxA" })
                    Type(page, box, "0");
                AddElement(page, "rbLine", null, "100");
                AddElement(page, "rbCurve", "50", "78.5398");
                SaveAs(file);
                Click(page, "btSave_Click");

                ctlCenterLine imported = new ctlCenterLine();
                Click(imported, "btSection_Click");
                Open(file);
                Click(imported, "btImport_Click");
                rows = Get<ListView>(imported, "listViewBlock").Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                CloseMessage();
                Click(imported, "BtLoad_Click");
            });
            Assert.Equal(new[] { "", "0,0,0,0", "", "Line,2147483647,2147483647,100,Right", "Curve,50,50,78.5398,Right" }, File.ReadAllLines(file));
            Assert.Equal(File.ReadAllLines(file).Skip(3), rows);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            AssertOnTheQuarterCircle();
        }

        /// <summary>Adds one element on the coordinates page, from where the last one ends to (x, y).</summary>
        static string AddByCoordinates(ctlCenterLine page, string x, string y, string radius)
        {
            string start = null;
            Answer<frmCenterLineEditor3>(editor =>
            {
                start = Get<Control>(editor, "tbfx").Text + "," + Get<Control>(editor, "tbfy").Text;
                if (radius != null)
                {
                    Get<RadioButton>(editor, "rbCurve").Checked = true;
                    Type(editor, "textBoxR1", radius);
                    Get<ComboBox>(editor, "comboBoxDirection").SelectedIndex = 1;
                }
                Type(editor, "tbex", x);
                Type(editor, "tbey", y);
                Click(editor, "buttonOK_Click");
            });
            Click(page, "buttonAdd_Click");
            return start;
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
                foreach (string box in new[] { "textBoxCX", "textBoxCY", "textBoxCL0" })
                    Type(page, box, "0");
                AddByCoordinates(page, "100", "0", null);
                AddByCoordinates(page, "150", "50", "50");
                CloseMessage();
                SaveAs(file);
                Click(page, "BtLoad_Click");

                ctlCenterLine imported = new ctlCenterLine();
                Click(imported, "btCoordinate_Click");
                Open(file);
                Click(imported, "btImport_Click");
                next = AddByCoordinates(imported, "150", "150", null);
            });
            Assert.Equal(new[] { "", "0,0,0,0", "", "直线,×,×,100.000,左转", "圆曲线,50,50,78.540,右转" }, File.ReadAllLines(file));
            Assert.Equal("150.000,50.000", next);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            AssertOnTheQuarterCircle();
        }
    }
}
