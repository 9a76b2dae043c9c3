namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 串口接收状态
    /// </summary>
    public class CommTransStatus
    {
        /// <summary>
        /// 传输空闲状态
        /// </summary>
        public enum RunStatus
        {
            Idle,

            /// <summary>
            /// 传输读取中
            /// </summary>
            Reading,

            /// <summary>
            /// 传输写入中
            /// </summary>
            Writing
        }

        /// <summary>
        /// 运行模式同时只能运行命令模式或数据模式
        /// 切换到关闭模式进行必要的善后工作
        /// </summary>
        public enum RunMode
        {
            /// <summary>
            /// 普通解析命令
            /// </summary>
            Data,

            /// <summary>
            /// 发送命令
            /// </summary>
            Command,

            /// <summary>
            /// 关闭状态,进行善后工作
            /// </summary>
            Closing,

            /// <summary>
            /// 界面自己读写端口时(GPRS测试、探测等)同命令模式;Send232回到数据模式
            /// </summary>
            GPRS = Command, BM = Command, Probing = Command, ZCom = Command,
            Send232 = Data
        }

        /// <summary>
        /// Only Reading makes WaitCommSingel wait. Idle and Writing both let a command go through.
        /// </summary>
        public RunStatus Status;
        /// <summary>
        /// SendCommand sets Command while it runs and Data when it ends.
        /// </summary>
        public RunMode Mode;
    }

}
