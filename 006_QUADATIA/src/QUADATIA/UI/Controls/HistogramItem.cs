/*
 * Holds one histogram sample as a public, mutable X and Y pair that defaults to zero.
 */
namespace QUADATIA.UI.Controls
{
    public class HistogramItem
    {
        public double X;
        public double Y;
        public HistogramItem() { X = 0.0; Y = 0.0; }
        public HistogramItem(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
