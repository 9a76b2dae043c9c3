using System.Collections.Generic;
using System.IO.Ports;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 表示和OEM板的连接信息。
    /// </summary>
    public class NovatelInfo
    {
        /// <summary>
        /// 是否为基准站
        /// </summary>
        public bool IsBase = false;

        /// <summary>
        /// 输入设备类型
        /// </summary>
        public string TypeIn = string.Empty;
        /// <summary>
        /// 输出设备类型
        /// </summary>
        public string TypeOut = string.Empty;
        /// <summary>
        /// 控制命令列表
        /// </summary>
        public List<string> Loglist = new List<string>();

        /// <summary>
        /// 截止角
        /// </summary>
        public int Ecutoff;
        /// <summary>
        /// RTK截止角
        /// </summary>
        public int EcutoffRtk;

    }
}
