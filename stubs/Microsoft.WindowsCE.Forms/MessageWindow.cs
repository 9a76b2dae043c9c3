// Stands in for Microsoft.WindowsCE.Forms (MessageWindow, Message) of the .NET Compact Framework:
// a hidden window, made with System.Windows.Forms.NativeWindow, whose messages reach WndProc.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;
    }

    public class MessageWindow : IDisposable
    {
        private class Window : System.Windows.Forms.NativeWindow
        {
            private readonly MessageWindow owner;

            public Window(MessageWindow owner)
            {
                this.owner = owner;
                System.Windows.Forms.CreateParams cp = new System.Windows.Forms.CreateParams();
                cp.Caption = string.Empty;
                CreateHandle(cp);
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                Message msg = new Message();
                msg.HWnd = m.HWnd;
                msg.Msg = m.Msg;
                msg.WParam = m.WParam;
                msg.LParam = m.LParam;
                owner.handled = true;
                owner.WndProc(ref msg);
                m.Result = msg.Result;
                if (!owner.handled)
                    base.WndProc(ref m);
            }
        }

        private readonly Window window;
        private bool handled;

        public MessageWindow()
        {
            window = new Window(this);
        }

        public IntPtr Hwnd
        {
            get { return window.Handle; }
        }

        /// <summary>
        /// Receives the window's messages; a subclass calls the base for the default handling.
        /// </summary>
        protected virtual void WndProc(ref Message m)
        {
            handled = false;
        }

        public void Dispose()
        {
            window.DestroyHandle();
        }
    }
}
