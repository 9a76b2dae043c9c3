/*
 * Keeps the work area as an ordered polygon of named survey points, and caches its bounding box so
 * the box stays current as points change. Every add, insert, remove or clear override updates
 * xmin, xmax, ymin and ymax after the base list changes, either by widening for one point or by a
 * full rescan. The cached box is used to draw the polygon in red on the map control, clipped to
 * the screen, when it is visible. The same points, plus the visible and trigger flags, are saved
 * to and loaded from a plain comma-separated text file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATIA.QuadatiaMath;
using QUADATIA.Data;
using System.IO;
using System.Windows.Forms;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// 工作范围类
    /// </summary>
    public class WorkArea : DataCollection<WorkAreaPoint>
    {
        public WorkArea()
            : base(Resources.Txt_WorkAreaFileName, 1)
        {//构造函数，为Dadabase类指定父目录名和活动文件序号
        }

        public bool Visable;                                                    //可视状态
        private bool _BoundCheck;                                               //触发式工作范围
        /// <summary>
        /// Reads as true only while Visable is also true, so hiding the area also turns off
        /// triggering, but the setter stores the raw value and SaveFile writes that raw value.
        /// </summary>
        public bool BoundCheck                                                  //触发式工作范围
        {
            get { return _BoundCheck && Visable; }
            set { _BoundCheck = value; }
        }                                                         //触发工作范围
        private double xmax, xmin, ymax, ymin;                                  //工作范围边界坐标

        /// <summary>
        /// 工作范围默认文件名
        /// </summary>
        public override string DefaultFileName
        {
            get
            {
                return Resources.Txt_WorkAreaName + Resources.Exn_dat;
            }
        }

        /// <summary>
        /// 工作范围扩展名
        /// </summary>
        public override string ExtName
        {
            get
            {
                return Resources.Exn_dat;
            }
        }

        /// <summary>
        /// 工作范围x坐标最大值
        /// </summary>
        public double Xmax
        {
            get { return xmax; }
        }                                          

        /// <summary>
        /// 工作范围x坐标最小值
        /// </summary>
        public double Xmin
        {
            get { return xmin; }
        }                                           

        /// <summary>
        /// 工作范围y坐标最大值
        /// </summary>
        public double Ymax
        {
            get { return ymax; }
        }

        /// <summary>
        /// 工作范围y坐标最小值
        /// </summary>
        public double Ymin
        {
            get { return ymin; }
        }

        /// <summary>
        /// The setter only widens the cached box with the new point through
        /// GetBound(WorkAreaPoint); it does not rescan the other points.
        /// </summary>
        public override WorkAreaPoint this[int index]                           //重写基类的索引器，确保每次添加或移除点时，都能更新边界坐标
        {
            get { return base[index]; }
            set
            {
                base[index] = value;
                GetBound(value);
            }
        }
        /// <summary>
        /// Builds a new list of the points' coordinates on each access, in polygon order and
        /// without a closing point.
        /// </summary>
        public List<XCoord> XList
        {
            get
            {
                List<XCoord> ls = new List<XCoord>();
                foreach (WorkAreaPoint wap in innerList)
                {
                    ls.Add(wap.Item);
                }
                return ls;
            }
        }

        /// <summary>
        /// 绘制工作范围
        /// </summary>
        /// <param name="g">绘图句柄</param>
        /// <param name="convertor">屏幕与工作范围坐标转换器</param>
        public void DrawWorkArea(Graphics g, ScreenPointConvertor convertor)
        {
            if (!Visable) return;
            // d1 collects x and d2 collects y for the four client corners, each taken one pixel
            // outside the control.
            double[] d1 = new double[4], d2 = new double[4];
            convertor.ToSurveyPoint(-1, -1, ref d1[0], ref d2[0]);
            convertor.ToSurveyPoint((int)convertor.ParentWidth + 1, -1, ref d1[1], ref d2[1]);
            convertor.ToSurveyPoint(-1, (int)convertor.ParentHeight + 1, ref d1[2], ref d2[2]);
            convertor.ToSurveyPoint((int)convertor.ParentWidth + 1, (int)convertor.ParentHeight + 1, ref d1[3], ref d2[3]);
            // X and y are sorted separately, so index 0 holds the minimum and index 3 the maximum
            // whatever the axis direction of the convertor, and mb becomes the screen's extent in
            // survey units.
            Array.Sort(d1);
            Array.Sort(d2);
            EdgeBox mb = new EdgeBox(d1[0], d2[0], d1[3], d2[3]);
            List<XCoord> cds = new List<XCoord>();
            cds.AddRange(XList);
            // Repeats the first point so the last segment closes the polygon back to its start.
            if (this.Count > 0) cds.Add(cds[0]);
            EdgeBox owb = new EdgeBox(xmin, ymin, xmax, ymax);
            // If the screen box lies fully inside the work area's box, nothing is drawn.
            if (!owb.IsContain(mb))                                         //如果屏幕矩形没有完全包含在工作范围中
            {
                // The polyline is clipped to the screen only when the work-area box is not already
                // inside it, so small areas keep their points as they are.
                if (!mb.IsContain(owb))                                //且工作矩形没有被包含在屏幕矩形中
                {
                    cds = XCoord.CutPart(cds, owb, mb, ShapeType.PolyLine);    //将多边形进行裁剪
                }
                Pen p = new Pen(Color.Red);
                int x, x0, y, y0;
                x = x0 = y = y0 = 0;
                // Each pass converts the previous and current points to client pixels and draws
                // the segment between them. The variables are crossed so the line runs from (x,
                // y0) to (x0, y).
                for (int i = 1; i < cds.Count; ++i)
                {
                    convertor.ToClientPoint(cds[i - 1].X, cds[i - 1].Y, ref x, ref y0);
                    convertor.ToClientPoint(cds[i].X, cds[i].Y, ref x0, ref y);
                    g.DrawLine(p, x, y0, x0, y);
                }
                p.Dispose();
            }
        }

        /// <summary>
        /// 判断工作区域是否包含某一点
        /// </summary>
        /// <param name="x">点的x坐标</param>
        /// <param name="y">点的y坐标</param>
        public bool Contains(double x, double y)
        {
            // Passes the polygon without the closing point and counts any result other than -1 as
            // inside.
            return XCoord.PtInPolygon(new XCoord(x, y), XList) != -1;
        }

        public override void Add(WorkAreaPoint item)
        {
            base.Add(item);
            GetBound(item);
        }

        public override void AddRange(IEnumerable<WorkAreaPoint> collection)
        {
            base.AddRange(collection);
            // After a batch add, the box is rebuilt from all points in one rescan instead of being
            // widened once per point.
            GetBound();
        }

        public override void Insert(int index, WorkAreaPoint item)
        {
            base.Insert(index, item);
            GetBound(item);
        }

        public override void Remove(WorkAreaPoint wp)
        {
            base.Remove(wp);
            // A full rescan is needed only if the removed point lay on one of the four edges; an
            // interior point cannot have set any bound.
            if ((wp.Item.X == xmax) || (wp.Item.X == xmin) || (wp.Item.Y == ymax) || (wp.Item.Y == ymin))
                GetBound();
        }

        public override void RemoveAt(int index)
        {
            // The point is read before removal so its coordinates can be compared with the bounds
            // afterwards.
            WorkAreaPoint wap = this[index];
            base.RemoveAt(index);
            // An empty area resets all four bounds to zero instead of rescanning.
            if (this.Count == 0)
            {
                xmax = xmin = ymax = ymin = 0;
                return;
            }
            if ((wap.Item.X == xmax) || (wap.Item.X == xmin) || (wap.Item.Y == ymax) || (wap.Item.Y == ymin))
                GetBound();
        }

        public override void Clear()
        {
            base.Clear();
            xmax = xmin = ymax = ymin = 0;
        }

        public override void RemoveAll(Predicate<WorkAreaPoint> match)
        {
            base.RemoveAll(match);
            // Zeroing first means an empty result keeps a zero box, since GetBound() leaves the
            // fields alone when there are no points.
            xmax = xmin = ymax = ymin = 0;
            GetBound();
        }

        /// <summary>
        /// 获得工作范围最值范围，供一次性修改多个坐标点后调用
        /// </summary>
        public void GetBound()
        {
            // The flag is false only for the first point, which seeds all four bounds. Later
            // points widen them. Example: (3,5) then (1,7) gives xmin 1, xmax 3, ymin 5, ymax 7.
            bool first = false;
            foreach (WorkAreaPoint mynode in this)
            {
                xmax = first ? Math.Max(xmax, mynode.Item.X) : mynode.Item.X;
                xmin = first ? Math.Min(xmin, mynode.Item.X) : mynode.Item.X;
                ymax = first ? Math.Max(ymax, mynode.Item.Y) : mynode.Item.Y;
                ymin = first ? Math.Min(ymin, mynode.Item.Y) : mynode.Item.Y;
                first = true;
            }
        }

        /// <summary>
        /// 在输入参数的基础上获得工作范围最值范围，供修改一个坐标点后调用
        /// </summary>
        public void GetBound(WorkAreaPoint wp)
        {
            // With exactly one point, that point alone defines the box. Otherwise the box only
            // grows, so this overload is correct after adding a point but not after moving one
            // inward.
            if (this.Count == 1)
            {
                xmax = xmin = wp.Item.X;
                ymax = ymin = wp.Item.Y;
                return;
            }
            xmax = Math.Max(xmax, wp.Item.X);
            xmin = Math.Min(xmin, wp.Item.X);
            ymax = Math.Max(ymax, wp.Item.Y);
            ymin = Math.Min(ymin, wp.Item.Y);
        }

        /// <summary>
        /// 在文件末尾添加一条记录
        /// </summary>
        /// <param name="p">坐标点</param>
        public override bool AppendFile(WorkAreaPoint p)
        {
            // Writes one line in the same Name,X,Y,H form that SaveFile uses for each point,
            // without the two flag lines.
            StreamWriter sw = File.AppendText(this.FileFullPath);
            sw.WriteLine(p.Name + "," + p.Item.X.ToString() + "," + p.Item.Y.ToString() + "," + p.Item.H.ToString());
            sw.Close();
            return true;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public override bool SaveFile()
        {
            // The file layout is the visible flag on line one, the trigger flag on line two, then
            // one Name,X,Y,H line per point in polygon order.
            StreamWriter sw = File.CreateText(this.FileFullPath);
            sw.WriteLine(Visable ? Resources.Inf_True : Resources.Inf_False);
            sw.WriteLine(_BoundCheck ? Resources.Inf_True : Resources.Inf_False);
            foreach (WorkAreaPoint p in this)                                //将坐标点逐个写入文件
            {
                sw.WriteLine(p.Name + "," + p.Item.X.ToString() + "," + p.Item.Y.ToString() + "," + p.Item.H.ToString());
            }
            sw.Close();
            return true;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        public override bool LoadFile()
        {
            // A missing file is created under the default name from the current state, and the
            // method returns false so the caller knows nothing was loaded.
            if (!File.Exists(FileFullPath))                                 //文件不存在
            {
                FileName = DefaultFileName;                                 //指定文件名为默认新文件名
                SaveFile();                                                 //新建文件
                return false;
            }
            StreamReader sr = File.OpenText(this.FileFullPath);             //打开文件
            if (sr.Peek() == -1)                                            //文件为空,则认为文件不符合格式
            {
                sr.Close();
                return false;
            }
            try                                                             //读取是否可视及触发标志
            {
                Visable = sr.ReadLine() == Resources.Inf_True;              //读取第一行,用于判断是否可视
                _BoundCheck = sr.ReadLine() == Resources.Inf_True;           //读取第二行,用于判断是否触发式
            }
            catch
            {
                sr.Close();
                return false;
            }
            // The old points are cleared only after both flag lines have been read. Each parsed
            // point then goes through Add, so the bounds are rebuilt as the points load.
            Clear();                                                        //清除当前工作范围
            string strLine = String.Empty;
            string[] strs;
            double x, y, h;
            WorkAreaPoint p;
            while (sr.Peek() != -1)                                         //判断是否已到文件末尾
            {
                strLine = sr.ReadLine();                                    //读取一行数据
                strs = strLine.Split(new char[] { ',' });                   //分割数据
                x = Double.Parse(strs[1]);                                  //获得x坐标
                y = Double.Parse(strs[2]);                                  //获得y坐标
                h = Double.Parse(strs[3]);                                  //获得海拔
                p = new WorkAreaPoint();
                p.Name = strs[0];
                // The height is stored as a float, so it may lose precision compared with the text
                // in the file.
                p.Item = new XCoord(x, y, (float)h);
                Add(p);
            }
            sr.Close();
            return true;
        }


        public override bool ImportCsvFile(string filePath)
        {
            return false;
        }

        public override bool ExportCsvFile(string filePath)
        {
            return false;
        }
    }
}
