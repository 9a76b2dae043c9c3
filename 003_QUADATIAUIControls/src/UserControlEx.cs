/*
 * Base for controls that register accelerator keys and message filters while placed in a parent,
 * and drop them when removed. OnParentChanged drives this. On attach it unregisters the keys added
 * earlier, calls RegistAccelerator, installs filters when a form holds the control, and calls
 * Initialize. On detach it uninstalls filters, unregisters keys and calls Release, once until the
 * control is attached again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace QUADATIA.UI.Controls
{
    [ ToolboxItem(false)]
    public partial class UserControlEx : UserControl
    {
        /// <summary>
        /// Every key added through AddKey, so UnregistMe can remove exactly those.
        /// </summary>
        private List<Keys> _accList = new List<Keys>();
        /// <summary>
        /// Windows.Ordinary 控件类的默认构造函数
        /// </summary>
        public UserControlEx()
        {
            InitializeComponent();
        }

        public void WriteFile(string str)
        {
            System.IO.StreamWriter streamWriter = System.IO.File.CreateText(QUADATIA.QUADATIA_IO.CurrentPath + "test1111.txt");
            streamWriter.WriteLine(str);
            streamWriter.Close();
        }

        void InstallMessageFilter()
        {
            StaticMethod.MessageFilterManager.InstallMe(this);
            StaticMethod.MessageFilterManager.InstallChildren(this);
        }

        void UnInstallMessageFilter()
        {
            StaticMethod.MessageFilterManager.UnInstallChildren(this);
            StaticMethod.MessageFilterManager.UnInstallMe(this);
        }

        public void ReRegistAccelerator()
        {
            // Calls RegistAccelerator without unregistering first.
            RegistAccelerator();
        }

        protected virtual void RegistAccelerator()
        {

        }

        protected virtual void Initialize()
        {
            
        }

        protected virtual void Release()
        { }

        protected void AddKey(Control receiver, Keys destination, EventHandler method)
        {
            // The key is recorded before registration, and a repeated key is kept as a separate
            // entry.
            _accList.Add(destination);
            AcceleratorManager.RegistAccelerator(this, receiver, destination, method);
        }

        protected void AddKey(Control receiver, Keys destination, EventHandler method, string description)
        {
            _accList.Add(destination);
            AcceleratorManager.RegistAccelerator(this, receiver, destination, method, description);
        }

        protected void UnregistMe()
        {
            // Each recorded key is unregistered, then the list is emptied so a later attach starts
            // fresh.
            foreach (Keys key in _accList)
            {
                AcceleratorManager.UnregistAccelerator(this, key);
            }
            _accList.Clear();
        }

        protected  override void OnParentChanged(EventArgs e)
        {
            if (Parent == null)
            {
                // released limits the teardown to once, for example when the parent is set to null
                // twice in a row.
                if(!released)
                {
                    UnInstallMessageFilter();
                    UnregistMe();
                    Release();
                    released = true;
                }
            }
            else
            {
                // Clearing before RegistAccelerator keeps keys from an earlier parent from being
                // registered twice.
                UnregistMe();
                RegistAccelerator();
                // Made before a form holds it, the window of a control that starts hidden would
                // stay under Mono's parking window: the filter (which makes the window) then waits
                // for the control that brings it into a form, which installs its children's.
                if (FindForm() != null)
                    InstallMessageFilter();
                released = false;
                // Runs on every attach, so moving to a new parent calls Initialize again.
                Initialize();
            }
            base.OnParentChanged(e);
        }
        protected bool released = false;
    }
}
