using System;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 包含接收机的信息，如型号、序列号、硬件固件的版本信息等等。
    /// </summary>
    public class OemVersion : ICloneable
    {
        /// <summary>
        /// 截止角
        /// </summary>
        public double Ecutoff;

        /// <summary>
        /// 是否支持GLONASS
        /// </summary>
        public bool SupportGlonass
        {
            get
            {
                // Case-sensitive search for an uppercase G anywhere in Model. An empty Model gives
                // false, and a lowercase g does not count. Model must not be null, because IndexOf
                // would then throw.
                return (Model.IndexOf('G') == -1) ? false : true;
            }
        }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model = string.Empty;
        /// <summary>
        /// 序列号
        /// </summary>
        public string SN = string.Empty;
        /// <summary>
        /// 硬件版本
        /// </summary>
        public string HardWareVersion = string.Empty;
        /// <summary>
        /// 软件版本
        /// </summary>
        public string FirmWareVersion = string.Empty;
        /// <summary>
        /// Boot Version.
        /// </summary>
        public string BootCodeVersion = string.Empty;
        /// <summary>
        /// 固件编译日期
        /// </summary>
        public string FirmWareCompileDate = string.Empty;
        /// <summary>
        /// 固件编译时间
        /// </summary>
        public string FirmWareCompileTime = string.Empty;

        /// <summary>
        /// 输入引擎类型
        /// </summary>
        public RefType InType = RefType.NovAtel;

        /// <summary>
        /// 输出引擎类型
        /// </summary>
        public RefType OutType = RefType.NovAtel;

        /// <summary>
        /// 发射基站差分数据的波特率
        /// </summary>
        public ulong DiffBaudRate = 19200;
        /// <summary>
        /// 构造函数
        /// </summary>
        public OemVersion()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m"></param>
        /// <param name="sn"></param>
        /// <param name="hwv"></param>
        /// <param name="fwv"></param>
        /// <param name="bcv"></param>
        /// <param name="fwcd"></param>
        /// <param name="fwct"></param>
        /// <param name="eo"></param>
        /// <param name="i"></param>
        /// <param name="o"></param>
        /// <param name="b"></param>
        public OemVersion(string m,
        string sn,
        string hwv,
        string fwv,
        string bcv,
        string fwcd,
        string fwct,
        double eo,
        RefType i,
        RefType o,
        ulong b)
        {
            // Fields are assigned in the order Clone passes them; keep the two in step when adding
            // a field.
            this.Model = m;
            this.SN = sn;
            this.HardWareVersion = hwv;
            this.FirmWareVersion = fwv;
            this.BootCodeVersion = bcv;
            this.FirmWareCompileDate = fwcd;
            this.FirmWareCompileTime = fwct;
            this.Ecutoff = eo;
            this.InType = i;
            this.OutType = o;
            this.DiffBaudRate = b;
        }
        #region ICloneable 成员
        /// <summary>
        /// 创建当前实例的副本。
        /// </summary>
        /// <returns>一个 OemVersion 实例的副本。</returns>
        public object Clone()
        {
            // Strings are shared with the source. Assigning a new value to a field of one object
            // never changes the other. Ecutoff and DiffBaudRate are carried over, so the clone
            // keeps the cutoff angle and the baud rate.
            return new OemVersion(this.Model,
                 this.SN,
                 this.HardWareVersion,
                 this.FirmWareVersion,
                 this.BootCodeVersion,
                 this.FirmWareCompileDate,
                 this.FirmWareCompileTime,
                 this.Ecutoff,
                 this.InType,
                 this.OutType,
                 this.DiffBaudRate);
        }
        #endregion

        /// <summary>
        /// 参考站服务类型(按RefType的顺序,板卡INTERFACEMODE所报的名称)
        /// </summary>
        public static readonly string[] RefTypeStrings = new string[] { 
        "CMR",
        "RTCAO",
        "RTCM",
        "RTCM3",
        "NOVATELX"};
    }

}
