/*
 * Drives the CoordSetCE control without showing it. After InitControl it loads a datum whose K has
 * 17 significant digits and checks that IsSaved goes false when the central meridian box is
 * edited. It then saves and reads the file back with DatumReader, so both the edited Lo and the
 * untouched K must survive at full precision.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.Coords
{
    public class CoordSetCETests
    {
        [Fact]
        public void EditedFieldMarksUnsavedAndSaveWritesItKeepingUntouchedValues()
        {
            string dir = Path.Combine(Path.GetTempPath(), "coordset" + Guid.NewGuid().ToString("N"));
            CoordSetCE c = new CoordSetCE();
            c.ProjPath = dir;
            c.SysPath = AppDomain.CurrentDomain.BaseDirectory;
            c.InitControl();
            c.datumPar = new QUADATIADatumPar();
            // A save that reformatted untouched numbers would change this K, and the check reads
            // it back with exact equality.
            c.datumPar.SPs.K = 1.0000012345678912;
            c.DatumName = "Site";
            c.ShowDatum();
            Assert.True(c.IsSaved);

            // The first number box of the projection page is the central meridian.
            TabControl tabs = c.Controls.OfType<TabControl>().First();
            QUADATIATextBox lo = tabs.TabPages[1].Controls.OfType<QUADATIATextBox>().First();
            // The box's data is in radians; setting it alone must clear IsSaved.
            lo.data = 114 * Math.PI / 180;
            Assert.False(c.IsSaved);
            Assert.True(c.SaveDatumWithoutCheck());
            Assert.True(c.IsSaved);

            bool ok = false;
            QUADATIADatumPar r = DatumReader.ReadProjectDatumPar(dir, dir, "Site", ref ok);
            Assert.True(ok);
            Assert.InRange(r.PPs.Lo, 114 * Math.PI / 180 - 1e-8, 114 * Math.PI / 180 + 1e-8);
            Assert.Equal(1.0000012345678912, r.SPs.K);
            Directory.Delete(dir, true);
        }
    }
}
