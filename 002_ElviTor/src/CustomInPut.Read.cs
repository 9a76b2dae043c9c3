using System;
using System.IO;

namespace ElviTor
{
    public partial class CustomInPut<T>
    {
        /// <summary>
        /// 读取文件: each line is split at SplitChar and its fields handed, in the order chosen in
        /// frmCustomImport, to a new point. Blank lines and lines the point rejects (a header, too
        /// few fields, a bad number) are skipped. False when the file cannot be read.
        /// </summary>
        private bool ReadFile()
        {
            try
            {
                using (StreamReader reader = new StreamReader(FilePath, Document.SystemEncoding, true))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length == 0)
                        {
                            continue;
                        }
                        string[] items = line.Split(new string[] { SplitChar }, StringSplitOptions.None);
                        for (int i = 0; i < items.Length; i++)
                        {
                            items[i] = items[i].Trim();
                        }
                        T point = new T();
                        if (point.Initial(items, OutPutList, agType))
                        {
                            readPtList.Add(point);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
