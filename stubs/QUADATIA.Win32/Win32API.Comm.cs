// Stand-in for the Windows CE serial-port calls (coredll.dll CreateFile, ReadFile, WriteFile and the
// Comm functions) behind Win32API. On Linux a handle is a System.IO.Ports.SerialPort opened on the
// device named (the CE trailing ':' dropped, e.g. "/dev/ttyS0:"). Mono's SerialPort opens real serial devices only,
// not a pseudo-terminal (it sets DTR/RTS by ioctl).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace QUADATIA.Win32
{
    public static partial class Win32API
    {
        public struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public uint flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }

        public struct COMMTIMEOUTS
        {
            public int ReadTotalTimeoutMultiplier;
            public int ReadTotalTimeoutConstant;
            public int WriteTotalTimeoutMultiplier;
            public int WriteTotalTimeoutConstant;
        }

        public struct COMSTAT
        {
            public int cbInQue;
        }

        const uint ERROR_FILE_NOT_FOUND = 2;
        const uint ERROR_INVALID_HANDLE = 6;
        const uint ERROR_INVALID_PARAMETER = 87;
        const int EV_RXCHAR = 1;

        class CommPort
        {
            public SerialPort Port;
            public int Mask;
            public COMMTIMEOUTS Timeouts;
        }

        static readonly Dictionary<uint, CommPort> ports = new Dictionary<uint, CommPort>();
        static uint nextPort = 1;

        static CommPort FindPort(uint hFile)
        {
            lock (ports)
            {
                CommPort p;
                if (ports.TryGetValue(hFile, out p))
                    return p;
            }
            lastError = ERROR_INVALID_HANDLE;
            return null;
        }

        /// <summary>Opens a serial device; returns uint.MaxValue (INVALID_HANDLE_VALUE) when it can't.</summary>
        public static uint CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes,
            int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
        {
            // Access, sharing, creation and flag arguments are ignored in this stub, and any
            // failure to open gives ERROR_FILE_NOT_FOUND, where Windows sets the matching code,
            // such as ERROR_ACCESS_DENIED for a port already in use.
            SerialPort port = new SerialPort(lpFileName.TrimEnd(':'));
            try
            {
                port.Open();
            }
            catch (Exception)
            {
                lastError = ERROR_FILE_NOT_FOUND;
                return uint.MaxValue;
            }
            lock (ports)
            {
                CommPort p = new CommPort();
                p.Port = port;
                ports.Add(nextPort, p);
                return nextPort++;
            }
        }

        public static bool CloseHandle(uint hObject)
        {
            CommPort p = FindPort(hObject);
            if (p == null)
                return false;
            lock (ports)
                ports.Remove(hObject);
            p.Port.Close();
            return true;
        }

        public static bool GetCommState(uint hFile, ref DCB lpDCB)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            // Only these four fields are filled in this stub, whereas Windows fills the whole DCB,
            // including its flags and Xon/Xoff settings.
            lpDCB.BaudRate = p.Port.BaudRate;
            lpDCB.ByteSize = (byte)p.Port.DataBits;
            lpDCB.Parity = (byte)p.Port.Parity;
            lpDCB.StopBits = (byte)(p.Port.StopBits == StopBits.Two ? 2 : p.Port.StopBits == StopBits.OnePointFive ? 1 : 0);
            return true;
        }

        /// <summary>Takes the baud rate, byte size, parity and stop bits (0 one, 1 one and a half, 2 two).</summary>
        public static bool SetCommState(uint hFile, ref DCB lpDCB)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            try
            {
                // The DCB flags and Xon/Xoff settings are ignored here, unlike Windows, which
                // applies them as well.
                p.Port.BaudRate = lpDCB.BaudRate;
                p.Port.DataBits = lpDCB.ByteSize;
                p.Port.Parity = (Parity)lpDCB.Parity;
                p.Port.StopBits = lpDCB.StopBits == 2 ? StopBits.Two : lpDCB.StopBits == 1 ? StopBits.OnePointFive : StopBits.One;
                return true;
            }
            catch (Exception)
            {
                lastError = ERROR_INVALID_PARAMETER;
                return false;
            }
        }

        public static bool GetCommTimeouts(uint hFile, ref COMMTIMEOUTS lpCommTimeouts)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            lpCommTimeouts = p.Timeouts;
            return true;
        }

        /// <summary>A read or write may take the constant plus the multiplier for each byte; all zero waits without end.</summary>
        public static bool SetCommTimeouts(uint hFile, ref COMMTIMEOUTS lpCommTimeouts)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            p.Timeouts = lpCommTimeouts;
            return true;
        }

        /// <summary>The Linux driver keeps its own queue sizes.</summary>
        public static bool SetupComm(uint hFile, uint dwInQueue, uint dwOutQueue)
        {
            return FindPort(hFile) != null;
        }

        /// <summary>Sets the events WaitCommEvent waits for; a pending WaitCommEvent returns.</summary>
        public static bool SetCommMask(uint hFile, int dwEvtMask)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            lock (p)
            {
                p.Mask = dwEvtMask;
                Monitor.PulseAll(p);
            }
            return true;
        }

        /// <summary>Waits until a character is queued (EV_RXCHAR), the mask changes or the port closes.</summary>
        public static bool WaitCommEvent(uint hFile, ref uint lpEvtMask, IntPtr lpOverlapped)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            lock (p)
            {
                int mask = p.Mask;
                while (p.Mask == mask && p.Port.IsOpen)
                {
                    // Only EV_RXCHAR ever fires in this stub, whereas Windows also reports the
                    // line, break and error events set in the mask.
                    if ((mask & EV_RXCHAR) != 0 && p.Port.BytesToRead > 0)
                    {
                        lpEvtMask = EV_RXCHAR;
                        return true;
                    }
                    Monitor.Wait(p, 10);
                }
            }
            lpEvtMask = 0;
            return p.Port.IsOpen;
        }

        public static bool ClearCommError(uint hFile, ref uint lpErrors, ref COMSTAT lpStat)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            // Errors always come back as 0 in this stub, where Windows returns the line error
            // flags and clears them.
            lpErrors = 0;
            lpStat.cbInQue = p.Port.BytesToRead;
            return true;
        }

        public static bool PurgeComm(uint hFile, int dwFlags)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            // Only the clear flags act in this stub. The abort flags 0x0001 and 0x0002 are
            // ignored, whereas in Windows they end pending writes and reads.
            if ((dwFlags & 0x0004) != 0)
                p.Port.DiscardOutBuffer();
            if ((dwFlags & 0x0008) != 0)
                p.Port.DiscardInBuffer();
            return true;
        }

        /// <summary>Reads up to nNumberOfBytesToRead bytes, waiting at most the read timeouts.</summary>
        public static bool ReadFile(uint hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, IntPtr lpOverlapped)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            long limit = p.Timeouts.ReadTotalTimeoutConstant + (long)p.Timeouts.ReadTotalTimeoutMultiplier * nNumberOfBytesToRead;
            Stopwatch watch = Stopwatch.StartNew();
            int read = 0;
            while (read < nNumberOfBytesToRead)
            {
                long left = limit - watch.ElapsedMilliseconds;
                if (limit > 0 && left <= 0)
                    break;
                p.Port.ReadTimeout = limit > 0 ? (int)left : SerialPort.InfiniteTimeout;
                try
                {
                    read += p.Port.Read(lpBuffer, read, nNumberOfBytesToRead - read);
                }
                catch (TimeoutException)
                {
                    break;
                }
            }
            lpNumberOfBytesRead = read;
            return true;
        }

        public static bool WriteFile(uint hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, IntPtr lpOverlapped)
        {
            CommPort p = FindPort(hFile);
            if (p == null)
                return false;
            long limit = p.Timeouts.WriteTotalTimeoutConstant + (long)p.Timeouts.WriteTotalTimeoutMultiplier * nNumberOfBytesToWrite;
            p.Port.WriteTimeout = limit > 0 ? (int)limit : SerialPort.InfiniteTimeout;
            try
            {
                p.Port.Write(lpBuffer, 0, nNumberOfBytesToWrite);
                lpNumberOfBytesWritten = nNumberOfBytesToWrite;
                return true;
            }
            catch (TimeoutException)
            {
                lpNumberOfBytesWritten = 0;
                return true;
            }
        }
    }
}
