/*
 * Polls the total station's angle port. GetLastAngle sends a request and appends whatever text has
 * already arrived to a buffer kept between calls. Analyze marks the shared data Valid once at
 * least 10 characters are buffered and then empties the buffer. The text is only measured for
 * length; no angle value is parsed from it.
 */
using System;
using System.IO.Ports;
using BrabeRo;
using BrabeRo.Data;


namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// TVS测角通用协议
    /// </summary>
    public class ProtocolTSAngle : Protocol<TSAngleData>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sp"></param>
        public ProtocolTSAngle(TSAngleData data, SerialPort sp)
            : base(data, sp)
        {
        }
        /// <summary>
        /// Scratch value for the first 10 buffered characters; it is reset to empty after every
        /// Analyze.
        /// </summary>
        private string oneMsg;
        /// <summary>
        /// Accumulates port text across polls until Analyze consumes it.
        /// </summary>
        private string allTxt;
        /// <summary>
        /// 被调用来取得最新的测角数据
        /// </summary>
        /// <returns></returns>
        public bool GetLastAngle()
        {
            _comm.Write("T\r\n");

            // ReadExisting returns only the bytes already received, so the reply to this request
            // may arrive on a later call.
            allTxt += _comm.ReadExisting();
            Analyze();
            return true;
        }
        /// <summary>
        /// Busy-waits until any text arrives or timeout milliseconds pass, appending that text to
        /// the buffer.
        /// </summary>
        private bool WaitForSingle(int timeout)
        {
            int begin = Environment.TickCount;
            while (Environment.TickCount - begin < timeout)
            {
                string single = _comm.ReadExisting();
                if (single != string.Empty)
                {
                    allTxt += single;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        public override void Analyze()
        {

            // Example: if the buffer holds 3 characters, the reading is Invalid and the 3 are
            // kept. If the next poll adds 8 more, the buffer holds 11, so the reading is Valid and
            // all 11 are dropped, including the one beyond the first 10.
            oneMsg = (allTxt != null && allTxt.Length >= 10) ? allTxt.Substring(0, 10) : string.Empty;
            if (oneMsg != string.Empty)
            {
                Msg.ObsType = TSObsdataType.Valid;
                allTxt = string.Empty;
            }
            else
            {
                Msg.ObsType = TSObsdataType.Invalid;
                
            }
            oneMsg = string.Empty;
        }
    }
}
