/*
 * Static helpers for the application's base directory and for appending text to files.
 */
using System;
using System.IO;

namespace QUADATIA
{
    /// <summary>
    /// 程序目录下的文件读写
    /// </summary>
    public static class QUADATIA_IO
    {
        /// <summary>
        /// 程序所在的目录，以目录分隔符结尾
        /// </summary>
        public static string CurrentPath
        {
            // This is the application's base directory, not the working directory, so it does not
            // depend on where the process was started.
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 向文件追加字符串，文件不存在时创建
        /// </summary>
        public static void AppendStringToFile(string path, string text)
        {
            File.AppendAllText(path, text);
        }

        /// <summary>
        /// 向文件追加字符串，newLine 为真时另起一行
        /// </summary>
        public static void AppendStringToFile(string path, string text, bool newLine)
        {
            // With newLine true, Environment.NewLine follows the text, so the next append starts
            // on a new line.
            AppendStringToFile(path, newLine ? text + Environment.NewLine : text);
        }
    }
}
