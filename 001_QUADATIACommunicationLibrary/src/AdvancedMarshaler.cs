/*
 * Packs a subclass's public instance fields into the byte array held in data, and unpacks them
 * back, in declaration order, so a fixed-layout record can be passed as bytes. Fields lists the
 * fields and FieldSize gives each one's width. GetSize sums those widths. Serialize and
 * Deserialize walk the same list with a running offset, so both directions agree on the layout.
 * data must already hold at least GetSize() bytes before either call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 定长字符串字段的长度(字符数)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomMarshalAsAttribute : Attribute
    {
        /// <summary>
        /// Counts characters; the byte width is twice this, and one character is always kept for
        /// the terminating zero.
        /// </summary>
        public int SizeConst;
    }

    /// <summary>
    /// 把子类的公共字段按声明顺序排成字节块(int/uint 4字节,byte 1字节,
    /// 字符串按CustomMarshalAs.SizeConst定长、UTF-16),供以字节数组传参的API使用
    /// </summary>
    public abstract class AdvancedMarshaler
    {
        protected byte[] data;

        public byte[] ByteArray
        {
            get { return data; }
        }

        private List<FieldInfo> Fields()
        {
            List<FieldInfo> fields = new List<FieldInfo>(GetType().GetFields(BindingFlags.Public | BindingFlags.Instance));
            // GetFields does not promise declaration order; sorting by metadata token restores it,
            // and that order fixes the byte layout.
            fields.Sort(delegate(FieldInfo a, FieldInfo b) { return a.MetadataToken.CompareTo(b.MetadataToken); });
            return fields;
        }

        private static int FieldSize(FieldInfo f)
        {
            if (f.FieldType == typeof(string))
            {
                CustomMarshalAsAttribute a = (CustomMarshalAsAttribute)Attribute.GetCustomAttribute(f, typeof(CustomMarshalAsAttribute));
                // Two bytes per UTF-16 character: SizeConst 8 gives 16 bytes.
                return a.SizeConst * 2;
            }
            // Every field that is neither a string nor a byte, whether int, uint or anything else,
            // takes 4 bytes.
            return f.FieldType == typeof(byte) ? 1 : 4;
        }

        public int GetSize()
        {
            int size = 0;
            foreach (FieldInfo f in Fields())
                size += FieldSize(f);
            return size;
        }

        public void Serialize()
        {
            int pos = 0;
            foreach (FieldInfo f in Fields())
            {
                int size = FieldSize(f);
                object v = f.GetValue(this);
                byte[] bytes;
                // uint values are reinterpreted as int so Convert.ToInt32 cannot overflow:
                // 0xFFFFFFFF becomes -1 and writes the same four bytes FF FF FF FF.
                if (f.FieldType == typeof(string))
                    bytes = Encoding.Unicode.GetBytes((string)v ?? string.Empty);
                else if (f.FieldType == typeof(byte))
                    bytes = new byte[] { (byte)v };
                else
                    bytes = BitConverter.GetBytes(Convert.ToInt32(v is uint ? unchecked((int)(uint)v) : v));
                // Clearing first zero-pads short values; with SizeConst 8 at most 14 bytes (7
                // characters) are copied, and the last two bytes stay zero.
                Array.Clear(data, pos, size);
                // Strings are cut to leave room for the terminating zero.
                Array.Copy(bytes, 0, data, pos, Math.Min(bytes.Length, f.FieldType == typeof(string) ? size - 2 : size));
                pos += size;
            }
        }

        public void Deserialize()
        {
            int pos = 0;
            foreach (FieldInfo f in Fields())
            {
                int size = FieldSize(f);
                // Strings are read back up to the first zero character, so the padding is dropped;
                // integers use BitConverter in the machine's byte order, matching Serialize.
                if (f.FieldType == typeof(string))
                    f.SetValue(this, Encoding.Unicode.GetString(data, pos, size).Split('\0')[0]);
                else if (f.FieldType == typeof(byte))
                    f.SetValue(this, data[pos]);
                else if (f.FieldType == typeof(uint))
                    f.SetValue(this, BitConverter.ToUInt32(data, pos));
                else
                    f.SetValue(this, BitConverter.ToInt32(data, pos));
                pos += size;
            }
        }
    }
}
