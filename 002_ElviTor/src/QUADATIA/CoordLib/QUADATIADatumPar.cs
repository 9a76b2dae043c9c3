/*
 * Holds every parameter of one coordinate system: ellipsoid indexes and model switches as ints,
 * five parameter objects (projection, four-parameter, seven-parameter, height fit, two
 * origin-based plane corrections) and two optional correction grids with their file names. Each
 * parameter class is a plain value holder with a deep Clone, a tab-separated display string and,
 * for most, an implicit conversion to string[] in round-trip format. QUADATIAFourPar and
 * QUADATIAOriginFourPar carry the plane transform formulas. QUADATIAGrid does bilinear lookup on a
 * node array that DatumReader.ReadGrid fills. QUADATIADatumPar.Clone copies the parameter objects
 * but shares the grids, so a grid must not be changed once loaded.
 */
using System;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 一个坐标系统（基准）的全部参数。字段按引用传给求解函数，Clone 为深拷贝。
    /// </summary>
    public class QUADATIADatumPar : ICloneable
    {
        /// <summary>源椭球、当地椭球在 QUADATIATempPar.pEllipser 中的序号</summary>
        public int SouceEllips;
        public int LocalEllips;
        /// <summary>投影方式，见 Coord.ProjectionEnum</summary>
        public int ProjModel;
        /// <summary>0 无，1 七参数，2 三参数，3 七参数（重心）</summary>
        public int ConvertModel;
        /// <summary>0 无，1 四参数，2 TFPs，3 平面格网，4 FFPs</summary>
        public int PaneModel;
        /// <summary>0 无，1 高程拟合，2 高程格网</summary>
        public int HeightModel;
        /// <summary>高程拟合方式，见 Coord.HFixEnum</summary>
        public int HFixModel = 1;
        /// <summary>1 时七参数与平面、高程改正同时使用</summary>
        public int processingmode;

        /// <summary>
        /// Created with the instance, so they are never null after construction; Clone and
        /// DatumReader.Format dereference them without checks.
        /// </summary>
        public QUADATIAProjPar PPs = new QUADATIAProjPar();
        public QUADATIAFourPar FPs = new QUADATIAFourPar();
        public QUADATIASevenPar SPs = new QUADATIASevenPar();
        public ZHDHFixPar HPs = new ZHDHFixPar();
        public QUADATIAOriginFourPar TFPs = new QUADATIAOriginFourPar();
        public QUADATIAOriginFourPar FFPs = new QUADATIAOriginFourPar();

        /// <summary>平面格网（改正 x、y）与高程异常格网，及其文件名（在 GeoPath 下）</summary>
        public QUADATIAGrid pXYGrid;
        /// <summary>
        /// Both grid references stay null when the file name is empty or the file does not exist
        /// under GeoPath, because DatumReader.ReadGrid returns null then.
        /// </summary>
        public QUADATIAGrid pHFixGrid;
        public string XYGridFile = string.Empty;
        public string HFixGridFile = string.Empty;

        public object Clone()
        {
            // MemberwiseClone already copies the int switches, the file-name strings and the grid
            // references. The lines after it replace each parameter object with its own copy, so
            // editing the clone leaves the original untouched.
            QUADATIADatumPar d = (QUADATIADatumPar)MemberwiseClone();
            d.PPs = (QUADATIAProjPar)PPs.Clone();
            d.FPs = (QUADATIAFourPar)FPs.Clone();
            d.SPs = (QUADATIASevenPar)SPs.Clone();
            d.HPs = (ZHDHFixPar)HPs.Clone();
            d.TFPs = (QUADATIAOriginFourPar)TFPs.Clone();
            d.FFPs = (QUADATIAOriginFourPar)FFPs.Clone();
            // 格网只读，共享即可。
            return d;
        }
    }

    /// <summary>投影参数：中央子午线 Lo（弧度）、北/东加常数、比例因子、投影面高程。</summary>
    public class QUADATIAProjPar : ICloneable
    {
        public double Lo;
        public double North;
        /// <summary>
        /// The defaults give a usable projection before anything is read: false easting 500000 and
        /// scale 1, with Lo, North and H0 at 0.
        /// </summary>
        public double Eath = 500000;
        public double K = 1;
        public double H0;

        public object Clone() { return MemberwiseClone(); }

        public string GetString()
        {
            // Only Lo goes through Coord.RadianStrOut for angle text; the other values use default
            // number formatting.
            return string.Format("中央子午线:{0}\t北加常数:{1}\t东加常数:{2}\t比例因子:{3}\t投影面高:{4}",
                Coord.RadianStrOut(3, Lo, false), North, Eath, K, H0);
        }

        public static implicit operator string[](QUADATIAProjPar p)
        {
            // The order is Lo, North, Eath, K, H0 in round-trip "R" format, so parsing the strings
            // gives back the same doubles. No culture is passed, so the current culture applies.
            return new string[] { p.Lo.ToString("R"), p.North.ToString("R"), p.Eath.ToString("R"), p.K.ToString("R"), p.H0.ToString("R") };
        }
    }

    /// <summary>平面四参数，T 为弧度，K 为尺度。</summary>
    public class QUADATIAFourPar : ICloneable
    {
        public double DX;
        public double DY;
        public double K = 1;
        public double T;

        public object Clone() { return MemberwiseClone(); }

        public string GetString()
        {
            return string.Format("DX:{0:f4}\tDY:{1:f4}\tK:{2:f8}\tT:{3}", DX, DY, K, Coord.RadianStrOut(3, T, false));
        }

        /// <summary>xtox 的逆运算</summary>
        public void Inverse(ref double x, ref double y)
        {
            // Undoes the forward form x' = DX + K(cos T·x − sin T·y), y' = DY + K(sin T·x + cos
            // T·y): remove the shift, rotate by −T, then divide by K. Example with T = 0, K = 2,
            // DX = 10: x = 30 gives (30 − 10) / 2 = 10. K must not be 0.
            double u = x - DX, v = y - DY;
            double c = Math.Cos(T), s = Math.Sin(T);
            x = (c * u + s * v) / K;
            y = (-s * u + c * v) / K;
        }

        public static implicit operator string[](QUADATIAFourPar p)
        {
            return new string[] { p.DX.ToString("R"), p.DY.ToString("R"), p.K.ToString("R"), p.T.ToString("R") };
        }
    }

    /// <summary>
    /// 七参数：平移 DX、DY、DZ（米），旋转 sWX、sWY、sWZ（秒），尺度 K（约为 1），
    /// 旋转中心 X0、Y0、Z0（地心模型为 0）。
    /// </summary>
    public class QUADATIASevenPar : ICloneable
    {
        public double DX;
        public double DY;
        public double DZ;
        public double sWX;
        public double sWY;
        public double sWZ;
        public double K = 1;
        public double X0;
        public double Y0;
        public double Z0;

        public object Clone() { return MemberwiseClone(); }

        public string GetString()
        {
            // Rotations are shown with 6 decimals and K with 10; the rotation centre X0, Y0, Z0 is
            // not part of the text.
            return string.Format("DX:{0:f4}\tDY:{1:f4}\tDZ:{2:f4}\tWX:{3:f6}\tWY:{4:f6}\tWZ:{5:f6}\tK:{6:f10}", DX, DY, DZ, sWX, sWY, sWZ, K);
        }

        public static implicit operator string[](QUADATIASevenPar p)
        {
            // Returns the seven transform values in file order, without X0, Y0, Z0.
            return new string[] { p.DX.ToString("R"), p.DY.ToString("R"), p.DZ.ToString("R"), p.sWX.ToString("R"), p.sWY.ToString("R"), p.sWZ.ToString("R"), p.K.ToString("R") };
        }
    }

    /// <summary>高程拟合系数 A..F，相对重心 X0、Y0（见 Coord.HFixCalus）。</summary>
    public class ZHDHFixPar : ICloneable
    {
        public double A;
        public double B;
        public double C;
        public double D;
        public double E;
        public double F;
        public double X0;
        public double Y0;

        public object Clone() { return MemberwiseClone(); }

        public string GetString()
        {
            return string.Format("A:{0}\tB:{1}\tC:{2}\tD:{3}\tE:{4}\tF:{5}\tX0:{6:f4}\tY0:{7:f4}", A, B, C, D, E, F, X0, Y0);
        }

        public static implicit operator string[](ZHDHFixPar p)
        {
            // Contains only the six coefficients A to F; the centroid X0, Y0 is not included.
            return new string[] { p.A.ToString("R"), p.B.ToString("R"), p.C.ToString("R"), p.D.ToString("R"), p.E.ToString("R"), p.F.ToString("R") };
        }
    }

    /// <summary>
    /// 带原点的平面改正（TFPs、FFPs）：以原点 (X0, Y0) 为中心旋转 T、缩放 K，再平移 DX、DY。
    /// </summary>
    public class QUADATIAOriginFourPar : ICloneable
    {
        public double X0;
        public double Y0;
        public double DX;
        public double DY;
        public double K = 1;
        public double T;

        public object Clone() { return MemberwiseClone(); }

        public string GetString()
        {
            return string.Format("X0:{0:f4}\tY0:{1:f4}\tDX:{2:f4}\tDY:{3:f4}\tK:{4:f8}\tT:{5}", X0, Y0, DX, DY, K, Coord.RadianStrOut(3, T, false));
        }

        public void Apply(ref double x, ref double y)
        {
            // Works relative to the origin: u and v are offsets from (X0, Y0), and c and s already
            // include the scale. Example with X0 = Y0 = 100, T = 90°, K = 1 and no shift: (101,
            // 100) gives u = 1, v = 0, so the result is x = 100, y = 101.
            double u = x - X0, v = y - Y0;
            double c = K * Math.Cos(T), s = K * Math.Sin(T);
            x = X0 + DX + c * u - s * v;
            y = Y0 + DY + s * u + c * v;
        }

        public void Inverse(ref double x, ref double y)
        {
            // Exact inverse of Apply: strip the origin and the shift, rotate by −T, divide by K,
            // then add the origin back. With the Apply example, (100, 101) gives u = 0, v = 1 and
            // returns (101, 100). K must not be 0.
            double u = x - X0 - DX, v = y - Y0 - DY;
            double c = Math.Cos(T), s = Math.Sin(T);
            x = X0 + (c * u + s * v) / K;
            y = Y0 + (-s * u + c * v) / K;
        }
    }

    /// <summary>
    /// 规则格网：西南角 (X0, Y0)，间距 DX、DY，Rows×Cols 个结点，每结点 Values 个值，
    /// 双线性内插；格网外取 0。
    /// </summary>
    public class QUADATIAGrid
    {
        public double X0;
        public double Y0;
        public double DX;
        public double DY;
        public int Rows;
        public int Cols;
        public int Values;
        /// <summary>[行(x 方向), 列(y 方向), 值]</summary>
        public double[,,] Data;

        public double Interpolate(double x, double y, int k)
        {
            // r and c are fractional node indexes. With X0 = 0 and DX = 10, x = 25 gives r = 2.5,
            // halfway between rows 2 and 3. Points outside the node range return 0 rather than
            // being extrapolated.
            double r = (x - X0) / DX, c = (y - Y0) / DY;
            if (r < 0 || c < 0 || r > Rows - 1 || c > Cols - 1)
                return 0;
            // Clamping to Rows − 2 and Cols − 2 keeps i + 1 and j + 1 inside the array on the far
            // edge. With Rows = 3 and r = 2.0, i = 1 and fr = 1, so the result is exactly row 2.
            int i = Math.Min((int)r, Rows - 2), j = Math.Min((int)c, Cols - 2);
            // With a single row or column the clamp gives −1. Max brings it to 0, and the node
            // value is returned without blending.
            if (Rows == 1 || Cols == 1)
                return Data[Math.Max(i, 0), Math.Max(j, 0), k];
            // The four weights are the bilinear ones and sum to 1. k selects which of the Values
            // stored per node is interpolated, and it must be below Values.
            double fr = r - i, fc = c - j;
            return Data[i, j, k] * (1 - fr) * (1 - fc) + Data[i + 1, j, k] * fr * (1 - fc)
                + Data[i, j + 1, k] * (1 - fr) * fc + Data[i + 1, j + 1, k] * fr * fc;
        }
    }
}
