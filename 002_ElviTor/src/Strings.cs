/*
 * Constant labels for the translation parameters: one pair for X/Y naming and one pair for
 * north/east naming.
 */
namespace ElviTor
{
    /// <summary>
    /// 平移参数的标签:X、Y命名或北、东命名(X向北)
    /// </summary>
    public static class Strings
    {
        public const string NorthingNameX0 = "X0";
        public const string EasingNameY0 = "Y0";
        public const string EasingNameX0 = "N0";
        public const string NorthingNameY0 = "E0";
    }
}
