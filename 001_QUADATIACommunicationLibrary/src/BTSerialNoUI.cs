/*
 * Drives serial-attached Bluetooth modules through AT-style text commands. Open_IC opens a link
 * for the IC module, Open_STM_BT opens one for the STM module, and the remaining methods close or
 * probe modules through ZCore and BTSerial. Each open method stores the port and target address in
 * static fields, writes commands, then subscribes a DataReceived handler. That handler appends
 * incoming text to the shared buf and sets the static connected or overtime flag, while the open
 * method polls those flags once a second. SendCommand and WaitCommSingel coordinate with other
 * readers through CommTransStatus: they switch it to Command mode and wait for any Reading to
 * finish before writing. All state is static, so overlapping open sequences would share the same
 * buffer and flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary.Properties;
using Microsoft.WindowsCE.Forms;
namespace QUADATIA.CommunicationLibrary
{
	public sealed class BTSerialNoUI
	{
        /// <summary>
        /// States read by OnCommSTM. Only connecting is acted on; the two searching states are
        /// ignored, and none makes the handler return at once.
        /// </summary>
        enum SearchStatus
        {
            none,
            searching, 
            searching_name,
            connecting,
        }

        /// <summary>
        /// States read by OnCommIC. When an acknowledgement arrives, the handler moves Search,
        /// AbortSearch and Connect forward one step, and None makes it ignore data.
        /// </summary>
        enum RunState
        {
            None,
            Search,
            Searching,
            SearchComplete,
            AbortSearch,
            AbortSearchComplete,
            Connect,
            ConnectComplete,
        }

        /// <summary>
        /// Port used by the data handlers, set by Open_IC and Open_STM_BT. The handlers read from
        /// this field rather than from their device argument.
        /// </summary>
        static ICommunication _comm;
        static SearchStatus status = SearchStatus.none;
        /// <summary>
        /// Counts offline reports during an STM connect; it is reset by ConnectSTMBT and again on
        /// success.
        /// </summary>
        static int tryTimes = 0;
        static string configPath = string.Empty;
        /// <summary>
        /// This field is private and never reassigned here, so the automatic-connect branches are
        /// the ones taken.
        /// </summary>
        static bool _autoconnect = true;
        static string _address = string.Empty;
        /// <summary>
        /// Receive text shared by both handlers. It accumulates across events until a match clears
        /// it, so a reply split over several reads is still found.
        /// </summary>
        static StringBuilder buf = new StringBuilder(2048);
        /// <summary>
        /// Set by the handlers on the event thread and polled by the open methods; overtime is set
        /// only by OnCommSTM after too many offline reports.
        /// </summary>
        static bool connected = false;
		static bool overtime = false;
        static RunState rs = RunState.None; 
       

        /// <summary>
        /// Writes send up to sendtime times, and after each write reads for up to waitackms ms,
        /// returning true as soon as the accumulated reply contains ack. For example, sendtime 3
        /// and waitackms 1500 give at most three writes and about 4.5 s of waiting. Replies
        /// accumulate in one builder across retries, so an ack split between attempts still counts.
        /// </summary>
        public static bool SendCommand(ICommunication comm, string send, string ack, int sendtime, int waitackms, CommTransStatus cts)
        {
            try
            {
                CommTransStatus.RunMode saverunmode = cts.Mode;
                cts.Mode = CommTransStatus.RunMode.Command;
                // Gives another reader up to 500 ms to finish before writing; if it does not
                // finish, nothing is sent.
                if (!WaitCommSingel(500, cts))
                {
                    cts.Mode = saverunmode;
                    return false;
                }
                StringBuilder sb = new StringBuilder(1024);
                int i;

                for (i = 0; i < sendtime; i++)
                {
                    comm.Write(send);
                    double tomeout = Environment.TickCount;
                    while (Environment.TickCount - tomeout < waitackms)
                    {
                        sb.Append(comm.ReadExisting());
                        if (sb.ToString().IndexOf(ack) != -1)
                        {
                            return true;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                }
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false return, so cts is left in Data
                // mode whatever mode it had before.
                cts.Mode = CommTransStatus.RunMode.Data;
            }
        }

        /// <summary>
        /// Sets the port to 57600 baud and handshakes with the module. It then sends a connect
        /// command carrying the address and waits up to about 10 s for OnCommIC to report success.
        /// Every failure path closes the port and turns Bluetooth off before returning false.
        /// </summary>
        public static bool Open_IC(ICommunication comm, CommTransStatus cts, string address)
        {

            //外挂蓝牙与内置蓝牙的兼容
            ZCore.CloseBT();
            ZCore.OpenBT();

            _address = address;
            _comm = comm;
            // Keeps only the port name from the current setting and appends fixed serial
            // parameters; SdkSerialPort2 reads just the first two fields.
            _comm.DeviceSetting = _comm.DeviceSetting.Split(@",".ToCharArray())[0] + @",57600,None,8,1";
            bool isOpen = false;
			int tryCount;
            // At most two attempts. Each opens the port, waits 3 s for the module, and tries the
            // handshake three times with 1500 ms per try, closing the port if no ack comes.
            for (tryCount = 0; tryCount < 2 ; tryCount++)
            {
                _comm.Open();
                if (!_comm.IsOpen)
                {
                    Cursor.Current = Cursors.Default;
                    //外挂蓝牙与内置蓝牙的兼容
                    ZCore.CloseBT();
                    return false;
                }
                // Detaches the handler in case an earlier call left it attached, so handshake
                // replies are not consumed by OnCommIC.
                _comm.DataReceived -= new DataReceiveEventHandler(OnCommIC);
                Thread.Sleep(3000);
                if (!SendCommand(_comm, @"AT+FK0131201000036\r\n", @"AT+OK=0x01E7\r\n", 3, 1500, cts))
                {
                    _comm.Close();
                }
                else
                {
                    isOpen = true; break;
                }
            }

            if (!isOpen)
            {
                _comm.Close();
                //外挂蓝牙与内置蓝牙的兼容
                ZCore.CloseBT();
                return false;
            }

            CommTransStatus.RunMode saverunmode = cts.Mode;
            cts.Mode = CommTransStatus.RunMode.Command;

            if (!WaitCommSingel(500,cts))
            {
                cts.Mode = saverunmode;
                _comm.Close();
                //外挂蓝牙与内置蓝牙的兼容
                ZCore.CloseBT();
                return false;
            }
            // Arms the handler state and clears stale text and flags before subscribing; otherwise
            // leftover data could mark the link connected at once.
            rs = RunState.Connect;
            buf.Remove(0, buf.Length);
            connected = false;

            _comm.DataReceived += new DataReceiveEventHandler(OnCommIC);
            Thread.Sleep(1000);
            _comm.Write( string.Format(@"AT+FK042D::05:{0}",_address) );

            // Polls once a second. testTime reaches 11 after ten 1 s sleeps, so the wait is capped
            // near 10 s.
            int testTime = 0;
            while (!connected)
            {
                 testTime++;
                if (testTime > 10)
                    break;
                 Thread.Sleep(1000);
            }
            if (connected)
            {
                // OnCommIC also detaches itself on success; removing a delegate that is no longer
                // subscribed does nothing.
                _comm.DataReceived -= new DataReceiveEventHandler(OnCommIC);

                cts.Mode = CommTransStatus.RunMode.Data;
                if (!SendCommand(_comm, @"AT+FK023D008000100000000000000000", @"AT+OK=0x001D\r", 1, 1000, cts))
                {
                    _comm.Close();
                    //外挂蓝牙与内置蓝牙的兼容
                    ZCore.CloseBT();
                    return false;
                }
                // Reset so that a later open starts from false.
                connected = false;
                return true;
            }
            else
            {
                _comm.Close();
                //外挂蓝牙与内置蓝牙的兼容
                ZCore.CloseBT();
                return false;
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="comm"></param>
        /// <param name="cts"></param>
        /// <returns></returns>
        public static bool Open_STM_BT(ICommunication comm, CommTransStatus cts, string address)
        {

            // Stores the address and port, opens the port, then sends blank lines until OK
            // arrives, followed by ATZ0. It then starts a connect through ConnectSTMBT and waits
            // up to about 15 s for OnCommSTM to set connected or overtime.
            _address = address;
            _comm = comm;
            _comm.Open();

			BTSerial.ResetBT ();

            if (!_comm.IsOpen)
            {
                return false;
            }

            // Up to six writes, waiting 1 s after each for OK.
            bool cmdResult = SendCommand(_comm, @"\r\n\r\n", "OK\r\n", 6, 1000, cts);

            if (!cmdResult)
            {
                return false;
            }
            if (!SendCommand(_comm, @"ATZ0\r\n", "OK\r\n", 3, 1000, cts))
            {
                return false;
            }

            //上段程序为SPP模式下连接，以下为APP方式连接
			BTSerial.ResetBT();

            _comm.DataReceived += new DataReceiveEventHandler(OnCommSTM);
            Thread.Sleep(1000);
            ConnectSTMBT(address);
            int testTime = 0;
            // Ends on connected, on overtime from OnCommSTM, or after 15 one-second sleeps.
            while ((!connected && !overtime))
            {
                 testTime++;
                if (testTime > 15)
                    break;
                 Thread.Sleep(1000);
            }
            if (connected)
            {
                return true;
            }
            else if (overtime)
            {
                // Clears the flag for the next attempt; OnCommSTM has already unsubscribed and
                // reset status.
                overtime = false;
                return false;
            }
            else
            {
                // Timed out without a verdict: detach the handler and set status to none so that
                // late data is ignored.
                _comm.DataReceived -= new DataReceiveEventHandler(OnCommSTM);
                status = SearchStatus.none;
                return false;
            }
        }

        /// <summary>
        /// Resets the flags the waiting loop polls and sets status to connecting before writing, so
        /// OnCommSTM starts matching replies for this attempt. In automatic mode it sends a fixed
        /// sequence with 1 s pauses, blocking about 5 s; otherwise it sends a key command with the
        /// address.
        /// </summary>
        public static void ConnectSTMBT(string address)
        {
            status = SearchStatus.connecting;

            connected = false;
            overtime = false;
            tryTimes = 0;

            _comm.WriteLine("");
            if (_autoconnect)
            {
                _comm.WriteLine("AT+BTCON=" + address);
                Thread.Sleep(1000);
                _comm.WriteLine("+++");
                Thread.Sleep(1000);
                _comm.WriteLine("AT+BTPOWER=1");
                Thread.Sleep(1000);
                _comm.WriteLine("AT+BTSCAN=1");
                Thread.Sleep(1000);
                BTSerial.ResetBT();
                Thread.Sleep(1000);
            }
            else
            {
                _comm.WriteLine("AT+BTKEY=" + address);
            }
        }

        /// <summary>
        /// Runs on each data event: it appends new text to buf and searches the whole buffer, so
        /// matches can span events. In connecting state, a connected marker sets connected and
        /// detaches the handler. Each offline marker is removed from buf and counted, and the ninth
        /// one ends the attempt with overtime.
        /// </summary>
        static void OnCommSTM(ICommunication device, int count)
        {
            if (status == SearchStatus.none)
            {
                return;
            }
            int start = 0;
            int end = 0;
            buf.Append(_comm.ReadExisting());
            string strCache = buf.ToString();
            string ack = string.Empty;

            switch (status)
            {
                case SearchStatus.searching:
                case SearchStatus.searching_name:
                    break;

                case SearchStatus.connecting:
                    if (!_autoconnect)
                    {
                        // Manual mode first requires a disconnect line naming the stored address;
                        // without it, the text stays in buf for the next event.
                        start = strCache.IndexOf(@"BT0DISCC(" + _address);
                        if (start == -1)
                            return;
                        end = strCache.IndexOf(@"BT0CONNED(", start);
                    }
                    else
                    {
                        end = strCache.IndexOf(@"BT0CONNED");
                    }

                    if (end == -1)
                    {
                        // In automatic mode start is 0, so this searches the whole buffer.
                        end = strCache.IndexOf(@"BT0OFFLIN", start);
                        if (end != -1)
                        {
                            // Removing only this marker keeps it from being counted again on the
                            // next event, while other text stays in the buffer.
                            buf.Remove(end, @"BT0OFFLIN".Length);
                            tryTimes++;
                            // Example: tryTimes counts 1 to 8 with retries; the ninth offline
                            // report makes it 9 and ends the attempt.
                            if (tryTimes > 8)
                            {
                                status = SearchStatus.none;
                                overtime = true;
                                buf.Remove(0, buf.Length);
                                _comm.DataReceived -= new DataReceiveEventHandler(OnCommSTM);
                                return;
                            }
                            else
                            {
                                if (!_autoconnect)
                                {
                                    // Manual mode resends the key command after each offline
                                    // report below the limit.
                                    _comm.WriteLine("AT+BTKEY=" + _address);
                                }
                            }
                        }
                        break;
                    }
                    else
                    {
                        tryTimes = 0;
                        connected = true;
                        buf.Remove(0, buf.Length);
                        _comm.DataReceived -= new DataReceiveEventHandler(OnCommSTM);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Appends incoming text to buf and, once either acknowledgement text appears, moves rs
        /// forward one step; in the Connect state it also sets connected and detaches. buf is not
        /// cleared here, which is why Open_IC clears it before arming.
        /// </summary>
        static void OnCommIC(ICommunication device, int count)
        {
            if (rs == RunState.None)
            {
                return;
            }
            buf.Append(_comm.ReadExisting());
            string strCache = buf.ToString();
            int end = strCache.IndexOf(@"AT+OK=0x0091\r");
            if (end == -1)
            {
                end = strCache.IndexOf(@"DeviceKey=24:");
            }
            if (end != -1)
            {
                switch (rs)
                {
                    // States not matched below, and this completed one, are left unchanged.
                    case RunState.AbortSearchComplete:
                        break;
                    case RunState.Search:
                        rs = RunState.Searching;
                        break;
                    case RunState.AbortSearch:
                        rs = RunState.AbortSearchComplete;
                        break;
                    case RunState.Connect:
                        rs = RunState.ConnectComplete;
                        connected = true;
                        _comm.DataReceived -= new DataReceiveEventHandler(OnCommIC);
                        break;
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public static void Close_STM_BT(ICommunication comm, CommTransStatus cts)
        {
			// Sends +++ up to five times, waiting 3 s each time for OK, ignores the result, then
			// closes Bluetooth; the worst case is roughly 17 s.
			BTSerial.ResetBT ();
			Thread.Sleep (1000);
            SendCommand(comm, @"+++", "OK", 5, 3000, cts);

			Thread.Sleep (1000);
			BTSerial.CloseBT ();
        }


        /// <summary>
        /// Polls every 10 ms while cts reports Reading, for up to timeout ms, and returns true once
        /// it is no longer Reading. For example, with a timeout of 500 and a reader still busy
        /// after 500 ms, it returns false.
        /// </summary>
        public static bool WaitCommSingel(int timeout, CommTransStatus cts)
        {
            int tick = Environment.TickCount;
            while ((cts.Status == CommTransStatus.RunStatus.Reading) && (Environment.TickCount - tick < timeout))
            {
                Thread.Sleep(10);
            }
            return !(cts.Status == CommTransStatus.RunStatus.Reading);
        }
     

        
        /// <summary>
        /// Reopens at 9600 baud with the same port name and writes a four-byte command. A write
        /// exception is logged to err.txt, and the method still returns whether the port is open.
        /// </summary>
        public static bool Open_CF(ICommunication comm)
		{
			comm.DeviceSetting = comm.DeviceSetting.Split (@",".ToCharArray ()) [0] + @",9600,None,8,1";
		    comm.Open();		
		    if (comm.IsOpen)
		    {
		        byte[] openCmd = {0x55,0xAA,0x01,0x0A};
		        try
		        {
		            comm.Write(openCmd,0,openCmd.Length);
		        }
		        catch (Exception ex)
		        {
		            QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + @"\err.txt", "清空SDCard ex：" + ex.Message + @"StackTrace：" + ex.StackTrace);
		        }
		    }
		    return comm.IsOpen;
		}

        /// <summary>
        /// Turns Bluetooth on through ZCore, opens through BTSerial.Open_IC, and turns Bluetooth
        /// off again if the port did not open.
        /// </summary>
        public static bool Open_Q5(ICommunication comm,CommTransStatus cts)
        {
            ZCore.OpenBT();
            BTSerial.Open_IC(comm, cts);
            if (!comm.IsOpen)
            {
                ZCore.CloseBT();
            }
            return comm.IsOpen;
        }

        public static bool Close_Q5()
        {
            ZCore.CloseBT();
            return true;
        }

        /// <summary>
        /// Copies ZCore.Instance.ID into ID and reports whether it is non-empty; any exception is
        /// logged to err.txt and gives false.
        /// </summary>
        public static bool TestQ5(ref string ID)
        {
            try
            {
                ID = ZCore.Instance.ID;
                return ZCore.Instance.ID.Length > 0;
            }
            catch (Exception ex)
            {
                QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + @"\err.txt", "串口统一函数ex：" + ex.Message + @"StackTrace：" + ex.StackTrace);
                return false;
            }
        }

	}
}
