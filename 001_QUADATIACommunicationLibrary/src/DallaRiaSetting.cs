/*
 * Holds the state read from or sent to a GPS receiver: identity and versions, work and data-link
 * mode, radio, voltage, supported-command flags, GPRS module details and server endpoint. Almost
 * every property is a plain wrapper over its private field; the exception is VoltageValue, whose
 * getter scales the stored value by one tenth. Reset returns most fields to their initial values
 * but leaves others as they are, among them the board type, voice type, the message and connection
 * flags, the update message, the GPS firmware string and the server address and port.
 */
using System;

namespace QUADATIA.CommunicationLibrary
{

    /// <summary>
    /// GPS设置
    /// </summary>
    public class DallaRiaSetting
    {
        /// <summary>
        /// GPS板卡类型
        /// </summary>
        public GPSBordType GpsBordType
        {
            // Starts as NovAtel, and Reset does not change it.
            get { return gpsBordType; }
            set { gpsBordType = value; }
        }

        /// <summary>
        /// 标记是否支持RTK "SC" 指令
        /// </summary>
        public bool IsUsingSC
        {
            // This flag is stored apart from the SC_COMMAND bit in SupportCmd, so the two can
            // differ. Reset sets this flag to false.
            get
            {
                return isUsingSC;
            }
            set
            {
                isUsingSC = value;
            }
        }

        /// <summary>
        /// Both the field initializer and Reset give this property new DateTime(), which is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime RegistedDate
        {
            get
            {
                return registedDate;
            }
            set
            {
                registedDate = value;
            }
        }

        /// <summary>
        /// 数据链模式
        /// </summary>
        public DataLinKMode DateLink
        {
            get
            {
                // The backing field has no initializer, so before any set or Reset it holds the
                // enum's default value.
                return dateLink;
            }
            set
            {
                dateLink = value;
            }
        }
        /// <summary>
        /// Speaker
        /// </summary>
        public int Speaker
        {
            get
            {
                return speaker;
            }
            set
            {
                // Stored as given with no range check; Reset sets it to 0.
                speaker = value;
            }
        }

        /// <summary>
        /// RadioChannel
        /// </summary>
        public int RadioChannel
        {
            get
            {
                return radioChannel;
            }
            set
            {
                // Stored as given with no range check; Reset sets it to 0.
                radioChannel = value;
            }
        }

        /// <summary>
        /// 接收机电压值
        /// </summary>
        public double VoltageValue
        {
            get
            {
                // The setter stores the raw value and the getter divides by 10. Setting 125 reads
                // back 12.5. Writing a value that was read back shrinks it again: 12.5 set this
                // way reads as 1.25.
                return this.voltageValue / 10;
            }
            set
            {
                voltageValue = value;
            }
        }

