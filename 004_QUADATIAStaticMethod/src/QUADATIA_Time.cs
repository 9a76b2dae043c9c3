using System;

namespace QUADATIA
{
    /// <summary>
    /// 手簿系统时间
    /// The clock set here is the handheld's; off the device the machine's clock is not the
    /// program's to change, so nothing is set.
    /// </summary>
    public static class QUADATIA_Time
    {
        /// <summary>
        /// 用UTC时间设置系统时间
        /// </summary>
        public static bool SetSystemTime(DateTime utc)
        {
            return false;
        }
    }
}
