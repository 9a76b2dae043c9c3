namespace ElviTor
{
    /// <summary>
    /// 数值显示格式
    /// </summary>
    public static class SoftResource
    {
        /// <summary>
        /// 天线高(米,保留毫米)
        /// </summary>
        public const string NumberFormat = "0.000";
    }
}
