// The controller's Bluetooth module as the stand-in receiver answers it over the same link: the
// IC module's bare codes (frmBTSearch, BTSerial.Open_IC: 100C, 2704#98, 2902#10, 2801#address,
// 260C), the Stollmann module's codes and BT4: lines (frmBTSearch_STM), the no-UI AT+BTCON and
// the IC module's no-UI AT+FK codes (BTSerialNoUI.Open_IC, the reconnect to the last receiver).
// The one device it finds is this receiver.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Receiver
{
    public partial class Device
    {
        private static readonly Regex ModuleCode = new Regex(@"^(100C|260C|2704#98|2902#10|2801#[0-9A-Fa-f]{12}|0C05|1C05|2C05|AT\+FK0131201000036\\r\\n|AT\+FK042D::05:[0-9A-Fa-f]{12}|AT\+FK023D008000100000000000000000)");

        /// <summary>The receiver's Bluetooth address: 0017E9 and the hex of its ID's last 3 characters.</summary>
        private static readonly string Address = "0017E9" + BitConverter.ToString(Encoding.ASCII.GetBytes(Id.Substring(Id.Length - 3))).Replace("-", "");

        /// <summary>
        /// Answers a module code at the head of buf and returns its length, or 0 when buf does not
        /// start with one.
        /// </summary>
        public int Module(List<byte> buf, Session session)
        {
            int n = Math.Min(buf.Count, 40);
            Match m = ModuleCode.Match(Encoding.ASCII.GetString(buf.GetRange(0, n).ToArray()));
            if (!m.Success)
                return 0;
            if (m.Value.StartsWith("AT+FK"))
            {
                // The IC module's no-UI codes (BTSerialNoUI.Open_IC: wake up, connect to the
                // address, data mode), acknowledged as that path reads them, with a literal \r.
                string code = m.Value.Substring(5, 4);
                if (code == "0131")
                    session.Send(Encoding.ASCII.GetBytes(@"AT+OK=0x01E7\r\n"));
                else if (code == "023D")
                    session.Send(Encoding.ASCII.GetBytes(@"AT+OK=0x001D\r"));
                else if (m.Value.EndsWith(Address))
                    session.Send(Encoding.ASCII.GetBytes(@"AT+OK=0x0091\r"));
                return m.Length;
            }
            switch (m.Value.Substring(0, 4))
            {
                case "100C":
                case "260C":
                    session.Send(Encoding.ASCII.GetBytes("100D"));
                    break;
                case "2704":
                    session.Send(Encoding.ASCII.GetBytes("2906#10" + "2804#98" + "2805#00" + Address + Id.PadRight(41) + "2806#10"));
                    break;
                case "2902":
                case "2801":
                    session.Send(Encoding.ASCII.GetBytes("2906#10"));
                    break;
                default:
                    // 0C05, 1C05, 2C05: the Stollmann module acknowledges with ...06.
                    session.Send(Encoding.ASCII.GetBytes(m.Value.Substring(0, 3) + "6"));
                    break;
            }
            return m.Length;
        }

        /// <summary>
        /// Answers a Stollmann BT4: line or the no-UI AT+BTCON; false for any other line.
        /// </summary>
        public bool ModuleLine(string line, Session session)
        {
            if (line.StartsWith("BT4:SDP"))
                session.SendLine("RESULT," + Address + "\r\nSN1Need");
            else if (line.StartsWith("BT4:SN1Read," + Address))
                session.SendLine(line + "\r\nOK" + Id);
            else if (line.StartsWith("BT4:CONNECT," + Address))
                session.SendLine("Connect:OK");
            else if (line.StartsWith("BT4:SPPSTART"))
                session.SendLine("OK");
            else if (line.StartsWith("AT+BTCON=" + Address))
                session.SendLine("BT0CONNED(" + Address + ")");
            else
                return false;
            return true;
        }
    }
}
