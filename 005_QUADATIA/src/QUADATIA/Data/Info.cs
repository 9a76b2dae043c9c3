namespace QUADATIA.Data
{
    /// <summary>
    /// GPS解状态码与其说明文字的互换。码的顺序与解状态指示器一致：0固定、1固定解(整周)、2浮点、3差分、
    /// 4 WAAS、5未知、6单点、7无解。
    /// </summary>
    public static class Info
    {
        private static readonly string[] Explainations =
        {
            "固定", "固定解", "浮点解", "差分解", "WAAS", "未知", "单点解", "无解"
        };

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
