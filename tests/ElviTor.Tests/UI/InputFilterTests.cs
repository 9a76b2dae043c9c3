/*
 * Tests how QUADATIATextBox filters and converts input for each InputType, by feeding key messages
 * into a real window through a subclass that can call the protected WndProc. The tests also check
 * how Text and data map onto each other, with angles given in radians.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.UI;
using QUADATIA.UI.Controls;
using Xunit;

namespace ElviTor.Tests.UI
{
    public class InputFilterTests
    {
        /// <summary>
        /// Keys reach the box as the window messages a keyboard sends (WM_CHAR, then WM_KEYUP).
        /// </summary>
        class Box : QUADATIATextBox
        {
            public Box(InputType type)
            {
                // Creates the window handle before the filter is chosen, so that Type has a valid
                // Handle for its messages.
                CreateControl();
                InputType = type;
            }

            public void Type(string keys)
            {
                foreach (char c in keys)
                {
                    Message m = Message.Create(Handle, 0x102, (IntPtr)c, IntPtr.Zero);
                    WndProc(ref m);
                    // The key-up always reports Keys.D0, whatever character was sent before it.
                    m = Message.Create(Handle, 0x101, (IntPtr)(int)Keys.D0, IntPtr.Zero);
                    WndProc(ref m);
                }
            }
        }

        static double Rad(double degree)
        {
            return degree * Math.PI / 180.0;
        }

        [Fact]
        public void TypedNumberGivesItsValue()
        {
            Box box = new Box(InputType.Double);
            box.Type("-12.5");
            Assert.Equal(-12.5, box.data);
            // The x, a second point and + are all refused, so the text stays as it was.
            box.Type("x.+");
            Assert.Equal("-12.5", box.Text);
            // Screens clear a box with "" and test for an empty box before they read it.
            box.Text = "";
            Assert.Equal("", box.Text);
            box.Text = "1a";
            // Text that does not parse reads as 0.
            Assert.Equal(0.0, box.data);
        }

        [Fact]
        public void TypedAngleGivesItsRadians()
        {
            Box box = new Box(InputType.Angle);
            box.Type("123°04′05.5″");
            // 123°04′05.5″ is 123 + 0.0666… + 0.0015277… = 123.068194…°, compared in radians.
            Assert.Equal(Rad(123 + 4 / 60.0 + 5.5 / 3600), box.data, 12);
            // A sign key sets the sign slot; letters and a 60th minute are refused.
            box.Type("-x");
            Assert.Equal("-123°04′05.5″", box.Text);
            Assert.Equal(-Rad(123 + 4 / 60.0 + 5.5 / 3600), box.data, 12);
            box.Text = "+12°6";
            // The caret sits after the minute's 6, so a 0 here would make 60 minutes.
            box.SelectionStart = 5;
            box.Type("0");
            Assert.Equal("+12°6", box.Text);
            box.data = Rad(30);
            // Setting data writes the text with a sign and two decimals of seconds.
            Assert.Equal("+30°00′00.00″", box.Text);
        }

        [Fact]
        public void TypedLatitudeGivesItsRadians()
        {
            Box box = new Box(InputType.Latitude);
            Assert.Equal("00:00:00.00000N", box.Text);
            box.SelectionStart = 0;
            box.Type("3012x");
            // The digits fill degrees and then minutes, and the x is refused: 30 + 12/60 = 30.2°.
            Assert.Equal("30:12:00.00000N", box.Text);
            Assert.Equal(Rad(30.2), box.data, 12);
            // The hemisphere letter is at index 14; typing s makes the value negative.
            box.SelectionStart = 14;
            box.Type("s");
            Assert.Equal(-Rad(30.2), box.data, 12);
            // The input box hands its text back through Text.
            box.Text = "31:20:00.00000N";
            Assert.Equal(Rad(31 + 20 / 60.0), box.data, 12);
            // Only the current type's filter stays attached.
            box.InputType = InputType.Text;
            box.Text = "";
            box.Type("P1");
            Assert.Equal("P1", box.Text);
        }

        [Fact]
        public void SouthernLatitudeOnAWholeMinuteShowsThatMinute()
        {
            Box box = new Box(InputType.Latitude);
            box.data = -Rad(30.5);
            // −30.5° shows as 30 degrees, 30 minutes, with S for south.
            Assert.Equal("30:30:00.00000S", box.Text);
        }

        [Fact]
        public void PastedLatitudeThatIsNoAngleReadsZero()
        {
            Box box = new Box(InputType.Latitude);
            box.data = Rad(30);
            // Ctrl+V passes the filter, so the box holds whatever was pasted when the key is released.
            ((TextBox)box).Text = "30:ab:00.00000N";
            // The character 0x16 is the one Ctrl+V produces.
            box.Type("\x16");
            Assert.Equal(0.0, box.data);
            Assert.Equal("00:00:00.00000N", box.Text);
        }

        [Fact]
        public void TypedNumberKeepsItsPointInACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, yet both the typed number and the
                // assigned text keep the point.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Box box = new Box(InputType.Double);
                box.Type("12.5");
                Assert.Equal(12.5, box.data);
                box.InputType = InputType.Text;
                box.Text = "7.25";
                Assert.Equal(7.25, box.data);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
