/*
 * Checks the LabColor and HSBColor conversions from System.Drawing.Color: an exact round trip back
 * to the same ARGB value, and known values for a few colours.
 */
using System.Drawing;
using QUADATIA.UI.Drawing;
using Xunit;

namespace ElviTor.Tests.Data
{
    public class ColorTests
    {
        [Theory]
        [InlineData(255, 255, 255)]
        [InlineData(0, 0, 0)]
        [InlineData(200, 30, 90)]
        [InlineData(12, 180, 240)]
        public void LabRoundTrip(int r, int g, int b)
        {
            Color c = Color.FromArgb(r, g, b);
            // Black, white and two mixed colours must come back to the same integer ARGB after
            // going through Lab.
            Assert.Equal(c.ToArgb(), LabColor.ToRGB(LabColor.FromRGB(c)).ToArgb());
        }

        [Fact]
        public void LabLightnessRunsFrom0To100()
        {
            Assert.Equal(100.0, LabColor.FromRGB(Color.White).L, 2);
            Assert.Equal(0.0, LabColor.FromRGB(Color.Black).L, 2);
            // Pure sRGB red has a lightness of about 53.24 in CIELAB.
            Assert.Equal(53.24, LabColor.FromRGB(Color.FromArgb(255, 0, 0)).L, 1);
        }

        [Fact]
        public void HsbRoundTrip()
        {
            HSBColor hsb = HSBColor.FromRGB(Color.FromArgb(255, 128, 0));
            // The hue of (255, 128, 0) is 128/255 × 60 ≈ 30.1°. Red is the maximum and blue zero,
            // so saturation and brightness are both 100.
            Assert.Equal(30.1, hsb.H, 1);
            Assert.Equal(100.0, hsb.S, 6);
            Assert.Equal(100.0, hsb.B, 6);
            // The grey (128, 128, 128) has zero saturation, which tests the round trip when hue
            // carries no information.
            foreach (Color c in new[] { Color.FromArgb(255, 128, 0), Color.FromArgb(10, 200, 90), Color.FromArgb(90, 20, 230), Color.FromArgb(128, 128, 128) })
            {
                Assert.Equal(c.ToArgb(), HSBColor.ToRGB(HSBColor.FromRGB(c)).ToArgb());
            }
        }
    }
}
