/*
 * Converts coordinates between geodetic BLH, projected xyh and Cartesian XYZ using a datum
 * (PanDatumPar) and an ellipsoid table (PanTemPar). BLH2xyh and xyh2BLH go through EncryptContext
 * when EC.IsUsing is set, and otherwise through Coord with the datum. The Btox, xtoB, BtoX and
 * XtoB methods use the source ellipsoid, and their AtLocal variants use the local ellipsoid; none
 * of these consult EC. Load or LoadTrimbleDC must run before converting: each reloads the
 * ellipsoid table from SysPath and then reads a datum, falling back to a default datum on failure.
 * Set edits a clone of the datum in a dialog and adopts the result only on OK.
 */
using System;
using System.Windows.Forms;
using QUADATIA.Data;
using QUADATIA.CoordSetCE;
using QUADATIA.CoordLib;
using ElviTor.Properties;

namespace ElviTor
{
    /// <summary>
    /// 坐标转换 单例
    /// </summary>
    public class Convertor 
    {
        /// <summary>
        /// Geo文件夹路径（出现的转折点，zip应用程序的目录下为*Geo*.zip。)
        /// </summary>
        public string GeoPath;
        /// <summary>
        /// Sys文件路径
        /// </summary>
        public string SysPath;
        /// <summary>
        /// 当前项目目录
        /// </summary>
        public string ProjectPath;
        /// <summary>
        /// 当前配置的国家参数
        /// </summary>
        public string[] Countrys;

        /// <summary>
        /// The setter also stores the name in Document.EnvironmentSet.LastDatumName. Because
        /// _DatumName is public, writing to it directly skips that step.
        /// </summary>
        public string DatumName
        {
            get { return _DatumName; }
            set 
            {
                _DatumName = value;
                Document.EnvironmentSet.LastDatumName = value;
            }
        }
        public string _DatumName;

        /// <summary>
        /// Holds the projection model, the projection parameters PPs and the source and local
        /// ellipsoid indexes. It is replaced as a whole by Load, LoadTrimbleDC and Set.
        /// </summary>
        public QUADATIADatumPar PanDatumPar = new QUADATIADatumPar();
        /// <summary>
        /// Its pEllipser table is indexed by PanDatumPar.SouceEllips or LocalEllips and is filled
        /// by LoadCountrysnEllipsoids.
        /// </summary>
        public QUADATIATempPar PanTemPar = new QUADATIATempPar();
        /// <summary>
        /// When EC.IsUsing is true, only the BLH2xyh and xyh2BLH overloads route through this
        /// object.
        /// </summary>
        public EncryptContext EC = new EncryptContext();

        public Convertor()
        {
            PanDatumPar = new QUADATIADatumPar();
            PanTemPar = new QUADATIATempPar();
        }

        /// <summary>
        /// Results come back through the ref arguments. On the EC path, B and L are treated as
        /// radians because EncryptContext converts them to degrees. With EncryptType NONE, that
        /// path leaves x, y and h as the caller passed them.
        /// </summary>
        public void BLH2xyh(double B, double L, double H, ref double x, ref double y, ref double h)
        {
            if (EC.IsUsing)
            {
                EC.blh2xyh(B, L, H, ref x, ref y, ref h);
            }
            else
            {
                Coord.BLHtoxyh(PanDatumPar, PanTemPar, B, L, H, ref x, ref y, ref h);
            }
        }
        /// <summary>
        /// Behaves like the scalar overload but writes directly into the fields of xyhOut.
        /// </summary>
        public void BLH2xyh(BLH blhIn, ref XYH xyhOut)
        {
            if (EC.IsUsing)
            {
                EC.blh2xyh(blhIn.B, blhIn.L, blhIn.H, ref xyhOut.x, ref xyhOut.y, ref xyhOut.h);
            }
            else
            {
                Coord.BLHtoxyh(PanDatumPar, PanTemPar, blhIn.B, blhIn.L, blhIn.H, ref xyhOut.x, ref xyhOut.y, ref xyhOut.h);
            }
        }
        /// <summary>
        /// On the EC path, only the QUADATIA type fills B, L and H. For any other type, the
        /// caller's values come back unchanged.
        /// </summary>
        public void xyh2BLH(double x, double y, double h, ref double B, ref double L, ref double H)
        {
            if (EC.IsUsing)
            {
                EC.xyh2blh(x, y, h, ref B, ref L, ref H);
            }
            else
            {
                Coord.xyhtoBLH(PanDatumPar, PanTemPar, x, y, h, ref B, ref L, ref H);
            }
        }
        public void xyh2BLH(XYH xyhIn, ref BLH blhOut)
        {
            if (EC.IsUsing)
            {
                EC.xyh2blh(xyhIn.x, xyhIn.y, xyhIn.h, ref blhOut.B, ref blhOut.L, ref blhOut.H);
            }
            else
            {
                Coord.xyhtoBLH(PanDatumPar, PanTemPar, xyhIn.x, xyhIn.y, xyhIn.h, ref blhOut.B, ref blhOut.L, ref blhOut.H);
            }
        }



