/*
 * Keeps stake points in a text file: a versioned header, then one TSStakePoint.ToString line per
 * point. It follows the same save, append, load and CSV round trip as the control point
 * collection. In addition it finds points by code and order together. CSV export uses ToCsvString,
 * so the staked flag is not carried through CSV.
 */
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using QUADATIA.Data;


namespace BrabeRo.Data
{
    /// <summary>
    /// 桩点集合
    /// </summary>
    public class TSStakePointCollection :  HDPointCollection<TSStakePoint>
    {
        /// <summary>
        /// Passes the extension that ExtName returns, and version 1, to the base collection.
        /// </summary>
        public TSStakePointCollection() : base(".dz", 1) { }

        /// <summary>
        /// 桩点文件扩展名
        /// </summary>
        public override string ExtName
        {
            get { return ".dz"; }
        }
        /// <summary>
        /// 默认文件名
        /// </summary>
        public override string DefaultFileName
        {
            get
            {
                return "StakePoints" + ExtName;
            }
        }

        public override bool SaveFile()
        {
            StreamWriter sw = File.CreateText(this.FileFullPath);
            // The header is fileIDString, a literal 1, then the version as three digits.
            sw.WriteLine(fileIDString + "1" + this.version.ToString("000"));
            foreach (TSStakePoint p in this)
            {
                sw.WriteLine(p.ToString());
            }
            sw.Close();
            return true;
        }

        public override bool LoadFile()
        {
            // A missing file is created with the points in memory, and the call reports false
            // without clearing the list.
            if (!File.Exists(this.FileFullPath))
            {
                this.SaveFile();
                return false;
            }
            StreamReader sr = File.OpenText(this.FileFullPath);
            if (sr.Peek() == -1)
            {
                sr.Close();
                return false;
            }
            string line = sr.ReadLine();
            // The three digits right after fileIDString become the version given to TryParse; with
            // no match it is 0.
            Match m = Regex.Match(line, "(?<=" + fileIDString + ")\\d{3}");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }
            // The list is cleared only after a non-empty file is opened, so the early returns
            // above keep the old points.
            this.Clear();
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                TSStakePoint sp;
                if (TSStakePoint.TryParse(ver, line, out sp))
                {
                    this.Add(sp);
                }
            }
            sr.Close();
            return true;
        }

        public override bool AppendFile(TSStakePoint p)
        {
            // Writes no header, so the file should already have one from SaveFile or LoadFile.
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
            // "\d+" reads every digit after fileIDString and a comma, so a two-digit version such
            // as 12 is read whole.
            Match m = Regex.Match(line, "(?<=" + fileIDString + ",)\\d+");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }
            // The current points are dropped even when none of the following lines parse.
            this.Clear();
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                TSStakePoint sp;
                if (TSStakePoint.TryParse(ver, line, out sp))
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
            // Writes the header that ImportCsvFile reads, then a title line from resources; on
            // import, that title is kept only if it parses as a point.
            sw.WriteLine(fileIDString + ",{0}", this.version);
            sw.WriteLine(QUADATIA.Properties.Resources.Txt_TSStake_Title);
            foreach (TSStakePoint p in this)
            {
                // ToCsvString drops the staked flag, so re-importing this file leaves every point
                // unstaked.
                sw.WriteLine(p.ToCsvString());
            }
           sw.Close();
            return true;
        }


        /// <summary>
        /// 获得指定点名的点
        /// </summary>
        /// <param name="ptName">点名</param>
        /// <returns>指定点名的点；如果不存在，则返回空</returns>
        public new TSStakePoint this[string ptName]
        {
            get
            {
                // Linear scan returning the first point with this exact name, or null when there
                // is none.
                foreach (TSStakePoint p in this)
                {
                    if (p.PointName == ptName)
                        return p;
                }
                return null;
            }
        }


        /// <summary>
        /// 按Code，Order获得点列表
        /// </summary>
        /// <param name="code">编码</param>
        /// <param name="order">顺序</param>
        /// <returns>符合条件的点列表</returns>
        public TSStakePoint[] this[string code,string order]
        {
            get
            {
                // Returns every point whose Code and Order both equal the arguments, in list
                // order; no match gives an empty array, not null.
                return innerList.FindAll(pt => { return pt.Code == code && pt.Order == order; }).ToArray();
            }
        }
    }
}
