using System;

using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示静态数据信息。
    /// </summary>
    public struct Bestpos : ICloneable
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sol"></param>
        /// <param name="pt"></param>
        /// <param name="blhPos"></param>
        /// <param name="u"></param>
        /// <param name="xr"></param>
        /// <param name="yr"></param>
        /// <param name="hr"></param>
        /// <param name="id"></param>
        /// <param name="age_diff"></param>
        /// <param name="age_sol"></param>
        /// <param name="trackSv"></param>
        /// <param name="solSv"></param>
        /// <param name="o"></param>
        /// <param name="m"></param>
        /// <param name="sm"></param>
        /// <param name="ss"></param>
        public Bestpos(BestposSolutionState sol, BestposPositionType pt, BLH blhPos, double u, double xr, double yr, double hr, string id, int age_diff, int age_sol, int trackSv, int solSv, int o, int m, SingleUseMask sm, byte ss)
        {
            // Arguments map one to one onto the fields in declaration order. Clone passes them in
            // this same order, so adding or reordering a parameter means changing Clone as well.
            Solution = sol;
            PosType = pt;
            Blh = blhPos;
            undulation = u;
            XRms = xr;
            YRms = yr;
            HRms = hr;
            BaseID = id;
            Differential_age = age_diff;
            Solution_age = age_sol;
            TrackedSatellite = trackSv;
            SolutionUsedSatellite = solSv;
            obs = o;
            multi = m;
            singleMask = sm;
            SatelliteStatus = ss;
        }

        /// <summary>
        /// 卫星的解状态。
        /// </summary>
        public BestposSolutionState Solution;

        /// <summary>
        /// 卫星的定位类型。
        /// </summary>
        public BestposPositionType PosType;

        /// <summary>
        /// 大地经度，单位：弧度；纬度；单位：弧度；大地高，单位：米。
        /// </summary>
        public BLH Blh;

        /// <summary>
        /// 大地水准面高。
        /// </summary>
        public double undulation;

        /// <summary>
        /// 在大地坐标系统中，大地经度的中误差。
        /// </summary>
        public double XRms;

        /// <summary>
        /// 在大地坐标系统中，大地高的中误差。
        /// </summary>
        public double YRms;

        /// <summary>
        /// 在大地坐标系统中，大地纬度的中误差。
        /// </summary>
        public double HRms;

        /// <summary>
        /// 基站 ID。
        /// </summary>
        public string BaseID;

        /// <summary>
        /// 差分延时。
        /// </summary>
        public int Differential_age;

        /// <summary>
        /// 解延时。
        /// </summary>
        public int Solution_age;

        /// <summary>
        /// 追踪到的卫星个数。
        /// </summary>
        public int TrackedSatellite;

        /// <summary>
        /// 当前的解所用的卫星个数。
        /// </summary>
        public int SolutionUsedSatellite;

        /// <summary>
        /// GPS点数
        /// </summary>
        public int obs;

        /// <summary>
        /// 多路径
        /// </summary>
        public int multi;

        /// <summary>
        /// 是否可用标志
        /// </summary>
        public SingleUseMask singleMask;

        /// <summary>
        /// 高度角截止角
        /// </summary>
        public byte SatelliteStatus;

        #region ICloneable 成员

        /// <summary>
        /// 创建当前实例的副本。
        /// </summary>
        /// <returns>一个 Bestpos 实例的副本。</returns>
        public object Clone()
        {
            // Passes every field back through the constructor, so the result matches an ordinary
            // struct copy. BaseID refers to the same string, which neither copy can change in
            // place. The result is boxed as object, so callers must cast it back to Bestpos.
            return new Bestpos(this.Solution,
                this.PosType,
                this.Blh,
                this.undulation,
                this.XRms,
                this.YRms,
                this.HRms,
                this.BaseID,
                this.Differential_age,
                this.Solution_age,
                this.TrackedSatellite,
                this.SolutionUsedSatellite,
                this.obs,
                this.multi,
                this.singleMask,
                this.SatelliteStatus);
        }

        #endregion
    }
}
