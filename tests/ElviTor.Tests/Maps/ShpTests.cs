/*
 * Writes two PointZ points with a name field through ShpFileWrite, then reads the shapefile back
 * with NetTopologySuite's Esri reader to check its type and names. It then loads the file as a
 * background map through SHP and picks a point by a tap. The writer is driven in the order
 * CreateShpFile, AddEntity and Close, and the files are read only after Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GISExport;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using QUADATIA.Data;
using QUADATIA.SHP;
using Xunit;

namespace ElviTor.Tests.Maps
{
    public class ShpTests
    {
        [Fact]
        public void ExportedPointsReadBackWithNamesAndHeights()
        {
            string dir = Path.Combine(Path.GetTempPath(), "maps" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // As the point library's export builds it: one string field with the point name.
            ExportSetting setting = new ExportSetting();
            setting.Path = Path.Combine(dir, "pts.shp");
            setting.layerBound = new BoundingBox();
            setting.PropertyRequired = true;
            setting.HeightRequired = true;
            setting.ShapeType = GISExport.ShapeType.PointZ;
            setting.Fields = new List<Property>();
            setting.Fields.Add(new Property("TextString", FieldType.FTString));
            ShpFileWrite writer = new ShpFileWrite();
            writer.CreateShpFile(setting);
            writer.AddEntity(new GISExport.Point(3000.125, 500.5, 12.25), new List<string> { "K1" });
            writer.AddEntity(new GISExport.Point(3010, 520, 13.5), new List<string> { "控制点2" });
            writer.Close();
            // Close leaves the .shx index beside the .shp.
            Assert.True(File.Exists(Path.Combine(dir, "pts.shx")));

            List<string> names = new List<string>();
            using (ShapefileReader reader = Shapefile.OpenRead(setting.Path))
            {
                // 11 is the shapefile type code for PointZ.
                Assert.Equal(11, (int)reader.ShapeType);
                while (reader.Read())
                {
                    names.Add((string)reader.Fields["TextString"].Value);
                }
            }
            // Names come back in writing order, the non-ASCII one included, which checks the
            // string field's encoding.
            Assert.Equal(new[] { "K1", "控制点2" }, names.ToArray());

            // Read back as a background map: survey x (north) and y (east) come back unswapped.
            SHP shp = new SHP();
            shp.Read(setting.Path);
            Assert.Equal("pts", shp.ListLayer()[0].name);
            shp.PickWindowLen = 7;
            ScreenPointConvertor view = new ScreenPointConvertor(240, 320) { CenterX = 3005, CenterY = 510, Scale = 1 };
            // The tap lies 1 m from the second point, inside the window of 7, while the first
            // point lies about 21 m away.
            AutoDXF.Point p = shp.PickPoint(3010, 519, view);
            Assert.Equal(3010, p.x);
            Assert.Equal(520, p.y);
            Assert.Equal(13.5, p.z);
            // The bounding box minimum keeps the first point's fractional coordinates exactly.
            Assert.Equal(3000.125, shp.Boundbox.Xmin);
            Assert.Equal(500.5, shp.Boundbox.Ymin);
            Directory.Delete(dir, true);
        }
    }
}
