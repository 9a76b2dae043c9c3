/*
 * Holds a road point in two poses: the original pose S and the level pose T, with offsets D tied
 * by D = S − T. The three Update methods each recompute one of S, T or D from the other two,
 * always through the raw fields. IsUsing gates the Dx, Dy and Dh properties, which read as 0 while
 * it is false. ToString and TryParse store a point as one comma-separated line of eleven values.
 */
using System;
using System.Globalization;

namespace QUADATIA.Data
{
    /// <summary>
    /// 公路点
    /// </summary>
    public class TruckPoint : ICloneable
    {
        public double Sx, Sy, Sh;//原姿态坐标
        public double Tx, Ty, Th;//超平姿态坐标
        public double Dx
        {
            // While IsUsing is false this returns 0, but _Dx keeps its value. The setter always
            // writes _Dx, whatever IsUsing is.
            get
            {
                if (!IsUsing)
                {
                    return 0;
                }
                return _Dx;
            }
            set { _Dx = value; }
        }

        public double Dy
        {
            get
            {
                if (!IsUsing)
                {
                    return 0;
                }
                return _Dy;
            }
            set { _Dy = value; }
        }

        public double Dh
        {
            get
            {
                if (!IsUsing)
                {
                    return 0;
                }
                return _Dh;
            }
            set { _Dh = value; }
        }

        public string PtName;
        /// <summary>
        /// X方向偏距量
        /// </summary>
        public double _Dx;
        /// <summary>
        /// Y方向偏距量
        /// </summary>
        public double _Dy;
        public double _Dh;

        public bool IsUsing;
        #region ICloneable 成员

        /// <summary>
        /// Copies the raw offsets, so a clone keeps them even while IsUsing is false.
        /// </summary>
        public virtual object Clone()
        {
            return new TruckPoint()
            {
                Sx = Sx,
                Sy = Sy,
                Sh = Sh,
                Tx = Tx,
                Ty = Ty,
                Th = Th,
                PtName = PtName,
                _Dx = _Dx,
                _Dy = _Dy,
                _Dh = _Dh,
                IsUsing = IsUsing
            };
        }

        #endregion
        public override string ToString()
        {
            // Invariant culture keeps '.' as the decimal mark, so a comma inside a number cannot
            // break the split in TryParse. PtName comes last; a name containing a comma is cut at
            // its first comma when read back.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}",
                IsUsing ? "Y" : "N",
                Sx,Sy,Sh,
                Tx, Ty, Th,
                _Dx,_Dy, _Dh,
                PtName);
        }
        public static bool TryParse(string line, out TruckPoint truckPoint)
        {
            bool b = true;
            truckPoint = new TruckPoint();
            try
            {
                string[] temp = line.Split(new char[] { ',' });
                // IsUsing becomes true only when the first field equals ConstString.YES.
                truckPoint.IsUsing = temp[0] == ConstString.YES;
                truckPoint.Sx = double.Parse(temp[1], CultureInfo.InvariantCulture);
                truckPoint.Sy = double.Parse(temp[2], CultureInfo.InvariantCulture);
                truckPoint.Sh = double.Parse(temp[3], CultureInfo.InvariantCulture);
                truckPoint.Tx = double.Parse(temp[4], CultureInfo.InvariantCulture);
                truckPoint.Ty = double.Parse(temp[5], CultureInfo.InvariantCulture);
                truckPoint.Th = double.Parse(temp[6], CultureInfo.InvariantCulture);
                // A line with fewer than ten fields throws here or earlier, giving false with a
                // partly filled point. Exactly ten fields is accepted and leaves PtName null.
                truckPoint.Dx = double.Parse(temp[7], CultureInfo.InvariantCulture);
                truckPoint.Dy = double.Parse(temp[8], CultureInfo.InvariantCulture);
                truckPoint.Dh = double.Parse(temp[9], CultureInfo.InvariantCulture);
                if (temp.Length > 10)
                {
                    truckPoint.PtName = temp[10];
                }
            }
            catch
            {
                b = false;
            }
            return b;
        }

        public override bool Equals(object obj)
        {
            TruckPoint tp = obj as TruckPoint;
            if (tp == null)
            {
                return base.Equals(obj);
            }
            else
            {
                // Compares the gated Dx, Dy and Dh properties. Two points with IsUsing false but
                // different stored offsets are therefore equal.
                return tp.IsUsing == this.IsUsing &&
                    string.Equals(tp.PtName, this.PtName) &&
                    tp.Dx == this.Dx &&
                    tp.Dy == this.Dy &&
                    tp.Dh == this.Dh &&
                    tp.Sx == this.Sx &&
                    tp.Sy == this.Sy &&
                    tp.Sh == this.Sh &&
                    tp.Tx == this.Tx &&
                    tp.Ty == this.Ty &&
                    tp.Th == this.Th;
            }
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same gated properties as Equals, so points that compare equal get the
                // same hash. The arithmetic wraps silently inside unchecked.
                int h = IsUsing.GetHashCode();
                h = h * 31 + (PtName == null ? 0 : PtName.GetHashCode());
                h = h * 31 + Dx.GetHashCode();
                h = h * 31 + Dy.GetHashCode();
                h = h * 31 + Dh.GetHashCode();
                h = h * 31 + Sx.GetHashCode();
                h = h * 31 + Sy.GetHashCode();
                h = h * 31 + Sh.GetHashCode();
                h = h * 31 + Tx.GetHashCode();
                h = h * 31 + Ty.GetHashCode();
                h = h * 31 + Th.GetHashCode();
                return h;
            }
        }

        public void UpdateByPosition()
        {
            // For example, Sx = 10 and Tx = 7 give _Dx = 3. UpdateByOffset then turns Sx = 10 and
            // _Dx = 3 back into Tx = 7.
            _Dx = Sx - Tx;
            _Dy = Sy - Ty;
            _Dh = Sh - Th;
        }

        public void UpdateByOffset()
        {
            Tx = Sx - _Dx;
            Ty = Sy - _Dy;
            Th = Sh - _Dh;
        }
        public void UpdateByphase()
        {
            // Rebuilds the original pose from the level pose. For example, _Dx = 3 and Tx = 7 give
            // Sx = 10.
            Sx = _Dx + Tx;
            Sy = _Dy + Ty;
            Sh = _Dh + Th;
        }
    }
}
