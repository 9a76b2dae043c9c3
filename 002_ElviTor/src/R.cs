namespace ElviTor
{
    /// <summary>
    /// 数值显示格式(名称即格式)
    /// </summary>
    public static class R
    {
        /// <summary>
        /// 四位小数
        /// </summary>
        public const string Str_0_0000 = "0.0000";
    }
}
