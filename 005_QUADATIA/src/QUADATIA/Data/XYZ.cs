/*
 * XYZ is a three-component point. Equality compares X, Y and Z exactly, and the hash is built from
 * their current-culture text, joined by commas.
 */
namespace QUADATIA.Data
{
    public struct XYZ
    {
        public double X;
        public double Y;
        public double Z;

        public static bool operator ==(XYZ xyz1, XYZ xyz2)
        {
            return xyz1.X == xyz2.X &&
                   xyz1.Y == xyz2.Y &&
                   xyz1.Z == xyz2.Z;
        }

        public static bool operator !=(XYZ xyz1, XYZ xyz2)
        {
            return xyz1.X != xyz2.X ||
                   xyz1.Y != xyz2.Y ||
                   xyz1.Z != xyz2.Z;
        }

        public override bool Equals(object obj)
        {
            // obj must be a boxed XYZ. The cast throws for null or for any other type.
            return this == (XYZ)obj;
        }

        public override int GetHashCode()
        {
            // Equal components produce the same text, so the hash is consistent with ==.
            return (this.X.ToString() + "," + this.Y.ToString() + "," + this.Z.ToString()).GetHashCode();
        }
    }
}
