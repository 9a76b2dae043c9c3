/*
 * Converts angles in radians to and from degree-minute-second text in the formats named by
 * StringType and AngleType. The Radian setter keeps the signed value and splits its magnitude into
 * d, m and s, while the instance ToString and FromString just route to the static versions.
 * Formatting works on the magnitude and rounds at the last printed digit in FormatDms or FormatDm,
 * so carries move up into minutes and degrees; AddSign then attaches a minus sign or a hemisphere
 * letter. Parsing runs Split to strip the sign and cut out up to three numbers, then Make checks
 * minutes and seconds and builds the signed radian.
 */
using System;
using System.Globalization;

namespace QUADATIA.Data
{
    /// <summary>
    /// 角度（弧度）与度分秒文字的互换
    /// </summary>
    public class Dms
    {
        /// <summary>
        /// 文字格式。多个名称共用同一种写法：
        /// 冒号 d:mm:ss.sssss（点文件）；空格 d mm ss.sssss（PointAndSpace，断面点文件）；
        /// 符号 d°mm′ss.ssss″（显示）；两位小数的符号写法；度分 d°mm.mmmmmm′；
        /// 度 d.ddddddddd°；NMEA dddmm.mmmmmm（读入时不带分隔的数即按此解释）。
        /// </summary>
        public enum StringType
        {
            DD_MM_SS,
            PointAndSpace,
            /// <summary>
            /// DMS is written with symbols and four second decimals through the default branch, yet
            /// FromString reads a lone number given as DMS in the NMEA dddmm form.
            /// </summary>
            DMS,
            eDMS,
            DmsWithSymbol,
            Standard,
            ShowLatLong,
            CoordLib,
            LAT,
            DdmSss,
            DegreeMinuteSecond,
            degreeMinuteSecond,
            YhString,
            Default,
            /// <summary>
            /// SecondOnly is written as full degrees, minutes and seconds with four decimals, like
            /// the default.
            /// </summary>
            SecondOnly,
            S,
            度分秒两位小数,
            DS,
            Dm,
            Degree,
            DDMMSSS,
            Nmea0183_DDmm_mm,
            Nmea0183_DDDmm_mm,
            TrimButZero,
            UnTrimButZero
        }

        /// <summary>
        /// This is the signed angle as set; d, m and s hold only the magnitude, so the sign is kept
        /// here alone.
        /// </summary>
        private double _radian;

        /// <summary>
        /// 度、分、秒，取自Radian的绝对值
        /// </summary>
        public double d;
        public double m;
        public double s;

        public double Radian
        {
            get { return _radian; }
            set
            {
                _radian = value;
                // The magnitude is split by truncation: 1.2345° gives d 1, m = floor(0.2345*60) =
                // 14, and s = (0.2345 - 14/60)*3600 ≈ 4.2.
                double deg = Math.Abs(value) * 180.0 / Math.PI;
                d = Math.Floor(deg);
                m = Math.Floor((deg - d) * 60.0);
                s = (deg - d - m / 60.0) * 3600.0;
            }
        }

        /// <summary>
        /// This formats the stored Radian with the static overload.
        /// </summary>
        public string ToString(StringType type, bool showMark, bool isLat)
        {
            return ToString(Radian, type, showMark, isLat);
        }

        /// <summary>
        /// Radian, and with it d, m and s, changes only on success; on failure the object keeps its
        /// old angle.
        /// </summary>
        public bool FromString(string text, StringType type, bool isLat)
        {
            double rad;
            if (!FromString(text, type, isLat, out rad))
            {
                return false;
            }
            Radian = rad;
            return true;
        }

        #region 格式化

