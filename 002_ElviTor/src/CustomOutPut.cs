/*
 * Exports a list of ICustomOutPut items to a delimited text file, with the user choosing columns,
 * separator, precision and angle format in a dialog. All work runs from the constructor. It reads
 * the selectable column names from the first item and shows the dialog. It then stores the chosen
 * column positions on that first item, writes a header line and one line per item, and reports the
 * result in a message box. A small class pairing an ID with a type string sits alongside.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.Data;
using System.Windows.Forms;
using System.IO;

namespace ElviTor
{
    //将ICustomOutPut相关的对象导出的功能在此定义。
    public class CustomOutPut<T> where T:ICustomOutPut
    {
        private Control Boss;
        private bool isCSV;
        private List<T> TempList = new List<T>();
        private string SplitChar = string.Empty;
        private string FilePath = string.Empty;
        private string Precision = string.Empty;
        private AngleType _agType = AngleType.DMS;
        private List<string> OutPutList = new List<string>();
        private List<string> ListForChoose = new List<string>();

        public CustomOutPut(List<T> PtList, string path, Control boss)
        {
            // An empty list throws before any dialog is shown, because the column names and
            // selected indexes come from the first item.
            if (PtList.Count <= 0)
            {
                throw new Exception("点数为0");
            }
            FilePath = path;
            TempList = PtList;
            Boss = boss;
            isCSV = path.EndsWith(".csv", StringComparison.OrdinalIgnoreCase);
            ListForChoose = PtList[0].InitialInPutList();
            GetOutPutList();
        }

        private void GetOutPutList()
        {
            frmCustomExport form = new frmCustomExport(ListForChoose,TempList[0].IndexList,TempList[0].TagString);
            // Nothing is written unless the dialog closes with OK.
            if (form.ShowDialog(Boss) == DialogResult.OK)
            {
                SplitChar = form.SplitChar;
                OutPutList = form.ListStrForOutPut;
                Precision = form.Precision;
                _agType = form.AgType;
                List<int> tempIndex = new List<int>();
                foreach (string tempStr in OutPutList)
                {
                    // Each chosen name becomes its position in the selectable list; a name not
                    // found there gives -1.
                    tempIndex.Add(ListForChoose.IndexOf(tempStr));
                }
                // Only the first item holds the selection, and GetStringByPt reads it from there
                // for every row.
                TempList[0].IndexList = tempIndex;
                if (WriteFile())
                {
                    MessageBox.Show(Properties.Resources.Msg_WriteFileSucceed);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Msg_WriteFileFailed);
                }
            }
        }

        private bool WriteFile()
        {
            try
            {
                StreamWriter outFile = null;
                if (FilePath.EndsWith(".csv"))
                {
                    outFile = File.CreateText(FilePath);
                }
                else if (Encoding.Default.CodePage == 936)
                {
                    outFile = new StreamWriter(FilePath, false, Encoding.Default);
                }
                else
                {
                    outFile = new StreamWriter(FilePath, false, Encoding.Unicode);
                }
                string tempStr = string.Empty;
                for (int i = 0; i < OutPutList.Count; i++)
                {
                    tempStr = tempStr + OutPutList[i] + SplitChar;
                }
                // Drops the trailing separator; with no columns and a non-empty separator this
                // throws, and the catch returns false.
                tempStr = tempStr.Remove(tempStr.Length - SplitChar.Length, SplitChar.Length);
                outFile.WriteLine(tempStr);
                for (int n = 0; n < TempList.Count; n++)
                {
                    // Rows are numbered from 1.
                    outFile.WriteLine(GetStringByPt(TempList[n],n+1));
                }
                outFile.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        private string GetStringByPt(T pt,int i)
        {
            string temp = string.Empty;
            foreach (int j in TempList[0].IndexList)
            {
                // Index 0 is the row number column. For the third item with indexes [0,2] and
                // separator ",", this gives "3," plus the item's column-2 value and ",", and the
                // final "," is then removed.
                if (j == 0)
                {
                    temp = temp + i.ToString() + SplitChar;
                }
                else
                {
                    temp = temp + pt.GetString(j, Precision, _agType,isCSV) + SplitChar;
                }
            }
            return temp.Remove(temp.Length - SplitChar.Length, SplitChar.Length);
        }
    }

    /// <summary>
    /// Holds an ID string and a type string, both set by the constructor.
    /// </summary>
    class ComplexType
    {
        private string _ID;
        private string costomType;

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string CostomType
        {
            get { return costomType; }
            set { costomType = value; }
        }

        public ComplexType(string objID, string objType)
        {
            ID = objID;
            CostomType = objType;
        }
    }
}
