using System.Collections.Generic;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 卫星的观测状态。
    /// </summary>
    public struct TrackStatus
    {
        /// <summary>
        /// 卫星PRN。
        /// </summary>
        public int Prn;

        /// <summary>
        /// L1载波信噪比。
        /// </summary>
        public double L1Snr;

        /// <summary>
        /// L2载波信噪比。
        /// </summary>
        public double L2Snr;

        /// <summary>
        /// 卫星类别。
        /// </summary>
        public SvType svType;

        /// <summary>
        /// L1载波锁定状态。
        /// </summary>
        public TrackLockStatus L1LockStatus;

        /// <summary>
        /// L2载波锁定状态。
        /// </summary>
        public TrackLockStatus L2LockStatus;

        /// <summary>
        /// 获取真实的PRN序号。
        /// </summary>
        public int PrnReal
        {
            get
            {
                // Maps the receiver's numbering to the per-system PRN, e.g. a GLONASS Prn of 38
                // gives 1 and an SBAS Prn of 120 gives 1. Keep these offsets equal to
                // SatVisItem.PrnReal.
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

        /// <summary>
        /// 获取或设置状态信息。
        /// </summary>
        /// <returns>状态字符串。</returns>
        public override string ToString()
        {
            // Uses the raw Prn, not PrnReal, and the L2 SNR, e.g. Prn 5 with L2Snr 42.5 gives
            // "5;42.5" where the culture uses a dot as decimal separator.
            return Prn.ToString() + ";" + L2Snr.ToString();
        }
    }

    /// <summary>
    /// 表示所有卫星的观测状态列表。
    /// </summary>
    public class TrackStatusCollection : List<TrackStatus>
    {
        /// <summary>
        /// 初始化 <see cref="TrackStatusCollection"/> 类实例。
        /// </summary>
        public TrackStatusCollection()
            : base()
        { }
    }
}
