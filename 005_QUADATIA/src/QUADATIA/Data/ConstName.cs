namespace QUADATIA.Data
{
    /// <summary>
    /// 自定义导入导出的列名
    /// </summary>
    public static class ConstName
    {
        public const string PNAME = "点名";
        public const string X = "X";
        public const string Y = "Y";
        public const string H = "H";
        public const string E = "E";
        public const string N = "N";
        public const string B = "纬度";
        public const string L = "经度";
        public const string PH = "大地高";
        public const string TRUETYPE = "真位类型";
    }

    /// <summary>
    /// 点文件中的分隔符、格式与标记
    /// </summary>
    public static class ConstString
    {
        public const string COMMA = ",";
        /// <summary>
        /// ControlPoint.ToString is what the point files hold and TryParse splits it on ',', so
        /// the screen separators are commas too.
        /// </summary>
        public const string SCREEN_COMMA = ",";
        public const string SCREEN_SPACE = ",";
        public const string COORD_REFINE_FORMAT = "0.0000";
        public const string CONTROLPOINT = "CP";
        public const string MILEGAO = "HD";
        public const string YES = "Y";
    }
}
