/*
 * Describes one depth-sounder message format. It holds a name, the head, end and mark byte
 * sequences, the time-code positions S1/L1/S2/L2, an error-char position and a depth parameter.
 * The static constructor loads every format from Protocols.ini in the program's current path, one
 * per line, through TryParse. SaveIni writes the Protocols list back using ToString, which emits
 * the same key:value; format that TryParse reads. The byte-array constructor splits the mark at
 * its first '*' byte into a prefix and a suffix, and GetMarkBytes places a depth string between
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示测深通讯协议类
    /// </summary>
    public class SeaProtocol : ICloneable
    {
        #region Public Readonly

        /// <summary>
        /// 获取协议名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
        }
        /// <summary>
        /// 获取协议起始符
        /// </summary>
        public byte[] Head
        {
            // Head, End and Mark return the stored arrays themselves, so a caller that changes
            // their contents changes this protocol.
            get
            {
                return m_bzHead;
            }
        }

        /// <summary>
        /// 获取协议结束符
        /// </summary>
        public byte[] End
        {
            get
            {
                return m_bzEnd;
            }
        }

        /// <summary>
        /// 获取协议分隔符
        /// </summary>
        public byte[] Mark
        {
            get
            {
                return m_bzMark;
            }
        }

        /// <summary>
        /// 获取时间码S1
        /// </summary>
        public int S1
        {
            get
            {
                return m_S1;
            }
        }

        /// <summary>
        /// 获取时间码L1
        /// </summary>
        public int L1
        {
            get
            {
                return m_L1;
            }
        }

        /// <summary>
        /// 获取时间码S2
        /// </summary>
        public int S2
        {
            get
            {
                return m_S2;
            }
        }

        /// <summary>
        /// 获取时间码L2
        /// </summary>
        public int L2
        {
            get
            {
                return m_L2;
            }
        }

        /// <summary>
        ///获取实际的电缆计数总长度。
        /// </summary>
        public int L_ALL
        {
            get
            {
                // An S2 of -1 means there is no second time code. Example: S1=3, L1=4, S2=-1 gives
                // 7; with S2=10 and L2=2 it gives 12.
                if (this.S2 != -1)
                    return S2 + L2;
                else
                    return S1 + L1;
            }
        }

        /// <summary>
        /// 获取错误码
        /// </summary>
        public byte ErrorCode
        {
            get
            {
                return m_bError;
            }
        }

        /// <summary>
        /// 获取错误码偏移量
        /// </summary>
        public int ErrorIndex
        {
            get
            {
                return m_nErrorIndex;
            }
        }

        /// <summary>
        /// 获取深度电缆参数
        /// </summary>
        public double DeepPar
        {
            get
            {
                return m_dDeepPar;
            }
        }

        #endregion
        #region Private field

        /// <summary>
        /// The parameterless constructor leaves the byte arrays null and the numbers zero.
        /// </summary>
        private string m_strName = string.Empty;
        private double m_dDeepPar;
        private byte[] m_bzHead;
        private byte[] m_bzEnd;
        private byte[] m_bzMark;
        private int m_S1;
        private int m_S2;
        private int m_L1;
        private int m_L2;
        private int m_nErrorIndex;
        private byte m_bError;


        /// <summary>
        /// 构造函数
        /// </summary>
        public SeaProtocol(
            string bytes_name,
            byte[] bytes_head,
            byte[] bytes_end,
            byte[] bytes_mark,
            int int_s1,
            int int_l1,
            int int_s2,
            int int_l2,
            int int_error_index,
            char byte_error_char,
            double double_depth_parameter)
        {
            m_strName = bytes_name;
            m_bzHead = bytes_head;
            m_bzEnd = bytes_end;
            m_bzMark = bytes_mark;
            m_S1 = int_s1;
            m_L1 = int_l1;
            m_S2 = int_s2;
            m_L2 = int_l2;
            // Casting the char to a byte keeps only its low 8 bits.
            m_bError = (byte)byte_error_char;
            m_nErrorIndex = int_error_index;
            m_dDeepPar = double_depth_parameter;

            List<byte> list = new List<byte>();
            // A null mark becomes an empty array so the split loop below and the Mark getter never
            // see null.
            if (m_bzMark == null) m_bzMark = new byte[0];
            // Example: the mark bytes of "AB*CD" give Mark1 "AB" and Mark2 "CD". A second '*'
            // stays in Mark2, because Mark1 is already set. With no '*', Mark1 stays null. A
            // leading '*' makes Mark1 an empty array.
            foreach (byte b in m_bzMark)
            {
                if (m_bzMark1 == null && b == 0x2a)
                {
                    m_bzMark1 = list.ToArray();
                    list.Clear();
                }
                else
                {
                    list.Add(b);
                }
            }
            m_bzMark2 = list.ToArray();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SeaProtocol(
            string name,
            string string_head,
            string string_end,
            string string_mark,
            int s1,
            int l1,
            int s2,
            int l2,
            int ei,
            char ec,
            double d
            )
            : this(
                 name,
                 System.Text.Encoding.ASCII.GetBytes(string_head),
                 System.Text.Encoding.ASCII.GetBytes(string_end),
                 System.Text.Encoding.ASCII.GetBytes(string_mark),
                 s1,
                 l1,
                 s2,
                 l2,
                 ei,
                 ec,
                 d)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public SeaProtocol()
        {

        }
        #endregion

        #region static initialize
        /// <summary>
        /// 所有的协议数据
        /// </summary>
        public static List<SeaProtocol> Protocols = new List<SeaProtocol>();
        /// <summary>
        /// Runs once before the type is first used. A missing file leaves Protocols empty, and
        /// lines that fail TryParse are skipped.
        /// </summary>
        static SeaProtocol()
        {
            // The path is joined by plain concatenation, so CurrentPath is expected to end with a
            // directory separator.
            string fileName = QUADATIA_IO.CurrentPath + @"Protocols.ini";
            if (!File.Exists(fileName))
            {
                return;
            }

            StreamReader sr = File.OpenText(fileName);
            while (sr.Peek() != -1)
            {
                string txt = sr.ReadLine();
                SeaProtocol sp = new SeaProtocol();
                // sp is replaced only when parsing succeeds.
                if (SeaProtocol.TryParse(txt, ref sp))
                {
                    SeaProtocol.Protocols.Add(sp);
                }
            }
            sr.Close();
        }
        #endregion



        #region Override
        /// <summary>
        /// 返回表示当前对象的字符串。
        /// </summary>
        public override string ToString()
        {
            // Produces one line, for example
            // Name:"N";DepthParameter:1.50;S1:3;...;ErrorChar:2A;Head:0D0A;Mark:...; ending in
            // CRLF. DepthParameter is rounded to two decimals, so extra precision is lost on a
            // save and reload.
            StringBuilder sb = new StringBuilder();
            sb.Append(to_ini_string("Name", this.m_strName));
            sb.Append(to_ini_string("DepthParameter", this.m_dDeepPar));
            sb.Append(to_ini_string("S1", this.m_S1));
            sb.Append(to_ini_string("L1", this.m_L1));
            sb.Append(to_ini_string("S2", this.m_S2));
            sb.Append(to_ini_string("L2", this.m_L2));
            sb.Append(to_ini_string("ErrorIndex", this.m_nErrorIndex));
            sb.Append(to_ini_string("ErrorChar", this.m_bError));
            sb.Append(to_ini_string("Head", this.m_bzHead));
            sb.Append(to_ini_string("End", this.m_bzEnd));
            sb.Append(to_ini_string("Mark", this.m_bzMark));
            sb.Append("\r\n");
            return sb.ToString();
        }
        private static string to_ini_string(string id, string text)
        {
            return string.Format("{0}:\"{1}\";", id, text);
        }
        private static string to_ini_string(string id, int n)
        {
            return string.Format("{0}:{1};", id, n.ToString());
        }
        private static string to_ini_string(string id, double d)
        {
            return string.Format("{0}:{1};", id, d.ToString("f2"));
        }
        private static string to_ini_string(string id, byte b)
        {
            return string.Format("{0}:{1};", id, b.ToString("X2"));
        }
        private static string to_ini_string(string id, byte[] byte_array)
        {
            // A null array writes no key at all. On reload get_bytes of the empty field returns an
            // empty array, so a null Head comes back as an empty one.
            if (byte_array == null) return string.Empty;
            string txt = string.Empty;
            foreach (byte b in byte_array)
                txt += b.ToString("X2");
            return string.Format("{0}:{1};", id, txt);
        }
        #endregion
        #region Static method
        private static string get_ini_field(string txt, string id)
        {
            // Captures the text after "id:" and an optional quote, up to the next quote or
            // semicolon; the \b keeps an id from matching the tail of a longer key. A name
            // containing ';' or '"' is cut at that character, and an empty quoted value yields an
            // empty string.
            Regex regx = new Regex(@"(?<=\b" + id + @":""?)[^"";]+");
            if (regx.IsMatch(txt))
                return regx.Match(txt).Value;
            return string.Empty;
        }
        private static byte[] get_bytes(string hex_txt)
        {
            List<byte> list = new List<byte>();
            // Takes each pair of hex digits in order and skips other characters, so "0D 0A" gives
            // {0x0D, 0x0A} and a trailing odd digit is ignored.
            Regex regx = new Regex(@"[0-9a-f]{2}", RegexOptions.IgnoreCase);
            MatchCollection mc = regx.Matches(hex_txt);
            foreach (Match m in mc)
            {
                list.Add(byte.Parse(m.Value, NumberStyles.HexNumber));
            }
            return list.ToArray();
        }
        private static byte get_byte(string hex_txt)
        {
            // Throws on an empty or non-hex field; TryParse catches it.
            return byte.Parse(hex_txt, NumberStyles.HexNumber);
        }
        private static int get_int(string text)
        {
            // int.Parse and double.Parse throw on an empty field, so a missing numeric key fails
            // the whole line; a missing name or byte field does not.
            return int.Parse(text);
        }
        private static double get_double(string text)
        {
            return double.Parse(text);
        }
        #endregion

        #region Static method
        /// <summary>
        /// 尝试解析字符，并返回协议对象
        /// </summary>
        /// <param name="line">字符</param>
        /// <param name="sp">返回解析出来的协议对象</param>
        /// <returns>是否解析成功</returns>
        public static bool TryParse(string line, ref SeaProtocol sp)
        {
            try
            {
                string name = get_ini_field(line, "Name");
                double d = get_double(get_ini_field(line, "DepthParameter"));
                int ei = get_int(get_ini_field(line, "ErrorIndex"));
                int s1 = get_int(get_ini_field(line, "S1"));
                int l1 = get_int(get_ini_field(line, "L1"));
                int s2 = get_int(get_ini_field(line, "S2"));
                int l2 = get_int(get_ini_field(line, "L2"));
                // ErrorChar is stored as hex text, so "2A" becomes byte 0x2A before the cast to
                // char.
                int ec = get_byte(get_ini_field(line, "ErrorChar"));
                byte[] head = SeaProtocol.get_bytes(get_ini_field(line, "Head"));
                byte[] end = SeaProtocol.get_bytes(get_ini_field(line, "End"));
                byte[] mark = SeaProtocol.get_bytes(get_ini_field(line, "Mark"));

                // sp is assigned only after every field has parsed.
                sp = new SeaProtocol(name, head, end, mark, s1, l1, s2, l2, ei, (char)ec, d);
                return true;
            }
            catch
            {
                // Any exception makes the line fail and leaves sp as the caller passed it.
                return false;
            }
        }
        #endregion
        #region ICloneable 成员
        /// <summary>
        /// 创建当前实例的副本。
        /// </summary>
        /// <returns>一个 SeaProtocol 实例的副本。</returns>
        public object Clone()
        {
            // The arrays are copied so the clone is independent. The mark copy goes back through
            // the constructor and is split again.
            byte[] h = new byte[this.m_bzHead.Length];
            byte[] e = new byte[this.m_bzEnd.Length];
            byte[] m = new byte[this.m_bzMark.Length];
            Array.Copy(this.m_bzHead, h, this.m_bzHead.Length);
            Array.Copy(this.m_bzEnd, e, this.m_bzEnd.Length);
            Array.Copy(this.m_bzMark, m, this.m_bzMark.Length);
            return new SeaProtocol(
                this.m_strName,
                h,
                e,
                m,
                this.S1,
                this.L1,
                this.S2,
                this.L2,
                this.ErrorIndex,
                (char)this.ErrorCode,
                this.DeepPar);
        }
        #endregion
        /// <summary>
        /// 保存当前协议至Protocols.ini文件
        /// </summary>
        public static void SaveIni()
        {
            // File.CreateText replaces any existing file, so only the protocols now in the list
            // remain.
            string fileName = QUADATIA_IO.CurrentPath + @"Protocols.ini";
            StreamWriter sw = File.CreateText(fileName);
            foreach (SeaProtocol sp in SeaProtocol.Protocols)
                sw.Write(sp.ToString());
            sw.Close();
        }

        /// <summary>
        /// 根据指定深度获取深度对应的协议数据
        /// </summary>
        /// <param name="string_depth">4字节长度的深度字符数组</param>
        /// <returns>全深度将该数据更改到全深度对应的位置</returns>
        public byte[] GetMarkBytes(string string_depth)
        {
            // Null when the mark had no '*' or the object came from the parameterless constructor.
            if (m_bzMark1 == null || m_bzMark2 == null) return null;

            // The depth text is not length-checked. Example: Mark1 "AB", depth "1234" and Mark2
            // "CD" give the bytes of "AB1234CD".
            byte[] bzDepth = System.Text.Encoding.ASCII.GetBytes(string_depth);

            List<byte> list = new List<byte>(m_bzMark1.Length + bzDepth.Length + m_bzMark2.Length);
            list.AddRange(m_bzMark1);
            list.AddRange(bzDepth);
            list.AddRange(m_bzMark2);
            return list.ToArray();
        }

        #region private field
        /// <summary>
        /// Set only by the byte-array constructor from the split at the first '*'.
        /// </summary>
        private byte[] m_bzMark1;
        private byte[] m_bzMark2;
        #endregion

    }

}
