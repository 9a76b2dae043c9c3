using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.StaticMethod;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UIControls
{
    /// <summary>
    /// One UI thread with its message loop for the whole collection (the dialogs are single
    /// instances bound to the thread that made them), and a user's keys and mouse through the X
    /// server (XTest), so input comes the way it does in the program: X, Mono's message loop, the
    /// window procedures that MessageFilterManager installs. Xvfb has no window manager, so the
    /// part of one that Mono needs to activate a form (FormEx.OnActivated) is done here.
    /// </summary>
    public sealed class Desktop : IDisposable
    {
        Control marshal;
        Thread wm;
        volatile bool closing;

        /// <summary>While set, requests to activate a form are refused, as a window manager may.</summary>
        public volatile bool RefusesFocus;
        readonly Thread thread;
        readonly IntPtr display = XOpenDisplay(null);

        public Desktop()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            Invoke(() => MessageFilterManager.AllMessageFilter += RouteKeys);
            wm = new Thread(ActivateOnRequest);
            wm.Start();
        }

        /// <summary>
        /// Mono asks the window manager to activate a form with a _NET_ACTIVE_WINDOW message to the
        /// root window and activates it when the root's _NET_ACTIVE_WINDOW property names it.
        /// </summary>
        void ActivateOnRequest()
        {
            IntPtr d = XOpenDisplay(null);
            IntPtr root = XDefaultRootWindow(d);
            IntPtr active = XInternAtom(d, "_NET_ACTIVE_WINDOW", false);
            XSelectInput(d, root, (IntPtr)(1 << 19)); // SubstructureNotifyMask
            IntPtr[] ev = new IntPtr[24];
            while (!closing)
            {
                if (XPending(d) == 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                XNextEvent(d, ev);
                // ClientMessage (33): window at word 4, message_type at word 5
                if ((int)ev[0] == 33 && ev[5] == active && !RefusesFocus)
                {
                    IntPtr[] window = { ev[4] };
                    XChangeProperty(d, root, active, (IntPtr)33, 32, 0, window, 1); // XA_WINDOW, PropModeReplace
                    XFlush(d);
                }
            }
            XCloseDisplay(d);
        }

        /// <summary>What the program's GlobalMsgFilter (002 Program.cs) does with a key: the accelerators get it.</summary>
        static int RouteKeys(IntPtr hwnd, uint msg, uint wParam, int lParam)
        {
            MessageFilterManager.MessageFilter mf;
            if (msg == 0x100 && MessageFilterManager.MsgFilterMap.TryGetValue(hwnd, out mf))
                return AcceleratorManager.SendNewKey(mf.Host, (Keys)wParam) ? 1 : 0;
            return 0;
        }

        public void Invoke(Action a)
        {
            marshal.Invoke(a);
        }

        public T Invoke<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        /// <summary>Starts a (modal) call on the UI thread without waiting for it.</summary>
        public void Start(Action a)
        {
            marshal.BeginInvoke(a);
        }

        /// <summary>Shows a 240x320 form of its own at a place of its own.</summary>
        public T Show<T>(Func<T> create) where T : Form
        {
            return Invoke(() =>
            {
                T f = create();
                f.StartPosition = FormStartPosition.Manual;
                f.Location = new Point(40, 40);
                f.ClientSize = new Size(240, 320);
                f.Show();
                return f;
            });
        }

        public void Click(Control c, Point at)
        {
            // Two clicks in one place within the double-click time make a double click.
            Thread.Sleep(SystemInformation.DoubleClickTime);
            MovePointer(c, at);
            XTestFakeButtonEvent(display, 1, true, 0);
            XTestFakeButtonEvent(display, 1, false, 0);
            Settle();
        }

        /// <summary>Presses and releases the key with X keysym on the control, which takes the focus first.</summary>
        public void Press(Control on, ulong keysym)
        {
            MovePointer(on, new Point(on.Width / 2, on.Height / 2));
            Invoke(() => on.Focus());
            uint code = XKeysymToKeycode(display, keysym);
            XTestFakeKeyEvent(display, code, true, 0);
            XTestFakeKeyEvent(display, code, false, 0);
            Settle();
        }

        void MovePointer(Control c, Point at)
        {
            Point p = Invoke(() => c.PointToScreen(at));
            XTestFakeMotionEvent(display, -1, p.X, p.Y, 0);
            XFlush(display);
            Thread.Sleep(100);
        }

        void Settle()
        {
            XFlush(display);
            Thread.Sleep(300);
            Invoke(() => Application.DoEvents());
        }

        public bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 50; i++)
            {
                if (Invoke(condition))
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            Invoke(() => MessageFilterManager.AllMessageFilter -= RouteKeys);
            Invoke(() => Application.ExitThread());
            thread.Join(5000);
            closing = true;
            wm.Join();
            XCloseDisplay(display);
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XSelectInput(IntPtr display, IntPtr window, IntPtr mask);
        [DllImport("libX11.so.6")] static extern int XPending(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XNextEvent(IntPtr display, [Out] IntPtr[] ev);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
        [DllImport("libX11.so.6")] static extern uint XKeysymToKeycode(IntPtr display, ulong keysym);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, ulong delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, ulong delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
    }

    [CollectionDefinition("Desktop")]
    public class DesktopCollection : ICollectionFixture<Desktop>
    {
    }
}
