/*
 * Holds the latest GPS values, each wrapped in a RealTimeData holder that keeps the value together
 * with a new-data flag; protocol classes fill these holders. Position can take its error estimates
 * from the GST record instead of the position record. Reset clears the new-data flags between
 * readings. MagellanData extends the set with satellite counts and fixed-base fields.
 */
using System;
using System.Collections.Generic;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// GPS实时数据
    /// </summary>
    public class GpsData : IDataType
    {
        private RealTimeData<GpsPoint> _position = new RealTimeData<GpsPoint>();

        /// <summary>
        /// 当前位置。m_rms_from_gst为真时,读取时以GST的中误差为准
        /// </summary>
        public virtual RealTimeData<GpsPoint> Position
        {
            get
            {
                // The copy happens on every read and writes into the stored point, so the GST
                // values stay in it even after the flag is cleared.
                if (m_rms_from_gst)
                {
                    _position.Data.XRms = Rms.Data.xrms;
                    _position.Data.YRms = Rms.Data.yrms;
                    _position.Data.HRms = Rms.Data.hrms;
                }
                return _position;
            }
            protected set { _position = value; }
        }

        /// <summary>
        /// 当前位置是否为基准站的已知坐标
        /// </summary>
        public virtual bool IsBasePos
        {
            // Reads through Position, so the GST substitution also runs here.
            get { return Position.Data.PositionType == GpsPositionType.Manual; }
        }

        /// <summary>
        /// 基准站位置
        /// </summary>
        public RealTimeData<BasePoint> BasePos = new RealTimeData<BasePoint>();
        /// <summary>
        /// 可见卫星,以PRN为键
        /// </summary>
        public RealTimeData<Dictionary<int, satellite>> Ephemeris = new RealTimeData<Dictionary<int, satellite>>();
        public RealTimeData<double> Pdop = new RealTimeData<double>();
        public RealTimeData<Dop> DOP = new RealTimeData<Dop>();
        public RealTimeData<GST> Rms = new RealTimeData<GST>();
        public RealTimeData<DateTime> Time = new RealTimeData<DateTime>();
        public RealTimeData<GpsInformation> GpsInformation = new RealTimeData<GpsInformation>();
        public RealTimeData<velocity> Velocity = new RealTimeData<velocity>();
        /// <summary>
        /// 流动站到基准站的基线向量(地心坐标差)
        /// </summary>
        public RealTimeData<XYZ> BaseDistance = new RealTimeData<XYZ>();
        /// <summary>
        /// 是否只把经过检验的整数解当作固定解
        /// </summary>
        public bool IsVerified;
        /// <summary>
        /// 中误差是否取自GST语句
        /// </summary>
        public bool m_rms_from_gst;

        public GpsData()
        {
            // Board information is read once on connection, so it must not expire like streamed data.
            this.GpsInformation.TimeOut = -1;
        }

        /// <summary>
        /// GpsInformation and Velocity keep their flags.
        /// </summary>
        public virtual void Reset()
        {
            // Goes through the Position getter, which also copies the GST errors when
            // m_rms_from_gst is set.
            this.Position.GetNew = false;
            this.BasePos.GetNew = false;
            this.Ephemeris.GetNew = false;
            this.Pdop.GetNew = false;
            this.DOP.GetNew = false;
            this.Rms.GetNew = false;
            this.Time.GetNew = false;
            this.BaseDistance.GetNew = false;
        }
    }

    /// <summary>
    /// Magellan(Ashtech)板卡数据
    /// </summary>
    public class MagellanData : GpsData
    {
        /// <summary>
        /// 参与解算的卫星数
        /// </summary>
        public int m_svInUsed;
        /// <summary>
        /// 共视卫星数
        /// </summary>
        public int m_svShared;
        /// <summary>
        /// BaseDistance是否来自VEC语句
        /// </summary>
        public bool m_IsVEC_Used;
        /// <summary>
        /// 是否设置了固定坐标(基准站)
        /// </summary>
        public bool m_blFixed;
        public BLH m_blhFixed = new BLH();
    }
}
