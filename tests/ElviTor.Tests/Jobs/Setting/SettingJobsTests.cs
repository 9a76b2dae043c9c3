/*
 * Exercises the Setting screen's coordinate-system jobs by calling their button and menu handlers
 * directly through ScreenDriver. Each modal dialog a handler opens is answered by an Answer call
 * queued before the click that opens it, because the answer runs on Application.Idle inside that
 * dialog's own message loop. The constructor puts a plain Gauss datum named JobsC on the project's
 * shared converter, and Dispose deletes its file and restores the earlier datum. Pairs and
 * GridPairs make point pairs by transforming forward through known parameters, so a correct solve
 * should recover those parameters. Enter types the pairs into a page, and Accept confirms the
 * result dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;

namespace ElviTor.Tests.Jobs.Setting
{
    /// <summary>
    /// The coordinate-system jobs of the Setting screen (frmSetting). Each starts from a plain
    /// Gauss datum of its own on the project and gives the project its datum back afterwards.
    /// </summary>
    public class SettingJobsTests : IDisposable
    {
        /// <summary>
        /// Degrees-to-radians factor; for example 117 * Deg is about 2.042 rad, the unit the Lo
        /// boxes and PPs.Lo hold.
        /// </summary>
        const double Deg = Math.PI / 180;
        /// <summary>
        /// The project's single converter, shared by every test; the constructor and Dispose
        /// bracket each test's changes to it.
        /// </summary>
        readonly Convertor conv = Document.ProjectData.PosConvert;
        readonly string oldDatum;

        public SettingJobsTests()
        {
            // Kept before the datum name is overwritten so Dispose can put it back.
            oldDatum = conv.DatumName;
            conv.DatumName = "JobsC";
            // Source ellipsoid 0, local ellipsoid 2, and a projection with central meridian 117°,
            // false easting 500000 and scale 1, so every solve starts from the same known datum.
            conv.PanDatumPar = new QUADATIADatumPar { SouceEllips = 0, LocalEllips = 2 };
            conv.PanDatumPar.PPs = new QUADATIAProjPar { Lo = 117 * Deg, Eath = 500000, K = 1 };
        }

        public void Dispose()
        {
            // Removes the JobsC datum file that a test may have saved; File.Delete does not throw
            // when the file is absent.
            File.Delete(DatumReader.DatumFile(conv.ProjectPath, "JobsC"));
            // The old name is restored before Load so that Load works on the project's own datum
            // rather than JobsC.
            conv.DatumName = oldDatum;
            conv.Load();
            Document.ProjectData.SaveProject();
        }

        /// <summary>
        /// Reads the JobsC datum back from disk, so assertions can check that parameters were saved
        /// as well as applied in memory.
        /// </summary>
        QUADATIADatumPar Saved()
        {
            bool ok = false;
            QUADATIADatumPar saved = DatumReader.ReadProjectDatumPar(conv.GeoPath, conv.ProjectPath, "JobsC", ref ok);
            // Fails here if the read failed, rather than later against a default object.
            Assert.True(ok);
            return saved;
        }

        static string SurveyFile(string name)
        {
            // Survey-point files of the solves sit in a subfolder of the point library, joined
            // with a backslash.
            return Document.EnvironmentSet.PointLibraryPath + @"\测量点\" + name;
        }

        /// <summary>Source B, L, H and target x, y, h of a few points under the datum truth.</summary>
        QUADATIACalusSeven[] Pairs(QUADATIADatumPar truth, int n)
        {
            QUADATIACalusSeven[] pts = new QUADATIACalusSeven[n];
            for (int i = 0; i < n; i++)
            {
                // B steps 0.05° from 31° and L cycles 117°, 117.07°, 117.14° through i % 3; for i
                // = 4 this gives B 31.2°, L 117.07° and H 32.
                pts[i].B = (31.0 + 0.05 * i) * Deg;
                pts[i].L = (117.0 + 0.07 * (i % 3)) * Deg;
                pts[i].H = 20 + 3 * i;
                // Targets come from the forward transform under truth with the converter's own
                // PanTemPar, so the pairs agree exactly with truth's parameters.
                Coord.BLHtoxyh(truth, conv.PanTemPar, pts[i].B, pts[i].L, pts[i].H, ref pts[i].x, ref pts[i].y, ref pts[i].h);
            }
            return pts;
        }

        /// <summary>Source and target grid x, y and heights 5.15 apart of a few points under the four parameters.</summary>
        static QUADATIACalusSeven[] GridPairs(QUADATIAFourPar four, int n)
        {
            QUADATIACalusSeven[] pts = new QUADATIACalusSeven[n];
            for (int i = 0; i < n; i++)
            {
                // In grid mode the B and L boxes take the source plane coordinates.
                pts[i].B = pts[i].x = 3400000 + 300 * i;
                // i = 0, 1, 2 gives sources (3400000, 500000), (3400300, 500200) and (3400600,
                // 500000); B and L take them before xtox overwrites x and y in place.
                pts[i].L = pts[i].y = 500000 + 200 * (i % 2);
                pts[i].H = 40 + i;
                // A constant 5.15 between source and target heights, which the height fit should
                // recover.
                pts[i].h = pts[i].H - 5.15;
                Coord.xtox(four, ref pts[i].x, ref pts[i].y);
            }
            return pts;
        }

        /// <summary>Types each pair into the detail page and saves it to the list.</summary>
        static void Enter(ctl_Setting_CalcSurveyParam page, QUADATIACalusSeven[] pts)
        {
            // Add opens a new record, the boxes get the pair, and Save stores it; points are named
            // K0, K1 and so on, and .data carries the numeric value.
            for (int i = 0; i < pts.Length; i++)
            {
                Click(page, "buttonAdd_Click");
                Get<QUADATIATextBox>(page, "textBoxName").Text = "K" + i;
                Get<QUADATIATextBox>(page, "textBoxSB").data = pts[i].B;
                Get<QUADATIATextBox>(page, "textBoxSL").data = pts[i].L;
                Get<QUADATIATextBox>(page, "textBoxSH").data = pts[i].H;
                Get<QUADATIATextBox>(page, "textBoxDx").data = pts[i].x;
                Get<QUADATIATextBox>(page, "textBoxDy").data = pts[i].y;
                Get<QUADATIATextBox>(page, "textBoxDh").data = pts[i].h;
                Click(page, "buttonSave_Click");
            }
        }

        /// <summary>Accepts the result dialog T and then the coordinate-system page PosConvert.Set shows.</summary>
        static void Accept<T>() where T : Form
        {
            // The answer is queued here and fires once the test clicks Compute and the result
            // dialog opens.
            Answer<T>(result =>
            {
                // Queued before Apply because applying opens the frame modally, and that loop
                // would otherwise wait with no answer.
                Answer<frmFrame>(frame => Click(frame, "btOK_Click"));
                Click(result, "buttonApply_Click");
            });
        }

        [Fact]
        public void SevenParametersFromControlPointsAreAppliedAndKept()
        {
            // A clone, so setting truth's model and parameters leaves the converter's datum as the
            // constructor made it.
            QUADATIADatumPar truth = (QUADATIADatumPar)conv.PanDatumPar.Clone();
            truth.ConvertModel = 1;
            truth.SPs = new QUADATIASevenPar { DX = -12.3, DY = 130.4, DZ = 85.1, sWX = 1.5, sWY = -2.25, sWZ = 3.1, K = 1 + 4.2e-6 };
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            // Index 0 selects the seven-parameter solve that ConvertModel 1 expects.
            Get<ComboBox>(page, "comboBoxCalType").SelectedIndex = 0;
            Enter(page, Pairs(truth, 4));
            // Accept must come before Compute, which blocks in the result dialog until it is
            // answered.
            Accept<frmCal7Result>();
            Click(page, "buttonCompute_Click");

            Assert.Equal(1, conv.PanDatumPar.ConvertModel);
            Assert.Equal(-12.3, conv.PanDatumPar.SPs.DX, 2);
            Assert.Equal(85.1, conv.PanDatumPar.SPs.DZ, 2);
            Assert.Equal(130.4, Saved().SPs.DY, 2);
            // One line in the survey file for each of the four entered pairs.
            Assert.Equal(4, File.ReadAllLines(SurveyFile("七参数.sav")).Length);
        }

        [Fact]
        public void FourParametersAndHeightFitFromGridPairsAreApplied()
        {
            QUADATIAFourPar four = new QUADATIAFourPar { DX = 100, DY = -50, K = 1.0001, T = 0.01 };
            // No combo is set below; the page's default solve is used.
            QUADATIACalusSeven[] pts = GridPairs(four, 3);
            // The page opens on this solve, grid input and a constant height fit.
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            Enter(page, pts);
            Accept<frmCal4Result>();
            Click(page, "buttonCompute_Click");

            Assert.Equal(1, conv.PanDatumPar.PaneModel);
            // HeightModel 1 shows the constant height fit was applied along with the four
            // parameters.
            Assert.Equal(1, conv.PanDatumPar.HeightModel);
            Assert.Equal(100, Saved().FPs.DX, 3);
            Assert.Equal(0.01, conv.PanDatumPar.FPs.T, 9);
            // At the first point's source grid coordinates the applied fit gives H − h, which is
            // 5.15 for every pair from GridPairs.
            Assert.Equal(5.15, Coord.HFixCalus((Coord.HFixEnum)conv.PanDatumPar.HFixModel, conv.PanDatumPar.HPs, pts[0].B, pts[0].L), 6);
            Assert.Equal(3, File.ReadAllLines(SurveyFile("四参数.sav")).Length);
        }

        [Fact]
        public void OnePointShiftIsAppliedOnYes()
        {
            QUADATIADatumPar truth = (QUADATIADatumPar)conv.PanDatumPar.Clone();
            // ConvertModel 2 with only shifts and K = 1, the model the assertion expects after the
            // one-point solve.
            truth.ConvertModel = 2;
            truth.SPs = new QUADATIASevenPar { DX = 20.5, DY = -31.25, DZ = 4, K = 1 };
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            // Index 3 chooses the one-point solve, which asks a question instead of showing a
            // result dialog.
            Get<ComboBox>(page, "comboBoxCalType").SelectedIndex = 3;
            Enter(page, Pairs(truth, 1));
            // The message's text is ignored; its reader queues the frame answer, so it is waiting
            // when Yes applies the shift and the frame opens.
            AnswerMessage(text => Answer<frmFrame>(frame => Click(frame, "btOK_Click")), DialogResult.Yes);
            Click(page, "buttonCompute_Click");

            Assert.Equal(2, conv.PanDatumPar.ConvertModel);
            Assert.Equal(-31.25, Saved().SPs.DY, 2);
            // The survey file of this solve starts with the single point's name followed by a
            // comma.
            Assert.StartsWith("K0,", File.ReadAllText(SurveyFile("三参数.orv")));
        }

        [Fact]
        public void PlaneCorrectionFromTwoPairsIsAppliedAndItsPointsKept()
        {
            QUADATIAFourPar four = new QUADATIAFourPar { DX = -20, DY = 35, K = 0.99995, T = -0.002 };
            ctl_Setting_CalcPlanePara page = new ctl_Setting_CalcPlanePara();
            for (int i = 0; i < 2; i++)
            {
                // Two sources 500 m apart in x and 300 m in y; the source boxes are filled before
                // xtox overwrites x and y with the targets.
                double x = 3400000 + 500 * i, y = 500000 + 300 * i;
                Click(page, "buttonAdd_Click");
                Get<QUADATIATextBox>(page, "textBoxName").Text = "P" + i;
                Get<QUADATIATextBox>(page, "textBoxSB").data = x;
                Get<QUADATIATextBox>(page, "textBoxSL").data = y;
                Coord.xtox(four, ref x, ref y);
                Get<QUADATIATextBox>(page, "textBoxDx").data = x;
                Get<QUADATIATextBox>(page, "textBoxDy").data = y;
                Click(page, "buttonSave_Click");
            }
            // Confirms the plane-only result dialog and the frame that follows it.
            Accept<frmCal4ResultOnly>();
            Click(page, "buttonCompute_Click");

            Assert.Equal(1, conv.PanDatumPar.PaneModel);
            Assert.Equal(35, Saved().FPs.DY, 3);
            Assert.Equal(-0.002, conv.PanDatumPar.FPs.T, 9);
            // One line in the plane point library for each of the two pairs.
            Assert.Equal(2, File.ReadAllLines(Document.EnvironmentSet.PointLibraryPath + QUADATIAConstant.FilePlanPointLibRule).Length);
        }

        [Fact]
        public void HeightFitIsAppliedAndItsPointsKept()
        {
            ctlHeightFix page = new ctlHeightFix();
            // Index 1 is the plane fit, stored as HFixModel 2 and evaluated below with
            // HFixEnum.平面.
            Get<ComboBox>(page, "HeightFixType").SelectedIndex = 1;
            for (int i = 0; i < 3; i++)
            {
                // A tilted plane of height anomaly: 2 m plus 1 mm per 10 m north.
                double x = 3400000 + 1000 * i, y = 500000 + 700 * (i % 2);
                // Unlike Enter, this page takes the typed values first and Add stores them.
                Get<QUADATIATextBox>(page, "textBoxName").Text = "H" + i;
                Get<QUADATIATextBox>(page, "textBoxx").data = x;
                Get<QUADATIATextBox>(page, "textBoxy").data = y;
                Get<QUADATIATextBox>(page, "textBoxH").data = 50;
                // Points sit at x 3400000, 3401000 and 3402000, so the differences H84 − H are
                // 2.0, 2.1 and 2.2.
                Get<QUADATIATextBox>(page, "textBoxH84").data = 52 + (x - 3400000) * 1e-4;
                Click(page, "buttonAdd_Click");
            }
            Accept<frmCalHResult>();
            Click(page, "buttonCompute_Click");

            Assert.Equal(1, conv.PanDatumPar.HeightModel);
            Assert.Equal(2, conv.PanDatumPar.HFixModel);
            // At x 3401500 the plane gives 2 + 1500 × 1e-4 = 2.15.
            Assert.Equal(2.15, Coord.HFixCalus(Coord.HFixEnum.平面, Saved().HPs, 3401500, 500000), 6);
            Assert.Equal(3, File.ReadAllLines(Document.EnvironmentSet.PointLibraryPath + QUADATIAConstant.FileHighPointLibRule).Length);
        }

        /// <summary>A height point of the last session, selected and edited unchanged, keeps its known and satellite heights.</summary>
        [Fact]
        public void HeightPointOfTheLastSessionIsEditedWithItsOwnHeights()
        {
            // The session file of the height page, under the project path; it is deleted in the
            // finally block so later pages do not reopen it.
            string session = Document.EnvironmentSet.ProjectPath + "HeigthPoints.txt";
            ctlHeightFix page = new ctlHeightFix();
            Get<QUADATIATextBox>(page, "textBoxName").Text = "H0";
            Get<QUADATIATextBox>(page, "textBoxx").data = 3400000;
            Get<QUADATIATextBox>(page, "textBoxy").data = 500000;
            Get<QUADATIATextBox>(page, "textBoxH").data = 50;
            Get<QUADATIATextBox>(page, "textBoxH84").data = 52;
            Click(page, "buttonAdd_Click");
            try
            {
                // CloseCheck is where the session file gets written; its lines are kept to compare
                // after the edit.
                page.CloseCheck();
                string[] saved = File.ReadAllLines(session);

                // The reopened page sits on a shown form so its list has a window, and selecting a
                // row fills the boxes; the check of 50 below relies on this.
                using (Form host = new Form())
                {
                    ctlHeightFix reopened = new ctlHeightFix();
                    host.Controls.Add(reopened);
                    host.Show();
                    Get<ListView>(reopened, "lvHeight").Items[0].Selected = true;
                    Assert.Equal(50, Get<QUADATIATextBox>(reopened, "textBoxH").data);
                    Click(reopened, "buttonEdit_Click");
                    reopened.CloseCheck();
                }
                // Equal lines mean that editing the selected point unchanged kept its known and
                // satellite heights.
                Assert.Equal(saved, File.ReadAllLines(session));
            }
            finally
            {
                File.Delete(session);
            }
        }

        [Fact]
        public void EditedCoordinateSystemIsSavedAndUsedOnLeaving()
        {
            ctl_Setting_Survey page = new ctl_Setting_Survey();
            // Initialize is called through reflection to fill the page before the box is found.
            Call(page, "Initialize");
            // The first number box of the projection page is the central meridian.
            TabControl tabs = Get<CoordSetCE>(page, "coordSetCE1").Controls.OfType<TabControl>().First();
            tabs.TabPages[1].Controls.OfType<QUADATIATextBox>().First().data = 114 * Deg;
            // Queued before CloseCheck, which asks whether to keep the edited system; Yes keeps
            // it.
            AnswerMessage(text => { }, DialogResult.Yes);
            Assert.True(page.CloseCheck());

            // The new meridian is checked both in the converter and in the saved datum.
            Assert.Equal(114 * Deg, conv.PanDatumPar.PPs.Lo, 9);
            Assert.Equal(114 * Deg, Saved().PPs.Lo, 9);
        }

        [Fact]
        public void ImportedDatumFileBecomesTheProjectsDatum()
        {
            // The import list opens on the program's Data\Master folder.
            string master = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Master");
            // The master folder may not exist on a fresh build output, so it is created first.
            Directory.CreateDirectory(master);
            QUADATIADatumPar site = new QUADATIADatumPar();
            site.PPs.Lo = 111 * Deg;
            // A datum that differs from JobsC only by its meridian, so the assertions can tell
            // which one is in use.
            Assert.True(DatumReader.SaveProjectDatumPar(master, "Site", site));
            try
            {
                Answer<MyListFileDialog>(dialog =>
                {
                    Call(dialog, "Initialize");
                    ListView files = Get<ListView>(dialog, "ListViewFile");
                    // Single fails the test if the list does not show Site.dam exactly once.
                    files.Items.Cast<ListViewItem>().Single(f => f.Text == "Site.dam").Selected = true;
                    Click(dialog, "ListViewFile_ItemActivate");
                    // Then the program offers to update the point library.
                    AnswerMessage(text => { }, DialogResult.No);
                    // The message answer above is queued first because OK leads to the question.
                    Click(dialog, "btnOK_Click");
                });
                // Activator with nonPublic true creates the form even through a non-public
                // constructor; only the handler runs, and the form is never shown.
                Click(Activator.CreateInstance(typeof(frmSetting), true), "menuItem_ImportCoordSys_Click");

                Assert.Equal("Site", conv.DatumName);
                Assert.Equal(111 * Deg, conv.PanDatumPar.PPs.Lo, 9);
                // Importing copies the datum file into the project folder, which the finally block
                // removes together with the master copy.
                Assert.True(File.Exists(DatumReader.DatumFile(conv.ProjectPath, "Site")));
            }
            finally
            {
                File.Delete(DatumReader.DatumFile(master, "Site"));
                File.Delete(DatumReader.DatumFile(conv.ProjectPath, "Site"));
            }
        }

        [Fact]
        public void ProjectReportListsTheParametersAndTheStoredPoints()
        {
            // Values that differ from the constructor's datum, so their GetString texts can be
            // found in the report.
            conv.PanDatumPar.SPs.DX = 12.5;
            conv.PanDatumPar.PaneModel = 1;
            conv.PanDatumPar.FPs.DY = -20;
            QUADATIA.Data.StorePoint stored = new QUADATIA.Data.StorePoint { PointName = "R1" };
            stored.Xyh.x = 3400123.25;
            // A stored point with a known name and x, expected as the last line of the report.
            Document.ProjectData.ListStore.Add(stored);
            string report = null;
            Answer<MyFileDialog>(dialog =>
            {
                Call(dialog, "Initialize");
                // The folder tree cannot yet name a Linux folder (its root "/" is joined with
                // "\\"): the file is given the way a pick in the tree leaves it.
                SetField(dialog, "selectedFilePath", Path.Combine(Path.GetTempPath(), "jobsC-report.txt"));
                AnswerMessage(text => { });
                Click(dialog, "btnOK_Click");
                // The answer captures the chosen path so the test can read and delete the report.
                report = dialog.MyResult.SelectedFileFullPath;
            });
            Click(Activator.CreateInstance(typeof(frmProject), true), "menuItemReport_Click");
            try
            {
                string text = File.ReadAllText(report);
                Assert.Contains(conv.PanDatumPar.SPs.GetString(), text);
                Assert.Contains(conv.PanDatumPar.FPs.GetString(), text);
                // The report ends with the stored point's text and a CRLF, so the point list is
                // written last.
                Assert.EndsWith(stored.ToString() + "\r\n", text);
            }
            finally
            {
                // The point is removed from the shared store in every case, even when an assertion
                // fails.
                Document.ProjectData.ListStore.Remove(stored);
                File.Delete(report);
            }
        }

        [Fact]
        public void SevenParametersNeedThreeCheckedPoints()
        {
            QUADATIADatumPar truth = (QUADATIADatumPar)conv.PanDatumPar.Clone();
            truth.ConvertModel = 1;
            truth.SPs.DX = 50;
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            Get<ComboBox>(page, "comboBoxCalType").SelectedIndex = 0;
            Enter(page, Pairs(truth, 3));
            // Unchecking one of three points leaves two, one short of the three the
            // seven-parameter solve needs.
            Get<ListView>(page, "lvCal7").Items[1].Checked = false;
            string shown = null;
            AnswerMessage(text => shown = text);
            Click(page, "buttonCompute_Click");

            Assert.Equal(ElviTor.Properties.Resources.Msg_PointNumLess, shown);
            // The converter keeps the constructor's value of 0, so nothing was applied after the
            // refusal.
            Assert.Equal(0, conv.PanDatumPar.SPs.DX);
        }

        /// <summary>A .dam, or a Trimble .dc without coordinate-system records, that does not parse.</summary>
        [Theory]
        [InlineData("Bad.dam", "PPs=not,a,number")]
        [InlineData("Bad.dc", "08KI              P1")]
        public void ADatumFileThatDoesNotParseIsRefused(string name, string text)
        {
            string master = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Master");
            Directory.CreateDirectory(master);
            // The file holds a single line ending with CRLF.
            File.WriteAllText(Path.Combine(master, name), text + "\r\n");
            string shown = null;
            try
            {
                Answer<MyListFileDialog>(dialog =>
                {
                    Call(dialog, "Initialize");
                    Get<ListView>(dialog, "ListViewFile").Items.Cast<ListViewItem>().Single(f => f.Text == name).Selected = true;
                    Click(dialog, "ListViewFile_ItemActivate");
                    AnswerMessage(text => shown = text);
                    Click(dialog, "btnOK_Click");
                });
                Click(Activator.CreateInstance(typeof(frmSetting), true), "menuItem_ImportCoordSys_Click");

                // The message shown is the read-failure text followed by the default-system text,
                // in that order.
                Assert.Equal(ElviTor.Properties.Resources.Msg_ReadFileFailed + ElviTor.Properties.Resources.Msg_PRJ_CreateDefaultCoordSys, shown);
            }
            finally
            {
                File.Delete(Path.Combine(master, name));
                // Removes a Bad datum in case the refused import left one in the project folder.
                File.Delete(DatumReader.DatumFile(conv.ProjectPath, "Bad"));
            }
        }

        /// <summary>
        /// Computes, reads the result dialog T's HRMS and VRMS boxes and cancels it; they are the
        /// largest plane residual and the largest height residual of the list.
        /// </summary>
        static void ComputeAndCheckTheShownResiduals<T>(ctl_Setting_CalcSurveyParam page) where T : Form
        {
            // Set inside the answer, which runs before Compute returns, so they hold the shown
            // values when the asserts run.
            double hrms = 0, vrms = 0;
            Answer<T>(result =>
            {
                hrms = Get<QUADATIATextBox>(result, "tbHRMS").data;
                vrms = Get<QUADATIATextBox>(result, "tbVRMS").data;
                // Cancel closes the result without applying, so only the displayed numbers are
                // tested.
                Click(result, "buttonCancel_Click");
            });
            Click(page, "buttonCompute_Click");

            ListViewItem[] rows = Get<ListView>(page, "lvCal7").Items.Cast<ListViewItem>().ToArray();
            // Columns 7 and 8 of the list hold each point's plane and height residuals; the
            // dialog's values must equal their maxima to three decimals.
            Assert.Equal(rows.Max(r => double.Parse(r.SubItems[7].Text)), hrms, 3);
            Assert.Equal(rows.Max(r => double.Parse(r.SubItems[8].Text)), vrms, 3);
        }

        /// <summary>
        /// One target height 0.3 m off: the result dialog shows the largest plane residual of the
        /// list as HRMS and the largest height residual as VRMS.
        /// </summary>
        [Fact]
        public void SevenParameterResultShowsPlaneResidualAsHrmsAndHeightResidualAsVrms()
        {
            QUADATIADatumPar truth = (QUADATIADatumPar)conv.PanDatumPar.Clone();
            truth.ConvertModel = 1;
            truth.SPs = new QUADATIASevenPar { DX = -12.3, DY = 130.4, DZ = 85.1, sWX = 1.5, sWY = -2.25, sWZ = 3.1, K = 1 + 4.2e-6 };
            QUADATIACalusSeven[] pts = Pairs(truth, 4);
            // Only the third target height is moved, after the forward transform, so the plane
            // residuals stay near zero and the height residual is about 0.3.
            pts[2].h += 0.3;
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            Get<ComboBox>(page, "comboBoxCalType").SelectedIndex = 0;
            Enter(page, pts);
            ComputeAndCheckTheShownResiduals<frmCal7Result>(page);
        }

        [Fact]
        public void FourParameterResultShowsPlaneResidualAsHrmsAndHeightResidualAsVrms()
        {
            QUADATIAFourPar four = new QUADATIAFourPar { DX = 100, DY = -50, K = 1.0001, T = 0.01 };
            QUADATIACalusSeven[] pts = GridPairs(four, 4);
            // A 0.05 m plane error on the third point and a 0.3 m height error on the second, so
            // HRMS and VRMS come from different points.
            pts[2].x += 0.05;
            pts[1].h += 0.3;
            ctl_Setting_CalcSurveyParam page = new ctl_Setting_CalcSurveyParam();
            Enter(page, pts);
            ComputeAndCheckTheShownResiduals<frmCal4Result>(page);
        }

        [Fact]
        public void AFileListWithoutPatternsListsEveryFileAndGivesThePickedOne()
        {
            // A unique folder name; the "N" format gives 32 hex digits without hyphens.
            string folder = Path.Combine(Path.GetTempPath(), "list-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // An empty file is enough, because only its name is listed and picked.
            File.WriteAllText(Path.Combine(folder, "Site.dam"), "");
            ListFileDialogResult picked = new ListFileDialogResult();
            try
            {
                Answer<MyListFileDialog>(dialog =>
                {
                    Call(dialog, "Initialize");
                    Get<ListView>(dialog, "ListViewFile").Items.Cast<ListViewItem>().Single(f => f.Text == "Site.dam").Selected = true;
                    Click(dialog, "ListViewFile_ItemActivate");
                    Click(dialog, "btnOK_Click");
                });
                Control setting = (Control)Activator.CreateInstance(typeof(frmSetting), true);
                // The filter "Files" has no pattern, so the listed file must still appear.
                Assert.Equal(DialogResult.OK, Document.SelectFile(setting, "Files", ElviTor.Properties.Resources.Txt_Title_ImportCoordSys, folder, ref picked));

                // GetPath gives the folder in the form the dialog joins with the file name.
                Assert.Equal(Document.GetPath(folder) + "Site.dam", picked.SelectedFileFullPath);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The list opens on a folder not made yet, empty and under its caption (the title is the
        /// last thing its opening sets).
        /// </summary>
        [Fact]
        public void AFileListOnAFolderNotMadeYetOpensEmpty()
        {
            // The folder is never created.
            string folder = Path.Combine(Path.GetTempPath(), "list-" + Guid.NewGuid().ToString("N"));
            string title = null;
            // Starts at −1, so the assertion of 0 shows the answer ran.
            int listed = -1;
            Answer<MyListFileDialog>(dialog =>
            {
                title = dialog.Text;
                listed = Get<ListView>(dialog, "ListViewFile").Items.Count;
                Click(dialog, "btnCancel_Click");
            });
            ListFileDialogResult picked = new ListFileDialogResult();
            Control setting = (Control)Activator.CreateInstance(typeof(frmSetting), true);
            // Cancel is returned and picked is left alone; the answer checked the caption and the
            // empty list first.
            Assert.Equal(DialogResult.Cancel, Document.SelectFile(setting, "Files (*.dam)|*.dam|", "Import", folder, ref picked));
            Assert.Equal("Import", title);
            Assert.Equal(0, listed);
        }
    }
}
