using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CoordinateGeometry;
using QUADATIA.Data;

namespace RoadAlgorithm
{
    /// <summary>
    /// A road centre line as a chain of elements, queried by station. It is built from
    /// intersection points (MakeJDData then MakeAlignmentSections), from elements chained off the
    /// first one's start (MakeSectionData), or from stakes (MakeAlignmentSectionsPolingData).
    /// Files it reads:
    /// - LoadFile, intersection points as the centre-line editor writes them: a blank line, then
    ///   Name,X,Y,S,R,L1,L2 per point.
    /// - LoadFileSec, elements as the editor writes them: a blank line, X,Y,station,azimuth (rad)
    ///   of the start, a blank line, then Name,R1,R2,Length,direction per element; a radius that
    ///   is empty or not a number is infinite, and a direction text "Left" or beginning with 左
    ///   turns left, any other right.
    /// - LoadFileXY, intersection points by coordinates: an optional first line holding only the
    ///   start station (else 0), then Name,X,Y[,R[,L1[,L2]]] per point, missing values 0.
    /// - LoadFilePolingData, stakes one by one (逐桩坐标): S,X,Y or Name,S,X,Y per stake, stations
    ///   rising; lines that are not numbers (a header) are skipped.
    /// </summary>
    public class RoadAlignment
    {
        public RoadSection[] Sections;
        public JDData[] JDdata;
        public bool IsDrawJDs;

        private double[] _polingS, _polingX, _polingY;

        #region 查询
        private RoadSection SectionAt(double S)
        {
            for (int i = 0; i < Sections.Length - 1; i++)
            {
                if (S <= Sections[i].L0 + Sections[i].Length)
                {
                    return Sections[i];
                }
            }
            return Sections[Sections.Length - 1];
        }

        public void GetPosAtL(double S, ref double x, ref double y)
        {
            RoadSection section = SectionAt(S);
            section.GetPosAtL(S - section.L0, ref x, ref y);
        }

        public double GetAziAtL(double S)
        {
            RoadSection section = SectionAt(S);
            return section.GetAziAtL(S - section.L0);
        }

        public void GetSidePosAtL(double S, double off, double dir, ref double x, ref double y)
        {
            GetSidePosAtL(S, off, dir, Math.PI / 2, ref x, ref y);
        }

        /// <summary>
        /// The point off away from the centre line at station S, along the tangent turned by
        /// dir·angle (dir +1 right, -1 left; angle π/2 is square to the line).
        /// </summary>
        public void GetSidePosAtL(double S, double off, double dir, double angle, ref double x, ref double y)
        {
            GetPosAtL(S, ref x, ref y);
            double azimuth = GetAziAtL(S) + dir * angle;
            x += off * Math.Cos(azimuth);
            y += off * Math.Sin(azimuth);
        }

        public void Projection(double x, double y, double goal, ref double S, ref double px, ref double py)
        {
            double outD = 0;
            bool isStraight = false, outOfRange = false;
            Projection(x, y, goal, ref S, ref px, ref py, ref outD, ref isStraight, ref outOfRange);
        }

        public void Projection(double x, double y, double goal, ref double S, ref double px, ref double py, ref bool isStraight, ref bool outOfRange)
        {
            double outD = 0;
            Projection(x, y, goal, ref S, ref px, ref py, ref outD, ref isStraight, ref outOfRange);
        }

