using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QUADATIA.Data
{
    /// <summary>
    /// 存储点库：一行文本文件头，其后是StorePoint.ToBytes写出的二进制记录；同时写一个备份文件
    /// </summary>
    public class StorePointCollection : HDPointCollection<StorePoint>
    {
        public StorePointCollection()
            : base("#StorePoints", 1)
        {
            this.DrawPoint += new DrawPointHandler(StorePointCollection_DrawPoint);
        }

        public override string ExtName
        {
            get { return "zdz"; }
        }

        public override string DefaultFileName
        {
            get { return "StorePoint." + ExtName; }
        }

        /// <summary>
        /// 备份数据文件完整路径
        /// </summary>
        public string BackupFileFullPath
        {
            get { return FileFullPath + ".backup"; }
        }

        /// <summary>
        /// 是否在点旁绘制描述
        /// </summary>
        public bool DrawDescription;

        public override bool CreateFile(string varFilePath, string varFileName)
        {
            Clear();
            FilePath = varFilePath;
            FileName = varFileName;
            return SaveFile();
        }

        public override bool CreateFile(string varFileFullPath)
        {
            Clear();
            FileFullPath = varFileFullPath;
            return SaveFile();
        }

        /// <summary>
        /// Rewrites the file and its backup: the header line, then every point's record.
        /// </summary>
        public override bool SaveFile()
        {
            byte[] header = Encoding.Default.GetBytes(fileIDString + ",File Version:" + version.ToString() + "\r\n");
            foreach (string path in new string[] { FileFullPath, BackupFileFullPath })
            {
                FileStream file = File.Create(path);
                file.Write(header, 0, header.Length);
                foreach (StorePoint p in this)
                {
                    byte[] bytes = p.ToBytes();
                    file.Write(bytes, 0, bytes.Length);
                }
                file.Close();
            }
            return true;
        }

        /// <summary>
        /// A missing file is created empty and false is returned; a file without the header is
        /// refused. Records are found by their leading bytes AA 33 15 and a known version, and one
        /// whose XOR checksum fails is skipped.
        /// </summary>
        public override bool LoadFile()
        {
            if (!File.Exists(FileFullPath))
            {
                SaveFile();
                return false;
            }
            byte[] bs = File.ReadAllBytes(FileFullPath);
            int i = Array.IndexOf(bs, (byte)'\n') + 1;
            if (i == 0 || !Regex.IsMatch(Encoding.Default.GetString(bs, 0, i), "^" + fileIDString + @",File Version:\d+"))
            {
                return false;
            }
            this.Clear();
            while (i + 8 <= bs.Length)
            {
                int len = BitConverter.ToInt32(bs, i + 4);
                if (bs[i] == 170 && bs[i + 1] == 51 && bs[i + 2] == 21 && bs[i + 3] >= 1 && bs[i + 3] <= 3
                    && len > 8 && i + len <= bs.Length)
                {
                    byte crc = 0;
                    for (int j = i; j < i + len - 1; j++)
                    {
                        crc ^= bs[j];
                    }
                    StorePoint sp;
                    if (crc == bs[i + len - 1] && StorePoint.TryParse(bs, i, out sp))
                    {
                        this.Add(sp);
                        i += len;
                        continue;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Appends the record to the file and the backup; the list itself is not changed.
        /// </summary>
        public override bool AppendFile(StorePoint p)
        {
            byte[] bytes = p.ToBytes();
            foreach (string path in new string[] { FileFullPath, BackupFileFullPath })
            {
                FileStream file = File.Open(path, FileMode.Append);
                file.Write(bytes, 0, bytes.Length);
                file.Close();
            }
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
        /// A cross of 5 pixels, the name to the upper right and the description below it.
        /// </summary>
        private void StorePointCollection_DrawPoint(StorePoint pt, Graphics g, Pen p, SolidBrush nameBrush, int x, int y)
        {
            g.DrawLine(p, x - 2, y, x + 2, y);
            g.DrawLine(p, x, y - 2, x, y + 2);
            if (this.DrawPointName)
                g.DrawString(pt.PointName, this.FontText, nameBrush, x + 2, y - 15);
            if (this.DrawDescription)
                g.DrawString(pt.Description, this.FontText, nameBrush, x + 2, y + 2);
        }
    }
}
