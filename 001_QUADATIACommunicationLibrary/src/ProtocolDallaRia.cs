/*
 * Implements the receiver maker's binary request and reply command set on the shared channel,
 * storing answers in the DallaRiaData held in Msg. A Get method sends a two-letter code through
 * Query, which frames it with ConstructCommand and Text, then Request switches the channel to
 * command mode, writes and polls until FindReply finds the answer in the incoming bytes. The comma
 * fields are parsed in order into Setting or Msg.Wireless. Set methods send fields back in the
 * same order and report only whether the status byte was 0. Every call blocks until a reply or its
 * timeout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 接收机厂家指令集。
    /// 请求帧: "##"+两字母指令码, 2字节长度(小端), 数据。
    /// 应答帧: "$$"+同一指令码, 2字节长度(小端,为其后的字节数), 1字节状态(0成功), 数据。
    /// 数据为UTF-8文本,字段以','分隔;数字用'.'作小数点,日期为yyyy-MM-dd,时间为yyyy-MM-dd HH:mm:ss。
    /// <code>
    /// 指令 请求数据                                  应答数据                                       填写
    /// GV   -                                         id,硬件版本,固件版本                           Id, HardwareVersion, FirmwareVersion
    /// GE   -                                         注册到期日                                     RegistedDate
    /// GT   -                                         板卡,工作模式,数据链,信道,喇叭,电压,SC,有通知,GPS固件 GpsBordType, WorkMode, DateLink, RadioChannel, Speaker, VoltageValue, IsUsingSC, IsHaveMsg, GpsFirmWare
    /// ST   工作模式,数据链,信道,喇叭                  -
    /// GG   -                                         基站,基站类型,数据类型,截止角,GLONASS,GGA间隔,B,L(度),H,高程异常,天线高  GpsProperty
    /// SP   同GG应答                                  -
    /// GI   -                                         语音,存差分,显示更新,远程连接,动静态,服务器IP(a.b.c.d),端口  VoiceType ... ServerPort
    /// SK   同GI应答                                  -
    /// GL   -                                         支持位0,支持位1,支持位2                        SupportCmd
    /// GD   -                                         模块,服务器类型,接入点,IP,端口,源节点,认证串,用户名,工作组,用网址  Msg.Wireless
    /// GN   -                                         VPN用户名,VPN密码                              Msg.Wireless
    /// GU   -                                         本机通知\0GPS通知\0广告\0                       UpdateMessage
    /// GB   -                                         电压                                           VoltagePresent
    /// BS   数据链,信道                               -                                              (基准站)
    /// RS   数据链,信道                               -                                              (流动站)
    /// SL   同GD应答                                  -
    /// UG   通知码(1 GPS,2 广告),再显示                -
    /// UQ   更新,再显示                               -  (状态0为更新成功)
    /// DC   -                                         -  (断开通知)
    /// DR   直连(1/0)                                 -
    /// SS   -                                         -  (关机)
    /// NS   网络状态(1/0)                             -
    /// CS   配置文件字节                              -
    /// CG   -                                         配置文件字节
    /// GS   -                                         名称,差分类型,描述;...                         CORS源节点
    /// GK   -                                         已连接(1/0)
    /// TS   天线高(mm),文件名                         -  (状态为返回码)
    /// TP   -                                         -
    /// TI   采样间隔,截止角                           -
    /// TG   -                                         采样间隔,截止角
    /// TR   -                                         文件名,开始时间,文件大小,已记录秒数,记录中(1/0)
    /// TD   文件名,...(空为全部)                      -  (状态为结果)
    /// TL   起始序号,个数                             总数;文件名,时间,大小;...
    /// </code>
    /// </summary>
    public class ProtocolDallaRia : Protocol<DallaRiaData>
    {
        public const string COMMAND_NR = "##NR";
        public const string COMMAND_NL = "##NL";

        /// <summary>
        /// 接收机是否支持厂家指令;为false时不发送任何厂家指令
        /// </summary>
        public static bool SupportQuadatiaCommand = true;

        /// <summary>
        /// Numbers are formatted and parsed with the invariant culture so '.' stays the decimal
        /// point whatever the device's regional settings.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private const string DateFormat = "yyyy-MM-dd";
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public ProtocolDallaRia(ICommunication comm)
            : base(new DallaRiaData(), comm)
        {
        }

        /// <summary>
        /// 接收机的通用设置
        /// </summary>
        public DallaRiaSetting Setting
        {
            // Returns Msg.GeneralSetting each time; the Get methods write into this same object,
            // so readers see the latest values.
            get { return Msg.GeneralSetting; }
        }

        /// <summary>
        /// 组帧:指令头 + 2字节数据长度(小端) + 数据
        /// </summary>
        public static byte[] ConstructCommand(string head, byte[] data)
        {
            // Example: head "##GB" with empty data gives six bytes, the four ASCII characters then
            // 0x00 0x00; 300 data bytes give length bytes 0x2C 0x01.
            byte[] h = Encoding.ASCII.GetBytes(head);
            byte[] cmd = new byte[h.Length + 2 + data.Length];
            h.CopyTo(cmd, 0);
            // The length field holds 16 bits, so data must not exceed 65535 bytes; higher bits are
            // dropped.
            cmd[h.Length] = (byte)(data.Length & 0xff);
            cmd[h.Length + 1] = (byte)(data.Length >> 8);
            data.CopyTo(cmd, h.Length + 2);
            return cmd;
        }

        /// <summary>
        /// 发送一条指令并读取完整应答,返回状态字节及其后的数据;无应答时返回null
        /// </summary>
        private byte[] Request(string code, byte[] data, int timeOut)
        {
            // Returns null without touching the channel when the commands are switched off or the
            // port is closed, which every caller treats as no reply.
            if (!SupportQuadatiaCommand || !_comm.IsOpen)
                return null;
            // The channel is put in Command mode and WaitCommSingel gets 500 ms; if it fails, the
            // previous mode is restored and nothing is sent.
            CommTransStatus.RunMode oldmode = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))
            {
                CTS.Mode = oldmode;
                return null;
            }
            byte[] head = Encoding.ASCII.GetBytes("$$" + code);
            byte[] cmd = ConstructCommand("##" + code, data);
            byte[] reply = null;
            // Up to two attempts, each with the full timeout, so a missing reply can block for
            // twice timeOut plus the 500 ms wait.
            for (int i = 0; i < 2 && reply == null && _comm.IsOpen; i++)
            {
                List<byte> readed = new List<byte>(256);
                // Stale bytes are discarded before each write so an earlier reply with the same
                // code cannot be taken for this one.
                _comm.DiscardInBuffer();
                Write(cmd, 0, cmd.Length);
                int tick = Environment.TickCount;
                // Subtracting TickCount values gives the elapsed time correctly even when the
                // counter wraps past int.MaxValue.
                while (reply == null && Environment.TickCount - tick < timeOut && _comm.IsOpen)
                {
                    int available = _comm.BytesToRead;
                    if (available <= 0)
                    {
                        // Polls every 10 ms while no bytes are waiting.
                        Thread.Sleep(10);
                        continue;
                    }
                    byte[] buf = new byte[available];
                    int count = Read(buf, 0, available);
                    for (int k = 0; k < count; k++)
                        readed.Add(buf[k]);
                    // The whole buffer is scanned again after each read, so a reply split across
                    // several reads is found once its last byte arrives.
                    reply = FindReply(readed, head);
                }
            }
            // The channel ends in Data mode whatever the result.
            CTS.Mode = CommTransStatus.RunMode.Data;
            return reply;
        }

        /// <summary>
        /// 在已读字节中找出完整的应答帧,返回状态字节及数据
        /// </summary>
        private static byte[] FindReply(List<byte> buf, byte[] head)
        {
            // The loop needs room for the head and the two length bytes before it reads them.
            for (int i = 0; i + head.Length + 2 <= buf.Count; i++)
            {
                bool pass = true;
                for (int m = 0; m < head.Length && pass; m++)
                    pass = buf[i + m] == head[m];
                if (!pass)
                    continue;
                // The length counts the status byte plus the data: "$$GB", 0x04 0x00, 0x00, "7.4"
                // has length 4 and returns the bytes 0, '7', '.', '4'.
                int len = buf[i + head.Length] | (buf[i + head.Length + 1] << 8);
                int start = i + head.Length + 2;
                // A matching head whose frame is still incomplete returns null at once rather than
                // scanning further, so Request keeps reading; a length of 0 is never accepted,
                // which guarantees a status byte at index 0.
                if (len < 1 || buf.Count < start + len)
                    return null;
                return buf.GetRange(start, len).ToArray();
            }
            return null;
        }

        /// <summary>
        /// 发送指令,应答状态为0时返回其文本字段,否则返回null
        /// </summary>
        private string[] Query(string code, params object[] fields)
        {
            // Every text command waits 1500 ms per attempt.
            byte[] reply = Request(code, Text(fields), 1500);
            if (reply == null || reply[0] != 0)
                return null;
            // The status byte is skipped; Split always returns at least one element, so f[0]
            // exists even when the data is empty.
            return Encoding.UTF8.GetString(reply, 1, reply.Length - 1).Split(',');
        }

        private bool Command(string code, params object[] fields)
        {
            // Success means only that the receiver answered with status 0.
            return Query(code, fields) != null;
        }

        private static byte[] Text(object[] fields)
        {
            string[] s = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                // Example: SetSetting with RoverStation, Net, channel 5 and speaker 1 sends
                // "1,2,5,1"; true and false become "1" and "0", and values are joined with ',', so
                // a text value must not contain a comma.
                if (fields[i] is bool)
                    s[i] = (bool)fields[i] ? "1" : "0";
                else if (fields[i] is Enum)
                    s[i] = Convert.ToInt32(fields[i]).ToString(Inv);
                else
                    s[i] = Convert.ToString(fields[i], Inv);
            }
            return Encoding.UTF8.GetBytes(string.Join(",", s));
        }

        /// <summary>
        /// These parse with the invariant culture and throw FormatException on malformed text; the
        /// Get methods do not catch it.
        /// </summary>
        private static int ToInt(string s) { return int.Parse(s, Inv); }
        private static double ToDouble(string s) { return double.Parse(s, Inv); }
        /// <summary>
        /// Any text other than "1", including "true", reads as false.
        /// </summary>
        private static bool ToBool(string s) { return s == "1"; }

        public bool GetVersion()
        {
            string[] f = Query("GV");
            // A reply with too few fields is treated like no reply and leaves Setting unchanged.
            if (f == null || f.Length < 3)
                return false;
            Setting.Id = f[0];
            Setting.HardwareVersion = ToDouble(f[1]);
            Setting.FirmwareVersion = ToDouble(f[2]);
            return true;
        }

        public bool GetEndDay()
        {
            string[] f = Query("GE");
            if (f == null)
                return false;
            // The date must match yyyy-MM-dd exactly, or ParseExact throws.
            Setting.RegistedDate = DateTime.ParseExact(f[0], DateFormat, Inv);
            return true;
        }

        public bool GetSetting()
        {
            string[] f = Query("GT");
            if (f == null || f.Length < 9)
                return false;
            // Fields 0 to 8 are cast in order; an integer outside an enum's names is still stored.
            Setting.GpsBordType = (GPSBordType)ToInt(f[0]);
            Setting.WorkMode = (WorkMode)ToInt(f[1]);
            Setting.DateLink = (DataLinKMode)ToInt(f[2]);
            Setting.RadioChannel = ToInt(f[3]);
            Setting.Speaker = ToInt(f[4]);
            Setting.VoltageValue = ToDouble(f[5]);
            Setting.IsUsingSC = ToBool(f[6]);
            Setting.IsHaveMsg = ToBool(f[7]);
            Setting.GpsFirmWare = f[8];
            // Then the radio module: type, status, hardware and firmware version, power, signal-to-noise.
            if (f.Length >= 15)
            {
                // Fields 9 to 14 are optional; a shorter reply leaves the module values from the
                // last full reply in place.
                V30Module m = Setting.V30CurrentModule;
                m.Type = (V30Module.ModuleAllType)ToInt(f[9]);
                m.StatusMark = (V30Module.ErrorMark)ToInt(f[10]);
                m.HardwareVersion = ToDouble(f[11]);
                m.FirmwareVersion = ToDouble(f[12]);
                m.Power = (V30Module.RadioPower)ToInt(f[13]);
                Setting.RadioSignalToNoise = ToDouble(f[14]);
            }
            return true;
        }

        public bool SetSetting()
        {
            // Only these four of the fields GT returns are sent, in the same order.
            return Command("ST", Setting.WorkMode, Setting.DateLink, Setting.RadioChannel, Setting.Speaker);
        }

        public bool GetGPSSetting()
        {
            string[] f = Query("GG");
            if (f == null || f.Length < 11)
                return false;
            GPSProperty p = Setting.GpsProperty;
            p.IsBase = ToBool(f[0]);
            p.RTKType = (BaseType)ToInt(f[1]);
            p.GpsDataType = (RefType)ToInt(f[2]);
            p.EcutOff = ToInt(f[3]);
            p.IsUseGLONASS = ToBool(f[4]);
            p.GGAInterval = ToInt(f[5]);
            BLH pos = new BLH();
            // The receiver sends degrees and BLH holds radians: 30 becomes 30 × π / 180 ≈ 0.5236.
            pos.B = ToDouble(f[6]) * Math.PI / 180;
            pos.L = ToDouble(f[7]) * Math.PI / 180;
            pos.H = ToDouble(f[8]);
            p.BasePosition = pos;
            p.UndulationHeight = ToDouble(f[9]);
            p.AntH = ToDouble(f[10]);
            return true;
        }

        public bool SetGPSSetting()
        {
            GPSProperty p = Setting.GpsProperty;
            // Fields go back in the order GG returns them, with B and L turned from radians back
            // to degrees.
            return Command("SP", p.IsBase, p.RTKType, p.GpsDataType, p.EcutOff, p.IsUseGLONASS, p.GGAInterval,
                p.BasePosition.B * 180 / Math.PI, p.BasePosition.L * 180 / Math.PI, p.BasePosition.H, p.UndulationHeight, p.AntH);
        }

        public bool GetIRTKSetting()
        {
            string[] f = Query("GI");
            if (f == null || f.Length < 7)
                return false;
            Setting.VoiceType = (IRTKVoiceType)ToInt(f[0]);
            Setting.IsStoreRenix = ToBool(f[1]);
            Setting.IsShowUpdateMsg = ToBool(f[2]);
            Setting.IsRemoteConnection = ToBool(f[3]);
            Setting.IsDynStatic = ToBool(f[4]);
            // The address arrives as a.b.c.d; each part is parsed into the existing ServerIP
            // array, and missing parts leave its other bytes as they were.
            string[] ip = f[5].Split('.');
            for (int i = 0; i < 4 && i < ip.Length; i++)
                Setting.ServerIP[i] = byte.Parse(ip[i], Inv);
            Setting.ServerPort = ToInt(f[6]);
            return true;
        }

        public bool SetIRTKSetting()
        {
            byte[] ip = Setting.ServerIP;
            // Writes ServerIP back as a.b.c.d, so the array needs at least four bytes.
            return Command("SK", Setting.VoiceType, Setting.IsStoreRenix, Setting.IsShowUpdateMsg, Setting.IsRemoteConnection,
                Setting.IsDynStatic, string.Format("{0}.{1}.{2}.{3}", ip[0], ip[1], ip[2], ip[3]), Setting.ServerPort);
        }

        public bool GetSupportCmdList()
        {
            string[] f = Query("GL");
            if (f == null || f.Length < 3)
                return false;
            // The three integers are cast to the flag types without checking.
            Setting.SupportCmd.data0 = (SupportCommand.SCL0)ToInt(f[0]);
            Setting.SupportCmd.data1 = (SupportCommand.SCL1)ToInt(f[1]);
            Setting.SupportCmd.data2 = (SupportCommand.SCL2)ToInt(f[2]);
            return true;
        }

        public bool GetDataLink()
        {
            string[] f = Query("GD");
            if (f == null || f.Length < 10)
                return false;
            // Fills the existing Msg.Wireless object in place; Port and WorkGroup are integers,
            // and UseUrl is '1' or '0'.
            WirelessSetting w = Msg.Wireless;
            w.Wireless = (WirelessSetting.WirelessType)ToInt(f[0]);
            w.Server = (WirelessSetting.ServerType)ToInt(f[1]);
            w.ISP = f[2];
            w.IPString = f[3];
            w.Port = ToInt(f[4]);
            w.CorsNodeString = f[5];
            w.UserAndPassword = f[6];
            w.UserName = f[7];
            w.WorkGroup = ToInt(f[8]);
            w.UseUrl = ToBool(f[9]);
            return true;
        }

        public bool SetDataLink(WirelessSetting ws)
        {
            // Sends the given setting, not Msg.Wireless, in the same field order as the GD reply.
            return Command("SL", ws.Wireless, ws.Server, ws.ISP, ws.IPString, ws.Port, ws.CorsNodeString,
                ws.UserAndPassword, ws.UserName, ws.WorkGroup, ws.UseUrl);
        }

        public bool GetVPNLink()
        {
            string[] f = Query("GN");
            if (f == null || f.Length < 2)
                return false;
            Msg.Wireless.VPNUserName = f[0];
            Msg.Wireless.VPNPassword = f[1];
            return true;
        }

        public bool GetUpdateMsg()
        {
            // Uses Request directly because the three messages are separated by zero characters,
            // not commas, so a message may itself contain commas.
            byte[] reply = Request("GU", new byte[0], 1500);
            if (reply == null || reply[0] != 0)
                return false;
            string[] m = Encoding.UTF8.GetString(reply, 1, reply.Length - 1).Split('\0');
            // The trailing zero yields an empty fourth element that is ignored; a missing message
            // reads as empty.
            Setting.UpdateMessage.QUADATIAMsg = m.Length > 0 ? m[0] : string.Empty;
            Setting.UpdateMessage.GPSMsg = m.Length > 1 ? m[1] : string.Empty;
            Setting.UpdateMessage.ADMsg = m.Length > 2 ? m[2] : string.Empty;
            return true;
        }

        public bool GetGpsVol()
        {
            string[] f = Query("GB");
            if (f == null)
                return false;
            Setting.VoltagePresent = ToDouble(f[0]);
            return true;
        }

        public bool SetBase(QuadatiaBaseProperty baseProperty)
        {
            return Command("BS", baseProperty.DataLinkMode, baseProperty.Channel);
        }

        public bool SetRover(QuadatiaRoverProperty roverProperty)
        {
            return Command("RS", roverProperty.DataLinkMode, roverProperty.Channel);
        }

        /// <summary>
        /// 确认更新通知,code 1为GPS通知,2为广告通知
        /// </summary>
        public void SetUpdateMsg_GPS(int code, bool showAgain)
        {
            // The result is not reported.
            Command("UG", code, showAgain);
        }

        /// <summary>
        /// 确认软件更新并等待更新结果:0成功,1超时
        /// </summary>
        public int SetUpdateMsg_QUADATIA(bool update, bool showAgain)
        {
            // No reply and a non-zero status both map to 1.
            return Command("UQ", update, showAgain) ? 0 : 1;
        }

        public void SetUpdateMsg_QUADATIA_QuickReturn(bool update, bool showAgain)
        {
            // Writes the frame without switching mode or waiting, so any reply stays in the input
            // buffer until the next Request discards it.
            byte[] cmd = ConstructCommand("##UQ", Text(new object[] { update, showAgain }));
            Write(cmd, 0, cmd.Length);
        }

        public void SetDisConnectMsg()
        {
            if (!SupportQuadatiaCommand)
                return;
            // Sent without waiting; no reply is read.
            byte[] cmd = ConstructCommand("##DC", new byte[0]);
            Write(cmd, 0, cmd.Length);
        }

        public bool SetDirect(bool direct) { return Command("DR", direct); }
        public bool Shutdown() { return Command("SS"); }
        /// <summary>
        /// The result of NS is discarded.
        /// </summary>
        public void SetNetStatusV8HD6K(bool on) { Command("NS", on); }

        public bool SetIRTKCfg(byte[] cfg)
        {
            // The configuration file goes out as raw bytes, not comma text, with a 3000 ms timeout
            // per attempt.
            byte[] reply = Request("CS", cfg, 3000);
            return reply != null && reply[0] == 0;
        }

        public bool GetIRTKCfg(ref byte[] cfg)
        {
            byte[] reply = Request("CG", new byte[0], 3000);
            if (reply == null || reply[0] != 0)
                return false;
            // The payload after the status byte is the file; an empty file gives a zero-length
            // array.
            cfg = new byte[reply.Length - 1];
            Array.Copy(reply, 1, cfg, 0, cfg.Length);
            return true;
        }

        public bool Gprs_GetSourcenodes(ref List<CorsNode> nodes)
        {
            // This request waits 5000 ms per attempt, longer than the text commands.
            byte[] reply = Request("GS", new byte[0], 5000);
            if (reply == null || reply[0] != 0)
                return false;
            // Entries are split on ';' with empty ones dropped, then on ','; for "A,RTCM32,x;B"
            // two nodes are added, the second with empty type and description. nodes must be
            // non-null and is appended to, not cleared.
            foreach (string item in Encoding.UTF8.GetString(reply, 1, reply.Length - 1).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = item.Split(',');
                CorsNode node = new CorsNode();
                node.Name = f[0];
                node.RefTypeString = f.Length > 1 ? f[1] : string.Empty;
                node.Description = f.Length > 2 ? f[2] : string.Empty;
                nodes.Add(node);
            }
            return true;
        }

        public bool Gprs_GetLinkStatus()
        {
            string[] f = Query("GK");
            // False both when the receiver does not answer and when it reports no link.
            return f != null && ToBool(f[0]);
        }

        #region 静态测量
        /// <summary>
        /// 开始静态记录,天线高以毫米计;returnCode为应答状态,-1为无应答
        /// </summary>
        public bool Static_Start(int antennaHeightMM, string fileName, out int returnCode)
        {
            byte[] reply = Request("TS", Text(new object[] { antennaHeightMM, fileName }), 1500);
            // True when the receiver answered; its callers read the code (0 and 5 start recording).
            returnCode = reply == null ? -1 : reply[0];
            return reply != null;
        }

        public bool Static_Stop() { return Command("TP"); }
        public bool Static_SetStatic(int interval, int cutoff) { return Command("TI", interval, cutoff); }

        public bool Static_GetStatic(ref int interval, ref int cutoff)
        {
            string[] f = Query("TG");
            if (f == null || f.Length < 2)
                return false;
            interval = ToInt(f[0]);
            cutoff = ToInt(f[1]);
            return true;
        }

        /// <summary>
        /// 记录状态:文件名,开始时间,文件大小(value1,字节),已记录秒数(value2),是否记录中
        /// </summary>
        public bool Static_RecordingState(ref string fileName, ref DateTime startTime, ref uint value1, ref uint value2, ref bool isRecording)
        {
            string[] f = Query("TR");
            if (f == null || f.Length < 5)
                return false;
            fileName = f[0];
            // The start time must match yyyy-MM-dd HH:mm:ss exactly.
            startTime = DateTime.ParseExact(f[1], TimeFormat, Inv);
            value1 = uint.Parse(f[2], Inv);
            value2 = uint.Parse(f[3], Inv);
            isRecording = ToBool(f[4]);
            return true;
        }

        /// <summary>
        /// A string[] is passed as object[] through array covariance, each name becoming one field;
        /// an empty array sends no data.
        /// </summary>
        public bool Static_DeleteFile(string[] fileNames, ref int result)
        {
            // null deletes every file.
            byte[] reply = Request("TD", Text(fileNames == null ? new object[0] : fileNames), 3000);
            // -1 stands for no reply; any status but 0 returns false.
            result = reply == null ? -1 : reply[0];
            return result == 0;
        }

        /// <summary>
        /// 从index起取至多count个文件,追加到各列表
        /// </summary>
        public bool Static_GetFileList(uint index, int count, ref List<string> names, ref List<DateTime> times, ref List<int> sizes, ref uint totalCount)
        {
            string[] f = Query("TL", index, count);
            if (f == null)
                return false;
            // Query has already split on ','; rejoining and splitting on ';' recovers the records.
            // A total of 5 followed by two records sets totalCount to 5 and appends two entries to
            // each list, while a reply of just "0" appends nothing.
            string[] items = string.Join(",", f).Split(';');
            totalCount = uint.Parse(items[0], Inv);
            for (int i = 1; i < items.Length; i++)
            {
                string[] item = items[i].Split(',');
                names.Add(item[0]);
                // Each time must match yyyy-MM-dd HH:mm:ss exactly.
                times.Add(DateTime.ParseExact(item[1], TimeFormat, Inv));
                sizes.Add(ToInt(item[2]));
            }
            return true;
        }
        #endregion
    }
}
