/*
 * Stores measured points in a binary file and their stations in a companion .sta text file, each
 * with a .backup file beside it. LoadFile reads the station file first, then scans the point file
 * for framed records, checks each by a trailing XOR byte and keeps only points whose station ID is
 * known. A file that cannot be read is renamed aside with a numeric suffix and recreated. Add ties
 * each point to its station's RelatedStoreIndexes, and AddSta_Bkb hands out station IDs from
 * freeStaId and appends them to both station files. CreateFile resets everything and writes files
 * holding only headers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;
using QUADATIA.Data;
using QUADATIA.Properties;
namespace BrabeRo.Data
{
    /// <summary>
    /// 存储点文件
    /// </summary>
    public class TSStorePointCollection : HDPointCollection<TSStorePoint>
    {
        /// <summary>
        /// The next station ID to assign: one past the highest ID read or added, and 0 when there
        /// are none.
        /// </summary>
        private int freeStaId = 0;
        /// <summary>
        /// Maps int station IDs to Sta_Bkb; after loading, the IDs can have gaps.
        /// </summary>
        readonly Hashtable stations = new Hashtable();
        /// <summary>
        /// Passes ".sta" and version 1 to the base collection.
        /// </summary>
        public TSStorePointCollection()
            : base(".sta", 1)
        {

        }

        /// <summary>
        /// 存储点文件扩展名
        /// </summary>
        public override string ExtName
        {
            get { return ".pt"; }
        }
        /// <summary>
        /// 默认文件名
        /// </summary>
        public override string DefaultFileName
        {
            get
            {
                return "Stores" + ExtName;
            }
        }

        /// <summary>
        /// 备份数据文件完整路径
        /// </summary>
        public string BackupFileFullPath
        {
            get
            {
                // A point file named Stores.pt, for example, has its backup at Stores.pt.backup.
                return FileFullPath + ".backup";
            }
        }

        public override void Add(TSStorePoint item)
        {
            // The point's station must already be in stations, or the cast gives null and the call
            // throws; LoadFile checks this before calling Add. The stored value is Count after
            // adding, so the first point records 1.
            base.Add(item);
            ((Sta_Bkb)stations[item.STAId]).RelatedStoreIndexes.Add(this.Count);
        }


        /// <summary>
        /// 清空点及测站
        /// </summary>
        public override void Clear()
        {
            // Also forgets all stations and restarts IDs at 0, so stations must be reloaded or
            // added again after this.
            base.Clear();
            freeStaId = 0;
            stations.Clear();
        }

        public override bool CreateFile(string varFileFullPath)
        {
            // Clearing before setting the path makes SaveFile and SaveStationFile write files
            // holding only their headers.
            Clear();
            FileFullPath = varFileFullPath;
            SaveFile();

            freeStaId = 0;
            this.SaveStationFile();

            return true;
        }

        public override bool CreateFile(string varFilePath, string varFileName)
        {
            // Same reset as the other overload, with the path given as folder and name.
            Clear();
            FilePath = varFilePath;
            FileName = varFileName;
           SaveFile();

           freeStaId = 0;
           this.SaveStationFile();

            return true;
        }

        public override bool SaveFile()
        {
            // Both files are recreated with only the header; records are then appended to the main
            // file only, so the backup holds just the header until AppendFile adds to it.
            StreamWriter sw = File.CreateText(this.FileFullPath);
            sw.WriteLine(fileIDString + "1" + this.version.ToString("000"));
            sw.Close();

            StreamWriter sw1 = File.CreateText(this.BackupFileFullPath);
            sw1.WriteLine(fileIDString + "1" + this.version.ToString("000"));
            sw1.Close();
            if (Count > 0)
            {
                System.IO.FileStream file = System.IO.File.Open(FileFullPath, System.IO.FileMode.Append);
                foreach (TSStorePoint p in this)
                {
                    // Each point is written in the framed binary form that LoadFile scans for.
                    byte[] bytes = p.ToBytes(true);
                    file.Write(bytes, 0, bytes.Length);
                }
                file.Close();
            }
            return  true;
        }

        public override bool LoadFile()
        {
            // Stations load first because a point is kept only when its station ID is already
            // known. A missing station file makes this return false even after it is created.
            if (!this.LoadStationFile())
            {
                MessageBox.Show(Resources.MSG_READ_STATION_FAILED);
                return false;
            }

            if (!File.Exists(this.FileFullPath))
            {
                // A missing point file is created with the header and any points in memory, and
                // the call reports false.
                this.FileName = Path.GetFileName(this.FileFullPath);
                this.SaveFile();
                GC.Collect();
                return false;
            }

            StreamReader sr = new StreamReader(this.FileFullPath);
            if (sr.Peek() == -1)
            {
                sr.Close();
                GC.Collect();
                return false;
            }

            string line = sr.ReadLine();
            // Takes the three digits directly after fileIDString and "1" as the file version.
            Match m = Regex.Match(line, "(?<=" + fileIDString + "1)\\d{3}");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }
            // A header with no version, or one newer than this collection's, is not parsed; the
            // file is renamed to the first free name with a numeric suffix, e.g. Stores.pt1, and a
            // new file is written in its place.
            if (!m.Success || ver > version)
            {
                sr.Close();
                for (int n = 1; n < int.MaxValue; n++)
                {
                    if (!File.Exists(this.FileFullPath + n.ToString()))
                    {
                        File.Move(this.FileFullPath, this.FileFullPath + n.ToString());
                        this.SaveFile();
                        MessageBox.Show(QUADATIA.Properties.Resources.MSG_ERROR_READ_STORE_VER + this.FileFullPath + n.ToString());
                        GC.Collect();
                        return false;
                    }
                }
            }

            // base.Clear keeps the stations just loaded, which this class's Clear would discard.
            base.Clear();
            bool errflag = false;//读取文件错误
            sr.Close();

            // Reads in 64 KB windows; idx is the count of valid bytes in the window, and flag
            // counts the marker bytes matched so far.
            System.IO.FileStream file1 = System.IO.File.Open(FileFullPath, System.IO.FileMode.Open);
            int flag = 0, len = 0;
            byte[] bytes = new byte[1024 * 64];
            int idx = file1.Read(bytes, 0, 1024 * 64);
            bool flag1 = false;

            for (int i = 0; i < idx; i++)
            {
                // When fewer than 1024 bytes remain and the file is not exhausted, the unread tail
                // moves to the front of the window and the rest is filled from the file. The tail
                // starts at i - flag, the first byte of any partly matched marker.
                if (idx - i < 1024 && !flag1)
                {
                    byte[] bytesRest = new byte[1024 * 64 + i - idx - flag];
                    int l = file1.Read(bytesRest, 0, bytesRest.Length);
                    if (l > 0)
                    {
                        byte[] newbytes = new byte[1024 * 64];
                        Array.Copy(bytes, i - flag, newbytes, 0, bytes.Length - i + flag);
                        Array.Copy(bytesRest, 0, newbytes, bytes.Length - i + flag, bytesRest.Length);
                        newbytes.CopyTo(bytes, 0);
                        idx = idx - (i - flag) + l;
                        // i = -1 becomes 0 after continue, and flag goes back to 0, so any kept
                        // marker bytes are matched again from the start of the window.
                        i = -1;
                        flag = 0;
                        continue;
                    }
                    else
                    {
                        // A read of 0 bytes means end of file, so no more refills are tried.
                        flag1 = true;
                    }
                }

                try
                {

                    switch (flag)
                    {
                        // States 0 to 3 step through a fixed four-byte marker in order.
                        case 0:
                            if (bytes[i] == 0xaa)
                                flag++;
                            break;
                        case 1:
                            if (bytes[i] == 0x33)
                                flag++;
                            break;
                        case 2:
                            if (bytes[i] == 0x15)
                                flag++;
                            break;
                        case 3:
                            if (bytes[i] == 0x01)
                                flag++;
                            break;
                        case 4:
                            // len comes from the four bytes after the marker and counts the whole
                            // record, from the marker's first byte at i - 4 through its last byte.
                            len = BitConverter.ToInt32(bytes, i);
                            // A record reaching past the valid bytes in the window is skipped, and
                            // scanning resumes at the next byte.
                            if (idx - len - i + 4 < 0)
                            {
                                flag = 0;
                                continue;
                            }
                            byte xorvalue = 0;
                            // The last byte of the record must equal the XOR of every byte before
                            // it, marker and length included; on a mismatch the record is dropped.
                            for (int j = 0; j < len - 1; j++)
                            {
                                xorvalue ^= bytes[j + i - 4];
                            }
                            if (xorvalue == bytes[i - 4 + len - 1])
                            {
                                TSStorePoint sp;
                                // A point whose station ID is unknown is not added and marks the
                                // file as faulty.
                                if (TSStorePoint.TryParse(bytes, i - 4, out sp))
                                {
                                    if (stations[sp.STAId] != null)
                                        this.Add(sp);
                                    else
                                        errflag = true;
                                }

                                // With the loop's i++, scanning resumes at i - 4 + len, the first
                                // byte after the record; e.g. i = 104 and len = 40 resume at 140.
                                i = i + len - 5;

                            }
                            flag = 0;
                            break;
                        default:
                            len = 0;
                            if (bytes[i] == 0xaa)
                                flag = 1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception is shown, the file is marked as faulty and the scan continues
                    // with the next byte.
                    errflag = true;
                    flag = 0;
                    MessageBox.Show(ex.Message);
                }
            }
            file1.Close();
            GC.Collect();

            // Any faulty record, or any caught exception, renames the file aside as a bad header
            // does, and SaveFile writes the points read so far into a new file.
            if (errflag)
            {
                for (int n = 1; n < int.MaxValue; n++)
                {
                    if (!File.Exists(this.FileFullPath + n.ToString()))
                    {
                        File.Move(this.FileFullPath, this.FileFullPath + n.ToString());
                        this.SaveFile();
                        MessageBox.Show(QUADATIA.Properties.Resources.MSG_ERROR_READ_STORE_FILE + this.FileFullPath + n.ToString());
                        GC.Collect();
                        return false;
                    }
                }
            }

            return  true;
        }

        /// <summary>
        /// 附加点到文件尾
        /// </summary>
        /// <param name="p">被添加的点</param>
        /// <returns>是否成功</returns>
        public override bool AppendFile(TSStorePoint p)
        {
            // Each new point goes to both the main file and the backup in the same framed form.
            FileStream file = System.IO.File.Open(this.FileFullPath, FileMode.Append);
            byte[] bytes = p.ToBytes(true);
            file.Write(bytes, 0, bytes.Length);
            file.Close();

            FileStream file1 = System.IO.File.Open(this.BackupFileFullPath, FileMode.Append);
            file1.Write(bytes, 0, bytes.Length);
            file1.Close();
            file.Close();
            return true;
        }

        public override bool ImportCsvFile(string filePath)
        {
            // Importing CSV always throws NotSupportedException.
            throw new NotSupportedException(QUADATIA.Properties.Resources.Msg_NotSupported);
        }

        public override bool ExportCsvFile(string filePath)
        {
            StreamWriter sw = File.CreateText(filePath);
            // Writes fileIDString with a literal 1, then a title line from resources, before one
            // line per point.
            sw.WriteLine(fileIDString + ",1");
            sw.WriteLine(Resources.Txt_TSStore_Title);
            foreach (TSStorePoint p in this)
            {
                sw.WriteLine(p.ToString(true));
            }
            sw.Flush();
            sw.Close();
            return true;
        }



        /// <summary>
        /// 获得指定点名的点
        /// </summary>
        /// <param name="ptName">点名</param>
        /// <returns>如果指定点名的点存在，返回该点；否则返回空</returns>
        public new TSStorePoint this[string ptName]
        {
            get
            {
                // Linear scan returning the first point with this exact name, or null when there
                // is none.
                foreach (TSStorePoint p in this)
                {
                    if (p.PointName == ptName)
                        return p;
                }
                return null;
            }
        }

        /// <summary>
        /// 根据测站ID获得位于测站中的点列表
        /// </summary>
        /// <param name="staID"></param>
        /// <returns></returns>
        public TSStorePoint[] GetStoresBy(int staID)
        {
            // Filters by station ID in list order; an unknown ID gives an empty array.
            return innerList.FindAll(pt => { return pt.STAId == staID; }).ToArray();
        }

        /// <summary>
        /// 测站ID最大值
        /// </summary>
        public int MaxStaID
        {
            // Gives -1 when no station has been loaded or added.
            get { return this.freeStaId - 1; }
        }
        public Sta_Bkb LastStaBkb
        {
            // Hashtable returns null for a missing key, so this is null when there are no
            // stations.
            get { return (Sta_Bkb)stations[freeStaId - 1]; }
        }


        /// <summary>
        /// 根据测站ID获得测站
        /// </summary>
        /// <param name="staId"></param>
        public bool GetSta_BkB(int staId, out Sta_Bkb staBkb)
        {
            // An unknown ID returns false with a null station.
            Sta_Bkb sta = (Sta_Bkb)stations[staId];
            if (sta == null)
            {
                staBkb = null;
                return false;
            }
            staBkb = sta;
            return true;
        }


        /// <summary>
        /// 增加测站
        /// </summary>
        /// <param name="staBkb"></param>
        public void AddSta_Bkb(Sta_Bkb staBkb)
        {
            // A null station, or one equal to the last added station by Sta_Bkb.Equals, is ignored
            // and gets no ID.
            Sta_Bkb sta = (Sta_Bkb)stations[freeStaId - 1];
            if (staBkb == null)
                return;
            if (staBkb.Equals(sta))
                return;

            // The ID is taken before the increment, so freeStaId 3 gives ID 3 and leaves freeStaId
            // at 4.
            int currentId = freeStaId++;
            stations.Add(currentId, staBkb);

            // A point file data/Stores.pt, for example, gives data/Stores.sta.
            string staFullPath = Path.ChangeExtension(this.FileFullPath, ".sta");

            StreamWriter sw = File.AppendText(staFullPath);
            // Each station is appended as "ID:\ttext" to the station file and its backup, the form
            // that LoadStationFile splits.
            sw.WriteLine(currentId.ToString() + ":\t" + staBkb.ToString());
            sw.Close();

            StreamWriter sw1 = File.AppendText(staFullPath + ".backup");
            sw1.WriteLine(currentId.ToString() + ":\t" + staBkb.ToString());
            sw1.Close();
        }

        /// <summary>
        /// 读取测站文件
        /// </summary>
        private bool LoadStationFile()
        {

            // Reads stations. A missing file is created and reported as false, as is an empty
            // file. A header without digits after "ver:" or a leading "Coord", or with a newer
            // version, moves the file aside like the point file.
            string staFullPath = Path.ChangeExtension(this.FileFullPath, ".sta");
            if (!File.Exists(staFullPath))
            {
                this.SaveStationFile();
                GC.Collect();
                return false;
            }
            StreamReader sr = new StreamReader(staFullPath);
            if (sr.Peek() == -1)
            {
                sr.Close();
                GC.Collect();
                return false;
            }
            string line = sr.ReadLine();
            // SaveStationFile writes "Coord" and a three-digit version, so Coord001 reads as 1; a
            // "ver:" prefix is also accepted.
            Match m = Regex.Match(line, "(?<=ver:|^Coord)[0-9]+");
            int ver = 0;
            if (m.Success)
            {
                ver = int.Parse(m.Value);
            }

            if (!m.Success || ver > version)
            {
                sr.Close();
                for (int n = 1; n < int.MaxValue; n++)
                {
                    if (!File.Exists(staFullPath + n.ToString()))
                    {
                        File.Move(staFullPath, staFullPath + n.ToString());
                        this.SaveStationFile();
                        MessageBox.Show(QUADATIA.Properties.Resources.MSG_ERROR_READ_STATION_VER + this.FileFullPath + n.ToString());
                        return false;
                    }
                }
            }
            stations.Clear();
            bool errflag = false;//读取文件错误
            int id = 0, maxId = -1;
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                // Text before the first colon is the ID. strs[1] is the text up to the next colon,
                // without the tab that SaveStationFile and AddSta_Bkb write after the colon.
                string[] strs = line.Split(':');
                // A non-numeric ID throws from int.Parse, and nothing in this method catches it.
                id = int.Parse(strs[0]);
                if (maxId < id)
                    maxId = id;
                line = strs[1].TrimStart('\t');
                Sta_Bkb sta = null;
                if (Sta_Bkb.TryParse(ver, line, out sta))
                {
                    stations.Add(id, sta);
                }
                else
                    errflag = true;
            }
            // The next ID follows the highest one read, e.g. IDs 0, 1 and 4 give 5; a file with no
            // station lines gives 0.
            freeStaId = maxId + 1;
            sr.Close();

            // When every line parsed, the station file is rewritten from the parsed entries.
            if (!errflag)
                this.SaveStationFile();

            GC.Collect();

            if (errflag)
            {
                for (int n = 1; n < int.MaxValue; n++)
                {
                    if (!File.Exists(staFullPath + n.ToString()))
                    {
                        File.Move(staFullPath, staFullPath + n.ToString());
                        this.SaveStationFile();
                        MessageBox.Show(QUADATIA.Properties.Resources.MSG_ERROR_READ_STATION_FILE + this.FileFullPath + n.ToString());
                        GC.Collect();
                        return false;
                    }
                }
            }
            return true;
        }

        private void SaveStationFile()
        {
            string staFullPath = Path.ChangeExtension(this.FileFullPath, ".sta");
            string staBakFullPath = staFullPath + ".backup";

            StreamWriter sw = File.CreateText(staFullPath);

            sw.WriteLine("Coord" + this.version.ToString("000"));
            // Stations are written in ID order from 0 to freeStaId - 1, and missing IDs are
            // skipped.
            for (int i = 0; i < this.freeStaId; i++)
            {
                Sta_Bkb sta = (Sta_Bkb)this.stations[i];
                if (sta != null)
                {
                    sw.WriteLine(i.ToString() + ":\t" + sta.ToString());
                }
            }
            sw.Close();


            // The backup is recreated with only the header; AddSta_Bkb appends later stations to
            // it.
            StreamWriter sw1 = File.CreateText(staBakFullPath);
            sw1.WriteLine("Coord" + this.version.ToString("000"));
            sw1.Close();
        }

    }
}
