/*
 * Holds the latest water depth reading in a RealTimeData wrapper; Reset clears its GetNew flag
 * through the virtual SS property, so a subclass override of SS is the one reset.
 */
namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 海洋测深仪数据基类
    /// </summary>
    public class SeaData:IDataType
    {
        /// <summary>
        /// 水深
        /// </summary>
        public virtual RealTimeData<SeaDeep> SS
        {
            get { return m_SS; }
            protected set { m_SS = value; }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            this.SS.GetNew = false;
        }
        private RealTimeData<SeaDeep> m_SS = new RealTimeData<SeaDeep>();
    }
}
