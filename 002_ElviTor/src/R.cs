namespace ElviTor
{
    /// <summary>
    /// 数值显示格式
    /// </summary>
    public static class R
    {
        public const string Str_0_0000 = "0.0000";
    }
}
