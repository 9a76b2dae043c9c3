/*
 * A plain value type, so assignment copies both coordinates, and a default instance sits at zero.
 */
namespace QUADATIA.Data
{
    /// <summary>
    /// 测量平面上的一个位置，X为北坐标，Y为东坐标
    /// </summary>
    public struct Position
    {
        public double X;
        public double Y;
    }
}
