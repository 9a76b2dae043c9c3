/*
 * Loads a shapefile into the inherited point and polyline lists, with every shape on one layer
 * named after the file. Read clears the lists and passes each record's geometry to Add. Add works
 * recursively: polygons are split into their rings, and collections into their parts, until each
 * piece is a point or a line. After all records are read, Read builds the bounding box and records
 * the path. A reader failure clears the partial load and is rethrown as NotSupportedException.
 * Every coordinate has its X and Y swapped so that north comes first.
 */
using System;
using System.IO;
using AutoDXF;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;

namespace QUADATIA.SHP
{
    /// <summary>
    /// Shapefile 背景图：整个文件是一个图层（以文件名命名）。点读成 Point，线和面的边界读成 Polyline。
    /// 文件的 X 为东、Y 为北，读入后换成测量坐标 x 北、y 东。
    /// </summary>
    public class SHP : GraphicFile
    {
        public override void Read(string path)
        {
            // Clearing first stops a second read from adding to the shapes of the previous file.
            Clear();
            Layer layer = GetLayer(Path.GetFileNameWithoutExtension(path));
            try
            {
                using (ShapefileReader reader = Shapefile.OpenRead(path))
                {
                    while (reader.Read())
                    {
                        Add(reader.Geometry, layer);
                    }
                }
            }
            catch (Exception ex) when (!(ex is NotSupportedException))
            {
                // Clearing again means a failed read leaves no partial shapes; the bounding box
                // and fPath are not updated on this path.
                Clear();
                throw new NotSupportedException(ex.Message, ex);
            }
            InitBoundbox();
            fPath = path;
        }

        private void Add(Geometry geometry, Layer layer)
        {
            if (geometry is NetTopologySuite.Geometries.Point p)
            {
                if (!p.IsEmpty)
                {
                    // Example: a file point with X=500000 and Y=3000000 becomes Point(3000000,
                    // 500000, z), so north comes first. A NaN Z, as in 2D files, is stored as 0.
                    AutoDXF.Point point = new AutoDXF.Point(p.Y, p.X, double.IsNaN(p.Z) ? 0 : p.Z);
                    point.layer = layer;
                    points.Add(point);
                }
            }
            else if (geometry is LineString line)
            {
                Polyline polyline = new Polyline();
                polyline.layer = layer;
                foreach (Coordinate c in line.Coordinates)
                {
                    polyline.vertices.Add(new AutoDXF.Point(c.Y, c.X, double.IsNaN(c.Z) ? 0 : c.Z));
                }
                polylines.Add(polyline);
            }
            else if (geometry is Polygon polygon)
            {
                // Polygon rings are LineStrings, so each ring takes the branch above and becomes
                // one closed polyline; holes become separate polylines on the same layer.
                Add(polygon.ExteriorRing, layer);
                foreach (LineString hole in polygon.InteriorRings)
                {
                    Add(hole, layer);
                }
            }
            else if (geometry is GeometryCollection collection)
            {
                // Multi-geometries derive from GeometryCollection, so each part is recursed into;
                // a type that matches none of the branches adds nothing.
                foreach (Geometry part in collection.Geometries)
                {
                    Add(part, layer);
                }
            }
        }
    }
}