        /// <summary>
        /// showMark appends N/S (isLat) or E/W for the sign; without it a negative angle gets '-'.
        /// </summary>
        public static string ToString(double radian, StringType type, bool showMark, bool isLat)
        {
            // Formatting works on the magnitude in degrees, and AddSign puts the sign back at the
            // end.
            double deg = Math.Abs(radian) * 180.0 / Math.PI;
            string text;
            switch (type)
            {
                case StringType.DD_MM_SS:
                case StringType.UnTrimButZero:
                    text = FormatDms(deg, 5, ":", ":", "");
                    break;
                case StringType.TrimButZero:
                    text = FormatDms(deg, 5, ":", ":", "");
                    // The zeros in the seconds fraction are removed, then a bare point:
                    // 12:30:15.50000 becomes 12:30:15.5 and 12:30:00.00000 becomes 12:30:00.
                    text = text.TrimEnd('0').TrimEnd('.');
                    break;
                case StringType.PointAndSpace:
                    text = FormatDms(deg, 5, " ", " ", "");
                    break;
                case StringType.度分秒两位小数:
                case StringType.DS:
                    text = FormatDms(deg, 2, "°", "′", "″");
                    break;
                case StringType.Dm:
                    text = FormatDm(deg, 6, "°", "′");
                    break;
                case StringType.DDMMSSS:
                case StringType.Nmea0183_DDmm_mm:
                case StringType.Nmea0183_DDDmm_mm:
                    // Degrees and zero-padded minutes are written with no separator, so 30.5°
                    // becomes 3030.000000 and 30.1° becomes 3006.000000, the dddmm form FromString
                    // reads back for the NMEA types.
                    text = FormatDm(deg, 6, "", "");
                    break;
                case StringType.Degree:
                    text = deg.ToString("0.000000000", CultureInfo.InvariantCulture) + "°";
                    break;
                default:
                    // Every type without a case of its own, DMS through S in the enum, is printed
                    // with symbols and four second decimals.
                    text = FormatDms(deg, 4, "°", "′", "″");
                    break;
            }
            return AddSign(text, radian < 0, showMark, isLat);
        }

        /// <summary>
        /// The sign is handled as in the StringType overload; AngleType.DMS falls to the default
        /// branch, which prints symbols with five decimals.
        /// </summary>
        public static string ToString(double radian, AngleType type, bool showMark, bool isLat)
        {
            double deg = Math.Abs(radian) * 180.0 / Math.PI;
            string text;
            switch (type)
            {
                case AngleType.dmm:
                    text = FormatDm(deg, 7, "°", "′");
                    break;
                case AngleType.Degree:
                    text = deg.ToString("0.0000000000", CultureInfo.InvariantCulture);
                    break;
                case AngleType.Radian:
                    // The radian magnitude is written with twelve decimals, and AddSign adds the
                    // sign.
                    text = Math.Abs(radian).ToString("0.000000000000", CultureInfo.InvariantCulture);
                    break;
                case AngleType.DD_MM_SS:
                    text = FormatDms(deg, 5, ":", ":", "");
                    break;
                case AngleType.DDMMSS:
                    // d.mmssssss: minutes and seconds written as digits after the point.
                    text = FormatDms(deg, 4, ".", "", "");
                    // For 30.5°, FormatDms gives 30.3000.0000; the part up to the first point is
                    // kept and the points after it are dropped, giving 30.30000000, which is
                    // minutes, seconds and four second decimals as eight digits.
                    text = text.Substring(0, text.IndexOf('.') + 1) + text.Substring(text.IndexOf('.') + 1).Replace(".", "");
                    break;
                case AngleType.Second:
                    // This is the total seconds of the magnitude, so 1° is written as 3600.00000.
                    text = (deg * 3600.0).ToString("0.00000", CultureInfo.InvariantCulture);
                    break;
                default:
                    text = FormatDms(deg, 5, "°", "′", "″");
                    break;
            }
            return AddSign(text, radian < 0, showMark, isLat);
        }

        /// <summary>
        /// With showMark the hemisphere letter replaces the minus sign, so -30° latitude ends in S
        /// and carries no '-'; zero counts as N or E.
        /// </summary>
        private static string AddSign(string text, bool negative, bool showMark, bool isLat)
        {
            if (showMark)
            {
                return text + (isLat ? (negative ? "S" : "N") : (negative ? "W" : "E"));
            }
            return negative ? "-" + text : text;
        }

