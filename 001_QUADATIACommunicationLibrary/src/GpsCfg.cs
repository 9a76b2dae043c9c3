/*
 * Maps between receiver models, board types and the protocol classes that speak to each board, and
 * supplies display names for connection types and models. GetProtocol builds a protocol object for
 * a board type around a communication channel. GetOemType recovers the board type from such an
 * object, so the two match for the seven listed boards. The string lists are rebuilt from
 * resources on every read.
 */
using System;
using System.Collections;
using QUADATIA.CommunicationLibrary.Properties;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收机配置:通讯方式、板卡与机型
    /// </summary>
    public static class GpsCfg
    {
        /// <summary>
        /// 通讯方式(以整数保存在配置文件中,顺序不可改)
        /// </summary>
        public enum CommType
        {
            /// <summary>
            /// Serial is 0 through Comm at 11; the stored integers depend on this order.
            /// </summary>
            Serial,
            Serial_Q_Inner,
            BlueTooth,
            BlueTooth_CF,
            BlueTooth_IC,
            BlueTooth_Q5,
            BlueTooth_Stollmann,
            GPRS,
            PC,
            BlueToothType,
            Gsm,
            Comm
        }

        /// <summary>
        /// 板卡类型(连接设置的下拉框以整数下标使用)
        /// </summary>
        public enum OEM_Type
        {
            /// <summary>
            /// NovAtel is 0, and NoType below shares it, so an unspecified board behaves exactly
            /// like NovAtel in switches and comparisons.
            /// </summary>
            NovAtel,
            Cmc,
            Csi,
            K5,
            ISuite,
            Magellan,
            Trimble,
            Oem_SOUTH,
            // 未指定:按缺省板卡创建,连接测试时换成接收机所报的板卡
            NoType = NovAtel
        }

        /// <summary>
        /// 接收机型号
        /// </summary>
        public enum QUADATIA_Type
        {
            V8,
            unknow,
            OEM,
            NoType
        }

        /// <summary>
        /// 蓝牙配置文件的首行标识
        /// </summary>
        public static string BlueTooth_IC = "IC";
        public static string BlueTooth_Stollmann = "STM";

        /// <summary>
        /// 通讯方式名称,与CommType顺序一致
        /// </summary>
        public static string[] CommType_String
        {
            get
            {
                // The eight names cover CommType Serial through GPRS; BlueTooth and
                // BlueTooth_Stollmann show the same text, and GPRS shows the network text.
                string[] names = new string[] { Resources.CommType_SerialPort, Resources.CommType_SerialPort_Q, Resources.Txt_BT,
                    Resources.CommType_BluetoothCF, Resources.CommType_BluetoothIC, Resources.CommType_BluetoothQ5,
                    Resources.Txt_BT, Resources.Txt_NetMode };
                // A text missing from the resources reads as empty, so the names can fill a list.
                return Array.ConvertAll(names, delegate(string s) { return s ?? string.Empty; });
            }
        }

        /// <summary>
        /// 可选的接收机型号,与QUADATIA_Type_String顺序一致
        /// </summary>
        public static QUADATIA_Type[] Quadatia_Types = new QUADATIA_Type[] { QUADATIA_Type.V8 };

        /// <summary>
        /// Built fresh on each read, and must stay parallel to Quadatia_Types, which also holds
        /// only V8.
        /// </summary>
        public static string[] QUADATIA_Type_String
        {
            get { return new string[] { QUADATIA_Type.V8.ToString() }; }
        }

        /// <summary>
        /// 带键盘的手簿(不弹出软键盘)
        /// </summary>
        public static IList HpcWithKeyboard
        {
            // An array returned as IList has a fixed size, so callers can test Contains but cannot
            // add names.
            get { return new string[] { Resources.Str_HPC_Psion2, "HPC-Recon" }; }
        }

        /// <summary>
        /// 接收机型号所用的板卡
        /// </summary>
        public static OEM_Type ToOemType(QUADATIA_Type type)
        {
            // V8 carries a NovAtel board; models without their own board take the default one.
            return OEM_Type.NovAtel;
        }

        /// <summary>
        /// 板卡命令集对应的板卡类型
        /// </summary>
        public static OEM_Type GetOemType(ProtocolGps protocol)
        {
            // Each test matches the class itself or any class derived from it, so the first
            // matching line decides.
            if (protocol is ProtocolNovatel) return OEM_Type.NovAtel;
            if (protocol is ProtocolCMC) return OEM_Type.Cmc;
            if (protocol is ProtocolK5) return OEM_Type.K5;
            if (protocol is ProtocolCSI) return OEM_Type.Csi;
            if (protocol is ProtocolISuite) return OEM_Type.ISuite;
            if (protocol is ProtocolMagellan) return OEM_Type.Magellan;
            if (protocol is ProtocolTrimble) return OEM_Type.Trimble;
            // NoType equals NovAtel, so an unrecognised protocol reports the same value as a
            // NovAtel one.
            return OEM_Type.NoType;
        }

        /// <summary>
        /// 创建板卡命令集
        /// </summary>
        public static ProtocolGps GetProtocol(OEM_Type type, ICommunication comm)
        {
            // NoType reaches the NovAtel case because both names share value 0; null is returned
            // only for integers outside the enum.
            switch (type)
            {
                case OEM_Type.NovAtel: return new ProtocolNovatel(comm);
                case OEM_Type.Cmc: return new ProtocolCMC(comm);
                case OEM_Type.Csi: return new ProtocolCSI(comm);
                case OEM_Type.K5: return new ProtocolK5(comm);
                case OEM_Type.ISuite: return new ProtocolISuite(comm);
                case OEM_Type.Magellan: return new ProtocolMagellan(comm);
                case OEM_Type.Trimble: return new ProtocolTrimble(comm);
                default: return null;
            }
        }
    }

    /// <summary>
    /// 配置文件名
    /// </summary>
    public static class SettingFile
    {
        /// <summary>
        /// 蓝牙连接配置文件(frmBTSearch写,Receive.GetConfig读)
        /// </summary>
        public const string GPSFname = "BluetoothConfig";
    }

    /// <summary>
    /// 窗口消息号
    /// </summary>
    public enum MessageList
    {
        /// <summary>
        /// 网络重连失败后通知接收机窗口(紧随Receive的数据消息1280)
        /// </summary>
        GetGpsStateRelay = 1281
    }
}
