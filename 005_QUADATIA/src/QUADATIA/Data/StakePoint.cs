using System;
using System.Collections.Generic;

namespace QUADATIA.Data
{
    /// <summary>
    /// 放样点
    /// </summary>
    public class StakePoint : HDPoint
    {
        /// <summary>
        /// 里程
        /// </summary>
        public double Milestone;
        /// <summary>
        /// 是否已放样
        /// </summary>
        public bool IsStaked;

        /// <summary>
        /// Static like ControlPoint.ControlImportList, so stake-point import choices are kept apart
        /// from plain points.
        /// </summary>
        public static List<int> StakeImportList = new List<int>();

        public override List<int> ImportList
        {
            get { return StakeImportList; }
            set { StakeImportList = value; }
        }

        public override object Clone()
        {
            StakePoint cloneMe = (StakePoint)Activator.CreateInstance(GetType());
            cloneMe.PointName = this.PointName;
            cloneMe.Xyh = this.Xyh;
            cloneMe.Milestone = this.Milestone;
            cloneMe.IsStaked = this.IsStaked;
            return cloneMe;
        }

        /// <summary>
        /// File line: name, x, y, h, the staked flag ("1" or "0") and the chainage, comma-separated.
        /// TryParse reads it back.
        /// </summary>
        public override string ToString()
        {
            return PointName + "," + Xyh.x.ToString("0.000000") + "," + Xyh.y.ToString("0.000000") + "," +
                   Xyh.h.ToString("0.000000") + "," + (IsStaked ? "1" : "0") + "," + Milestone.ToString();
        }

        /// <summary>
        /// Name, x, y and h are required; the staked flag and the chainage are optional.
        /// </summary>
        public static bool TryParse(int version, string line, out StakePoint newHDPoint)
        {
            newHDPoint = new StakePoint();
            string[] strs = line.Split(',');
            try
            {
                newHDPoint.PointName = strs[0];
                newHDPoint.Xyh.x = double.Parse(strs[1]);
                newHDPoint.Xyh.y = double.Parse(strs[2]);
                newHDPoint.Xyh.h = double.Parse(strs[3]);
                if (strs.Length > 4)
                    newHDPoint.IsStaked = strs[4] == "1";
                if (strs.Length > 5)
                    newHDPoint.Milestone = double.Parse(strs[5]);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 点放样的目标点
    /// </summary>
    public class StakePointPoint : StakePoint
    {
    }
    /// <summary>
    /// 直线放样的目标点
    /// </summary>
    public class StakePointLine : StakePoint
    {
    }
    /// <summary>
    /// 道路放样的目标点
    /// </summary>
    public class StakePointRoad : StakePoint
    {
    }
}