        /// <summary>
        /// H is passed by ref to Coord.Btox. The North and Eath offsets are taken from the same
        /// PanDatumPar.PPs that is passed alongside them.
        /// </summary>
        public void Btox(double B, double L, ref double H, ref double x, ref double y)
        {
            // This reads the source ellipsoid from PanTemPar, as xtoB does.
            Coord.Btox((Coord.ProjectionEnum)PanDatumPar.ProjModel, PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, PanDatumPar.PPs, B, L, ref H, ref x, ref y, PanDatumPar.PPs.North, PanDatumPar.PPs.Eath);
        }
        /// <summary>
        /// The height is fed in as 0, and the H returned by Coord.xtoB is discarded, so only B and
        /// L reach the caller.
        /// </summary>
        public void xtoB(double x, double y, ref double B, ref double L)
        {
            double H = 0;
            Coord.xtoB((Coord.ProjectionEnum)PanDatumPar.ProjModel, PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, PanDatumPar.PPs, x, y, 0, ref B, ref L, ref H, PanDatumPar.PPs.North, PanDatumPar.PPs.Eath);
        }
        /// <summary>
        /// Uses the A and F of the source ellipsoid. An index outside pEllipser makes the array
        /// access throw.
        /// </summary>
        public void BtoX(BLH blh, ref XYZ xyz)
        {
            Coord.BtoX(PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, blh.B, blh.L, blh.H, ref xyz.X, ref xyz.Y, ref xyz.Z);
        }
        public void BtoX(double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            Coord.BtoX(PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, B, L, H, ref X, ref Y, ref Z);
        }
        public void XtoB(XYZ xyz, ref BLH blh)
        {
            Coord.XtoB(PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, xyz.X, xyz.Y, xyz.Z, ref blh.B, ref blh.L, ref blh.H);
        }
        public void XtoB(double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            Coord.XtoB(PanTemPar.pEllipser[PanDatumPar.SouceEllips].A, PanTemPar.pEllipser[PanDatumPar.SouceEllips].F, X, Y, Z, ref B, ref L, ref H);
        }


        /// <summary>
        /// Same as Btox, but reads the ellipsoid at PanDatumPar.LocalEllips instead of SouceEllips.
        /// </summary>
        public void BtoxAtLocal(double B, double L, ref double H, ref double x, ref double y)
        {
            Coord.Btox((Coord.ProjectionEnum)PanDatumPar.ProjModel, PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, PanDatumPar.PPs, B, L, ref H, ref x, ref y, PanDatumPar.PPs.North, PanDatumPar.PPs.Eath);
        }
        /// <summary>
        /// As in xtoB, the height goes in as 0 and the returned H is dropped.
        /// </summary>
        public void xtoBAtLocal(double x, double y, ref double B, ref double L)
        {
            double H = 0;
            Coord.xtoB((Coord.ProjectionEnum)PanDatumPar.ProjModel, PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, PanDatumPar.PPs, x, y, 0, ref B, ref L, ref H, PanDatumPar.PPs.North, PanDatumPar.PPs.Eath);
        }
        public void BtoXAtLocal(BLH blh, ref XYZ xyz)
        {
            Coord.BtoX(PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, blh.B, blh.L, blh.H, ref xyz.X, ref xyz.Y, ref xyz.Z);
        }
        public void BtoXAtLocal(double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            Coord.BtoX(PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, B, L, H, ref X, ref Y, ref Z);
        }
        public void XtoBAtLocal(XYZ xyz, ref BLH blh)
        {
            Coord.XtoB(PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, xyz.X, xyz.Y, xyz.Z, ref blh.B, ref blh.L, ref blh.H);
        }

        public void XtoBAtLocal(double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            Coord.XtoB(PanTemPar.pEllipser[PanDatumPar.LocalEllips].A, PanTemPar.pEllipser[PanDatumPar.LocalEllips].F, X, Y, Z, ref B, ref L, ref H);
        }

