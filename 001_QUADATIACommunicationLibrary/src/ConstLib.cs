using QUADATIA.CommunicationLibrary;

namespace ConstLib
{
    /// <summary>
    /// 接收机的连接方式常量
    /// </summary>
    public static class GpsCommunivationBy
    {
        /// <summary>
        /// 手簿内置串口(Q系列),走TestQSeries
        /// </summary>
        public const GpsCfg.CommType UART = GpsCfg.CommType.Serial_Q_Inner;
    }
}
