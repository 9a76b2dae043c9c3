/*
 * Opens the program's on-screen input boxes on the shared Desktop UI thread and works them with
 * real X pointer clicks. The static settings are set through Invoke. ShowDialog is started with
 * Start so that the test thread stays free, and WaitFor polls until the box is visible. A click
 * then drives it, and the result is checked once the box closes.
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
            // This plain form is the box's owner; its being visible again shows that the box has
            // closed.
            Form boss = desktop.Show(() => new Form());
            DialogResult result = DialogResult.None;
            desktop.Invoke(() =>
            {
                MyInputBox.Boss = boss;
                MyInputBox.InputType = InputType.String;
                MyInputBox.InputText = "old";
            });
            // Start returns at once, and result is written on the UI thread when the dialog
            // closes.
            desktop.Start(() => result = MyInputBox.ShowDialog());
            MyInputBox box = null;
            // WaitFor gives the box up to 50 × 100 ms to appear.
            Assert.True(desktop.WaitFor(() => (box = Application.OpenForms.OfType<MyInputBox>().FirstOrDefault()) != null && box.Visible));
            Control keyboard = desktop.Invoke(() => box.Controls.Find("keyboard", true)[0]);
            Control ok = desktop.Invoke(() => box.Controls.Find("buttonOkay", true)[0]);

            // The letter pad: 22x30 keys, rows 38 apart; row 1 starts at x 15, row 2 at x 26 with
            // Backspace after its seven letters.
            desktop.Click(keyboard, new Point(26, 56));  // q
            // The next key is 22 px to the right of q.
            desktop.Click(keyboard, new Point(48, 56));  // w
            // Row 2 starts at 26 and seven 22-wide letters end at 180, so x 191 lands on
            // Backspace; y 94 is row 1's 56 plus 38.
            desktop.Click(keyboard, new Point(191, 94)); // Backspace
            // Backspace removed the w, leaving the q.
            Assert.Equal("q", desktop.Invoke(() => MyInputBox.InputText));

            desktop.Click(ok, new Point(10, 10));
            // OK closes the box with OK and gives the boss back.
            Assert.True(desktop.WaitFor(() => result == DialogResult.OK && boss.Visible));
            Assert.Equal("q", desktop.Invoke(() => MyInputBox.InputText));
            desktop.Invoke(() => boss.Close());
        }

        /// <summary>
        /// The upright box's clear button leaves a latitude or longitude in the layout a field of
        /// that type takes as it is, as a caller hands the text back to its field.
        /// </summary>
        [Fact]
        public void UprightBoxClearLeavesTheLayoutTheFieldTakes()
        {
            Form boss = desktop.Show(() => new Form());
            foreach (InputType type in new[] { InputType.Latitude, InputType.Longitude })
            {
                DialogResult result = DialogResult.None;
                desktop.Invoke(() =>
                {
                    VertMyInputBox.Boss = boss;
                    // The text is emptied before the type changes, so that the coordinate text is
                    // applied under the new type.
                    VertMyInputBox.InputText = string.Empty;
                    VertMyInputBox.InputType = type;
                    VertMyInputBox.InputText = "12:34:56.00000N";
                });
                desktop.Start(() => result = VertMyInputBox.ShowDialog());
                VertMyInputBox box = null;
                Assert.True(desktop.WaitFor(() => (box = Application.OpenForms.OfType<VertMyInputBox>().FirstOrDefault()) != null && box.Visible));
                desktop.Click(desktop.Invoke(() => box.Controls.Find("buttonCE", true)[0]), new Point(10, 10));
                // The clear has acted once the text no longer starts with the old degrees.
                Assert.True(desktop.WaitFor(() => !VertMyInputBox.InputText.StartsWith("12")));
                // Cancel lies past the right edge of a 240-wide box.
                desktop.Invoke(() => ((QUADATIAButton)box.Controls.Find("buttonCancel", true)[0]).PerformClick(null, System.EventArgs.Empty));
                Assert.True(desktop.WaitFor(() => result == DialogResult.Cancel && boss.Visible));
                string cleared = desktop.Invoke(() => VertMyInputBox.InputText);
                QUADATIATextBox field = new QUADATIATextBox { InputType = type };
                field.Text = cleared;
                Assert.Equal(cleared, field.Text);
                // A field of the same type takes the cleared text unchanged, and that text reads
                // as 0.
                Assert.Equal(0.0, field.data);
            }
            desktop.Invoke(() => boss.Close());
        }
    }
}
