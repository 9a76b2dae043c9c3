/*
 * Provides the shared command-and-reply machinery for receiver protocols. A generic base holds the
 * data object, the communication channel and a CommTransStatus in CTS, and subclasses supply
 * SearchOne, Analyze and Initialize. Each SendCommand overload switches CTS to command mode and
 * waits for the status to leave Reading. It then repeatedly clears the input, writes the command
 * and polls the channel until a wanted reply appears, the timeout passes or the static Running
 * flag is cleared. Text replies are matched by substring or by regular expression, and binary
 * replies byte by byte.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO.Ports;
using System.Text;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 协议分析类
    /// </summary>
    public abstract class Protocol<Data> : IProtocol where Data : IDataType,new()
    {
        protected Data _msg;
        protected ICommunication _comm = null;
        /// <summary>
        /// Neither constructor sets CTS. It must be assigned before SendCommand or WaitCommSingel
        /// runs, or they throw NullReferenceException. Its Status is only read here, and its Mode
        /// is written.
        /// </summary>
        public CommTransStatus CTS;
        protected GpsCfg.CommType _communicationBy = GpsCfg.CommType.Serial;
        #region 构造函数
        /// <summary>
        /// comm is stored as given, even null; only msg is checked.
        /// </summary>
        public Protocol(Data msg, ICommunication comm)
        {
            if (msg == null)
            {
                throw new NullReferenceException("msg不能为空");
            }

            _msg = msg;
            _comm = comm;
        }

        /// <summary>
        /// The port name and baud rate go into a new SystemSerialPort as a "name,baud" string, so
        /// COM3 at 9600 gives "COM3,9600". The SerialPort object itself is not kept.
        /// </summary>
        public Protocol(Data msg, SerialPort comm)
        {
            if (msg == null)
            {
                throw new NullReferenceException("msg不能为空");
            }

            _msg = msg;
            _comm = new SystemSerialPort();
            _comm.DeviceSetting = comm.PortName + "," + comm.BaudRate.ToString();
        }
        #endregion

        #region 常用方法
        public Data Msg
        {
            get
            {
                return _msg;
            }
        }

        public ICommunication Comm
        {
            get
            {
                return _comm;
            }
        }

        public GpsCfg.CommType CommunicationBy
        {
            get { return _communicationBy; }
            set { _communicationBy = value; }
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// These defaults are empty, so a subclass that does not override them does nothing on
        /// these calls.
        /// </summary>
        public virtual void Initialize()
        {

        }

        /// <summary>
        /// 查找一个数据包的方法
        /// </summary>
        public virtual void SearchOne(List<byte> buf)
        {

        }

        /// <summary>
        /// 分析一个数据包
        /// </summary>
        public virtual void Analyze()
        {

        }
        #endregion

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        public bool SendCommand(string command, string ack1, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            // Each convenience overload puts its replies in a list in argument order, so
            // ackFindIndex 0 means ack1, 1 means ack2, and so on.
            List<string> ack = new List<string>();
            ack.Add(ack1);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        /// <param name="ack2">应答2</param>
        /// <returns></returns>
        public bool SendCommand(string command, string ack1, string ack2, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            List<string> ack = new List<string>();
            ack.Add(ack1);
            ack.Add(ack2);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        /// <param name="ack2">应答2</param>
        /// <param name="ack3">应答3</param>
        /// <returns></returns>
        public bool SendCommand(string command, string ack1, string ack2, string ack3, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            List<string> ack = new List<string>();
            ack.Add(ack1);
            ack.Add(ack2);
            ack.Add(ack3);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指定</param>
        /// <param name="ack">应答</param>
        /// <param name="TryTime">尝试次数</param>
        /// <param name="TimeOut">超时时间(毫秒)</param>
        public bool SendCommand(string command, List<string> ack, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            #region 等待串口空闲并写入命令
            // Command mode is set before the idle wait, and every exit path sets Data, whatever
            // mode was active before the call.
            CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))
            {
                CTS.Mode = CommTransStatus.RunMode.Data;
                return false;
            }
            // ackReaded is created once and is not cleared between tries, so text received during
            // an earlier try can still satisfy the search in a later one.
            ackFindIndex = -1;
            StringBuilder ackReaded = new StringBuilder(2048);
            // Running is static per closed generic type, so it is shared by every Protocol with
            // the same Data. Each SendCommand sets it true, and clearing it from another thread
            // ends every wait loop of that type.
            Protocol<Data>.Running = true;
            #endregion


            #region 尝试TryTime次发送与接收
            // Each try discards pending input, sends the command, then polls for up to TimeOut ms.
            // For example, TryTime 3 with TimeOut 1000 can block for about 3.5 s, counting the 500
            // ms idle wait.
            for (int i = 0; i < TryTime && Running && ackFindIndex == -1; i++)
            {
                //检测串口是否可用
                if (!_comm.IsOpen)
                {
                    CTS.Mode = CommTransStatus.RunMode.Data;
                    return false;
                }

                //清串口
                _comm.DiscardInBuffer();
                WriteLine(command);

                #region 等待找到指令并超时
                double stickTime = Environment.TickCount;
                while (Environment.TickCount - stickTime < TimeOut && Running && ackFindIndex == -1)
                {
                    #region 等待50ms
                    double stickTime2 = Environment.TickCount;
                    // Sleeps in 10 ms steps for at most about 50 ms while no bytes are waiting, so
                    // the outer loop re-checks the timeout and Running roughly every 50 ms.
                    while (_comm.BytesToRead <= 0 && Environment.TickCount - stickTime2 < 50)
                    {
                        Thread.Sleep(10);
                    }
                    #endregion
                    int available = _comm.BytesToRead;
                    if (available > 0)
                    {
                        ackReaded.Append(ReadExisting());

                        #region 查找ack
                        // Replies are tried in list order, and the first one found anywhere in the
                        // text wins. If both ack1 and ack2 are present, ackFindIndex is 0 even
                        // when ack2 arrived first.
                        for (int j = 0; j < ack.Count; j++)
                        {
                            if (ackReaded.ToString().IndexOf(ack[j]) != -1)
                            {
                                ackFindIndex = j;
                                break;
                            }
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
            CTS.Mode = CommTransStatus.RunMode.Data;
            if (ackFindIndex == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答,并返回Match对象
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ackPattern">应答的正则表达式</param>
        /// <param name="regexOption">正则选项</param>
        public Match SendCommand(string command, string ackPattern, RegexOptions regexOption, int TryTime, int TimeOut)
        {
            // Unlike the list overloads, this one sets Running and saves the mode before the idle
            // wait. The saved mode is restored only when that wait fails; every other exit leaves
            // Data mode.
            StringBuilder ackReaded = new StringBuilder(2048);
            Protocol<Data>.Running = true;
            // matchNothing comes from a pattern whose class [^\s\S] matches no character, so its
            // Success is always false. Callers test Success to tell that no reply was found.
            Match Result = matchNothing;
            CommTransStatus.RunMode runMode = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.Command;

            #region 等待串口空闲并写入命令
            if (!WaitCommSingel(500))
            {
                CTS.Mode = runMode;
                return matchNothing;
            }
            #endregion


            #region 尝试TryTime次发送与接收
            for (int i = 0; i < TryTime && Running; i++)
            {
                //检测串口是否可用
                if (!_comm.IsOpen)
                {
                    CTS.Mode = CommTransStatus.RunMode.Data;
                    // Result here is either matchNothing or the last failed match, and both have
                    // Success false.
                    return Result;
                }

                //清串口
                _comm.DiscardInBuffer();
                WriteLine(command);

                #region 等待找到指令并超时
                double stickTime = Environment.TickCount;
                while (Environment.TickCount - stickTime < TimeOut && Running)
                {
                    #region 等待50ms
                    double stickTime2 = Environment.TickCount;
                    while (_comm.BytesToRead <= 0 && Environment.TickCount - stickTime2 < 50)
                    {
                        Thread.Sleep(10);
                    }
                    #endregion
                    int available = _comm.BytesToRead;
                    if (available > 0)
                    {
                        ackReaded.Append(ReadExisting());

                        #region 查找ack
                        // The whole accumulated text is matched again after each read, so a reply
                        // split across several reads still matches once it is complete.
                        Result = Regex.Match(ackReaded.ToString(),ackPattern,regexOption);
                        if (Result.Success)
                        {
                            CTS.Mode = CommTransStatus.RunMode.Data;
                            return Result;
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
            CTS.Mode = CommTransStatus.RunMode.Data;
            return matchNothing;
        }
        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        public bool SendCommand(byte[] command, byte[] ack1, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            List<byte[]> ack = new List<byte[]>();
            ack.Add(ack1);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        /// <param name="ack2">应答2</param>
        /// <returns></returns>
        public bool SendCommand(byte[] command, byte[] ack1, byte[] ack2, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            List<byte[]> ack = new List<byte[]>();
            ack.Add(ack1);
            ack.Add(ack2);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指令</param>
        /// <param name="ack1">应答1</param>
        /// <param name="ack2">应答2</param>
        /// <param name="ack3">应答3</param>
        /// <returns></returns>
        public bool SendCommand(byte[] command, byte[] ack1, byte[] ack2, byte[] ack3, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            List<byte[]> ack = new List<byte[]>();
            ack.Add(ack1);
            ack.Add(ack2);
            ack.Add(ack3);
            return SendCommand(command, ack, TryTime, TimeOut, ref ackFindIndex);
        }

        /// <summary>
        /// 发送指令,并等待找到指定应答
        /// </summary>
        /// <param name="command">指定</param>
        /// <param name="ack">应答</param>
        /// <param name="TryTime">尝试次数</param>
        /// <param name="TimeOut">超时时间(毫秒)</param>
        public bool SendCommand(byte[] command, List<byte[]> ack, int TryTime, int TimeOut, ref int ackFindIndex)
        {
            // The previous mode is restored only if the idle wait fails. Every later exit sets
            // Data.
            CommTransStatus.RunMode oldmode = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.Command;
            #region 等待串口空闲并写入命令
            if (!WaitCommSingel(500))
            {
                CTS.Mode = oldmode;
                return false;
            }
            ackFindIndex = -1;
            List<byte> ackReaded = new List<byte>(2048);
            Protocol<Data>.Running = true;
            #endregion


            #region 尝试TryTime次发送与接收
            for (int i = 0; i < TryTime && Running && ackFindIndex == -1; i++)
            {

                //检测串口是否可用
                if (!_comm.IsOpen)
                {
                    CTS.Mode = CommTransStatus.RunMode.Data;
                    return false;
                }

                // Unlike the text overload, the received bytes are cleared at the start of each
                // try, so only bytes that arrive after the current send can match.
                ackReaded.Clear();

                //清串口
                _comm.DiscardInBuffer();
                Write(command, 0, command.Length);

                #region 等待找到指令并超时
                double stickTime = Environment.TickCount;
                while (Environment.TickCount - stickTime < TimeOut && Running && ackFindIndex == -1)
                {
                    #region 等待50ms
                    double stickTime2 = Environment.TickCount;
                    // ackFindIndex is also checked here, but it changes only inside the search
                    // below, which returns at once on a match.
                    while (_comm.BytesToRead <= 0 && Environment.TickCount - stickTime2 < 50 && ackFindIndex == -1)
                    {
                        Thread.Sleep(10);
                    }
                    #endregion
                    int available = _comm.BytesToRead;
                    if (available > 0)
                    {
                        byte[] buf = new byte[available];
                        Read(buf, 0, available);
                        ackReaded.AddRange(buf);

                        #region 查找ack
                        // Every start offset j in the received bytes is tried against each reply
                        // in turn. The earliest position wins, and at the same position the lower
                        // index wins. For example, received bytes 1,2 with replies [2] and [1]
                        // give ackFindIndex 1, because [1] matches at offset 0.
                        for (int j = 0; j < ackReaded.Count; j++)
                        {
                            for (int k = 0; k < ack.Count; k++)
                            {
                                // A reply longer than the bytes left after j is skipped, which
                                // keeps j + m inside the list.
                                if (ackReaded.Count - j < ack[k].Length)
                                {
                                    continue;
                                }
                                bool pass = true;
                                for (int m = 0; m < ack[k].Length; m++)
                                {
                                    if (ackReaded[j + m] != ack[k][m])
                                    {
                                        pass = false;
                                        break;
                                    }
                                }
                                if (pass)
                                {
                                    ackFindIndex = k;
                                    CTS.Mode = CommTransStatus.RunMode.Data;
                                    return true;
                                }
                            }
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
            CTS.Mode = CommTransStatus.RunMode.Data;
            return false;
        }

        /// <summary>
        /// 等待串口空闲
        /// </summary>
        public bool WaitCommSingel(int timeout)
        {
            int stickTime = Environment.TickCount;
            // Only the Reading status blocks; Idle and Writing pass at once. The result is false
            // if Reading lasts for the whole timeout, which is 500 ms in every SendCommand.
            while (CTS.Status == CommTransStatus.RunStatus.Reading && Environment.TickCount - stickTime < timeout)
            {
                Thread.Sleep(10);
            }
            return CTS.Status != CommTransStatus.RunStatus.Reading;
        }

        /// <summary>
        /// 串口读缓冲
        /// </summary>
        public string ReadExisting()
        {
            // If the channel is closed, an empty string is returned and the channel is not called.
            if (!_comm.IsOpen)
            {
                return string.Empty;
            }
            string ReadExist = string.Empty;
            ReadExist = _comm.ReadExisting();
            return ReadExist;
        }

        /// <summary>
        /// 串口读
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public int Read(byte[] buf, int offset, int count)
        {
            int receieveCount = 0;
            if (!_comm.IsOpen)
            {
                // If the channel is closed, 0 is returned and buf is left untouched.
                return receieveCount;
            }
            receieveCount = _comm.Read(buf, offset, count);
            return receieveCount;
        }

        /// <summary>
        /// 串口写 
        /// </summary>
        public void Write(byte[] data, int start, int len)
        {
            if (!_comm.IsOpen)
            {
                return;
            }
            // Exceptions from the channel are caught and dropped, so a failed write returns
            // exactly like a successful one.
            try
            {
                _comm.Write(data, start, len);

            }
            catch
            {
            }
        }

        /// <summary>
        /// 串口写
        /// </summary>
        public void Write(string text)
        {
            if (!_comm.IsOpen)
            {
                return;
            }
            try
            {
                _comm.Write(text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 串口写
        /// </summary>
        public void WriteLine(string text)
        {
            // A bare line break is sent first, then the text with its own line break, as two
            // separate writes. For example, "ABC" goes out as "\r\n" and then "ABC\r\n".
            Write("\r\n");
            Write(text + "\r\n");
        }

        /// <summary>
        /// 特殊double类型数据解析
        /// </summary>
        public double MyParse(string field)
        {
            // Null, empty and unparseable fields all give 0, so a 0 cannot tell a missing value
            // from a real zero. Parsing uses the invariant culture, so a period is the decimal
            // separator.
            if (field == null || field == string.Empty)
            {
                return 0;
            }
            try
            {
                return double.Parse(field, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// 判断是否为16进制字符
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        protected static bool IsHexChar(byte b)
        {
            // Accepts the ASCII codes 0-9, A-F and a-f. For example, 'F' and 'f' pass, while 'G'
            // fails.
            return ((b >= (byte)'0' && b <= (byte)'9') || (b >= (byte)'A' && b <= (byte)'F')  || (b >= (byte)'a' && b <= (byte)'f'));
        }

        //是否继续读卡的标志
        public static bool Running = false;

        //未找到任何值时使用
        private static Match matchNothing = Regex.Match("/^a/", "/[^\\s\\S]/");

    }

    /// <summary>
    /// 一般协议栈
    /// </summary>
    public class ProtocolGereral : Protocol<DataGeneral>
    {
        /// <summary>
        /// A fresh DataGeneral and the port are passed to the SerialPort constructor of the base,
        /// which still leaves CTS unset.
        /// </summary>
        public ProtocolGereral(SerialPort comm)
            : base(new DataGeneral(), comm)
        {
        }

        public override void SearchOne(List<byte> buf)
        {
        }

        public override void Analyze()
        {
        }

        public override void Initialize()
        {
        }
    }

    /// <summary>
    /// 数据体
    /// </summary>
    public class DataGeneral : IDataType
    {
        /// <summary>
        /// RealTimeCheck always returns true and Reset does nothing. Both are virtual, so a
        /// subclass can replace them.
        /// </summary>
        public virtual bool RealTimeCheck()
        {
            return true;
        }
        public virtual void Reset()
        {

        }
    }
}
