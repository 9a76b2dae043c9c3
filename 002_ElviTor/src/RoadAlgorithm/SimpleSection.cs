using System;
using CoordinateGeometry;

namespace RoadAlgorithm
{
    /// <summary>
    /// A straight stake line through two points, station L0 at the first.
    /// </summary>
    public class SimpleSection
    {
        private readonly double _l0, _x1, _y1, _azimuth;

        public SimpleSection(double l0, double x1, double y1, double x2, double y2)
        {
            _l0 = l0;
            _x1 = x1;
            _y1 = y1;
            _azimuth = Geometry.GetAzimuth(x1, y1, x2, y2);
        }

        /// <summary>
        /// Foot of the perpendicular from (x, y) on the (unbounded) line and its station.
        /// </summary>
        public void Projection(double x, double y, ref double S, ref double px, ref double py)
        {
            double along = (x - _x1) * Math.Cos(_azimuth) + (y - _y1) * Math.Sin(_azimuth);
            S = _l0 + along;
            px = _x1 + along * Math.Cos(_azimuth);
            py = _y1 + along * Math.Sin(_azimuth);
        }

        public MyPoint GetPosAtL(double S)
        {
            return new MyPoint(_x1 + (S - _l0) * Math.Cos(_azimuth), _y1 + (S - _l0) * Math.Sin(_azimuth));
        }
    }
}
