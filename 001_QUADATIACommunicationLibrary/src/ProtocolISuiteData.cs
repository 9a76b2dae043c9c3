namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// ISuite数据结构
    /// </summary>
    public class ProtocolISuiteData: GpsData
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolISuiteData()
        {
        }
    }
}
