namespace RoadAlgorithm
{
    /// <summary>
    /// One intersection point (交点) of the alignment. Name, S, X, Y, R, L1 and L2 are given (S
    /// only for the first point; the others' stations are worked out); the rest is computed by
    /// RoadAlignment.MakeJDData: the deflection A (rad), Direction (+1 right, -1 left), the
    /// tangents T1/T2, the curve length L, the arc length L3, the external distance E and the
    /// stations of ZH, HY, YH and HZ.
    /// </summary>
    public struct JDData
    {
        public string Name;
        public double S, X, Y, R, L1, L2;
        public double A, Direction, T1, T2, L, L3, E;
        public double ZH_S, HY_S, YH_S, HZ_S;
    }

    /// <summary>
    /// One vertical intersection point of the profile: station, height, the grades before and
    /// after it in percent, and the radius of its vertical curve (0 for none).
    /// </summary>
    public struct ProfileData
    {
        public double S, H, i1, i2, R;
    }

    /// <summary>
    /// One segment of a cross-section template: its width and its cross fall as a fraction
    /// (-0.02 falls 2 cm a metre away from the centre). X and Y are worked out by RoadTransect:
    /// the height of the segment's outer end above the centre and its signed offset (left
    /// negative); x and y hold screen coordinates for drawing.
    /// </summary>
    public struct Transection
    {
        public double distance, slope;
        public double X, Y;
        public double x, y;
    }
}
