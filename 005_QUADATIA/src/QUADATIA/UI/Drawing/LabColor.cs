using System;
using System.Drawing;

namespace QUADATIA.UI.Drawing
{
    /// <summary>
    /// CIE L*a*b* 颜色（D65白点，sRGB），L为0到100
    /// </summary>
    public struct LabColor
    {
        public double L;
        public double A;
        public double B;

        private const double Xn = 0.95047, Yn = 1.0, Zn = 1.08883;

        public static LabColor FromLAB(double l, double a, double b)
        {
            LabColor c;
            c.L = l;
            c.A = a;
            c.B = b;
            return c;
        }

        public static LabColor FromRGB(Color color)
        {
            double r = ToLinear(color.R), g = ToLinear(color.G), b = ToLinear(color.B);
            double x = (0.4124 * r + 0.3576 * g + 0.1805 * b) / Xn;
            double y = (0.2126 * r + 0.7152 * g + 0.0722 * b) / Yn;
            double z = (0.0193 * r + 0.1192 * g + 0.9505 * b) / Zn;
            double fx = F(x), fy = F(y), fz = F(z);
            return FromLAB(116.0 * fy - 16.0, 500.0 * (fx - fy), 200.0 * (fy - fz));
        }

        public static Color ToRGB(LabColor c)
        {
            return ToRGB(c.L, c.A, c.B);
        }

        /// <summary>
        /// Colours outside the sRGB gamut are clipped channel by channel.
        /// </summary>
        public static Color ToRGB(double l, double a, double b)
        {
            double fy = (l + 16.0) / 116.0;
            double x = Xn * FInverse(fy + a / 500.0);
            double y = Yn * FInverse(fy);
            double z = Zn * FInverse(fy - b / 200.0);
            double r = 3.2406 * x - 1.5372 * y - 0.4986 * z;
            double g = -0.9689 * x + 1.8758 * y + 0.0415 * z;
            double bl = 0.0557 * x - 0.2040 * y + 1.0570 * z;
            return Color.FromArgb(ToByte(r), ToByte(g), ToByte(bl));
        }

        private static double F(double t)
        {
            return t > 216.0 / 24389.0 ? Math.Pow(t, 1.0 / 3.0) : (24389.0 / 27.0 * t + 16.0) / 116.0;
        }

        private static double FInverse(double t)
        {
            return t > 6.0 / 29.0 ? t * t * t : (116.0 * t - 16.0) * 27.0 / 24389.0;
        }

        private static double ToLinear(int channel)
        {
            double c = channel / 255.0;
            return c <= 0.04045 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        private static int ToByte(double linear)
        {
            double c = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1.0 / 2.4) - 0.055;
            return (int)Math.Round(Math.Max(0.0, Math.Min(1.0, c)) * 255.0);
        }
    }
}
