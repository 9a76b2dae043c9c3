/*
 * Opens the on-screen input box over a plain owner form, types by clicking its letter pad and
 * confirms with OK. The box's static settings are set on the UI thread before it is shown. The
 * test then finds the open box among Application.OpenForms.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UIControls
{
    [Collection("Desktop")]
    public class MyInputBoxTests
    {
        readonly Desktop desktop;

        public MyInputBoxTests(Desktop desktop)
        {
            this.desktop = desktop;
        }

        [Fact]
        public void KeysTypeIntoTheBoxAndOkGivesTheTextBack()
        {
            Form boss = desktop.Show(() => new Form());
            DialogResult result = DialogResult.None;
            desktop.Invoke(() =>
            {
                MyInputBox.Boss = boss;
                MyInputBox.InputType = InputType.String;
                MyInputBox.InputText = "old";
            });
            desktop.Start(() => result = MyInputBox.ShowDialog());
            MyInputBox box = null;
            Assert.True(desktop.WaitFor(() => (box = Application.OpenForms.OfType<MyInputBox>().FirstOrDefault()) != null && box.Visible));
            Control keyboard = desktop.Invoke(() => box.Controls.Find("keyboard", true)[0]);
            Control ok = desktop.Invoke(() => box.Controls.Find("buttonOkay", true)[0]);

            // The letter pad: 22x30 keys, rows 38 apart; row 1 starts at x 15, row 2 at x 26 with
            // Backspace after its seven letters.
            desktop.Click(keyboard, new Point(26, 56));  // q
            // Keys are 22 wide, so w sits one key right of q at 26 + 22 = 48.
            desktop.Click(keyboard, new Point(48, 56));  // w
            // Row 2 is at y 56 + 38 = 94. Seven letters from x 26 end at 180, so Backspace's
            // middle is 180 + 11 = 191.
            desktop.Click(keyboard, new Point(191, 94)); // Backspace
            // The typed keys replaced the old text rather than being added to it.
            Assert.Equal("q", desktop.Invoke(() => MyInputBox.InputText));

            desktop.Click(ok, new Point(10, 10));
            Assert.True(desktop.WaitFor(() => result == DialogResult.OK && boss.Visible));
            Assert.Equal("q", desktop.Invoke(() => MyInputBox.InputText));
            desktop.Invoke(() => boss.Close());
        }
    }
}
