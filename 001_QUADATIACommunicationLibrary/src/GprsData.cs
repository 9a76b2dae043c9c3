using System.IO.Ports;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 根据cd/sd数据进行的通讯
    /// </summary>
    public class GprsData : IDataType
    {
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {}

        /// <summary>
        /// 超时后返回
        /// </summary>
        /// <returns></returns>
        public bool RealTimeCheck()
        {
            // Always reports the data as current; Reset has nothing to clear.
            return true;
        }
    }


}
