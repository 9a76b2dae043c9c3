/*
 * Keeps control points in a text file: a versioned header line, then one TSControlPoint.ToString
 * line per point. SaveFile overwrites the file and AppendFile adds one line. LoadFile replaces the
 * in-memory list from the file, and ImportCsvFile does the same from the CSV that ExportCsvFile
 * writes. Both readers skip any line that TSControlPoint.TryParse rejects. FileFullPath,
 * fileIDString and version come from the base collection.
 */
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using QUADATIA.Data;


namespace BrabeRo.Data
{
    //控制点集合
    public class TSControlPointCollection : HDPointCollection<TSControlPoint>
    {
        /// <summary>
        /// Passes the same extension that ExtName returns, and version 1, to the base collection.
        /// </summary>
        public TSControlPointCollection() : base(".ctr", 1) { }

        /// <summary>
        /// 控制点文件扩展名
        /// </summary>
        public override string ExtName
        {
            get { return ".ctr"; }
        }
        /// <summary>
        /// 默认文件名
        /// </summary>
        public override string DefaultFileName
        {
            get
            {
                return "ControlPoints" + ExtName;
            }
        }

        public override bool SaveFile()
        {
            StreamWriter sw = File.CreateText(this.FileFullPath);
            // The header is fileIDString, a literal 1, then the version as three digits.
            sw.WriteLine(this.fileIDString + "1" + this.version.ToString("000"));
            foreach (TSControlPoint p in this)
            {
                sw.WriteLine(p.ToString());
            }
            sw.Close();
            return true;
        }

        public override bool LoadFile()
        {
            // A missing file is created holding whatever points are in memory, and the call
            // reports false without clearing them.
            if (!File.Exists(this.FileFullPath))
            {
                this.SaveFile();
                return false;
            }
            StreamReader sr = File.OpenText(this.FileFullPath);
            // An empty file gives false and leaves the list as it was.
            if (sr.Peek() == -1)
            {
                sr.Close();
                return false;
            }
            string line = sr.ReadLine();
            // Takes the three digits right after fileIDString as the version handed to TryParse;
            // with no match it stays 0.
            Match m = Regex.Match(line, "(?<=" + this.fileIDString + ")\\d{3}");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }
            // Clearing happens only after the header is read, so the early returns above keep the
            // old points.
            this.Clear();
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                TSControlPoint sp;
                if (TSControlPoint.TryParse(ver, line, out sp))
                {
                    this.Add(sp);
                }
            }
            sr.Close();
            return true;
        }

        /// <summary>
        /// Adds one line and writes no header, so it relies on SaveFile or LoadFile having written
        /// one.
        /// </summary>
        public override bool AppendFile(TSControlPoint p)
        {
            StreamWriter sw = File.AppendText(this.FileFullPath);
            sw.WriteLine(p.ToString());
            sw.Close();
            return true;
        }

        public override bool ImportCsvFile(string filePath)
        {
            StreamReader sr = File.OpenText(filePath);
            if (sr.Peek() == -1)
            {
                sr.Close();
                return false;
            }
            string line = sr.ReadLine();
            // Reads the single digit after fileIDString and a comma, the form that ExportCsvFile
            // writes.
            Match m = Regex.Match(line, "(?<=" + this.fileIDString + ",)\\d{1}");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }
            // The current points are dropped even if no line that follows parses.
            this.Clear();
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                TSControlPoint sp;
                if (TSControlPoint.TryParse(ver, line, out sp))
                {
                    this.Add(sp);
                }
            }
            sr.Close();
            return true;
        }

        public override bool ExportCsvFile(string filePath)
        {
            StreamWriter sw = File.CreateText(filePath);
            // The title line written next goes through TryParse on import like any other line, and
            // is kept only if it parses as a point.
            sw.WriteLine(this.fileIDString + ",{0}",this.version);
            sw.WriteLine(QUADATIA.Properties.Resources.Txt_TSStake_Title);
            foreach (TSControlPoint p in this)
            {
                sw.WriteLine(p.ToString());
            }
            sw.Close();
            return true;
        }

        /// <summary>
        /// 获得指定点名的点
        /// </summary>
        /// <param name="ptName">点名</param>
        /// <returns>指定点名的点；如果不存在，则返回空</returns>
        public new TSControlPoint this[string ptName]
        {
            get
            {
                // Linear scan that returns the first point whose name equals ptName; with
                // duplicate names, later points are never returned.
                foreach (TSControlPoint p in this)
                {
                    if (p.PointName == ptName)
                        return p;
                }
                return null;
            }
        }
    }
}
