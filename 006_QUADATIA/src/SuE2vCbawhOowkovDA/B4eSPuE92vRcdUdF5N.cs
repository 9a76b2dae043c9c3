namespace SuE2vCbawhOowkovDA
{
    /// <summary>
    /// The obfuscator's hidden strings. They stay hidden (DESIGN.md): every one reads as empty.
    /// </summary>
    internal static class B4eSPuE92vRcdUdF5N
    {
        internal static string E9VEmTJ6Q(int index)
        {
            return string.Empty;
        }
    }
}
