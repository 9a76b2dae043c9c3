/*
 * Tests two static helpers of Document: the field lookup over Config.ini text, and the split of a
 * point name into a prefix and its trailing number.
 */
using Xunit;

namespace ElviTor.Tests.Core
{
    public class DocumentTests
    {
        /// <summary>
        /// This holds three layouts: a value straight after a bracketed key, a bracketed section
        /// followed by NAME=value lines, and a bracketed prefix joined to NAME=value on one line.
        /// The last line ends in CRLF, yet "Site" is expected without the CR.
        /// </summary>
        private const string Config =
            "[CONFIG VERSION]18\n" +
            "[HISTORY PRJ LIST]\n" +
            "PRJ_0=Road1\n" +
            "PRJ_1=Road0\n" +
            "[SETTING]STAKE REMINDER TOLERANCE=3\n" +
            "[SETTING]STAKE TOLERANCE=0.05\n" +
            "[DATUM NAME]Site\r\n";

        [Fact]
        public void GetFieldReadsTheThreeLayoutsOfConfigIni()
        {
            Assert.Equal("18", Document.GetField(Config, "[CONFIG VERSION]"));
            Assert.Equal("Site", Document.GetField(Config, "[DATUM NAME]"));
            Assert.Equal("0.05", Document.GetField(Config, "[SETTING]STAKE TOLERANCE"));
            Assert.Equal("Road0", Document.GetField(Config, "[HISTORY PRJ LIST]PRJ_1"));
            // An absent key gives an empty string, not null.
            Assert.Equal("", Document.GetField(Config, "[HISTORY PRJ LIST]PRJ_2"));
            Assert.Equal("", Document.GetField(Config, "[SETTING]SOUND"));
        }

        [Fact]
        public void ParseNameSplitsTheTrailingNumber()
        {
            int id;
            string family;
            Document.ParseName("PT012", out id, out family);
            Assert.Equal("PT", family);
            // The leading zero in "012" is dropped. A name with no trailing digits keeps the whole
            // text as its family and gets id 0.
            Assert.Equal(12, id);

            Document.ParseName("BASE", out id, out family);
            Assert.Equal("BASE", family);
            Assert.Equal(0, id);
        }
    }
}
