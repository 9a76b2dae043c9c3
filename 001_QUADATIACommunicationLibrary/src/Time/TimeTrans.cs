/*
 * Converts between calendar date-time, Julian date and GPS week time, each held in a struct with
 * whole parts plus a fractional second ds. Calendar to GPS runs through CMTime2JDTime and then
 * JDTime2GPSTime, and GPSTime2CMTime chains the reverse pair. JDtime.sn counts seconds from noon,
 * to match the Julian day, and ds is carried along beside the whole seconds.
 */
namespace QUADATIA.CommunicationLibrary.Time
{
    /// <summary>
    /// 提供和JD时间以及大地时间的相互转换函数。
    /// </summary>
    public class TimeTrans
    {
        #region 操作函数

        /// <summary>
        /// GPS时间到本地时间的转换
        /// </summary>
        public static UTCtime GPSTime2CMTime(GPStime jpstime)
        {
            UTCtime utc;
            // No zone or leap-second offset is added anywhere in this chain.
            JDtime jd = GPSTime2JDTime(jpstime);
            utc = JDTime2CMTime(jd);
            return utc;
        }

        /// <summary>
        /// 本地时间到JD时间的转换
        /// </summary>
        /// <param name="utc">本地时间</param>
        /// <returns>JD时间</returns>
        public static JDtime CMTime2JDTime(UTCtime utc)
        {
            JDtime jd;
            double Y, M;

            // January and February are counted as months 13 and 14 of the year before, so the leap
            // day falls at the end of the counted year.
            if (utc.M <= 2)
            {
                Y = utc.Y - 1;
                M = utc.M + 12;
            }
            else
            {
                Y = utc.Y;
                M = utc.M;
            }

            double per_day_len = utc.H / 24.0 + utc.Min / 24.0 / 60.0 + utc.s / 86400.0;
            // Example: 2000-01-01 12:00:00 gives Y=1999 and M=13, so 730134 + 428 + 1 + 0.5 +
            // 1720981.5 = 2451545, and sn below is (12+12)%24 = 0 seconds past noon.
            jd.N = (int)((int)(365.25 * Y) + (int)(30.6001 * (M + 1)) + utc.D + per_day_len + 1720981.5);

            int hour = ((int)utc.H + 12) % 24;
            jd.sn = hour * 3600 + utc.Min * 60 + (int)utc.s;
            jd.ds = utc.s - (int)utc.s;

            return jd;
        }

        /// <summary>
        /// JD时间到GPS周时间的转换
        /// </summary>
        /// <param name="pjd">JD时间</param>
        /// <returns>GPS周时间</returns>
        public static GPStime JDTime2GPSTime(JDtime pjd)
        {
            GPStime g;
            double d;

            double jds = pjd.N + pjd.sn / 86400.0;
            // Days since Julian date 2444244.50 are split into whole weeks and the rest of the
            // week; ds is not added into jds. The 0.0001 keeps a value such as 302399.99999 from
            // truncating a second short.
            g.wn = (int)((jds - 2444244.50) / 7.0);
            d = ((jds - 2444244.50) / 7.0 - (int)((jds - 2444244.50) / 7.0));
            g.s = (int)(d * 604800 + 0.0001);
            g.ds = pjd.ds;

            return g;
        }

        /// <summary>
        /// GPS周时间到JD时间的转换
        /// </summary>
        /// <param name="jpstime">GPS周时间</param>
        /// <returns>JD时间</returns>
        public static JDtime GPSTime2JDTime(GPStime jpstime)
        {
            JDtime Jdt;

            // Example: wn=1 and s=302400 give 3.5 + 2444244.5 = 2444248, so N = 7 + 2444248 =
            // 2444255 and sn = 0; JDTime2GPSTime maps this back to wn=1, s=302400.
            Jdt.N = jpstime.wn * 7 + (int)(jpstime.s / 86400.0 + 2444244.50);
            Jdt.sn = (int)(((jpstime.s / 86400.0 + 2444244.50) - (int)(jpstime.s / 86400.0 + 2444244.50)) * 86400.0 + 0.001);
            Jdt.ds = jpstime.ds;

            return Jdt;
        }

        /// <summary>
        /// JD时间到本地时间的转换
        /// </summary>
        /// <param name="pjd">JD时间</param>
        /// <returns>UTC时间</returns>
        public static UTCtime JDTime2CMTime(JDtime pjd)
        {
            UTCtime utc = new UTCtime();

            double d = pjd.N + pjd.sn / 86400.0 + pjd.ds / 86400.0;

            int Year, Month;

            // Adding 0.5 moves from the noon-based day to a midnight-based one, and Year holds a
            // day count here rather than a year. Example: d=2451545.0 gives c=2453082, e=6715 and
            // g=14, so D=1, M=1, Y=2000, with a 0.5 day fraction, which is 12:00.
            int temp_d = (int)(d + 0.5);
            int temp_c = temp_d + 1537;
            int temp_e = (int)((temp_c - 122.1) / 365.25);
            Year = (int)(365.25 * temp_e);
            int temp_g = (int)((temp_c - Year) / 30.6001);
            double temp_dd = temp_c - Year - (int)(30.6001 * temp_g) + (d + 0.5) - (int)(d + 0.5);
            utc.D = (int)temp_dd;
            utc.M = temp_g - 1 - 12 * (int)(temp_g / 14);
            utc.Y = temp_e - 4715 - (int)((7 + utc.M) / 10.0);

            temp_dd -= (int)temp_dd;
            // The 1e-6 nudges stop a fraction such as 0.4999999 from truncating a whole hour or
            // minute short.
            temp_dd += 1e-6;
            utc.H = (int)(temp_dd * 24);
            temp_dd = temp_dd * 24 - (long)(temp_dd * 24);
            temp_dd += +1e-6;
            utc.Min = (int)(temp_dd * 60);
            temp_dd = temp_dd * 60 - (int)(temp_dd * 60);
            // Seconds are taken from sn and ds directly, not from the day fraction.
            utc.s = (float)(pjd.sn % 60) + pjd.ds;

            return utc;
        }

        #endregion

        #region 数据定义

        /// <summary>
        /// GPS周时
        /// </summary>
        public struct GPStime
        {
            public int wn;
            public double s;
            public double ds;
        }

        /// <summary>
        /// 儒略日时
        /// </summary>
        public struct JDtime
        {
            public int N;
            public double sn;		//每日秒数 
            public double ds;
        }

        /// <summary>
        /// UTC时
        /// </summary>
        public struct UTCtime
        {
            public double Y, M, D, H, Min, s;
        }

        #endregion
    }
}
