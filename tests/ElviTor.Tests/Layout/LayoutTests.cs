/*
 * Checks that every .resx file in the ElviTor source folder loads back from the ElviTor assembly
 * as the resource named "ElviTor." plus the file name. Each control placed in it must have a size
 * and fit within a 240 pixel wide screen. Three main window entries are then checked by name.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Xunit;

namespace ElviTor.Tests.Layout
{
    public class LayoutTests
    {
        /// <summary>
        /// The compiler fills in the path of this source file, so the source tree is found from the
        /// test's own location rather than from the build output.
        /// </summary>
        static string Here([CallerFilePath] string path = null)
        {
            return path;
        }

        /// <summary>
        /// Each screen's ComponentResourceManager reads "ElviTor.&lt;class&gt;.resources": every .resx
        /// beside the screens must come back under that name, each placed control with a size,
        /// inside the 240 pixel width.
        /// </summary>
        [Fact]
        public void EveryScreenFindsItsLayoutUnderItsClassName()
        {
            // Three levels up from tests/ElviTor.Tests/Layout is the repository root.
            string src = Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "..", "002_ElviTor", "src");
            Assembly elvitor = typeof(ElviTor.Properties.Resources).Assembly;
            string[] files = Directory.GetFiles(src, "*.resx");
            // Guards against a wrong folder, where an empty file list would let every check pass.
            Assert.True(files.Length > 120);
            foreach (string file in files)
            {
                string screen = Path.GetFileNameWithoutExtension(file);
                ResourceSet set = new ResourceManager("ElviTor." + screen, elvitor)
                    .GetResourceSet(CultureInfo.InvariantCulture, true, true);
                var entries = set.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value);
                foreach (string key in entries.Keys.Where(k => k.EndsWith(".Location")))
                {
                    string name = key.Substring(0, key.Length - ".Location".Length);
                    Assert.True(entries.ContainsKey(name + ".Size"), screen + " " + name);
                    Point at = (Point)entries[key];
                    Size size = (Size)entries[name + ".Size"];
                    // Only the left, top and right edges are tested: a control at X 10 with width
                    // 230 ends exactly at 240 and passes, while one at X 11 fails.
                    Assert.True(at.X >= 0 && at.Y >= 0 && at.X + size.Width <= 240, screen + " " + name);
                }
            }
            ResourceManager main = new ResourceManager("ElviTor.MainForm", elvitor);
            Assert.Equal("工程", main.GetString("label1.Text"));
            Assert.Equal(new Size(240, 320), (Size)main.GetObject("$this.ClientSize"));
            Assert.IsAssignableFrom<Image>(main.GetObject("ButtonProject.ButtonBackground"));
        }
    }
}
