/*
 * DataCollection<T> is the base for file-backed item lists. It wraps a List<T> behind virtual list
 * operations so that subclasses can add side effects. It also keeps a folder and a file name whose
 * setters normalize them against the subclass's ExtName. Subclasses supply the file format through
 * SaveFile, LoadFile, AppendFile and the CSV methods, and use fileIDString and version as the
 * header that identifies their files. CreateFile writes a header-only file and Close delegates to
 * SaveFile.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace QUADATIA.Data
{
    /// <summary>
    /// 大量数据集合管理的基类
    /// </summary>
    public abstract class DataCollection<T> : IEnumerable<T>
    {
        #region 文件管理
        /// <summary>
        /// ExtName is given without a dot. Both the FileName setter and the FileFullPath regex
        /// depend on it.
        /// </summary>
        public abstract string ExtName
        {
            get;
        }

        public abstract string DefaultFileName
        {
            get;
        }
        /// <summary>
        /// 文件名
        /// </summary>
        private string fileName;
        /// <summary>
        /// 文件所在路径
        /// </summary>
        private string filePath;

        /// <summary>
        /// 支持路径属性设置为带有文件名的完整文件路径。
        /// </summary>
        public string FileFullPath
        {
            get
            {
                // Plain concatenation works because the FilePath setter and the FileFullPath regex
                // both leave the folder ending in a backslash.
                return filePath + fileName;
            }
            set
            {
                // The greedy path group takes everything up to the last backslash. With ExtName
                // "Pt", "D:\proj\ControlPoint.Pt" gives the path "D:\proj\" and the name
                // "ControlPoint.Pt". A different extension, a different letter case or no
                // backslash clears both parts.
                Match macher = Regex.Match(value, @"(?<path>.*\\)(?<filename>[^\\]+\." + ExtName + ")$");
                if (macher.Success)
                {
                    filePath = macher.Groups["path"].Value;
                    fileName = macher.Groups["filename"].Value;
                }
                else
                {
                    filePath = string.Empty;
                    fileName = string.Empty;
                }
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                // The extension check ignores case: "data" becomes "data.Pt", while "data.PT" is
                // kept as it is.
                if (!value.EndsWith("." + ExtName, StringComparison.OrdinalIgnoreCase))
                    value = value + "." + ExtName;
                fileName = value;
            }
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                if (!value.EndsWith(@"\"))
                    value += @"\";
                // Paths with at least one folder level pass, with or without a drive letter, e.g.
                // "D:\proj\" or "\My Documents\proj\". A bare root such as "D:\" leaves
                // FilePath empty.
                Match matcher = Regex.Match(value, @"([a-zA-Z]:)?\\.+\\");
                if (matcher.Success)
                    filePath = value;
                else filePath = string.Empty;
            }
        }

        /// <summary>
        /// The leading text of every header line. The loaders look for it followed by ",File
        /// Version:".
        /// </summary>
        protected string fileIDString = string.Empty;

        /// <summary>
        /// The number written after "File Version:" in the headers.
        /// </summary>
        public int version = 1;

        public DataCollection(string FileID, int ver)
        {
            fileIDString = FileID;
            innerList = new List<T>();
            version = ver;
        }

        /// <summary>
        /// Requires a drive letter, at least one folder and a dot in the last segment: "C:\a\b.txt"
        /// passes and "C:\b.txt" fails. The pattern is not anchored at the start.
        /// </summary>
        public static bool IsFilePathValid(string TestFileFullPath)
        {
            Match matcher = Regex.Match(TestFileFullPath, @"[a-zA-Z]:\\.+\\[^\\]*\.+[^\\]*$");
            return matcher.Success;
        }

        /// <summary>
        /// Empties the list first and overwrites any existing file with a header whose item count
        /// is 0. The path and name pass through the normalizing setters before the file is created.
        /// </summary>
        public virtual bool CreateFile(string varFilePath, string varFileName)
        {
            Clear();
            FilePath = varFilePath;
            FileName = varFileName;
            StreamWriter F = File.CreateText(FileFullPath);
            F.WriteLine(fileIDString + ",File Version:" + version.ToString() + ",Item Count:0");
            F.Close();
            return true;
        }

        /// <summary>
        /// varFileFullPath must match the FileFullPath pattern, because a rejected path leaves
        /// FileFullPath empty before File.CreateText runs.
        /// </summary>
        public virtual bool CreateFile(string varFileFullPath)
        {
            Clear();
            FileFullPath = varFileFullPath;
            StreamWriter F = File.CreateText(FileFullPath);
            F.WriteLine(fileIDString + ",File Version:" + version.ToString() + ",Item Count:0");
            F.Close();
            return true;
        }
        #endregion
        /// <summary>
        /// 关闭文件
        /// </summary>
        /// <returns></returns>
        public virtual bool Close()
        {
            SaveFile();
            return true;
        }

        #region 读写文件集合元素读写
        public abstract bool SaveFile();
        public abstract bool LoadFile();
        public abstract bool AppendFile(T p);
        public abstract bool ImportCsvFile(string filePath);
        public abstract bool ExportCsvFile(string filePath);
        #endregion

        #region 实现内部列表管理
        /// <summary>
        /// Every list operation goes through this list. It is created in the constructor, so it is
        /// never null afterwards.
        /// </summary>
        protected List<T> innerList;

        /// <summary>
        /// The list operations are virtual so that subclasses can track extent and redraw flags
        /// around each change.
        /// </summary>
        public virtual void Add(T item)
        {
            innerList.Add(item);
        }

        public virtual void AddRange(IEnumerable<T> collection)
        {
            innerList.AddRange(collection);
        }

        public virtual void Insert(int index, T item)
        {
            innerList.Insert(index, item);
        }

        public virtual void RemoveAt(int index)
        {
            innerList.RemoveAt(index);
        }

        public virtual void Remove(T item)
        {
            innerList.Remove(item);
        }

        public virtual void RemoveAll(Predicate<T> match)
        {
            innerList.RemoveAll(match);
        }

        public virtual void Clear()
        {
            innerList.Clear();
        }

        public virtual T this[int index]
        {
            get
            {
                return innerList[index];
            }
            set
            {
                innerList[index] = value;
            }
        }

        public virtual int IndexOf(T item)
        {
            return innerList.IndexOf(item);
        }

        public virtual int IndexOf(T item, int index)
        {
            return innerList.IndexOf(item, index);
        }

        public virtual int IndexOf(T item, int index, int count)
        {
            return innerList.IndexOf(item, index, count);
        }

        /// <summary>
        /// The Sort overloads are not virtual, and they reorder items without notifying subclasses.
        /// The parameterless overload needs T to be comparable with the default comparer.
        /// </summary>
        public void Sort()
        {
            innerList.Sort();
        }

        public void Sort(Comparison<T> comparision)
        {
            innerList.Sort(comparision);
        }

        public void Sort(IComparer<T> comparer)
        {
            innerList.Sort(comparer);
        }

        public void Sort(int index, int count, IComparer<T> comparer)
        {
            innerList.Sort(index, count, comparer);
        }

        public int Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it bypass the overridden Add and Remove
        /// logic.
        /// </summary>
        public List<T> InnerList
        {
            get
            {
                return innerList;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return (IEnumerator<T>)innerList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)innerList.GetEnumerator();
        }
        #endregion
    }
}
