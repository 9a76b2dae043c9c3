using System;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 网络数据链设置
    /// </summary>
    public class WirelessSetting : ICloneable
    {
        /// <summary>
        /// 无线模块类型; the data-link pages cast their list index to it (GPRS, GSM, CDMA)
        /// </summary>
        public enum WirelessType
        {
            GPRS,
            GSM,
            Gprson = GPRS
        }

        /// <summary>
        /// 服务器类型
        /// </summary>
        public enum ServerType
        {
            CORS,
            N,
            Cors = CORS, server_Cors = CORS,
            Dun = N, server_Address = N
        }

        public WirelessType Wireless;
        public ServerType Server;
        /// <summary>
        /// 接入点
        /// </summary>
        public string ISP = string.Empty;
        public string IPString = string.Empty;
        public int Port;
        /// <summary>
        /// CORS源节点
        /// </summary>
        public string CorsNodeString = string.Empty;
        /// <summary>
        /// NTRIP认证串,Base64("用户名:密码")
        /// </summary>
        public string UserAndPassword = string.Empty;
        public string UserName = string.Empty;
        public int WorkGroup;
        public string VPNUserName = string.Empty;
        public string VPNPassword = string.Empty;
        public string CityNumberString = string.Empty;
        public string CallNumberString = string.Empty;
        public bool UseUrl;

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// CORS源列表中的一个节点
    /// </summary>
    public class CorsNode
    {
        public string Name = string.Empty;
        public string RefTypeString = string.Empty;
        public string Description = string.Empty;
    }

    /// <summary>
    /// 模块AT指令
    /// </summary>
    public class AT_Command
    {
    }

    /// <summary>
    /// 测深数据
    /// </summary>
    public class SeaDeep
    {
    }
}
