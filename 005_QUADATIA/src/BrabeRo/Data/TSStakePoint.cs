/*
 * Represents a stake point, which adds a mileage value and a staked flag to the base point, with
 * two text forms. ToString writes the control point layout plus a trailing 0 or 1 for the flag,
 * and TryParse reads either that line or a shorter CSV line. ToCsvString leaves out the flag, so a
 * point exported and imported as CSV comes back unstaked. Clone copies Milestone too, which
 * neither text form carries. The four subclasses add no members.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace BrabeRo.Data
{
    /// <summary>
    /// 桩点
    /// </summary>
    public class TSStakePoint:TSHDPoint
    {
        /// <summary>
        /// 里程
        /// </summary>
        public double Milestone;
        /// <summary>
        /// 是否已钉桩
        /// </summary>
        public bool IsStaked;

        /// <summary>
        /// Scratch text that ToString sets on every call; it carries nothing between calls.
        /// </summary>
        private string isStaked;

        /// <summary>
        /// 深度复制
        /// </summary>
        /// <returns>返回一个深度复制的数据对象</returns>
        public override object Clone()
        {
            TSStakePoint cloneMe = new TSStakePoint();
            cloneMe.PointName = this.PointName;
            cloneMe.Xyh = this.Xyh;
            cloneMe.Code = this.Code;
            cloneMe.Order = this.Order;
            cloneMe.IsStaked = this.IsStaked;
            cloneMe.Milestone = this.Milestone;
            return cloneMe;
        }

        public override string ToString()
        {
            if (this.IsStaked)
            {
                isStaked = "1";
            }
            else
            {
                isStaked = "0";
            }
            // A staked point S1 at (1, 2, 3) with code C and order O gives
            // "S1,\t1.000000\t2.000000\t3.000000,C,O,1".
            return (this.PointName + ",\t" + this.Xyh.x.ToString("0.000000", CultureInfo.InvariantCulture) + "\t" + this.Xyh.y.ToString("0.000000", CultureInfo.InvariantCulture)
                + "\t" + this.Xyh.h.ToString("0.000000", CultureInfo.InvariantCulture) + "," + this.Code.ToString() 
                + "," + this.Order + "," + isStaked);
        }
        /// <summary>
        /// 生成数据文件对应的CSV行
        /// </summary>
        /// <returns>数据文件对应的CSV行</returns>
        public string ToCsvString()
        {
            // Uses commas only and has no staked field, e.g. "S1,1.000000,2.000000,3.000000,C,O";
            // TryParse reads this as six fields and leaves IsStaked false.
            return (this.PointName + "," + this.Xyh.x.ToString("0.000000", CultureInfo.InvariantCulture) + "," + this.Xyh.y.ToString("0.000000", CultureInfo.InvariantCulture)
                + "," + this.Xyh.h.ToString("0.000000", CultureInfo.InvariantCulture) + "," + this.Code.ToString() + "," + this.Order );
        }
        public static bool TryParse(int version, string line, out TSStakePoint newHDPoint)
        {
            newHDPoint = new TSStakePoint();
            // Collapsing ",\t" into one comma first keeps the tab after the name from producing an
            // empty field.
            string[] strs = line.Replace(",\t", ",").Replace('\t', ',').Split(',');
            try
            {
                newHDPoint.PointName = strs[0];
                newHDPoint.Xyh.x = double.Parse(strs[1], CultureInfo.InvariantCulture);
                newHDPoint.Xyh.y = double.Parse(strs[2], CultureInfo.InvariantCulture);
                newHDPoint.Xyh.h = double.Parse(strs[3], CultureInfo.InvariantCulture);
                if (strs.Length > 4)
                    newHDPoint.Code = strs[4];
                if (strs.Length > 5)
                    newHDPoint.Order = strs[5];
                // Only the exact text "1" marks the point as staked; any other seventh field, such
                // as "0" or "yes", clears the flag.
                if (strs.Length > 6)
                {
                    if (strs[6] == "1")
                        newHDPoint.IsStaked = true;
                    else
                        newHDPoint.IsStaked = false;
                }
                // Fields beyond the seventh are ignored.
                return true;
            }
            catch
            {
                // Fewer than four fields, or a bad number, throws inside the try and gives false;
                // the out point is then a new, partly filled object.
                return false;
            }
        }
    }

    /// <summary>
    /// 设计点
    /// </summary>
    public class TSStakePointPoint : TSStakePoint
    {
    }
    /// <summary>
    /// 设计线路上点
    /// </summary>
    public class TSStakePointLine : TSStakePoint
    {
    }
    /// <summary>
    /// 设计道路边线上点
    /// </summary>
    public class TSStakePointRoad : TSStakePoint
    {
    }
    /// <summary>
    /// 放样点
    /// </summary>
    public class TSStakePointBunch : TSStakePoint
    {
    }
}
