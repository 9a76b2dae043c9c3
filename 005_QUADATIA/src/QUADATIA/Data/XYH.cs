/*
 * Holds a plane coordinate (x, y, height h) with value equality on all three components.
 */
namespace QUADATIA.Data
{
    /// <summary>
    /// 大地坐标
    /// </summary>
    public struct XYH
    {
        public double x;
        public double y;
        public double h;

        public static bool operator ==(XYH xyh1, XYH xyh2)
        {
            return xyh1.x == xyh2.x &&
                   xyh1.y == xyh2.y &&
                   xyh1.h == xyh2.h;
        }

        public static bool operator !=(XYH xyh1, XYH xyh2)
        {
            return xyh1.x != xyh2.x ||
                   xyh1.y != xyh2.y ||
                   xyh1.h != xyh2.h;
        }

        public override bool Equals(object obj)
        {
            // The unboxing cast throws if obj is null or not an XYH, instead of returning false.
            return this == (XYH)obj;
        }

        public override int GetHashCode()
        {
            // The hash comes from the current-culture text of the three values joined by commas,
            // so coordinates that compare equal format the same way and hash alike.
            return (this.x.ToString() + "," + this.y.ToString() + "," + this.h.ToString()).GetHashCode();
        }
    }
}
