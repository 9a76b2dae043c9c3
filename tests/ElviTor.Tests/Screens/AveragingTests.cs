/*
 * Checks GPS point averaging under each smoothing method, and the RMS chart that draws readings.
 * AverageLimit.CurrentMethod sits on the shared Document settings, so it is set before every
 * Calculate and put back to Average at the end. The chart test shows a form and paints it to a
 * bitmap, and passes if nothing throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA;
using QUADATIA.UI.Controls;
using Xunit;
using static ElviTor.Tests.Jobs.Setting.ScreenDriver;

namespace ElviTor.Tests.Screens
{
    /// <summary>
    /// The smoothing methods that frmAverage's method list chooses (it sets
    /// AverageLimit.CurrentMethod and recalculates).
    /// </summary>
    public class AveragingTests
    {
        /// <summary>
        /// Each array holds X and RMS, with an optional third entry for the solution type. The RMS
        /// fills all three RMS slots, and the other coordinates stay 0.
        /// </summary>
        static AveragePointCollection Readings(params double[][] xAndRms)
        {
            AveragePointCollection apc = new AveragePointCollection();
            foreach (double[] r in xAndRms)
            {
                apc.Add(new AveragePoint(r[0], 0, 0, 0, 0, 0, r[1], r[1], r[1],
                    r.Length > 2 ? (GpsPositionType)(int)r[2] : GpsPositionType.RTKFix, DateTime.Now));
            }
            return apc;
        }

        static double X(AveragePointCollection apc, AverageMethod method)
        {
            Document.SurveySet.AverageLimit.CurrentMethod = method;
            apc.Calculate();
            return apc.AverageXYH.x;
        }

        [Fact]
        public void EachMethodSmoothsItsOwnWay()
        {
            AveragePointCollection apc = Readings(new[] { 10.0, 0.01 }, new[] { 10.2, 0.01 }, new[] { 13.0, 0.1, 2 });
            try
            {
                // The plain mean is (10 + 10.2 + 13) / 3 = 11.0667.
                Assert.Equal(11.0667, X(apc, AverageMethod.Average), 4);
                // The median of 10, 10.2 and 13.
                Assert.Equal(10.2, X(apc, AverageMethod.AverageMedianFilter), 9);
                // Weights 1/rms²: 10000, 10000 and 100.
                Assert.Equal((100000 + 102000 + 1300) / 20100.0, X(apc, AverageMethod.AverageWeight), 9);
                // The worst solution among the readings; three readings end the start-up.
                Assert.Equal(GpsPositionType.RTKFloat, apc.PositionType);
                Assert.False(apc.Initializing);

                // The window keeps the latest ten readings only.
                for (int i = 0; i < 10; i++)
                {
                    apc.Add(new AveragePoint(20, 0, 0, 0, 0, 0, 0.01, 0.01, 0.01, GpsPositionType.RTKFix, DateTime.Now));
                }
                // All ten kept readings are 20, so the result is 20 with a DeltaX of 0.
                Assert.Equal(20.0, X(apc, AverageMethod.AvaerageWindow), 9);
                Assert.Equal(0.0, apc.DeltaX, 9);
            }
            finally
            {
                // Restores the process-wide method, so that later tests start from the plain mean.
                Document.SurveySet.AverageLimit.CurrentMethod = AverageMethod.Average;
            }
        }

        [Fact]
        public void HistogramOfAClusterAndOneOutlierDraws()
        {
            using (Form form = new Form())
            {
                ctlRmsChart chart = new ctlRmsChart();
                form.Controls.Add(chart);
                for (int i = 0; i < 10; i++)
                {
                    // Ten readings lie within 0.009 of 100 and one is half a metre off, so the
                    // scale has to span both.
                    chart.Points.Add(new RCPoint((i + 1).ToString(), 100 + i * 0.001, 200, 50));
                }
                chart.Points.Add(new RCPoint("11", 100.5, 200, 50));
                chart.GetScale();
                form.Show();
                // From the plane view the next button turns to the X histogram.
                Get<Button>(chart, "btnNext").PerformClick();
                Assert.Equal(ctlRmsChart.ChartType.Histogram_X, chart.Appearance);
                using (Bitmap shot = new Bitmap(chart.Width, chart.Height))
                {
                    // Drawing into a bitmap runs the histogram paint; nothing is checked beyond
                    // its not throwing.
                    chart.DrawToBitmap(shot, new Rectangle(Point.Empty, chart.Size));
                }
            }
        }
    }
}
