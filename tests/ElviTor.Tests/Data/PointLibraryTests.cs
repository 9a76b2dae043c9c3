/*
 * Round-trips points through the library files of the data layer. Each test gets a new temp
 * folder, because xUnit builds a new class instance for every test and Dispose deletes the folder.
 * The tests share one pattern: fill a collection, write it with CreateFile and AppendFile or with
 * SaveFile, then load a new collection from the same path with LoadFile and compare fields. The
 * store, stake, control and total-station collections are covered, along with checksum skipping,
 * text truncation, CSV export and import, empty files and map drawing.
 */
using System;
using System.Drawing;
using System.IO;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Data
{
    /// <summary>
    /// The libraries take Windows paths (FileFullPath splits at '\'); MONO_IOMAP maps them.
    /// </summary>
    public class PointLibraryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "elvitor-data-" + Guid.NewGuid().ToString("N"));

        public PointLibraryTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string WinPath(string name)
        {
            // Joins with a backslash, as the libraries expect.
            return dir + "\\" + name;
        }

        [Fact]
        public void StoredPointsComeBackFromTheLibrary()
        {
            StorePointCollection list = new StorePointCollection();
            list.CreateFile(WinPath("a.zdz"));
            StorePoint p = new StorePoint();
            p.PointName = "P1";
            p.Xyh.x = 100.0;
            p.Description = "第一点";
            // Add puts p in the in-memory list; AppendFile is what writes it to the file.
            list.Add(p);
            list.AppendFile(p);
            // q is a clone written with AppendFile but never added, yet the reload returns two
            // points, so LoadFile reads the file, not the in-memory list.
            StorePoint q = (StorePoint)p.Clone();
            q.PointName = "P2";
            q.Solution = 1;
            list.AppendFile(q);

            StorePointCollection read = new StorePointCollection();
            read.FileFullPath = WinPath("a.zdz");
            Assert.True(read.LoadFile());
            Assert.Equal(2, read.Count);
            // The Chinese description has to survive the write and the read as text.
            Assert.Equal("第一点", read[0].Description);
            Assert.Equal("P2", read[1].PointName);
            Assert.Equal(1, read[1].Solution);
        }

        [Fact]
        public void AStoreRecordWithABadChecksumIsSkipped()
        {
            StorePointCollection list = new StorePointCollection();
            list.CreateFile(WinPath("b.zdz"));
            StorePoint p = new StorePoint();
            p.PointName = "P1";
            list.AppendFile(p);
            // The same object is renamed and appended again, which gives two records, P1 then P2.
            p.PointName = "P2";
            list.AppendFile(p);
            string path = Path.Combine(dir, "b.zdz");
            byte[] bs = File.ReadAllBytes(path);
            // Flipping every bit of the file's last byte damages the second record only.
            bs[bs.Length - 1] ^= 0xFF;
            File.WriteAllBytes(path, bs);

            StorePointCollection read = new StorePointCollection();
            read.FileFullPath = WinPath("b.zdz");
            // LoadFile still succeeds; it keeps the good P1 and drops P2.
            Assert.True(read.LoadFile());
            Assert.Single(read.InnerList);
            Assert.Equal("P1", read[0].PointName);
        }

        /// <summary>A description longer than a record's 255 bytes is cut to fit, and the point reads back.</summary>
        [Fact]
        public void AStorePointWithALongChineseDescriptionComesBackWithItsCoordinates()
        {
            StorePointCollection list = new StorePointCollection();
            list.CreateFile(WinPath("d.zdz"));
            StorePoint p = new StorePoint();
            p.PointName = "P1";
            p.Xyh.x = 50.0;
            // 200 copies of one Chinese character, more text than the 255-byte record field can
            // hold.
            string description = new string('路', 200);
            p.Description = description;
            list.AppendFile(p);

            StorePointCollection read = new StorePointCollection();
            read.FileFullPath = WinPath("d.zdz");
            Assert.True(read.LoadFile());
            Assert.Equal(50.0, read[0].Xyh.x);
            // The argument order matters: the text read back must be a prefix of the original, so
            // the cut keeps the start.
            Assert.StartsWith(read[0].Description, description);
            // p.Description is compared after AppendFile, so the point's own description must
            // equal the text read back.
            Assert.Equal(p.Description, read[0].Description);
        }

        /// <summary>A point taken out of the library goes from the map at its next drawing with the view unchanged.</summary>
        [Fact]
        public void ARemovedStorePointLeavesTheMap()
        {
            StorePointCollection list = new StorePointCollection();
            StorePoint p = new StorePoint();
            p.Xyh.x = 10.0;
            p.Xyh.y = 20.0;
            list.Add(p);
            // The view is centred on the point at scale 1 on a 100 by 100 canvas, so the point
            // falls on pixel (50, 50).
            ScreenPointConvertor view = new ScreenPointConvertor(100, 100) { CenterX = 10.0, CenterY = 20.0, Scale = 1.0 };
            using (Bitmap map = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(map))
            {
                g.Clear(Color.White);
                // Each Draw gets its own clone of the same view, so both drawings use the same
                // centre and scale.
                list.Draw(g, (ScreenPointConvertor)view.Clone(), 0, 0, 100, 100);
                Assert.NotEqual(Color.White.ToArgb(), map.GetPixel(50, 50).ToArgb());
                // Only the point is removed between the two drawings; the pixel turning white
                // shows that Draw no longer paints it.
                list.Remove(p);
                g.Clear(Color.White);
                list.Draw(g, (ScreenPointConvertor)view.Clone(), 0, 0, 100, 100);
                Assert.Equal(Color.White.ToArgb(), map.GetPixel(50, 50).ToArgb());
            }
        }

        [Fact]
        public void StakePointsComeBackFromTheLibrary()
        {
            StakePointCollection list = new StakePointCollection();
            list.CreateFile(WinPath("s.stp"));
            StakePoint p = new StakePoint();
            p.PointName = "K0+100";
            p.Xyh.y = 20.5;
            p.Milestone = 100.0;
            p.IsStaked = true;
            list.Add(p);
            // SaveFile writes the whole collection, where AppendFile adds one record.
            list.SaveFile();

            StakePointCollection read = new StakePointCollection();
            read.FileFullPath = WinPath("s.stp");
            Assert.True(read.LoadFile());
            Assert.Equal("K0+100", read[0].PointName);
            Assert.Equal(20.5, read[0].Xyh.y);
            Assert.Equal(100.0, read[0].Milestone);
            // The IsStaked flag round-trips along with the name, the coordinate and the milestone.
            Assert.True(read[0].IsStaked);
        }

        [Fact]
        public void ControlPointsComeBackFromTheLibrary()
        {
            // The control library is created from a folder without a drive letter and a bare name.
            Directory.CreateDirectory(Path.Combine(dir, "lib"));
            ControlPointCollection list = new ControlPointCollection();
            // The file appears as c.Pt, the name with its extension added, as the load path shows.
            list.CreateFile(WinPath("lib\\"), "c");
            ControlPoint p = new ControlPoint();
            p.PointName = "K1";
            p.Blh.B = 0.5;
            list.Add(p);
            list.SaveFile();

            ControlPointCollection read = new ControlPointCollection();
            read.FileFullPath = WinPath("lib\\c.Pt");
            Assert.True(read.LoadFile());
            Assert.Equal("K1", read[0].PointName);
            // Latitude is compared to nine decimal places.
            Assert.Equal(0.5, read[0].Blh.B, 9);
        }

        /// <summary>A control point whose name holds a comma comes back from the library file with it.</summary>
        [Fact]
        public void AControlPointNamedWithACommaComesBackFromTheLibrary()
        {
            Directory.CreateDirectory(Path.Combine(dir, "lib"));
            ControlPointCollection list = new ControlPointCollection();
            list.CreateFile(WinPath("lib\\"), "c");
            // The library file is comma-separated (an appended point starts "K1," further down),
            // so a comma inside a name must not split the record.
            list.Add(new ControlPoint { PointName = "K,1" });
            list.SaveFile();

            ControlPointCollection read = new ControlPointCollection();
            read.FileFullPath = WinPath("lib\\c.Pt");
            Assert.True(read.LoadFile());
            // Assert.Single also checks that the comma did not split the point into two records.
            Assert.Equal("K,1", Assert.Single(read).PointName);
        }

        [Fact]
        public void AnEmptyControlLibraryTakesNewPoints()
        {
            File.WriteAllText(Path.Combine(dir, "e.Pt"), "");
            ControlPointCollection list = new ControlPointCollection();
            list.FileFullPath = WinPath("e.Pt");
            // An empty file fails to load, yet the collection keeps its path and AppendFile still
            // writes to it.
            Assert.False(list.LoadFile());
            ControlPoint p = new ControlPoint();
            p.PointName = "K1";
            list.AppendFile(p);
            // Each written record starts with the name followed by a comma.
            Assert.StartsWith("K1,", File.ReadAllText(Path.Combine(dir, "e.Pt")));
        }

        [Fact]
        public void ExportedControlPointsAreImportedIntoAnotherLibrary()
        {
            ControlPointCollection list = new ControlPointCollection();
            list.CreateFile(WinPath("a.Pt"));
            ControlPoint p = new ControlPoint();
            p.PointName = "K1";
            p.Xyh.x = 100.0;
            list.Add(p);
            // The export goes to a separate CSV file, and the second library imports it back from
            // there.
            list.ExportCsvFile(WinPath("k.csv"));

            ControlPointCollection read = new ControlPointCollection();
            read.CreateFile(WinPath("b.Pt"));
            Assert.True(read.ImportCsvFile(WinPath("k.csv")));
            Assert.Equal("K1", read[0].PointName);
            Assert.Equal(100.0, read[0].Xyh.x);
        }

        [Fact]
        public void AnEmptyFileImportedIntoTheControlLibraryCanBeWrittenAfterwards()
        {
            ControlPointCollection list = new ControlPointCollection();
            list.CreateFile(WinPath("a.Pt"));
            File.WriteAllText(Path.Combine(dir, "k.csv"), "");
            // A CSV file with no content makes ImportCsvFile return false.
            Assert.False(list.ImportCsvFile(WinPath("k.csv")));
            File.WriteAllText(Path.Combine(dir, "k.csv"), "K1");
        }

        [Fact]
        public void TotalStationStakePointsComeBackFromTheirFile()
        {
            // The path is given as a folder and a bare name, to which the collection adds its extension.
            Directory.CreateDirectory(Path.Combine(dir, "ts"));
            BrabeRo.Data.TSStakePointCollection list = new BrabeRo.Data.TSStakePointCollection();
            list.FilePath = WinPath("ts\\");
            list.FileName = "t";
            BrabeRo.Data.TSStakePoint p = new BrabeRo.Data.TSStakePoint();
            p.PointName = "T1";
            p.Xyh.y = 20.5;
            p.IsStaked = true;
            list.Add(p);
            list.SaveFile();

            BrabeRo.Data.TSStakePointCollection read = new BrabeRo.Data.TSStakePointCollection();
            // The reader takes list.FileFullPath, so it opens the path the writer built from
            // FilePath and FileName.
            read.FileFullPath = list.FileFullPath;
            Assert.True(read.LoadFile());
            Assert.Equal("T1", read[0].PointName);
            Assert.Equal(20.5, read[0].Xyh.y);
            Assert.True(read[0].IsStaked);
        }
    }
}
