/*
 * Holds the receiver's live data streams (track status, velocity, satellite visibility, best
 * position and board version) on top of the GpsData base. Each stream is wrapped in a RealTimeData
 * holder that has its own timeout and a GetNew flag, and Reset clears the base state and then
 * clears only some of those flags.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示 <see cref="GpsData"/> 实体类，并扩展了部分数据。
    /// </summary>
    public class NovAtelData : GpsData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NovAtelData()
        {
            this.TrackSts = new RealTimeData<TrackStatusCollection>();
            this.Velocity = new RealTimeData<velocity>();
            this.Satvis = new RealTimeData<SatVis>();
            this.Bestpos = new RealTimeData<Bestpos>();
            this.OemInfo = new RealTimeData<OemVersion>();
            // Track status, velocity and visibility get timeouts of 5, 2 and 60; Bestpos and
            // OemInfo keep RealTimeData's default.
            this.TrackSts.TimeOut = 5;
            this.Velocity.TimeOut = 2;
            this.Satvis.TimeOut = 60;
        }

        /// <summary>
        /// 卫星状态。
        /// </summary>
        public RealTimeData<TrackStatusCollection> TrackSts;

        /// <summary>
        /// 有效卫星数据。
        /// </summary>
        public RealTimeData<SatVis> Satvis;

        /// <summary>
        /// 静态数据
        /// </summary>
        public RealTimeData<Bestpos> Bestpos;

        /// <summary>
        /// 板卡版本数据
        /// </summary>
        public RealTimeData<OemVersion> OemInfo;

        /// <summary>
        /// 重置。
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Bestpos.GetNew and OemInfo.GetNew are not cleared here, so they keep their last
            // value across a Reset.
            this.Velocity.GetNew = this.TrackSts.GetNew = this.Satvis.GetNew = false;
        }
    }
}
