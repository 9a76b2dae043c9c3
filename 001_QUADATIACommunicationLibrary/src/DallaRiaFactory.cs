/*
 * Builds a DallaRia receiver object from a receiver model, a link type and a board type, or
 * through the FrmConnectSet dialog. The model-only overloads default to a serial link and derive
 * the board from the model with GpsCfg.ToOemType. All of them go through CreateDallaRia, which
 * creates one communication object and hands the same instance to the board protocol, the DallaRia
 * protocol, the GPRS protocol and the receiver. The dialog paths let a caller adjust the dialog
 * through the perCreate callback before the dialog is used.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// QUADATIA GPS接收机创建工厂类
    /// </summary>
    public static class DallaRiaFactory
    {
        /// <summary>
        /// 根据接收机型号，加载默认板卡，创建接收机实例，使用默认的串口通信模式。
        /// </summary>
        /// <param name="zt">接收机型号</param>
        /// <returns>接收机实例</returns>
        public static DallaRia FromGpsType(GpsCfg.QUADATIA_Type zt)
        {
            return DallaRiaFactory.FromGpsType(zt, GpsCfg.CommType.Serial);
        }
        /// <summary>
        /// 根据接收机型号和通讯方式，加载默认板卡，创建接收机实例
        /// </summary>
        /// <param name="zt">接收机型号</param>
        /// <param name="ct">通讯方式</param>
        /// <returns></returns>
        public static DallaRia FromGpsType(GpsCfg.QUADATIA_Type zt, GpsCfg.CommType ct)
        {
            GpsCfg.OEM_Type ot = GpsCfg.ToOemType(zt);
            return DallaRiaFactory.CreateDallaRia(zt, ct, ot);

        }
        /// <summary>
        /// 创建GPS接收机实例
        /// </summary>
        /// <param name="GpsTypeName">接收机型号</param>
        /// <param name="commType">接收机通讯方式</param>
        /// <param name="oemType">板卡类型</param>
        /// <returns>接收机实例</returns>
        public static DallaRia CreateDallaRia(GpsCfg.QUADATIA_Type GpsTypeName, GpsCfg.CommType commType, GpsCfg.OEM_Type oemType)
        {
            ProtocolGps oemProtocol;
            ICommunication comm = null;

            //创建板卡通讯实例
            if (commType == GpsCfg.CommType.GPRS)
            {
                comm = CommLibGlobal.CreateSocketInstance();
            }
            else
            {
                comm = CommLibGlobal.CreateSerialPortInstance();
            }

            //创建板卡命令集
            switch (oemType)
            {
                case GpsCfg.OEM_Type.NovAtel:
                    {
                        oemProtocol = new ProtocolNovatel(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.Cmc:
                    {
                        oemProtocol = new ProtocolCMC(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.Csi:
                    {
                        oemProtocol = new ProtocolCSI(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.K5:
                    {
                        oemProtocol = new ProtocolK5(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.ISuite:
                    {
                        oemProtocol = new ProtocolISuite(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.Magellan:
                    {
                        oemProtocol = new ProtocolMagellan(comm);
                        break;
                    }
                case GpsCfg.OEM_Type.Trimble:
                    {
                        oemProtocol = new ProtocolTrimble(comm);
                        break;
                    }
                default:
                    {
                        MessageBox.Show(string.Format("{0}GpsOemType = {1}", QUADATIA.CommunicationLibrary.Properties.Resources.Exception_UnsupportGpsBoard, (int)oemType));
                        return null;
                    }
            }
            //创建接收机实例
            DallaRia gps = new DallaRia(comm, oemProtocol, new ProtocolDallaRia(comm), new ProtocolGprs(comm), GpsTypeName);
            gps.CommunicationBy = commType;
            return gps;
        }

        /// <summary>
        /// 弹出接收机创建与配置的对话框
        /// </summary>
        /// <param name="parent">父窗体</param>
        /// <param name="perCreate">创建push机前备选的配置方法，配置对话框显示前执行</param>
        /// <returns></returns>
        public static DallaRia CreateByForm(Form parent, EventHandler perCreate)
        {
            FrmConnectSet connSet = new FrmConnectSet(parent);
            // perCreate receives the dialog as sender, so it can configure the form before
            // ShowDialog; a null callback is skipped.
            if (perCreate != null) perCreate(connSet, new EventArgs());
            // Any result other than OK, such as a cancelled dialog, returns null.
            if (connSet.ShowDialog() == DialogResult.OK)
            {
                return connSet.NewGps;
            }
            return null;
        }

        /// <summary>
        /// 弹出接收机创建与配置的对话框
        /// </summary>
        /// <param name="parent">父窗体</param>
        /// <param name="perCreate">创建push机前备选的配置方法,对话框加载完成前执行</param>
        /// <param name="isShowHpcConfig"></param>
        /// <returns></returns>
        public static DallaRia CreateByForm(Form parent, EventHandler perCreate, bool isShowHpcConfig)
        {
            FrmConnectSet connSet = new FrmConnectSet(parent);
            if (perCreate != null) perCreate(connSet, new EventArgs());
            // When true this behaves like the two-argument overload.
            if (isShowHpcConfig)
            {
                return (connSet.ShowDialog() == DialogResult.OK) ? connSet.NewGps : null;
            }
            else
            {
                // Otherwise the dialog's own isShowDialog decides: false returns NewGps without
                // showing the dialog at all, and true shows it and returns NewGps only on OK.
                isShowHpcConfig = connSet.isShowDialog;
                if (!isShowHpcConfig)
                {
                    return connSet.NewGps;
                }
                else
                {
                    if (connSet.ShowDialog() == DialogResult.OK)
                    {
                        isShowHpcConfig = connSet.isShowDialog;
                        return connSet.NewGps;
                    }
                    else return null;
                }
            }
        }
    }
}
