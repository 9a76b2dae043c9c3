/*
 * Looks up the RDATYPE entry among the assembly's AssemblyMetadata attributes at run time and
 * returns the first match; an absent key or a null value gives an empty string.
 */
using System.Reflection;

namespace ElviTor
{
    /// <summary>
    /// 编译时记录的RDA机型：ElviTor.csproj 的 AssemblyMetadata "RDATYPE"，没有时为空串
    /// </summary>
    internal static class RDA_Record
    {
        public static string GetRDATYPEString()
        {
            foreach (AssemblyMetadataAttribute a in typeof(RDA_Record).Assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false))
            {
                if (a.Key == "RDATYPE") return a.Value ?? string.Empty;
            }
            return string.Empty;
        }
    }
}
