namespace ElviTor
{
    /// <summary>
    /// Messages of the coordinate encryption (EncryptContext).
    /// </summary>
    internal static class Res
    {
        public const string TXT_ERROR_TYPE = "不支持的加密文件类型";
        public const string TXT_SOUTH_ERROR_INIT = "加密模块初始化失败";
        public const string TXT_SOUTH_ERROR_UNEQUED_ID = "激活失败，设备号不符，错误码：";
        public const string TXT_SOUTH_ERROR_1 = "坐标转换出错：";
    }
}
