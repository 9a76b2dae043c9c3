namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收机支持的命令
    /// </summary>
    public class SupportCommand
    {
        /// <summary>
        /// 接收机支持的命令(第一级)
        /// </summary>
        public enum SCL0
        {
            /// <summary>
            /// 输出FindPoint测量文件
            /// </summary>
            FC_COMMAND = 0x1,
            /// <summary>
            /// 输出FC3型数据格式测量文件
            /// </summary>
            FD_COMMAND = 0x2,
            /// <summary>
            /// 输出FindPoint测量文件
            /// </summary>
            FF_COMMAND = 0x4,
            /// <summary>
            /// 输出Java解算文件(48个卫星)
            /// </summary>
            FJ_COMMAND = 0x8,
            /// <summary>
            /// 输出Java解算文件(65个卫星)
            /// </summary>
            FM_COMMAND = 0x10,
            /// <summary>
            /// 输出3G数据格式测量文件
            /// </summary>
            FS_COMMAND = 0x20,
            /// <summary>
            /// 设置测量间隔开关机时间
            /// </summary>
            SB_COMMAND = 0x40,
            /// <summary>
            /// 设置是否周期开关机
            /// </summary>
            SC_COMMAND = 0x80
        }

        /// <summary>
        /// 接收机支持的命令(第二级)
        /// </summary>
        public enum SCL1
        {
            /// <summary>
            /// 设置密码
            /// </summary>
            SD_COMMAND = 0x1,
            /// <summary>
            /// 设置最多可看见的卫星个数
            /// </summary>
            SF_COMMAND = 0x2,
            /// <summary>
            /// 设置周期开机时间
            /// </summary>
            SG_COMMAND = 0x4,
            /// <summary>
            /// 设置本机的ID号和无线传输密码
            /// </summary>
            SI_COMMAND = 0x8,
            /// <summary>
            /// 设置授权后的权限
            /// </summary>
            SM_COMMAND = 0x10,
            /// <summary>
            /// 设置最大的存储天数
            /// </summary>
            SR_COMMAND = 0x20,
            /// <summary>
            /// 设置是否开启自动内存管理
            /// </summary>
            SA_COMMAND = 0x40,
            /// <summary>
            /// 基准站/移动站
            /// </summary>
            SV_COMMAND = 0x80
        }

        /// <summary>
        /// 接收机支持的命令(第三级)
        /// </summary>
        public enum SCL2
        {
            /// <summary>
            /// 进入测试状态
            /// </summary>
            Ss_COMMAND = 0x1,
            Wr_COMMAND = 0x2,
            Wx_COMMAND = 0x4,
            /// <summary>
            /// 设置卫星截断角
            /// </summary>
            GC_COMMAND = 0x8,
            /// <summary>
            /// 输出卫星信息
            /// </summary>
            GK_COMMAND = 0x10,
            /// <summary>
            /// 卫星号率
            /// </summary>
            GQ_COMMAND = 0x20,
            /// <summary>
            /// 设置信号掩码
            /// </summary>
            SZ_COMMAND = 0x40,
            /// <summary>
            /// 显示设置
            /// </summary>
            GS_COMMAND = 0x80
        }

        /// <summary>
        /// Each level holds up to eight flags, one per bit from 0x01 to 0x80, so one field can mark
        /// several commands. Example: a data0 of 0x81 means FC_COMMAND and SC_COMMAND, tested with
        /// (data0 &amp; SCL0.SC_COMMAND) != 0. The enums lack [Flags], so ToString of a combined
        /// value prints the number.
        /// </summary>
        public SCL0 data0;
        public SCL1 data1;
        /// <summary>
        /// DallaRiaSetting.Reset sets all three levels to 0, so no command is marked.
        /// </summary>
        public SCL2 data2;
    }

}