        /// <summary>
        /// Foot of the perpendicular from (x, y) on the centre line: its station S and position,
        /// found from the nearest of points every 10 m or less and then by Newton steps until a
        /// step is below goal. When the foot would lie before the start or past the end, it stays
        /// there, outOfRange is set and outD is how far beyond it the point lies along the
        /// tangent. isStraight tells whether the foot is on a line element.
        /// </summary>
        public void Projection(double x, double y, double goal, ref double S, ref double px, ref double py, ref double outD, ref bool isStraight, ref bool outOfRange)
        {
            double start = Sections[0].L0;
            double end = Sections[Sections.Length - 1].L0 + Sections[Sections.Length - 1].Length;
            double best = start, bestD = double.MaxValue, cx = 0, cy = 0;
            foreach (RoadSection section in Sections)
            {
                int m = Math.Max(1, (int)Math.Ceiling(section.Length / 10.0));
                for (int j = 0; j <= m; j++)
                {
                    double l = section.Length * j / m;
                    section.GetPosAtL(l, ref cx, ref cy);
                    double d = (x - cx) * (x - cx) + (y - cy) * (y - cy);
                    if (d < bestD)
                    {
                        bestD = d;
                        best = section.L0 + l;
                    }
                }
            }
            double s = best, along = 0;
            for (int iteration = 0; iteration < 50; iteration++)
            {
                RoadSection section = SectionAt(s);
                double l = s - section.L0;
                section.GetPosAtL(l, ref cx, ref cy);
                double azimuth = section.GetAziAtL(l);
                along = (x - cx) * Math.Cos(azimuth) + (y - cy) * Math.Sin(azimuth);
                double across = Geometry.GetPerDistanceByXYAzi(cx, cy, azimuth, x, y);
                double step = along / Math.Max(0.1, 1 - section.SignedCurvature(l) * across);
                double next = Math.Min(end, Math.Max(start, s + step));
                step = next - s;
                s = next;
                if (Math.Abs(step) < goal)
                {
                    break;
                }
            }
            RoadSection foot = SectionAt(s);
            foot.GetPosAtL(s - foot.L0, ref px, ref py);
            along = (x - px) * Math.Cos(foot.GetAziAtL(s - foot.L0)) + (y - py) * Math.Sin(foot.GetAziAtL(s - foot.L0));
            outOfRange = (s <= start && along < 0) || (s >= end && along > 0);
            outD = outOfRange ? Math.Abs(along) : 0;
            isStraight = foot.KA == 0 && foot.KB == 0;
            S = s;
        }
        #endregion

        #region 交点法
        /// <summary>
        /// Works out each inner intersection point's curve (deflection, asymmetric spiral
        /// tangents, lengths, external distance) and the stations of every point and key point,
        /// starting from the first point's S. False when fewer than two points are given, a curve
        /// is too short for its spirals, or two curves' tangents overlap.
        /// </summary>
        public bool MakeJDData()
        {
            if (JDdata == null || JDdata.Length < 2)
            {
                return false;
            }
            int n = JDdata.Length;
            for (int i = 0; i < n; i++)
            {
                JDData jd = JDdata[i];
                jd.A = jd.Direction = jd.T1 = jd.T2 = jd.L = jd.L3 = jd.E = 0;
                if (i > 0 && i < n - 1)
                {
                    double azIn = Geometry.GetAzimuth(JDdata[i - 1].X, JDdata[i - 1].Y, jd.X, jd.Y);
                    double turn = XuJiaoGraphic.Turn(azIn, Geometry.GetAzimuth(jd.X, jd.Y, JDdata[i + 1].X, JDdata[i + 1].Y));
                    jd.A = Math.Abs(turn);
                    jd.Direction = turn < 0 ? -1 : 1;
                    if (jd.R > 0 && jd.A > 1e-12)
                    {
                        double R = jd.R, A = jd.A;
                        double p1 = 0, q1 = 0, p2 = 0, q2 = 0;
                        SpiralShift(jd.L1, R, ref p1, ref q1);
                        SpiralShift(jd.L2, R, ref p2, ref q2);
                        jd.T1 = (R + p1) * Math.Tan(A / 2) + q1 + (p2 - p1) / Math.Sin(A);
                        jd.T2 = (R + p2) * Math.Tan(A / 2) + q2 - (p2 - p1) / Math.Sin(A);
                        jd.L3 = R * (A - jd.L1 / (2 * R) - jd.L2 / (2 * R));
                        if (jd.L3 < 0)
                        {
                            return false;
                        }
                        jd.L = jd.L1 + jd.L2 + jd.L3;
                        // The shifted circle's centre lies q1 along and R+p1 across from ZH.
                        double along = q1 - jd.T1, across = (R + p1) * jd.Direction;
                        jd.E = Math.Sqrt(along * along + across * across) - R;
                    }
                }
                JDdata[i] = jd;
            }
            for (int i = 0; i < n; i++)
            {
                if (i > 0)
                {
                    double distance = Geometry.Distance(JDdata[i - 1].X, JDdata[i - 1].Y, JDdata[i].X, JDdata[i].Y);
                    if (JDdata[i - 1].T2 + JDdata[i].T1 > distance + 1e-6)
                    {
                        return false;
                    }
                    JDdata[i].S = JDdata[i - 1].S + distance - (JDdata[i - 1].T1 + JDdata[i - 1].T2 - JDdata[i - 1].L);
                }
                JDdata[i].ZH_S = JDdata[i].S - JDdata[i].T1;
                JDdata[i].HY_S = JDdata[i].ZH_S + (JDdata[i].L > 0 ? JDdata[i].L1 : 0);
                JDdata[i].YH_S = JDdata[i].HY_S + JDdata[i].L3;
                JDdata[i].HZ_S = JDdata[i].YH_S + (JDdata[i].L > 0 ? JDdata[i].L2 : 0);
            }
            return true;
        }

