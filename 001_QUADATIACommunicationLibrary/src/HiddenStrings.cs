namespace SuE2vCbawhOowkovDA
{
    /// <summary>
    /// The code's hidden strings stay hidden: every one reads as an empty string.
    /// </summary>
    internal static class B4eSPuE92vRcdUdF5N
    {
        internal static string E9VEmTJ6Q(int id)
        {
            return string.Empty;
        }
    }
}

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// The code's hidden strings stay hidden: every one reads as an empty string.
    /// </summary>
    internal static class EncodedStrings
    {
        internal static string Get(int id)
        {
            return string.Empty;
        }
    }
}
