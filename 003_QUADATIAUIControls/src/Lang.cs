namespace QUADATIA.UI
{
    /// <summary>
    /// The assembly's hidden strings (DESIGN.md, "Hidden strings"): they stay hidden, so every
    /// text is empty.
    /// </summary>
    internal static class Lang
    {
        internal static string GetUIText(int id)
        {
            return string.Empty;
        }
    }
}
