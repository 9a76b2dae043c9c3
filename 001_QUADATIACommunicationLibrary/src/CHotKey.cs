/*
 * Runs an EventHandler when a key is released over a host control, looked up in a map from Keys
 * values to handlers that callers fill through HotKeyMap. The constructor attaches one shared
 * KeyUp handler to the host. When global is set, it also attaches it to every ancestor and every
 * nested child, and records each control in a list whose first entry is the host. A Disposed event
 * on the host or any ancestor detaches the handlers from all recorded controls. Every hot key
 * handler receives the host as sender, whatever control raised the key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// 快捷键
    /// </summary>
    public class CHotKey
    {
        /// <summary>
        /// 快捷键事件组，键值为快捷键，值为EventHandler类
        /// </summary>
        public Dictionary<Keys, object> HotKeyMap
        {
            get { return hotKeyMap; }
        }

        #region 成员变量
        /// <summary>
        /// Values are typed object: Host_KeyUp invokes only values that are EventHandler, and any
        /// other value makes the key do nothing.
        /// </summary>
        private Dictionary<Keys, object> hotKeyMap = new Dictionary<Keys, object>();
        private List<Control> hostTree = new List<Control>();
        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Host">定义快捷键的对象</param>
        /// <param name="global">是否将父控件和子控件的快捷键事件改写为Host的快捷键事件</param>
        public CHotKey(Control Host, bool global)
        {
            if (Host == null)
            {
                throw new Exception("Host can not be null.");
            }

            hostTree.Add(Host);
            Host.KeyUp += new KeyEventHandler(Host_KeyUp);
            hostTree[0].Disposed += new EventHandler(Host_Disposed);
            if (global)
            {
                registerParent(Host);
                registerChildren(Host);
            }
        }

        private void Host_Disposed(object sender, EventArgs e)
        {
            foreach (Control ctrl in hostTree)
            {
                if (ctrl != null)
                {
                    try
                    {
                        ctrl.Disposed -= new EventHandler(Host_Disposed);
                        ctrl.KeyUp -= new KeyEventHandler(Host_KeyUp);
                    }
                    catch { }
                }
            }
        }

        private void Host_KeyUp(object sender, KeyEventArgs e)
        {
            object function = null;
            // The code combined with modifiers is tried before the bare key code. If both Keys.S
            // and Keys.S | Keys.Control are mapped, Ctrl+S runs the Keys.S | Keys.Control entry.
            if (hotKeyMap.ContainsKey(e.KeyCode | e.Modifiers))
            {
                function = hotKeyMap[e.KeyCode | e.Modifiers];
            }
            else if (hotKeyMap.ContainsKey(e.KeyCode))
            {
                function = hotKeyMap[e.KeyCode];
            }
            else
            {
                return;
            }
            if (function is EventHandler)
            {
                (function as EventHandler)(hostTree[0], new EventArgs());
            }
        }

        private void registerParent(Control Host)
        {
            // Walks up from the host until a control has no parent. For a host in a Panel in a
            // Form, the Panel and the Form are added, and a host with no parent adds nothing.
            for (Control ctrl = Host; ctrl.Parent != null; ctrl = ctrl.Parent)
            {
                ctrl.Parent.KeyUp += new KeyEventHandler(Host_KeyUp);
                ctrl.Parent.Disposed += new EventHandler(Host_Disposed);
                hostTree.Add(ctrl.Parent);
            }
        }

        private void registerChildren(Control host)
        {
            // Children are registered after their own descendants, depth first, and unlike
            // ancestors they get no Disposed handler.
            foreach (Control ctrl in host.Controls)
            {
                if (ctrl.Controls.Count > 0)
                {
                    registerChildren(ctrl);
                }

                ctrl.KeyUp += new KeyEventHandler(Host_KeyUp);
                hostTree.Add(ctrl);
            }
        }
        #endregion
    }
}
