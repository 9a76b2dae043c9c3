using System.Collections.Generic;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示一条卫星数据。
    /// </summary>
    public class SatVis
    {
        /// <summary>
        /// 重置SatVisItem数据
        /// </summary>
        public void ResetData()
        {
            // Empties all three lists in place, so code holding references to them sees the
            // cleared lists rather than new ones.
            GpsItems.Clear();
            GlonassItems.Clear();
            SbasItems.Clear();
        }
        /// <summary>
        /// GPS卫星数据
        /// </summary>
        public List<SatVisItem> GpsItems = new List<SatVisItem>();
        /// <summary>
        /// GLONASS卫星数据
        /// </summary>
        public List<SatVisItem> GlonassItems = new List<SatVisItem>();
        /// <summary>
        /// SBAS卫星数据
        /// </summary>
        public List<SatVisItem> SbasItems = new List<SatVisItem>();
    }

    /// <summary>
    /// 表示一条卫星数据。
    /// </summary>
    public struct SatVisItem
    {
        /// <summary>
        /// 卫星类别。
        /// </summary>
        public SvType svType;

        /// <summary>
        /// 信号PRN
        /// </summary>
        public int Prn;

        /// <summary>
        /// 方位角
        /// </summary>
        public double Azimuth;

        /// <summary>
        /// 高度角
        /// </summary>
        public double Elevation;

        /// <summary>
        /// 3维PDOP
        /// </summary>
        public double TDop;

        /// <summary>
        /// 平面方向PDOP
        /// </summary>
        public double ADop;

        /// <summary>
        /// 获取真实的PRN序号。
        /// </summary>
        public int PrnReal
        {
            get
            {
                // Same offsets as TrackStatus.PrnReal, e.g. GLONASS 45 gives 8 and SBAS 131 gives
                // 12; GPS and unknown types return Prn unchanged.
                switch (svType)
                {
                    case SvType.GPS:
                        return Prn;
                    case SvType.GLONASS:
                        return (Prn - 37);
                    case SvType.SBAS:
                        return (Prn - 119);
                    default:
                        return Prn;
                }
            }
        }
    }
}
