/*
 * Stores planar points, each with an ID and a height, and caches the smallest and largest X and Y
 * of the set in four fields. Adding one point widens the cached box by that point alone, while
 * adding a range rescans every point. Removing a point rescans only when that point lies on an
 * edge of the box. Clearing the set, or removing its last point by index, resets the box to zeros.
 * Height takes no part in the bounds or in sorting.
 */
using System;
using System.Collections.Generic;

namespace QUADATIA.UI.Controls
{
    /// <summary>
    /// 直角坐标系平面点信息
    /// </summary>
    public class RCPoint
    {
        public double x;//X坐标
        public double y;//Y坐标
        public double h;//Z坐标
        public string ID;//ID
        /// <summary>
        /// 直角坐标系平面点构造函数
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="tx">X坐标</param>
        /// <param name="ty">Y坐标</param>
        /// <param name="th">Z坐标</param>
        public RCPoint(string ID, double tx, double ty, double th)
        {
            this.x = tx;
            this.y = ty;
            this.h = th;
            this.ID = ID;
        }
    }

    /// <summary>
    /// 直角坐标系平面点信息集合类
    /// </summary>
    public class RCPointCollection : IEnumerable<RCPoint>
    {
        double xmax, xmin, ymax, ymin;//点集的最大最小坐标
        /// <summary>
        /// With no points, the bound properties read 0 after construction or Clear.
        /// </summary>
        List<RCPoint> innerList = new List<RCPoint>();

        /// <summary>
        /// 最大X坐标
        /// </summary>
        public double Xmax { get { return xmax; } }
        /// <summary>
        /// 最小X坐标
        /// </summary>
        public double Xmin { get { return xmin; } }
        /// <summary>
        /// 最大Y坐标
        /// </summary>
        public double Ymax { get { return ymax; } }
        /// <summary>
        /// 最小Y坐标
        /// </summary>
        public double Ymin { get { return ymin; } }
        /// <summary>
        /// 集合中的点数
        /// </summary>
        public int Count { get { return innerList.Count; } }
        /// <summary>
        /// 根据给定的索引(从零开始)获取或设置顶点
        /// </summary>
        /// <param name="index">集合中的索引</param>
        /// <returns>指定的顶点</returns>
        public RCPoint this[int index]
        {
            set
            {
                // Replacing a point here leaves the cached bounds as they were, and so does
                // changing a point's x or y in place; GetBound() recomputes them from all points.
                this.innerList[index] = value;
            }
            get
            {
                return this.innerList[index];
            }
        }

        /// <summary>
        /// 添加点
        /// </summary>
        /// <param name="pt"></param>
        public void Add(RCPoint pt)
        {
            innerList.Add(pt);
            // Appending first matters, because GetBound(pt) treats a Count of 1 as the first point
            // and seeds all four bounds from it.
            GetBound(pt);
        }

        /// <summary>
        /// 添加点集合
        /// </summary>
        /// <param name="collection"></param>
        public void AddRange(IEnumerable<RCPoint> collection)
        {
            innerList.AddRange(collection);
            // Rescans all points. If both the set and the added collection are empty, the loop
            // never runs and the bounds stay as they were.
            GetBound();
        }

        /// <summary>
        /// 删除点
        /// </summary>
        /// <param name="pt"></param>
        public void Remove(RCPoint pt)
        {
            innerList.Remove(pt);
            // The test uses exact double equality, and only a point whose X or Y equals a current
            // bound can shrink the box, so other points skip the rescan. Remove matches by
            // reference, since RCPoint does not override Equals.
            if (pt.x == xmax || pt.x == xmin || pt.y == ymax || pt.y == ymin)
                GetBound();
        }

        /// <summary>
        /// 删除给定索引的点
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            RCPoint pt = this[index];
            innerList.RemoveAt(index);
            // The zero reset comes before the edge test, so when the set is now empty, GetBound()
            // finds no points and the zeros stand.
            if (Count == 0)
                xmax = xmin = ymax = ymin = 0;
            if (pt.x == xmax || pt.x == xmin || pt.y == ymax || pt.y == ymin)
                GetBound();
        }

        /// <summary>
        /// 清空点集
        /// </summary>
        public void Clear()
        {
            innerList.Clear();
            xmax = xmin = ymax = ymin = 0;
        }

        /// <summary>
        /// 返回查询到的第一个索引项
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public int IndexOf(RCPoint pt)
        {
            return innerList.IndexOf(pt);
        }

        /// <summary>
        /// 返回从指定索引开始的第一个索引项
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int IndexOf(RCPoint pt, int index)
        {
            return innerList.IndexOf(pt, index);
        }

        /// <summary>
        /// 按X坐标、再按Y坐标对整个点集排序
        /// </summary>
        public void Sort()
        {
            // Orders by X, and by Y where X is equal: (2,1), (1,5), (1,3) become (1,3), (1,5),
            // (2,1). List.Sort is unstable, so points equal in both keys keep no guaranteed order.
            // The bounds do not change.
            innerList.Sort((a, b) =>
            {
                int c = a.x.CompareTo(b.x);
                return c != 0 ? c : a.y.CompareTo(b.y);
            });
        }

        /// <summary>
        /// 返回循环访问的枚举数
        /// </summary>
        /// <returns></returns>
        public IEnumerator<RCPoint> GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        /// <summary>
        /// 返回循环访问的枚举数
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        /// <summary>
        /// 计算边界
        /// </summary>
        public void GetBound()
        {
            // allvalued is false only for the first point, which seeds all four bounds so that
            // stale values cannot survive: points (1,5) and (3,2) give X from 1 to 3 and Y from 2
            // to 5.
            bool allvalued = false;
            foreach (var pt in this)
            {
                xmax = allvalued ? Math.Max(xmax, pt.x) : pt.x;
                xmin = allvalued ? Math.Min(xmin, pt.x) : pt.x;
                ymax = allvalued ? Math.Max(ymax, pt.y) : pt.y;
                ymin = allvalued ? Math.Min(ymin, pt.y) : pt.y;
                allvalued = true;
            }
        }

        /// <summary>
        /// 计算某个点加入到点集后新的边界
        /// </summary>
        /// <param name="pt"></param>
        public void GetBound(RCPoint pt)
        {
            // Count 1 here means the set was empty before this point, so the old bounds, possibly
            // zeros, are discarded rather than merged.
            if (Count == 1)
            {
                xmax = xmin = pt.x;
                ymax = ymin = pt.y;
            }
            else
            {
                // Merging only ever widens the box: adding (4,0) to X 1..3 and Y 2..5 gives X 1..4
                // and Y 0..5.
                xmax = Math.Max(xmax, pt.x);
                xmin = Math.Min(xmin, pt.x);
                ymax = Math.Max(ymax, pt.y);
                ymin = Math.Min(ymin, pt.y);
            }
        }
    }
}
