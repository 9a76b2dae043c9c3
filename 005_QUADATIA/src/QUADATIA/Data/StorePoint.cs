/*
 * Holds one stored survey point (grid coordinates, latitude, longitude and height, antenna height,
 * RMS errors, solution code, store times, station and satellite data) and converts it to and from
 * three forms. GetString gives display columns, ToString and the versioned text TryParse handle
 * comma-separated text, and ToBytes and the byte TryParse handle a framed binary record. Several
 * properties take and return doubles but keep the value in a float or byte field, so a value is
 * narrowed when it is set, and ToBytes writes those narrow fields directly. The text writer and
 * text reader share column positions, and ToBytes and the binary reader share field order and
 * widths, so a change to one side of either pair must be made on the other. The index list is
 * static and is shared by every instance through IndexList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.Properties;
using System.Windows.Forms;

namespace QUADATIA.Data
{
    /// <summary>
    /// 存储用
    /// </summary>
    public class StorePoint:HDPoint
    {
        #region 字节存储位置

        /// <summary>
        /// Static, so one list serves every StorePoint; IndexList reads and replaces this same
        /// list, and a set made through any instance changes it for all others. It starts empty.
        /// </summary>
        public static List< int > StoreIndex = new List<int>();

        /// <summary>
        /// 0-文件格式类型
        /// 1-点名
        /// 2-X
        /// 3-Y
        /// 4-H
        /// 5-纬度
        /// 6-经度
        /// 7-大地高
        /// 8-天线高
        /// 9- Lat_RMS (m) : Root-mean-square (RMS) error in the north-south direction. This value depends on the integrity and condition of the data from your GPS System. Multiply the RMS by 2 for an accurate estimation of the error. For example: a RMS of 0.009 metres would translate into horizontal north-south error of approximately ± 0.02 metres.
        /// 10-Lon_RMS (m) : Root-mean-square (RMS) error in the east-west direction. This value depends on the integrity and condition of the data from your GPS System. Multiply the RMS by 2 for an accurate estimation of the error. For example: a RMS of 0.009 metres would translate into horizontal east-west error of approximately ± 0.02 metres.
        /// 11-水平方向误差
        /// 12-Height_RMS (m) : Root-mean-square (RMS) error in the vertical (height) direction. This value depends on the integrity and condition of the data from your GPS System. Multiply the RMS by 2 for an accurate estimation of the error. For example: a RMS of 0.009 metres would translate into vertical (height) error of approximately ± 0.02 metres.
        /// 13-状态码
        /// 14-开始储存时间
        /// 15-结束储存时间
        /// 16-说明文字
        /// [17] -测站号
        /// [18] -SAPOS差分龄期
        /// [19] -GPS卫星数
        /// [20] -公共卫星数
        /// [21] -PDOP值
        /// </summary>
        #endregion

        public BLH Blh84;//坐标

        /// <summary>
        /// Written to text with a plain ToString() and no fixed format, unlike the other heights,
        /// which are written with four decimals.
        /// </summary>
        public double AntHeight;//天线高

        /// <summary>
        /// Backing fields are float: the double properties round to single precision on set, and
        /// ToBytes writes these 4-byte fields rather than the double values.
        /// </summary>
        private float m_fXrms;//x误差
        private float m_fYrms;//y误差

        private float m_fHrms;//高程误差

        public double Station;//基站ID

        /// <summary>
        /// A single byte each for age, satellite count and shared satellite count, so the binary
        /// record spends one byte on each.
        /// </summary>
        private byte m_bDiffAge;//龄期

        private byte m_bSvs;//接收GPS卫星数

        private byte m_bSvsShared;//公共卫星数

        private float m_fPdop;//PDOP值

        /// <summary>
        /// Last column of the text record and last field of the binary layout 3; text layouts
        /// without it and binary layouts 1 and 2 leave it at 0.
        /// </summary>
        public double OffSet;

        public string Description = string.Empty;//描述

        /// <summary>
        /// The setter narrows to float and the getter widens back, so a value read back can differ
        /// in its last digits from what was set, e.g. 0.1 returns as 0.10000000149011612.
        /// </summary>
        public double Xrms
        {
            set { m_fXrms = (float)value; }
            get { return m_fXrms; }
        }

        public double Yrms
        {
            set { m_fYrms = (float)value; }
            get { return m_fYrms; }
        }

        public double Hrms
        {
            set { m_fHrms = (float)value; }
            get { return m_fHrms; }
        }

        /// <summary>
        /// The setters here and in Svs and SvsShared cast the double to byte, dropping any
        /// fraction: 3.9 is kept as 3.
        /// </summary>
        public double DiffAge
        {
            set { m_bDiffAge = (byte)value; }
            get { return m_bDiffAge; }
        }

        public double Svs
        {
            set { m_bSvs = (byte)value; }
            get { return m_bSvs; }
        }

        public double SvsShared
        {
            set { m_bSvsShared = (byte)value; }
            get { return m_bSvsShared; }
        }

        public double Pdop
        {
            set { m_fPdop = (float)value; }
            get { return m_fPdop; }
        }

        /// <summary>
        /// A new point has solution code 5 until Solution is set or a parser reads a code in.
        /// </summary>
        private byte m_bSolution = 5;//解状态

        /// <summary>
        /// Filled by the constructor with two empty strings; text layout 1 fills it from file-time
        /// numbers, the other layouts copy the text as it stands.
        /// </summary>
        public string[] StoreTime = new string[2];//储存时间，StoreTime[0]为开始时间，StoreTime[1]为结束时间

        public StorePoint()
        {
            // A new string array holds nulls; setting both entries to empty keeps GetString
            // returning text and lets ToBytes encode them without a null argument to
            // Encoding.GetBytes.
            StoreTime[0] = StoreTime[1] = string.Empty;
        }

        /// <summary>
        /// 解算状态
        /// </summary>
        public int Solution
        {
            set
            {
                m_bSolution = (byte)value;
            }
            get
            {
                return m_bSolution;
            }
        }

        /// <summary>
        /// 平滑历元
        /// </summary>
        public int AverageTimes=1;

        /// <summary>
        /// Returns the display text for one column number; 0 and any number outside 0 to 23 give an
        /// empty string. precision is a numeric format string used for coordinates, heights, RMS
        /// values, station, PDOP and offset, while age and counts ignore it; agType and isCSV
        /// affect only latitude and longitude.
        /// </summary>
        public override string GetString(int index, string precision, AngleType agType, bool isCSV)
        {
            switch (index)
            {
                case 0:
                    return "";
                case 1:
                    return PointName;
                case 2:
                    return Xyh.x.ToString(precision);
                case 3:
                    return Xyh.y.ToString(precision);
                case 4:
                    return Xyh.h.ToString(precision);

                case 5:
                    // For CSV output the angle is wrapped as ="..." so that a spreadsheet shows
                    // the angle text as written instead of converting it to a number.
                    if (isCSV)
                        return "=\"" + Dms.ToString(Blh84.B, agType, false, false) + "\"";
                    return Dms.ToString(Blh84.B, agType, false, false);
                case 6:
                    if (isCSV)
                        return "=\"" + Dms.ToString(Blh84.L, agType, false, false) + "\"";
                    return Dms.ToString(Blh84.L, agType, false, false);

                case 7:
                    return Blh84.H.ToString(precision);
                case 8:
                    return AntHeight.ToString(precision);

                case 9:
                    return Xrms.ToString(precision);
                case 10:
                    return Yrms.ToString(precision);
                // Column 11 is computed, not stored: the horizontal error is the square root of
                // Xrms squared plus Yrms squared, e.g. 0.003 and 0.004 give 0.005.
                case 11:
                    return Math.Sqrt(Xrms * Xrms + Yrms * Yrms).ToString(precision);
                case 12:
                    return Hrms.ToString(precision);

                case 13:
                    // The numeric solution code is turned into its text by
                    // Info.TypeToExplaination; the text TryParse maps that text back with
                    // Info.ExplainationToType.
                    return Info.TypeToExplaination(Solution);
                case 14:
                    return StoreTime[0];
                case 15:
                    return StoreTime[1];
                case 16:
                    return Description;

                case 17:
                    return Station.ToString(precision);
                case 18:
                    // Age and satellite counts are whole byte values, so no precision format is
                    // applied to them.
                    return DiffAge.ToString();

                case 19:
                    return Svs.ToString();
                case 20:
                    return SvsShared.ToString();
                case 21:
                    return Pdop.ToString(precision);
                // Columns 22 and 23 go past the numbered list in the region comment above.
                case 22:
                    return AverageTimes.ToString();
                case 23:
                    return OffSet.ToString(precision);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds 25 column labels, entry 0 empty. The two branches differ only in entries 2 to 4:
        /// with Isxyh set they use XCoordinate and YCoordinate with the prefix "1:", otherwise
        /// Txt_X and Txt_Y with "0:", and the height label changes only its prefix. The prefixes
        /// are passed to the caller as part of the label text.
        /// </summary>
        public override List<string> InitialInPutList()
        {
            List<string> ss = new List<string>();
            if (Isxyh)
            {
                string[] s = { 
                                                      string.Empty,
                                                      "1:"+Resources.A_PointName, 
                                                      "1:" + Resources.XCoordinate, 
                                                      "1:" + Resources.YCoordinate, 
                                                      "1:" + Resources.CoordinateH, 

                                                      "1:" + Resources.Latitude,
                                                      "1:" + Resources.Longitude, 
                                                      "1:" + Resources.AltitudeH,
                                                      Resources.Txt_AntH,
                                                      
                                                      "2" + Resources.SurveyTime,
                                                     "4:" +  Resources.SurveySatellite,
                                                     "1:" +  Resources.SatelliteAve,
                                                     "1:" +  Resources.SatellitePdop,

                                                      Resources.Txt_Solution,
                                                      Resources.Txt_StoreTime1,
                                                      Resources.Txt_StoreTime2, 
                                                      Resources.Txt_Decrip ,
                                                      Resources.Txt_Station,
                                                      Resources.Txt_DiffAge,
                                                      Resources.TXT_SVS,
                                                      Resources.TXT_SVS_Shared,
                                                      "1:" + Resources.Txt_Pdop, 
                                                     Resources.TxtAverage, 
                                                     Resources.TXT_OFFSET,
                                                     Resources.Txt_EmptyString
                                              };
                ss.AddRange(s);
            }
            else
            {
                string[] s = { 
                                                      string.Empty,
                                                      "1:" + Resources.A_PointName, 
                                                      "0:" + Resources.Txt_X, 
                                                      "0:" + Resources.Txt_Y, 
                                                      "0:" + Resources.CoordinateH, 

                                                      "1:" + Resources.Latitude,
                                                      "1:" + Resources.Longitude, 
                                                      "1:" + Resources.AltitudeH,
                                                      Resources.Txt_AntH,
                                                      
                                                      "2" + Resources.SurveyTime,
                                                     "4:" + Resources.SurveySatellite,
                                                     "1:" + Resources.SatelliteAve,
                                                     "1:" + Resources.SatellitePdop,

                                                      Resources.Txt_Solution,
                                                      Resources.Txt_StoreTime1,
                                                      Resources.Txt_StoreTime2, 
                                                      Resources.Txt_Decrip ,
                                                      Resources.Txt_Station,
                                                      Resources.Txt_DiffAge,
                                                      Resources.TXT_SVS,
                                                      Resources.TXT_SVS_Shared,
                                                      "1:"+Resources.Txt_Pdop, 
                                                     Resources.TxtAverage, 
                                                     Resources.TXT_OFFSET,
                                                     Resources.Txt_EmptyString
                                              };
                ss.AddRange(s);
            }
            return ss;
        }

        /// <summary>
        /// The same tag is returned for every StorePoint; it depends on no instance data.
        /// </summary>
        public override string TagString
        {
            get { return "ST"; }
        }

        public override List<int> IndexList
        {
            get { return StoreIndex; }
            set { StoreIndex = value; }
        }

        /// <summary>
        /// Copies each field into a new point. The two times are put into the clone's own array, so
        /// changing a time on the clone leaves the original alone. Values routed through the
        /// setters are already float or byte, so passing them through the setters again loses
        /// nothing.
        /// </summary>
        public override object Clone()
        {
            StorePoint hdp = new StorePoint();
            hdp.PointName = PointName;
            hdp.Xyh = Xyh;
            hdp.Description = Description;
            hdp.Blh84 = Blh84;
            hdp.StoreTime[0] = StoreTime[0];
            hdp.StoreTime[1] = StoreTime[1];
            hdp.AntHeight = AntHeight;
            hdp.Xrms = Xrms;
            hdp.Yrms = Yrms;
            hdp.Hrms = Hrms;
            hdp.Solution = Solution;
            hdp.AverageTimes = AverageTimes;
            hdp.Station = Station;
            hdp.DiffAge = DiffAge;
            hdp.Svs = Svs;
            hdp.SvsShared = SvsShared;
            hdp.Pdop = Pdop;
            hdp.OffSet = OffSet;
            return hdp;
        }

        /// <summary>
        /// Writes the comma-separated layout that TryParse reads back as version 4. Columns 0 to 21
        /// are, in order: name, grid X, Y, H, latitude, longitude, height, antenna height, the
        /// three RMS values, solution text, both times, description, station, age, satellites,
        /// PDOP, averaging count, shared satellites and offset. A name or description holding a
        /// comma or a quote is written in quotes, its quotes doubled. Any change here must be
        /// mirrored in that parser.
        /// </summary>
        public override string ToString()
        {
            // Grid, ellipsoid-side height and RMS values are fixed to four decimals, while
            // AntHeight, Station, DiffAge, Svs, Pdop, AverageTimes, SvsShared and OffSet use a
            // plain ToString and carry as many digits as the value needs. Only the name and the
            // description pass through CsvText; every other column is written as produced.
            return CsvText(PointName) +","+
                    Xyh.x.ToString("0.0000") + "," +
                    Xyh.y.ToString("0.0000") + "," +
                    Xyh.h.ToString("0.0000") + "," +
                    Dms.ToString(Blh84.B,Dms.StringType.DD_MM_SS,true,true) + "," +
                    Dms.ToString(Blh84.L, Dms.StringType.DD_MM_SS,true, false) + "," +
                    Blh84.H.ToString("0.0000") + "," +
                    AntHeight.ToString() + "," +
                    Xrms.ToString("0.0000") + "," +
                    Yrms.ToString("0.0000") + "," +
                    Hrms.ToString("0.0000") + "," +
                    Info.TypeToExplaination(Solution) + "," +
                    StoreTime[0]+","+
                    StoreTime[1] + "," +
                    CsvText(Description) + "," +
                    Station.ToString() + "," +
                    DiffAge.ToString() + "," +
                    Svs.ToString() + "," +
                    Pdop.ToString() + "," +
                    AverageTimes.ToString() + "," +
                    SvsShared.ToString() + "," +
                    OffSet.ToString();
        }

        /// <summary>
        /// Produces the same text as ToString, column for column; a change to either must be copied
        /// to the other and to layout 4 of TryParse.
        /// </summary>
        public string ToCsvString()
        {
            return CsvText(PointName) + "," +
                    Xyh.x.ToString("0.0000") + "," +
                    Xyh.y.ToString("0.0000") + "," +
                    Xyh.h.ToString("0.0000") + "," +
                    Dms.ToString(Blh84.B, Dms.StringType.DD_MM_SS, true, true) + "," +
                    Dms.ToString(Blh84.L, Dms.StringType.DD_MM_SS, true, false) + "," +
                    Blh84.H.ToString("0.0000") + "," +
                    AntHeight.ToString() + "," +
                    Xrms.ToString("0.0000") + "," +
                    Yrms.ToString("0.0000") + "," +
                    Hrms.ToString("0.0000") + "," +
                    Info.TypeToExplaination(Solution) + "," +
                    StoreTime[0] + "," +
                    StoreTime[1] + "," +
                    CsvText(Description) + "," +
                    Station.ToString() + "," +
                    DiffAge.ToString() + "," +
                    Svs.ToString() + "," +
                    Pdop.ToString() + "," +
                    AverageTimes.ToString() + "," +
                    SvsShared.ToString() + "," +
                    OffSet.ToString();
        }

        /// <summary>
        /// 导出trimble.def
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public string ToTrimbleDefString(Dms.StringType strType)
        {
            // Five columns: name, latitude and longitude in the angle format the caller picks, the
            // height with four decimals, and the description.
            return PointName +
                ","+
                Dms.ToString(Blh84.B, strType, false, true) +
                "," +
                Dms.ToString(Blh84.L, strType, false, false) +
                "," +
                Blh84.H.ToString("0.0000") +
                "," +
                Description;
        }

        /// <summary>
        /// Text written in quotes, its quotes doubled, when it holds a comma or a quote; else as it is.
        /// </summary>
        internal static string CsvText(string s)
        {
            // Example: a,b"c is written as "a,b""c", while P1 is returned unchanged; SplitCsv
            // turns the quoted form back into a,b"c.
            return s.IndexOf(',') < 0 && s.IndexOf('"') < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Splits a line at its commas. A column that starts with a quote runs to the next lone
        /// quote, commas included, and a doubled quote in it stands for one; other columns are
        /// taken as they are.
        /// </summary>
        internal static String[] SplitCsv(string line)
        {
            // strs collects finished columns, col holds the column being built, and quoted tells
            // whether the scan is inside a quoted column.
            List<string> strs = new List<string>();
            StringBuilder col = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                // Four cases, tested in order: inside quotes, a doubled quote appends one quote
                // and i++ skips the second; a quote opens quoting only while the column is still
                // empty and closes it when inside; a comma outside quotes ends the column;
                // anything else is appended. Trace: "a,b""c",1 gives a,b"c and 1. A quote in the
                // middle of an unquoted column, as in ab"c, is kept as text.
                if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    col.Append(line[i++]);
                else if (line[i] == '"' && (quoted || col.Length == 0))
                    quoted = !quoted;
                else if (line[i] == ',' && !quoted)
                {
                    strs.Add(col.ToString());
                    col.Length = 0;
                }
                else
                    col.Append(line[i]);
            }
            // The last column is added after the loop, so n commas outside quotes give n+1
            // columns; an empty line gives one empty column and a trailing comma gives a final
            // empty one.
            strs.Add(col.ToString());
            return strs.ToArray();
        }

        /// <summary>
        /// version names the column layout of line; 1 to 4 are read and any other value returns
        /// false. On false, newHDPoint is still a point, holding whatever fields were set before
        /// the failure.
        /// </summary>
        public static bool TryParse(int version,string line,out StorePoint newHDPoint)
        {
            newHDPoint = new StorePoint();
            // The split runs before the try, so line must not be null; the exception from
            // line.Length would not be caught here.
            String[] strs=SplitCsv(line);
            try
            {
                switch (version)
                {
                    // Layout 1 keeps the two times as file-time numbers in columns 14 and 16 and
                    // the description in 17; columns 12, 13 and 15 are not read, and station and
                    // later fields keep their defaults.
                    case 1:
                        newHDPoint.PointName = strs[0];

                        newHDPoint.Xyh.x = double.Parse(strs[1]);
                        newHDPoint.Xyh.y = double.Parse(strs[2]);
                        newHDPoint.Xyh.h = double.Parse(strs[3]);

                        Dms.FromString(strs[4], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.B);
                        Dms.FromString(strs[5], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.L);

                        newHDPoint.Blh84.H = double.Parse(strs[6]);

                        newHDPoint.AntHeight = double.Parse(strs[7]);
                        newHDPoint.Xrms = float.Parse(strs[8]);
                        newHDPoint.Yrms = float.Parse(strs[9]);
                        newHDPoint.Hrms = float.Parse(strs[10]);

                        newHDPoint.Solution = (byte)Info.ExplainationToType(strs[11]);

                        // DateTime.FromFileTime reads the number as a Windows file time and
                        // converts it to local time; the format keeps hundredths of a second.
                        newHDPoint.StoreTime[0] = DateTime.FromFileTime(long.Parse(strs[14])).ToString("yyyy-MM-dd HH:mm:ss.ff");
                        newHDPoint.StoreTime[1] = DateTime.FromFileTime(long.Parse(strs[16])).ToString("yyyy-MM-dd HH:mm:ss.ff");

                        newHDPoint.Description = strs[17];
                        return true;
                    // Layout 2 holds the times as text in columns 12 and 13 and the description in
                    // 14; station and later fields are not read.
                    case 2:
                        newHDPoint.PointName = strs[0];

                        newHDPoint.Xyh.x = double.Parse(strs[1]);
                        newHDPoint.Xyh.y = double.Parse(strs[2]);
                        newHDPoint.Xyh.h = double.Parse(strs[3]);

                        Dms.FromString(strs[4], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.B);
                        Dms.FromString(strs[5], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.L);

                        newHDPoint.Blh84.H = double.Parse(strs[6]);

                        newHDPoint.AntHeight = double.Parse(strs[7]);
                        newHDPoint.Xrms = float.Parse(strs[8]);
                        newHDPoint.Yrms = float.Parse(strs[9]);
                        newHDPoint.Hrms = float.Parse(strs[10]);

                        newHDPoint.Solution = (byte)Info.ExplainationToType(strs[11]);

                        newHDPoint.StoreTime[0] = strs[12];
                        newHDPoint.StoreTime[1] = strs[13];

                        newHDPoint.Description = strs[14];
                        return true;
                    // Layout 3 is layout 2 plus station in column 15 and differential age in
                    // column 16.
                    case 3:
                        newHDPoint.PointName = strs[0];

                        newHDPoint.Xyh.x = double.Parse(strs[1]);
                        newHDPoint.Xyh.y = double.Parse(strs[2]);
                        newHDPoint.Xyh.h = double.Parse(strs[3]);

                        Dms.FromString(strs[4], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.B);
                        Dms.FromString(strs[5], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.L);

                        newHDPoint.Blh84.H = double.Parse(strs[6]);

                        newHDPoint.AntHeight = double.Parse(strs[7]);
                        newHDPoint.Xrms = float.Parse(strs[8]);
                        newHDPoint.Yrms = float.Parse(strs[9]);
                        newHDPoint.Hrms = float.Parse(strs[10]);

                        newHDPoint.Solution = (byte)Info.ExplainationToType(strs[11]);

                        newHDPoint.StoreTime[0] = strs[12];
                        newHDPoint.StoreTime[1] = strs[13];

                        newHDPoint.Description = strs[14];

                        newHDPoint.Station = double.Parse(strs[15]);
                        // The age is parsed as a double and then cast to byte, so "3.0" and "3.7"
                        // both give 3.
                        newHDPoint.DiffAge = (byte)double.Parse(strs[16]);
                        return true;
                    // Layout 4 is the one ToString writes. Columns 0 to 18 must be present, or
                    // reading strs[18] throws and false is returned; columns 19 to 21 are optional
                    // and default to AverageTimes 1, SvsShared 0 and OffSet 0.
                    case 4:
                        newHDPoint.PointName = strs[0];

                        newHDPoint.Xyh.x = double.Parse(strs[1]);
                        newHDPoint.Xyh.y = double.Parse(strs[2]);
                        newHDPoint.Xyh.h = double.Parse(strs[3]);

                        Dms.FromString(strs[4], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.B);
                        Dms.FromString(strs[5], Dms.StringType.DD_MM_SS, true, out newHDPoint.Blh84.L);

                        newHDPoint.Blh84.H = double.Parse(strs[6]);

                        newHDPoint.AntHeight = double.Parse(strs[7]);
                        newHDPoint.Xrms = float.Parse(strs[8]);
                        newHDPoint.Yrms = float.Parse(strs[9]);
                        newHDPoint.Hrms = float.Parse(strs[10]);

                        newHDPoint.Solution = (byte)Info.ExplainationToType(strs[11]);

                        newHDPoint.StoreTime[0] = strs[12];
                        newHDPoint.StoreTime[1] = strs[13];

                        newHDPoint.Description = strs[14];

                        newHDPoint.Station = double.Parse(strs[15]);
                        newHDPoint.DiffAge = (byte)double.Parse(strs[16]);
                        newHDPoint.Svs = (byte)double.Parse(strs[17]);
                        newHDPoint.Pdop = double.Parse(strs[18]);
                        newHDPoint.AverageTimes = int.Parse(strs.Length > 19 ? strs[19] : "1");
                        // int.Parse accepts only whole-number text, so "7.0" here fails the whole
                        // parse; ToString writes this column from a byte value, which prints
                        // without a fraction.
                        newHDPoint.SvsShared = int.Parse(strs.Length>20?strs[20]:"0");
                        newHDPoint.OffSet = double.Parse(strs.Length > 21 ? strs[21] : 0.ToString());
                        return true;
                    default:
                        return false;
                }
            }
            catch
            {
                // Any exception from the parsing calls, or from a column missing for the chosen
                // layout, ends here as false.
                return false;
            }
        }

        /// <summary>
        /// Builds one framed record: four fixed bytes, a 4-byte total length, the fields in list
        /// order, then one XOR checksum byte. Field order and widths must match case 3 of
        /// TryParse(byte[]).
        /// </summary>
        public byte[] ToBytes()
        {
            // Each string is preceded by a single length byte, so names and descriptions are cut
            // to 255 characters and to 255 encoded bytes. This shortens PointName and Description on this object itself,
            // not only in the record.
            if (
                PointName.Length > 255)
            {
                PointName = PointName.Substring(0, 255);
            }
            if (Description.Length > 255)
            {
                Description = Description.Substring(0, 255);
            }
            // After the character cut, these loops drop one character at a time until the encoded
            // form fits in 255 bytes; with two bytes per character, 200 characters (400 bytes)
            // shrink to 127 characters (254 bytes).
            while (Encoding.Default.GetByteCount(PointName) > 255)
            {
                PointName = PointName.Substring(0, PointName.Length - 1);
            }
            while (Encoding.Default.GetByteCount(Description) > 255)
            {
                Description = Description.Substring(0, Description.Length - 1);
            }

            // Each entry holds one field's bytes in record order; they are copied out once the
            // total size is known.
            List<byte[]> listBytes = new List<byte[]>();

            byte[] bsPointName = Encoding.Default.GetBytes(PointName);
            byte[] bsStoreTime0 = Encoding.Default.GetBytes(StoreTime[0]);
            byte[] bsStoreTime1 = Encoding.Default.GetBytes(StoreTime[1]);
            byte[] bsDescription = Encoding.Default.GetBytes(Description);

            // Each string is written as a length byte followed by its bytes, which lets the reader
            // know how many bytes to decode.
            listBytes.Add(new byte[] { (byte)bsPointName.Length });
            listBytes.Add(bsPointName);

            listBytes.Add(new byte[] { (byte)bsStoreTime0.Length });
            listBytes.Add(bsStoreTime0);

            listBytes.Add(new byte[] { (byte)bsStoreTime1.Length });
            listBytes.Add(bsStoreTime1);

            listBytes.Add(new byte[] { (byte)bsDescription.Length });
            listBytes.Add(bsDescription);

            // BitConverter writes 8-byte doubles in the machine's byte order, and the reader uses
            // BitConverter with the same order.
            listBytes.Add(BitConverter.GetBytes(Xyh.x));
            listBytes.Add(BitConverter.GetBytes(Xyh.y));
            listBytes.Add(BitConverter.GetBytes(Xyh.h));

            listBytes.Add(BitConverter.GetBytes(Blh84.B));
            listBytes.Add(BitConverter.GetBytes(Blh84.L));
            listBytes.Add(BitConverter.GetBytes(Blh84.H));
            listBytes.Add(BitConverter.GetBytes(AntHeight));

            // The float backing fields are written, not the double properties, so each RMS value
            // takes 4 bytes.
            listBytes.Add(BitConverter.GetBytes(m_fXrms));
            listBytes.Add(BitConverter.GetBytes(m_fYrms));
            listBytes.Add(BitConverter.GetBytes(m_fHrms));

            // Solution code, age and both satellite counts take one byte each.
            listBytes.Add(new byte[] { m_bSolution });
            listBytes.Add(BitConverter.GetBytes(Station));
            listBytes.Add(new byte[] { m_bDiffAge});
            listBytes.Add(new byte[] { m_bSvs });
            listBytes.Add(new byte[] { m_bSvsShared });
            listBytes.Add(BitConverter.GetBytes(m_fPdop));

            // AverageTimes is a 4-byte int and OffSet an 8-byte double, the last fields before the
            // checksum.
            listBytes.Add(BitConverter.GetBytes(AverageTimes));
            listBytes.Add(BitConverter.GetBytes(OffSet));

            // With all four strings empty the fields total 100 bytes: 4 length bytes, 7 doubles
            // (56), 3 RMS floats (12), 4 single bytes, Station (8), Pdop (4), AverageTimes (4) and
            // OffSet (8).
            int size = 0;

            foreach (var byteary in listBytes)
            {
                size += byteary.Length;
            }

            // len = size + 5 and the array is len + 4, so the whole record is size + 9: 8 header
            // bytes, the fields and 1 checksum byte. With size 100 the array holds 109 bytes.
            int len = size + 5;

            byte[] bs = new byte[len + 4];
            int index = 0;
            // The first four bytes are fixed; the fourth, 3, is the value TryParse(byte[])
            // switches on, and its case 3 reads every field written here.
            bs[0] = 170;
            bs[1] = 51;
            bs[2] = 21;
            bs[3] = 3;

            // Bytes 4 to 7 hold len + 4, which is the whole array length, header and checksum
            // included (109 in the example above).
            Array.Copy(BitConverter.GetBytes(len + 4), 0, bs, 4, 4);

            index = 8;
            foreach (var bsi in listBytes)
            {
                Array.Copy(bsi, 0, bs, index, bsi.Length);
                index += bsi.Length;
            }
            // XOR of every byte before the last, header and length included; a reader that
            // recomputes it over the same range sees a change if any single byte was altered.
            byte crc = 0;
            for (int i = 0; i < bs.Length - 1; i++)
            {
                crc ^= bs[i];
            }
            bs[bs.Length - 1] = crc;

            return bs;
        }

        /// <summary>
        /// Reads one record starting at offset s in bs: byte s+3 selects the layout and fields
        /// start at s+8, in the order ToBytes writes them. The length word and the checksum are not
        /// read here, and a buffer that ends too early throws from BitConverter or GetString
        /// instead of returning false.
        /// </summary>
        public static bool TryParse(byte[] bs, int s, out StorePoint pt)
        {
            pt = new StorePoint();
            int len = 0;
            int index = 0;
            // Layout 1 has no SvsShared and no OffSet, layout 2 adds SvsShared after Svs, and
            // layout 3 adds OffSet after AverageTimes. Any other value matches no case, so pt
            // keeps its constructor defaults and true is returned.
            switch (bs[s + 3])
            {
                case 1:
                    index = s + 8;
                    // A length byte, 0 to 255, then that many bytes decoded with Encoding.Default;
                    // it must be the same encoding the writer used, or non-ASCII text decodes
                    // differently.
                    len = bs[index];
                    index++;
                    pt.PointName = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[0] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[1] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.Description = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    // index moves by each field's width: 8 for a double, 4 for a float or int, 1
                    // for a byte; a wrong step shifts every later field.
                    pt.Xyh.x = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.y = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.h = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.Blh84.B = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.L = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.H = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.AntHeight = BitConverter.ToDouble(bs, index);
                    index += 8;
                    // The floats go straight into the backing fields, skipping the property
                    // setters.
                    pt.m_fXrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fYrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fHrms = BitConverter.ToSingle(bs, index);
                    index += 4;
  

                    pt.m_bSolution = bs[index];
                    index++;

                    pt.Station = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.m_bDiffAge = bs[index];
                    index++;
                    pt.m_bSvs = bs[index];
                    index++;

                    pt.m_fPdop = BitConverter.ToSingle(bs, index);
                    index += 4;

                    // The last field of layout 1; index is not advanced because nothing follows,
                    // and SvsShared and OffSet stay 0.
                    pt.AverageTimes = BitConverter.ToInt32(bs, index);

                    break;
                case 2:
                    index = s + 8;
                    len = bs[index];
                    index++;
                    pt.PointName = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[0] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[1] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.Description = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    pt.Xyh.x = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.y = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.h = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.Blh84.B = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.L = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.H = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.AntHeight = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.m_fXrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fYrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fHrms = BitConverter.ToSingle(bs, index);
                    index += 4;

                    pt.m_bSolution = bs[index];
                    index++;

                    pt.Station = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.m_bDiffAge = bs[index];
                    index++;
                    pt.m_bSvs = bs[index];
                    index++;

                    // This byte between Svs and Pdop is the only difference from layout 1.
                    pt.m_bSvsShared = bs[index];
                    index++;

                    pt.m_fPdop = BitConverter.ToSingle(bs, index);
                    index += 4;

                    pt.AverageTimes = BitConverter.ToInt32(bs, index);

                    break;
                case 3:
                    index = s + 8;
                    len = bs[index];
                    index++;
                    pt.PointName = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[0] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.StoreTime[1] = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    len = bs[index];
                    index++;
                    pt.Description = Encoding.Default.GetString(bs, index, len);
                    index += len;

                    pt.Xyh.x = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.y = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Xyh.h = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.Blh84.B = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.L = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.Blh84.H = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.AntHeight = BitConverter.ToDouble(bs, index);
                    index += 8;
                    pt.m_fXrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fYrms = BitConverter.ToSingle(bs, index);
                    index += 4;
                    pt.m_fHrms = BitConverter.ToSingle(bs, index);
                    index += 4;

                    pt.m_bSolution = bs[index];
                    index++;

                    pt.Station = BitConverter.ToDouble(bs, index);
                    index += 8;

                    pt.m_bDiffAge = bs[index];
                    index++;
                    pt.m_bSvs = bs[index];
                    index++;

                    pt.m_bSvsShared = bs[index];
                    index++;

                    pt.m_fPdop = BitConverter.ToSingle(bs, index);
                    index += 4;

                    pt.AverageTimes = BitConverter.ToInt32(bs, index);
                    // Unlike layouts 1 and 2, index moves past AverageTimes because OffSet
                    // follows.
                    index += 4;

                    // OffSet ends layout 3, as it does in ToBytes; the checksum byte after it is
                    // not read.
                    pt.OffSet = BitConverter.ToDouble(bs, index);

                    break;
            }
            return true;
        }
    }
}
