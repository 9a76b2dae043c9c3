/*
 * Describes a plane survey point: a name kept in a fixed 50-char buffer plus an XYH coordinate. It
 * serves as the base for point types that add more fields. GetString gives one field by column
 * index for output. Initial fills the point from a row of strings by finding each field's column
 * name in OutPutList. The column-index lists and the Isxyh label switch are static, so every
 * HDPoint shares them; subclasses that override ImportList keep their own.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.Data
{
    /// <summary>
    /// 高斯平面坐标点
    /// </summary>
    public class HDPoint : ICloneable,ICustomOutPut,ICustomImport
    {
        /// <summary>
        /// 点名
        /// </summary>
        public string PointName
        {
            get
            {
                // Padding characters are trimmed from both ends of the result. For example, "A1"
                // is stored as 'A', '1' plus 48 '\0' and comes back as "A1".
                return new string(_pointName).Trim(new char[] { '\0' });

            }
            set
            {
                // A null value throws here. A name longer than 50 characters keeps only its first
                // 50, because c is capped by the buffer length.
                char[] temp = value.ToCharArray();
                int c = Math.Min(temp.Length, _pointName.Length);
                // Clearing first means a shorter new name leaves no tail of the old one. For
                // example, writing "B" over "ABC" gives "B", not "BBC".
                Array.Clear(_pointName, 0, _pointName.Length);
                Array.Copy(temp, _pointName, c);
            }
        }
        /// <summary>
        /// 坐标
        /// </summary>
        public XYH Xyh;
        /// <summary>
        /// 点名
        /// </summary>
        private char[] _pointName = new char[50];


        #region ICloneable 成员

        public virtual object Clone()
        {
            // The name is copied through the setter into a new buffer, and Xyh is a struct copied
            // by value, so the clone shares no state with this point.
            HDPoint hdpoint = new HDPoint()
            {
                PointName = PointName,
                Xyh = Xyh
            };
            return hdpoint;
        }

        #endregion

        public virtual string GetString(int index, string precision, AngleType agType, bool isCSV)
        {
            // Index 0 and any index above 4 give an empty string. Indexes 1 to 4 give the name,
            // then x, y and h formatted with the given precision string.
            switch (index)
            {
                case 0:
                    return string.Empty;
                case 1:
                    return PointName;
                case 2:
                    return Xyh.x.ToString(precision);
                case 3:
                    return Xyh.y.ToString(precision);
                case 4:
                    return Xyh.h.ToString(precision);
                default:
                    return string.Empty;
            }
        }

        #region ICustomOutPut 成员
        /// <summary>
        /// Returns the same names in the same order as StringList.
        /// </summary>
        public virtual List<string> InitialInPutList()
        {
            List<string> names = new List<string>();
            if (Isxyh)
            {
                names.Add(ConstName.PNAME);
                names.Add(ConstName.X);
                names.Add(ConstName.Y);
                names.Add(ConstName.H);
                names.Add("保留");
            }
            else
            {
                names.Add(ConstName.PNAME);
                names.Add(ConstName.E);
                names.Add(ConstName.N);
                names.Add(ConstName.H);
                names.Add("保留");
            }
            return names;
        }
        public virtual string TagString
        {
            get { return ConstString.MILEGAO; }
        }
        /// <summary>
        /// Backed by a static list, so setting it on one point changes it for all HDPoint
        /// instances.
        /// </summary>
        public virtual List<int> IndexList
        {
            get
            {
                return StoreIndex;
            }
            set
            {
                StoreIndex = value;
            }
        }
        public virtual List<string> StringList
        {
            get
            {
                List<string> list = new List<string>();
                if (Isxyh)
                {
                    list.AddRange(new string[]
                    {
                        ConstName.PNAME,
                        ConstName.X,
                        ConstName.Y,
                        ConstName.H,
                        "保留"
                    });
                }
                else
                {
                    list.AddRange(new string[]
                    {
                        ConstName.PNAME,
                        ConstName.E,
                        ConstName.N,
                        ConstName.H,
                        "保留"
                    });
                }
                return list;
            }
        }
        /// <summary>
        /// Each field is read from the items slot at the index of its column name in OutPutList.
        /// Missing names leave fields unchanged. A parse failure or a row shorter than the matched
        /// index returns false, keeping any fields already set.
        /// </summary>
        public virtual bool Initial(string[] items, List<string> OutPutList, AngleType agType)
        {
            try
            {
                int findindex = OutPutList.IndexOf(ConstName.PNAME);
                if (findindex > -1)
                {
                    this.PointName = items[findindex];
                }
                // X and E both go to Xyh.x, and Y and N both go to Xyh.y. Only the expected label
                // changes with the static Isxyh flag.
                if (HDPoint.Isxyh)
                {
                    findindex = OutPutList.IndexOf(ConstName.X);
                    if (findindex > -1)
                    {
                        this.Xyh.x = double.Parse(items[findindex]);
                    }
                    findindex = OutPutList.IndexOf(ConstName.Y);
                    if (findindex > -1)
                    {
                        this.Xyh.y = double.Parse(items[findindex]);
                    }
                }
                else
                {
                    findindex = OutPutList.IndexOf(ConstName.E);
                    if (findindex > -1)
                    {
                        this.Xyh.x = double.Parse(items[findindex]);
                    }
                    findindex = OutPutList.IndexOf(ConstName.N);
                    if (findindex > -1)
                    {
                        this.Xyh.y = double.Parse(items[findindex]);
                    }
                }
                findindex = OutPutList.IndexOf(ConstName.H);
                if (findindex > -1)
                {
                    this.Xyh.h = double.Parse(items[findindex]);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region ICustomImport 成员

        public virtual List<int> ImportList
        {
            get
            {
                return StoreImportIndex;
            }
            set
            {
                StoreImportIndex = value;
            }
        }
        #endregion

        private static List<int> StoreIndex = new List<int>();
        private static List<int> StoreImportIndex = new List<int>();
        /// <summary>
        /// Static and global: switching it changes the labels every point type uses in StringList,
        /// InitialInPutList and Initial at once.
        /// </summary>
        public static bool Isxyh = false;
    }
}
