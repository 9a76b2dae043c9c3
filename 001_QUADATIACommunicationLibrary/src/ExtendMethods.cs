/*
 * Saves any object to an XML file and loads it back with XmlSerializer, as extension methods on
 * the object and on the path string.
 */
using System.IO;
using System.Xml.Serialization;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 以XML文件保存与读取对象
    /// </summary>
    public static class ExtendMethods
    {
        /// <summary>
        /// 把对象的公共可读写成员写入XML文件
        /// </summary>
        public static void Serial<T>(this T obj, string path)
        {
            // The serializer is built for the compile-time type T, so Deserial must be called with
            // the same T the file was written with.
            XmlSerializer xs = new XmlSerializer(typeof(T));
            // false means an existing file is overwritten, not appended to.
            using (StreamWriter sw = new StreamWriter(path, false))
            {
                xs.Serialize(sw, obj);
            }
        }

        /// <summary>
        /// 从XML文件读取对象
        /// </summary>
        public static T Deserial<T>(this string path)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            using (StreamReader sr = new StreamReader(path))
            {
                return (T)xs.Deserialize(sr);
            }
        }
    }
}