        /// <summary>
        /// Rounds to whole units of the last second digit first, so 59.999999″ carries into the
        /// minute instead of printing 60.
        /// </summary>
        private static string FormatDms(double deg, int decimals, string sd, string sm, string ss)
        {
            // With 4 decimals the scale is 10000, and 1.5° gives units 54,000,000: d = 1, m =
            // 18,000,000 / 600,000 = 30, s = 0. A long holds 360° at five decimals with room to
            // spare.
            long scale = (long)Math.Pow(10, decimals);
            long units = (long)Math.Round(deg * 3600.0 * scale);
            long d = units / (3600 * scale);
            long m = units % (3600 * scale) / (60 * scale);
            double s = (double)(units % (60 * scale)) / scale;
            // With decimals 0 the seconds would have no point, but the callers here pass only 2, 4
            // or 5.
            string sFormat = decimals > 0 ? "00." + new string('0', decimals) : "00";
            return d.ToString() + sd + m.ToString("00") + sm + s.ToString(sFormat, CultureInfo.InvariantCulture) + ss;
        }

        /// <summary>
        /// Rounding works the same way on minutes: with 6 decimals, 0.9999999999° rounds to
        /// 60,000,000 units and prints 1°00.000000 rather than 0°60.000000.
        /// </summary>
        private static string FormatDm(double deg, int decimals, string sd, string sm)
        {
            long scale = (long)Math.Pow(10, decimals);
            long units = (long)Math.Round(deg * 60.0 * scale);
            long d = units / (60 * scale);
            double m = (double)(units % (60 * scale)) / scale;
            return d.ToString() + sd + m.ToString("00." + new string('0', decimals), CultureInfo.InvariantCulture) + sm;
        }

        #endregion

        #region 解析

        /// <summary>
        /// Reads d, m and s fields split by any of ": ° ′ ″ ' \" - space 度 分 秒", with a leading
        /// sign or an N/S/E/W letter (S and W are negative). A lone number is NMEA dddmm.mmmm for
        /// the NMEA types and DMS, and degrees otherwise. Minutes or seconds of 60 or more, an
        /// empty text or any other character fail.
        /// </summary>
        public static bool FromString(string text, StringType type, bool isLat, out double radian)
        {
            radian = 0.0;
            // For these four types a lone number is read as dddmm.mmmm; every other type reads it
            // as decimal degrees.
            bool nmea = type == StringType.DMS || type == StringType.DDMMSSS ||
                        type == StringType.Nmea0183_DDmm_mm || type == StringType.Nmea0183_DDDmm_mm;
            double[] fields;
            bool negative;
            if (!Split(text, out fields, out negative))
            {
                return false;
            }
            double deg;
            if (fields.Length == 1 && nmea)
            {
                // 3030.5 gives dd 30 and 30.5 minutes, which is 30.508333°; a value such as 3060
                // has minutes of 60 and fails in Make.
                double dd = Math.Floor(fields[0] / 100.0);
                return Make(dd, fields[0] - dd * 100.0, 0.0, negative, out radian);
            }
            deg = fields[0];
            // Fields are degrees, minutes and seconds in order, and missing ones are zero, so "30
            // 30" reads as 30.5°.
            return Make(deg, fields.Length > 1 ? fields[1] : 0.0, fields.Length > 2 ? fields[2] : 0.0, negative, out radian);
        }

        /// <summary>
        /// 读NMEA格式的度分，失败时为0
        /// </summary>
        public static double FromString(string text, StringType type)
        {
            double radian;
            // isLat plays no part in parsing; on failure the result is the 0 that FromString sets
            // first.
            FromString(text, type, true, out radian);
            return radian;
        }

