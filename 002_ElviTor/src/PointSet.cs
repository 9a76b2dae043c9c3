/*
 * Holds BLH, XYH and XYZ fields side by side; as a struct it is copied on assignment.
 */
using QUADATIA.Data;

namespace ElviTor {

    public struct PointSet {
        public BLH blh;
        public XYH xyh;
        public XYZ xyz;
    }
}
