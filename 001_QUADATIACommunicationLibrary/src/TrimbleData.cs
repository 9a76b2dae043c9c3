/*
 * GPS data that never reports a base position, and whose Position getter sets m_rms_from_gst for
 * one base read unless m_bl_IsBase is set.
 */
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    public class TrimbleData : GpsData
    {
        public bool m_bl_IsBase;
        internal BLH blhFix;
        public TrimbleData()
        {
            this.m_rms_from_gst = false;
        }
        public override bool IsBasePos
        {
            get
            {
                return false;
            }
        }
        public override RealTimeData<GpsPoint> Position
        {
            get
            {
                // The flag is raised only around base.Position and then set back to false, so
                // other reads see false as the constructor leaves it.
                if (!this.m_bl_IsBase)
                {
                    this.m_rms_from_gst = true;
                }
                RealTimeData<GpsPoint> position = base.Position;
                this.m_rms_from_gst = false;
                return position;
            }
            protected set
            {
                base.Position = value;
            }
        }
    }
}
