/*
 * Dials a named Windows CE RAS phonebook entry, tracks the resulting session handle and reports
 * connect and disconnect through two events. DialUp loads the entry's stored dial parameters into
 * a reused byte-buffer structure, replaces the user name and password, and calls RasDial with this
 * message window's handle. Progress then arrives as WM_RASDIALEVENT messages, which WndProc turns
 * into OnConnectedEvent or OnDisconnectedEvent. The rasSession field is shared by DialUp,
 * GetStatus and HangUp, with 0 meaning no session. CheckNetStatus ignores that field and asks the
 * system whether any RAS connection exists at all.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Derives from MessageWindow so the native dialer has a window handle (Hwnd) to post progress
    /// messages to; each instance keeps its own session.
    /// </summary>
    public class RasManager : MessageWindow
    {
        #region P/Invoke
        /// <summary>
        /// Dial parameters kept both as managed fields and as a byte buffer. The code sets fields,
        /// calls Serialize, passes ByteArray to native code, and calls Deserialize before reading
        /// fields back, so each native call in DialUp is bracketed by those steps.
        /// </summary>
        private class RASDIALPARAMS : AdvancedMarshaler  // Use the enhanced marshaler.
        {
            private const int RAS_MaxEntryName = 20;
            private const int RAS_MaxPhoneNumber = 128;
            private const int RAS_MaxCallbackNumber = 48;
            private const int UNLEN = 256;      // Maximum user name length
            private const int PWLEN = 256;      // Maximum password length
            private const int DNLEN = 15;       // Maximum domain name length
            private const int MAX_PATH = 260;
            private const int RAS_MaxDeviceType = 16;
            public int dwSize;
            /// <summary>
            /// Each string size is the maximum length plus one slot for the terminating null
            /// character, for example 20 + 1 = 21 for the entry name.
            /// </summary>
            [CustomMarshalAs(SizeConst = RAS_MaxEntryName + 1)]  //【最大连接名称长度】设定串的长度
            public string szEntryName;
            [CustomMarshalAs(SizeConst = RAS_MaxPhoneNumber + 1)]
            public string szPhoneNumber;
            [CustomMarshalAs(SizeConst = RAS_MaxCallbackNumber + 1)]
            public string szCallbackNumber;
            [CustomMarshalAs(SizeConst = UNLEN + 1)]
            public string szUserName;
            [CustomMarshalAs(SizeConst = PWLEN + 1)]
            public string szPassword;
            [CustomMarshalAs(SizeConst = DNLEN + 1)]
            public string szDomain;
            public byte dwSubEntry;
            public byte dwCallbackId;

            /// <summary>
            /// dwSize is computed first, the buffer is allocated to exactly that many bytes, and it
            /// is serialized once so the buffer is ready before DialUp fills in the entry name.
            /// </summary>
            public RASDIALPARAMS()
            {
                dwSize = GetSize();
                data = new byte[dwSize];
                this.Serialize();
            }
        }

        /// <summary>
        /// The 21-character entry name matches the 20 + 1 used for szEntryName in RASDIALPARAMS.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RASCONN
        {
            public Int32 dwSize;
            public IntPtr hrasconn;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String szEntryName;
        }

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static extern Int32 RasGetEntryDialParams(
            string lpszPhoneBook,
            [MarshalAs(UnmanagedType.LPArray)] Byte[] lpRasDialParams,
            out uint lpfPassword);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        private static extern Int32 RasDial(
            IntPtr pDialExtensions,
            string pPhonebook,
            [MarshalAs(UnmanagedType.LPArray)] Byte[] pRasDialParam,
            uint pNotifierType,
            IntPtr pHwnd,
            ref Int32 pRasConn);

        /// <summary>
        /// Calls the native hang-up only on Windows CE; on other platforms it returns 0 (success)
        /// without doing anything, so callers treat it as a successful hang-up.
        /// </summary>
        private static Int32 RasHangUp(Int32 pSession)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return RasHangUpCE(pSession);
            }
            else
            {
                return 0;
            }
        }

        [DllImport("coredll.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto)]
        private static extern Int32 RasHangUpCE(Int32 pSession);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        private static extern uint RasGetConnectStatus(Int32 pSession,
            [MarshalAs(UnmanagedType.LPArray)] Byte[] lpRasConnStatus);

        /// <summary>
        /// lpcb carries the buffer size in bytes in and the needed size out, and lpcConnections
        /// returns how many entries were written.
        /// </summary>
        [DllImport("coredll.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RasEnumConnections(
            [MarshalAs(UnmanagedType.LPArray), In, Out] RASCONN[] lprasconn,
            [In, Out] ref Int32 lpcb,
            out Int32 lpcConnections);

        #endregion P/Invoke

        /// <summary>
        /// Offsets that set the paused and terminal groups of RASCONNSTATE apart from the ordinary
        /// progress states, which run from 0 to 18.
        /// </summary>
        private const int RASCS_PAUSED = 0x1000;
        private const int RASCS_DONE = 0x2000;
        private const int WM_RASDIALEVENT = 0xCCCD; // From RasDial documentation

        /// <summary>
        /// RAS error codes are offsets from this base; CheckNetStatus tests for the two below.
        /// </summary>
        private const int RASBASE = 600;
        private const int ERROR_BUFFER_TOO_SMALL = RASBASE + 3;                  //[603]缓冲区为未检索项提供空间目录
        private const int ERROR_INVALID_SIZE = RASBASE + 32;                    //[632]结构大小存在问题，它们的值可能不合法

        private const int SUCCESS = 0;

        public static readonly RasManager Instance = new RasManager();
        /// <summary>
        /// Reused for every dial; szEntryName, szUserName and szPassword are overwritten on each
        /// DialUp call.
        /// </summary>
        private RASDIALPARAMS rasDialParams;
        /// <summary>
        /// Native connection handle held as Int32; 0 means no session, and DialUp, GetStatus and
        /// HangUp all branch on that.
        /// </summary>
        private int rasSession;
        /// <summary>
        /// Values 0 to 18 are progress states. RASCS_Interactive is 0x1000 and the next three run
        /// 0x1001 to 0x1003; RASCS_Connected is 0x2000 and RASCS_Disconnected 0x2001. GetStatus and
        /// WndProc compare these numbers with native values, so they must not be renumbered.
        /// </summary>
        public enum RASCONNSTATE
        {
            RASCS_OpenPort = 0,
            RASCS_PortOpened,
            RASCS_ConnectDevice,
            RASCS_DeviceConnected,
            RASCS_AllDevicesConnected,
            RASCS_Authenticate,
            RASCS_AuthNotify,
            RASCS_AuthRetry,
            RASCS_AuthCallback,
            RASCS_AuthChangePassword,
            RASCS_AuthProject,
            RASCS_AuthLinkSpeed,
            RASCS_AuthAck,
            RASCS_ReAuthenticate,
            RASCS_Authenticated,
            RASCS_PrepareForCallback,
            RASCS_WaitForModemReset,
            RASCS_WaitForCallback,
            RASCS_Projected,
            RASCS_Interactive = RASCS_PAUSED,
            RASCS_RetryAuthentication,
            RASCS_CallbackSetByCaller,
            RASCS_PasswordExpired,
            RASCS_Connected = RASCS_DONE,
            RASCS_Disconnected,
        }

        /// <summary>
        /// Filled by RasGetConnectStatus; rasconnstate is read as a plain int and compared against
        /// RASCONNSTATE values.
        /// </summary>
        private class RASCONNSTATUS : AdvancedMarshaler
        {
            private const int RAS_MaxDeviceType = 16;
            private const int RAS_MaxDeviceName = 128;
            public UInt32 dwSize;
            public int rasconnstate;
            public UInt32 dwError;
            [CustomMarshalAs(SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [CustomMarshalAs(SizeConst = RAS_MaxDeviceName + 1)]
            public string szDeviceName;

            public RASCONNSTATUS()
            {
                dwSize = (UInt32)GetSize();
                data = new byte[dwSize];
                this.Serialize();
            }
        }

        /// <summary>
        /// Raised from WndProc on the window's message thread. OnDisconnectedEvent is also raised
        /// directly by HangUp when there is no session.
        /// </summary>
        public delegate void NotifyEvent();
        public event NotifyEvent OnConnectedEvent;
        public event NotifyEvent OnDisconnectedEvent;

        public RasManager()
        {
            this.rasSession = 0;
            this.rasDialParams = new RASDIALPARAMS();
        }

        /// <summary>
        /// Returns 1 when a dial was started or a session is already in a live state, 2 when the
        /// entry's stored parameters could not be read, and 3 when RasDial failed. A 1 only means
        /// the call was accepted; the connection itself is signalled later through
        /// OnConnectedEvent.
        /// </summary>
        public byte DialUp(string pEntryName, string pUserName, string pPassword)
        {
            byte rs = 1;

            // An existing session in one of the listed states is kept. For example, GetStatus
            // returning 0x2000 (RASCS_Connected) returns 1 with no redial, while any other state,
            // such as 0x2001, is hung up and cleared first. GetStatus can throw here if the native
            // status call fails.
            if (this.rasSession != 0)
            {
                int Status = this.GetStatus();
                if (((int)RASCONNSTATE.RASCS_Connected == Status)
                    || ((int)RASCONNSTATE.RASCS_PortOpened == Status)
                    || ((int)RASCONNSTATE.RASCS_DeviceConnected == Status)
                    || ((int)RASCONNSTATE.RASCS_AllDevicesConnected == Status)
                    || ((int)RASCONNSTATE.RASCS_Authenticate == Status)
                    || ((int)RASCONNSTATE.RASCS_AuthAck == Status)
                    || ((int)RASCONNSTATE.RASCS_Authenticated == Status))
                {
                    return rs;
                }
                RasHangUp(this.rasSession);
                this.rasSession = 0;
            }

            // The entry name must be in the serialized buffer first, because RasGetEntryDialParams
            // looks the entry up by that name.
            this.rasDialParams.szEntryName = pEntryName;
            this.rasDialParams.Serialize();
            uint pwd;
            int Answer = RasGetEntryDialParams(null, this.rasDialParams.ByteArray, out pwd);
            if (SUCCESS != Answer)
            {
                rs = 2;
                return rs;
            }
            // Deserialize picks up the stored values before the caller's credentials replace the
            // stored ones; Serialize then writes the merged set back for RasDial.
            this.rasDialParams.Deserialize();
            this.rasDialParams.szUserName = pUserName;
            this.rasDialParams.szPassword = pPassword;
            this.rasDialParams.Serialize();

            // uint.MaxValue as notifier type with this.Hwnd has RAS post WM_RASDIALEVENT messages
            // to this window, and rasSession receives the connection handle by ref.
            Answer = RasDial(
                IntPtr.Zero,
                null,
                this.rasDialParams.ByteArray,
                uint.MaxValue,
                this.Hwnd,
                ref rasSession);

            if (SUCCESS != Answer)
            {
                // RasDial can return a handle even when it fails, so any handle is released and
                // cleared before reporting 3.
                if (this.rasSession != 0)
                {
                    RasHangUp(this.rasSession);
                    this.rasSession = 0;
                }
                rs = 3;
                return rs;
            }

            return rs;
        }

        /// <summary>
        /// Returns a RASCONNSTATE number; with no session it answers RASCS_Disconnected without any
        /// native call. A nonzero native result raises ApplicationException carrying the handle and
        /// error code.
        /// </summary>
        public int GetStatus()
        {
            if (this.rasSession == 0)
            {
                return (int)RASCONNSTATE.RASCS_Disconnected;
            }

            RASCONNSTATUS ConnStatus = new RASCONNSTATUS();
            UInt32 Ret = RasGetConnectStatus(this.rasSession, ConnStatus.ByteArray);
            ConnStatus.Deserialize();
            if (SUCCESS == Ret)
            {
                return ConnStatus.rasconnstate;
            }
            else
            {
                throw new ApplicationException("Get RAS Session [" + this.rasSession + "] status failed. Error: " + Ret);
            }
        }

        #region Methods
        /// <summary>
        /// With a session, rasSession is cleared only when the native hang-up returns 0, so after
        /// the exception the handle is kept for another attempt. No event is raised on that path;
        /// OnDisconnectedEvent then comes only from WndProc when a RASCS_Disconnected message
        /// arrives.
        /// </summary>
        public void HangUp()
        {
            if (this.rasSession != 0)
            {
                int ret = RasHangUp(this.rasSession);
                if (ret != SUCCESS)
                {
                    throw new ApplicationException("HangUp RAS Session [" + this.rasSession + "] failed. Error: " + ret);
                }
                this.rasSession = 0;
            }
            else
            {
                // If the dialup failed we still want to announce disconnection.
                this.OnDisconnected();
            }
        }
        #endregion Methods

        #region Event handlers
        /// <summary>
        /// The null check skips the call when nobody has subscribed.
        /// </summary>
        private void OnConnected()
        {
            if (null != OnConnectedEvent)
            {
                this.OnConnectedEvent();
            }
        }

        private void OnDisconnected()
        {
            if (null != OnDisconnectedEvent)
            {
                this.OnDisconnectedEvent();
            }
        }

        /// <summary>
        ///  获取网络是否建立
        /// </summary>
        /// <returns> 获取网络是否建立 </returns>
        public bool CheckNetStatus()
        {
            //创建并初始化连接数组的第一个项目，使其包含连接数组的大小
            RASCONN[] rasconns = new RASCONN[1];
            rasconns[0].dwSize = Marshal.SizeOf(typeof(RASCONN));

            // cbBuff starts as the size of one entry, so the first call fits at most one
            // connection.
            Int32 cbBuff = rasconns[0].dwSize;
            //连接数目
            Int32 cConnections;
            //获取有效连接列表
            uint dwRet = RasEnumConnections(rasconns, ref cbBuff, out cConnections);

            if (dwRet == ERROR_INVALID_SIZE) //632,结果大小存在问题
            {
                return false;
            }
            else if (dwRet == ERROR_BUFFER_TOO_SMALL && cbBuff != 0) //603,未检索到项目目录
            {
                // The grown array holds cbBuff divided by the entry size; for example, a returned
                // cbBuff of three entry sizes gives three entries. As before, only the first
                // entry's dwSize is set.
                rasconns = new RASCONN[cbBuff / Marshal.SizeOf(typeof(RASCONN))];
                rasconns[0].dwSize = Marshal.SizeOf(typeof(RASCONN));

                dwRet = RasEnumConnections(rasconns, ref cbBuff, out cConnections);
            }


            // Returns true only when enumeration succeeded and cConnections lies between 1 and the
            // array length. Zero connections empty the array, so the final length test yields
            // false.
            if (dwRet != 0)
            {
                return false;
            }
            if (cConnections > rasconns.Length)
            {
                return false;
            }

            if (cConnections == 0)
            {
                rasconns = new RASCONN[0];
            }

            if (rasconns.Length > 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// The state in WParam selects the event: RASCS_Connected raises OnConnectedEvent,
        /// RASCS_Disconnected raises OnDisconnectedEvent, and every other state, listed or not, is
        /// ignored. base.WndProc runs for all messages, including this one.
        /// </summary>
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message pMsg)
        {
            if (pMsg.Msg == WM_RASDIALEVENT)
            {
                switch ((Int32)pMsg.WParam)
                {
                    case (int)RASCONNSTATE.RASCS_OpenPort://解析端口
                    case (int)RASCONNSTATE.RASCS_PortOpened://端口已打开
                    case (int)RASCONNSTATE.RASCS_ConnectDevice://连接设备
                    case (int)RASCONNSTATE.RASCS_DeviceConnected://设备已连接
                    case (int)RASCONNSTATE.RASCS_AllDevicesConnected://所有设备已连接
                    case (int)RASCONNSTATE.RASCS_Authenticate://验证
                    case (int)RASCONNSTATE.RASCS_AuthNotify://验证通知
                    case (int)RASCONNSTATE.RASCS_AuthRetry://重试验证
                    case (int)RASCONNSTATE.RASCS_AuthCallback://远程系统调用
                    case (int)RASCONNSTATE.RASCS_AuthChangePassword://修改密码
                    case (int)RASCONNSTATE.RASCS_AuthProject://投影 (在投影到名称服务器之前，先投影到 RAS 服务器。)
                    case (int)RASCONNSTATE.RASCS_AuthLinkSpeed://计算连接速度
                    case (int)RASCONNSTATE.RASCS_AuthAck://验证应答
                    case (int)RASCONNSTATE.RASCS_ReAuthenticate://重新验证
                    case (int)RASCONNSTATE.RASCS_Authenticated://已验证
                    case (int)RASCONNSTATE.RASCS_PrepareForCallback://准备回拨
                    case (int)RASCONNSTATE.RASCS_WaitForModemReset://等待调制解调器重置
                    case (int)RASCONNSTATE.RASCS_WaitForCallback://等待回拨
                    case (int)RASCONNSTATE.RASCS_Projected://预计
                    case (int)RASCONNSTATE.RASCS_Interactive://交互
                    case (int)RASCONNSTATE.RASCS_RetryAuthentication://重试验证
                    case (int)RASCONNSTATE.RASCS_CallbackSetByCaller://由调用方设置回拨
                    case (int)RASCONNSTATE.RASCS_PasswordExpired://密码过期
                        break;

                    case (int)RASCONNSTATE.RASCS_Connected://已连接
                        this.OnConnected();
                        break;

                    case (int)RASCONNSTATE.RASCS_Disconnected://已断开连接
                        this.OnDisconnected();
                        break;
                }
            }

            base.WndProc(ref pMsg);
        }
        #endregion Event handlers

    }
}
