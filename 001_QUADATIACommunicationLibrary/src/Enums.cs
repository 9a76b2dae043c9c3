namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 差分数据格式(ProtocolNovatel以整数下标使用,顺序不可改)
    /// </summary>
    public enum RefType
    {
        CMR,
        RTCA,
        RTCM23,
        RTCM30,
        NovAtel
    }


    /// <summary>
    /// 数据输出方式
    /// </summary>
    public enum LogType
    {
        once,
        onchanged,
        interval,
        cancel
    }

    /// <summary>
    /// 请求的数据
    /// </summary>
    public enum LogData
    {
        Location,
        Time,
        Dop,
        Ephemeris,
        BaseLocation
    }

    /// <summary>
    /// 外输NMEA数据类型
    /// </summary>
    public enum LogDataType
    {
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
        RTK,
        RTD,
        RT20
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
        BaseStation,
        RoverStation
    }

    /// <summary>
    /// 数据链
    /// </summary>
    public enum DataLinKMode
    {
        InnerUHF,
        OuterDataLink
    }

    /// <summary>
    /// 语音类型
    /// </summary>
    public enum IRTKVoiceType
    {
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