        /// <summary>
        /// Shift p of the circle and q of its tangent point for a spiral of length l into radius
        /// R, from the spiral's end (the series L²/24R - L⁴/2688R³ and L/2 - L³/240R² taken
        /// to the end).
        /// </summary>
        private static void SpiralShift(double l, double R, ref double p, ref double q)
        {
            double x = 0, y = 0, beta = l / (2 * R);
            NewSection(0, 0, 0, l, 0, 0, 1.0 / R, 1).GetPosAtL(l, ref x, ref y);
            p = y - R * (1 - Math.Cos(beta));
            q = x - R * Math.Sin(beta);
        }

        /// <summary>
        /// Builds the elements from the worked intersection points: a line to each curve, then
        /// its entry spiral (0 to 1/R), arc and exit spiral (1/R to 0), and a line to the last
        /// point. A point without a curve (R 0) is a plain angle point.
        /// </summary>
        public bool MakeAlignmentSections()
        {
            if (JDdata == null || JDdata.Length < 2)
            {
                return false;
            }
            List<RoadSection> list = new List<RoadSection>();
            int n = JDdata.Length;
            double x = JDdata[0].X, y = JDdata[0].Y, s = JDdata[0].S;
            for (int i = 1; i < n; i++)
            {
                JDData jd = JDdata[i];
                double azIn = Geometry.GetAzimuth(JDdata[i - 1].X, JDdata[i - 1].Y, jd.X, jd.Y);
                bool isCurve = i < n - 1 && jd.L > 0;
                RoadSection line = NewSection(x, y, s, (isCurve ? jd.ZH_S : jd.S) - s, azIn, 0, 0, 1);
                if (line.Length < -1e-6)
                {
                    return false;
                }
                list.Add(line);
                if (!isCurve)
                {
                    x = jd.X;
                    y = jd.Y;
                    s = jd.S;
                    continue;
                }
                double k = 1.0 / jd.R;
                double ex = jd.X - jd.T1 * Math.Cos(azIn), ey = jd.Y - jd.T1 * Math.Sin(azIn), es = jd.ZH_S, ea = azIn;
                double[,] parts = { { jd.L1, 0, k }, { jd.L3, k, k }, { jd.L2, k, 0 } };
                for (int p = 0; p < 3; p++)
                {
                    if (parts[p, 0] <= 0)
                    {
                        continue;
                    }
                    RoadSection element = NewSection(ex, ey, es, parts[p, 0], ea, parts[p, 1], parts[p, 2], jd.Direction);
                    list.Add(element);
                    ex = element.XB;
                    ey = element.YB;
                    es += element.Length;
                    ea = element.GetAziAtL(element.Length);
                }
                double azOut = Geometry.GetAzimuth(jd.X, jd.Y, JDdata[i + 1].X, JDdata[i + 1].Y);
                x = jd.X + jd.T2 * Math.Cos(azOut);
                y = jd.Y + jd.T2 * Math.Sin(azOut);
                s = jd.HZ_S;
            }
            Sections = list.ToArray();
            return Sections.Length > 0;
        }

        private static RoadSection NewSection(double x, double y, double l0, double length, double azimuth, double ka, double kb, double direction)
        {
            RoadSection section = new RoadSection();
            section.XA = x;
            section.YA = y;
            section.L0 = l0;
            section.Length = length;
            section.aA = azimuth;
            section.KA = ka;
            section.KB = kb;
            section.Direction = direction;
            section.GetPosAtL(length, ref section.XB, ref section.YB);
            return section;
        }
        #endregion

        #region 线元法
        /// <summary>
        /// Chains the elements from the first one's start point, station and azimuth: each
        /// starts where, at the station where, and with the tangent with which the one before it
        /// ends. Every element's end point is set.
        /// </summary>
        public void MakeSectionData()
        {
            for (int i = 0; i < Sections.Length; i++)
            {
                RoadSection section = Sections[i];
                if (i > 0)
                {
                    RoadSection before = Sections[i - 1];
                    section.XA = before.XB;
                    section.YA = before.YB;
                    section.L0 = before.L0 + before.Length;
                    section.aA = before.GetAziAtL(before.Length);
                }
                section.GetPosAtL(section.Length, ref section.XB, ref section.YB);
            }
        }

