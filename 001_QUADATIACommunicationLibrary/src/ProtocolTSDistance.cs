/*
 * Sends total-station distance commands as ASCII text ending in a carriage return: measure, prism
 * mode, measuring mode, stop and laser on. No reply is read. Analyze only marks the shared data
 * Valid, so DistValue is never changed by this class.
 */
using System;
using System.IO.Ports;
using BrabeRo;
using BrabeRo.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// TS全站仪测距通用协议
    /// </summary>
    public class ProtocolTSDistance : Protocol<TSDistData>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolTSDistance(TSDistData data, SerialPort sp)
            : base(data, sp)
        {
        }
        /// <summary>
        /// 被调用来取得当前距离
        /// </summary>
        /// <returns></returns>
        public bool GetLastDistance()
        {

            // The command is written and the data is marked Valid at once; the result is always
            // true.
            _comm.Write("DFA#\r");
            Analyze();
            return true;
        }
        /// <summary>
        /// 设置反射片/无键反射片模式
        /// </summary>
        /// <param name="usePrism"></param>
        /// <returns></returns>
        public bool SetPrismMode(bool usePrism)
        {
            // true sends mode 2 and false sends mode 3.
            if (usePrism)
                _comm.Write("PSM 2\r");
            else
                _comm.Write("PSM 3\r");
            return true;
        }

        /// <summary>
        /// 设置测距模式
        /// </summary>
        /// <param name="tom"></param>
        public bool SetObserveMode(TSObserveMode tom)
        {
            // Single maps to DMM 0 and Track to DMM 1. Continue and any other value fall through
            // to DMM 2.
            switch (tom)
            {
                case TSObserveMode.Single:
                    _comm.Write("DMM 0\r");//Precise						
                    break;
                case TSObserveMode.Track:
                    _comm.Write("DMM 1\r");//Tracking							
                    break;
                case TSObserveMode.Continue:
                default:
                    _comm.Write("DMM 2\r");//Rapid							
                    break;
            }
            return true;
        }
        /// <summary>
        /// 停止测量
        /// </summary>
        /// <returns></returns>
        public bool StopDistanceObserve()
        {
            _comm.Write("DST\r");
            return true;
        }
        /// <summary>
        /// 开机后，要等一会
        /// </summary>
        /// <returns></returns>
        public bool Laser()
        {
            // Switches the laser on; always returns true.
            _comm.Write("LAS 1\r");
            return true;
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        public override void Analyze()
        {
            // Sets only ObsType; the distance value is left as it was.
            Msg.ObsType = TSObsdataType.Valid;
        }

    }
}
