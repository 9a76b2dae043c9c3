using System;
using System.Collections.Generic;
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收机厂家指令集。请求帧为 "##"+两字母指令码 + 2字节数据长度(小端) + 数据,
    /// 应答帧以 "$$"+同一指令码开头,其后2字节长度,第6字节为状态。
    /// 各指令目前只发送请求并等待应答,应答的数据尚不解析。
    /// </summary>
    public class ProtocolDallaRia : Protocol<DallaRiaData>
    {
        public const string COMMAND_NR = "##NR";
        public const string COMMAND_NL = "##NL";

        /// <summary>
        /// 接收机是否支持厂家指令;为false时不发送任何厂家指令
        /// </summary>
        public static bool SupportQuadatiaCommand = true;

        public ProtocolDallaRia(ICommunication comm)
            : base(new DallaRiaData(), comm)
        {
        }

        /// <summary>
        /// 接收机的通用设置
        /// </summary>
        public DallaRiaSetting Setting
        {
            get { return Msg.GeneralSetting; }
        }

        /// <summary>
        /// 组帧:指令头 + 2字节数据长度(小端) + 数据
        /// </summary>
        public static byte[] ConstructCommand(string head, byte[] data)
        {
            byte[] h = Encoding.ASCII.GetBytes(head);
            byte[] cmd = new byte[h.Length + 2 + data.Length];
            h.CopyTo(cmd, 0);
            cmd[h.Length] = (byte)(data.Length & 0xff);
            cmd[h.Length + 1] = (byte)(data.Length >> 8);
            data.CopyTo(cmd, h.Length + 2);
            return cmd;
        }

        /// <summary>
        /// 发送一条指令并等待其应答
        /// </summary>
        private bool Command(string code, byte[] data)
        {
            if (!SupportQuadatiaCommand)
                return false;
            int ackIndex = -1;
            return SendCommand(ConstructCommand("##" + code, data), Encoding.ASCII.GetBytes("$$" + code), 2, 1000, ref ackIndex);
        }

        private bool Command(string code)
        {
            return Command(code, new byte[0]);
        }

        private static byte[] Int32s(params int[] values)
        {
            List<byte> data = new List<byte>();
            foreach (int v in values)
                data.AddRange(BitConverter.GetBytes(v));
            return data.ToArray();
        }

        public bool GetVersion() { return Command("GV"); }
        public bool GetEndDay() { return Command("GE"); }
        public bool GetSetting() { return Command("GT"); }
        public bool SetSetting() { return Command("ST"); }
        public bool GetGPSSetting() { return Command("GG"); }
        public bool SetGPSSetting() { return Command("SP"); }
        public bool GetIRTKSetting() { return Command("GI"); }
        public bool SetIRTKSetting() { return Command("SK"); }
        public bool GetSupportCmdList() { return Command("GL"); }
        public bool GetDataLink() { return Command("GD"); }
        public bool GetVPNLink() { return Command("GN"); }
        public bool GetUpdateMsg() { return Command("GU"); }
        public bool GetGpsVol() { return Command("GB"); }

        public bool SetBase(QuadatiaBaseProperty baseProperty)
        {
            return Command("BS", Int32s((int)baseProperty.DataLinkMode, baseProperty.Channel));
        }

        public bool SetRover(QuadatiaRoverProperty roverProperty)
        {
            return Command("RS", Int32s((int)roverProperty.DataLinkMode, roverProperty.Channel));
        }

        public bool SetDataLink(WirelessSetting ws)
        {
            return Command("SL", Encoding.ASCII.GetBytes(ws.IPString + "," + ws.Port + "," + ws.CorsNodeString));
        }

        /// <summary>
        /// 确认更新通知,code 1为GPS通知,2为广告通知
        /// </summary>
        public void SetUpdateMsg_GPS(int code, bool showAgain)
        {
            Command("UG", Int32s(code, showAgain ? 1 : 0));
        }

        /// <summary>
        /// 确认软件更新并等待更新结果:0成功,1超时
        /// </summary>
        public int SetUpdateMsg_QUADATIA(bool update, bool showAgain)
        {
            return Command("UQ", Int32s(update ? 1 : 0, showAgain ? 1 : 0)) ? 0 : 1;
        }

        public void SetUpdateMsg_QUADATIA_QuickReturn(bool update, bool showAgain)
        {
            Command("UQ", Int32s(update ? 1 : 0, showAgain ? 1 : 0));
        }

        public void SetDisConnectMsg()
        {
            Command("DC");
        }

        public bool SetDirect(bool direct) { return Command("DR", Int32s(direct ? 1 : 0)); }
        public bool Shutdown() { return Command("SS"); }
        public void SetNetStatusV8HD6K(bool on) { Command("NS", Int32s(on ? 1 : 0)); }
        public bool SetIRTKCfg(byte[] cfg) { return Command("CS", cfg); }
        public bool GetIRTKCfg(ref byte[] cfg) { return Command("CG"); }
        public bool Gprs_GetSourcenodes(ref List<CorsNode> nodes) { return Command("GS"); }
        public bool Gprs_GetLinkStatus() { return Command("GK"); }

        #region 静态测量
        /// <summary>
        /// 开始静态记录,天线高以毫米计
        /// </summary>
        public bool Static_Start(int antennaHeightMM, string fileName, out int returnCode)
        {
            List<byte> data = new List<byte>(Int32s(antennaHeightMM));
            data.AddRange(Encoding.ASCII.GetBytes(fileName));
            returnCode = Command("TS", data.ToArray()) ? 0 : -1;
            return returnCode == 0;
        }

        public bool Static_Stop() { return Command("TP"); }
        public bool Static_SetStatic(int interval, int cutoff) { return Command("TI", Int32s(interval, cutoff)); }
        public bool Static_GetStatic(ref int interval, ref int cutoff) { return Command("TG"); }

        public bool Static_RecordingState(ref string fileName, ref DateTime startTime, ref uint value1, ref uint value2, ref bool isRecording)
        {
            return Command("TR");
        }

        public bool Static_DeleteFile(string[] fileNames, ref int result)
        {
            // null deletes every file.
            bool ok = Command("TD", Encoding.ASCII.GetBytes(fileNames == null ? string.Empty : string.Join(",", fileNames)));
            result = ok ? 0 : -1;
            return ok;
        }

        public bool Static_GetFileList(uint index, int count, ref List<string> names, ref List<DateTime> times, ref List<int> sizes, ref uint totalCount)
        {
            return Command("TL", Int32s((int)index, count));
        }
        #endregion
    }
}
