/*
 * Maps solution codes to text and back through one array indexed by code; codes outside 0 to 7 and
 * texts not in the list both fall back to index 5, the unknown entry.
 */
namespace QUADATIA.Data
{
    /// <summary>
    /// GPS解状态码（GpsPositionType的值）与其说明文字的互换
    /// </summary>
    public static class Info
    {
        private static readonly string[] Explainations =
        {
            "固定坐标", "固定解", "浮点解", "差分解", "WAAS", "未知", "单点解", "无解"
        };

        /// <summary>
        /// For example, a code of 8 or -1 gives the same text as 5.
        /// </summary>
        public static string TypeToExplaination(int solution)
        {
            if (solution >= 0 && solution < Explainations.Length)
            {
                return Explainations[solution];
            }
            return Explainations[5];
        }

        /// <summary>
        /// Unknown text gives 5, the code for an unknown solution.
        /// </summary>
        public static int ExplainationToType(string explaination)
        {
            int i = System.Array.IndexOf(Explainations, explaination);
            return i < 0 ? 5 : i;
        }
    }
}
