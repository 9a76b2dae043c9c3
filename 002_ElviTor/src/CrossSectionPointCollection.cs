/*
 * Keeps cross-section survey points, draws each one as a small cross with an optional name and
 * station label, groups the points by station, and saves them as a text file. The file has a
 * header made of fileIDString, "-" and the version, followed by one ToString line per point.
 * LoadFile takes the version from that header and passes it to CrossSectionPoint.TryParse for each
 * following line. GetPointsByStation either matches stations exactly or, when the survey setting
 * asks for recounting, picks points whose xyhToStation lies near the requested station.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using QUADATIA.Data;


namespace ElviTor
{
    /// <summary>
    /// 断面测量点集合
    /// </summary>
    public class CrossSectionPointCollection : HDPointCollection<CrossSectionPoint>
    {
        bool m_blIsDrawDescription;
        Color m_clDescription;
        /// <summary>
        /// 是否绘制说明（桩号）
        /// </summary>
        public bool DrawDescription
        {
            get { return m_blIsDrawDescription; }
            set { m_blIsDrawDescription = value; }
        }
        /// <summary>
        /// 说明文字颜色
        /// </summary>
        public Color DescriptionColor
        {
            get { return m_clDescription; }
            set { m_clDescription = value; }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public CrossSectionPointCollection()
            : base(Properties.Resources.CrossSectionPoint, 3)
        {
            // Description labels default to green. The handler below is attached to the base
            // class's DrawPoint event.
            m_clDescription = Color.Green;
            DrawPoint += new DrawPointHandler(CrossSectionPointCollection_DrawPoint);
        }
        /// <summary>
        /// 自定义绘点
        /// </summary>
        void CrossSectionPointCollection_DrawPoint(CrossSectionPoint pt, Graphics g, Pen p, SolidBrush nameBrush, int x, int y)
        {
            // Draws a 5-pixel cross centred on (x, y), with each line running from -2 to +2 along
            // its axis.
            g.DrawLine(p, x, y - 2, x, y + 2);
            g.DrawLine(p, x - 2, y, x + 2, y);
            if (DrawPointName)
            {
                // The name is drawn 15 pixels above and to the right of the cross, and the station
                // label just below and to the right, so the two texts do not overlap.
                g.DrawString(pt.PointName, this.FontText, nameBrush, x + 2, y - 15);
            }
            if (DrawDescription)
            {
                // A new brush is created for each point drawn and disposed of right after the
                // station label.
                SolidBrush brShotHDL = new SolidBrush(DescriptionColor);
                g.DrawString(pt.Station.ToString(), FontText, brShotHDL, x + 2, y + 2);
                brShotHDL.Dispose();
            }
        }
        //---------------------
        /// <summary>
        /// 获取桩号列表
        /// </summary>
        public List<double> StationList
        {
            get
            {
                // Builds the list of distinct stations in first-seen order, using exact double
                // equality, so 100.0 and 100.0000001 appear as separate entries. The list is
                // rebuilt on every access.
                List<double> list = new List<double>();
                foreach (CrossSectionPoint pt in this)
                    if (list.Contains(pt.Station) == false)
                        list.Add(pt.Station);
                return list;
            }
        }
        /// <summary>
        /// 获取某桩号下的所有点
        /// </summary>
        public CrossSectionPointCollection GetPointsByStation(double station)
        {
            // The result is a new collection with its own default colour and draw handler, and it
            // holds the same point objects as this one.
            CrossSectionPointCollection pdc = new CrossSectionPointCollection();
            foreach (CrossSectionPoint pt in this)
            {
                if (Document.SurveySet.IsReCountCrossPtByStation == true)//若设置为重算桩号则重算.
                {
                    //范围内的桩号
                    if (pt.xyhToStation > station - Document.SurveySet.CrossPtSideValue && pt.xyhToStation < station + Document.SurveySet.CrossPtSideValue)
                    {
                        // The range is open at both ends. With station 100 and CrossPtSideValue 5,
                        // an xyhToStation of 95 is excluded and 97 is included. Inside the range,
                        // a centre point (DistanceOfCenter 0) still needs an exact Station match,
                        // while side points are taken on position alone.
                        if (pt.DistanceOfCenter == 0)//中桩
                        {
                            if (pt.Station == station)
                                pdc.Add(pt);
                        }
                        else
                            pdc.Add(pt);
                    }
                }
                else if (pt.Station == station)//若使用传入的桩号
                    pdc.Add(pt);
            }
            return pdc;
        }
        /// <summary>
        /// 获取中心点
        /// </summary>
        public CrossSectionPoint GetCenter()
        {
            // Returns the first point whose DistanceOfCenter is exactly 0, or null when no point
            // lies on the centre line.
            foreach (CrossSectionPoint pt in this)
            {
                if (pt.DistanceOfCenter == 0)
                    return pt;
            }
            return null;
        }

        //---------------------
        /// <summary>
        /// 默认文件名。
        /// </summary> 
        public override string DefaultFileName
        {
            get { return "CrossSection." + ExtName; }
        }
        /// <summary>
        /// 扩展名称。
        /// </summary> 
        public override string ExtName
        {
            get { return "pF2Cs"; }
        }
        /// <summary>
        /// 获取指定索引元素中断面点。
        /// </summary> 
        public override CrossSectionPoint this[int index]
        {
            get { return base[index]; }
            set
            {
                // Replacing an element also passes the new point to base.GetBound.
                base[index] = value;
                base.GetBound(value);
            }
        }
        /// <summary>
        /// 新建断面点文件: an empty list saved with the header LoadFile reads.
        /// </summary>
        public override bool CreateFile(string varFileFullPath)
        {
            // The in-memory points are cleared first, so the new file holds only the header line.
            Clear();
            FileFullPath = varFileFullPath;
            return SaveFile();
        }
        /// <summary>
        /// 保存断面点文件，返回成功与否。
        /// </summary>
        public override bool SaveFile()
        {
            // File.CreateText truncates any existing file, and the header plus every point is then
            // rewritten. The method returns true unless an exception is thrown.
            TextWriter tw = File.CreateText(FileFullPath);
            tw.WriteLine(fileIDString + "-" + version.ToString());
            foreach (CrossSectionPoint p in this)
            {
                tw.WriteLine(p.ToString());
            }
            tw.Close();
            return true;
        }
        /// <summary>
        /// 装载（断面测量点）文件，返回成功与否。
        /// </summary>
        public override bool LoadFile()
        {
            // A missing file is not treated as an error here. FileName is reset, SaveFile writes
            // the collection as it currently stands, and the method returns false without changing
            // the in-memory points.
            if (!File.Exists(FileFullPath))
            {
                FileName = DefaultFileName;
                SaveFile();
                return false;
            }
            StreamReader reader = File.OpenText(FileFullPath);
            // An empty file returns false and leaves the collection as it was.
            if (reader.Peek() == -1)
            {
                reader.Close();
                return false;
            }
            string line;
            line = reader.ReadLine();
            Match m;
            // The version handed to TryParse is the digit run after fileIDString + "-", as SaveFile
            // writes it. A header without that pattern rejects the file.
            m = Regex.Match(line, "(?<=" + fileIDString + "-)[0-9]+");
            int Version50x = 0;
            if (m.Success)
                Version50x = int.Parse(m.Value);
            else
            {
                reader.Close();
                return false;
            }
            // The points are cleared only after the header has been accepted, so a rejected file
            // keeps the current contents.
            this.Clear();
            CrossSectionPoint p;
            while (reader.Peek() != -1)
            {
                line = reader.ReadLine();
                // Lines that TryParse rejects are skipped without any report.
                if (CrossSectionPoint.TryParse(Version50x, line, out p))
                {
                    this.Add(p);
                }
            }
            reader.Close();
            return true;
        }
        /// <summary>
        /// 添加断面测量点至文件结尾。
        /// </summary> 
        public override bool AppendFile(CrossSectionPoint p)
        {
            // File.AppendText creates the file if it is missing. A file created that way has no
            // header, so LoadFile would read its first point line as the header.
            TextWriter tw = File.AppendText(FileFullPath);
            tw.WriteLine(p.ToString());
            tw.Close();
            return true;
        }

        /// <summary>
        /// 导入CSV格式文件中的断面测量点。
        /// CSV格式: 图幅点名,点号,点名版本号,断面桩号,编码,X,Y,GroundH,RoadH,离中线的距离,点说明,DataSource,PtVersion;
        /// 特别注意的是:此括号外的逗号,表示一行中的换段,而括号内的逗号表示断面点实例数据之间的分隔符.
        /// </summary> 
        public override bool ImportCsvFile(string filePath)
        { return true; }
        /// <summary>
        /// 导出为CSV格式文件。
        /// CSV格式: 图幅点名,点号,点名版本号,断面桩号,编码,X,Y,GroundH,RoadH,离中线的距离,点说明,DataSource,PtVersion;
        /// 特别注意的是:此括号外的逗号,表示一行中的换段,而括号内的逗号表示断面点实例数据之间的分隔符.
        /// </summary> 
        public override bool ExportCsvFile(string filePath)
        { return true; }
    }
}
