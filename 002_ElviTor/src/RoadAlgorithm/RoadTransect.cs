using System;
using System.Drawing;
using System.IO;
using QUADATIA.Data;

namespace RoadAlgorithm
{
    /// <summary>
    /// Cross-section template: the segments of the left and right sides from the centre out,
    /// each with its width and cross fall (a fraction). The .tpl file is a "Transections:" line,
    /// then the left side and the right side, each as distance,slope,distance,slope...
    /// </summary>
    public class RoadTransect
    {
        private Transection[] _leftData = new Transection[0];
        private Transection[] _rightData = new Transection[0];

        /// <summary>
        /// Height of the centre stake, set before GetSideHeighAtD.
        /// </summary>
        public string MileStoneH = "0";

        public Transection[] LeftData
        {
            get { return _leftData; }
            set { _leftData = Accumulate(value, -1); }
        }

        public Transection[] RightData
        {
            get { return _rightData; }
            set { _rightData = Accumulate(value, 1); }
        }

        /// <summary>
        /// Fills each segment's X (height of its outer end above the centre) and Y (its signed
        /// offset).
        /// </summary>
        private static Transection[] Accumulate(Transection[] data, int side)
        {
            double height = 0, offset = 0;
            for (int i = 0; data != null && i < data.Length; i++)
            {
                height += data[i].distance * data[i].slope;
                offset += data[i].distance;
                data[i].X = height;
                data[i].Y = side * offset;
            }
            return data;
        }

        /// <summary>
        /// Height of the point off away from the centre on side dir (-1 left, +1 right; a negative
        /// off lies on the other side): the centre height MileStoneH plus each segment's slope times
        /// its part within off. Past the template's edge the height stays that of the edge.
        /// </summary>
        public void GetSideHeighAtD(double off, double dir, ref double h)
        {
            Transection[] data = dir * off < 0 ? LeftData : RightData;
            double distance = Math.Abs(off), start = 0;
            h = double.Parse(MileStoneH);
            foreach (Transection segment in data)
            {
                h += segment.slope * Math.Max(0, Math.Min(segment.distance, distance - start));
                start += segment.distance;
            }
        }

        public bool LoadFile(string path)
        {
            try
            {
                string[] lines = File.ReadAllLines(path);
                LeftData = Parse(lines[1]);
                RightData = Parse(lines[2]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static Transection[] Parse(string line)
        {
            string[] f = line.Split(',');
            Transection[] data = new Transection[f.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i].distance = double.Parse(f[2 * i]);
                data[i].slope = double.Parse(f[2 * i + 1]);
            }
            return data;
        }

        /// <summary>
        /// Draws both sides from the centre, height up the screen and offset across (x = X,
        /// y = Y), and fills each segment's screen x and y.
        /// </summary>
        public void Draw(Graphics g, ScreenPointConvertor convertor)
        {
            int cx = 0, cy = 0;
            convertor.ToClientPoint(0.0, 0.0, ref cx, ref cy);
            using (Pen pen = new Pen(Color.Blue, 2))
            {
                foreach (Transection[] data in new[] { _leftData, _rightData })
                {
                    int px = cx, py = cy;
                    for (int i = 0; i < data.Length; i++)
                    {
                        convertor.ToClientPoint(data[i].X, data[i].Y, ref data[i].x, ref data[i].y);
                        g.DrawLine(pen, px, py, (int)data[i].x, (int)data[i].y);
                        g.DrawEllipse(pen, (int)data[i].x - 2, (int)data[i].y - 2, 4, 4);
                        px = (int)data[i].x;
                        py = (int)data[i].y;
                    }
                }
                g.DrawEllipse(pen, cx - 3, cy - 3, 6, 6);
            }
        }
    }
}
