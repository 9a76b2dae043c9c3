using System.Xml.Serialization;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// QUADATIA Gps的章基站配置类
    /// </summary>
    public class BaseProperty
    {
        //---------------------common properties---------------
        /// <summary>
        /// 基站坐标
        /// </summary>
        public BLH BLH84 = new BLH();
        /// <summary>
        /// 天线高
        /// </summary>
        public double UndulationHeight = 0;
        /// <summary>
        /// 基站类型
        /// </summary>
        public BaseType BaseType;

        /// <summary>
        /// 支持转化的赋值坐标形式
        /// </summary>
        /// <param name="radian">坐标值</param>
        /// <param name="stringType">转化后的坐标字符串类型E.g.DD.MMSSSSS</param>
        /// <param name="showMark">是否在字符串后附加NSWE标志</param>
        /// <param name="isLat">是否为纬度</param>
        /// <returns></returns>
        public static string RadianToString(double radian, Dms.StringType stringType, bool showMark, bool isLat)
        {
            // The conversion goes through Dms, so the output follows the chosen Dms.StringType.
            // isLat tells Dms whether the value is a latitude.
            Dms o = new Dms();
            o.Radian = radian;
            return o.ToString(stringType, showMark, isLat);
        }
        //-------------------NR902-----------------
        /// <summary>
        /// 截断高度
        /// </summary>
        public int ecutoff = 10;
        /// <summary>
        /// 是否使用GLONASS
        /// </summary>
        public bool IsUsingGlonassRef = true;
        /// <summary>
        /// 查分延迟时间
        /// </summary>
        public int rtksventries = 12;
        /// <summary>
        /// 基站输出波特率
        /// </summary>
        public int RefCommBaudRate = 19200;
        /// <summary>
        /// 基站输出类型
        /// </summary>
        public RefType RefType_Out = RefType.CMR;
        /// <summary>
        /// Default base station ID; RoverProperty defaults to "RRRR".
        /// </summary>
        public string ID = "0000";
    }
    /// <summary>
    /// QUADATIA Gpss流动站配置类
    /// </summary>
    public class RoverProperty
    {
        //--------------price used--------------
        /// <summary>
        /// 是否必须发送GGA
        /// </summary>
        public bool GgaNeed = false;
        //----------NR902,NR906-------------------
        /// <summary>
        /// 高度截止角
        /// </summary>
        public int ecutoff = 10;
        /// <summary>
        /// 是否使用GLONASS
        /// </summary>
        public bool IsUsingGlonass = true;
        /// <summary>
        /// 差分延迟时间
        /// </summary>
        public int rtksventries = 12;
        /// <summary>
        /// 接收机接收差分的波特率
        /// </summary>
        public int RefCommBaudRate = 19200;
        /// <summary>
        /// 接收机差分输出类型
        /// </summary>
        public RefType RefType_Out = RefType.CMR;
        /// <summary>
        /// GGA输出频率
        /// </summary>
        public int GgaInterval = 1;//GPGGA输出时间间隔
        /// <summary>
        /// Default rover ID; BaseProperty defaults to "0000".
        /// </summary>
        public string ID="RRRR";
    }
    /// <summary>
    /// 接收机的状态信息集合
    /// </summary>
    public class GPSProperty
    {
        //=======================Public=========================
        /// <summary>
        /// 是否基站
        /// </summary>
        public bool IsBase
        {
            get { return isBase; }
            set { isBase = value; }
        }
        /// <summary>
        /// 基站类型
        /// </summary>
        public BaseType RTKType
        {
            get { return rtkType; }
            set { rtkType = value; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public RefType GpsDataType
        {
            get { return gpsDataType; }
            set { gpsDataType = value; }
        }

        /// <summary>
        /// 截止高度
        /// </summary>
        public int EcutOff
        {
            get { return ecutOff; }
            set { ecutOff = value; }
        }

        /// <summary>
        /// 是否使用GLONASS
        /// </summary>
        public bool IsUseGLONASS
        {
            get { return isUseGLONASS; }
            set { isUseGLONASS = value; }
        }

        /// <summary>
        /// GGA输出间隔
        /// </summary>
        public int GGAInterval
        {
            get
            {
                return ggaInterval;
            }
            set
            {
                ggaInterval = value;
            }
        }

        /// <summary>
        /// 基站坐标
        /// </summary>
        public QUADATIA.Data.BLH BasePosition
        {
            get { return basePosition; }
            set { basePosition = value; }
        }

        /// <summary>
        /// 高程异常
        /// </summary>
        public double UndulationHeight
        {
            get { return undulationHeight; }
            set { undulationHeight = value; }
        }
        /// <summary>
        /// 天线高
        /// </summary>
        public double AntH
        {
            get { return antH; }
            set { antH = value; }
        }

        //-----------------------Private------------------------
        private bool isBase = false;
        /// <summary>
        /// rtkType has no initializer, so it holds the enum's zero value until it is set.
        /// </summary>
        private BaseType rtkType;
        /// <summary>
        /// These defaults match BaseProperty and RoverProperty: CMR data, a cutoff of 10 and
        /// GLONASS on.
        /// </summary>
        private RefType gpsDataType = RefType.CMR;
        private int ecutOff = 10;
        private bool isUseGLONASS = true;
        /// <summary>
        /// Unlike RoverProperty.GgaInterval, which defaults to 1, this starts at 0 until assigned.
        /// </summary>
        private int ggaInterval;
        private QUADATIA.Data.BLH basePosition = new BLH();
        private double undulationHeight = 0;
        private double antH = 0;
    }

    /// <summary>
    /// 状态信息
    /// </summary>
    public class UpdateMsg
    {
        /// <summary>
        /// GPS板信息
        /// </summary>
        public string QUADATIAMsg = string.Empty;
        /// <summary>
        /// Gps数据
        /// </summary>
        public string GPSMsg = string.Empty;
        /// <summary>
        /// 围栏信息
        /// </summary>
        public string ADMsg = string.Empty;
    }
}
