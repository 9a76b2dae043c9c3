/*
 * A plain value type, so assignment copies all three fields, and each field defaults to zero.
 */
namespace QUADATIA.Data
{
    /// <summary>
    /// 大地坐标：B、L为弧度，H为大地高（米）
    /// </summary>
    public struct BLH
    {
        public double B;
        public double L;
        public double H;
    }
}
