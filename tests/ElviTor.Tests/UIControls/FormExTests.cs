/*
 * Checks FormEx keyboard handling through key presses sent by the desktop fixture. A form that
 * registers an F5 accelerator receives itself as the sender, and Pause brings up the lock form.
 * The lock form hides the locked form, rejects a wrong password and comes back empty when shown
 * again.
 */
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UIControls
{
    [Collection("Desktop")]
    public class FormExTests
    {
        /// <summary>
        /// These are X11 keysyms for desktop.Press, not Keys values.
        /// </summary>
        const ulong XK_F5 = 0xffc2, XK_Pause = 0xff13;
        readonly Desktop desktop;

        public FormExTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        class KeyForm : FormEx
        {
            public object Receiver;

            protected override void RegistAccelerator()
            {
                // The handler stores the sender, so the test can see which object the accelerator
                // reported.
                AddKey(this, Keys.F5, (s, e) => Receiver = s);
            }
        }

        [Fact]
        public void KeyPressedOnFormReachesItsAccelerator()
        {
            KeyForm form = desktop.Show(() => new KeyForm());

            desktop.Press(form, XK_F5);

            Assert.Same(form, desktop.Invoke(() => form.Receiver));
            desktop.Invoke(() => form.Close());
        }

        [Fact]
        public void PauseLocksTheScreenUntilThePasswordIsGiven()
        {
            KeyForm form = desktop.Show(() => new KeyForm());

            desktop.Press(form, XK_Pause);

            frmLockSoft lockForm = desktop.Invoke(() => frmLockSoft.Instance);
            Assert.True(desktop.WaitFor(() => lockForm.Visible));
            TextBox password = (TextBox)desktop.Invoke(() => lockForm.Controls.Find("txtPassword", true)[0]);
            Control ok = desktop.Invoke(() => lockForm.Controls.Find("btnOK", true)[0]);
            Point middle = desktop.Invoke(() => new Point(ok.Width / 2, ok.Height / 2));

            // One extra character makes the password wrong, and the lock stays up at once, which
            // is checked without waiting.
            desktop.Invoke(() => password.Text = UserLogin.PW + "0");
            desktop.Click(ok, middle);
            Assert.True(desktop.Invoke(() => lockForm.Visible && !form.Visible));

            desktop.Invoke(() => password.Text = UserLogin.PW);
            desktop.Click(ok, middle);
            // The right password closes the lock form and brings the locked form back.
            Assert.True(desktop.WaitFor(() => !lockForm.Visible && form.Visible));

            // Shown again, the box is empty: 确定 alone does not unlock.
            desktop.Press(form, XK_Pause);
            Assert.True(desktop.WaitFor(() => lockForm.Visible));
            desktop.Click(ok, middle);
            Assert.True(desktop.Invoke(() => lockForm.Visible && !form.Visible));

            desktop.Invoke(() => password.Text = UserLogin.PW);
            desktop.Click(ok, middle);
            Assert.True(desktop.WaitFor(() => !lockForm.Visible && form.Visible));
            desktop.Invoke(() => form.Close());
        }
    }
}
