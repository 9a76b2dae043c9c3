/*
 * Routes keyboard shortcuts to handlers through a static table that maps each key combination to a
 * stack of registrations, so the newest registration for a key shadows older ones until it is
 * removed. Controls register with RegistAccelerator, naming a petitioner that owns the entry and a
 * receiver passed as the handler's sender; the shorter overload derives a help description from
 * the receiver. SendNewKey adds the live Shift, Ctrl and Alt state to the incoming key and invokes
 * only the top registration, provided the sending control and both registered controls, with all
 * their parents, are enabled and visible. Ctrl+H instead opens a dialog listing the top
 * registration of each key. Unregistering pops an entry only when the caller owns the top of a
 * stack, so controls need to unregister in reverse order of registering to unwind cleanly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATIA.Win32;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 快捷键管理器
    /// </summary>
    public static class AcceleratorManager
    {
        /// <summary>
        /// 快捷键映射记录
        /// </summary>
        private static Dictionary<Keys, Stack<Petition>> _acceleratorMap = new Dictionary<Keys, Stack<Petition>>();

        /// <summary>
        /// 快捷键已启用
        /// </summary>
        private static bool _enabled = true;

        /// <summary>
        /// 快捷键已启用
        /// </summary>
        public static bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (Enabled != value)
                {
                    // While false, SendNewKey returns false for every key, Ctrl+H included;
                    // registrations are kept and work again once it is set back to true.
                    _enabled = value;
                }
            }
        }

        /// <summary>
        /// 发送新的快捷键请求
        /// </summary>
        /// <param name="k">快捷键请求</param>
        /// <returns>如果快捷键被响应，则返回true，否则false</returns>
        public static bool SendNewKey(Control sender, Keys k)
        {
            // This exact combination, and every key while disabled, falls straight through to
            // false.
            if (k != (Keys.F16 | Keys.F17)
                && Enabled)
            {
                // GetKeyState sets the 0x80 bit for a key that is held down; the current Shift,
                // Ctrl and Alt state is ORed in, so callers may pass a bare key code. Example:
                // holding Ctrl while pressing S turns Keys.S into Keys.S | Keys.Control, the form
                // a registration must use.
                if ((Win32API.GetKeyState(0x10) & 0x80) == 0x80) k |= Keys.Shift;
                if ((Win32API.GetKeyState(0x11) & 0x80) == 0x80) k |= Keys.Control;
                if ((Win32API.GetKeyState(0x12) & 0x80) == 0x80) k |= Keys.Alt;
                // Ctrl+H is tested before the map, so a registration made for Ctrl+H is never
                // invoked.
                if (k == (Keys.H | Keys.Control))
                {
                    ShowAcceleratorHelpText(sender);
                    return true;
                }
                if (_acceleratorMap.ContainsKey(k))
                {
                    Stack<Petition> ste = _acceleratorMap[k];
                    if (ste != null && ste.Count > 0)
                    {
                        // Only the newest registration is considered; if it fails the check, older
                        // ones under it are not tried and the key is reported as unhandled.
                        Petition p = ste.Peek();
                        if (!FullCheck(sender, p)) return false;
                        // Each delegate in the invocation list is called separately with the
                        // receiver as sender, so an exception in one is swallowed and the rest
                        // still run; the key counts as handled even if all of them threw.
                        foreach (EventHandler eh in p.Method.GetInvocationList())
                        {
                            try
                            {
                                eh(p.Receiver, new KeyEventArgs(k));
                            }
                            catch { }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 注册新的快捷键事件
        /// </summary>
        /// <param name="petitioner">请求方控件，也用于区分过滤性能</param>
        /// <param name="receiver">接收方控件</param>
        /// <param name="destination">快捷键目标</param>
        /// <param name="method">响应事件</param>
        public static void RegistAccelerator(Control petitioner, Control receiver, Keys destination, EventHandler method)
        {
            // Fallback description kept when none of the rules below finds a text.
            string desc = "未知";
            QUADATIAButton btn = receiver as QUADATIAButton;
            ImageButton ibtn = receiver as ImageButton;
            if (btn != null)
            {
                // Tag marks special buttons: NotShow takes the menu text, NotCancel picks OK,
                // Cancel or Close text by searching Name (OK is tested first, so a name holding
                // both gets OK); any other tag, or none, uses the button's own Text if it is not
                // empty.
                switch (btn.Tag as string)
                {
                    case "NotShow":
                        desc = QUADATIA.UI.Properties.Resources.txtDescription_Menu;
                        break;
                    case "NotCancel":
                        if (btn.Name.IndexOf("OK") != -1)
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_OK;
                        }
                        else if (btn.Name.IndexOf("Cancel") != -1)
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_Cancel;
                        }
                        else
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_Close;
                        }
                        break;
                    default:
                        if (btn.Text != string.Empty)
                        {
                            desc = btn.Text;
                        }
                        break;
                }
            }
            else if (ibtn != null)
            {
                // Same rules as for QUADATIAButton above, applied to an ImageButton.
                switch (ibtn.Tag as string)
                {
                    case "NotShow":
                        desc = QUADATIA.UI.Properties.Resources.txtDescription_Menu;
                        break;
                    case "NotCancel":
                        if (ibtn.Name.IndexOf("OK") != -1)
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_OK;
                        }
                        else if (ibtn.Name.IndexOf("Cancel") != -1)
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_Cancel;
                        }
                        else
                        {
                            desc = QUADATIA.UI.Properties.Resources.txtDescription_Close;
                        }
                        break;
                    default:
                        if (ibtn.Text != string.Empty)
                        {
                            desc = ibtn.Text;
                        }
                        break;
                }
            }
            else if (receiver.Text != string.Empty)
            {
                // Any other control supplies its Text if it is not empty.
                desc = receiver.Text;
            }
            RegistAccelerator(petitioner, receiver, destination, method, desc);
        }

        /// <summary>
        /// 注册新的快捷键事件
        /// </summary>
        /// <param name="petitioner">请求方控件，也用于区分过滤性能</param>
        /// <param name="receiver">接收方控件</param>
        /// <param name="destination">快捷键目标</param>
        /// <param name="method">响应事件</param>
        /// <param name="description">描述</param>
        public static void RegistAccelerator(Control petitioner, Control receiver, Keys destination, EventHandler method, string description)
        {
            // Nothing is stored for a null petitioner; receiver and method are stored unchecked,
            // and a null receiver later makes CheckControl fail so the key does nothing.
            Petition p = new Petition();
            p.Petitioner = petitioner;
            p.Receiver = receiver;
            p.Method = method;
            p.Description = description;
            if (p.Petitioner == null) return;
            if (!_acceleratorMap.ContainsKey(destination))
            {
                _acceleratorMap.Add(destination, new Stack<Petition>());
            }
            Stack<Petition> ste = _acceleratorMap[destination];
            // Pushing makes this registration shadow any earlier one for the same key; registering
            // the same petitioner twice stacks two entries, each needing its own unregister.
            ste.Push(p);
        }

        /// <summary>
        /// 删除当前最高级的快捷键事件
        /// </summary>
        /// <param name="ctl">快捷键请求方控件</param>
        /// <param name="destination">快捷键目标</param>
        /// <returns>是否要求重新注册事件</returns>
        public static bool UnregistAccelerator(Control ctl, Keys destination)
        {
            // Pops only the top entry and only if ctl registered it; returns true when something
            // was popped, false when ctl is null, the key was never registered, the stack is
            // empty, or another control owns the top.
            if (ctl != null)
            {
                if (_acceleratorMap.ContainsKey(destination))
                {
                    Stack<Petition> ste = _acceleratorMap[destination];
                    if (ste.Count == 0) return false;
                    Control ctll = ste.Peek().Petitioner;
                    // Ownership is decided by reference identity, not by Equals.
                    if (ctll != null && object.ReferenceEquals(ctll, ctl))
                    {
                        ste.Pop();
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// 注销掉该控件之前注册过的所有快捷键
        /// </summary>
        /// <param name="petitioner">快捷键请求方控件</param>
        public static void UnregistAll(Control petitioner)
        {
            if (petitioner == null) return;
            // At most one entry per key is popped, and only where the petitioner owns the top; an
            // entry it registered deeper in a stack, under another control's, stays in place.
            // Popping changes the stacks, not the dictionary, so enumerating Values stays valid.
            foreach (Stack<Petition> ste in _acceleratorMap.Values)
            {
                if (ste.Count > 0
                    && object.ReferenceEquals(ste.Peek().Petitioner, petitioner))
                {
                    ste.Pop();
                }
            }
        }

        /// <summary>
        /// 完整的验证
        /// </summary>
        private static bool FullCheck(Control ctl, Petition p)
        {
            // Checks the control that sent the key as well as the petitioner and receiver; the
            // help dialog uses only CheckPetition, so it may list keys the current sender could
            // not fire.
            return CheckControl(ctl) && CheckPetition(p);
        }

        /// <summary>
        /// 验证请求方控件和接受方控件是否都可以被执行
        /// </summary>
        /// <param name="p">快捷键请求单元</param>
        /// <returns>能否被执行</returns>
        private static bool CheckPetition(Petition p)
        {
            return CheckControl(p.Petitioner) && CheckControl(p.Receiver);
        }

        /// <summary>
        /// 验证控件是否可以被执行
        /// </summary>
        /// <param name="ctl">快捷键请求方控件或接受方控件</param>
        /// <returns>能否被执行</returns>
        private static bool CheckControl(Control ctl)
        {
            try
            {
                if (ctl == null) return false;
                // Walks from the control up through every parent; any disabled or hidden ancestor
                // rejects the shortcut. A disposed control also counts as not executable.
                do
                {
                    if (!ctl.Enabled || !ctl.Visible) return false;
                    ctl = ctl.Parent;
                }
                while (ctl != null);
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 显示当前已注册的快捷键帮助文字
        /// </summary>
        private static void ShowAcceleratorHelpText(Control ctl)
        {
            string keyList = string.Empty;
            string descList = string.Empty;

            // Keys are visited in dictionary order; an entry is listed only if its top
            // registration has a description other than null or the word disable and both of its
            // controls pass CheckControl.
            foreach (Keys k in _acceleratorMap.Keys)
            {
                Stack<Petition> ste;
                if (_acceleratorMap.TryGetValue(k, out ste))
                {
                    if (ste.Count > 0)
                    {
                        Petition p = ste.Peek();
                        if (p.Description != null && p.Description != "disable" && CheckPetition(p))
                        {
                            keyList += string.Format("{0}\r\n", KeyToText(k));
                            descList += string.Format("{0}\r\n", p.Description);
                        }
                    }
                }
            }

            // Each line ends with \r\n, which is cut from the end of both lists before display.
            // Example: a single entry for F2 gives F2\r\n of length 4, shown as F2; with no
            // entries both lengths are 0 and no dialog opens.
            int length1 = keyList.Length;
            int length2 = descList.Length;
            if (length1 >= 2 && length2 >= 2)
            {
                frmAcceleratorHelper hlp = new frmAcceleratorHelper(ctl, keyList.Remove(length1 - 2, 2), descList.Remove(length2 - 2, 2));
                // The dialog is modal, so SendNewKey returns true only after it is closed.
                hlp.ShowDialog();
            }
        }

        /// <summary>
        /// 快捷键转文字
        /// </summary>
        private static string KeyToText(Keys k)
        {
            string a = string.Empty;
            // KeyEventArgs splits the combined value into modifier flags and KeyCode, the key
            // without modifiers; prefixes always come in the order Ctrl, Shift, Alt whatever the
            // flag order.
            KeyEventArgs e = new KeyEventArgs(k);
            if (e.Control) a += QUADATIA.UI.Properties.Resources.txtKey_Ctrl;
            if (e.Shift) a += QUADATIA.UI.Properties.Resources.txtKey_Shift;
            if (e.Alt) a += QUADATIA.UI.Properties.Resources.txtKey_Alt;
            k = e.KeyCode;
            switch (k)
            {
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                    // Keys.D0 to D9 have values 48 to 57, so subtracting 48 gives the digit: D7 is
                    // 55, giving 7.
                    a += ((int)k - 48).ToString();
                    break;
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                    // NumPad0 to NumPad9 have values 96 to 105, so subtracting 96 gives the digit
                    // after the numpad prefix: NumPad3 is 99, giving 3.
                    a += QUADATIA.UI.Properties.Resources.txtKey_NumPad + ((int)k - 96).ToString();
                    break;
                case Keys.Return:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Enter;
                    break;
                case Keys.Space:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Space;
                    break;
                case Keys.Print:
                    a += QUADATIA.UI.Properties.Resources.txtKey_PrtScn;
                    break;
                case Keys.Escape:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Esc;
                    break;
                case Keys.Up:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Up;
                    break;
                case Keys.Down:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Down;
                    break;
                case Keys.Left:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Left;
                    break;
                case Keys.Right:
                    a += QUADATIA.UI.Properties.Resources.txtKey_Right;
                    break;
                default:
                    // Any other key shows its enum name, such as F5 or Delete.
                    a += k.ToString();
                    break;
            }
            return a;
        }
    }

    /// <summary>
    /// 快捷键请求单元
    /// </summary>
    public struct Petition
    {
        /// <summary>
        /// Petitioner owns the entry for unregistering and, like Receiver, must pass CheckControl
        /// for the key to fire; Receiver is the sender given to Method, and Description is the help
        /// text. Being a struct, Peek returns a copy, so changing a peeked entry leaves the stored
        /// one unchanged.
        /// </summary>
        public Control Petitioner;
        public Control Receiver;
        public EventHandler Method;
        public string Description;

        public Petition(Control petitioner, Control receiver, EventHandler method, string description)
        {
            Petitioner = petitioner;
            Receiver = receiver;
            Method = method;
            Description = description;
        }
    }
}
