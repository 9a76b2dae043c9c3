/*
 * Loads an ASCII DXF file into the layer, point, line and polyline lists of GraphicFile.
 * ReadRecords splits the file into records that each begin with a group-code-0 pair. Read walks
 * these records while tracking the current SECTION, takes layer colours from TABLES and hands each
 * ENTITIES record to ReadEntity. ReadEntity passes back any open POLYLINE so that the VERTEX
 * records after it can join it. Points take group 20 as x and group 10 as y; the bounding box and
 * path are set last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AutoDXF
{
    /// <summary>
    /// ASCII DXF 背景图：TABLES 段的图层，ENTITIES 段的 POINT、LINE、POLYLINE/VERTEX 和 LWPOLYLINE。
    /// CAD 的 X（组码 10）为东、Y（组码 20）为北，读入后换成测量坐标 x 北、y 东。
    /// </summary>
    public class DXF : GraphicFile
    {
        public override void Read(string path)
        {
            // If ReadRecords throws, Read stops before fPath is assigned.
            Clear();
            List<List<KeyValuePair<int, string>>> records = ReadRecords(path);
            string section = null;
            Polyline polyline = null;
            foreach (List<KeyValuePair<int, string>> record in records)
            {
                string type = record[0].Value;
                if (type == "SECTION")
                {
                    // Group 2 holds the section name; records outside any section are ignored.
                    section = Text(record, 2, "");
                    continue;
                }
                if (type == "ENDSEC")
                {
                    section = null;
                    continue;
                }
                if (section == "TABLES" && type == "LAYER")
                {
                    Layer layer = GetLayer(Text(record, 2, "0"));
                    // Group 62 is the layer colour number; 7 is used when it is absent.
                    layer.color = (int)Number(record, 62, 7);
                }
                else if (section == "ENTITIES")
                {
                    polyline = ReadEntity(record, type, polyline);
                }
            }
            InitBoundbox();
            fPath = path;
        }

        /// <summary>读一个实体；返回正在收集顶点的 POLYLINE（遇 SEQEND 或其它实体结束）。</summary>
        private Polyline ReadEntity(List<KeyValuePair<int, string>> record, string type, Polyline polyline)
        {
            // A VERTEX counts only while a POLYLINE is open; a stray VERTEX falls through the
            // switch and is ignored.
            if (type == "VERTEX" && polyline != null)
            {
                // Point arguments are (x north, y east, z), so group 20 comes first.
                polyline.vertices.Add(new Point(Number(record, 20, 0), Number(record, 10, 0), Number(record, 30, 0)));
                return polyline;
            }
            switch (type)
            {
                case "POINT":
                    Point p = new Point(Number(record, 20, 0), Number(record, 10, 0), Number(record, 30, 0));
                    p.layer = EntityLayer(record);
                    points.Add(p);
                    break;
                case "LINE":
                    Line l = new Line();
                    l.x1 = Number(record, 20, 0);
                    l.y1 = Number(record, 10, 0);
                    // LINE takes its start from groups 10/20 and its end from groups 11/21; no
                    // height is kept.
                    l.x2 = Number(record, 21, 0);
                    l.y2 = Number(record, 11, 0);
                    l.layer = EntityLayer(record);
                    lines.Add(l);
                    break;
                case "POLYLINE":
                    Polyline pl = new Polyline();
                    pl.layer = EntityLayer(record);
                    // Bit 1 of group 70 marks a closed polyline.
                    pl.closed = ((int)Number(record, 70, 0) & 1) != 0;
                    polylines.Add(pl);
                    // Returned so that the caller keeps collecting VERTEX records; every other
                    // type returns null, which also ends collection at SEQEND.
                    return pl;
                case "LWPOLYLINE":
                    LwPolyline lw = new LwPolyline();
                    lw.layer = EntityLayer(record);
                    lw.closed = ((int)Number(record, 70, 0) & 1) != 0;
                    // Group 38 is a single elevation shared by all vertices.
                    double elevation = Number(record, 38, 0);
                    foreach (KeyValuePair<int, string> pair in record)
                    {
                        // 每个组码 10 开始一个顶点，其后的 20 是它的北坐标。
                        if (pair.Key == 10)
                        {
                            // x stays 0 until the following group 20 fills it in: group 10 = 5.0
                            // then group 20 = 3.0 gives a vertex with x 3.0 and y 5.0.
                            lw.vertices.Add(new Point(0, Parse(pair.Value), elevation));
                        }
                        else if (pair.Key == 20 && lw.vertices.Count > 0)
                        {
                            lw.vertices[lw.vertices.Count - 1].x = Parse(pair.Value);
                        }
                    }
                    lwpolylines.Add(lw);
                    break;
            }
            return null;
        }

        private Layer EntityLayer(List<KeyValuePair<int, string>> record)
        {
            return GetLayer(Text(record, 8, "0"));
        }

        /// <summary>
        /// 把文件读成记录：每条记录以组码 0 开头，含其后的组码/值对。
        /// 文本为 UTF-8（AutoCAD 2007 起），否则按 GBK。
        /// </summary>
        private static List<List<KeyValuePair<int, string>>> ReadRecords(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            string text;
            try
            {
                // The throwing UTF-8 decoder fails on any invalid byte sequence, which triggers
                // the code page 936 fallback instead of silently substituting characters.
                text = new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                text = Encoding.GetEncoding(936).GetString(bytes);
            }
            // Splitting on '\n' and trimming each line also strips the '\r' of CRLF files.
            string[] lines = text.Split('\n');
            List<List<KeyValuePair<int, string>>> records = new List<List<KeyValuePair<int, string>>>();
            // Lines are read in pairs of group code and value; an odd final line is ignored.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                {
                    throw new NotSupportedException("不支持的文件格式: " + path);
                }
                KeyValuePair<int, string> pair = new KeyValuePair<int, string>(code, lines[i + 1].Trim());
                if (code == 0)
                {
                    // EOF stops reading, so nothing after it is parsed.
                    if (pair.Value == "EOF")
                    {
                        break;
                    }
                    records.Add(new List<KeyValuePair<int, string>>());
                }
                else if (records.Count == 0)
                {
                    // 999 注释可以出现在第一个 SECTION 之前，别的组码不行。
                    if (code == 999)
                    {
                        continue;
                    }
                    throw new NotSupportedException("不支持的文件格式: " + path);
                }
                // Pairs always go to the newest record, so each record starts with its own code-0
                // pair.
                records[records.Count - 1].Add(pair);
            }
            // A file whose first record is not a SECTION is rejected.
            if (records.Count == 0 || records[0][0].Value != "SECTION")
            {
                throw new NotSupportedException("不支持的文件格式: " + path);
            }
            return records;
        }

        /// <summary>
        /// Returns the value of the first pair with the code, or missing if there is none.
        /// </summary>
        private static string Text(List<KeyValuePair<int, string>> record, int code, string missing)
        {
            foreach (KeyValuePair<int, string> pair in record)
            {
                if (pair.Key == code)
                {
                    return pair.Value;
                }
            }
            return missing;
        }

        private static double Number(List<KeyValuePair<int, string>> record, int code, double missing)
        {
            string value = Text(record, code, null);
            // An absent code yields the default, while a present but non-numeric value throws
            // through Parse.
            return value == null ? missing : Parse(value);
        }

        private static double Parse(string value)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                throw new NotSupportedException("不支持的数值: " + value);
            }
            return d;
        }
    }
}
