// Stand-in for the Windows CE system calls (coredll.dll) that the QUADATIA libraries and ElviTor make
// through Win32API. On Linux it runs on Mono's Windows Forms: a window procedure installed with
// SetWindowLong(GWL_WNDPROC) is called for its window's messages from Mono's message loop (an
// IMessageFilter) and for messages posted through the control's own queue; CallWindowProc hands a
// message back to the control's default handling; key state comes from Control.ModifierKeys.
// Battery, memory and disk figures are read from Linux (Win32API.System.cs), serial ports are opened
// through System.IO.Ports (Win32API.Comm.cs), and the device-only calls (input panel) do nothing.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QUADATIA.Win32
{
    public static partial class Win32API
    {
        public delegate int WndProc(IntPtr hwnd, uint msg, uint wParam, int lParam);

        public const int GWL_WNDPROC = -4;

        public static class WindowsMessages
        {
            public const int WM_CHAR = 0x0102;
        }

        public enum Error : uint
        {
            ERROR_ALREADY_EXISTS = 183,
        }

        public enum SipShowStatus
        {
            Hide,
            Show,
        }

        const uint ERROR_INVALID_WINDOW_HANDLE = 1400;

        [ThreadStatic]
        static uint lastError;

        public static uint GetLastError()
        {
            return lastError;
        }

        #region window procedures

        /// <summary>Installed window procedures by window handle.</summary>
        static readonly Dictionary<IntPtr, WndProc> procs = new Dictionary<IntPtr, WndProc>();

        /// <summary>Stands for the window's own procedure: calling it hands the message back.</summary>
        static readonly WndProc defaultProc = DefaultWindowProc;
        static readonly IntPtr defaultProcPointer = Marshal.GetFunctionPointerForDelegate(defaultProc);
        static readonly ProcFilter filter = new ProcFilter();
        static bool filterAdded;

        /// <summary>Set when the message being dispatched was handed back to the default handling.</summary>
        [ThreadStatic]
        static bool handedBack;

        static int DefaultWindowProc(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            handedBack = true;
            return 0;
        }

        /// <summary>
        /// Installs the window procedure dwNewLong for hWnd (nIndex GWL_WNDPROC) and returns the one it
        /// replaces. Passing a returned procedure back restores it.
        /// </summary>
        public static IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            WndProc old;
            lock (procs)
            {
                if (!filterAdded)
                {
                    Application.AddMessageFilter(filter);
                    filterAdded = true;
                }
                procs.TryGetValue(hWnd, out old);
                if (dwNewLong == defaultProcPointer)
                    procs.Remove(hWnd);
                else
                    procs[hWnd] = (WndProc)Marshal.GetDelegateForFunctionPointer(dwNewLong, typeof(WndProc));
            }
            return old == null ? defaultProcPointer : Marshal.GetFunctionPointerForDelegate(old);
        }

        public static int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint msg, uint wParam, int lParam)
        {
            if (lpPrevWndFunc == defaultProcPointer)
                return DefaultWindowProc(hWnd, msg, wParam, lParam);
            WndProc prev = (WndProc)Marshal.GetDelegateForFunctionPointer(lpPrevWndFunc, typeof(WndProc));
            return prev(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Runs the window procedure installed for the message's window. Returns true when the
        /// procedure kept the message, false when there is none or it handed the message back.
        /// </summary>
        static bool Dispatch(ref Message m)
        {
            WndProc proc;
            lock (procs)
            {
                if (!procs.TryGetValue(m.HWnd, out proc))
                    return false;
            }
            bool outer = handedBack;
            handedBack = false;
            try
            {
                proc(m.HWnd, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64());
                return !handedBack;
            }
            finally
            {
                handedBack = outer;
            }
        }

        class ProcFilter : IMessageFilter
        {
            /// <summary>Mono's list of message filters, which it keeps locked while a filter runs.</summary>
            static readonly object filters = typeof(Application).GetField("message_filters", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            /// <summary>
            /// A window procedure runs without that lock, as on Windows CE: one that shows a modal
            /// dialog would otherwise hold it, and another thread's Application.DoEvents would wait for it.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                bool held = Monitor.IsEntered(filters);
                if (held)
                    Monitor.Exit(filters);
                try
                {
                    return Dispatch(ref m);
                }
                finally
                {
                    if (held)
                        Monitor.Enter(filters);
                }
            }
        }

        /// <summary>
        /// Queues the message on the window's own thread. There it goes to the installed window
        /// procedure and, if handed back, to the control itself.
        /// </summary>
        public static bool PostMessage(int hWnd, uint Msg, int wParam, int lParam)
        {
            IntPtr handle = new IntPtr(hWnd);
            Control c = Control.FromHandle(handle);
            if (c == null || c.IsDisposed)
            {
                lastError = ERROR_INVALID_WINDOW_HANDLE;
                return false;
            }
            c.BeginInvoke(new MethodInvoker(delegate
            {
                Message m = Message.Create(handle, (int)Msg, new IntPtr(wParam), new IntPtr(lParam));
                if (c.IsDisposed || Dispatch(ref m))
                    return;
                DefaultHandling(c, ref m);
            }));
            return true;
        }

        static void DefaultHandling(Control c, ref Message m)
        {
            c.WindowTarget.OnMessage(ref m);
        }

        #endregion

        /// <summary>Bit 0x80 is set while the Shift (0x10), Ctrl (0x11) or Alt (0x12) key is down.</summary>
        public static short GetKeyState(int nVirtKey)
        {
            Keys modifier;
            switch (nVirtKey)
            {
                case 0x10: modifier = Keys.Shift; break;
                case 0x11: modifier = Keys.Control; break;
                case 0x12: modifier = Keys.Alt; break;
                default: return 0;
            }
            return (Control.ModifierKeys & modifier) != 0 ? unchecked((short)0xFF80) : (short)0;
        }

        /// <summary>The CE soft input panel; there is none here.</summary>
        public static void SipShowIM(SipShowStatus status)
        {
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            Form f = c == null ? null : c.FindForm();
            if (f == null)
            {
                lastError = ERROR_INVALID_WINDOW_HANDLE;
                return false;
            }
            f.Activate();
            return true;
        }
    }

    public static class WindowsMessages
    {
        public const int WM_CHAR = Win32API.WindowsMessages.WM_CHAR;
    }
}
