/*
 * Stores a design position (SB, SL, SH), a solved position (TB, TL, TH) and the residuals between
 * them for one correction point, and converts the point to and from one comma-separated text line.
 * UpdateByPosition derives the residuals as design minus solved, and UpdateByOffset runs the other
 * way, rebuilding the solved position from design minus residual. IsUsing gates the public
 * residual properties: they read as zero while it is false, and Equals and GetHashCode read
 * through them. ToString and TryParse share an 11-field layout: flag, design B/L/H, solved B/L/H,
 * residual B/L/H and an optional name.
 */
using System;
using System.Globalization;

namespace QUADATIA.Data
{
    /// <summary>
    /// 校正点
    /// </summary>
    public class RegulatePoint : ICloneable
    {
        /// <summary>
        /// 设计值，纬度
        /// </summary>
        public double SB = 0;
        /// <summary>
        /// 设计值，经度
        /// </summary>
        public double SL = 0;
        /// <summary>
        /// 设计值，大地高
        /// </summary>
        public double SH = 0;
        /// <summary>
        /// 解算值，纬度
        /// </summary>
        public double TB = 0;
        /// <summary>
        /// 解算值，经度
        /// </summary>
        public double TL = 0;
        /// <summary>
        /// 解算值，大地高
        /// </summary>
        public double TH = 0;
        /// <summary>
        /// 点名
        /// </summary>
        public string PtName;
        /// <summary>
        /// 残差纬度
        /// </summary>
        private double _Db = 0;
        /// <summary>
        /// 残差经度
        /// </summary>
        private double _Dl = 0;
        /// <summary>
        /// 残差大地高
        /// </summary>
        private double _Dh = 0;
        /// <summary>
        /// 是否参与计算
        /// </summary>
        public bool IsUsing = false;

        public double Db
        {
            // While IsUsing is false this reads 0 but keeps the stored residual, so setting
            // IsUsing back to true brings the old value back; the setter stores the value whatever
            // IsUsing is.
            get { return IsUsing ? _Db : 0; }
            set { _Db = value; }
        }

        public double Dl
        {
            get { return IsUsing ? _Dl : 0; }
            set { _Dl = value; }
        }

        public double Dh
        {
            get { return IsUsing ? _Dh : 0; }
            set { _Dh = value; }
        }

        public virtual object Clone()
        {
            // Copies the backing fields rather than the gated properties, so a clone of an unused
            // point keeps its stored residuals.
            return new RegulatePoint() { SB = SB, SL = SL, SH = SH, TB = TB, TL = TL, TH = TH, PtName = PtName, _Db = _Db, _Dl = _Dl, _Dh = _Dh, IsUsing = IsUsing };
        }

        public override string ToString()
        {
            // Writes the private residual fields, not the properties, so an unused point still
            // writes its stored residuals; the field order here must match the indexes TryParse
            // reads.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}", IsUsing ? "True" : "False",
                Dms.ToString(SB, Dms.StringType.DD_MM_SS, true, true), Dms.ToString(SL, Dms.StringType.DD_MM_SS, true, false), SH,
                Dms.ToString(TB, Dms.StringType.DD_MM_SS, true, true), Dms.ToString(TL, Dms.StringType.DD_MM_SS, true, false), TH,
                Dms.ToString(_Db, Dms.StringType.DD_MM_SS, false, false), Dms.ToString(_Dl, Dms.StringType.DD_MM_SS, false, false), _Dh,
                PtName);           
        }

        public static bool TryParse(string line, out RegulatePoint reguPoint)
        {
            bool flag = true;
            reguPoint = new RegulatePoint();
            try
            {
                string[] subs = line.Split(',');
                // && stops at the first failing conversion, so any later out field keeps its
                // initial 0 and flag becomes false, but the heights below are still parsed.
                flag = Dms.FromString(subs[1], Dms.StringType.DD_MM_SS, true, out reguPoint.SB) &&
                Dms.FromString(subs[2], Dms.StringType.DD_MM_SS, false, out reguPoint.SL) &&
                Dms.FromString(subs[4], Dms.StringType.DD_MM_SS, true, out reguPoint.TB) &&
                Dms.FromString(subs[5], Dms.StringType.DD_MM_SS, false, out reguPoint.TL) &&
                Dms.FromString(subs[7], Dms.StringType.DD_MM_SS, false, out reguPoint._Db) &&
                Dms.FromString(subs[8], Dms.StringType.DD_MM_SS, false, out reguPoint._Dl);
                // A malformed number, or a line with fewer than 10 fields, throws here or above,
                // and the catch turns that into a false result.
                reguPoint.SH = double.Parse(subs[3], CultureInfo.InvariantCulture);
                reguPoint.TH = double.Parse(subs[6], CultureInfo.InvariantCulture);
                reguPoint.Dh = double.Parse(subs[9], CultureInfo.InvariantCulture);
                // Only the exact text "True" sets the flag; "true" or any other text leaves the
                // point unused.
                reguPoint.IsUsing = subs[0] == "True";
                // The name field is optional, so a line with exactly 10 fields leaves PtName null.
                if (subs.Length > 10)
                {
                    reguPoint.PtName = subs[10];
                }
            }
            catch
            {
                // reguPoint is still returned non-null and may be partly filled, so callers must
                // check the result before using it.
                flag = false;
            }
            return flag;
        }

        public override bool Equals(object obj)
        {
            RegulatePoint p = obj as RegulatePoint;
            // Anything that is not a RegulatePoint, including null, falls back to base.Equals.
            // Residuals are compared through the gated properties, so two unused points that
            // differ only in stored residuals are equal. Doubles are compared with exact ==.
            return p == null ? base.Equals(obj) : p.IsUsing == this.IsUsing &&
                string.Equals(p.PtName, this.PtName) && p.Db == this.Db && p.Dl == this.Dl && p.Dh == this.Dh && p.SB == this.SB && p.SL == this.SL && p.SH == this.SH && p.TB == this.TB && p.TL == this.TL && p.TH == this.TH;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same members as Equals, including the gated residuals, so points that
                // compare equal hash the same; unchecked lets the multiply-and-add wrap on
                // overflow instead of throwing.
                int hash = 17;
                hash = hash * 31 + IsUsing.GetHashCode();
                hash = hash * 31 + (PtName == null ? 0 : PtName.GetHashCode());
                hash = hash * 31 + Db.GetHashCode();
                hash = hash * 31 + Dl.GetHashCode();
                hash = hash * 31 + Dh.GetHashCode();
                hash = hash * 31 + SB.GetHashCode();
                hash = hash * 31 + SL.GetHashCode();
                hash = hash * 31 + SH.GetHashCode();
                hash = hash * 31 + TB.GetHashCode();
                hash = hash * 31 + TL.GetHashCode();
                hash = hash * 31 + TH.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// 根据位置计算残差
        /// </summary>
        public void UpdateByPosition()
        {
            // Example: SB 30.5 and TB 30.4999 give _Db 0.0001. The backing fields are written even
            // when IsUsing is false.
            this._Db = this.SB - this.TB;
            this._Dl = this.SL - this.TL;
            this._Dh = this.SH - this.TH;
        }

        /// <summary>
        /// 根据残差计算位置
        /// </summary>
        public void UpdateByOffset()
        {
            // Inverse of UpdateByPosition: with SB 30.5 and _Db 0.0001, TB becomes 30.4999.
            this.TB = this.SB - this._Db;
            this.TL = this.SL - this._Dl;
            this.TH = this.SH - this._Dh;
        }
    }
}