        /// <summary>
        /// Leaves value unchanged when the text does not parse.
        /// </summary>
        public static bool TryParse(string text, AngleType type, ref double value)
        {
            double[] fields;
            bool negative;
            if (!Split(text, out fields, out negative))
            {
                return false;
            }
            double radian;
            bool ok;
            if (fields.Length > 1)
            {
                // Two or three fields are always read as d, m and s, whatever the type, including
                // Radian and Second.
                ok = Make(fields[0], fields[1], fields.Length > 2 ? fields[2] : 0.0, negative, out radian);
            }
            else
            {
                double v = fields[0];
                switch (type)
                {
                    case AngleType.Radian:
                        // A radian value is taken as given, with no range check.
                        radian = negative ? -v : v;
                        ok = true;
                        break;
                    case AngleType.Second:
                        // The range check is off here, so seconds of 60 or more are allowed: 3600
                        // gives 1°.
                        ok = Make(0.0, 0.0, v, negative, out radian, false);
                        break;
                    case AngleType.DDMMSS:
                        {
                            double d = Math.Floor(v);
                            // The fraction is rounded to eight digits before it is split, so a
                            // binary error in v cannot drop a minute; 30.15205 gives mm 15.205,
                            // which is m 15 and s 20.5.
                            double mm = Math.Round((v - d) * 1e8) / 1e6;
                            double m = Math.Floor(mm);
                            ok = Make(d, m, (mm - m) * 100.0, negative, out radian);
                        }
                        break;
                    default:
                        // For the other types (DMS, dmm, Degree, DD_MM_SS), a lone number is
                        // decimal degrees.
                        ok = Make(v, 0.0, 0.0, negative, out radian);
                        break;
                }
            }
            if (ok)
            {
                value = radian;
            }
            return ok;
        }

        /// <summary>
        /// Only minutes and seconds are range-checked, so 400° passes. The values passed in are
        /// non-negative, because Split strips the sign and carries it in negative.
        /// </summary>
        private static bool Make(double d, double m, double s, bool negative, out double radian, bool checkRange = true)
        {
            radian = 0.0;
            if (checkRange && (m >= 60.0 || s >= 60.0))
            {
                return false;
            }
            double deg = d + m / 60.0 + s / 3600.0;
            radian = (negative ? -deg : deg) * Math.PI / 180.0;
            return true;
        }

        private static bool Split(string text, out double[] fields, out bool negative)
        {
            fields = null;
            negative = false;
            if (text == null)
            {
                return false;
            }
            string t = text.Trim();
            // A trailing hemisphere letter is checked first, then a leading one, and only one
            // letter is removed; "30 15 20 S" sets negative.
            if (t.Length > 0 && "NSEWnsew".IndexOf(t[t.Length - 1]) >= 0)
            {
                negative = "SWsw".IndexOf(t[t.Length - 1]) >= 0;
                t = t.Substring(0, t.Length - 1).Trim();
            }
            else if (t.Length > 0 && "NSEWnsew".IndexOf(t[0]) >= 0)
            {
                negative = "SWsw".IndexOf(t[0]) >= 0;
                t = t.Substring(1).Trim();
            }
            if (t.StartsWith("-") || t.StartsWith("+"))
            {
                // XOR lets a minus sign and an S or W cancel each other, so "-30S" reads as
                // positive.
                negative ^= t[0] == '-';
                t = t.Substring(1);
            }
            // '-' is also a separator, so a minus after the first character splits fields rather
            // than giving a sign: "30-15-20" reads as 30°15′20″.
            string[] parts = t.Split(new char[] { ':', '°', '′', '″', '\'', '"', '-', ' ', '度', '分', '秒' }, StringSplitOptions.RemoveEmptyEntries);
            // No field at all, as with an empty text or a lone "N", or more than three fields,
            // fails.
            if (parts.Length < 1 || parts.Length > 3)
            {
                return false;
            }
            fields = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Only a decimal point is allowed, in the invariant culture, so "30,5" or a stray
                // letter makes the parse fail.
                if (!double.TryParse(parts[i], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fields[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
