/*
 * Bundles the end and acceptance rules for averaged point collection; each limit has an Is* switch
 * paired with its threshold, and all switches start off.
 */
using System;
using QUADATIA;

namespace ElviTor
{
    /// <summary>
    /// 平滑采集的条件（Document.SurveySet.AverageLimit）：达到次数、每个历元的最差解状态、
    /// RMS 限差，以及平滑方法。新建的条件不设任何限制，由用户结束采集（ctlBaseLocation 借此
    /// 临时放开限制）。
    /// </summary>
    public class AverageCondition : ICloneable
    {
        /// <summary>采集满 TimeCount 个历元即结束</summary>
        public bool IsReachTime = false;
        public int TimeCount = 10;
        /// <summary>解状态差于 LowType 的历元不采用</summary>
        public bool IsEachPosType = false;
        public GpsPositionType LowType = GpsPositionType.NARROW_INT;
        /// <summary>RMS 超过 DeltaX/DeltaY/DeltaH 的历元不采用，离散度在其内即可结束</summary>
        public bool IsReachRMS = false;
        public double DeltaX = 0.03;
        public double DeltaY = 0.03;
        public double DeltaH = 0.04;
        public AverageMethod CurrentMethod = AverageMethod.Average;

        /// <summary>
        /// MemberwiseClone is enough here because every field is a bool, int, double or enum, so
        /// the copy can be edited without touching the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
