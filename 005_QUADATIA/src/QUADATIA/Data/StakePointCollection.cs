using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace QUADATIA.Data
{
    /// <summary>
    /// 放样点库，文本文件：一行文件头，其后每行一个点
    /// </summary>
    public class StakePointCollection : HDPointCollection<StakePoint>
    {
        public StakePointCollection()
            : base("#StakePoints", 1)
        {
            this.DrawPoint += new DrawPointHandler(StakePointCollection_DrawPoint);
        }

        public override string ExtName
        {
            get { return "stp"; }
        }

        public override string DefaultFileName
        {
            get { return "StakePoint." + ExtName; }
        }

        public override bool SaveFile()
        {
            StreamWriter sw = File.CreateText(this.FileFullPath);
            sw.WriteLine(this.fileIDString + ",File Version:" + version.ToString());
            foreach (StakePoint p in this)
            {
                sw.WriteLine(p.ToString());
            }
            sw.Close();
            return true;
        }

        /// <summary>
        /// A missing file is created empty and false is returned. A file without the header is
        /// refused and the current points are kept. Lines that fail to parse are skipped.
        /// </summary>
        public override bool LoadFile()
        {
            if (!File.Exists(this.FileFullPath))
            {
                SaveFile();
                return false;
            }
            StreamReader sr = File.OpenText(this.FileFullPath);
            Match m = Regex.Match(sr.ReadLine() ?? string.Empty, this.fileIDString + @",File Version:(?<ver>\d+)");
            if (!m.Success)
            {
                sr.Close();
                return false;
            }
            int ver = int.Parse(m.Groups["ver"].Value);
            this.Clear();
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                StakePoint sp;
                if (StakePoint.TryParse(ver, line, out sp))
                {
                    this.Add(sp);
                }
            }
            sr.Close();
            return true;
        }

        public override bool AppendFile(StakePoint p)
        {
            StreamWriter sw = File.AppendText(this.FileFullPath);
            sw.WriteLine(p.ToString());
            sw.Close();
            return true;
        }

        public override bool ImportCsvFile(string filePath)
        {
            throw new NotSupportedException(QUADATIA.Properties.Resources.Msg_NotSupported);
        }

        public override bool ExportCsvFile(string filePath)
        {
            throw new NotSupportedException(QUADATIA.Properties.Resources.Msg_NotSupported);
        }

        /// <summary>
        /// A square of 6 pixels, filled once the point is staked, with the name to its upper right.
        /// </summary>
        private void StakePointCollection_DrawPoint(StakePoint pt, Graphics g, Pen p, SolidBrush nameBrush, int x, int y)
        {
            if (pt.IsStaked)
                g.FillRectangle(nameBrush, x - 3, y - 3, 7, 7);
            else
                g.DrawRectangle(p, x - 3, y - 3, 6, 6);
            if (this.DrawPointName)
                g.DrawString(pt.PointName, this.FontText, nameBrush, x + 2, y - 15);
        }
    }
}
