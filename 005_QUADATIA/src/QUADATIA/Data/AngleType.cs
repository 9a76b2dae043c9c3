namespace QUADATIA.Data
{
    /// <summary>
    /// 导入导出时经纬度的格式，顺序与导入导出窗口的格式下拉框一致
    /// </summary>
    public enum AngleType
    {
        /// <summary>度分秒 d°mm′ss.sssss″</summary>
        DMS,
        /// <summary>度分 d°mm.mmmmmmm′</summary>
        dmm,
        /// <summary>度 d.dddddddddd</summary>
        Degree,
        /// <summary>弧度</summary>
        Radian,
        /// <summary>d:mm:ss.sssss</summary>
        DD_MM_SS,
        /// <summary>d.mmssssss</summary>
        DDMMSS,
        /// <summary>秒</summary>
        Second
    }
}
