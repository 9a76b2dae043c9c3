/*
 * Describes a control point: a plane coordinate plus a true-position type and a geodetic B, L, H.
 * Two line formats are produced: ToString for on-screen lists and ToCsvString for storage.
 * TryParse reads the CSV format back by field position. Initial fills a point from an import row
 * by looking up column names in OutPutList, and StringList supplies those names. All ControlPoint
 * instances share one static ImportList, kept apart from the one HDPoint uses.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.Data
{
    /// <summary>
    /// 控制点类
    /// </summary>
    public class ControlPoint : HDPoint
    {
        public int TrueType = 1;//真位类型，1、2、3
        /// <summary>
        /// Geodetic latitude B, longitude L and height H. ToString, ToCsvString and both parsers
        /// read or write these fields directly.
        /// </summary>
        public BLH Blh;
        #region 方法

        public override object Clone()
        {
            // PointName is routed through the setter, so the copy gets its own 50-char name
            // buffer. Xyh is a struct, so it is copied by value.
            ControlPoint cPoint = new ControlPoint()
            {
                PointName = PointName,
                Xyh = Xyh,
                TrueType = TrueType,
                Blh = Blh
            };
            return cPoint;
        }
        /// <summary>
        /// 用于GPS手簿控制点显示
        /// </summary>
        public override string ToString()
        {
            // Display form with ConstString.SCREEN_SPACE between groups. ToCsvString gives the
            // same eight values joined only by ConstString.COMMA. The library file is written in this
            // form, so a name holding a comma or a quote is in quotes, as StorePoint writes it.
            return StorePoint.CsvText(PointName) + ConstString.SCREEN_SPACE +
                   Xyh.x.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.SCREEN_COMMA +
                   Xyh.y.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.SCREEN_COMMA +
                   Xyh.h.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.SCREEN_SPACE +
                   TrueType.ToString() + ConstString.SCREEN_SPACE +
                   Dms.ToString(Blh.B, Dms.StringType.DD_MM_SS, true, true) + ConstString.SCREEN_COMMA +
                   Dms.ToString(Blh.L, Dms.StringType.DD_MM_SS, true, false) + ConstString.SCREEN_COMMA +
                   Blh.H.ToString(ConstString.COORD_REFINE_FORMAT);
        }
        /// <summary>
        /// TryParse with version 1 reads this layout back by position: name, x, y, h, TrueType, B,
        /// L, H.
        /// </summary>
        public string ToCsvString()
        {
            return StorePoint.CsvText(PointName) + ConstString.COMMA +
                   Xyh.x.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.COMMA +
                   Xyh.y.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.COMMA +
                   Xyh.h.ToString(ConstString.COORD_REFINE_FORMAT) + ConstString.COMMA +
                   TrueType.ToString() + ConstString.COMMA +
                   Dms.ToString(Blh.B, Dms.StringType.DD_MM_SS, true, true) + ConstString.COMMA +
                   Dms.ToString(Blh.L, Dms.StringType.DD_MM_SS, true, false) + ConstString.COMMA +
                   Blh.H.ToString(ConstString.COORD_REFINE_FORMAT);
        }
        /// <summary>
        /// 用于GPS手簿控制点解析
        /// </summary>
        public static bool TryParse(int version, string line, out ControlPoint newHDPoint)
        {
            // The out value is assigned before anything can fail. A caller therefore always gets a
            // non-null point, even though on failure it may be only partly filled.
            newHDPoint = new ControlPoint();
            string[] Data = StorePoint.SplitCsv(line);
            try
            {
                // The version number selects the field layout. Only layout 1 is known, and any
                // other value returns false without reading the line.
                switch (version)
                {
                    case 1:
                        {
                            // A row with fewer than eight fields throws IndexOutOfRangeException
                            // at the first missing index, and the catch turns that into false.
                            newHDPoint.PointName = Data[0];
                            newHDPoint.Xyh.x = double.Parse(Data[1]);
                            newHDPoint.Xyh.y = double.Parse(Data[2]);
                            newHDPoint.Xyh.h = double.Parse(Data[3]);
                            newHDPoint.TrueType = int.Parse(Data[4]);
                            // The bool returned by Dms.FromString is not checked. The true flag
                            // for B and the false flag for L match the flags ToString and
                            // ToCsvString pass when writing.
                            Dms.FromString(Data[5], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh.B);
                            Dms.FromString(Data[6], Dms.StringType.DD_MM_SS, false, out newHDPoint.Blh.L);
                            newHDPoint.Blh.H = double.Parse(Data[7]);
                            return true;
                        }
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public override List<string> StringList
        {
            get
            {
                List<string> list = new List<string>();
                // Isxyh only changes the column labels (X/Y or E/N). Initial maps either pair onto
                // Xyh.x and Xyh.y.
                if (Isxyh)
                {
                    list.AddRange(new string[]
                {
                    ConstName.PNAME,
                    ConstName.X,
                    ConstName.Y,
                    ConstName.H,
                    ConstName.TRUETYPE,
                    ConstName.B,
                    ConstName.L,
                    ConstName.PH,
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
                    ConstName.TRUETYPE,
                    ConstName.B,
                    ConstName.L,
                    ConstName.PH,
                    "保留"
                });
                }
                return list;
            }
        }

        public override string TagString
        {
            get { return ConstString.CONTROLPOINT; }
        }
        /// <summary>
        /// Repeats HDPoint.Initial's name and coordinate lookups instead of calling it, then also
        /// reads B, L, PH and TRUETYPE. A change to the shared mapping has to be made in both
        /// methods.
        /// </summary>
        public override bool Initial(string[] items, List<string> OutPutList, AngleType agType)
        {
            try
            {
                // Each value is found by the index of its column name in OutPutList. A name that
                // is absent leaves that field as it was, and a bad number or short row returns
                // false, leaving fields assigned before it.
                int findindex = OutPutList.IndexOf(ConstName.PNAME);
                if (findindex > -1)
                {
                    this.PointName = items[findindex];
                }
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
                findindex = OutPutList.IndexOf(ConstName.B);
                if (findindex > -1)
                {
                    // A B or L text that Dms.TryParse rejects does not make Initial return false,
                    // because the result is not checked.
                    Dms.TryParse(items[findindex], agType, ref this.Blh.B);
                }
                findindex = OutPutList.IndexOf(ConstName.L);
                if (findindex > -1)
                {
                    Dms.TryParse(items[findindex], agType, ref this.Blh.L);
                }
                findindex = OutPutList.IndexOf(ConstName.PH);
                if (findindex > -1)
                {
                    this.Blh.H = double.Parse(items[findindex]);
                }
                findindex = OutPutList.IndexOf(ConstName.TRUETYPE);
                if (findindex > -1)
                {
                    this.TrueType = int.Parse(items[findindex]);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #region ICustomImport 成员
        /// <summary>
        /// Static, so the import column order set through any ControlPoint applies to every
        /// ControlPoint. It is separate from HDPoint's own static list.
        /// </summary>
        public static List<int> ControlImportList = new List<int>();
        public override List<int> ImportList
        {
            get
            {
                return ControlImportList;
            }
            set
            {
                ControlImportList = value;
            }
        }
        #endregion
        #endregion
    }
}
