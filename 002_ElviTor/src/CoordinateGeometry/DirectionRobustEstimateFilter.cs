using System;
using System.Collections.Generic;

namespace CoordinateGeometry
{
    /// <summary>
    /// Heading and speed from the last n plane fixes (one fix a second, so speed is metres per
    /// fix). The robust azimuth is the direction of the least-squares line through the window,
    /// pointed from its oldest towards its newest fix; the sensitive one is that of the last move.
    /// </summary>
    public class DirectionRobustEstimateFilter
    {
        private readonly int _size;
        private readonly List<double> _x = new List<double>();
        private readonly List<double> _y = new List<double>();
        private double _sensitiveAzimuth;

        public DirectionRobustEstimateFilter(int n)
        {
            _size = Math.Max(2, n);
        }

        public void AddXY(double x, double y)
        {
            int last = _x.Count - 1;
            if (last >= 0 && (x != _x[last] || y != _y[last]))
            {
                _sensitiveAzimuth = Geometry.GetAzimuth(_x[last], _y[last], x, y);
            }
            _x.Add(x);
            _y.Add(y);
            if (_x.Count > _size)
            {
                _x.RemoveAt(0);
                _y.RemoveAt(0);
            }
        }

        public double GetSensitiveAzimuth()
        {
            return _sensitiveAzimuth;
        }

        public double GetRobustAzimuth()
        {
            int n = _x.Count;
            if (n < 2)
            {
                return _sensitiveAzimuth;
            }
            double mx = 0, my = 0;
            for (int i = 0; i < n; i++)
            {
                mx += _x[i] / n;
                my += _y[i] / n;
            }
            double sxx = 0, syy = 0, sxy = 0;
            for (int i = 0; i < n; i++)
            {
                sxx += (_x[i] - mx) * (_x[i] - mx);
                syy += (_y[i] - my) * (_y[i] - my);
                sxy += (_x[i] - mx) * (_y[i] - my);
            }
            if (sxx + syy == 0)
            {
                return _sensitiveAzimuth;
            }
            // Principal axis of the scatter, turned to point along the travel.
            double axis = 0.5 * Math.Atan2(2 * sxy, sxx - syy);
            double ux = Math.Cos(axis), uy = Math.Sin(axis);
            if ((_x[n - 1] - _x[0]) * ux + (_y[n - 1] - _y[0]) * uy < 0)
            {
                ux = -ux;
                uy = -uy;
            }
            return Geometry.GetAzimuth(0, 0, ux, uy);
        }

        /// <summary>
        /// Median step length over the window, or NaN with fewer than two fixes.
        /// </summary>
        public double GetRobustVelocity()
        {
            if (_x.Count < 2)
            {
                return double.NaN;
            }
            List<double> steps = new List<double>();
            for (int i = 1; i < _x.Count; i++)
            {
                steps.Add(Geometry.Distance(_x[i - 1], _y[i - 1], _x[i], _y[i]));
            }
            steps.Sort();
            int m = steps.Count / 2;
            return steps.Count % 2 == 1 ? steps[m] : (steps[m - 1] + steps[m]) / 2;
        }
    }
}
