/*
 * Plain data types used by ShpFileWrite: an extent, a shape type, attribute fields and the point
 * to write, all in survey axes (x north, y east).
 */
using System.Collections.Generic;

namespace GISExport
{
    /// <summary>测量坐标的范围：X 为北坐标，Y 为东坐标。新建时为空。</summary>
    public class BoundingBox
    {
        /// <summary>
        /// Min starts at MaxValue and max at MinValue, so a new box is empty and the first Expand
        /// sets both ends. For example, Expand(5, 7) gives Xmin = Xmax = 5 and Ymin = Ymax = 7.
        /// </summary>
        public double Xmin = double.MaxValue;
        public double Xmax = double.MinValue;
        public double Ymin = double.MaxValue;
        public double Ymax = double.MinValue;

        public bool IsEmpty()
        {
            return Xmin > Xmax || Ymin > Ymax;
        }

        /// <summary>把点 (x, y) 纳入范围。</summary>
        public void Expand(double x, double y)
        {
            if (x < Xmin) Xmin = x;
            if (x > Xmax) Xmax = x;
            if (y < Ymin) Ymin = y;
            if (y > Ymax) Ymax = y;
        }
    }

    /// <summary>Shapefile 的几何类型，值为文件头里的类型码。</summary>
    public enum ShapeType
    {
        /// <summary>
        /// The value is the Shapefile header code, so it can be cast to any enum that uses the same
        /// codes.
        /// </summary>
        PointZ = 11,
    }

    /// <summary>属性字段类型（dBASE）。</summary>
    public enum FieldType
    {
        FTString,
    }

    /// <summary>属性字段：名称（dBASE 最多 10 个字符）和类型。</summary>
    public class Property
    {
        public string Name;
        public FieldType Type;

        public Property(string name, FieldType type)
        {
            Name = name;
            Type = type;
        }
    }

    /// <summary>测量坐标点：x 北坐标，y 东坐标，z 高程。</summary>
    public class Point
    {
        public double x;
        public double y;
        public double z;

        public Point(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>导出设置：.shp 路径、几何类型、是否写属性和高程、属性字段。</summary>
    public class ExportSetting
    {
        public string Path;
        public BoundingBox layerBound;
        public bool PropertyRequired;
        public bool HeightRequired;
        public ShapeType ShapeType;
        /// <summary>
        /// Field order must match the order of the values list passed to ShpFileWrite.AddEntity.
        /// </summary>
        public List<Property> Fields = new List<Property>();
    }
}
