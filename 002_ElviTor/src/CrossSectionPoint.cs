/*
 * Represents one surveyed point on a road cross-section as a StorePoint that also carries its
 * signed offset from the centre line, a height difference and two station values. GetString and
 * InitialInPutList give the cells and captions for a table of such points. ToString and TryParse
 * write and read one comma-separated library line. TryParse understands three layouts, and
 * ToString writes the newest of them. Points sort by offset through CompareTo, so a sorted list
 * runs from the most negative offset to the most positive.
 */
using System;
using System.Collections.Generic;
using QUADATIA.Data;
using Dms = QUADATIA.Data.Dms;
using Info = QUADATIA.Data.Info;
namespace ElviTor
{
    /// <summary>
    /// Ordering is by DistanceOfCenter alone, so two points with the same offset compare as equal
    /// whatever their other fields hold.
    /// </summary>
    public class CrossSectionPoint: StorePoint, IComparable<CrossSectionPoint>
    {   
        /// <summary>
        /// 距离中桩的距离   
        /// </summary>
        public double DistanceOfCenter;
        #region 

        /// <summary>
        /// 方向
        /// </summary>
        public int Direction
        {
            get
            {
                // Gives 1 for a positive offset, -1 for a negative one and 0 exactly on the centre
                // line; for example 3.2 gives 1 and -0.5 gives -1.
                if (this.DistanceOfCenter != 0)
                {
                    if (this.DistanceOfCenter > 0) return 1;
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Maps a table column index to the text of one cell; any index outside 0 to 23 falls
        /// through to an empty string.
        /// </summary>
        public override string GetString(int index, string precision, AngleType agType, bool isCSV)
        {
            switch (index)
            {
                case 0: return string.Empty;
                case 1: return this.PointName;
                case 2: return this.Xyh.x.ToString(precision);
                case 3: return this.Xyh.y.ToString(precision);
                case 4: return this.Xyh.h.ToString(precision);
                case 5:
                    // For CSV output the angle text is wrapped in single quotes on both sides, and
                    // the unquoted form is used otherwise.
                    if (isCSV) return "'" + Dms.ToString(this.Blh84.B, agType, false, false) + "'";
                    return Dms.ToString(this.Blh84.B, agType, false, false);
                case 6:
                    if (isCSV) return "'" + Dms.ToString(this.Blh84.L, agType, false, false) + "'";
                    return Dms.ToString(this.Blh84.L, agType, false, false);
                case 7: return this.Blh84.H.ToString(precision);
                case 8: return this.AntHeight.ToString(precision);
                case 9: return this.Xrms.ToString(precision);
                case 10: return this.Yrms.ToString(precision);
                // Plane RMS is the root of the summed squares of the two horizontal RMS values;
                // with Xrms 0.03 and Yrms 0.04 it gives 0.05.
                case 11: double rmsp = Math.Sqrt(this.Xrms * this.Xrms + this.Yrms * this.Yrms); return rmsp.ToString(precision);
                case 12: return this.Hrms.ToString(precision);
                case 13: return Info.TypeToExplaination(this.Solution);
                // StoreTime is indexed directly, so it must hold at least two entries.
                case 14: return this.StoreTime[0];
                case 15: return this.StoreTime[1];
                case 16: return this.Description;

                case 17: return this.DiffAge.ToString();
                case 18: return this.Svs.ToString();
                case 19: return this.SvsShared.ToString();
                case 20: return this.Pdop.ToString(precision);

                case 21: return this.Station.ToString(precision);
                case 22: return this.DistanceOfCenter.ToString(precision);
                // Column 23 reads the same Xyh.h value as column 4.
                case 23: return this.Xyh.h.ToString(precision);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds 25 column captions for the point table; the first entry is empty to line up with
        /// index 0 of GetString.
        /// </summary>
        public override List<string> InitialInPutList()
        {
            List<string> list = new List<string>();

            // With IsShowXYH set, E, N and H take captions 2 to 4; otherwise latitude, longitude
            // and height take those places and E, N and H follow them.
            if (Document.SurveySet.IsShowXYH)
            {
                string[] values = { "", "点名", "E", "N", "H", "纬度", "经度", "高程", ElviTor.Properties.Resources.Txt_AntH, "E向Rms", "N向Rms", "平面Rms", "Hrms", ElviTor.Properties.Resources.Txt_Solution, ElviTor.Properties.Resources.Txt_StoreTime1, ElviTor.Properties.Resources.Txt_StoreTime2, ElviTor.Properties.Resources.Txt_Decrip, ElviTor.Properties.Resources.Txt_DiffAge, ElviTor.Properties.Resources.TXT_SVS, ElviTor.Properties.Resources.TXT_SVS_Shared, "PDOP", ElviTor.Properties.Resources.Txt_Station, ElviTor.Properties.Resources.Txt_Offset, ElviTor.Properties.Resources.Txt_H, ElviTor.Properties.Resources.Txt_EmptyString };
                list.AddRange(values);
            }
            else
            {
                string[] values = { "", "点名", "纬度", "经度", "高程", "E", "N", "H", ElviTor.Properties.Resources.Txt_AntH, "E向Rms", "N向Rms", "平面Rms", "Hrms", ElviTor.Properties.Resources.Txt_Solution, ElviTor.Properties.Resources.Txt_StoreTime1, ElviTor.Properties.Resources.Txt_StoreTime2, ElviTor.Properties.Resources.Txt_Decrip, ElviTor.Properties.Resources.Txt_DiffAge, ElviTor.Properties.Resources.TXT_SVS, ElviTor.Properties.Resources.TXT_SVS_Shared, "PDOP", ElviTor.Properties.Resources.Txt_Station, ElviTor.Properties.Resources.Txt_Offset, ElviTor.Properties.Resources.Txt_H, ElviTor.Properties.Resources.Txt_EmptyString };
                list.AddRange(values);
            }
            return list;
        }

        public override string TagString
        {
            get
            {
                return "CrossSectionNav";
            }
        }

        /// <summary>
        /// Builds a new point and assigns only the fields listed here; any field not named below
        /// keeps the value a new CrossSectionPoint starts with.
        /// </summary>
        public override Object Clone()
        {
            CrossSectionPoint newPoint = new CrossSectionPoint();
            newPoint.PointName = this.PointName;
            newPoint.Blh84 = this.Blh84;
            newPoint.Xyh = this.Xyh;
            newPoint.Xrms = this.Xrms;
            newPoint.Yrms = this.Yrms;
            newPoint.Hrms = this.Hrms;
            newPoint.AntHeight = this.AntHeight;
            newPoint.Solution = this.Solution;
            newPoint.Description = this.Description;
            // StoreTime is filled entry by entry rather than by assigning the array itself.
            newPoint.StoreTime[0] = this.StoreTime[0];
            newPoint.StoreTime[1] = this.StoreTime[1];
            newPoint.AverageTimes = this.AverageTimes;
            newPoint.Svs = this.Svs;
            newPoint.Pdop = this.Pdop;
            newPoint.DH = this.DH;
            newPoint.Station = this.Station;
            newPoint.xyhToStation = this.xyhToStation;
            newPoint.DistanceOfCenter = this.DistanceOfCenter;
            return newPoint;
        }
        /// <summary>
        /// 中桩里程
        /// </summary>
        public double xyhToStation;
        /// <summary>
        /// 高程差
        /// </summary>
        public double DH;

        /// <summary>
        /// The line of the cross-section library file, in the layout TryParse reads as version 3.
        /// </summary>
        public override string ToString()
        {
            // Fields are written in the order that version 3 of TryParse reads them, 21 in all,
            // from PointName at 0 to xyhToStation at 20. The solution is written as its
            // explanation text, which TryParse turns back with ExplainationToType. Latitude and
            // longitude use the PointAndSpace form but differ in the last flag passed to
            // Dms.ToString.
            return this.PointName +
                    "," + this.Xyh.x.ToString() +
                    "," + this.Xyh.y.ToString() +
                    "," + this.Xyh.h.ToString() +
                    "," + Dms.ToString(this.Blh84.B, Dms.StringType.PointAndSpace, true, true) +
                    "," + Dms.ToString(this.Blh84.L, Dms.StringType.PointAndSpace, true, false) +
                    "," + this.Blh84.H.ToString() +
                    "," + this.AntHeight.ToString() +
                    "," + this.Xrms.ToString() +
                    "," + this.Yrms.ToString() +
                    "," + this.Hrms.ToString() +
                    "," + Info.TypeToExplaination(this.Solution) +
                    "," + this.StoreTime[0] +
                    "," + this.StoreTime[1] +
                    "," + this.Description +
                    "," + this.DistanceOfCenter.ToString() +
                    "," + this.Svs.ToString() +
                    "," + this.Pdop.ToString() +
                    "," + this.DH.ToString() +
                    "," + this.Station.ToString() +
                    "," + this.xyhToStation.ToString();
        }

        /// <summary>
        /// 从字符串读取解析并生成对应点位
        /// </summary>
        /// <param name="version">版本</param>
        /// <param name="line">字符串</param>
        /// <param name="newHDPoint">解析结果</param>
        /// <returns>成功与否</returns>
        public static bool TryParse(int version, string line, out CrossSectionPoint newHDPoint)
        {
            // A new point is assigned before any parsing, so the out value is never null, even
            // when the method returns false.
            newHDPoint = new CrossSectionPoint();

            // Fields are found only by their position after splitting on commas, so a comma inside
            // any text field moves every later value one place to the right.
            string[] v = line.Split(',');
            bool right;
            try
            {
                // Layouts differ only after index 15. Version 1 has 18 fields, with DH at 16 and
                // Station at 17. Version 2 puts Svs and Pdop at 16 and 17, which moves DH and
                // Station to 18 and 19. Version 3 adds xyhToStation at 20.
                switch (version)
                {
                    case 1:
                        newHDPoint.PointName = v[0];
                        newHDPoint.Xyh.x = double.Parse(v[1]);
                        newHDPoint.Xyh.y = double.Parse(v[2]);
                        newHDPoint.Xyh.h = double.Parse(v[3]);

                        // The call's own result is not looked at here, so only an exception thrown
                        // inside it makes the parse fail.
                        Dms.FromString(v[4], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.B);
                        Dms.FromString(v[5], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.L);
                        newHDPoint.Blh84.H = double.Parse(v[6]);

                        newHDPoint.AntHeight = double.Parse(v[7]);

                        newHDPoint.Xrms = double.Parse(v[8]);
                        newHDPoint.Yrms = double.Parse(v[9]);
                        newHDPoint.Hrms = double.Parse(v[10]);

                        newHDPoint.Solution = Info.ExplainationToType(v[11]);

                        newHDPoint.StoreTime[0] = v[12];
                        newHDPoint.StoreTime[1] = v[13];
                        newHDPoint.Description = v[14];

                        newHDPoint.DistanceOfCenter = double.Parse(v[15]);
                        newHDPoint.DH = double.Parse(v[16]);
                        newHDPoint.Station = double.Parse(v[17]);
                        break;

                    case 2:
                        newHDPoint.PointName = v[0];
                        newHDPoint.Xyh.x = double.Parse(v[1]);
                        newHDPoint.Xyh.y = double.Parse(v[2]);
                        newHDPoint.Xyh.h = double.Parse(v[3]);

                        Dms.FromString(v[4], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.B);
                        Dms.FromString(v[5], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.L);
                        newHDPoint.Blh84.H = double.Parse(v[6]);

                        newHDPoint.AntHeight = double.Parse(v[7]);

                        newHDPoint.Xrms = double.Parse(v[8]);
                        newHDPoint.Yrms = double.Parse(v[9]);
                        newHDPoint.Hrms = double.Parse(v[10]);

                        newHDPoint.Solution = Info.ExplainationToType(v[11]);

                        newHDPoint.StoreTime[0] = v[12];
                        newHDPoint.StoreTime[1] = v[13];
                        newHDPoint.Description = v[14];

                        newHDPoint.DistanceOfCenter = double.Parse(v[15]);
                        newHDPoint.Svs = double.Parse(v[16]);
                        newHDPoint.Pdop = double.Parse(v[17]);
                        
                        newHDPoint.DH = double.Parse(v[18]);
                        newHDPoint.Station = double.Parse(v[19]);
                        break;

                    case 3:
                        newHDPoint.PointName = v[0];
                        newHDPoint.Xyh.x = double.Parse(v[1]);
                        newHDPoint.Xyh.y = double.Parse(v[2]);
                        newHDPoint.Xyh.h = double.Parse(v[3]);

                        Dms.FromString(v[4], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.B);
                        Dms.FromString(v[5], Dms.StringType.PointAndSpace, true, out newHDPoint.Blh84.L);
                        newHDPoint.Blh84.H = double.Parse(v[6]);

                        newHDPoint.AntHeight = double.Parse(v[7]);

                        newHDPoint.Xrms = double.Parse(v[8]);
                        newHDPoint.Yrms = double.Parse(v[9]);
                        newHDPoint.Hrms = double.Parse(v[10]);

                        newHDPoint.Solution = Info.ExplainationToType(v[11]);

                        newHDPoint.StoreTime[0] = v[12];
                        newHDPoint.StoreTime[1] = v[13];
                        newHDPoint.Description = v[14];

                        newHDPoint.DistanceOfCenter = double.Parse(v[15]);
                        newHDPoint.Svs = double.Parse(v[16]);
                        newHDPoint.Pdop = double.Parse(v[17]);

                        newHDPoint.DH = double.Parse(v[18]);
                        newHDPoint.Station = double.Parse(v[19]);
                        newHDPoint.xyhToStation = double.Parse(v[20]);
                        break;
                }

                // A version other than 1, 2 or 3 matches no case and still reaches this line, so
                // the method returns true for a point that holds only default values.
                right = true;
            }
            catch
            {
                // Too few fields raises an index error and text that double.Parse rejects raises a
                // format error; either one lands here and the method reports failure.
                right = false;
            }

            return right;
        }


        /// <summary>
        /// Compares offsets with double.CompareTo, so -2.5 sorts before 0 and 0 sorts before 1.5;
        /// other must not be null.
        /// </summary>
        public int CompareTo(CrossSectionPoint other)
        {
            return this.DistanceOfCenter.CompareTo(other.DistanceOfCenter);
        }
        #endregion
    }
}
