using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using QUADATIA.Data;

namespace RoadAlgorithm
{
    /// <summary>
    /// Longitudinal profile: grade lines through the vertical intersection points (grades in %),
    /// rounded at each point by a parabolic vertical curve of radius R and tangent length
    /// T = R·|i2-i1|/200. The .pvi file is a header line, then S, H, i1, i2, R per point.
    /// </summary>
    public class RoadProfile
    {
        public ProfileData[] ProfData;

        private double[] _t;
        private ProfileData[] _madeFor;

        /// <summary>
        /// Works out each point's tangent length.
        /// </summary>
        public void MakeJDData()
        {
            _t = new double[ProfData.Length];
            for (int k = 0; k < ProfData.Length; k++)
            {
                _t[k] = ProfData[k].R > 0 ? ProfData[k].R * Math.Abs(ProfData[k].i2 - ProfData[k].i1) / 200 : 0;
            }
            _madeFor = ProfData;
        }

        /// <summary>
        /// Design height at station S: on a vertical curve
        /// h = H + i1(S-Sk)/100 + sgn(i2-i1)(S-Sk+T)²/(2R); elsewhere on the grade line of the
        /// point before (the first point's i1 before the start).
        /// </summary>
        public void GetHeightAtL(double S, ref double h)
        {
            if (_madeFor != ProfData || _t == null || _t.Length != ProfData.Length)
            {
                MakeJDData();
            }
            for (int k = 0; k < ProfData.Length; k++)
            {
                ProfileData p = ProfData[k];
                if (_t[k] > 0 && S >= p.S - _t[k] && S <= p.S + _t[k])
                {
                    double u = S - p.S + _t[k];
                    h = p.H + p.i1 * (S - p.S) / 100 + Math.Sign(p.i2 - p.i1) * u * u / (2 * p.R);
                    return;
                }
            }
            int before = -1;
            for (int k = 0; k < ProfData.Length && ProfData[k].S <= S; k++)
            {
                before = k;
            }
            h = before < 0 ? ProfData[0].H + ProfData[0].i1 * (S - ProfData[0].S) / 100 : ProfData[before].H + ProfData[before].i2 * (S - ProfData[before].S) / 100;
        }

        public bool LoadFile(string path)
        {
            try
            {
                List<ProfileData> list = new List<ProfileData>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] f = line.Split(',');
                    ProfileData p = new ProfileData();
                    if (f.Length < 5 || !double.TryParse(f[0], out p.S) || !double.TryParse(f[1], out p.H))
                    {
                        continue;
                    }
                    p.i1 = double.Parse(f[2]);
                    p.i2 = double.Parse(f[3]);
                    p.R = double.Parse(f[4]);
                    list.Add(p);
                }
                if (list.Count == 0)
                {
                    return false;
                }
                ProfData = list.ToArray();
                MakeJDData();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Draws the profile with height up the screen and station across (x = height, y =
        /// station): the design line and the intersection points with their grade lines.
        /// </summary>
        public void Draw(Graphics g, ScreenPointConvertor convertor)
        {
            if (ProfData == null || ProfData.Length == 0)
            {
                return;
            }
            double first = ProfData[0].S, last = ProfData[ProfData.Length - 1].S, h = 0;
            int m = Math.Max(1, Math.Min(500, (int)Math.Ceiling((last - first) / 2.0)));
            Point[] line = new Point[m + 1];
            int sx = 0, sy = 0;
            for (int j = 0; j <= m; j++)
            {
                double s = first + (last - first) * j / m;
                GetHeightAtL(s, ref h);
                convertor.ToClientPoint(h, s, ref sx, ref sy);
                line[j] = new Point(sx, sy);
            }
            using (Pen pen = new Pen(Color.Red, 2))
            using (Pen grade = new Pen(Color.Gray))
            {
                if (m > 0)
                {
                    g.DrawLines(pen, line);
                }
                grade.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                for (int k = 0; k < ProfData.Length; k++)
                {
                    convertor.ToClientPoint(ProfData[k].H, ProfData[k].S, ref sx, ref sy);
                    g.DrawEllipse(grade, sx - 3, sy - 3, 6, 6);
                    if (k > 0)
                    {
                        int px = 0, py = 0;
                        convertor.ToClientPoint(ProfData[k - 1].H, ProfData[k - 1].S, ref px, ref py);
                        g.DrawLine(grade, px, py, sx, sy);
                    }
                }
            }
        }
    }
}