        /// <summary>
        /// Sets each element's MinX..MaxY from points along it at most 5 m apart.
        /// </summary>
        public void InitSectionBoundBox()
        {
            foreach (RoadSection section in Sections)
            {
                section.MinX = section.MinY = double.MaxValue;
                section.MaxX = section.MaxY = double.MinValue;
                int m = Math.Max(4, (int)Math.Ceiling(section.Length / 5.0));
                double x = 0, y = 0;
                for (int j = 0; j <= m; j++)
                {
                    section.GetPosAtL(section.Length * j / m, ref x, ref y);
                    section.MinX = Math.Min(section.MinX, x);
                    section.MaxX = Math.Max(section.MaxX, x);
                    section.MinY = Math.Min(section.MinY, y);
                    section.MaxY = Math.Max(section.MaxY, y);
                }
            }
        }
        #endregion

        #region 逐桩坐标
        /// <summary>
        /// Joins each pair of neighbouring stakes by the line or arc whose length is their
        /// station difference and whose chord is their distance; an arc bends to the side the
        /// stakes around it turn to.
        /// </summary>
        public bool MakeAlignmentSectionsPolingData()
        {
            if (_polingS == null || _polingS.Length < 2)
            {
                return false;
            }
            int n = _polingS.Length;
            List<RoadSection> list = new List<RoadSection>();
            for (int i = 0; i < n - 1; i++)
            {
                double length = _polingS[i + 1] - _polingS[i];
                double chord = Geometry.Distance(_polingX[i], _polingY[i], _polingX[i + 1], _polingY[i + 1]);
                double azimuth = Geometry.GetAzimuth(_polingX[i], _polingY[i], _polingX[i + 1], _polingY[i + 1]);
                double turn = 0;
                if (i > 0)
                {
                    turn += XuJiaoGraphic.Turn(Geometry.GetAzimuth(_polingX[i - 1], _polingY[i - 1], _polingX[i], _polingY[i]), azimuth);
                }
                if (i < n - 2)
                {
                    turn += XuJiaoGraphic.Turn(azimuth, Geometry.GetAzimuth(_polingX[i + 1], _polingY[i + 1], _polingX[i + 2], _polingY[i + 2]));
                }
                if (length <= 0)
                {
                    return false;
                }
                if (length - chord < 1e-4 || turn == 0)
                {
                    list.Add(NewSection(_polingX[i], _polingY[i], _polingS[i], length, azimuth, 0, 0, 1));
                    continue;
                }
                // Half the central angle u solves sin(u) = (chord / length)·u.
                double rho = chord / length, u = Math.Sqrt(6 * (1 - rho));
                for (int k = 0; k < 50; k++)
                {
                    u = Math.Min(Math.PI, Math.Max(1e-9, u - (Math.Sin(u) - rho * u) / (Math.Cos(u) - rho)));
                }
                double direction = turn < 0 ? -1 : 1, curvature = 2 * u / length;
                list.Add(NewSection(_polingX[i], _polingY[i], _polingS[i], length, azimuth - direction * u, curvature, curvature, direction));
            }
            JDdata = new JDData[0];
            Sections = list.ToArray();
            return true;
        }
        #endregion

        #region 文件
        public bool LoadFile(string path)
        {
            try
            {
                List<JDData> list = new List<JDData>();
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    string[] f = line.Split(',');
                    JDData jd = new JDData();
                    jd.Name = f[0].Trim();
                    jd.X = double.Parse(f[1]);
                    jd.Y = double.Parse(f[2]);
                    jd.S = double.Parse(f[3]);
                    jd.R = double.Parse(f[4]);
                    jd.L1 = double.Parse(f[5]);
                    jd.L2 = double.Parse(f[6]);
                    list.Add(jd);
                }
                JDdata = list.ToArray();
                return JDdata.Length > 0;
            }
            catch
            {
                return false;
            }
        }

