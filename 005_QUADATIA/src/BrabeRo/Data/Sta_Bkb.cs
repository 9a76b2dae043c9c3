/*
 * Sta_Bkb holds one station record (StaName, StaXyz, H_TS, Site_ID) together with its BksName,
 * BksXyz, Azimuth and Bsd, and converts it to and from one comma-separated text line. ToString and
 * TryParse use the same field order, so a line written by one can be read back by the other.
 * Numbers are written with invariant culture in F3, or F6 for Azimuth, so a round trip keeps only
 * that precision.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QUADATIA.Data;

namespace BrabeRo.Data
{
    /// <summary>
    /// 测站测量目标信息
    /// </summary>
    public class Sta_Bkb
    {
        public Sta_Bkb()
        {

        }

        /// <summary>
        /// Reference-equal objects match at once. Otherwise names compare by string value,
        /// coordinates by exact XYZ ==, and the doubles exactly. Site_ID and RelatedStoreIndexes
        /// take no part. This overload does not override Equals(object).
        /// </summary>
        public bool Equals(Sta_Bkb other)
        {
            if (other == null) return false;
            return (this == other) ||
                (this.StaName == other.StaName
                && this.StaXyz == other.StaXyz
                && this.H_TS == other.H_TS
                && this.BksName == other.BksName
                && this.BksXyz == other.BksXyz
                && this.Azimuth == other.Azimuth
                && this.Bsd == other.Bsd);
        }

        public string StaName = string.Empty;
        public XYZ StaXyz;
        public double H_TS;
        public string Site_ID;
        public string BksName = string.Empty;
        public XYZ BksXyz;
        public double Azimuth;
        public double Bsd;
        /// <summary>
        /// The list reference is fixed but its contents may change. It is left out of the text line
        /// and out of Equals.
        /// </summary>
        public readonly List<int> RelatedStoreIndexes = new List<int>();

        #region 与文本格式化的相关函数
        /// <summary>
        /// The line has nine fields when BksXyz equals StaXyz exactly and twelve otherwise. For
        /// example, "A,1.500,S1,10.000,20.000,5.000,B,0.785398,12.345" has StaName, H_TS, Site_ID,
        /// StaXyz, BksName, Azimuth and Bsd.
        /// </summary>
        public override string ToString()
        {
            return this.StaName + "," + this.H_TS.ToString("F3", CultureInfo.InvariantCulture) + "," + Site_ID
                + "," + this.StaXyz.X.ToString("F3", CultureInfo.InvariantCulture) + "," + this.StaXyz.Y.ToString("F3", CultureInfo.InvariantCulture) + "," + this.StaXyz.Z.ToString("F3", CultureInfo.InvariantCulture)
                + "," + this.BksName + "," + this.Azimuth.ToString("F6", CultureInfo.InvariantCulture) + "," + this.Bsd.ToString("F3", CultureInfo.InvariantCulture)
                + (this.BksXyz == this.StaXyz ? string.Empty : ("," + this.BksXyz.X.ToString("F3", CultureInfo.InvariantCulture) + "," + this.BksXyz.Y.ToString("F3", CultureInfo.InvariantCulture) + "," + this.BksXyz.Z.ToString("F3", CultureInfo.InvariantCulture))); ;
        }

        /// <summary>
        /// Any version other than 1 returns true with a default record. With version 1, a line
        /// shorter than nine fields or a malformed number throws from indexing or double.Parse.
        /// Lines are split on commas only, so a comma inside a name shifts every later field.
        /// </summary>
        public static bool TryParse(int version, string line, out Sta_Bkb info)
        {
            string[] tmp = line.Split(',');
            info = new Sta_Bkb();
            switch (version)
            {
                case 1:
                    info.StaName = tmp[0];
                    info.H_TS = double.Parse(tmp[1], CultureInfo.InvariantCulture);
                    info.Site_ID = tmp[2];
                    info.StaXyz.X = double.Parse(tmp[3], CultureInfo.InvariantCulture);
                    info.StaXyz.Y = double.Parse(tmp[4], CultureInfo.InvariantCulture);
                    info.StaXyz.Z = double.Parse(tmp[5], CultureInfo.InvariantCulture);
                    info.BksName = tmp[6];
                    info.Azimuth = double.Parse(tmp[7], CultureInfo.InvariantCulture);
                    info.Bsd = double.Parse(tmp[8], CultureInfo.InvariantCulture);
                    // Reads the same order as ToString. Without the three extra fields, BksXyz
                    // is copied from StaXyz.
                    if (tmp.Length > 9)
                    {
                        info.BksXyz.X = double.Parse(tmp[9], CultureInfo.InvariantCulture);
                        info.BksXyz.Y = double.Parse(tmp[10], CultureInfo.InvariantCulture);
                        info.BksXyz.Z = double.Parse(tmp[11], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        info.BksXyz = info.StaXyz;
                    }
                    break;
            }
            return true;
        }
        #endregion
    }
}
