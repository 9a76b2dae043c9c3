using System;
using QUADATIA;
using Xunit;

namespace ElviTor.Tests.Screens
{
    /// <summary>
    /// The smoothing methods that frmAverage's method list chooses (it sets
    /// AverageLimit.CurrentMethod and recalculates).
    /// </summary>
    public class AveragingTests
    {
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
                Assert.Equal(11.0667, X(apc, AverageMethod.Average), 4);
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
                Assert.Equal(20.0, X(apc, AverageMethod.AvaerageWindow), 9);
                Assert.Equal(0.0, apc.DeltaX, 9);
            }
            finally
            {
                Document.SurveySet.AverageLimit.CurrentMethod = AverageMethod.Average;
            }
        }
    }
}