        /// <summary>
        /// 实时的电压值
        /// </summary>
        public double VoltagePresent
        {
            get
            {
                // Unlike VoltageValue, this value is returned exactly as stored, with no scaling.
                return this.voltagePresent;
            }
            set
            {
                voltagePresent = value;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// HardwareVersion
        /// </summary>
        public double HardwareVersion
        {
            get
            {
                // The value -1.0 is used both as the initial value and as the value after Reset.
                return hardwareVersion;
            }
            set
            {
                hardwareVersion = value;
            }
        }

        /// <summary>
        /// FirmwareVersion
        /// </summary>
        public double FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
            set
            {
                firmwareVersion = value;
            }
        }


        /// <summary>
        /// 工作模式
        /// </summary>
        public WorkMode WorkMode
        {
            get
            {
                return workMode;
            }
            set
            {
                workMode = value;
            }
        }

        /// <summary>
        /// 收信号噪比
        /// </summary>
        public double RadioSignalToNoise
        {
            get
            {
                return radioSignalToNoise;
            }
            set
            {
                radioSignalToNoise = value;
            }
        }


        /// <summary>
        /// 支持的命令
        /// </summary>
        public SupportCommand SupportCmd
        {
            get
            {
                // Setting this to null makes Reset throw NullReferenceException when it writes
                // data0.
                return supportCmd;
            }
            set
            {
                supportCmd = value;
            }
        }

        /// <summary>
        /// GPRS模块类型
        /// </summary>
        public V30Module V30CurrentModule
        {
            get
            {
                // The setter replaces the module object, and Reset then resets whichever instance
                // is current. If null was set, Reset throws NullReferenceException.
                return v30module;
            }
            set
            {
                v30module = value;
            }
        }

        /// <summary>
        /// 语音类型
        /// </summary>
        public IRTKVoiceType VoiceType
        {
            get
            {
                // Starts as Chinese, and Reset leaves it unchanged.
                return voiceType;
            }
            set
            {
                voiceType = value;
            }
        }

        /// <summary>
        /// 是否保存差分数据
        /// </summary>
        public bool IsStoreRenix
        {
            get
            {
                return isStoreRenix;
            }
            set
            {
                isStoreRenix = value;
            }
        }


        /// <summary>
        /// 是否显示固件更新信息
        /// </summary>
        public bool IsShowUpdateMsg
        {
            get
            {
                // Starts true, unlike the other flags here, and Reset does not change it.
                return isShowUpdateMsg;
            }
            set
            {
                isShowUpdateMsg = value;
            }
        }

        /// <summary>
        /// 不方便连接?
        /// </summary>
        public bool IsRemoteConnection
        {
            get
            {
                return isRemoteConnection;
            }
            set
            {
                isRemoteConnection = value;
            }
        }

        /// <summary>
        /// 智能终端的静态/动态设置
        /// </summary>
        public bool IsDynStatic
        {
            get
            {
                return isDynStatic;
            }
            set
            {
                isDynStatic = value;
            }
        }
        /// <summary>
        /// 对应特有属性面板
        /// </summary>
        public GPSProperty GpsProperty
        {
            get
            {
                // The same instance is returned on every read, and Reset does not replace it.
                return gpsProperty;
            }
            set
            {
                gpsProperty = value;
            }
        }

        /// <summary>
        /// 传回来的消息串是否为空
        /// </summary>
        public bool IsHaveMsg
        {
            get
            {
                return isHaveMsg;
            }
            set
            {
                isHaveMsg = value;
            }
        }

        /// <summary>
        /// 系统更新信息
        /// </summary>
        public UpdateMsg UpdateMessage
        {
            get
            {
                // The same instance is returned on every read, and Reset does not replace it.
                return updateMessage;
            }
            set
            {
                updateMessage = value;
            }
        }
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public byte[] ServerIP
        {
            get
            {
                // The stored array itself is returned, not a copy, so changing its bytes changes
                // this object's server address. Reset does not restore it.
                return serverIP;
            }
            set
            {
                serverIP = value;
            }
        }
        /// <summary>
        /// 服务器端口
        /// </summary>
        public int ServerPort
        {
            get
            {
                // Starts at 3800 and keeps its value across Reset.
                return serverPort;
            }
            set
            {
                serverPort = value;
            }
        }

        /// <summary>
        /// GPS固件版本
        /// </summary>
        public string GpsFirmWare
        {
            get
            {
                // Kept apart from the numeric FirmwareVersion: Reset sets FirmwareVersion to -1.0
                // but leaves this string as it is.
                return gpsFirmWare;
            }
            set
            {
                gpsFirmWare = value;
            }
        }
        /// <summary>
        /// 所有属性重置
        /// </summary>
        public void Reset()
        {
            // The id and both versions go back to the same values the field initializers use: an
            // empty string and -1.0.
            this.id = string.Empty;
            this.hardwareVersion = -1.0;
            this.firmwareVersion = -1.0;
            // workMode and dateLink get explicit values here, while their field declarations have
            // no initializer.
            this.workMode = WorkMode.BaseStation;
            this.dateLink = DataLinKMode.InnerUHF;
            this.speaker = 0;
            this.radioChannel = 0;
            // Both voltage fields and the signal-to-noise value return to 0, so VoltageValue then
            // reads 0 as well.
            this.voltageValue = 0D;
            this.voltagePresent = 0D;
            this.radioSignalToNoise = 0D;
            this.registedDate = new DateTime();
            // This replaces the private wireless field of this class, which no property here
            // exposes. DallaRiaData keeps its own separate WirelessSetting, and that one is not
            // touched.
            this.wireless = new WirelessSetting();
            this.isUsingSC = false;
            // The SupportCommand object is kept and its three flag levels are zeroed, so any code
            // holding SupportCmd sees no flag set afterwards.
            this.supportCmd.data0 = 0;
            this.supportCmd.data1 = 0;
            this.supportCmd.data2 = 0;
            // The module is reset in place, not replaced, so references held by other code see the
            // cleared values.
            this.v30module.Reset();
        }
        #region 字段
        /// <summary>
        /// GPS板卡类型
        /// </summary>
        private GPSBordType gpsBordType = GPSBordType.NovAtel;
        /// <summary>
        /// 接收机ID
        /// </summary>
        private string id = string.Empty;

        /// <summary>
        /// 硬件版本
        /// </summary>
        private double hardwareVersion = -1.0;

        /// <summary>
        /// 固件版本
        /// </summary>
        private double firmwareVersion = -1.0;

        /// <summary>
        /// 工作模式
        /// </summary>
        private WorkMode workMode;

        /// <summary>
        /// 数据链模式
        /// </summary>
        private DataLinKMode dateLink;

        /// <summary>
        /// Speaker
        /// </summary>
        private int speaker;

        /// <summary>
        /// 当前电台信道
        /// </summary>
        private int radioChannel;

        /// <summary>
        /// 接收机电压值
        /// </summary>
        private double voltageValue;

        /// <summary>
        /// 实时的电压值
        /// </summary>
        private double voltagePresent;

        /// <summary>
        /// 收信号噪比
        /// </summary>
        private double radioSignalToNoise;

        /// <summary>
        /// 注册日期
        /// </summary>
        private DateTime registedDate = new DateTime();

        /// <summary>
        /// 无线电信息,主要由基准站使用
        /// </summary>
        private WirelessSetting wireless = new WirelessSetting();

        /// <summary>
        /// 支持的命令
        /// </summary>
        private SupportCommand supportCmd = new SupportCommand();

        /// <summary>
        /// GPRS模块详细信息
        /// </summary>
        private V30Module v30module = new V30Module();

        /// <summary>
        /// 语音类型
        /// </summary>
        private IRTKVoiceType voiceType = IRTKVoiceType.Chinese;

        /// <summary>
        /// 标记接收机是否支持RTK "SC" 指令
        /// </summary>
        private bool isUsingSC = false;

        /// <summary>
        /// 是否存储差分数据
        /// </summary>
        private bool isStoreRenix = false;

        /// <summary>
        /// 是否显示固件更新信息
        /// </summary>
        private bool isShowUpdateMsg = true;

        /// <summary>
        /// 不方便连接?不能创建项目
        /// </summary>
        private bool isRemoteConnection = false;

        /// <summary>
        /// 智能终端的静态/动态设置
        /// </summary>
        private bool isDynStatic = false;

        /// <summary>
        /// 对应特有属性面板
        /// </summary>
        private GPSProperty gpsProperty = new GPSProperty();

        /// <summary>
        /// 传回来的消息串是否为空
        /// </summary>
        private bool isHaveMsg = false;

        /// <summary>
        /// 固件更新信息
        /// </summary>
        private UpdateMsg updateMessage = new UpdateMsg();

        /// <summary>
        /// 服务器IP
        /// </summary>
        private byte[] serverIP = new byte[] { 203, 0, 113, 10 };

        /// <summary>
        /// 服务器端口
        /// </summary>
        private int serverPort = 3800;

        /// <summary>
        /// 固件版本
        /// </summary>
        private string gpsFirmWare = string.Empty;
        #endregion
    }
}
