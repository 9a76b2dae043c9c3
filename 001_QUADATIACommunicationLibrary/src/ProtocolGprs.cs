/*
 * Drives a GPRS modem through a fixed series of AT commands that ends with a TCP connection, then
 * reuses the same port for two HTTP-style exchanges: fetching a caster source table into CorsNodes
 * and testing one node with credentials. Progress and outcome go out through CallNotify, which
 * stores the text for Status and raises notify with a running-over flag and a success flag. The
 * inherited Running flag is shared by all three operations: each operation watches it, and Stop
 * clears it to cancel. GetSourceTable and TestNode switch CTS to Command mode while they read the
 * port, and put back the previous mode when they finish. The stream-parsing overrides are empty,
 * so this protocol never decodes incoming data on its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// GPRS接口
    /// </summary> 
    public class ProtocolGprs : Protocol<GprsData>
    {
        /// <summary>
        /// The handler gets the status text, whether the operation has finished, and whether it
        /// succeeded; progress steps pass false for both flags.
        /// </summary>
        public delegate void NotifyHandler(string currentstatus, bool runover, bool result);
        public event NotifyHandler notify;
        
        public ProtocolGprs(ICommunication comm)
            : base(new GprsData(), comm) { }

        public ProtocolGprs(SerialPort comm)
            : base(new GprsData(), comm) { }

        /// <summary>
        /// Holds the text of the most recent CallNotify; it stays null until the first
        /// notification, so Status returns an empty string before then.
        /// </summary>
        private string statusText;

        /// <summary>
        /// 当前连接状态
        /// </summary>
        public string Status
        {
            get
            {
                if (statusText != null)
                    return statusText;
                return string.Empty;
            }
        }


        /// <summary>
        /// Filled by GetSourceTable, which locks the list object while clearing it and while adding
        /// to it.
        /// </summary>
        private List<CorsNode> corsNodes = new List<CorsNode>();
        /// <summary>
        /// Cors节点列表
        /// </summary>
        public List<CorsNode> CorsNodes
        {
            get { return corsNodes; }
            protected set { corsNodes = value; }
        }
        /// <summary>
        /// Set by Connect and cleared on cancel; GetSourceTable and TestNode report their outcome
        /// only through notify, but clear this when cancelled.
        /// </summary>
        private bool innerResult;
        /// <summary>
        /// 执行操作的结果
        /// </summary>
        public bool Result
        {
            get { return innerResult; }
        }

        /// <summary>
        /// 连接Gprs
        /// </summary>
        /// <param name="ws"></param>
        public void Connect(WirelessSetting ws)
        {
            // Running is set to true here, so a Stop from an earlier run does not carry over; a
            // Stop during this run is detected at the check after each command.
            Running = true;
            innerResult = false;

            // Passed by ref to each SendCommand; in the two-reply calls it must come back as 0 for
            // the step to count as success.
            int nAuto = -1;

            //第一步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP1, false, false);
            // If ATE0 gets no OK, a plain AT is tried once before the sequence gives up. The
            // failure text still names ATE0.
            innerResult = SendCommand("ATE0", "OK", 3, 1000, ref nAuto);
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            if (!innerResult)
            {
                innerResult = SendCommand("AT", "OK", 3, 1000, ref nAuto);
            }
            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",ATE0", true, false);
                return;
            }

            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }

            //第二步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP2, false, false);
            // A reply that ends the wait with ERROR leaves nAuto non-zero, so this step fails even
            // though SendCommand returned true.
            innerResult = SendCommand("at+cpin?", "+CPIN: READY", "ERROR", 2, 2000, ref nAuto) && nAuto == 0;
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }

            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",at+cpin?", true, false);
                return;
            }

            //第三步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP3, false, false);
            // ws.ISP goes into the quoted argument unchanged.
            innerResult = SendCommand(string.Format("AT+CSTT=\"{0}\"", ws.ISP), "OK", 2, 1000, ref nAuto);
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",AT+CSTT", true, false);
                return;
            }

            //第四步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP4, false, false);
            // This call passes larger retry and wait arguments than the other steps.
            innerResult = SendCommand("AT+CIICR", "OK", 8, 2000, ref nAuto);
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",AT+CIICR", true, false);
                return;
            }

            //第五步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP5, false, false);
            // Either reply ends the wait; only the IP reply (the first) counts as success.
            innerResult = SendCommand("AT+CIFSR", "IP", "ERROR", 2, 1000, ref nAuto) && nAuto == 0;
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",AT+CIFSR", true, false);
                return;
            }

            //第六步
            CallNotify(Properties.Resources.TXT_GPRS_CONNECT_STEP5, false, false);
            innerResult = SendCommand(string.Format("AT+CIPSTART=\"TCP\",\"{0}\",\"{1}\"", ws.IPString, ws.Port), "CONNECT OK", 1, 6000, ref nAuto);
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }

            if (!innerResult)
            {
                CallNotify(Properties.Resources.TXT_GPRS_FAILD + ",AT+CIPSTART", true, false);
                return;
            }
            innerResult = true;

        }

        /// <summary>
        /// 得到Cors节点列表
        /// </summary>
        /// <param name="ws"></param>
        public void GetSourceTable(WirelessSetting ws)
        {
            // While the mode is Command, the Receive handlers return without touching the port, so
            // the loop below can read the reply uninterrupted.
            CommTransStatus.RunMode cts = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.Command;
            // If the wait fails, the previous mode is put back and the method returns without any
            // notification.
            if (!WaitCommSingel(500))
            {
                CTS.Mode = cts;
                return;
            }

            lock (CorsNodes)
                CorsNodes.Clear();
            CallNotify(Properties.Resources.TXT_GPRS_GETSOURCETABLE, false, false);
            string cmd = "GET / HTTP/1.0\r\n\r\n";
            // Stale bytes are thrown away so that text left from an earlier reply cannot satisfy
            // the markers below.
            _comm.DiscardInBuffer();
            Write(cmd);

            bool nAuto = false;
            // The loop polls without sleeping. It stops after 20 seconds, on cancel, or when both
            // the header and the end marker have arrived.
            double start = Environment.TickCount;
            System.Text.StringBuilder sb = new StringBuilder(1024);
            while (Running)
            {
                if ((Environment.TickCount - start) >= 20000)
                    break;
                try
                {
                    // Read errors are ignored and the loop polls again until the timeout.
                    sb.Append(_comm.ReadExisting());
                }
                catch
                {
                }
                string strbuffer = sb.ToString();

                // The parse waits until the whole table is buffered, which means both the 200
                // header and ENDSOURCETABLE are present.
                if (strbuffer.IndexOf("SOURCETABLE 200 OK") != -1 && strbuffer.IndexOf("ENDSOURCETABLE") != -1)
                {
                    nAuto = true;
                    // Each match reads fields from a STR record. The first field is name, the
                    // second is reftype, the third is skipped, and the fourth is desc. For
                    // example, "STR;AB1;RTCM 3;x;y" gives name AB1, reftype "RTCM 3" and desc y.
                    MatchCollection mcl = System.Text.RegularExpressions.Regex.Matches(strbuffer, @"STR\;(?<name>[^\;]+)\;(?<reftype>[^\;]+)\;(?:.+?)\;(?<desc>[^\;]+)");

                    // A complete table with no STR records still leaves nAuto true, so it is
                    // reported as done with an empty list.
                    if (mcl.Count <= 0)
                        break;

                    foreach (Match m in mcl)
                    {
                        CorsNode cn = new CorsNode();
                        cn.Name = m.Groups["name"].Value;
                        cn.RefTypeString = m.Groups["reftype"].Value;
                        cn.Description = m.Groups["desc"].Value;
                        lock (CorsNodes)
                            CorsNodes.Add(cn);
                    }
                    break;
                }
            }
            CTS.Mode = cts;
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            // A timeout without both markers leaves nAuto false and produces the error message.
            if (nAuto)
            {
                CallNotify(Properties.Resources.TXT_GPRS_GETSOURCETABLE_DONE, true, true);
            }
            else
            {
                CallNotify(Properties.Resources.TXT_GPRS_GETSOURCETABLE + Properties.Resources.TXT_ERROR, true, false);
            }
        }

        /// <summary>
        /// 测试节点
        /// </summary>
        /// <param name="ws"></param>
        public void TestNode(WirelessSetting ws)
        {
            CommTransStatus.RunMode cts = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.Command;
            if (!WaitCommSingel(500))
            {
                CTS.Mode = cts;
                return;
            }
            CallNotify(Properties.Resources.TXT_GPRS_NODETEST, false, false);

            // ws.UserAndPassword is inserted after "Basic " exactly as given; this method does no
            // encoding of it.
            string cmd = "GET /" + ws.CorsNodeString + " HTTP/1.0\r\nUser-Agent: NTRIP "
                + Application.ProductName + "/" + Application.ProductVersion + "\r\n"
                + "Authorization: Basic " + ws.UserAndPassword + "\r\n"
                + "Connection: close\r\n\r\n";
            // Old input is discarded so that an earlier reply cannot be taken as the answer.
            _comm.DiscardInBuffer();
            Write(cmd);
            bool nAuto = false;
            double start = Environment.TickCount;
            System.Text.StringBuilder sb = new StringBuilder(1024);
            while (Running)
            {
                // The wait stops after 10 seconds. Any reply other than the two recognised ones
                // keeps the loop polling until then, and a timeout counts as incorrect.
                if ((Environment.TickCount - start) >= 10000)
                    break;
                try
                {
                    sb.Append(_comm.ReadExisting());
                }
                catch
                {
                }
                string strbuffer = sb.ToString();
                if (strbuffer.IndexOf("ICY 200 OK") != -1)
                {
                    nAuto = true;
                    break;
                }
                else if (strbuffer.IndexOf("HTTP/1.0 401 Unauthorized") != -1)
                {
                    nAuto = false;
                    break;
                }
            }
            // The previous mode is restored before any notification, on every path that reaches
            // the loop.
            CTS.Mode = cts;
            if (!Running)
            {
                CallNotify(Properties.Resources.TXT_GPRS_CANCEL, true, false);
                innerResult = false;
                return;
            }
            if (nAuto)
            {
                CallNotify(Properties.Resources.TXT_GPRS_NODETEST + Properties.Resources.TXT_GPRS_CORRECT, true, true);
            }
            else
            {
                CallNotify(Properties.Resources.TXT_GPRS_NODETEST + Properties.Resources.TXT_GPRS_INCORRECT, true, false);
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Stop()
        {
            // The 100 ms pause gives a polling loop a chance to see the cleared flag before Stop
            // returns; nothing here waits for the loop to actually end.
            Running = false;
            Thread.Sleep(100);
        }

        /// <summary>
        /// The text is stored before the event is raised, so a handler that reads Status sees the
        /// new text.
        /// </summary>
        private void CallNotify(string currentstatus, bool runover, bool result)
        {
            statusText = currentstatus;
            if (notify != null)
                notify(currentstatus, runover, result);
        }
        /// <summary>
        /// SearchOne, Analyze and Initialize are empty here. When Receive calls them on incoming
        /// data or on open, they do nothing for this protocol.
        /// </summary>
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
}
