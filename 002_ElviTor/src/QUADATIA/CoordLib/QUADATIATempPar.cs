/*
 * Provides the ellipsoid table and three plain structs for the common points used when solving
 * transform parameters. QUADATIATempPar starts with the built-in defaults, so it is usable before
 * any file is read; CoordSetCE.InitControl replaces the list with what DatumReader.ReadEllipses
 * returns.
 */
namespace QUADATIA.CoordLib
{
    /// <summary>椭球：名称、长半轴 A（米）、扁率倒数 F。</summary>
    public class QUADATIAEllipsoid
    {
        public string Name;
        public double A;
        /// <summary>
        /// F is the inverse flattening (1/f), not f itself; DatumReader.DCEllipse matches it with a
        /// 5e-7 tolerance.
        /// </summary>
        public double F;

        public QUADATIAEllipsoid(string name, double a, double f)
        {
            Name = name;
            A = a;
            F = f;
        }
    }

    /// <summary>坐标转换用到的公共数据：椭球列表（由 CountrysnEllipsoids.sys 读入）。</summary>
    public class QUADATIATempPar
    {
        /// <summary>
        /// QUADATIADatumPar.SouceEllips and LocalEllips are indexes into this array, so its order
        /// decides which ellipsoid a saved datum refers to.
        /// </summary>
        public QUADATIAEllipsoid[] pEllipser = DefaultEllipses();

        /// <summary>椭球文件缺失时使用的椭球。</summary>
        public static QUADATIAEllipsoid[] DefaultEllipses()
        {
            return new QUADATIAEllipsoid[]
            {
                new QUADATIAEllipsoid("WGS-84", 6378137.0, 298.257223563),
                new QUADATIAEllipsoid("CGCS2000", 6378137.0, 298.257222101),
                new QUADATIAEllipsoid("北京54", 6378245.0, 298.3),
                new QUADATIAEllipsoid("西安80", 6378140.0, 298.257),
            };
        }
    }

    /// <summary>四参数公共点：源平面坐标 SX、SY，目标平面坐标 DX、DY。</summary>
    public struct QUADATIACalusFour
    {
        public double SX;
        public double SY;
        public double DX;
        public double DY;
    }

    /// <summary>七参数公共点：源大地坐标 B、L（弧度）、H，当地平面坐标 x、y 与高程 h。</summary>
    public struct QUADATIACalusSeven
    {
        public double B;
        public double L;
        public double H;
        public double x;
        public double y;
        public double h;
    }

    /// <summary>高程拟合点：平面位置 X、Y，已知高程 H，GNSS 高 Z。</summary>
    public struct QUADATIACalusH
    {
        public double X;
        public double Y;
        public double H;
        public double Z;
    }
}
