namespace ElviTor
{
    /// <summary>
    /// Captions of the geodetic coordinate boxes.
    /// </summary>
    public static class UIParaHelper
    {
        public const string LatLabel = "B:";
        public const string LongLabel = "L:";
        public const string HLabel = "H:";
    }
}
