/*
 * Represents a control point that copies itself field by field and round-trips as one text line.
 * ToString writes the name, then the three coordinates with six decimals in invariant culture,
 * then the code and the order. TryParse reads that line back, and Code and Order are optional on
 * input.
 */
using System;
using System.Globalization;

namespace BrabeRo.Data
{
    //控制点基本类
    public class TSControlPoint : TSHDPoint
    {
        /// <summary>
        /// 深度复制
        /// </summary>
        /// <returns>返回一个深度复制的数据对象</returns>
        public override object Clone()
        {
            // Copies only the four base fields; a subclass with more fields needs its own Clone,
            // as TSStakePoint has.
            TSControlPoint cloneMe = new TSControlPoint();
            cloneMe.PointName = this.PointName;
            cloneMe.Xyh = this.Xyh;
            cloneMe.Code = this.Code;
            cloneMe.Order = this.Order;
            return cloneMe;
        }

        public override string ToString()
        {
            // A point named P1 at (1, 2, 3) with code C and order O gives
            // "P1,\t1.000000\t2.000000\t3.000000,C,O".
            return (this.PointName + ",\t" + this.Xyh.x.ToString("0.000000", CultureInfo.InvariantCulture) + "\t" + this.Xyh.y.ToString("0.000000", CultureInfo.InvariantCulture)
                + "\t" + this.Xyh.h.ToString("0.000000", CultureInfo.InvariantCulture) + "," + this.Code.ToString() + "," + this.Order );
        }

        public static bool TryParse(int version, string line, out TSControlPoint newHDPoint)
        {
            newHDPoint = new TSControlPoint();
            // Replacing ",\t" first keeps the tab after the name from adding an empty field, so
            // the sample line splits into exactly six fields.
            string[] strs = line.Replace(",\t", ",").Replace('\t', ',').Split(',');
            try
            {
                // Fewer than four fields, or a coordinate that is not a number, throws inside the
                // try and gives false.
                newHDPoint.PointName = strs[0];
                newHDPoint.Xyh.x = double.Parse(strs[1], CultureInfo.InvariantCulture);
                newHDPoint.Xyh.y = double.Parse(strs[2], CultureInfo.InvariantCulture);
                newHDPoint.Xyh.h = double.Parse(strs[3], CultureInfo.InvariantCulture);
                if (strs.Length > 4)
                    newHDPoint.Code = strs[4];
                if (strs.Length > 5)
                    newHDPoint.Order = strs[5];
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
