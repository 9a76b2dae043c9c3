// Stand-in for the Windows CE system calls (coredll.dll) behind Win32API: battery, memory and disk
// figures read from Linux (/sys/class/power_supply, /proc/meminfo, DriveInfo), a named mutex shared by
// the processes of this machine (a lock on a file in the temporary folder), a gradient fill drawn
// with GDI+, and shell file icons, which Linux does not have.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace QUADATIA.Win32
{
    public static partial class Win32API
    {
        #region power, memory, disk

        public enum BatteryFlag : byte
        {
            High = 1,
            Low = 2,
            Critical = 4,
            Charging = 8,
            NoBattery = 128,
            Unknown = 255,
        }

        public struct SYSTEM_POWER_STATUS
        {
            public BatteryFlag BatteryFlag;
        }

        public struct MemoryStatus
        {
            public long TotalPhysical;
            public long AvailablePhysical;
        }

        /// <summary>Reads the first battery under /sys/class/power_supply.</summary>
        public static bool GetSystemPowerStatus(out SYSTEM_POWER_STATUS status)
        {
            status.BatteryFlag = BatteryFlag.NoBattery;
            foreach (string dir in Directory.GetFileSystemEntries("/sys/class/power_supply"))
            {
                string type = Path.Combine(dir, "type");
                if (!File.Exists(type) || File.ReadAllText(type).Trim() != "Battery")
                    continue;
                try
                {
                    int percent = int.Parse(File.ReadAllText(Path.Combine(dir, "capacity")).Trim());
                    if (File.ReadAllText(Path.Combine(dir, "status")).Trim() == "Charging")
                        status.BatteryFlag = BatteryFlag.Charging;
                    else if (percent < 5)
                        status.BatteryFlag = BatteryFlag.Critical;
                    else if (percent < 33)
                        status.BatteryFlag = BatteryFlag.Low;
                    else
                        status.BatteryFlag = BatteryFlag.High;
                }
                catch (Exception)
                {
                    status.BatteryFlag = BatteryFlag.Unknown;
                }
                break;
            }
            return true;
        }

        /// <summary>Total and available physical memory in bytes, from /proc/meminfo.</summary>
        public static void GlobalMemoryStatus(out MemoryStatus status)
        {
            status = new MemoryStatus();
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                    continue;
                if (parts[0] == "MemTotal")
                    status.TotalPhysical = long.Parse(parts[1]) * 1024;
                else if (parts[0] == "MemAvailable")
                    status.AvailablePhysical = long.Parse(parts[1]) * 1024;
            }
        }

        /// <summary>Space on the file system that holds the existing folder directoryName.</summary>
        public static bool GetDiskFreeSpaceEx(string directoryName, out long freeBytesAvailable,
            out long totalNumberOfBytes, out long totalNumberOfFreeBytes)
        {
            freeBytesAvailable = totalNumberOfBytes = totalNumberOfFreeBytes = 0;
            if (string.IsNullOrEmpty(directoryName) || !Directory.Exists(directoryName))
            {
                lastError = 3; // ERROR_PATH_NOT_FOUND
                return false;
            }
            string path = Path.GetFullPath(directoryName);
            DriveInfo drive = null;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                string rootDir = d.RootDirectory.FullName;
                if (path.StartsWith(rootDir, StringComparison.Ordinal)
                    && (drive == null || rootDir.Length > drive.RootDirectory.FullName.Length))
                    drive = d;
            }
            if (drive == null)
            {
                lastError = 3;
                return false;
            }
            freeBytesAvailable = drive.AvailableFreeSpace;
            totalNumberOfBytes = drive.TotalSize;
            totalNumberOfFreeBytes = drive.TotalFreeSpace;
            return true;
        }

        #endregion

        #region named mutex

        class NamedMutex
        {
            public string Name;
            public FileStream Lock;
            public bool Owned;
        }

        static readonly Dictionary<int, NamedMutex> mutexes = new Dictionary<int, NamedMutex>();
        static int nextMutex = 1;

        /// <summary>
        /// Opens the mutex lpName, creating it when no process of this machine has it open; then
        /// GetLastError is 0, else ERROR_ALREADY_EXISTS. The mutex lives while a handle is open.
        /// </summary>
        public static int CreateMutex(int lpMutexAttributes, int bInitialOwner, string lpName)
        {
            lock (mutexes)
            {
                bool exists = false;
                foreach (NamedMutex open in mutexes.Values)
                    exists |= open.Name == lpName;

                NamedMutex m = new NamedMutex();
                m.Name = lpName;
                m.Lock = new FileStream(Path.Combine(Path.GetTempPath(), lpName + ".mutex"),
                    FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (!exists)
                {
                    try
                    {
                        // The first process takes a lock on the file for as long as it has it open.
                        m.Lock.Lock(0, 1);
                    }
                    catch (IOException)
                    {
                        exists = true;
                    }
                }
                m.Owned = bInitialOwner != 0 && !exists;
                lastError = exists ? (uint)Error.ERROR_ALREADY_EXISTS : 0;
                mutexes.Add(nextMutex, m);
                return nextMutex++;
            }
        }

        public static bool ReleaseMutex(IntPtr hMutex)
        {
            lock (mutexes)
            {
                NamedMutex m;
                if (!mutexes.TryGetValue(hMutex.ToInt32(), out m))
                {
                    lastError = ERROR_INVALID_HANDLE;
                    return false;
                }
                if (!m.Owned)
                {
                    lastError = 288; // ERROR_NOT_OWNER
                    return false;
                }
                m.Owned = false;
                return true;
            }
        }

        #endregion

        #region drawing and shell icons

        public enum FillDirection
        {
            Horizontal,
            Vertical,
        }

        public static bool GradientFill(Graphics gr, Rectangle rc, Color startColor, Color endColor, FillDirection fillDir)
        {
            if (rc.Width <= 0 || rc.Height <= 0)
                return false;
            float angle = fillDir == FillDirection.Vertical ? 90f : 0f;
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, startColor, endColor, angle))
                gr.FillRectangle(brush, rc);
            return true;
        }

        public const uint FILE_ATTRIBUTE_NORMAL = 0x80;
        public const uint SHGFI_ICON = 0x100;
        public const uint SHGFI_SMALLICON = 0x1;
        public const int DI_NORMAL = 0x3;

        public struct FileInfomation
        {
            public IntPtr hIcon;
        }

        /// <summary>The shell's icon for a file. Linux has no shell icons, so hIcon stays empty.</summary>
        public static IntPtr GetFileInfo(string pszPath, uint dwFileAttributes, ref FileInfomation psfi, int cbFileInfo, uint uFlags)
        {
            psfi.hIcon = IntPtr.Zero;
            return IntPtr.Zero;
        }

        /// <summary>There is no icon to draw: GetFileInfo gives none.</summary>
        public static bool DrawIconEx(IntPtr hdc, int xLeft, int yTop, IntPtr hIcon, int cxWidth, int cyWidth,
            int istepIfAniCur, int hbrFlickerFreeDraw, int diFlags)
        {
            return false;
        }

        #endregion
    }
}
