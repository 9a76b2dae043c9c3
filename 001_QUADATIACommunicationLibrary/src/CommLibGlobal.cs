/*
 * Holds process-wide settings as public static fields and builds communication objects from them.
 * CreateSerialPortInstance reads SerialPortType at the moment of the call, so changing that field
 * affects only instances created afterwards. CreateSocketInstance returns a new SocketStream on
 * every call.
 */
using System;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 通讯库全局变量
    /// </summary>
    public sealed class CommLibGlobal
    {
        /// <summary>
        /// 加密方式
        /// </summary>
        public static EncryptMode Encrypt = EncryptMode.Gps;

        /// <summary>
        /// 是否自动推送新版本
        /// </summary>
        public static bool AutoDetect = true;

        /// <summary>
        /// 是否使用RMS_Fake值
        /// </summary>
        public static bool FakeRMS = false;

        /// <summary>
        /// N35串口的校正系数
        /// </summary>
        public static double cx = 1D;

        /// <summary>
        /// N35串口的校正系数
        /// </summary>
        public static double cy = 1D;

        /// <summary>
        /// N35串口的校正系数
        /// </summary>
        public static double ch = 1D;

        /// <summary>
        /// 串口模式
        /// </summary>
        public static SerialPortType SerialPortType = SerialPortType.System;

        internal static bool Demo = false;

        /// <summary>
        /// RegistEnd and Now have no initializer, so both hold DateTime.MinValue until they are
        /// assigned.
        /// </summary>
        internal static DateTime RegistEnd;

        internal static DateTime Now;


        /// <summary>
        /// 创建串口实例
        /// </summary>
        /// <returns></returns>
        public static ICommunication CreateSerialPortInstance()
        {
            // System and COMPlus both yield a SystemSerialPort. Any value not listed here, such as
            // an integer cast to the enum, throws IndexOutOfRangeException.
            switch (SerialPortType)
            {
                case SerialPortType.System:
                case SerialPortType.COMPlus:
                    return new QUADATIA.CommunicationLibrary.SystemSerialPort();
                case SerialPortType.SDK:
                    return new QUADATIA.CommunicationLibrary.SdkSerialPort();
                case SerialPortType.SDK2:
                    return new QUADATIA.CommunicationLibrary.SdkSerialPort2();
                case SerialPortType.OpenNetCF:
                    return new QUADATIA.CommunicationLibrary.CFSerialPort();
                default:
                    throw new IndexOutOfRangeException("错误的串口类型!");
            }
        }

        /// <summary>
        /// 创建Socket实例
        /// </summary>
        public static ICommunication CreateSocketInstance()
        {
            return new QUADATIA.CommunicationLibrary.SocketStream();
        }
    }
}
