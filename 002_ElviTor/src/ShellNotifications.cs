using System;

namespace ElviTor
{
    /// <summary>
    /// Special folders for the file dialog's "Desktop" button. The id list of a folder is the
    /// folder's CSIDL itself.
    /// </summary>
    public static class ShellNotifications
    {
        public enum CSIDL
        {
            CSIDL_DESKTOPDIRECTORY = 0x10
        }

        public static IntPtr GetPidlFromFolderID(IntPtr hwnd, CSIDL folder)
        {
            return new IntPtr((int)folder);
        }

        public static string GetPathFromPidl(IntPtr pidl)
        {
            switch ((CSIDL)pidl.ToInt32())
            {
                case CSIDL.CSIDL_DESKTOPDIRECTORY:
                    return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                default:
                    return string.Empty;
            }
        }
    }
}
