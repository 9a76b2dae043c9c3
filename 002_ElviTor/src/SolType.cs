namespace ElviTor
{
    /// <summary>
    /// 点的解算状态(StorePoint.Solution)中不来自GPS的值
    /// </summary>
    public static class SolType
    {
        /// <summary>
        /// 间接测量算出的坐标(同其它间接测量界面所写的8)
        /// </summary>
        public const int XYZ = 8;
    }
}
