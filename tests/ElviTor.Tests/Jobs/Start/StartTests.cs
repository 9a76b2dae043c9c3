using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ElviTor.Tests.UIControls;
using Xunit;

namespace ElviTor.Tests.Jobs.Start
{
    /// <summary>
    /// The program itself, started in a folder of its own: the Desktop fixture activates its
    /// windows as a window manager would, and keys come through the X server.
    /// </summary>
    [Collection("Desktop")]
    public class StartTests
    {
        const uint XK_9 = 0x39, XK_Return = 0xff0d;

        public StartTests(Desktop desktop)
        {
        }

        [Fact]
        public void FirstStartMakesAProjectAndExitAsksAndSaves()
        {
            string dir = Path.Combine(Path.GetTempPath(), "elvitor-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory)
                .Where(f => new[] { ".dll", ".exe", ".so", ".sys" }.Contains(Path.GetExtension(f)) && !Path.GetFileName(f).StartsWith("ElviTor.Tests")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            ProcessStartInfo si = new ProcessStartInfo("mono", "ElviTor.exe") { UseShellExecute = false, WorkingDirectory = dir };
            si.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process program = Process.Start(si);
            try
            {
                // The project of the first start is there before the main window.
                Func<bool> made = () => Directory.GetFiles(dir, "Project.prj", SearchOption.AllDirectories).Length == 1;
                for (int i = 0; i < 300 && !made(); i++) Thread.Sleep(100);
                Assert.True(made());
                Assert.False(File.Exists(Path.Combine(dir, "Config.ini")));
                Thread.Sleep(5000);

                // 9 is Exit; the confirmation takes Return. Keys go to the window under the
                // pointer (an earlier test's window may hold the focus), and the main window shows at 44,44.
                IntPtr display = XOpenDisplay(null);
                XSetInputFocus(display, (IntPtr)1, 1, IntPtr.Zero); // PointerRoot, RevertToPointerRoot
                XTestFakeMotionEvent(display, -1, 150, 150, 0);
                foreach (uint key in new[] { XK_9, XK_Return })
                {
                    uint code = XKeysymToKeycode(display, key);
                    XTestFakeKeyEvent(display, code, true, 0);
                    XTestFakeKeyEvent(display, code, false, 0);
                    XFlush(display);
                    Thread.Sleep(2000);
                }
                XCloseDisplay(display);

                Assert.True(program.WaitForExit(15000));
                string config = File.ReadAllText(Path.Combine(dir, "Config.ini"));
                Assert.StartsWith("[CONFIG VERSION]18\n", config);
            }
            finally
            {
                if (!program.HasExited)
                    program.Kill();
                Directory.Delete(dir, true);
            }
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr display, IntPtr focus, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] static extern uint XKeysymToKeycode(IntPtr display, ulong keysym);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, ulong delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
    }
}
