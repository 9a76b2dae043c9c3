/*
 * PreviousFocusedControl records the last control that lost focus within a registered control
 * tree. Regist walks the host's descendants depth-first and attaches one shared handler to each
 * LostFocus event, including the host's. Each time focus leaves one of them, that control becomes
 * PreviousControl. UnRegist detaches the handler from every recorded control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QUADATIA.UI
{
    public class PreviousFocusedControl
    {
        private Control _PreviousControl;

        public PreviousFocusedControl()
        {
            // A single delegate instance is shared, so the -= in UnRegist removes exactly what
            // Regist added.
            _LostFocusImplement = new EventHandler(Control_Leave);
        }

        public Control PreviousControl
        {
            get
            {
                return _PreviousControl;
            }
            set
            {
                _PreviousControl = value;
            }
        }

        private List<Control> _controlList = new List<Control>();
        private EventHandler _LostFocusImplement;

        public void Regist(Control host)
        {
            this.RegistChild(host);
            this._controlList.Add(host);
            host.LostFocus += this._LostFocusImplement;
        }

        public void UnRegist()
        {
            foreach (Control ctrl in this._controlList)
            {
                ctrl.LostFocus -= this._LostFocusImplement;
            }
        }

        /// <summary>
        /// Only controls present at registration time are covered. Controls added later are not
        /// hooked.
        /// </summary>
        private void RegistChild(Control childControl)
        {
            foreach (Control ctrl in childControl.Controls)
            {
                this._controlList.Add(ctrl);
                ctrl.LostFocus += this._LostFocusImplement;
                if (ctrl.Controls.Count > 0)
                {
                    this.RegistChild(ctrl);
                }
            }
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            // Senders that are not controls are ignored, and PreviousControl keeps its last value.
            if (!(sender is Control))
            {
                return;
            }
            this._PreviousControl = sender as Control;
        }
    }
}