        /// <summary>
        /// 装载国家椭球
        /// </summary>
        public bool LoadCountrysnEllipsoids()
        {
            // SysPath is concatenated without a separator, so it must end with one. For example,
            // @"\Sys\" gives @"\Sys\CountrysnEllipsoids.sys".
            string path = SysPath + @"CountrysnEllipsoids.sys";
            PanTemPar.pEllipser = QUADATIA.CoordSetCE.DatumReader.ReadEllipses(path);
            // The method returns true whatever ReadEllipses produced.
            return true;
        }
        /// <summary>
        /// 装载基准
        /// </summary>
        public bool Load()
        {
            bool isok = true;
            // LoadTrimbleDC follows the same order, so ReadDC2Datum there receives the freshly
            // loaded PanTemPar.
            LoadCountrysnEllipsoids();
            // PanDatumPar is cleared before reading so that a failed read cannot leave the
            // previous datum in place. On failure it is replaced by a default QUADATIADatumPar, so it
            // is never null after Load.
            PanDatumPar = null;
            try
            {
                PanDatumPar = QUADATIA.CoordSetCE.DatumReader.ReadProjectDatumPar(GeoPath, ProjectPath, DatumName, ref isok);
            }
            catch
            {
                isok = false;
            }
            if (isok)
            {
                // Both display flags follow the sign of PPs.Lo. For example, Lo = 117 turns xyh
                // display on, and Lo = -1 turns it off.
                Document.SurveySet.IsShowXYH = QUADATIA.Data.HDPoint.Isxyh = PanDatumPar.PPs.Lo >= 0;
            }
            else
            {
                // A default datum replaces the failed one, and the flags are then derived from
                // that default's Lo.
                PanDatumPar = new QUADATIADatumPar();
                Document.SurveySet.IsShowXYH = QUADATIA.Data.HDPoint.Isxyh = PanDatumPar.PPs.Lo >= 0;
            }
            return isok;
        }
        /// <summary>
        /// 装载TrimbleDc转换参数文件 和LoadCountrysnEllipsoids logic
        /// </summary>
        public bool LoadTrimbleDC(string dcpath)
        {
            bool isok = true;
            LoadCountrysnEllipsoids();
            // Unlike Load, this path does not catch exceptions from the reader and does not update
            // IsShowXYH or HDPoint.Isxyh.
            PanDatumPar = QUADATIA.CoordSetCE.DatumReader.ReadDC2Datum(dcpath, PanTemPar, ref isok);
            if (!isok)
            {
                PanDatumPar = new QUADATIADatumPar();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 坐标系统设置
        /// </summary>
        public void Set(Control boss)
        {
            // A null owner returns without showing anything. Any exception while the dialog is
            // being built or shown is logged instead of thrown.
            if (boss == null) return;
            try
            {
                CoordSetCE css = new CoordSetCE();
                css.DatumName = DatumName;
                css.SysPath = SysPath;
                css.GeoPath = GeoPath;
                css.ProjPath = ProjectPath;
                css.ArrayCountry = Countrys;
                css.tempPar = PanTemPar;
                // The dialog edits a clone of the datum, so closing it without OK leaves
                // PanDatumPar as it was.
                css.datumPar = (QUADATIADatumPar)PanDatumPar.Clone();
                css.InitControl();
                css.ShowDatum();
                css.SaveDatumWithoutCheck();
                frmFrame ff = new frmFrame(css);
                ff.Boss = boss;
                ff.Caption = Resources.TXT_DATUM;
                ff.btOK.Visible = true;
                ff.btCancel.Visible = false;
                // The OK button is moved to x = 215 on every non-WinCE platform, and on WinCE only
                // when the screen is 240 pixels wide.
                if (Environment.OSVersion.Platform != PlatformID.WinCE || Screen.PrimaryScreen.Bounds.Width == 240)//WinCe下且屏幕为VGA 则不修改.
                ff.btOK.Left = 215;
                if (ff.ShowDialog() == DialogResult.OK)
                {
                    // The point library is updated first. Then the dialog's ellipsoid table, datum
                    // and name are adopted, and assigning DatumName also records it as
                    // LastDatumName.
                    frmProject.UpdatePointLib();
                    PanTemPar = css.tempPar;
                    PanDatumPar = css.datumPar;
                    DatumName = css.DatumName;
                }
            }
            catch (Exception E)
            {
                Document.EnvironmentSet.AppendLog(E);
            }
        }

    }
}
