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
            Unknown = 255
        }

        /// <summary>
        /// 长度错误类型
        /// </summary>
        public enum ErrorMark
        {
            Normal,
            Unknown,
            Baudrate_abnormal,
            None = 255
        }

        /// <summary>
        /// 模块功率
        /// </summary>
        public enum RadioPower
        {
            Low = 128,
            Middle = 129,
            High = 130,
            Unknown = 255
        }

        public string ID = string.Empty;
        public ModuleAllType Type = ModuleAllType.None;
        public double HardwareVersion = -1.0;
        public double FirmwareVersion = -1.0;
        public RadioPower Power = RadioPower.Unknown;
        /// <summary>
        /// StatusMark starts at None (255), not Normal (0). RadioPower numbering begins at 128, so
        /// a Power of zero names no member.
        /// </summary>
        public ErrorMark StatusMark = ErrorMark.None;

        /// <summary>
        /// Resets to the same values as the field initializers, so a reset module matches a new
        /// one.
        /// </summary>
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
