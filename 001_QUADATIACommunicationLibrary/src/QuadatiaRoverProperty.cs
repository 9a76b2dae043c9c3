using System;

namespace QUADATIA.CommunicationLibrary
{

    /// <summary>
    /// 流动站设置
    /// </summary>
    public class QuadatiaRoverProperty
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
