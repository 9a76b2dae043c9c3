namespace QUADATIA.Data
{
    /// <summary>
    /// 大地坐标
    /// </summary>
    public struct XYH
    {
        /// <summary>
        /// Being a struct, assigning an XYH copies all three values.
        /// </summary>
        public double x;
        public double y;
        public double h;
    }
}
