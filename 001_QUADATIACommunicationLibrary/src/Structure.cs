using System;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
   /// <summary>
   /// GPS实时数据
   /// </summary>
    public class GpsPoint : System.ICloneable
    {
        /// <summary>
        /// WGS84大地坐标
        /// </summary>
        public BLH Blh84;
        /// <summary>
        /// 差分数据龄期
        /// </summary>
        public double log;
        /// <summary>
        /// 高程异常
        /// </summary>
        public double undulation;
        /// <summary>
        /// 跟踪卫星个数
        /// </summary>
        public int[] TrackNum=new int[2];
        /// <summary>
        /// 参与解算卫星个数
        /// </summary>
        public int[] SolutionUsedNum=new int[2];
        /// <summary>
        /// 公共卫星个数
        /// </summary>
        public int SharedNum;
        /// <summary>
        /// x方向中误差
        /// </summary>
        private double m_dXRms;
        /// <summary>
        /// y方向中误差
        /// </summary>
        private double m_dYRms;
        /// <summary>
        /// 高程方向中误差
        /// </summary>
        private double m_dHRms;
        /// <summary>
        /// 点类源
        /// </summary>
        public GpsPositionType PositionType = GpsPositionType.Unknown;
        /// <summary>
        /// 参考站ID
        /// </summary>
        public string ReferenceStationID=string.Empty;
        /// <summary>
        /// 质量因子
        /// </summary>
        public byte[] Reserve = new byte[4];
        /// <summary>
        /// 是否正在使用GLONASS
        /// </summary>
        public bool UseGlonass;
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsVerified;
        /// <summary>
        /// 水平中误差
        /// </summary>
        public double HorizontalRms
        {
            get
            {
                // Combines X and Y into one horizontal figure. For example, XRms 0.03 and YRms
                // 0.04 give 0.05. Both values are read through their getters, so any scaling
                // applies before they are combined.
                return Math.Sqrt(XRms * XRms + YRms * YRms);
            }
        }
        /// <summary>
        /// x方向中误差
        /// </summary>
        public double XRms
        {
            get
            {
                // When CommLibGlobal.FakeRMS is set and the fix is Fixed, the stored value is
                // multiplied by CommLibGlobal.cx on read. The setter always stores the value as
                // given. For example, a stored 0.02 with cx 0.5 reads as 0.01.
                if (CommLibGlobal.FakeRMS && this.PositionType == GpsPositionType.Fixed)
                    return m_dXRms * CommLibGlobal.cx;
                else
                    return m_dXRms;
            }
            set
            {
                m_dXRms = value;
            }
        }
        /// <summary>
        /// y方向中误差
        /// </summary>
        public double YRms
        {
            get
            {
                // Same rule as XRms, using CommLibGlobal.cy.
                if (CommLibGlobal.FakeRMS && this.PositionType == GpsPositionType.Fixed)
                    return m_dYRms * CommLibGlobal.cy;
                else
                    return m_dYRms;
            }
            set
            {
                m_dYRms = value;
            }
        }
        /// <summary>
        /// 高程方向中误差
        /// </summary>
        public double HRms
        {
            get
            {
                // Same rule as XRms, using CommLibGlobal.ch.
                if (CommLibGlobal.FakeRMS && this.PositionType == GpsPositionType.Fixed)
                    return m_dHRms * CommLibGlobal.ch;
                else
                    return m_dHRms;
            }
            set
            {
                m_dHRms = value;
            }
        }

        public object Clone()
        {
            GpsPoint o = new GpsPoint();
            o.Blh84 = this.Blh84;
            // RMS values are copied from the stored fields, so the clone scales them the same way
            // on read.
            o.m_dXRms = this.m_dXRms;
            o.m_dYRms = this.m_dYRms;
            o.m_dHRms = this.m_dHRms;
            o.log = this.log;
            o.PositionType = this.PositionType;
            o.ReferenceStationID = this.ReferenceStationID;
            // Reserve is an array, so the clone shares it with the original, and byte changes show
            // in both.
            o.Reserve = this.Reserve;
            o.SharedNum = this.SharedNum;
            // The count arrays are copied element by element, so the clone keeps its own arrays.
            o.SolutionUsedNum[0] = this.SolutionUsedNum[0];
            o.SolutionUsedNum[1] = this.SolutionUsedNum[1];
            o.TrackNum[0] = this.TrackNum[0];
            o.TrackNum[1] = this.TrackNum[1];
            o.undulation = this.undulation;
            o.UseGlonass = this.UseGlonass;
            o.IsVerified = this.IsVerified;
            return o;
        }
    }
    /// <summary>
    /// 基准站实时数据
    /// </summary>
    public class BasePoint
    {
        /// <summary>
        /// 有效性
        /// </summary>
        public bool valid;
        /// <summary>
        /// 地心坐标
        /// </summary>
        public XYZ posXYZ=new XYZ();
        /// <summary>
        /// 大地坐标
        /// </summary>
        public BLH posBLH = new BLH();
        /// <summary>
        /// 是否是大地坐标
        /// </summary>
        public bool IsBLH;
        /// <summary>
        /// 基站ID号
        /// </summary>
        public char[] ID = new char[5];
        /// <summary>
        /// 差分解输出类型
        /// </summary>
        public RefType BaseType;
    }
    /// <summary>
    /// 卫星实时数据
    /// </summary>
    public class satellite : System.IComparable, System.ICloneable
    {
        /// <summary>
        /// 卫星发射伪随机码
        /// </summary>
        public int Prn;//卫星PRN码
        /// <summary>
        /// 高度
        /// </summary>
        public int Elevation;//卫星仰角
        /// <summary>
        /// 方位角
        /// </summary>
        public int Azimuth;//卫星方位角
        /// <summary>
        /// L1波段上的信噪比
        /// </summary>
        public int SignalToNoiseL1;//L1信噪比
        /// <summary>
        /// L2波段上的信噪比
        /// </summary>
        public int SignalToNoiseL2;//L2信噪比
        /// <summary>
        /// 卫星跟踪状态
        /// </summary>
        public SatelliteTrackStatus Status;
        /// <summary>
        /// 比较器
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Orders by Prn only; for example, Prn 3 sorts before Prn 12.
            if (obj is satellite)
            {
                satellite sats = obj as satellite;
                return this.Prn.CompareTo(sats.Prn);
            }
            // Any other object, including null, compares as greater than this one.
            return -1;
        }
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public satellite()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="P">Prn</param>
        /// <param name="A">Azimuth</param>
        /// <param name="E">Elevation</param>
        /// <param name="snL1">SignalToNoiseL1</param>
        /// <param name="snL2">SignalToNoiseL2</param>
        public satellite(int P, int A, int E, int snL1, int snL2)
        {
            // The parameter order is Prn, Azimuth, Elevation, with azimuth before elevation.
            this.Prn = P;
            this.Azimuth = A;
            this.Elevation = E;
            this.SignalToNoiseL1 = snL1;
            this.SignalToNoiseL2 = snL2;
        }
        /// <summary>
        /// 字符串化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each value is turned into a string first, so only the width part of each placeholder
            // applies. Prn 5 prints as " 5" and Azimuth 7 as "007".
            return string.Format("PRNNum: {0,2:00}    Ele: {1,2:00}    Azi: {2,3:000}    S/N: {3,2:00}    S/N: {4,2:00}",
                Prn.ToString("#0"), Elevation.ToString("00"),Azimuth.ToString("000"),
                SignalToNoiseL1.ToString("00"),SignalToNoiseL2.ToString("00"));
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            satellite sat = new satellite(this.Prn, this.Azimuth, this.Elevation,
                this.SignalToNoiseL1, this.SignalToNoiseL2);
            sat.Status = this.Status;
            return sat;
        }
    }
    /// <summary>
    /// 速度
    /// </summary>
    public class velocity : System.ICloneable
    {
        /// <summary>
        /// 真北方向
        /// </summary>
        public double dAziTrueNorth;
        /// <summary>
        /// 磁北方向
        /// </summary>
        public double dAziMagneticNorth;
        /// <summary>
        /// 垂直速度
        /// </summary>
        public double dVel;
        /// <summary>
        /// 构造函数
        /// </summary>
        public velocity() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aNorth">真北方向</param>
        /// <param name="aMagnetic">磁北方向</param>
        /// <param name="v">垂直速度</param>
        public velocity(double aNorth, double aMagnetic, double v)
        {
            this.dAziTrueNorth = aNorth;
            this.dAziMagneticNorth = aMagnetic;
            this.dVel = v;
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            velocity v = new velocity(this.dAziTrueNorth, this.dAziMagneticNorth, this.dVel);
            return v;
        }
    }
    /// <summary>
    /// GST
    /// </summary>
    public struct GST
    {
        public double utc;
        public double xrms;
        public double yrms;
        public double hrms;
        /// <summary>
        /// The arguments are UTC, then X, Y and height RMS, in that order.
        /// </summary>
        public GST(double u, double dx, double dy, double dh)
        {
            this.utc = u;
            this.xrms = dx;
            this.yrms = dy;
            this.hrms = dh;
        }
    }
    /// <summary>
    /// 星历精度因子
    /// </summary>
    public struct Dop
    {
        /// <summary>
        /// 位置精度因子
        /// </summary>
        public double PDop;
        /// <summary>
        /// 水平位置精度因子
        /// </summary>
        public double HDop;
        /// <summary>
        /// 垂直位置精度因子
        /// </summary>
        public double VDop;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p">位置精度因子</param>
        /// <param name="h">水平位置精度因子</param>
        /// <param name="v">垂直位置精度因子</param>
        public Dop(double p, double h, double v)
        {
            this.PDop = p;
            this.HDop = h;
            this.VDop = v;
        }
    }
    /// <summary>
    /// 板卡信息
    /// </summary>
    public class GpsInformation : System.ICloneable
    {
        /// <summary>
        /// 输入差分类型
        /// </summary>
        public RefType InType = RefType.CMR;
        /// <summary>
        /// 输出差分类型
        /// </summary>
        public RefType OutType = RefType.CMR;
        /// <summary>
        /// 差分波特率
        /// </summary>
        public ulong DiffBaudrate = 19200;
        /// <summary>
        /// 截止高
        /// </summary>
        public int Ecutoff;
        /// <summary>
        /// 固件版本
        /// </summary>
        public string Firmware = string.Empty;
        /// <summary>
        /// 序列号
        /// </summary>
        public string SN = string.Empty;
        /// <summary>
        /// 是否使用GPS
        /// </summary>
        public bool Gps = true;
        /// <summary>
        /// 是否使用GLONASS
        /// </summary>
        public bool Glonass;
        /// <summary>
        /// 是否使用SBAS
        /// </summary>
        public bool Sbas;
        /// <summary>
        /// 是否能作为参考站
        /// </summary>
        public bool CanBeBase = true;
        /// <summary>
        /// 是否能作为流动站
        /// </summary>
        public bool CanBeRover = true;
        public object Clone()
        {
            GpsInformation o = new GpsInformation();
            // Strings are shared between original and clone, which is enough because .NET strings
            // cannot be modified.
            o.InType = this.InType;
            o.OutType = this.OutType;
            o.DiffBaudrate = this.DiffBaudrate;
            o.Ecutoff = this.Ecutoff;
            o.Firmware = this.Firmware;
            o.SN = this.SN;
            o.Glonass = this.Glonass;
            o.Sbas = this.Sbas;
            o.Gps = this.Gps;
            o.CanBeRover = this.CanBeRover;
            o.CanBeBase = this.CanBeBase;
            return o;
        }
    }
    /// <summary>
    /// 请求后处理数据的数据结构体
    /// </summary>
    public class RequestLog
    {
        /// <summary>
        /// 请求后处理类型
        /// </summary>
        public LogType LT = LogType.interval;
        /// <summary>
        /// 后处理数据类型
        /// </summary>
        public LogData RT;
        /// <summary>
        /// 间隔n秒
        /// </summary>
        public int nInt = 1;
        public bool Hold;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rt">后处理数据类型</param>
        /// <param name="lt">请求类型</param>
        /// <param name="n">间隔时间</param>
        /// <param name="hold">时间矢记标志</param>
        public RequestLog(LogData rt, LogType lt, int n = 1, bool hold = false)
        {
            this.RT = rt;
            this.LT = lt;
            this.nInt = n;
            this.Hold = hold;
        }
    }
}
