/*
 * Describes a GPRS or radio module: its kind, ID, hardware and firmware versions, transmit power
 * and a status mark. Constant classes and enum aliases give second names to some of those enum
 * values. Reset returns each field to the same value its initializer gives.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// GPRS模块详细信息
    /// </summary>
    public class V30Module
    {
        /// <summary>
        /// 套件类型
        /// </summary>
        public enum ModuleAllType
        {
            None,
            GPRS_GR64,
            GPRS_UC864_E,
            Radio_Shenzhen,
            Radio_Xian,
            Radio_ADL,
            GL330,
            GL330E,
            GL330H,
            GL330NHR,
            TGLidirect,
            Sat,
            /// <summary>
            /// Unknown is fixed at 255. The members before it count up from None = 0, so Sat is 11.
            /// </summary>
            Unknown = 255
        }

        /// <summary>
        /// 可设功率的电台型号范围(Microhard系列)与卫星电台
        /// </summary>
        public static class RadioType
        {
            /// <summary>
            /// These constants are aliases, not new values: Microhard equals Radio_Shenzhen and
            /// Microhard_500 equals Radio_ADL. ModuleType refers to them again, so type_A equals
            /// Radio_Shenzhen and type_C equals Radio_ADL.
            /// </summary>
            public const ModuleAllType Microhard = ModuleAllType.Radio_Shenzhen;
            public const ModuleAllType Microhard_500 = ModuleAllType.Radio_ADL;
            public const ModuleAllType Sat = ModuleAllType.Sat;
        }

        /// <summary>
        /// 可设功率的电台型号范围
        /// </summary>
        public static class ModuleType
        {
            public const ModuleAllType type_A = RadioType.Microhard;
            public const ModuleAllType type_C = RadioType.Microhard_500;
        }

        /// <summary>
        /// 长度错误类型
        /// </summary>
        public enum ErrorMark
        {
            Normal,
            Unknown,
            Baudrate_abnormal,
            None = 255,
            /// <summary>
            /// Baudrate is another name for Baudrate_abnormal, which is 2. None is 255, the value
            /// StatusMark starts with.
            /// </summary>
            Baudrate = Baudrate_abnormal
        }

        public static class ModuleMark
        {
            public const ErrorMark mark_NoneModule = ErrorMark.None;
        }

        /// <summary>
        /// 模块功率
        /// </summary>
        public enum RadioPower
        {
            Low = 128,
            Middle = 129,
            High = 130,
            Unknown = 255,
            /// <summary>
            /// Each alias shares a value with Low, Middle, High or Unknown, so power_1W, MinPower
            /// and Low are all 128 and compare equal.
            /// </summary>
            power_1W = Low, MinPower = Low,
            power_2W = Middle, MidPower = Middle,
            power_5W = High, MaxPower = High,
            power_None = Unknown, Undefine = Unknown
        }

        public static class PowerLevel
        {
            public const RadioPower Low = RadioPower.Low;
            public const RadioPower Middle = RadioPower.Middle;
            public const RadioPower High = RadioPower.High;
        }

        public string ID = string.Empty;
        public ModuleAllType Type = ModuleAllType.None;
        public double HardwareVersion = -1.0;
        public double FirmwareVersion = -1.0;
        public RadioPower Power = RadioPower.Unknown;
        public ErrorMark StatusMark = ErrorMark.None;

        public void Reset()
        {
            this.ID = string.Empty;
            this.HardwareVersion = -1;
            this.FirmwareVersion = -1;
            this.Type = ModuleAllType.None;
            this.Power = RadioPower.Unknown;
            this.StatusMark = ErrorMark.None;
        }
    }
}
