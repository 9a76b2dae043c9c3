using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace ElviTor.Tests.Resources
{
    using R = ElviTor.Properties.Resources;

    public class ResourcesTests
    {
        static PropertyInfo[] Entries()
        {
            return typeof(R).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToArray();
        }

        [Fact]
        public void EveryEntryComesBackFromTheResourceManager()
        {
            Assert.Equal(534, Entries().Length);
            foreach (PropertyInfo p in Entries())
            {
                object value = p.GetValue(null);
                Assert.True(value != null, p.Name);
            }
            Assert.Equal("警告", R.Msg_Title_Warning);
            Assert.Equal(182, R.picColorWheel.Width);
            Assert.Equal(32, R.Road.Width);
            byte[] head = new byte[12];
            using (Stream s = R._1K)
            {
                s.Read(head, 0, 12);
            }
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(head, 0, 4));
            Assert.Equal("WAVE", System.Text.Encoding.ASCII.GetString(head, 8, 4));
        }

        [Fact]
        public void FormatStringsTakeTheirCallersArguments()
        {
            // ctlArea joins the two with "\n", ctlAreaInView with spaces: area, perimeter, mu.
            string area = string.Format(R.Txt_Area + "\n" + R.Txt_Length, 4.0, 8.0, 0.006);
            Assert.Contains("4.000", area);
            Assert.Contains("8.000", area);
            Assert.Contains("0.0060", area);
            // ctl_Setting_CalcSurveyParam appends the three-parameter line to the question.
            Assert.Contains("DZ: 3.000", string.Format(R.Msg_UpdateConfirm + R.Msg_3PARAMETER, 1.0, 2.0, 3.0));
            Assert.Contains("第2/5页", string.Format(R.TxtPageDescription, "2", 5, "a.zdz"));
            Assert.Contains("P1", string.Format(R.Msg_ProjectNameExist, "P1"));
            Assert.Contains("7", string.Format(R.MSG_REGISTER_LESSTHEN, 7));
            Assert.Contains("K1", string.Format(R.MSG_AVERAGE_DELETE_CONFIRM, "K1"));
            Assert.Contains("K2", string.Format(R.Msg_StakePt_NoItemExist, "K2"));
        }

        [Fact]
        public void PlainTextsHoldNoFormatBraces()
        {
            // Callers put plain texts into format strings too (MainForm's "{0}" after
            // Label_Txt_Project, ctlBaseLocation's DX line around Msg_UpdateConfirm).
            string[] formats = { "Txt_Area", "Txt_Length", "Msg_3PARAMETER", "TxtPageDescription", "Msg_ProjectNameExist",
                "MSG_REGISTER_LESSTHEN", "MSG_AVERAGE_DELETE_CONFIRM", "Msg_StakePt_NoItemExist" };
            foreach (PropertyInfo p in Entries().Where(p => p.PropertyType == typeof(string) && !formats.Contains(p.Name)))
            {
                string text = (string)p.GetValue(null);
                Assert.True(text.IndexOf('{') < 0 && text.IndexOf('}') < 0, p.Name);
            }
        }

        // The pattern of MyFileDialog.ParseFilterString (MyFileDialog.cs:449). MyFileDialog does
        // not compile yet, so the filters are read here with the same expression.
        static string[] Patterns(string filter)
        {
            return Regex.Matches(filter, @"(?<Caption>.+?) \((?<Filter>\*\..+?)\)\|").Cast<Match>()
                .Select(m => m.Groups["Filter"].Value).ToArray();
        }

        [Theory]
        [InlineData("Txt_FileFiler_Control", "*.Pt")]
        [InlineData("Txt_FileFiler_Stake", "*.stp")]
        [InlineData("Txt_FileFiler_Store", "*.zdz")]
        [InlineData("Txt_FileFilter_CSFile", "*.pF2Cs")]
        [InlineData("Txt_FileFilter_PHI", "*.phi")]
        [InlineData("Txt_FileFilter_Sec", "*.sec")]
        [InlineData("Txt_FileFilter_PVI", "*.pvi")]
        [InlineData("Txt_FileFilter_TPL", "*.tpl")]
        [InlineData("Filter_path_DataItem", "*.dat")]
        // The callers switch on the filter index: store, stake, control.
        [InlineData("Txt_FileFilter_Road_All", "*.zdz", "*.stp", "*.Pt")]
        [InlineData("Txt_FileFilter_ALLThis", "*.zdz", "*.stp", "*.Pt")]
        // frmRoadData: 0 LoadFileSec, 1 LoadFile (JD), 2 LoadFileXY, 3 LoadFilePolingData.
        [InlineData("Txt_FileFilter_CL", "*.sec", "*.phi", "*.xy", "*.txt")]
        // ctl_Project_CrossSectionTable: 0 to 3 go to Save2File, 4 to CustomOutPut.
        [InlineData("Txt_FileFiler_DMX", "*.dmx", "*.txt", "*.csv", "*.dat", "*.csv")]
        // ctl_Project_StoreLib.cs btnFileExport_Click, cases 0 to 9.
        [InlineData("Txt_FileFilter_Store_Export", "*.txt", "*.shp", "*.csv", "*.csv", "*.txt", "*.txt", "*.dat", "*.csv", "*.dat", "*.txt")]
        public void FileFiltersHaveTheFormMyFileDialogParses(string name, params string[] patterns)
        {
            string filter = R.ResourceManager.GetString(name);
            Assert.Equal(patterns, Patterns(filter));
        }

        [Fact]
        public void WorkAreaFiltersAndFileNameFitTheirCallers()
        {
            // frmWorkArea.cs:191 adds the patterns after the captions.
            string filter = R.TXT_WORKAREAFILE + "|" + "*.work" + "|" + R.TxtUserDefineImport + "|" + "*.txt";
            Assert.Equal(new[] { "*.work", "*.txt" }, Patterns(filter));
            // WorkArea.DefaultFileName is Txt_WorkAreaName + Exn_dat, and DataCollection expects
            // the name to end in "." + ExtName.
            Assert.EndsWith("." + R.Exn_dat, R.Txt_WorkAreaName + R.Exn_dat);
            Assert.Equal("*." + R.Exn_dat, Patterns(filter)[0]);
            // frmSetting's coordinate-system import goes through MyListFileDialog, which reads
            // each pattern between two bars (MyListFileDialog.cs:217).
            string[] list = Regex.Matches(R.Txt_FileFilter_CoordSys2, @"\|(?<filter>[^\|]+)\|").Cast<Match>()
                .Select(m => m.Groups["filter"].Value).ToArray();
            Assert.Equal(new[] { "*.dam", "*.dc" }, list);
        }
    }
}
