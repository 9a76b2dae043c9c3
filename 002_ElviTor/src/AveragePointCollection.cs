using System;
using System.Collections.Generic;
using System.Linq;
using QUADATIA;
using QUADATIA.Data;

namespace ElviTor
{
    /// <summary>
    /// 平滑采集的历元及其结果。Calculate 按 Document.SurveySet.AverageLimit.CurrentMethod 求平面
    /// 坐标和经纬度的平滑值（AverageXYH / AverageBLH），DeltaX/Y/H 为参与的历元相对平滑值的中误差，
    /// PositionType 为其中最差的解状态。
    /// </summary>
    public class AveragePointCollection
    {
        /// <summary>
        /// Fewer readings than this give no usable spread; until then the collection counts as
        /// initializing and the RMS condition cannot end the collection.
        /// </summary>
        private const int MinCount = 3;

        /// <summary>
        /// AvaerageWindow uses only the latest readings, this many.
        /// </summary>
        private const int WindowSize = 10;

        private List<AveragePoint> _points = new List<AveragePoint>();

        public XYH AverageXYH = new XYH();
        public BLH AverageBLH = new BLH();
        public double DeltaX;
        public double DeltaY;
        public double DeltaH;
        public GpsPositionType PositionType = GpsPositionType.None;

        public int Count
        {
            get { return _points.Count; }
        }

        public AveragePoint this[int index]
        {
            get { return _points[index]; }
        }

        public bool Initializing
        {
            get { return _points.Count < MinCount; }
        }

        /// <summary>
        /// The results follow each new reading, as the averaging screens show them right after.
        /// </summary>
        public void Add(AveragePoint point)
        {
            _points.Add(point);
            Calculate();
        }

        /// <summary>
        /// The caller recalculates after removing.
        /// </summary>
        public void RemoveAt(int index)
        {
            _points.RemoveAt(index);
        }

        public void Clear()
        {
            _points.Clear();
            Calculate();
        }

        public void Calculate()
        {
            AverageMethod method = Document.SurveySet.AverageLimit.CurrentMethod;
            List<AveragePoint> used = method == AverageMethod.AvaerageWindow
                ? _points.Skip(Math.Max(0, _points.Count - WindowSize)).ToList()
                : _points;
            if (used.Count == 0)
            {
                AverageXYH = new XYH();
                AverageBLH = new BLH();
                DeltaX = DeltaY = DeltaH = 0;
                PositionType = GpsPositionType.None;
                return;
            }

            AverageXYH.x = Smooth(used, method, p => p.xyh.x, p => p.dx);
            AverageXYH.y = Smooth(used, method, p => p.xyh.y, p => p.dy);
            AverageXYH.h = Smooth(used, method, p => p.xyh.h, p => p.dh);
            AverageBLH.B = Smooth(used, method, p => p.blh.B, p => p.dx);
            AverageBLH.L = Smooth(used, method, p => p.blh.L, p => p.dy);
            AverageBLH.H = Smooth(used, method, p => p.blh.H, p => p.dh);

            DeltaX = Spread(used, AverageXYH.x, p => p.xyh.x, p => p.dx);
            DeltaY = Spread(used, AverageXYH.y, p => p.xyh.y, p => p.dy);
            DeltaH = Spread(used, AverageXYH.h, p => p.xyh.h, p => p.dh);
            PositionType = used.Max(p => p.GpsPosType);
        }

        /// <summary>
        /// Average and Manual take the plain mean (with Manual the user weeds out readings by
        /// hand); AverageWeight weights each reading by 1/rms², a zero rms counting as 1 mm;
        /// AverageMedianFilter takes the median; AvaerageWindow the mean of the latest readings.
        /// </summary>
        private static double Smooth(List<AveragePoint> used, AverageMethod method, Func<AveragePoint, double> value, Func<AveragePoint, double> rms)
        {
            switch (method)
            {
                case AverageMethod.AverageWeight:
                    double sum = 0, weights = 0;
                    foreach (AveragePoint p in used)
                    {
                        double r = Math.Max(rms(p), 0.001);
                        sum += value(p) / (r * r);
                        weights += 1 / (r * r);
                    }
                    return sum / weights;
                case AverageMethod.AverageMedianFilter:
                    List<double> sorted = used.Select(value).OrderBy(v => v).ToList();
                    int mid = sorted.Count / 2;
                    return sorted.Count % 2 == 1 ? sorted[mid] : (sorted[mid - 1] + sorted[mid]) / 2;
                default:
                    return used.Average(value);
            }
        }

        /// <summary>
        /// The standard deviation of the readings about the smoothed value; a single reading
        /// reports its own rms.
        /// </summary>
        private static double Spread(List<AveragePoint> used, double average, Func<AveragePoint, double> value, Func<AveragePoint, double> rms)
        {
            if (used.Count == 1)
            {
                return rms(used[0]);
            }
            return Math.Sqrt(used.Sum(p => (value(p) - average) * (value(p) - average)) / (used.Count - 1));
        }
    }
}
