/*
 * Writes point features one at a time. CreateShpFile must run first, then AddEntity once per
 * point, then Close to flush and release the files. The setting given to CreateShpFile is kept and
 * read on every write.
 */
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace GISExport
{
    /// <summary>
    /// 写点 Shapefile（.shp、.shx、.dbf）。文件中 X 为东坐标、Y 为北坐标，
    /// 与测量坐标 (x 北, y 东) 对调，读入时由 QUADATIA.SHP.SHP 换回。
    /// </summary>
    public class ShpFileWrite
    {
        private ExportSetting setting;
        private ShapefilePointWriter writer;

        public void CreateShpFile(ExportSetting setting)
        {
            this.setting = setting;
            // The cast converts by numeric value, which works because ShapeType holds the header
            // codes.
            ShapefileWriterOptions options = new ShapefileWriterOptions((NetTopologySuite.IO.Esri.ShapeType)setting.ShapeType);
            if (setting.PropertyRequired)
            {
                foreach (Property field in setting.Fields)
                {
                    // Every field becomes a 254-character text field, whatever its FieldType.
                    options.AddCharacterField(field.Name, 254);
                }
            }
            writer = new ShapefilePointWriter(setting.Path, options);
        }

        /// <summary>写一个点，values 依次为各字段的值。</summary>
        public void AddEntity(Point p, List<string> values)
        {
            double z = setting.HeightRequired ? p.z : 0;
            // The axes are swapped: survey y (east) becomes file X and survey x (north) becomes
            // file Y. Without HeightRequired, z is written as 0.
            writer.Geometry = new NetTopologySuite.Geometries.Point(new CoordinateZ(p.y, p.x, z));
            if (setting.PropertyRequired)
            {
                for (int i = 0; i < setting.Fields.Count; i++)
                {
                    ((DbfCharacterField)writer.Fields[i]).StringValue = values[i];
                }
            }
            writer.Write();
        }

        public void Close()
        {
            writer.Dispose();
            writer = null;
        }
    }
}