        public bool LoadFileSec(string path)
        {
            try
            {
                List<string> lines = new List<string>();
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim().Length > 0)
                    {
                        lines.Add(line);
                    }
                }
                string[] start = lines[0].Split(',');
                List<RoadSection> list = new List<RoadSection>();
                for (int i = 1; i < lines.Count; i++)
                {
                    string[] f = lines[i].Split(',');
                    RoadSection section = new RoadSection();
                    section.Name = f[0];
                    section.XA = double.Parse(start[0]);
                    section.YA = double.Parse(start[1]);
                    section.L0 = double.Parse(start[2]);
                    section.aA = double.Parse(start[3]);
                    section.KA = Curvature(f[1]);
                    section.KB = Curvature(f[2]);
                    section.Length = double.Parse(f[3]);
                    string direction = f[4].Trim();
                    section.Direction = direction == "Left" || direction.StartsWith("左") ? -1 : 1;
                    list.Add(section);
                }
                if (list.Count == 0)
                {
                    return false;
                }
                Sections = list.ToArray();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static double Curvature(string radius)
        {
            double r;
            return double.TryParse(radius, out r) && r != 0 ? 1.0 / r : 0;
        }

        public bool LoadFileXY(string path)
        {
            try
            {
                List<JDData> list = new List<JDData>();
                double station = 0;
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] f = line.Split(',');
                    if (line.Trim().Length == 0 || (list.Count == 0 && f.Length == 1 && double.TryParse(f[0], out station)))
                    {
                        continue;
                    }
                    JDData jd = new JDData();
                    jd.Name = f[0].Trim();
                    jd.X = double.Parse(f[1]);
                    jd.Y = double.Parse(f[2]);
                    jd.R = f.Length > 3 ? double.Parse(f[3]) : 0;
                    jd.L1 = f.Length > 4 ? double.Parse(f[4]) : 0;
                    jd.L2 = f.Length > 5 ? double.Parse(f[5]) : 0;
                    jd.S = station;
                    list.Add(jd);
                }
                JDdata = list.ToArray();
                return JDdata.Length > 1;
            }
            catch
            {
                return false;
            }
        }

        public bool LoadFilePolingData(string path)
        {
            try
            {
                List<double> s = new List<double>(), x = new List<double>(), y = new List<double>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] f = line.Split(',');
                    int first = f.Length > 3 ? 1 : 0;
                    double station, px, py;
                    if (f.Length < 3 || !double.TryParse(f[first], out station) || !double.TryParse(f[first + 1], out px) || !double.TryParse(f[first + 2], out py))
                    {
                        continue;
                    }
                    if (s.Count > 0 && station <= s[s.Count - 1])
                    {
                        return false;
                    }
                    s.Add(station);
                    x.Add(px);
                    y.Add(py);
                }
                _polingS = s.ToArray();
                _polingX = x.ToArray();
                _polingY = y.ToArray();
                return s.Count > 1;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 绘制
        /// <summary>
        /// Draws the elements (line black, arc red, spiral blue) with their start points and,
        /// when IsDrawJDs, the intersection points joined by their tangents.
        /// </summary>
        public void Draw(Graphics g, ScreenPointConvertor convertor)
        {
            if (Sections == null)
            {
                return;
            }
            int sx = 0, sy = 0;
            double x = 0, y = 0;
            foreach (RoadSection section in Sections)
            {
                int m = Math.Max(1, Math.Min(200, (int)Math.Ceiling(section.Length / 2.0)));
                if (section.KA == 0 && section.KB == 0)
                {
                    m = 1;
                }
                Point[] points = new Point[m + 1];
                for (int j = 0; j <= m; j++)
                {
                    section.GetPosAtL(section.Length * j / m, ref x, ref y);
                    convertor.ToClientPoint(x, y, ref sx, ref sy);
                    points[j] = new Point(sx, sy);
                }
                Color color = section.KA == 0 && section.KB == 0 ? Color.Black : (section.KA == section.KB ? Color.Red : Color.Blue);
                using (Pen pen = new Pen(color, 2))
                {
                    g.DrawLines(pen, points);
                    g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
            }
            if (IsDrawJDs && JDdata != null && JDdata.Length > 1)
            {
                Point[] points = new Point[JDdata.Length];
                for (int i = 0; i < JDdata.Length; i++)
                {
                    convertor.ToClientPoint(JDdata[i].X, JDdata[i].Y, ref sx, ref sy);
                    points[i] = new Point(sx, sy);
                }
                using (Pen pen = new Pen(Color.Gray))
                using (Font font = new Font(FontFamily.GenericSansSerif, 8))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawLines(pen, points);
                    for (int i = 0; i < points.Length; i++)
                    {
                        g.DrawRectangle(pen, points[i].X - 3, points[i].Y - 3, 6, 6);
                        g.DrawString(JDdata[i].Name ?? "", font, Brushes.Gray, points[i].X + 4, points[i].Y + 4);
                    }
                }
            }
        }
        #endregion
    }
}
