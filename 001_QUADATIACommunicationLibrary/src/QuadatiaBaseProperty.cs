using System;

namespace QUADATIA.CommunicationLibrary
{

    /// <summary>
    /// 基准站设置
    /// </summary>
    public class QuadatiaBaseProperty
    {
        /// <summary>
        /// 无线通信设置
        /// </summary>
        public WirelessSetting WirelessSetting = new WirelessSetting();

        /// <summary>
        /// 电台通道
        /// </summary>
        public Int32 Channel;

        /// <summary>
        /// 数据链模式
        /// </summary>
        public DataLinKMode DataLinkMode = DataLinKMode.OuterDataLink;
    }
}
