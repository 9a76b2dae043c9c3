/*
 * Declares the enumerations shared by the receiver protocols and the user interface. Many types
 * give several names to one value, so different screens can use their own wording. The first names
 * fix the integer values, which are sent to or read from the receiver and used as list indices, so
 * their order must stay as it is. Because aliases share a value, ToString on such a value may
 * return any of its names.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 差分数据格式(ProtocolNovatel以整数下标使用,顺序不可改)
    /// </summary>
    public enum RefType
    {
        /// <summary>
        /// CMR is 0, RTCA 1, RTCM23 2, RTCM30 3 and NovAtel 4; ProtocolDallaRia.GetGPSSetting casts
        /// the receiver's integer straight to this type.
        /// </summary>
        CMR,
        RTCA,
        RTCM23,
        RTCM30,
        NovAtel,
        // 界面使用的别名
        RD = RTCM30,
        BJZhong = CMR, CGCS2000 = RTCA, GPS84 = RTCM23, WGS84 = RTCM30, OSGB36 = NovAtel,
        // Magellan板卡的缺省格式
        MgnCMR = CMR, RefType_MGD = CMR
    }


    /// <summary>
    /// 数据输出方式
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// once is 0 through cancel at 3; every alias below maps onto these four.
        /// </summary>
        once,
        onchanged,
        interval,
        cancel,
        // 界面使用的别名:只输出一次、变化时输出、按间隔输出、停止输出
        Once = once, OneTime = once,
        OnChanged = onchanged, Onchanged = onchanged, OnChange = onchanged, OnNew = onchanged, UnRegular = onchanged,
        OnTime = interval, ONTIME = interval, eOntime = interval, eOntimeAperiod = interval, RELATIVE_TIME = interval,
        ASYNC_TIME = interval, RunTime = interval, Auto = interval, Hold = interval, Mix = interval, Static = interval,
        ForeAndAftPosition = interval, ForeReference = interval, AddList = interval, TransAndReceiver = interval,
        OnTerminateByMessage = interval, OnTerminateByTime = interval,
        /// <summary>
        /// RemoveList is the only alias for cancel.
        /// </summary>
        RemoveList = cancel
    }

    /// <summary>
    /// 请求的数据
    /// </summary>
    public enum LogData
    {
        /// <summary>
        /// Location is 0 through BaseLocation at 4; None through Speed then take 5 to 14 in order,
        /// and all the aliases reuse 0 to 4.
        /// </summary>
        Location,
        Time,
        Dop,
        Ephemeris,
        BaseLocation,
        // 板卡协议不输出的数据:MixLog不处理
        None, Battery, MemorySpace, Version, Setting, Parameters, Mangnetic, Imt, Heading, Speed,
        // 界面使用的别名
        Position = Location, PositionData = Location, PositionLog = Location, GpsPosition = Location,
        RtkPosition = Location, HighPrecisePosition = Location, BESTPOS = Location, BESTPOSB = Location,
        GGA = Location, Gga = Location, GPGGA = Location, PVT = Location, BestNav = Location, Navigation = Location,
        Navi = Location, Rover = Location, Status = Location, StatusLog = Location, RTKSTATUS = Location,
        RTKSTATUSB = Location, RTCM32 = Location, NAVSAT = Location,
        TimeLog = Time, TIMEB = Time, Epoch = Time,
        Pdop = Dop, PdopLog = Dop, SatUsed = Dop,
        EphemerisLog = Ephemeris, Satellite = Ephemeris, SatVis = Ephemeris, SatsVis = Ephemeris,
        SatsInView = Ephemeris, GPGSV = Ephemeris, TrackSat = Ephemeris, TrackInfo = Ephemeris,
        Range = Ephemeris, Observation = Ephemeris, MeasurementData = Ephemeris,
        BasePos = BaseLocation, BASEPOSB = BaseLocation, Base = BaseLocation, Reference = BaseLocation,
        ReferenceData = BaseLocation, BackupStation = BaseLocation, RTCM1033 = BaseLocation
    }

    /// <summary>
    /// 外输NMEA数据类型
    /// </summary>
    public enum LogDataType
    {
        /// <summary>
        /// Clear is 0; the sentence types GGA to ZDA take 1 to 6.
        /// </summary>
        Clear,
        GGA,
        GST,
        GSV,
        RMC,
        VTG,
        ZDA
    }

    /// <summary>
    /// 基准站类型
    /// </summary>
    public enum BaseType
    {
        /// <summary>
        /// ProtocolDallaRia.GetGPSSetting casts the receiver's integer to this type, so RTK, RTD
        /// and RT20 must stay 0, 1 and 2.
        /// </summary>
        RTK,
        RTD,
        RT20,
        // 界面按列表下标(0-2)取值的别名;流动站的"普通"类型
        StationToRover = RTK, NetSatelliteType = RTD, TriStationType = RT20,
        Point = RTK, Line = RTD, Temp = RT20,
        RemoteStaion = RTK, Staion = RTD, MovingStation = RT20,
        /// <summary>
        /// Normal and None both equal RTK, so a rover with no base type stores 0.
        /// </summary>
        Normal = RTK, None = RTK
    }

    /// <summary>
    /// 卫星系统
    /// </summary>
    public enum SvType
    {
        GPS,
        GLONASS,
        SBAS
    }

    /// <summary>
    /// TRACKSTAT通道跟踪状态字(原样保存)
    /// </summary>
    public enum TrackLockStatus
    {
    }

    /// <summary>
    /// NovAtel BESTPOS 解的状态(NovAtel公布的数值)
    /// </summary>
    public enum BestposSolutionState
    {
        /// <summary>
        /// Values are set explicitly, so an integer casts straight to the matching name.
        /// </summary>
        SOL_COMPUTED = 0,
        INSUFFICIENT_OBS = 1,
        NO_CONVERGENCE = 2,
        SINGULARITY = 3,
        COV_TRACE = 4,
        TEST_DIST = 5,
        COLD_START = 6,
        V_H_LIMIT = 7,
        VARIANCE = 8,
        RESIDUALS = 9,
        DELTA_POS = 10,
        NEGATIVE_VAR = 11
    }

    /// <summary>
    /// NovAtel BESTPOS 位置类型(NovAtel公布的数值)
    /// </summary>
    public enum BestposPositionType
    {
        NONE = 0,
        FIXEDPOS = 1,
        FIXEDHEIGHT = 2,
        /// <summary>
        /// Values are not contiguous; an integer outside this list still casts to the type but has
        /// no name, and ToString prints the number.
        /// </summary>
        SINGLE = 16,
        PSRDIFF = 17,
        WAAS = 18,
        PROPAGATED = 19,
        OMNISTAR = 20,
        L1_FLOAT = 32,
        IONOFREE_FLOAT = 33,
        NARROW_FLOAT = 34,
        L1_INT = 48,
        WIDE_INT = 49,
        NARROW_INT = 50,
        RTK_DIRECT_INS = 51,
        INS = 52,
        INS_PSRSP = 53,
        INS_PSRDIFF = 54,
        CDGPS = 66
    }

    /// <summary>
    /// BESTPOS 单频使用掩码(原样保存)
    /// </summary>
    public enum SingleUseMask
    {
    }

    /// <summary>
    /// 卫星跟踪状态
    /// </summary>
    public enum SatelliteTrackStatus
    {
    }

    /// <summary>
    /// 接收机主板类型
    /// </summary>
    public enum GPSBordType
    {
        /// <summary>
        /// GetSetting casts the first field of the GT reply to this type: 0 NovAtel, 1 Trimble, 2
        /// MB500, 3 Java.
        /// </summary>
        NovAtel,
        Trimble,
        MB500,
        Java
    }

    /// <summary>
    /// 工作模式
    /// </summary>
    public enum WorkMode
    {
        /// <summary>
        /// GetSetting casts to this type, so BaseStation, RoverStation and Static stay 0, 1 and 2;
        /// RTK here is a rover alias, unlike BaseType.RTK.
        /// </summary>
        BaseStation,
        RoverStation,
        Static,
        Base = BaseStation, BASE = BaseStation,
        Rover = RoverStation, Move = RoverStation, Normal = RoverStation, RTK = RoverStation,
        STATIC = Static
    }

    /// <summary>
    /// 数据链
    /// </summary>
    public enum DataLinKMode
    {
        /// <summary>
        /// InnerUHF to RadioStationRelay are 0 to 3, the values the GT reply carries; the aliases
        /// share them.
        /// </summary>
        InnerUHF,
        OuterDataLink,
        Net,
        RadioStationRelay,
        // 数据链界面以下标(0-3)存取:0电台,1 GSM/GPRS网络,2静态网络,3对讲机中继/3G/数字电台
        Radio = InnerUHF, RadioSatuion = InnerUHF, Cooperation_1 = InnerUHF,
        Wireless = OuterDataLink, Gprs = OuterDataLink, GSM_GPRS_CDMA_WCDMA = OuterDataLink,
        FourGnetwork = OuterDataLink, OEM = OuterDataLink,
        Self_Defined_Net = Net, Reg = Net,
        GPRS_3G = RadioStationRelay, GSMRadio = RadioStationRelay, Base = RadioStationRelay, ZUPT = RadioStationRelay
    }

    /// <summary>
    /// iRTK配置文件中的接收机工作模式(按字节存储)
    /// </summary>
    public enum RTKReceverMode
    {
        /// <summary>
        /// Base is 0 through CORS at 3, one byte each in the configuration file.
        /// </summary>
        Base,
        Rover,
        Static,
        CORS
    }

    /// <summary>
    /// NovAtel常用指令(控制台的指令表按此顺序)
    /// </summary>
    public enum NovatelEnum
    {
        /// <summary>
        /// Unlogall is 0 through LogRMC at 4; TrimbleEnum repeats the same order, so one index
        /// picks the matching command on either board.
        /// </summary>
        Unlogall,
        LogGGA,
        LogVTG,
        LogZDA,
        LogRMC
    }

    /// <summary>
    /// Trimble常用指令(控制台的指令表按此顺序)
    /// </summary>
    public enum TrimbleEnum
    {
        Unlogall,
        LogGGA,
        LogVTG,
        LogZDA,
        LogRMC
    }

    /// <summary>
    /// 语音类型
    /// </summary>
    public enum IRTKVoiceType
    {
        /// <summary>
        /// Chinese is 0, the value GetIRTKSetting casts from field 0 of the GI reply.
        /// </summary>
        Chinese
    }

    /// <summary>
    /// 全站仪观测数据状态
    /// </summary>
    public enum TSObsdataType
    {
        Valid,
        Invalid,
        Demo
    }

    /// <summary>
    /// 全站仪观测模式
    /// </summary>
    public enum TSObserveMode
    {
        Single,
        Track,
        Continue
    }

    /// <summary>
    /// 加密方式
    /// </summary>
    public enum EncryptMode
    {
        Gps,
        HandledPC,
        HandledPC_TimeLimited
    }

    /// <summary>
    /// 串口实现类型
    /// </summary>
    public enum SerialPortType
    {
        System,
        SDK,
        SDK2,
        OpenNetCF,
        COMPlus
    }
}
