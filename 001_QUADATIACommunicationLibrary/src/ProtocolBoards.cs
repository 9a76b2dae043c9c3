/*
 * Protocol classes for three boards that output NMEA. Each passes a data object and the channel to
 * ProtocolGps and adds no parsing of its own; Trimble gets a TrimbleData, the other two a plain
 * GpsData.
 */
using System.IO.Ports;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 天宝板卡:输出NMEA
    /// </summary>
    public class ProtocolTrimble : ProtocolGps
    {
        public ProtocolTrimble(ICommunication comm)
            : base(new TrimbleData(), comm)
        {
        }
    }

    /// <summary>
    /// CSI板卡:输出NMEA
    /// </summary>
    public class ProtocolCSI : ProtocolGps
    {
        public ProtocolCSI(ICommunication comm)
            : base(new GpsData(), comm)
        {
        }

        /// <summary>
        /// Lets the caller share an existing data object instead of a fresh one.
        /// </summary>
        public ProtocolCSI(GpsData msg, ICommunication comm)
            : base(msg, comm)
        {
        }

        public ProtocolCSI(GpsData msg, SerialPort comm)
            : base(msg, comm)
        {
        }
    }

    /// <summary>
    /// CMC板卡:输出NMEA
    /// </summary>
    public class ProtocolCMC : ProtocolGps
    {
        public ProtocolCMC(ICommunication comm)
            : base(new GpsData(), comm)
        {
        }
    }
}
