using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CoordinateGeometry
{
    /// <summary>
    /// Cross sections surveyed across a road, written for road-design programs. Each section has
    /// its centre stake and its nodes with their signed offset D from the centre (left negative).
    /// The four formats, by the export dialog's filter index:
    /// 0 - relative ("hdm"): per section three lines: the station; the left nodes from the centre
    ///     outwards as "step dh" pairs; the right nodes likewise. step and dh are the horizontal
    ///     distance and height difference from the previous node (the centre for the first).
    /// 1 - "BEGIN,station:n" followed by one "D,H" line per node, left to right, H absolute.
    /// 2 - one "station,D,H" line per node.
    /// 3 - one "station,name,X,Y,H,D" line per node, after a header line.
    /// </summary>
    public class CrossSection
    {
        public List<CrossSectionSOne> ListData = new List<CrossSectionSOne>();

        /// <summary>
        /// With every node's offset D known, orders each section's nodes from left to right and
        /// works out each node's step and height difference from its neighbour towards the centre.
        /// </summary>
        public void CalculateWithDKnown()
        {
            foreach (CrossSectionSOne section in ListData)
            {
                section.RawData.Sort((a, b) => a.D.CompareTo(b.D));
                CrossSectionNode inner = null;
                for (int i = section.RawData.Count - 1; i >= 0; i--)
                {
                    SetStep(section, section.RawData[i], inner, true);
                    inner = section.RawData[i].D < 0 ? section.RawData[i] : null;
                }
                inner = null;
                foreach (CrossSectionNode node in section.RawData)
                {
                    SetStep(section, node, inner, false);
                    inner = node.D > 0 ? node : null;
                }
            }
        }

        private static void SetStep(CrossSectionSOne section, CrossSectionNode node, CrossSectionNode inner, bool left)
        {
            if ((left && node.D < 0) || (!left && node.D > 0))
            {
                node.Step = Math.Abs(node.D - (inner == null ? 0 : inner.D));
                node.StepH = node.H - (inner == null ? section.H : inner.H);
            }
        }

        public bool Save2File(string path, int fmt)
        {
            try
            {
                StringBuilder text = new StringBuilder();
                if (fmt == 3)
                {
                    text.AppendLine("Station,Name,X,Y,H,D");
                }
                for (int k = 0; k < ListData.Count; k++)
                {
                    CrossSectionSOne section = ListData[k];
                    switch (fmt)
                    {
                        case 0:
                            text.AppendLine(section.Station);
                            StringBuilder left = new StringBuilder();
                            for (int i = section.RawData.Count - 1; i >= 0; i--)
                            {
                                if (section.RawData[i].D < 0)
                                {
                                    left.AppendFormat("{0:f3} {1:f3} ", section.RawData[i].Step, section.RawData[i].StepH);
                                }
                            }
                            text.AppendLine(left.ToString().TrimEnd());
                            StringBuilder right = new StringBuilder();
                            foreach (CrossSectionNode node in section.RawData)
                            {
                                if (node.D > 0)
                                {
                                    right.AppendFormat("{0:f3} {1:f3} ", node.Step, node.StepH);
                                }
                            }
                            text.AppendLine(right.ToString().TrimEnd());
                            break;
                        case 1:
                            text.AppendLine("BEGIN," + section.Station + ":" + (k + 1));
                            foreach (CrossSectionNode node in section.RawData)
                            {
                                text.AppendLine(node.D.ToString("f3") + "," + node.H.ToString("f3"));
                            }
                            break;
                        default:
                            foreach (CrossSectionNode node in section.RawData)
                            {
                                text.AppendLine(fmt == 2
                                    ? section.Station + "," + node.D.ToString("f3") + "," + node.H.ToString("f3")
                                    : section.Station + "," + node.Name + "," + node.X.ToString("f4") + "," + node.Y.ToString("f4") + "," + node.H.ToString("f4") + "," + node.D.ToString("f3"));
                            }
                            break;
                    }
                }
                File.WriteAllText(path, text.ToString(), Encoding.Default);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// One cross section: its station text, centre stake and nodes.
    /// </summary>
    public class CrossSectionSOne
    {
        public string Station;
        public double X, Y, H;
        public List<CrossSectionNode> RawData = new List<CrossSectionNode>();
    }

    public class CrossSectionNode
    {
        public string Name;
        public double X, Y, H, D;
        /// <summary>
        /// Set by CalculateWithDKnown: distance and height difference from the neighbour towards
        /// the centre.
        /// </summary>
        internal double Step, StepH;
    }
}
