using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElviTor.Tests.UIControls;
using QUADATIA.Data;
using Xunit;
using static ElviTor.Tests.Screens.ScreensTests;

namespace ElviTor.Tests.Jobs.Survey
{
    /// <summary>
    /// Line stakeout, DXF background and path recording of the survey screen, on positions from
    /// the program's own GPS simulator. The screens run on the desktop's UI thread.
    /// </summary>
    [Collection("Desktop")]
    public class StakeSectionTests
    {
        readonly Desktop desktop;

        public StakeSectionTests(Desktop desktop)
        {
            this.desktop = desktop;
            Document.ProjectData.Regulate = new RegulatePoint();
            Document.ProjectData.truckpt = new TruckPoint();
            Document.SurveySet.HRMSTolerance = Document.SurveySet.VRMSTolerance = 1.0;
            Document.SurveySet.SolutionTolerance = QUADATIA.GpsPositionType.RTKFix;
            Document.SurveySet.StakingSection.Sections = null;
            Document.SurveySet.IsStakeLineDefined = false;
        }

        /// <summary>Runs a job on a work control of frmSurvey's menu, then lets the screen go.</summary>
        void Work<T>(string menuItem, string field, Action<T> job) where T : Control
        {
            frmSurvey survey = desktop.Invoke(() => (frmSurvey)Activator.CreateInstance(typeof(frmSurvey), true));
            try
            {
                desktop.Invoke(() => Call(survey, "MenuItemWorkClicked", Get<MenuItem>(survey, menuItem), EventArgs.Empty));
                job(Get<T>(survey, field));
            }
            finally
            {
                Document.Gps.StopDemo();
                desktop.Invoke(() => Call(survey, "Release"));
                foreach (Type t in new[] { typeof(frmStorePointEditor), typeof(frmSectionData), typeof(frmSectionLineEditor), typeof(frmStakeSamplePoint), typeof(frmDXF) })
                    SurveyTests.Forget(desktop, t);
            }
        }

        /// <summary>
        /// A line 100 m due east from where the simulator stands, typed as start point, azimuth and
        /// length; station 30 is chosen and the way there shown; the point recorded there takes
        /// that station.
        /// </summary>
        [Fact]
        public void LineTypedInIsStakedAtTheChosenStation()
        {
            SurveyTests.HoldDemo();
            XYH here = SurveyTests.Here();
            Document.SurveySet.IsRoadProjection = true;
            Document.SurveySet.IsStakeStringByNorthEast = false;
            Document.SurveySet.IsUseCurrentMileAsPointStation = false;
            int count = Document.ProjectData.ListStore.Count;
            Work<ctlStakeSection>("miStakeSection", "_ctlStakeSection", stake =>
            {
                desktop.Invoke(() =>
                {
                    Answer<frmSectionData>(data =>
                    {
                        Call(data, "Initialize");
                        Answer<frmSectionLineEditor>(editor =>
                        {
                            Call(editor, "Initialize");
                            Get<RadioButton>(editor, "rbPtnAzi").Checked = true;
                            Get<Control>(editor, "tbPt1Name").Text = "A";
                            Box(editor, "tbQDB", here.x);
                            Box(editor, "tbQDL", here.y);
                            Box(editor, "tbAzi", Math.PI / 2);
                            Get<Control>(editor, "tbLength").Text = "100";
                            Get<Control>(editor, "textBoxL0").Text = "0";
                            Click(editor, "buttonOK_Click");
                        });
                        Click(data, "btLine_Click");
                        Click(data, "btOK_Click");
                    });
                    Click(stake, "btRoaddata_Click");
                    Answer<frmStakeSamplePoint>(sample =>
                    {
                        Call(sample, "Initialize");
                        Get<Control>(sample, "tbStation").Text = "30";
                        Get<Control>(sample, "tbOffest").Text = "0";
                        Click(sample, "buttonOK_Click");
                    });
                    Click(stake, "btNext_Click");
                });
                Assert.Equal(here.x, Document.SurveySet.StakingPointLine.Xyh.x, 6);
                Assert.Equal(here.y + 30, Document.SurveySet.StakingPointLine.Xyh.y, 6);
                Assert.True(desktop.WaitFor(() => Get<Label>(stake, "lbNavDX").Text.EndsWith("30.000")));
                desktop.Invoke(() =>
                {
                    Answer<frmStorePointEditor>(editor =>
                    {
                        Call(editor, "Initialize");
                        Click(editor, "btnOK_Click");
                    });
                    Click(stake, "btRecord_Click");
                });
            });
            StorePoint p = Document.ProjectData.ListStore[count];
            Assert.Equal(30, p.Station);
            Assert.Equal(here.y, p.Xyh.y, 6);
        }
    }
}
