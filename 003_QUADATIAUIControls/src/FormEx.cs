/*
 * Base form that stands in for another form, its Boss. When it first becomes visible it hides the
 * Boss. When it closes it gives the Boss its own location and size and shows the Boss again, so
 * moving between forms swaps which one is visible. Activation, or becoming visible while shown
 * through this class's ShowDialog, leads to TakePlace, which runs the static GlobalInitialize
 * handlers and the virtual Initialize hook once per show cycle. OnLoad registers shortcut keys
 * through AcceleratorManager and records them so UnregistMe can remove them. OnClosing asks
 * CloseCheck first, then tears down filters, keys and the Release hook, and either disposes the
 * child controls or re-arms the form for reuse.
 */
using System;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using QUADATIA.StaticMethod;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 自定义窗体对象的基类。优势是在窗体之间跳转的时候不会关闭，速度较快。
    /// 主要气质是自动加载子控件，以实现点击菜单响应具体的事件。
    /// 和其他菜单协作的时候，此窗体关闭时，仅仅是隐藏。
    /// </summary>
    public partial class FormEx : System.Windows.Forms.Form
    {
        /// <summary>
        /// 初始化FormEx的新实例。
        /// </summary>
        public FormEx()
        {
            // firstRun starts true so the first visible TakePlace hides the Boss; ResetControl
            // sets it back to true.
            firstRun = true;
        }

        /// <summary>
        /// 用户是否继续使用当前的FormEx子类。表示FormEx类被CloseCheck检查后，留在现场而没有被隐藏的情况。
        /// </summary>
        public bool KeepWhenClosing;

        /// <summary>
        /// 副本。如果一个形状上的菜单自动调用时，需要同时为副本赋值。
        /// </summary>
        private object _boss;

        /// <summary>
        /// 注册快捷键设定值列表。
        /// </summary>
        System.Collections.Generic.List<Keys> _accList = new System.Collections.Generic.List<Keys>();

        #region 全局窗体初始化委托

        /// <summary>
        /// 全局窗体初始化委托。如果FormEx子类不跳过公共初始化时，将调用此方法。
        /// </summary>
        public static event EventHandler GlobalInitialize;
        #endregion

        #region 负责遵从调用函数的方式

        /// <summary>
        /// 副本。可以获取或设置一个公开的值。
        /// </summary>
        public System.Windows.Forms.Control Boss
        {
            get
            {
                // An unset Boss, or one that is not a Control, falls back to this form, so the
                // getter never returns null and "Boss == this" means there is no other form to
                // replace.
                if (!(_boss is System.Windows.Forms.Control))
                    _boss = this;

                return _boss as System.Windows.Forms.Control;
            }
            set
            {
                // Walks up the Parent chain until a Form is found; for example, passing a button
                // inside a panel of form A makes A the Boss. If the value is null, or no ancestor
                // is a Form, Boss becomes this form.
                while (value != null)
                {
                    if (value is System.Windows.Forms.Form)
                    {
                        _boss = value as System.Windows.Forms.Form;
                        // Adjust copies the new Boss's bounds onto this form straight away.
                        Adjust();
                        return;
                    }
                    value = value.Parent;
                }

                _boss = this;
            }

        }

        /// <summary>
        /// 获取或设置窗体的对话框结果。以模式对话框显示时，赋值非None的结果会关闭窗体。
        /// </summary>
        public new DialogResult DialogResult
        {
            set
            {
                // _isMode is true only during this class's ShowDialog, so outside it a non-None
                // result is stored without closing the form.
                base.DialogResult = value;
                if (base.DialogResult != DialogResult.None && _isMode)
                    Close();
            }
            get
            {
                return base.DialogResult;
            }
        }
        /// <summary>
        /// 是否以模式对话框显示。
        /// </summary>
        private bool _isMode;

        #endregion

        /// <summary>
        /// 是否使用辅助系统。
        /// </summary>
        static bool s_IsUsingHelper = true;
        /// <summary>
        /// 是否使用辅助系统。
        /// </summary>
        public static bool IsUsingHelper
        {
            set { s_IsUsingHelper = value; }
            get { return s_IsUsingHelper; }
        }

        #region 写理由的方法
        /// <summary>
        /// 写理由。解释显示的东西。
        /// </summary>
        public void WriteFile(string str)
        {
            System.IO.StreamWriter sw;
            // File.CreateText creates or truncates the file, so reason.txt holds only the last
            // string written.
            sw = System.IO.File.CreateText(QUADATIA.QUADATIA_IO.CurrentPath + "reason.txt");
            sw.WriteLine(str);
            sw.Close();
        }
        #endregion

        /// <summary>
        /// 是否禁用公共的初始化方法。
        /// </summary>
        private bool m_blDisableGlobalInitialize;
        /// <summary>
        /// 是否禁用公共的初始化方法。
        /// </summary>
        public bool DisableGlobalInitialize
        {
            set { m_blDisableGlobalInitialize = value; }
            get { return m_blDisableGlobalInitialize; }
        }

        /// <summary>
        /// 激活事件，将调用初始化方法。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Runs on every activation; TakePlace guards itself so the Boss is hidden and
            // initialization runs only once per show cycle.
            TakePlace();
        }

        /// <summary>
        /// Mono raises Activated only when the window manager gives the form the focus, which one
        /// may refuse to a form shown as another closes: once shown by ShowDialog, the form takes
        /// its place all the same.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Posted with BeginInvoke, so TakePlace runs later from the message queue instead of
            // inside the visibility change.
            if (Visible && _isMode)
                BeginInvoke(new MethodInvoker(TakePlace));
        }

        /// <summary>
        /// Shared path of OnActivated and OnVisibleChanged. Both can fire for one show, so each
        /// step is guarded by its own flag.
        /// </summary>
        private void TakePlace()
        {
            // A hidden form must neither hide its Boss nor initialize.
            if (!Visible)
                return;

            // When Boss is this form, nothing is hidden and firstRun stays true.
            if (firstRun && Boss != this)
            {
                Boss.Hide();
                firstRun = false;
            }

            if (_inited)
                return;

            // The flag is set before any handler runs, so a nested activation during
            // initialization returns at the check above.
            _inited = true;

            // Global handlers run before the subclass's Initialize, unless DisableGlobalInitialize
            // is set.
            if (!DisableGlobalInitialize && GlobalInitialize != null)
                GlobalInitialize(this, new EventArgs());

            Initialize();
        }

        /// <summary>
        /// 窗体装入时。涉及到尺寸设置问题。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnLoad(EventArgs e)
        {
            // Adjust runs before base.OnLoad, so Load handlers already see the Boss's bounds.
            Adjust();
            base.OnLoad(e);
            // Clears any earlier registrations first, so a repeated load does not register the
            // same keys twice.
            UnregistMe();
            RegistAccelerator();

            if (s_IsUsingHelper)
            {
                // F1 and the second key value both open the helper only while IsUsingHelper is
                // true; Pause is always registered.
                AddKey(this, Keys.F1, this.ShowHelper, "显示辅助源码");
                AddKey(this, Keys.RButton | Keys.ShiftKey | Keys.F17, this.ShowHelper, "显示辅助源码");
            }

            AddKey(this, Keys.Pause, this.ShowLocker, "Lock Soft");

            InstallMessageFilter();

            ColorSchemes.CurrentScheme.ApplyToControl(this);
        }

        /// <summary>
        /// 关闭窗体。前提是窗体真的应该关闭为它的父级菜单窗体。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // If an earlier handler already cancelled the close, CloseCheck is not consulted and
            // nothing is torn down.
            if (e.Cancel) return;

            // When CloseCheck.Check returns false, the close is cancelled and the form keeps its
            // filters, keys and controls.
            e.Cancel = !CloseCheck.Check(this);
            if (e.Cancel)
                return;

            // Teardown runs in this order: message filters, shortcut keys, then the subclass's
            // Release hook.
            UnInstallMessageFilter();
            UnregistMe();
            Release();

            // For forms that are not kept, every child except Panels is removed and disposed, and
            // Clear then removes the Panels without disposing them. Kept forms instead reset their
            // flags, so the next show hides the Boss again and reruns initialization.
            if (!this.KeepWhenClosing)
            {
                // Iterates over an ArrayList copy, because removing items from Controls while
                // enumerating it directly would break the enumeration.
                foreach (System.Windows.Forms.Control C in new System.Collections.ArrayList(this.Controls))
                {
                    if (!(C is Panel))
                    {
                        this.Controls.Remove(C);
                        C.Dispose();
                    }
                }

                this.Controls.Clear();
            }
            else
                ResetControl();

            // The Boss takes this form's final bounds before it reappears, so the swap back
            // happens in place.
            Boss.Location = this.Location;
            Boss.Size = this.Size;
            Boss.Show();

            GC.Collect();
        }

        /// <summary>
        /// 展示对话框。用来显示等待窗体。
        /// </summary>
        /// <returns>对话框结果。</returns>
        public new DialogResult ShowDialog()
        {
            // Marks the modal period for the DialogResult setter and OnVisibleChanged; it is
            // cleared once base.ShowDialog returns.
            _isMode = true;
            DialogResult R = base.ShowDialog();
            _isMode = false;

            return R;
        }

        /// <summary>
        /// 调整尺寸。
        /// </summary>
        protected virtual void Adjust()
        {
            if (Boss == this)
                return;

            // On Windows CE the form is borderless and takes the Boss's bounds. Elsewhere it also
            // gets a fixed single border, with a minimize box but no maximize box.
            if (Environment.OSVersion.Platform == System.PlatformID.WinCE)
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.ControlBox = false;
                this.Location = Boss.Location;
                this.Size = Boss.Size;

                return;
            }

            //目标类的尺寸和外观
            bool visible = this.Visible;
            // Hidden while its bounds and border change, then restored to whatever visibility it
            // had before.
            this.Visible = false;
            this.Location = Boss.Location;
            this.Size = Boss.Size;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = true;
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Visible = visible;
        }

        /// <summary>
        /// 安装消息过滤队列器。设计者可以用来加入MessageFilter。
        /// </summary>
        protected void InstallMessageFilter()
        {
            //消息过滤队列
            MessageFilterManager.InstallMe(this);
            // Installs the form's filter first, then its children's; UnInstallMessageFilter
            // removes them in the reverse order.
            MessageFilterManager.InstallChildren(this);
        }

        /// <summary>
        /// 卸载消息过滤队列器。
        /// 在关闭的时候调用。
        /// </summary>
        private void UnInstallMessageFilter()
        {
            MessageFilterManager.UnInstallChildren(this);
            MessageFilterManager.UnInstallMe(this);
        }

        /// <summary>
        /// 注册快捷键。在RegistAccelerator方法里设计快捷键。
        /// </summary>
        protected virtual void RegistAccelerator()
        { }

        /// <summary>
        /// 初始化。
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// 资源释放。
        /// </summary>
        protected virtual void Release()
        {
        }

        /// <summary>
        /// 注册一个快捷键。方法不会被优先调用，如果没有被其他控件截获的情况下才会被调用。
        /// </summary>
        /// <param name="receiver">接受按键的控件。</param>
        /// <param name="destination">按键。</param>
        /// <param name="method">事件。</param>
        protected void AddKey(System.Windows.Forms.Control receiver, Keys destination, EventHandler method)
        {
            // Each key is recorded in _accList so UnregistMe can remove it later; adding the same
            // key twice stores it twice.
            _accList.Add(destination);
            AcceleratorManager.RegistAccelerator(this, receiver, destination, method);
        }

        /// <summary>
        /// 注册一个快捷键。方法不会被优先调用，如果没有被其他控件截获的情况下才会被调用。
        /// </summary>
        /// <param name="receiver">接受按键的控件。</param>
        /// <param name="destination">按键。</param>
        /// <param name="method">事件。</param>
        /// <param name="description">描述信息。</param>
        protected void AddKey(System.Windows.Forms.Control receiver, Keys destination,
            EventHandler method, string description)
        {
            _accList.Add(destination);
            AcceleratorManager.RegistAccelerator(this, receiver,
                destination, method, description);
        }

        /// <summary>
        /// 清空注册快捷键。
        /// </summary>
        protected void UnregistMe()
        {
            // Unregisters every key this form added through AddKey, then forgets them.
            foreach (Keys key in _accList)
                AcceleratorManager.UnregistAccelerator(this, key);

            _accList.Clear();
        }

        /// <summary>
        /// 将当前程序恢复到初始状态。
        /// </summary>
        public void ResetControl()
        {
            // Re-arms TakePlace, so the next visible activation hides the Boss again and reruns
            // the global and subclass initialization.
            firstRun = true;
            _inited = false;
        }

        /// <summary>
        /// 是否已经初始化。
        /// </summary>
        private bool _inited;
        /// <summary>
        /// 第一次运行当前窗体。
        /// </summary>
        private bool firstRun;

        /// <summary>
        /// 显示一个控件。
        /// </summary>
        /// <param name="functionControl">方法对象。</param>
        /// <returns>如果属性检查表明用户不观察当前的方法对象，则返回False。</returns>
        protected virtual bool DisplayControl(System.Windows.Forms.Control functionControl)
        {
            // Walks a copy of the children and skips Panels. If a child of another type is
            // IClosecheckable and its CloseCheck refuses, it returns false. A child of the same
            // type as functionControl also gives false, and nothing is added. Any other child is
            // removed without being disposed. For example, with a Panel and an A showing,
            // displaying a B removes A (if A allows it) and adds B.
            foreach (System.Windows.Forms.Control c in new System.Collections.ArrayList(this.Controls))
            {
                if (!(c is Panel))
                {
                    if (c is QUADATIA.UI.Controls.IClosecheckable && c.GetType() != functionControl.GetType() && !(c as QUADATIA.UI.Controls.IClosecheckable).CloseCheck())
                    {
                        return false;
                    }
                    else
                    {
                        if (c.GetType() == functionControl.GetType())
                        {
                            return false;
                        }
                        else
                        {
                            this.Controls.Remove(c);
                        }
                    }
                }
            }

            // The new control fills the form, takes the current colour scheme, and is brought to
            // the front of the remaining Panels.
            functionControl.Dock = DockStyle.Fill;
            ColorSchemes.CurrentScheme.ApplyToControl(functionControl);
            functionControl.Show();
            this.Controls.Add(functionControl);
            functionControl.BringToFront();
            GC.Collect();

            return true;
        }



        /// <summary>
        /// 显示帮助系统。
        /// </summary>
        /// <param name="sender">当前显示的窗体。</param>
        /// <param name="e">参数。</param>
        private void ShowHelper(object sender, EventArgs e)
        {
            // The helper is shown modally, with this form as its owner.
            frmButtonHelper.Instance.ShowDialog(this);
        }

        /// <summary>
        /// 显示锁定窗体。
        /// </summary>
        /// <param name="sender">当前显示的窗体。</param>
        /// <param name="e">参数。</param>
        private void ShowLocker(object sender, EventArgs e)
        {
            // Making this form the lock form's Boss means the lock form takes this form's bounds
            // and hides it until the lock form closes.
            frmLockSoft.Instance.Boss = this;
            frmLockSoft.Instance.ShowDialog();
        }
    }
}
