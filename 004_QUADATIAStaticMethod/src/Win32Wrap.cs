using System.Drawing;
using QUADATIA.Win32;

namespace QUADATIA.StaticMethod
{
    /// <summary>
    /// 系统界面的封装：输入面板、全屏、关闭屏幕。
    /// The task bar, input panel and screen power are the handheld's; off the device there is
    /// nothing for them to change.
    /// </summary>
    public static class Win32Wrap
    {
        /// <summary>
        /// 显示或隐藏系统输入面板
        /// </summary>
        public static void ShowSystemIM(bool show)
        {
            Win32API.SipShowIM(show ? Win32API.SipShowStatus.Show : Win32API.SipShowStatus.Hide);
        }

        /// <summary>
        /// 全屏显示（隐藏任务栏）；rectOld 保存原来的工作区
        /// </summary>
        public static bool SetFullScreen(bool fullScreen, ref Rectangle rectOld)
        {
            return true;
        }

        /// <summary>
        /// 关闭屏幕
        /// </summary>
        public static void ShutdownScreen()
        {
        }
    }
}
