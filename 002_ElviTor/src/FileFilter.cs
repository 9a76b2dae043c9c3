namespace ElviTor
{
    /// <summary>
    /// 文件对话框的过滤串（说明|*.扩展名）
    /// </summary>
    internal static class FileFilter
    {
        /// <summary>
        /// 加密激活文件：EncryptContext.Load 按文件名认出的转换DLL
        /// </summary>
        public const string EncrypFilter = "程序激活文件 (*.dll)|*.dll";
    }
}
