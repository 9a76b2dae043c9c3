/*
 * Groups a receiver's general settings, wireless settings and AT command data into one IDataType
 * object. Each part is created along with the object, and the setters are internal, so code
 * outside the assembly can read and change the parts but not replace them. RealTimeCheck always
 * reports true.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收机数据区
    /// </summary>
    public class DallaRiaData : IDataType
    {
        /// <summary>
        /// 接收机的通用设置
        /// </summary>
        public DallaRiaSetting GeneralSetting
        {
            get
            {
                return generalSetting;
            }
            internal set
            {
                generalSetting = value;
            }
        }

        /// <summary>
        /// 无线设置
        /// </summary>
        public WirelessSetting Wireless
        {
            get
            {
                return wireless;
            }
            internal set
            {
                wireless = value;
            }
        }

        /// <summary>
        /// AT指令
        /// </summary>
        public AT_Command AtCommand
        {
            get
            {
                return atCommand;
            }
            internal set
            {
                atCommand = value;
            }
        }

        public bool RealTimeCheck()
        {
            return true;
        }

        /// <summary>
        /// 重置所有
        /// </summary>
        public void Reset()
        {
            // The existing DallaRiaSetting is cleared in place, so references to it stay valid.
            // The wireless and AT command parts are replaced with new objects, so callers still
            // holding the old ones keep the old values.
            this.GeneralSetting.Reset();
            atCommand = new AT_Command();
            wireless = new WirelessSetting();
        }
        #region 变量

        /// <summary>
        /// 接收机的通用设置
        /// </summary>
        private DallaRiaSetting generalSetting = new DallaRiaSetting();

        /// <summary>
        /// 无线设置
        /// </summary>
        private WirelessSetting wireless = new WirelessSetting();

        /// <summary>
        /// AT指令
        /// </summary>
        private AT_Command atCommand = new AT_Command();
        #endregion
    }
}
