using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using Xunit;
using static ElviTor.Tests.Screens.ScreensTests;

namespace ElviTor.Tests.Jobs.Road
{
    /// <summary>
    /// The road screen's jobs, each on files the screen writes and reads itself. The pages and
    /// their dialogs run on the desktop's UI thread.
    /// </summary>
    [Collection("Desktop")]
    public class RoadTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-road-" + Guid.NewGuid().ToString("N"));
        readonly Desktop desktop;

        public RoadTests(Desktop desktop)
        {
            this.desktop = desktop;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Picks the file in the program's file dialog, then closes the message that follows.</summary>
        internal static void SaveAs(string path)
        {
            Answer<MyFileDialog>(dialog =>
            {
                Call(dialog, "Initialize");
                dialog.GetType().GetField("selectedFilePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dialog, path);
                Click(dialog, "btnOK_Click");
                CloseMessage();
            });
        }

        /// <summary>Answers the next message box with OK.</summary>
        internal static void CloseMessage()
        {
            EventHandler idle = null;
            idle = delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    Application.Idle -= idle;
                    box.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// North 100 m, a 90° right turn of R 50, east 100 m (the alignment of Road/AlignmentTests),
        /// saved by the PI page, then loaded as the road to stake.
        /// </summary>
        [Fact]
        public void PIsSavedByTheCentreLinePageBecomeTheRoadToStake()
        {
            string file = Path.Combine(dir, "line.phi");
            desktop.Invoke(() =>
            {
                ctlCenterLine page = new ctlCenterLine();
                ListView rows = Get<ListView>(page, "listViewNode");
                foreach (string[] pi in new[] { new[] { "JD0", "0", "0", "0", "0" }, new[] { "JD1", "0", "100", "0", "50" }, new[] { "JD2", "0", "100", "100", "0" } })
                {
                    // Name, S, X, Y, R, L1, L2 as buttonAddA_Click lists the editor's values.
                    rows.Items.Add(new ListViewItem(pi.Concat(new[] { "0", "0" }).ToArray()));
                }
                SaveAs(file);
                Click(page, "btSaveA_Click");
                CloseMessage();
                Click(page, "btLoadA_Click");
            });
            Survey.SurveyTests.Forget(desktop, typeof(frmStakeSamplePoint));
            Assert.Equal(new[] { "", "JD0,0,0,0,0,0,0", "JD1,100,0,0,50,0,0", "JD2,100,100,0,0,0,0" }, File.ReadAllLines(file));
            Assert.True(Document.SurveySet.IsStakeRoadDefined);
            Assert.Equal(file, Document.SurveySet.RoadAlignmentFilePath);
            double x = 0, y = 0;
            Document.SurveySet.RoadAlignment.GetPosAtL(150, ref x, ref y);
            Assert.Equal(100, x, 4);
            Assert.Equal(71.4602, y, 4);
        }

        /// <summary>
        /// A crest at station 200 from +2 % to -1 % with R 10000 (the profile of
        /// Road/ProfileTemplateTests): applying unsaved rows saves them first.
        /// </summary>
        [Fact]
        public void UnsavedProfileRowsAreSavedWhenAppliedAndGiveTheRoadsHeights()
        {
            string file = Path.Combine(dir, "profile.pvi");
            desktop.Invoke(() =>
            {
                ctlProfile page = new ctlProfile();
                foreach (string[] pvi in new[] { new[] { "0", "100", "2", "2", "0" }, new[] { "200", "104", "2", "-1", "10000" }, new[] { "400", "102", "-1", "-1", "0" } })
                {
                    Answer<frmProfileEditor>(editor =>
                    {
                        string[] boxes = { "tbS", "tbH", "tbi1", "tbi2", "tbR" };
                        for (int i = 0; i < 5; i++) Get<Control>(editor, boxes[i]).Text = pvi[i];
                        Click(editor, "buttonOK_Click");
                    });
                    Click(page, "buttonAdd_Click");
                }
                CloseMessage();
                SaveAs(file);
                Click(page, "BtLoad_Click");
            });
            Assert.Equal("200, 104, 2, -1, 10000", File.ReadAllLines(file)[2]);
            Assert.Equal(file, Document.SurveySet.RoadProfileFilePath);
            double h = 0;
            Document.SurveySet.RoadProfile.GetHeightAtL(200, ref h);
            Assert.Equal(102.875, h, 9);
        }

        /// <summary>The centre-line load offers its four formats, each under its own caption.</summary>
        [Fact]
        public void CentreLineLoadShowsEachFormatUnderItsOwnCaption()
        {
            string[] captions = null;
            desktop.Invoke(() =>
            {
                Answer<MyFileDialog>(dialog =>
                {
                    Call(dialog, "Initialize");
                    captions = Get<ComboBox>(dialog, "comboFilter").Items.Cast<object>().Select(c => c.ToString()).ToArray();
                    Click(dialog, "btnCancel_Click");
                });
                Click(frmRoadData.Instance, "btCenterLine_Click");
            });
            Survey.SurveyTests.Forget(desktop, typeof(frmRoadData));
            Assert.Equal(new[] { "中线元素文件", "交点文件", "线形坐标文件", "逐桩坐标文件" }, captions);
        }
    }
}
