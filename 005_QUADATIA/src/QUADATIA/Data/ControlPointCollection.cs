/*
 * ControlPointCollection stores control points in a text file whose first line is a header of the
 * form "#ControlPoints,File Version:n", with one ControlPoint.ToString line per point after it.
 * LoadFile and ImportCsvFile check the header, pass its version to ControlPoint.TryParse and add
 * each accepted point through the base Add, so the extent and redraw state stay current. SaveFile,
 * AppendFile and ExportCsvFile write the reverse way. The triangle marker handler is wired into
 * the base DrawPoint event so that the base Draw paints these points.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace QUADATIA.Data
{
    /// <summary>
    /// Control points kept in "Pt" files (the extension the library dialogs filter). Each line after the header is one point's ToString text.
    /// </summary>
    public class ControlPointCollection : HDPointCollection<ControlPoint>
    {
        /// <summary>
        /// Subscribing here matters: the base Add and Draw return early while DrawPoint has no
        /// handler, so without it points would never be queued or painted.
        /// </summary>
        public ControlPointCollection()
            : base("#ControlPoints", 1)
        {
            this.DrawPoint += new DrawPointHandler(ControlPointCollection_DrawPoint);
        }

        #region 实现数据集文件管理
        public override string DefaultFileName
        {
            get
            {
                return "ControlPoint." + this.ExtName;
            }
        }

        public override string ExtName
        {
            get
            {
                return "Pt";
            }
        }

        /// <summary>
        /// Overwrites the whole file at FileFullPath with the header and then every point in list
        /// order.
        /// </summary>
        public override bool SaveFile()
        {
            StreamWriter F = File.CreateText(this.FileFullPath);
            F.WriteLine(this.fileIDString + ",File Version:" + version.ToString() + ",Item Count:");
            foreach (ControlPoint p in this)
            {
                F.WriteLine(p.ToString());
            }
            F.Close();
            return true;
        }

        /// <summary>
        /// A missing file is replaced by an empty file under the default name, and the method
        /// returns false. The list is cleared only after the header matches, so a foreign file
        /// leaves the current points untouched. Lines that TryParse rejects are skipped without
        /// error.
        /// </summary>
        public override bool LoadFile()
        {
            if (!File.Exists(this.FileFullPath))
            {
                FileName = this.DefaultFileName;
                SaveFile();
                return false;
            }
            StreamReader F = File.OpenText(this.FileFullPath);
            if (F.Peek() == -1) { F.Close(); return false; }
            string strLine = F.ReadLine();
            // The match is not anchored, so the header may appear anywhere in the first line. Only
            // the digits after "File Version:" are used.
            Match matcher = Regex.Match(strLine, @"" + this.fileIDString + @",File Version:(?<ver>\d*)");
            int ver;
            if (matcher.Success)
            {
                ver = int.Parse(matcher.Groups["ver"].Value);
            }
            else
            {
                F.Close();
                return false;   //不是指定格式的项目管理文件
            }
            this.Clear();
            while (F.Peek() != -1)
            {
                strLine = F.ReadLine();
                ControlPoint cp;
                if (ControlPoint.TryParse(ver, strLine, out cp))
                {
                    Add(cp);
                }
            }
            F.Close();
            return true;
        }

        /// <summary>
        /// Adds one line at the end of the existing file. The in-memory list is not changed, so the
        /// caller adds the point separately.
        /// </summary>
        public override bool AppendFile(ControlPoint p)
        {
            StreamWriter F = File.AppendText(this.FileFullPath);
            F.WriteLine(p.ToString());
            F.Close();
            return true;
        }

        /// <summary>
        /// Reads the layout that ExportCsvFile writes: the ID line with the version, then a
        /// column-name line, then one point per line. The source is filePath, not FileFullPath.
        /// </summary>
        public override bool ImportCsvFile(string filePath)
        {
            if (!File.Exists(this.FileFullPath))
            {
                FileName = this.DefaultFileName;
                SaveFile();
                return false;
            }
            StreamReader F = File.OpenText(filePath);
            if (F.Peek() == -1) { F.Close(); return false; }
            string strLine = F.ReadLine();
            Match matcher = Regex.Match(strLine, @"" + this.fileIDString + @",File Version:(?<ver>\d*)");
            int ver = 0;
            if (matcher.Success)
            {
                ver = int.Parse(matcher.Groups["ver"].Value);
            }
            else
            {
                F.Close();
                return false;   //不是指定格式的项目管理文件
            }
            this.Clear();
            // A file with only the ID line leaves the list empty and returns false.
            if (F.Peek() == -1) { F.Close(); return false; }
            // Discards the column-name line, so the first point is read inside the loop.
            strLine = F.ReadLine();
            while (F.Peek() != -1)
            {
                strLine = F.ReadLine();
                ControlPoint cp;
                if (ControlPoint.TryParse(ver, strLine, out cp))
                {
                    Add(cp);
                }
            }
            F.Close();
            return true;
        }

        public override bool ExportCsvFile(string filePath)
        {
            // The output has two header lines: the file ID line with the version number, then the
            // column names.
            StreamWriter F = File.CreateText(filePath);
            F.WriteLine(this.fileIDString + ",File Version:" + version.ToString());
            F.WriteLine(@"#GjigId,XmGjigName,GjigType,XmGjigTypeName,DkName,CgDate,XmLat,XmLon,XmHeight,GjigUsingState,XmGjigUsingStateName,Memo");
            foreach (ControlPoint p in this)
            {
                F.WriteLine(p.ToString());
            }
            F.Close();
            return true;
        }
        #endregion

        #region 辅助方法，直接在集合中绘制控制点
        /// <summary>
        /// Draws an outline triangle 8 pixels wide, with its apex at (x, y-4) and its base on y+4.
        /// The optional name is drawn up and to the right, at (x+2, y-15).
        /// </summary>
        private void ControlPointCollection_DrawPoint(ControlPoint pt, Graphics g, Pen p, SolidBrush nameBrush, int x, int y)
        {
            g.DrawLine(p, x, y - 4, x - 4, y + 4);
            g.DrawLine(p, x, y - 4, x + 4, y + 4);
            g.DrawLine(p, x - 4, y + 4, x + 4, y + 4);
            if (this.DrawPointName)
                g.DrawString(pt.PointName, this.FontText, nameBrush,
                    x + 2, y - 15);
        }
        #endregion
    }
}
