namespace SuE2vCbawhOowkovDA
{
    /// <summary>
    /// Stands in for the obfuscator's string table of this assembly, whose class is missing. The
    /// strings it hid stay unknown: every lookup gives an empty string.
    /// </summary>
    internal static class B4eSPuE92vRcdUdF5N
    {
        internal static string E9VEmTJ6Q(int index)
        {
            return string.Empty;
        }
    }
}
