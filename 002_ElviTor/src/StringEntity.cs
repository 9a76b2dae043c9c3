namespace ElviTor
{
    /// <summary>
    /// 线元编辑中的固定文字
    /// </summary>
    public static class StringEntity
    {
        /// <summary>
        /// 半径无穷大(直线)时填写的半径:按整数输入,按实数读回仍是同一文字,算曲率时近于0
        /// </summary>
        public const string MaxValue = "2147483647";
        public const string IntMaxValue = MaxValue;
        /// <summary>
        /// 右转(线元表中写作"Right"/"Left")
        /// </summary>
        public const string Right = "Right";
    }
}
